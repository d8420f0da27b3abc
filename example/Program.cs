// Does the engine's part for the scripts: lays out each scene as the editor did, steps the frames, and
// plays one round for each argument MODE:RESULT (the score, in Classic mode the time, or lost).
using System;
using System.Linq;
using UnityEngine;

Scenes.startUp();
Engine.Frame(0.1f);
Application.LoadLevel("Menu");
Scenes.menu();
Engine.Frame(0.1f);
GameEndScript end = null;
foreach (string round in args) {
	if (end == null) Application.LoadLevel("MainStage");
	else leave(end.retryButtonClicked);
	end = Scenes.round(round);
	foreach (string text in Scenes.texts(end)) Console.WriteLine(text);
	Engine.Frame(0.1f, KeyCode.None, "share");
	frames(() => Camera.main.transform.position.x == 6);
}
if (end != null) {
	leave(end.exitButtonClicked);
	Scenes.menu();
}
Engine.Frame(0.1f, KeyCode.Escape);
if (Application.hasQuit) Console.WriteLine("The player quit.");

// Presses a button of the end screen and runs frames until it has loaded the next scene.
void leave (Action button) {
	button();
	frames(() => GameObject.FindObjectOfType<GameEndScript>() == null);
	Console.WriteLine(Application.loadedLevelName);
}

void frames (Func<bool> done) {
	for (int i = 0; i < 100 && !done(); i++) Engine.Frame(0.1f);
}

public static class Scenes {

	// The start-up scene: GlobalObject with GlobalScript, and its text template, which goes with it.
	public static GlobalScript startUp () {
		GameObject global = new GameObject("GlobalObject");
		GlobalScript script = global.AddComponent<GlobalScript>();
		script.textUI = new GameObject("textUI").AddComponent<TextMesh>();
		script.textUI.transform.parent = global.transform;
		return script;
	}

	public static MenuScript menu () {
		camera();
		return new GameObject("Menu").AddComponent<MenuScript>();
	}

	// MainStage with the round MODE:RESULT ended as the gameplay leaves it, then the end screen as its
	// prefab lays it out; one frame starts them.
	public static GameEndScript round (string round) {
		string[] part = round.Split(':');
		int mode = int.Parse(part[0]);
		GlobalScript.Instance.setGameType(mode);
		camera();
		StageScript stage = new GameObject("Stage").AddComponent<StageScript>();
		if (part[1] == "lost") stage.isLostLevel = true;
		else if (mode == GlobalScript.CLASSIC_MODE) GlobalScript.Instance.setTimer(float.Parse(part[1]));
		else stage.score = float.Parse(part[1]);
		GameEndScript end = new GameObject("GameEnd").AddComponent<GameEndScript>();
		end.styleShareButton = new GUIStyle();
		new GameObject("bgRed").transform.parent = end.transform;
		Engine.Frame(0.1f);
		return end;
	}

	// What the end screen shows: each text, with its font size.
	public static string[] texts (GameEndScript end) {
		return end.transform.Cast<Transform>().Select(child => child.gameObject.GetComponent<TextMesh>())
			.Where(text => text != null).Select(text => text.text + " (" + text.fontSize + ")").ToArray();
	}

	static void camera () {
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	}
}

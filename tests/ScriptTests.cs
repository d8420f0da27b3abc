/*
 * Drives the game's scripts through Scenes and Engine.Frame, then checks what they leave behind:
 * the captured console lines, PlayerPrefs values and objects in the scene. The constructor clears
 * all static state, startUp builds and starts the first scene, and count tallies the ad calls in
 * the captured text.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in has one scene and one PlayerPrefs, so the tests are in one class, run one at a time,
// and each starts empty. The ad and share stand-ins print what they do.
public class ScriptTests {

	/// <summary>
	/// Both standard output and standard error are redirected here, so the ad, share and error
	/// lines can all be asserted.
	/// </summary>
	StringWriter output = new StringWriter();

	public ScriptTests () {
		// Engine.Reset does not touch GlobalScript.Instance, so the static is cleared here as
		// well; otherwise the previous test's object would still be the instance.
		Engine.Reset();
		GlobalScript.Instance = null;
		Console.SetOut(output);
		Console.SetError(output);
	}

	GlobalScript startUp () {
		GlobalScript global = Scenes.startUp();
		// One frame, so that each script's Start has run before the test checks anything.
		Engine.Frame(0.1f);
		return global;
	}

	int count (string line) {
		// The argument is used as a regex pattern. For example, count("banner loaded") matches
		// each "ad banner loaded: " line once.
		return Regex.Matches(output.ToString(), "ad " + line).Count;
	}

	[Fact]
	public void startUpKeepsGlobalObjectAndRequestsAds () {
		GlobalScript global = startUp();
		Assert.Same(global, GlobalScript.Instance);
		Assert.True(global.tileAnimation);
		Assert.Equal(1, count("banner loaded"));
		Assert.Equal(1, count("interstitial loaded"));
		// LoadLevel destroys unkept root objects, so finding GlobalObject afterwards shows it was
		// kept.
		Application.LoadLevel("Menu");
		Assert.Same(global, GameObject.Find("GlobalObject").GetComponent<GlobalScript>());
		// A second GlobalScript logs the error, and the instance then points to the newest one.
		GlobalScript second = new GameObject("second").AddComponent<GlobalScript>();
		Assert.Contains("Multiple instances of GlobalScript!", output.ToString());
		Assert.Same(second, GlobalScript.Instance);
	}

	[Fact]
	public void menuHidesBannerFixesAspectAndEscapeQuits () {
		startUp();
		Scenes.menu();
		Engine.Frame(0.1f);
		Assert.Equal(1, count("banner hidden"));
		Assert.Equal(0.6f, Camera.main.aspect);
		Assert.False(Application.hasQuit);
		Engine.Frame(0.1f, KeyCode.Escape);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void endScreenInScoreModeStoresRecordAndShowsAd () {
		GlobalScript global = startUp();
		// MODE:RESULT "2:37" means mode 2 with a score of 37. Each text is read back as "text
		// (fontSize)".
		GameEndScript end = Scenes.round("2:37");
		Assert.Equal(new[] { "37 (800)", "Best 37 (250)", "Arcade Mode (300)" }, Scenes.texts(end));
		Assert.Equal(37, PlayerPrefs.GetFloat("HighScoreArcade"));
		// bgRed is gone after the new record of 37, but it stays after the score of 20, which does
		// not beat it.
		Assert.Null(end.transform.FindChild("bgRed"));
		Assert.False(GameObject.FindObjectOfType<StageScript>().enabled);
		Assert.Equal(1, global.ShowAdToken);
		Assert.Equal(1, count("interstitial shown"));
		Application.LoadLevel("MainStage");
		end = Scenes.round("2:20");
		Assert.Equal(new[] { "20 (800)", "Best 37 (250)", "Arcade Mode (300)" }, Scenes.texts(end));
		Assert.NotNull(end.transform.FindChild("bgRed"));
	}

	[Fact]
	public void endScreenInClassicModeShowsTimes () {
		startUp();
		Assert.Equal(new[] { "12.5'' (800)", "Best 12.5'' (250)", "Classic Mode (300)" }, Scenes.texts(Scenes.round("1:12.5")));
		Application.LoadLevel("MainStage");
		Assert.Equal(new[] { "Level Failed (500)", "Best 12.5'' (250)", "Classic Mode (300)" }, Scenes.texts(Scenes.round("1:lost")));
		Application.LoadLevel("MainStage");
		Assert.Equal("5 (300)", Scenes.texts(Scenes.round("7:5"))[2]);
	}

	[Fact]
	public void recordsAreKeptPerModeAndBestTimeOnlyImproves () {
		GlobalScript global = startUp();
		global.setGameType(GlobalScript.ZEN_MODE);
		Assert.Equal(0, global.getHighScore());
		Assert.True(PlayerPrefs.HasKey("HighScoreZen"));
		string[] keys = { "HighScoreArcade", "HighScoreFree", "HighScoreZen", "HighScoreRelay" };
		// Each mode from 2 to 5 stores mode × 10 under its key at index mode − 2. For example,
		// mode 3 stores 30 under HighScoreFree.
		for (int mode = 2; mode <= 5; mode++) {
			Application.LoadLevel("MainStage");
			Scenes.round(mode + ":" + mode * 10);
		}
		for (int mode = 2; mode <= 5; mode++) Assert.Equal(mode * 10, PlayerPrefs.GetFloat(keys[mode - 2]));
		global.setGameType(GlobalScript.CLASSIC_MODE);
		global.setHighScore(99);
		// In Classic mode, setHighScore does not change the score read back.
		Assert.Equal(0, global.getHighScore());
		Assert.Equal(60, global.getBestTime());
		global.setTimer(12.5f);
		// Neither 14, which is slower, nor 0 replaces the best time of 12.5.
		global.setTimer(14);
		global.setTimer(0);
		Assert.Equal(12.5f, global.getBestTime());
		Assert.Equal("PlayerName", global.getUsername());
		global.setUsername("Ann");
		Assert.Equal("Ann", global.getUsername());
	}

	[Fact]
	public void buttonsLoadTheirSceneOnceTheTweenIsOver () {
		startUp();
		GameEndScript end = Scenes.round("2:37");
		// Including the 0.1 s frame inside Scenes.round, the camera is unmoved after 1.0 s of
		// frames and has reached x = 6 after 1.6 s.
		Engine.Frame(0.9f);
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
		Engine.Frame(0.6f);
		Assert.Equal(new Vector3(6, 0, -10), Camera.main.transform.position);
		end.retryButtonClicked();
		// The scene is not loaded after 0.4 s; only the next 0.1 s frame loads MainStage.
		Engine.Frame(0.4f);
		Assert.Null(Application.loadedLevelName);
		Engine.Frame(0.1f);
		Assert.Equal("MainStage", Application.loadedLevelName);
		Scenes.round("2:37").exitButtonClicked();
		Engine.Frame(0.5f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Application.LoadLevel("MainStage");
		Scenes.round("2:37");
		// Pressing Escape on the end screen also leads back to the Menu.
		Engine.Frame(0.1f, KeyCode.Escape);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void shareButtonSharesTheThreeTexts () {
		startUp();
		Scenes.round("2:37");
		Engine.Frame(0.1f, KeyCode.None, "share");
		Assert.Contains("share: insert handline here | insert subject here | insert text and link here", output.ToString());
	}

	[Fact]
	public void showInterstitialShowsAndRequestsAnewAndBannerHidesAndShows () {
		GlobalScript global = startUp();
		global.showInterstitial();
		Assert.Equal(1, count("interstitial shown"));
		Assert.Equal(1, count("interstitial destroyed"));
		Assert.Equal(2, count("interstitial loaded"));
		global.hideBanner();
		global.showBanner();
		Assert.Equal(1, count("banner hidden"));
		Assert.Equal(1, count("banner shown"));
	}

	[Fact]
	public void adComponentRequestsAndShowsAds () {
		GoogleMobilesAd_Piano ads = new GameObject("Ads").AddComponent<GoogleMobilesAd_Piano>();
		Engine.Frame(0.1f);
		Assert.Equal(1, count("banner loaded"));
		ads.showInterstitial();
		Assert.Equal(1, count("interstitial shown"));
		Assert.Equal(2, count("interstitial loaded"));
	}

	[Fact]
	public void createTextMeshCopiesTheTemplate () {
		GlobalScript global = startUp();
		global.createTextMesh("Go", new Vector3(1, 2, 3), 120);
		TextMesh text = GameObject.Find("textUI(Clone)").GetComponent<TextMesh>();
		Assert.Equal("Go", text.text);
		Assert.Equal(120, text.fontSize);
		Assert.Equal(new Vector3(1, 2, 3), text.transform.position);
	}
}

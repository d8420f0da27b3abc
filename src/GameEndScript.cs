/*
 * Shows the end-of-round panel. Start reads the finished stage's score, updates the stored best,
 * clones three text meshes from GlobalScript's prefab, stops the stage and requests an
 * interstitial ad. The retry and exit buttons slide the panel away with LeanTween and load a scene
 * once the tween completes, while OnGUI draws a share button every frame. Start needs
 * GlobalScript.Instance and a StageScript to be present in the scene.
 */
using UnityEngine;
using System.Collections;

public class GameEndScript : MonoBehaviour {

	private int currentLevel;
	private float currentScore;
	private float comboBonus;
	
	private TextMesh textUI;
	
	private StageScript theStage;

	public GUIStyle styleShareButton;

	// Use this for initialization
	void Start () {

		transform.position = new Vector3(6, 0, -5);
		// The camera slides to x=6, where the panel was just placed, over 0.5 s after a 1 s delay.
		LeanTween.move(Camera.main.gameObject, new Vector2(6, 0), 0.5f).setEase(LeanTweenType.easeInSine).setDelay(1);
	
		theStage = GameObject.FindObjectOfType<StageScript> ();

		currentScore = theStage.score;

		// In classic mode getHighScore returns 0, so any positive score calls setHighScore, which
		// stores nothing for that mode; other modes also lose this panel's "bgRed" child.
		if (theStage.score > GlobalScript.Instance.getHighScore ()) {
			GlobalScript.Instance.setHighScore(theStage.score);
		}
			
		textUI = (TextMesh)Instantiate (GlobalScript.Instance.textUI);
		textUI.transform.parent = transform;
		textUI.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1);
		
		
		textUI.fontSize = 800;
		textUI.color = Color.white;
		
		// Cloned from textUI, so it inherits textUI's font and colour before its own size and
		// offset are applied.
		TextMesh bestTextUI = (TextMesh)Instantiate (textUI);
		bestTextUI.transform.parent = transform;
		bestTextUI.transform.position = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z - 1);
		
		bestTextUI.fontSize = 250;
		bestTextUI.color = Color.white;
		
		if(theStage.isLostLevel) {
			// setBestTime ignores values of zero or less, so zeroing the timer for a lost level
			// leaves the stored best time unchanged.
			GlobalScript.Instance.setTimer(0);
		}
		
		if(GlobalScript.Instance.getGameType() == GlobalScript.CLASSIC_MODE) {
			// Rounds to two places, e.g. 12.3456 shows as 12.35''.
			textUI.text = System.Math.Round(GlobalScript.Instance.getTimer(), 2).ToString() + "''";
			//Time
			bestTextUI.text = "Best " + System.Math.Round(GlobalScript.Instance.getBestTime(), 2).ToString() + "''";
			if(theStage.isLostLevel) {
				textUI.fontSize = 500;
				textUI.text = "Level Failed";
			}
			
		}
		else {	//Score
			textUI.text = currentScore.ToString();
			bestTextUI.text = "Best " + GlobalScript.Instance.getHighScore();
		}
		
		
		// Cloned after textUI's text is set, so a game type that matches none of the five modes
		// leaves the score or time text in this label.
		TextMesh modeTextUI = (TextMesh)Instantiate (textUI);
		modeTextUI.transform.parent = transform;
		modeTextUI.transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z - 1);
		
		modeTextUI.fontSize = 300;
		modeTextUI.color = Color.white;
		
		if(theStage.gameType == GlobalScript.CLASSIC_MODE) {
			modeTextUI.text = "Classic Mode";
		}
		else if(theStage.gameType == GlobalScript.ARCADE_MODE) {
			modeTextUI.text = "Arcade Mode";
		}
		else if(theStage.gameType == GlobalScript.FREE_PLAY) {
			modeTextUI.text = "Free Play";
		}
		else if(theStage.gameType == GlobalScript.ZEN_MODE) {
			modeTextUI.text = "Zen Mode";
		}
		else if(theStage.gameType == GlobalScript.RELAY_MODE) {
			modeTextUI.text = "Relay Mode";
		}
		
		theStage.stopGame ();
		GlobalScript.Instance.ShowAdToken++;
		StartCoroutine(WaitForSound());
		
		StopCoroutine ("Stop");
				
		GameObject.Find("GlobalObject").GetComponent<GlobalScript>().showInterstitial();
	}


	IEnumerator WaitForSound()
	{       
		yield return new WaitForSeconds(20);
	}

	public void retryButtonClicked() {
		// Slides the panel up off screen, then loads MainStage once the tween completes.
		LeanTween.move (gameObject, new Vector3 (6,  10, -8), 0.5f).setEase (LeanTweenType.easeInSine).setOnComplete (retryLevel);

	}
	private void retryLevel() {
		Application.LoadLevel ("MainStage");
	}
	public void exitButtonClicked() {
		LeanTween.move (gameObject, new Vector3 (12,  0, -8), 0.5f).setEase (LeanTweenType.easeInSine).setOnComplete (exitToMenu);
	}
	private void exitToMenu() {
		Application.LoadLevel ("Menu");
	}

	void OnGUI() {
		styleShareButton.alignment = TextAnchor.MiddleCenter;
		// Scales the button font with the screen height, e.g. a screen 1920 px tall gives 128.
		styleShareButton.fontSize = Screen.height / 15;
		styleShareButton.normal.textColor = Color.white;
		
		GUILayout.BeginArea( new Rect(1 * Screen.width / 10, 8f*Screen.height / 10, 
		                              Screen.width - Screen.width / 5, 
		                              Screen.height - 3*Screen.height / 10));
		if(GUILayout.Button ("share", styleShareButton)) {
			Share.CallShare ("insert handline here", "insert subject here", "insert text and link here");
		}
		
		GUILayout.EndArea();
	}

	// Update is called once per frame

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// Skips the exit tween and leaves immediately.
			Application.LoadLevel("Menu");
		}

	}
}

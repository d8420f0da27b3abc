/*
 * Holds game-wide state through the static Instance. It tracks the selected mode, running score
 * and timer, and stores per-mode high scores, the best classic time and the player name in
 * PlayerPrefs. It also owns the Google Mobile Ads banner and interstitial. Awake publishes the
 * instance, and Start keeps the object alive across scene loads and requests both ads, so the ad
 * methods need Start to have run first.
 */
using UnityEngine;


using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GlobalScript : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake; a second instance logs an error and replaces the first.
	/// </summary>
	public static GlobalScript Instance;
	
	/// <summary>
	/// Mode ids are compared against gameType and StageScript's game type; CLASSIC_MODE has no
	/// high-score key.
	/// </summary>
	public const int CLASSIC_MODE = 1;
	public const int ARCADE_MODE = 2;
	public const int FREE_PLAY = 3;
	public const int ZEN_MODE = 4;
	public const int RELAY_MODE = 5;
	
	private GoogleMobileAds.Api.BannerView bannerView;
	private GoogleMobileAds.Api.InterstitialAd interstitial;

	
	private int gameType = CLASSIC_MODE;
	
	private float score;
	private float timer;
	
	private string username;
	
	public GUIStyle styleNormalInterface;
	public GUIStyle styleToggleInterface;
	public GUIStyle styleSmallText;
	
	public Transform gameOverInterfacePrefab;
	
	public TextMesh textUI;
	
	//user setting
	//this will turn on animating tile as we press it
	public bool tileAnimation;
	
	private Vector3 gameoverPos;
	
	/// <summary>
	/// Incremented by GameEndScript each time a round ends.
	/// </summary>
	public int ShowAdToken = 0;
	
	public int ShowAdTurnDelay = 0;
	
	
	void Awake() {
		
		// As soon as the scene wakes up it should set up a reference to itself
		// so everyone can find the current stage manager
		if (Instance != null)
			Debug.LogError("Multiple instances of GlobalScript!");
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {		
		// Keeps this object, and so Instance, alive when GameEndScript and MenuScript load other
		// scenes.
		DontDestroyOnLoad (gameObject);
		
		tileAnimation = true;
		
		// Request the banner and an interstitial ad.
		RequestBanner();
		RequestInterstitial();

	}
	
	public float getScore() {
		return score;
	}
	
	public float getHighScore() {
		// Stays 0 for classic mode or any unknown id, since no branch matches them.
		float highScore = 0;
		
		if (gameType == GlobalScript.ARCADE_MODE) {
			// Seeds a missing key with 0 so the first read has a stored value.
			if(!PlayerPrefs.HasKey("HighScoreArcade")) {
				PlayerPrefs.SetFloat("HighScoreArcade", 0);
			}
			highScore = PlayerPrefs.GetFloat("HighScoreArcade");
		}
		else if(gameType == GlobalScript.FREE_PLAY) {
			if(!PlayerPrefs.HasKey("HighScoreFree")) {
				PlayerPrefs.SetFloat("HighScoreFree", 0);
			}
			highScore = PlayerPrefs.GetFloat("HighScoreFree");
		}
		else if(gameType == GlobalScript.ZEN_MODE) {
			if(!PlayerPrefs.HasKey("HighScoreZen")) {
				PlayerPrefs.SetFloat("HighScoreZen", 0);
			}
			highScore = PlayerPrefs.GetFloat("HighScoreZen");
		}
		else if(gameType == GlobalScript.RELAY_MODE) {
			if(!PlayerPrefs.HasKey("HighScoreRelay")) {
				PlayerPrefs.SetFloat("HighScoreRelay", 0);
			}
			highScore = PlayerPrefs.GetFloat("HighScoreRelay");
		}
		
		return highScore;
	}
	public void setHighScore(float value) {
		if (gameType == GlobalScript.ARCADE_MODE) {
			PlayerPrefs.SetFloat("HighScoreArcade", value);
		}
		else if(gameType == GlobalScript.FREE_PLAY) {
			PlayerPrefs.SetFloat("HighScoreFree", value);
		}
		else if(gameType == GlobalScript.ZEN_MODE) {
			PlayerPrefs.SetFloat("HighScoreZen", value);
		}
		else if(gameType == GlobalScript.RELAY_MODE) {
			PlayerPrefs.SetFloat("HighScoreRelay", value);
		}
		
		// Requires a GameEndScript with a child named "bgRed" in the scene, as when
		// GameEndScript.Start calls this.
		if (gameType != CLASSIC_MODE) {
			GameEndScript gameEnd = FindObjectOfType<GameEndScript>();
			Destroy (gameEnd.transform.FindChild ("bgRed").gameObject);
		}
	}
	
	public void addScore(float value) {
		score += value;
	}
	
	public float getTimer() {
		return timer;
	}
	
	public void setTimer(float value) {
		timer = value;
		// Example: with the default best of 60, setTimer(42.5) stores 42.5; setTimer(0) reaches
		// setBestTime, which ignores it.
		if(getBestTime() > timer) {
			setBestTime(timer);
		}
	}
	
	public float getBestTime() {
		if(!PlayerPrefs.HasKey("BestTime")) {
			// A missing best time defaults to 60, so the first positive finish under 60 becomes
			// the record.
			PlayerPrefs.SetFloat("BestTime", 60);
		}
		return PlayerPrefs.GetFloat("BestTime");
	}
	public void setBestTime(float value) {
		if(value > 0) {
			
			PlayerPrefs.SetFloat("BestTime", value);
		}
	}
	public void setUsername(string value) {
		PlayerPrefs.SetString("PlayerName", value);
		username = value;
	}
	
	public string getUsername() {
		if(!PlayerPrefs.HasKey("PlayerName")) {
			// Seeds the default name "PlayerName" on the first read.
			PlayerPrefs.SetString("PlayerName", "PlayerName");
		}
		username = PlayerPrefs.GetString("PlayerName");
		return username;
	}
	
	public int getGameType() {
		return gameType;
	}
	
	public void setGameType(int value) {
		gameType = value;
	}
	
	public void createTextMesh(string text, Vector3 pos, int fontsize = 250) {
		// The clone is not parented to this object.
		TextMesh textMesh = (TextMesh)Instantiate(textUI);
		textMesh.transform.position = pos;
		textMesh.fontSize = fontsize;
		textMesh.text = text;
	}
	
	public void setGameOverPos(Vector3 value) {
		gameoverPos = value;
	}
	
	public Vector3 getGameOverPos() {
		return gameoverPos;
	}
	
	//GoogleAds
	private void RequestBanner()
	{
		string adBannerId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
		
		
		//banner
		bannerView = new BannerView(adBannerId, AdSize.Banner, AdPosition.Bottom);
		
		// Load the banner with the request.
		AdRequest requestB = new AdRequest.Builder()
			.Build();
		
		bannerView.LoadAd(requestB);
	}
	
	private void RequestInterstitial()
	{
		string adInterstitialId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID"; // Ad UnitId from Google Admob
		
		
		// Create an interstitial.
		
		if (interstitial != null)
			interstitial.Destroy();

		interstitial = new InterstitialAd(adInterstitialId);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	
	public void hideBanner(){
		
		bannerView.Hide();
		
	}
	
	public void showBanner(){
		
		bannerView.Show();
		
	}
	
	
	public void showInterstitial(){
		
		// Shows nothing if the ad hasn't finished loading; after a showing, the next ad is
		// requested right away.
		if(interstitial.IsLoaded()) {
			interstitial.Show();
			RequestInterstitial();
		}
	}
}

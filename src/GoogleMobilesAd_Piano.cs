using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobilesAd_Piano : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		RequestBanner();
		RequestInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void RequestBanner()
	{

		string adBannerId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
		
		
		bannerView = new BannerView(adBannerId, AdSize.Banner, AdPosition.Bottom);
		
		// Load the banner with the request.
		AdRequest requestB = new AdRequest.Builder()
			.Build();
		
		bannerView.LoadAd(requestB);
	}
	
	private void RequestInterstitial()
	{	  
		string adInterstitialId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID"; // Ad UnitId from Google Admob
		
		// The previous interstitial is destroyed before it is replaced, so its native resources
		// are released.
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

		// An interstitial is shown only once, so a new one is requested right after showing. If
		// none has loaded yet, nothing is shown.
		if(interstitial.IsLoaded()) {
			interstitial.Show();
			RequestInterstitial();
		}
	}
	
	private void OnDestroy()
	{
		interstitial.Destroy();
		bannerView.Destroy();
	}
	
}

// Plain stand-in for the Google Mobile Ads plug-in (an ad service): it shows no ad, and prints one line
// for each call, saying what happened to which ad unit.
using System;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public class BannerView {
		private string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) { Console.WriteLine("ad banner loaded: " + adUnitId); }
		public void Show () { Console.WriteLine("ad banner shown: " + adUnitId); }
		public void Hide () { Console.WriteLine("ad banner hidden: " + adUnitId); }
		public void Destroy () { Console.WriteLine("ad banner destroyed: " + adUnitId); }
	}

	public class InterstitialAd {
		private string adUnitId;
		private bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public bool IsLoaded () { return loaded; }

		public void LoadAd (AdRequest request) {
			loaded = true;
			Console.WriteLine("ad interstitial loaded: " + adUnitId);
		}

		public void Show () {
			loaded = false;
			Console.WriteLine("ad interstitial shown: " + adUnitId);
		}

		public void Destroy () {
			loaded = false;
			Console.WriteLine("ad interstitial destroyed: " + adUnitId);
		}
	}
}

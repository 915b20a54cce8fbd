// Stand-ins for the StartApp and Google Mobile Ads services, with only what src/ calls.
using System;

namespace StartApp {
	public static class StartAppWrapper {
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }

		static bool loaded;

		public static void addBanner (BannerType type, BannerPosition position) => Console.WriteLine ("StartApp: banner " + type + " " + position);

		public static void loadAd () {
			loaded = true;
			Console.WriteLine ("StartApp: ad loaded");
		}

		public static void showAd () {
			if (loaded) Console.WriteLine ("StartApp: ad shown");
			loaded = false;
		}
	}
}

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd {
		bool loaded;

		public event EventHandler AdClosed;

		public InterstitialAd (string adUnitId) {}

		/// <summary>
		/// Loading completes at once here, whereas a Google Mobile Ads interstitial loads
		/// asynchronously over the network.
		/// </summary>
		public void LoadAd (AdRequest request) {
			loaded = true;
			Console.WriteLine ("AdMob: interstitial loaded");
		}

		public bool IsLoaded () => loaded;

		// The player closes the ad at once.
		public void Show () {
			if (!loaded) return;
			loaded = false;
			Console.WriteLine ("AdMob: interstitial shown");
			AdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}

// Stand-in for the AdMob ad plug-in for Android: no ad service runs here, so no ad is fetched or
// shown; each call is recorded so the player can show what the game asked for.
namespace Prime31
{
	public enum AdMobAndroidAd { smartBanner }

	public enum AdMobAdPlacement { TopCenter }

	public static class AdMobAndroid
	{
		public static bool bannerCreated { get; private set; }
		public static bool bannerHidden { get; private set; }
		public static int interstitialsRequested { get; private set; }
		public static int interstitialsDisplayed { get; private set; }

		/// <summary>Forgets every recorded call, as a new run of the game would.</summary>
		public static void Reset()
		{
			bannerCreated = bannerHidden = false;
			interstitialsRequested = interstitialsDisplayed = 0;
		}

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { bannerCreated = true; }

		public static void hideBanner(bool shouldHide) { bannerHidden = shouldHide; }

		public static void requestInterstital(string adUnitId) { interstitialsRequested++; }

		public static void displayInterstital() { interstitialsDisplayed++; }
	}
}

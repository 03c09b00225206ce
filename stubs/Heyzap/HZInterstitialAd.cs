// Stand-in for the Heyzap ad SDK's HZInterstitialAd (written from the callers and the SDK's public docs); see HZFullScreenAd.
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		internal static readonly HZFullScreenAd pAd = new HZFullScreenAd("interstitial", false);

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			pAd.pListener = listener == null ? null : new System.Action<string, string>(listener);
		}

		public static void Fetch() { pAd.Fetch(); }

		public static bool IsAvailable() { return pAd.pAvailable; }

		public static void Show() { pAd.Show(); }
	}
}

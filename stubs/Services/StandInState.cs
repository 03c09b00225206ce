// Stand-in for the start-up state of the ad, leaderboard and billing services: EngineHost.Reset puts it back.
namespace UnityEngine
{
	internal static class StandInState
	{
		internal static void ResetAll()
		{
			Heyzap.HZCallbackQueue.ResetState();
			Heyzap.HZBannerAd.ResetState();
			Heyzap.HZInterstitialAd.pAd.ResetState();
			Heyzap.HZIncentivizedAd.pAd.ResetState();
			Social.ResetState();
			Purchasing.StoreService.ResetState();
		}
	}
}

// Stand-in for the Heyzap ad SDK's HZInterstitialAd (written from the callers and the SDK's public docs).
using UnityEngine;

namespace Heyzap
{
	// A fetch fills at once when EngineHost.AdsFill is on; the listener hears each state at the end of the frame.
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener pListener;
		static bool pAvailable;

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			pListener = listener;
		}

		public static void Fetch()
		{
			pAvailable = EngineHost.AdsFill;
			mTell(pAvailable ? "available" : "fetch_failed");
		}

		public static bool IsAvailable()
		{
			return pAvailable;
		}

		public static void Show()
		{
			if (!pAvailable)
			{
				mTell("failed");
				return;
			}
			pAvailable = false;
			EngineHost.Out.WriteLine("ad: interstitial shown");
			mTell("show");
			mTell("hide");
		}

		internal static void ResetState()
		{
			pListener = null;
			pAvailable = false;
		}

		static void mTell(string aState)
		{
			HZCallbackQueue.Post(() => pListener?.Invoke(aState, "default"));
		}
	}
}

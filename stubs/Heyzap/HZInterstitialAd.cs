// Stand-in for the Heyzap ad SDK's HZInterstitialAd (written from the callers and the SDK's public docs).
using UnityEngine;

namespace Heyzap
{
	// A fetch fills at once when EngineHost.AdsFill is on; without fill it fails after the SDK has waited on its
	// networks (cNO_FILL_WAIT seconds). The listener hears each state at the end of the frame.
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		const float cNO_FILL_WAIT = 10f;

		static AdDisplayListener pListener;
		static bool pAvailable;
		static float pFailAt;

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			pListener = listener;
		}

		public static void Fetch()
		{
			pAvailable = EngineHost.AdsFill;
			if (pAvailable)
			{
				mTell("available");
				return;
			}
			pFailAt = Time.unscaledTime + cNO_FILL_WAIT;
			EngineHost.FrameEnd -= mFailWhenDue;
			EngineHost.FrameEnd += mFailWhenDue;
		}

		static void mFailWhenDue()
		{
			if (Time.unscaledTime < pFailAt)
				return;
			EngineHost.FrameEnd -= mFailWhenDue;
			mTell("fetch_failed");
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
			EngineHost.FrameEnd -= mFailWhenDue;
		}

		static void mTell(string aState)
		{
			HZCallbackQueue.Post(() => pListener?.Invoke(aState, "default"));
		}
	}
}

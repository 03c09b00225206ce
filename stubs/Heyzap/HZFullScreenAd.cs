// Stand-in for the Heyzap ad SDK's full-screen ads (interstitial and rewarded video), shared by HZInterstitialAd and HZIncentivizedAd.
using System;
using UnityEngine;

namespace Heyzap
{
	// A fetch fills at once when EngineHost.AdsFill is on; without fill it fails after the SDK has waited on its
	// networks (cNO_FILL_WAIT seconds). A shown video is always watched to the end. The listener hears each state
	// at the end of the frame.
	internal class HZFullScreenAd
	{
		const float cNO_FILL_WAIT = 10f;

		readonly string pName;
		readonly bool pRewarded;
		internal Action<string, string> pListener;
		internal bool pAvailable;
		float pFailAt;

		internal HZFullScreenAd(string aName, bool aRewarded)
		{
			pName = aName;
			pRewarded = aRewarded;
		}

		internal void Fetch()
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

		void mFailWhenDue()
		{
			if (Time.unscaledTime < pFailAt)
				return;
			EngineHost.FrameEnd -= mFailWhenDue;
			mTell("fetch_failed");
		}

		internal void Show()
		{
			if (!pAvailable)
			{
				mTell("failed");
				return;
			}
			pAvailable = false;
			EngineHost.Out.WriteLine("ad: " + pName + " shown");
			mTell("show");
			if (pRewarded)
				mTell("incentivized_result_complete");
			mTell("hide");
		}

		internal void ResetState()
		{
			pListener = null;
			pAvailable = false;
			EngineHost.FrameEnd -= mFailWhenDue;
		}

		void mTell(string aState)
		{
			HZCallbackQueue.Post(() => pListener?.Invoke(aState, "default"));
		}
	}
}

// Stand-in for the Heyzap ad SDK's HZBannerAd (written from the callers and the SDK's public docs).
using UnityEngine;

namespace Heyzap
{
	// With fill (EngineHost.AdsFill) a banner shows at once and the listener hears "loaded"; without, "error".
	public static class HZBannerAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener pListener;
		static bool pShowing;

		// Stand-in only (not SDK API): whether a banner is on screen.
		public static bool Showing { get { return pShowing; } }

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			pListener = listener;
		}

		public static void ShowWithOptions(HZBannerShowOptions showOptions)
		{
			if (!EngineHost.AdsFill)
			{
				pListener?.Invoke("error", "default");
				return;
			}
			if (!pShowing)
			{
				pShowing = true;
				EngineHost.Out.WriteLine("ad: banner shown");
			}
			pListener?.Invoke("loaded", "default");
		}

		public static void Hide()
		{
			if (!pShowing)
				return;
			pShowing = false;
			EngineHost.Out.WriteLine("ad: banner hidden");
		}

		internal static void ResetState()
		{
			pListener = null;
			pShowing = false;
		}
	}
}

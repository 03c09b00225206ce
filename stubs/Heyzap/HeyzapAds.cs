// Stand-in for the Heyzap ad SDK's HeyzapAds (written from the callers and the SDK's public docs).
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options)
		{
		}

		public static void ShowMediationTestSuite()
		{
			EngineHost.Out.WriteLine("ad: test suite shown");
		}
	}
}

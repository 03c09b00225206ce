// Stand-in for the Heyzap ad SDK's HeyzapAds (written from the callers and the SDK's public docs).
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		internal static string pPublisherId;
		internal static int pOptions;

		public static void Start(string publisherId, int options)
		{
			pPublisherId = publisherId;
			pOptions = options;
		}

		public static void ShowMediationTestSuite()
		{
			EngineHost.Out.WriteLine("ad: test suite shown");
		}
	}
}

// Stand-in for the game's Android tools plug-in (Java class AndroidTools): device locale, connectivity, store ids, the social page.
using System;
using System.Globalization;

namespace UnityEngine
{
	internal class AndroidToolsStandIn : JavaStandIn
	{
		internal override object CallStatic(string aMethod, object[] aArgs)
		{
			switch (aMethod)
			{
				case "mIsConnected":
					return EngineHost.Online;
				case "mGetLocaleLanguageCode":
					return Locale()[0];
				case "mGetLocaleCountryCode":
					return Locale()[1];
				case "mGetProductSKU":
					return (string)aArgs[0];
				case "mGetAppPublicKey":
					return "app-public-key";
				case "mGetGoogleLeaderboardID":
					return "leaderboard-id";
				case "mCallFacebook":
					EngineHost.Out.WriteLine("share: facebook page");
					return null;
			}
			throw NoSuchMember(aMethod);
		}

		// Language code ("fr") and country code ("FR") of the machine: LANG when set (e.g. fr_FR.UTF-8), else the culture.
		static string[] Locale()
		{
			string lName = Environment.GetEnvironmentVariable("LANG");
			if (!string.IsNullOrEmpty(lName))
				lName = lName.Split('.', '@')[0];
			if (string.IsNullOrEmpty(lName) || lName == "C" || lName == "POSIX")
				lName = CultureInfo.CurrentCulture.Name;
			if (string.IsNullOrEmpty(lName))
				return new string[] { "en", "US" };
			string[] lParts = lName.Split('_', '-');
			string lCountry = lParts.Length > 1 && lParts[lParts.Length - 1].Length == 2 ? lParts[lParts.Length - 1] : string.Empty;
			return new string[] { lParts[0].ToLowerInvariant(), lCountry.ToUpperInvariant() };
		}
	}
}

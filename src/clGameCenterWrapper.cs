using UnityEngine;

public class clGameCenterWrapper
{
	//--
	public static clGameCenterWrapper pInstance = new clGameCenterWrapper();
	//--


	//--
	// On Android the game's board "SCORE" is the Google leaderboard id the Android tools hold
	// (string.Empty off the device, where the game's own name is kept).
	private string mGetLeaderboardID(string aLeaderboard)
	{
		string lID = aLeaderboard;

		#if UNITY_ANDROID
		if (aLeaderboard == "SCORE")
		{
			lID = clAndroidTools.mGetGoogleLeaderboardID();
		}
		#endif

		if (string.IsNullOrEmpty(lID))
		{
			lID = aLeaderboard;
		}

		return lID;
	}
	//--


	//--
	public void mReportScore(long aScore, string aLeaderboard)
	{
		Social.ReportScore(aScore, mGetLeaderboardID(aLeaderboard), delegate(bool aSuccess) { });
	}
	//--


	//--
	public void mShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}
	//--
}

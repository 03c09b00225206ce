using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The offers of the game-over screen, each taken from its button as a user would.
public class OfferTests : GameTest
{
	// a run (from the main menu, the game-over screen or under way), held until the game-over screen shows
	private clSubGameOver mGameOver()
	{
		if (mMenu() == 2)
			mRun("tap NTF_GO_PLAY_AGAIN_BTN", "wait 1");
		else if (mMenu() == 0)
			mRun("tap NTF_BTN_PLAY", "wait 1", "tap NTF_GO_GAME_BTN", "wait 1");
		mRun("hold");
		for (int i = 0; i < 60 && mMenu() != 2; i++)
			mRun("wait 1");
		Assert.Equal(2, mMenu());
		mRun("wait 1");		// the screen slides in
		return clMenuManager.GetInstance().GetComponentInChildren<clSubGameOver>();
	}

	private static int mTokens() { return clGameRefs.pProfileManager.mGetShopTokens(); }

	private static bool mOffered(string aButton)
	{
		return EngineHost.AllSceneObjects().Any(o => o.activeInHierarchy && o.GetComponent<clMenuTouchComponent>() != null
			&& o.GetComponent<clMenuTouchComponent>().touchUpNotification == aButton);
	}

	// a popup of that type (and caption, a localised string table) is on screen
	private bool mPopup(clPopupManagerDefs.enPopupType aType, string[] aCaption = null)
	{
		string lCaption = aCaption == null ? string.Empty : aCaption[(int)clGameData.pLocalization.pLanguageIdx] + " |";
		return pHost.State().Contains("popup: " + (int)aType + " | " + lCaption);
	}

	// how far the first mission slot counting this event has got
	private static int mMissionCount(int aEvent)
	{
		return clMissionSystem.missionSlots[clMissionSystem.missionClassScanStartIndex[aEvent]].executedAmount;
	}

	[Fact]
	public void FreeCoinsComeOnTheFourthGameOverOnlineFromTheVideo()
	{
		for (int i = 0; i < 3; i++)
		{
			mGameOver();
			Assert.False(mOffered("NTF_FREE_COINS_BTN"));
		}
		clSubGameOver lSub = mGameOver();
		Assert.True(mOffered("NTF_FREE_COINS_BTN"));
		int lTokens = mTokens();

		mRun("online off", "tap NTF_FREE_COINS_BTN", "online on");
		Assert.True(mPopup(clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_ERROR));
		Assert.DoesNotContain("ad: video", pOut.ToString());

		mRun("tap NTF_FREE_COINS_BTN", "wait 1");
		Assert.Contains("ad: video shown", pOut.ToString());
		Assert.True(mPopup(clPopupManagerDefs.enPopupType.EARNING_STARS));
		Assert.Equal(lTokens + 20, mTokens());

		// no fill: the waiting popup goes, "oops" comes, nothing is paid
		mRun("ads off");
		lSub.NTF_FREE_COINS_BTN();
		mRun("wait 11");
		Assert.True(mPopup(clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_OOPS));
		Assert.False(mPopup(clPopupManagerDefs.enPopupType.INCENTIVISED));
		Assert.Equal(lTokens + 20, mTokens());
	}

	[Fact]
	public void UnlockRandomSpendsAHundredAndSelectsTheCubeForTheNextRun()
	{
		clGameRefs.pProfileManager.mAddShopTokens(100);
		mGameOver();
		int lTokens = mTokens();
		int lEvents = mMissionCount(4);

		mRun("tap NTF_UNLOCK_BTN", "wait 1");
		int lCube = clGameRefs.pProfileManager.mGetShopIndex();
		Assert.NotEqual(0, lCube);
		Assert.True(clGameRefs.pProfileManager.mGetShopPurchaseState(lCube));
		Assert.Equal(lTokens - 100, mTokens());
		Assert.Equal(lCube, clPopupFunnyUnlock.BallToBeUnlockedIndex);
		Assert.True(mPopup(clPopupManagerDefs.enPopupType.FUN_UNLOCK));
		Assert.Equal(lEvents + 1, mMissionCount(4));

		// the next run plays the new cube; with every cube owned, no unlock is offered however rich
		mGameOver();
		Assert.Equal(lCube, clGameData.pPlayer.pID);
		clProfileManagerDefs.stShop lShop = clGameRefs.pProfileManager.mGetShopData();
		for (int i = 0; i < lShop.pProduct.Length; i++)
			lShop.pProduct[i] = true;
		clGameRefs.pProfileManager.mSetShopData(lShop);
		clGameRefs.pProfileManager.mAddShopTokens(200);
		mGameOver();
		Assert.False(mOffered("NTF_UNLOCK_BTN"));
	}

	[Fact]
	public void GiftComesThirtySecondsAfterTheFirstGameOverThenEvery240()
	{
		// the gift timer and turn live for the process: start them as a fresh process does
		clSubGameOver.hasInitializedGiftTimeInFirstRun = false;
		clSubGameOver.currentFreeGiftTurn = 0;

		clSubGameOver lSub = mGameOver();
		Assert.InRange(clSubGameOver.nextGiftTime - Time.time, 25.0, 30.0);
		Assert.False(mOffered("NTF_GIFT_BTN"));
		Assert.True(mOffered("NTF_SOCIAL_SHARE_DEFAULT") || mOffered("NTF_SOCIAL_SHARE_BEST_NEW"));

		mRun("wait " + (clSubGameOver.nextGiftTime - Time.time).ToString(System.Globalization.CultureInfo.InvariantCulture));
		lSub = mGameOver();
		Assert.True(mOffered("NTF_GIFT_BTN"));
		Assert.InRange(clSubGameOver.nextGiftTime - Time.time, 230.0, 240.0);

		int lTokens = mTokens();
		mRun("tap NTF_GIFT_BTN");
		Assert.Equal(lTokens + 20, mTokens());
		Assert.True(mPopup(clPopupManagerDefs.enPopupType.EARNING_STARS));
		Assert.False(mOffered("NTF_GIFT_BTN"));

		// the following gifts: 20, 15, then 10 for good
		foreach (int lAmount in new int[] { 20, 15, 10, 10 })
		{
			lTokens = mTokens();
			lSub.NTF_GIFT_BTN();
			Assert.Equal(lTokens + lAmount, mTokens());
		}
	}

	[Fact]
	public void ShareSavesTheWatermarkedGrabAndRewardsANewBestASecondLater()
	{
		mRun("tap NTF_BTN_PLAY", "wait 1", "tap NTF_GO_GAME_BTN", "wait 1", "hold", "wait 0.5");
		clGameRefs.pGameManager.mEventPlayerPoints();		// a hazard passed: the run beats the best of 0
		mGameOver();
		Assert.True(Time.time < clSubGameOver.nextGiftTime);
		int lTokens = mTokens();
		int lEvents = mMissionCount(7);

		mRun("tap NTF_SOCIAL_SHARE_BEST_NEW");
		string lLine = pOut.ToString().Split('\n').Single(l => l.StartsWith("share: "));
		string lFile = Directory.GetFiles(pData, "*.png").Single();
		int lLang = (int)clGameData.pLocalization.pLanguageIdx;
		Assert.StartsWith("share: " + clGameDefs.cAPP_NAME + " | " + clLocStrings.cLST_SHARE_OMG_I_JUST_SCORED[lLang] + " " + clGameRefs.pProfileManager.mGetScoreBest() + " ", lLine);
		Assert.EndsWith(clLocStrings.cLST_SHARE_CAN_YOU_BEAT_MY_SCORE[lLang] + " " + clGameDefs.cRATE_APP_URL_ADR + " | file://" + lFile, lLine);
		Texture2D lGrab = clGameRefs.pMainCamera.pScript.sharePictureGrab;
		Assert.Equal(lGrab.EncodeToPNG(), File.ReadAllBytes(lFile));
		Assert.Equal(Color.white, lGrab.GetPixel(100, lGrab.height - 32));		// the watermark over the grab
		Assert.Equal(Color.black, lGrab.GetPixel(100, lGrab.height - 100));
		Assert.Equal(lEvents + 1, mMissionCount(7));
		Assert.Equal(lTokens, mTokens());
		mRun("wait 1.1");
		Assert.Equal(lTokens + 10, mTokens());

		// without a new best (the record raised out of reach): the same share, no reward
		clGameRefs.pProfileManager.mSetScore(1000);
		mGameOver();
		Assert.False(mOffered("NTF_SOCIAL_SHARE_BEST_NEW"));
		lTokens = mTokens();
		mRun("tap NTF_SOCIAL_SHARE_DEFAULT", "wait 2");
		Assert.Equal(2, pOut.ToString().Split('\n').Count(l => l.StartsWith("share: ")));
		Assert.Equal(lTokens, mTokens());
	}

	[Fact]
	public void FacebookOpensThePageAndGivesCubeOneOnline()
	{
		mGameOver();
		mRun("online off", "tap NTF_FACE_LIKE", "online on");
		Assert.True(mPopup(clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_ERROR));
		Assert.False(clGameRefs.pProfileManager.mGetShopPurchaseState(1));

		mRun("tap NTF_FACE_LIKE");
		Assert.Contains("share: facebook page", pOut.ToString());
		Assert.True(clGameRefs.pProfileManager.mGetShopPurchaseState(1));
	}

	[Fact]
	public void TwitterOpensTheUrl()
	{
		mGameOver();
		mRun("tap NTF_TWITTER");
		Assert.Contains("url: https://twitter.com/", pOut.ToString());
	}
}

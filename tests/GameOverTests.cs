/*
 * Plays whole runs through GameTest's command host and checks what follows a run's end and how
 * popups close. A run is started from the menus and held until clGameData.pGame.pRunning drops.
 * Frames are then stepped until the game-over submenu, index 2, is active, noting any open popup
 * along the way. The first test compares the results screen with the profile and the run's
 * properties. Across ten game overs it also checks that an interstitial comes only with the fifth
 * and a popup only with the tenth. The second test drives the popup manager directly and checks
 * whether a popup closes before its caller's notification is posted, including the mission reward
 * chain.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
	/// <summary>
	/// One frame at 60 frames a second; every wait and time count here steps by it.
	/// </summary>
	private const float cFRAME = 1f / 60f;

	private static clPopupManager mPopups()
	{
		return clMenuManager.GetInstance().pPopupManager;
	}

	// popups open (not yet dismissed)
	private static int mOpenPopups()
	{
		int lCount = 0;
		// Dismissed popups can remain below the manager with a null managerRef, so only those
		// still linked are counted.
		foreach (clPopup lPopup in mPopups().gameObject.GetComponentsInChildren<clPopup>())
			lCount += (lPopup.managerRef != null) ? 1 : 0;
		return lCount;
	}

	// holds through a started run until it ends
	private void mPlayToTheEnd()
	{
		mRun("hold");
		// Gives up after 30 seconds of frames (1800) even if the run has not ended.
		for (int i = 0; i < 60 * 30 && clGameData.pGame.pRunning; i++)
			pHost.Wait(cFRAME);
	}

	// after the run's end: game seconds until the results (then shown for a second), and whether a popup was open meanwhile
	private float mWaitForResults(out bool aPopupSeen)
	{
		float lTime = 0f;
		aPopupSeen = false;
		// lTime counts game seconds frame by frame until submenu 2 is active, up to 10 s, and is
		// returned as the delay before the results.
		for (; mMenu() != 2 && lTime < 10f; lTime += cFRAME)
		{
			pHost.Wait(cFRAME);
			// A popup seen on any single frame sets the flag for the rest of the wait.
			aPopupSeen |= mOpenPopups() > 0;
		}
		mRun("wait 1");
		return lTime;
	}

	private static clPopup mFind(int aID)
	{
		// Null when no popup below the manager has the given ID.
		foreach (clPopup lPopup in mPopups().gameObject.GetComponentsInChildren<clPopup>())
			if (lPopup.popupID == aID)
				return lPopup;
		return null;
	}

	// a caller of a popup: counts its notification and notes whether the popup was closed by then
	public class clCaller : MonoBehaviour
	{
		public int pCount;
		public bool pClosedFirst;
		public clPopup pPopup;

		void NTF_TD_POPUP_DONE()
		{
			pCount++;
			pClosedFirst = (pPopup.managerRef == null);
		}
	}

	[Fact]
	public void ResultsShowTheRunAndLeadOnWithAnInterstitialEveryFifthGameOver()
	{
		bool lPopup;
		// These 5 tokens plus what the run earned make the total expected below.
		clGameRefs.pProfileManager.mAddShopTokens(5);
		mRun("tap NTF_BTN_PLAY", "wait 1", "tap NTF_GO_GAME_BTN", "wait 2");
		mPlayToTheEnd();
		mWaitForResults(out lPopup);
		Assert.Equal(2, mMenu());
		// Score and tokens come from the run's own properties, so the checks hold whatever this
		// run scored.
		int lScore = clGameData.pProperties.pScore, lTokens = 5 + clGameData.pProperties.pTokens;
		clSubGameOver lMenu = clMenuManager.GetInstance().GetComponentInChildren<clSubGameOver>();
		Assert.Equal(lScore.ToString(), lMenu.pDataValues[clSubGameOver.DV_LEVEL_SCORE].text);
		// On a new profile the best starts at 0, so the first run's score becomes the best.
		Assert.Equal(lScore, clGameRefs.pProfileManager.mGetScoreBest());
		Assert.EndsWith(" " + lScore, lMenu.pDataValues[clSubGameOver.DV_BEST].text);
		Assert.Equal(lTokens, clGameRefs.pProfileManager.mGetShopTokens());
		Assert.Equal(lTokens.ToString(), lMenu.pDataValues[clSubGameOver.DV_CURRENCY].text);
		// The pause button is absent from the results screen, so the host reports no button to
		// tap.
		Assert.Contains("no button", mRun("tap BtPause"));

		mRun("tap NTF_GO_MENU_BTN", "wait 2");
		Assert.Equal(0, mMenu());
		mRun("tap NTF_BTN_PLAY", "wait 2");
		// i counts game overs, the first run being number 1. Ads are turned off before the sixth,
		// so an interstitial is expected only at the fifth, and none at the tenth.
		for (int i = 2; i <= 10; i++)
		{
			if (i == 6)
				mRun("ads off");
			// Marks where the output stands, so that only this run's printing is searched.
			int lMark = pOut.ToString().Length;
			mPlayToTheEnd();
			float lWait = mWaitForResults(out lPopup);
			Assert.Equal(2, mMenu());
			Assert.Equal(i == 5, pOut.ToString().Substring(lMark).Contains("ad: interstitial shown"));
			Assert.Equal(i == 10, lPopup);
			// Only the tenth game over shows a popup, and only it takes 5 s or more to reach the
			// results.
			Assert.Equal(i == 10, lWait >= 5f);
			if (i < 10)
			{
				// After the fifth the shop opens (submenu 5, run stopped); otherwise play again
				// starts a run at once and the submenu index is -1.
				mRun("tap " + (i == 5 ? "NTF_GO_SHOP_BTN" : "NTF_GO_PLAY_AGAIN_BTN"), "wait 2");
				Assert.Equal(i == 5 ? 5 : -1, mMenu());
				Assert.Equal(i != 5, clGameData.pGame.pRunning);
			}
			// Back out of the shop and press play, so that the next step of the loop has a running
			// game.
			if (i == 5)
				mRun("tap NTF_BACK_BTN_PRESSED", "wait 1", "tap NTF_BTN_PLAY", "wait 2");
		}
		// The tenth game over's popup must be gone by the end.
		Assert.Equal(0, mOpenPopups());
	}

	[Fact]
	public void APopupButtonClosesItsPopupThenPostsTheCallersNotificationButMissionRewardsGoOnFirst()
	{
		clPopupManager lManager = mPopups();
		clCaller lCaller = new GameObject("Caller").AddComponent<clCaller>();
		// The caller listens for the same name the popup is asked to post.
		clNotificationCenter.AddObserver(lCaller, "NTF_TD_POPUP_DONE");

		// RequestPopupOK returns the new popup's ID, which is looked up here so that its
		// managerRef can be watched.
		lCaller.pPopup = mFind(lManager.RequestPopupOK(0, "Caption", "Message", "OK", "NTF_TD_POPUP_DONE"));
		Assert.Empty(mRun("wait 1", "tap PopupButtonA"));
		Assert.Equal(1, lCaller.pCount);
		// Closed first: the popup had been dismissed before the caller's handler ran.
		Assert.True(lCaller.pClosedFirst);
		Assert.Equal(0, mOpenPopups());

		// An empty notification name posts nothing: the count stays at 1 while the popup still
		// closes.
		lManager.RequestPopupOK(0, "Caption", "Message", "OK", string.Empty);
		Assert.Empty(mRun("wait 1", "tap PopupButtonA"));
		Assert.Equal(1, lCaller.pCount);
		Assert.Equal(0, mOpenPopups());

		int lID = lManager.RequestPopupNoButtons(clPopupManager.enPopupNoButts.TitleAndDesc, "Wait", "", "", false);
		// An ID that is not open is ignored, and the open popup stays.
		lManager.RequestDismissPopUp(lID + 100);
		Assert.Equal(1, mOpenPopups());
		lManager.RequestDismissPopUp(lID);
		Assert.Equal(0, mOpenPopups());

		// two missions to reward: the first press shows the second, the last one closes and posts
		clMissionSystem.missionSlots[0].displayEndGameAchievement = 1;
		clMissionSystem.missionSlots[1].displayEndGameAchievement = 1;
		// With both slots marked, the reward popup has two missions to show. The first press posts
		// the caller's notification yet keeps the popup open for the second mission, and the
		// second press closes it before posting.
		lCaller.pPopup = mFind(lManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.MISSION_REWARD, "", "", "", "NTF_TD_POPUP_DONE"));
		Assert.Empty(mRun("wait 1.5", "tap PopupButtonA"));
		Assert.Equal(1, lCaller.pCount);
		Assert.Equal(1, mOpenPopups());
		Assert.Empty(mRun("wait 1.5", "tap PopupButtonA"));
		Assert.Equal(2, lCaller.pCount);
		Assert.True(lCaller.pClosedFirst);
		Assert.Equal(0, mOpenPopups());
	}
}

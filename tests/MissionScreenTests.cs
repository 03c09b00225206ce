/*
 * Plays one run that completes missions and follows them across the screens. mDie holds until the
 * game-over screen is up, and mFind returns the first scene object carrying a given component, or
 * null. The test checks the banner during the run and the main menu's counter and pulsing button.
 * It then checks the reward popup, which pays 20 tokens a mission, and the missions screen's
 * labels and gauges. It ends back at the main menu with the counter hidden.
 */
using UnityEngine;
using Xunit;

// The in-run banner of a completed mission, the main menu's counter, the reward popup and
// the missions screen.
public class MissionScreenTests : GameTest
{
	// holds until the run ends at the game-over menu
	void mDie()
	{
		mRun("hold");
		// Polls in half-second steps, giving up after 30 s.
		for (int i = 0; i < 60 && mMenu() != 2; i++)
			mRun("wait 0.5");
		Assert.Equal(2, mMenu());
		mRun("wait 1.5");                                                 // its buttons come in
	}

	static T mFind<T>() where T : Component
	{
		// Takes the first match in the order AllSceneObjects yields, skipping null entries.
		foreach (GameObject lObj in EngineHost.AllSceneObjects())
			if (lObj != null && lObj.GetComponent<T>() != null)
				return lObj.GetComponent<T>();
		// Null means no object carries T, which is how the test shows that no banner is up.
		return null;
	}

	[Fact]
	public void CompletedMissionsShowABannerPayAtTheMenuAndShowDone()
	{
		mRun("tap NTF_BTN_PLAY", "wait 2", "tap NTF_GO_GAME_BTN", "wait 2");
		// No banner appears before any mission is done.
		Assert.Null(mFind<clMissionFeedback>());
		for (int i = 0; i < 27; i++)
			mRun("hold", "wait 0.1", "release", "wait 0.1");              // "stop 25 times in a run"
		clMissionFeedback lBanner = mFind<clMissionFeedback>();
		Assert.NotNull(lBanner);
		Assert.Equal(1, clMissionSystem.missionSlots[40].missionDone);
		// The banner wraps its text with newlines; joined with spaces, it matches a row's
		// description in language 0, which gives the row it shows.
		int lShown = System.Array.FindIndex(clMissionDefs.missionDefinitions, d => d.missionDesc[0] == lBanner.text.text.Replace('\n', ' '));
		Assert.Equal(1, clMissionSystem.missionSlots[lShown].missionDone);    // the first mission the run completed
		mRun("wait 4");
		// Unity's overloaded == makes a destroyed banner compare equal to null.
		Assert.True(lBanner == null);                                     // shown, then cleared
		mDie();
		mRun("tap NTF_SOCIAL_SHARE_BEST_NEW", "tap NTF_SOCIAL_SHARE_DEFAULT", "wait 3", "tap NTF_POPUP_BUTTON");   // "share your score"

		int lDone = clMissionSystem.GetMissionsAcomplishedCount();        // stop, share and what the run scored
		mRun("tap NTF_GO_MENU_BTN", "wait 2");
		clSubMain lMain = mFind<clSubMain>();
		Assert.True(lMain.missionCounterPivot.activeInHierarchy);
		// The counter shows the same count the system reports.
		Assert.Equal(lDone.ToString(), lMain.txtMissionCounter.text);
		// A scaler that is not idle means the missions button is pulsing.
		Assert.NotEqual(clMenuScaler.STATE.STATE_IDLE, lMain.missionsScaler.currentState);   // pulsing

		int lTokens = clGameRefs.pProfileManager.mGetShopTokens();
		mRun("tap NTF_BTN_MISSIONS", "wait 1.5");
		Assert.NotNull(mFind<clPopupMissionReward>());
		// Opening the popup pays the first 20, and each next tap pays another, so after i missions
		// the total is 20 × i.
		for (int i = 1; i < lDone; i++)
		{
			Assert.Equal(lTokens + 20 * i, clGameRefs.pProfileManager.mGetShopTokens());
			mRun("tap NTF_NEXT_MISSION_HIJACK", "wait 1.5");
		}
		Assert.Equal(lTokens + 20 * lDone, clGameRefs.pProfileManager.mGetShopTokens());
		mRun("tap NTF_POPUP_BUTTON", "wait 2");
		// Menu 7 is the missions screen.
		Assert.Equal(7, mMenu());

		clSubMissions lScreen = mFind<clSubMissions>();
		// There is one block per mission row, 51 in all.
		Assert.Equal(51, lScreen.swipeControl.blocks.Count);
		clSWBMission lStop25 = (clSWBMission)lScreen.swipeControl.blocks[40];
		Assert.Equal("100%", lStop25.txtPercentage.text);
		Assert.Equal(1f, lStop25.gaugePercent.transform.localScale.x, 3);
		// Slot 42's target is taken as 500 stops. The gauge scales x by the fraction, and the
		// label truncates it, so 0.073 shows "7%".
		float lStops = clMissionSystem.pProfilesMissionData.pStatus[42].pExecutedAmount / 500f;   // of "stop 500 times"
		clSWBMission lStop500 = (clSWBMission)lScreen.swipeControl.blocks[42];
		Assert.True(lStops > 0.05f);
		Assert.Equal((int)(lStops * 100f) + "%", lStop500.txtPercentage.text);
		Assert.Equal(lStops, lStop500.gaugePercent.transform.localScale.x, 3);
		Assert.StartsWith(lDone + "/51", lScreen.txtMissionProgress.text);
		Assert.Equal(lDone / 51f, lScreen.gaugeMissionsProgress.transform.localScale.x, 3);

		mRun("tap NTF_BACK_BTN_PRESSED", "wait 2");
		Assert.Equal(0, mMenu());
		// Once the rewards are collected, the counter is hidden.
		Assert.False(mFind<clSubMain>().missionCounterPivot.activeInHierarchy);
	}
}

/*
 * Checks the game as GameTest launches it. The main menu a launch reaches depends on the LANG
 * variable and on the saved profile. Other checks cover how the notification center treats
 * missing, removed and added observers, the profile's first-run values and their save and load,
 * the text boxing helper, and the screen fader's timing. Each test starts from the launch the base
 * constructor runs on a fresh data folder, and mLaunch relaunches on that same folder, so what one
 * launch saves the next one reads. Results are read through the game's static singletons
 * (clMenuManager, clGameRefs, clGameData), so they reflect the most recent launch.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	internal static clSubMain mMain()
	{
		return clMenuManager.GetInstance().GetComponentInChildren<clSubMain>();
	}

	internal static bool mMusicPlaying()
	{
		// The menu music is the first entry of the sound manager's music list; the check passes
		// when any audio source below the sound manager plays that clip, whichever source it is.
		AudioClip lMenuMusic = clGameRefs.pSoundManager.pMusics[0];
		return Array.Exists(clGameRefs.pSoundManager.gameObject.GetComponentsInChildren<AudioSource>(), aSource => aSource.isPlaying && aSource.clip == lMenuMusic);
	}

	// the main menu after the fade: menu music, "tap to play" in the device's language, the theme's colours,
	// the missions counter and the shop pulse as the saved data says
	private void mAssertMainMenu(int aLanguage, int aTheme, bool aShopPulse)
	{
		clSubMain lMain = mMain();
		clTheme lTheme = clThemeManager.GetInstance().themes[aTheme];
		Assert.Equal(0, mMenu());
		Assert.NotNull(lMain);
		// An alpha of 0 means the launch fade has finished, not merely begun.
		Assert.Equal(0f, clScreenFader.pAlpha);
		Assert.True(mMusicPlaying());
		Assert.Equal(aLanguage, clGameData.pLocalization.pLanguageIdx);
		Assert.Equal(clLocStrings.cLST_SUB_MAIN_TAP_TO_PLAY[aLanguage], lMain.txtTapToPlay.text);
		Assert.Equal(aTheme, clThemeManager.GetInstance().currentTheme);
		Assert.Equal((Color)lTheme.menuMainThemeColor, lMain.themedSprites[0].color);
		Assert.Equal((Color)lTheme.menuGameOverSunTextColor, lMain.tapToPlayFader.fadedInColor);
		Assert.False(lMain.missionCounterPivot.activeSelf);
		// The pulse is read from the shop button's scale: an x scale above 1.1 counts as pulsing.
		Assert.Equal(aShopPulse, lMain.shopBtn.localScale.x > 1.1f);
	}

	private void mLaunchIn(string aLang)
	{
		// LANG is set only for the launch and restored in finally even if the launch throws; an
		// unset LANG comes back unset, because setting a variable to null removes it.
		string lLang = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", aLang);
		try { mLaunch(); }
		finally { Environment.SetEnvironmentVariable("LANG", lLang); }
	}

	[Fact]
	public void LaunchReachesTheMainMenuAsTheDeviceAndTheSavedDataSay()
	{
		// Relaunch over the constructor's launch: a French locale must give the French language
		// index, theme 0 and no shop pulse, since nothing has been bought or set yet.
		mLaunchIn("fr_FR.UTF-8");
		mAssertMainMenu(clGameData.cLANGUAGE_IDX_FR, 0, false);
		// Both files must exist after launching alone, without any save called here.
		Assert.True(File.Exists(Path.Combine(pData, "pm.dat")));
		Assert.True(File.Exists(Path.Combine(pData, "ms.dat")));

		// what the first launch saves, the second sees: tokens for a cube (the shop pulses), a kept theme
		clProfileManager lProfile = clGameRefs.pProfileManager;
		lProfile.mAddShopTokens(100);
		lProfile.mSetThemeManagerMode(clThemeManager.eThemeMode.STOP);
		lProfile.mSetThemeManagerThemeIndex(5);
		// Without this save the relaunch would read the earlier files and the BR checks below
		// would fail.
		lProfile.mSaveData();

		// The language follows the locale of each launch, not the saved profile: French was in use
		// when the profile was saved, yet BR is expected now.
		mLaunchIn("pt_BR.UTF-8");
		mAssertMainMenu(clGameData.cLANGUAGE_IDX_BR, 5, true);
		Assert.Equal(100, clGameRefs.pProfileManager.mGetShopTokens());
		Assert.Equal(clThemeManager.eThemeMode.STOP, clThemeManager.GetInstance().GetMode());
	}

	// an observer whose handler may remove or add others while the post runs
	public class Probe : MonoBehaviour
	{
		public int pCalls;
		/// <summary>
		/// Holds the data of the last post received, so a post without data leaves it null.
		/// </summary>
		public Hashtable pData;
		/// <summary>
		/// pRemove and pAdd are acted on inside the handler, that is, during the very post that
		/// reached this probe.
		/// </summary>
		public Component pRemove;
		public Component pAdd;

		/// <summary>
		/// The post reaches this method by its name, the same as the notification's.
		/// </summary>
		public void NTF_TEST_PROBE(clNotification aNotification)
		{
			pCalls++;
			pData = aNotification.pData;
			if (pRemove != null) clNotificationCenter.RemoveObserver(pRemove, "NTF_TEST_PROBE");
			if (pAdd != null) clNotificationCenter.AddObserver(pAdd, "NTF_TEST_PROBE");
		}
	}

	[Fact]
	public void NotificationsSkipMissingHandlersAndFollowChangesMadeDuringAPost()
	{
		Probe lA = new GameObject("A").AddComponent<Probe>();
		Probe lB = new GameObject("B").AddComponent<Probe>();
		Probe lC = new GameObject("C").AddComponent<Probe>();
		Probe lGone = new GameObject("Gone").AddComponent<Probe>();
		lA.pRemove = lB;
		lA.pAdd = lC;
		Transform lMute = new GameObject("Mute").transform;
		clNotificationCenter.AddObserver(lMute, "NTF_TEST_PROBE");		// an object with no such handler
		// Gone is registered and then destroyed before the post, which must pass over it without
		// error.
		clNotificationCenter.AddObserver(lGone, "NTF_TEST_PROBE");
		clNotificationCenter.AddObserver(lA, "NTF_TEST_PROBE");
		// A is registered twice, yet the first post counts a single call for it, so a repeated
		// registration gives no second delivery.
		clNotificationCenter.AddObserver(lA, "NTF_TEST_PROBE");
		clNotificationCenter.AddObserver(lB, "NTF_TEST_PROBE");
		// DestroyImmediate removes Gone at once rather than at the end of the frame, so it is
		// already gone when the post runs.
		UnityEngine.Object.DestroyImmediate(lGone.gameObject);

		Hashtable lData = new Hashtable { { "k", 1 } };
		clNotificationCenter.PostNotification(lA, "NTF_TEST_PROBE", lData);
		Assert.Equal(1, lA.pCalls);
		Assert.Same(lData, lA.pData);
		Assert.Equal(0, lB.pCalls);		// removed by A before its turn
		Assert.Equal(0, lC.pCalls);		// added by A: from the next post on

		// On this post A's handler again removes B, which is no longer registered, and adds C,
		// which already is; C's single call and B's zero show that both are harmless. A post
		// without data hands C a null pData.
		clNotificationCenter.PostNotification(lA, "NTF_TEST_PROBE");
		Assert.Equal(new[] { 2, 0, 1 }, new[] { lA.pCalls, lB.pCalls, lC.pCalls });
		Assert.Null(lC.pData);
		clNotificationCenter.RemoveObserver(lA, "NTF_TEST_PROBE");
		clNotificationCenter.RemoveObserver(lC, "NTF_TEST_PROBE");
		clNotificationCenter.RemoveObserver(lMute, "NTF_TEST_PROBE");
		Assert.DoesNotContain("receiver", pOut.ToString());
	}

	[Fact]
	public void ProfileStartsAsAFirstRunAndReadsBackEveryField()
	{
		clProfileManager lProfile = clGameRefs.pProfileManager;
		// A fresh data folder reads as a first run: tutorial on, product 0 already owned, product
		// 1 not, and index, tokens and best all 0.
		Assert.True(lProfile.mGetTutorial());
		Assert.True(lProfile.mGetShopPurchaseState(0));
		Assert.False(lProfile.mGetShopPurchaseState(1));
		Assert.Equal(new[] { 0, 0, 0 }, new[] { lProfile.mGetShopIndex(), lProfile.mGetShopTokens(), lProfile.mGetScoreBest() });
		Assert.False(lProfile.mGetNoAds());
		Assert.True(lProfile.mGetProductsAvailableForPurchase());

		// a lower score keeps the best; what was best before the run is "previous"
		int lPrevious = 0, lCurrent = 0, lBest = 0;
		bool lNewBest = false;
		lProfile.mSetScore(20);
		lProfile.mSetScore(30);
		// Trace: 20 then 30 gives previous 20 (the best before the second score), current 30 and
		// best 30, and since the best rose, lNewBest is true.
		lProfile.mGetScore(ref lPrevious, ref lCurrent, ref lBest, ref lNewBest);
		Assert.Equal(new[] { 20, 30, 30 }, new[] { lPrevious, lCurrent, lBest });
		Assert.True(lNewBest);
		lProfile.mSetScore(10);
		Assert.Equal(30, lProfile.mGetScoreBest());

		// every cube of the random unlock owned: nothing left to buy
		clProfileManagerDefs.stShop lShop = lProfile.mGetShopData();
		// Products 2 to 44 (43 cubes) are marked owned. Product 1 stays unowned, yet availability
		// turns false below, so it does not count toward what is left to buy.
		for (int i = 2; i <= 44; i++)
			lShop.pProduct[i] = true;
		lShop.pIndex = 44;
		lProfile.mSetShopData(lShop);
		lProfile.mSetTutorial(false);
		lProfile.mSetNoAds();
		lProfile.mSaveData();
		Assert.False(lProfile.mGetProductsAvailableForPurchase());

		// A second profile manager on a new object loads the files saved above, so these values
		// must survive the save and load, not just live in memory.
		clProfileManager lRead = new GameObject("Read").AddComponent<clProfileManager>();
		lRead.mLoadData();
		Assert.False(lRead.mGetTutorial());
		Assert.True(lRead.mGetNoAds());
		Assert.Equal(new[] { 44, 30 }, new[] { lRead.mGetShopIndex(), lRead.mGetScoreBest() });
		Assert.False(lRead.mGetShopPurchaseState(1));
		Assert.False(lRead.mGetProductsAvailableForPurchase());
	}

	[Fact]
	public void BoxStringWrapsAtSpacesKeepsBreaksAndLongWordsAndEndsWithoutABreak()
	{
		// Width 7: "aaa bbb" is exactly 7 and "aaa bbb cc" would be 10, so a break follows; "cc
		// ddddd" would be 8, so "ddddd" moves to its own line; the trailing space adds no final
		// break.
		Assert.Equal("aaa bbb\ncc\nddddd", clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd(7, "aaa bbb cc ddddd "));
		// Width 3: "longerword" (10) is too long, yet it stays whole on its own line; "b c" fits
		// in exactly 3.
		Assert.Equal("a\nlongerword\nb c", clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd(3, "a longerword b c"));
		// An existing break is kept and the double space becomes one: "cd ef" fits well within 15.
		Assert.Equal("ab\ncd ef", clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd(15, "ab\ncd  ef"));
	}

	// frames of polling, once a frame as clGameManager does, until the fade returns false
	private int mFadeFrames(float aFrom, float aTo, bool aRemove)
	{
		int lFrames = 0;
		// 0.5 with polls 1/60 s apart gives about 30 frames, which the 29 to 32 range below
		// allows; the 60-frame cap ends the loop if the fade never reports done.
		while (clScreenFader.mFade(0, Color.black, aFrom, aTo, 0.5f, aRemove) && lFrames < 60)
		{
			pHost.Wait(1f / 60f);
			lFrames++;
		}
		return lFrames;
	}

	[Fact]
	public void ScreenFaderRunsOnUnscaledTimeAndReturnsFalseOnceDone()
	{
		// Scaled time is frozen, so the fade can finish only if it counts unscaled time; on scaled
		// time it would run into the 60-frame cap and fail the range.
		Time.timeScale = 0f;
		Assert.InRange(mFadeFrames(0f, 1f, false), 29, 32);
		Assert.Equal(1f, clScreenFader.pAlpha);		// a fade to black stays drawn
		// The fader object stays in the scene while black is drawn.
		Assert.NotNull(GameObject.Find("ScreenFader"));

		Assert.InRange(mFadeFrames(1f, 0f, true), 29, 32);
		Assert.Equal(0f, clScreenFader.pAlpha);
		// The object is looked for only after one more frame, once the fade back to clear with
		// removal asked has reported done.
		pHost.Wait(1f / 60f);
		Assert.Null(GameObject.Find("ScreenFader"));
	}
}

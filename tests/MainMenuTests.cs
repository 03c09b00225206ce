/*
 * Drives the main menu through GameTest's script runner. Each test taps buttons by their
 * notification names with mRun, then checks several things: the state text mRun returns, the
 * printed output in pOut, the menu index from mMenu, and the shared managers in clGameRefs. The
 * leaderboard test plays a whole run to game over and back. The options test checks that the
 * console takes the menu's place and that the old main menu stops answering notifications once it
 * springs out.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void SoundButtonSwitchesSoundAndMusicOffThenOn()
	{
		clSubMain lMain = BootTests.mMain();

		// One tap switches sound and music off together, and the state text lists both.
		string lState = mRun("tap NTF_BTN_SOUND", "state");
		Assert.Contains("sound: off\nmusic: off\n", lState);
		Assert.False(clGameRefs.pSoundManager.mGetSoundCapabilities());
		Assert.False(BootTests.mMusicPlaying());
		// Sprite 1 of soundFxSprites is the look while off; after the second tap sprite 0 comes
		// back.
		Assert.Same(lMain.soundFxSprites[1], lMain.soundButtonSprite.sprite);

		lState = mRun("tap NTF_BTN_SOUND", "state");
		Assert.Contains("sound: on\nmusic: on\n", lState);
		Assert.True(clGameRefs.pSoundManager.mGetMusicCapabilities());
		Assert.True(BootTests.mMusicPlaying());
		Assert.Same(lMain.soundFxSprites[0], lMain.soundButtonSprite.sprite);
	}

	[Fact]
	public void RateButtonOpensTheStorePageAndRecordsTheRating()
	{
		mRun("tap NTF_BTN_RATE_APP");
		Assert.Contains("url: " + clGameDefs.cRATE_APP_URL_ADR + "\n", pOut.ToString());
		// pRate is a private instance field, so it is read by reflection; one tap on rate records
		// 1.
		FieldInfo lRate = typeof(clProfileManager).GetField("pRate", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal(1, (int)lRate.GetValue(clGameRefs.pProfileManager));
	}

	[Fact]
	public void LeaderboardButtonShowsTheBestScoreReportedAtGameOver()
	{
		mRun("tap NTF_BTN_GAME_CENTER");
		// Before any run has ended, nothing has been reported.
		Assert.Contains("leaderboard: empty", pOut.ToString());

		// a best of 12 from an earlier run; this run's game over reports the best
		clGameRefs.pProfileManager.mSetScore(12);
		// With the tutorial off, play starts a run directly; the hold with no release ends it, and
		// menu 2 is the game-over screen.
		clGameRefs.pProfileManager.mSetTutorial(false);
		mRun("tap NTF_BTN_PLAY", "wait 1", "hold", "wait 5", "release", "wait 2");
		Assert.Equal(2, mMenu());
		// The game-over screen's leaderboard button posts its own notification, not the main
		// menu's.
		mRun("tap NTF_GAME_CENTER");
		Assert.EndsWith("leaderboard: leaderboard-id 12\n", pOut.ToString());
		// Back at menu 0, the main menu's button reports the same best.
		mRun("tap NTF_GO_MENU_BTN", "wait 3", "tap NTF_BTN_GAME_CENTER");
		Assert.Equal(0, mMenu());
		Assert.EndsWith("leaderboard: leaderboard-id 12\n", pOut.ToString());
	}

	[Fact]
	public void OptionsOpensTheConsoleWhoseControlsLogAndBackReturnsToTheMainMenu()
	{
		mRun("tap NTF_BTN_OPTIONS");
		Assert.Equal(1, mMenu());
		clNotificationCenter.PostNotification(null, "NTF_BTN_SOUND");		// the main menu springing out answers no more
		// Sound is still on, so the post reached no live main menu.
		Assert.True(clGameRefs.pSoundManager.mGetSoundCapabilities());
		mRun("wait 1");
		// The console sits under the menu manager once the slide has run.
		Assert.NotNull(clMenuManager.GetInstance().GetComponentInChildren<clSubDebugConsole>());

		// "gui" presses a console control by its label, and the control logs that label.
		mRun("gui Function 1");
		Assert.Contains("log: Function 1\n", pOut.ToString());

		mRun("tap NTF_BTN_BACK", "wait 1");
		Assert.Equal(0, mMenu());

		// the new main menu answers: one tap, one switch
		Assert.Contains("sound: off\n", mRun("tap NTF_BTN_SOUND", "state"));

		// "Close on Command" closes the console at the next command, not when it is ticked
		mRun("tap NTF_BTN_OPTIONS", "wait 1", "gui Close on Command", "wait 0.5");
		// Ticking the option leaves the console open as menu 1.
		Assert.Equal(1, mMenu());
		mRun("gui Function 2");
		// The next command closes it, and -1 means no menu is up.
		Assert.Equal(-1, mMenu());
	}
}

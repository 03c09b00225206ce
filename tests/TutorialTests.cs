using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	private static clGameData.enGameMode mMode()
	{
		return clGameData.pGame.pMode;
	}

	// the first Play runs the tutorial (14 stops, no banner, then a normal run with the banner); the next launch
	// plays at once; "reset tutorial" brings it back and "got it" skips it
	[Fact]
	public void FirstPlayRunsTheTutorialOnceResetBringsItBackAndGotItSkipsIt()
	{
		mRun("tap NTF_BTN_PLAY", "wait 2");
		Assert.Equal(3, mMenu());
		Assert.Equal(clGameData.enGameMode.Tutorial, mMode());
		Assert.False(Heyzap.HZBannerAd.Showing);

		int lStops = 0, lLast = 0;
		for (int i = 0; i < 60 * 60 && mMode() == clGameData.enGameMode.Tutorial; i++)
		{
			pHost.Wait(1f / 60f);
			int lState = clSubTutorial.mGetInstance().tutorialAnimator.GetInteger("pTutorialAnimState");
			if (lState == 3 && lLast != 3)
				lStops++;
			lLast = lState;
		}
		mRun("wait 2");
		Assert.Equal(14, lStops);
		Assert.Equal(clGameData.enGameMode.Normal, mMode());
		Assert.True(clGameData.pGame.pRunning);
		Assert.Equal(-1, mMenu());
		Assert.True(Heyzap.HZBannerAd.Showing);

		mLaunch();
		Assert.False(clGameRefs.pProfileManager.mGetTutorial());
		mRun("tap NTF_BTN_PLAY", "wait 2");
		Assert.Equal(clGameData.enGameMode.Normal, mMode());
		Assert.True(clGameData.pGame.pRunning);

		mLaunch();
		mRun("tap NTF_BTN_RESET_TUTORIAL", "wait 1");
		Assert.Equal(3, mMenu());
		Assert.Equal(clGameData.enGameMode.Tutorial, mMode());
		mRun("tap NTF_GO_GAME_BTN", "wait 2");
		Assert.Equal(clGameData.enGameMode.Normal, mMode());
		Assert.True(clGameData.pGame.pRunning);
		Assert.Equal(-1, mMenu());
	}
}

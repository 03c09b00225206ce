using UnityEngine;
using Xunit;

public class ThemeTests : GameTest
{
	// the applied theme as the scene shows it: materials, Kirnu effects and menu colours all follow it
	private static void mAssertApplied(int aTheme)
	{
		clThemeManager lManager = clThemeManager.GetInstance();
		clTheme lTheme = lManager.themes[aTheme];
		Assert.Equal(aTheme, lManager.currentTheme);
		Assert.Equal((Color)lTheme.towerMainColorFB, lManager.towerMaterial.GetColor("_MainColor"));
		Assert.Equal((Color)lTheme.stepsMainColor, lManager.stepsMaterial.GetColor("_MainColor"));
		Assert.Equal((Color)lTheme.G_MainColor, lManager.hazGMaterial.GetColor("_MainColor"));
		Assert.Equal((Color)lTheme.topColor, lManager.cameraQuadMaterial.GetColor("_TopColor"));
		Assert.Equal((Color)lTheme.bloomColor, lManager.marvelousBloomScript.bloomColor);
		Assert.Equal(lTheme.blendIntensity, lManager.screenBlendScript.blendIntensity);
		Assert.Equal(lTheme.menuMainThemeColor, clThemeManager.themeMainColor);
	}

	private static float mCameraYaw()
	{
		return clGameRefs.pMainCamera.pScript.pParent.rotation.eulerAngles.y;
	}

	[Fact]
	public void SwipedThemeAppliesStaysInStopAndMovesOnInRepeat()
	{
		int lEvents = ShopTests.mEventCount(6);
		float lYaw = mCameraYaw();

		// menu 6 turns the camera to its theme pose; two towers to the right (spacing 2.5 of 10 units over 1024 px)
		mRun("tap NTF_BTN_THEMES", "wait 1");
		Assert.Equal(6, mMenu());
		Assert.NotEqual(lYaw, mCameraYaw(), 1);
		mRun("swipe -512", "wait 1");
		mAssertApplied(2);

		// stop mode, back: menu 0, the camera returns, the theme change counts for the missions
		mRun("tap NTF_MODE_STOP", "tap NTF_BACK_BTN_PRESSED", "wait 1");
		Assert.Equal(0, mMenu());
		Assert.Equal(lYaw, mCameraYaw(), 1);
		Assert.True(ShopTests.mEventCount(6) > lEvents);

		// a relaunch keeps the theme
		mLaunch();
		Assert.Equal(clThemeManager.eThemeMode.STOP, clThemeManager.GetInstance().GetMode());
		mAssertApplied(2);

		// repeat mode: each return to the main menu moves on to the next theme; no change, no mission event
		lEvents = ShopTests.mEventCount(6);
		mRun("tap NTF_BTN_THEMES", "wait 1", "tap NTF_MODE_REPEAT", "tap NTF_BACK_BTN_PRESSED", "wait 1");
		Assert.Equal(lEvents, ShopTests.mEventCount(6));
		mAssertApplied(2);
		mRun("tap NTF_BTN_PLAY", "wait 1", "tap NTF_GO_GAME_BTN", "wait 1", "tap BtPause", "wait 1", "tap NTF_BTN_MAIN_MENU", "wait 3");
		Assert.Equal(0, mMenu());
		mAssertApplied(3);
		mRun("tap NTF_BTN_PLAY", "wait 1", "tap BtPause", "wait 1", "tap NTF_BTN_MAIN_MENU", "wait 3");
		mAssertApplied(4);
	}
}

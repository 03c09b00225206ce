using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	// where the player, the steps and the hazards are
	private static string mScene()
	{
		string lScene = string.Empty;
		foreach (GameObject lObj in EngineHost.AllSceneObjects())
		{
			if (lObj.activeInHierarchy && (lObj.name == "Player" || lObj.name.StartsWith("Step_") || lObj.GetComponent<clHazard>() != null))
			{
				foreach (Transform lPart in lObj.GetComponentsInChildren<Transform>())
					lScene += lPart.name + lPart.position.x.ToString("F4") + lPart.position.y.ToString("F4") + lPart.position.z.ToString("F4") + ";";
			}
		}
		return lScene;
	}

	// the HUD's pause button stops the run under menu 4 for any wait; continue resumes it where it was;
	// pause again and main menu fades back to menu 0, with nothing logged
	[Fact]
	public void PauseHoldsTheRunContinueResumesItAndMainMenuLeavesItCleanly()
	{
		clGameRefs.pProfileManager.mSetTutorial(false);
		mRun("tap NTF_BTN_PLAY", "wait 1.6", "hold", "wait 0.9", "tap BtPause", "wait 0.5");
		Assert.Equal(4, mMenu());
		Assert.True(clGameData.pPaused);
		string lScene = mScene();
		Assert.Contains("Hazard_", lScene);

		Vector3 lWhere = GameObject.Find("Player").transform.position;
		mRun("wait 10");
		Assert.Equal(lScene, mScene());

		mRun("tap NTF_BTN_CONTINUE", "wait 0.5");
		Assert.Equal(-1, mMenu());
		Assert.False(clGameData.pPaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(lWhere, GameObject.Find("Player").transform.position);
		mRun("hold", "wait 0.2");
		Assert.True(clGameData.pGame.pRunning);
		Assert.NotEqual(lWhere, GameObject.Find("Player").transform.position);

		mRun("tap BtPause", "wait 0.5", "tap NTF_BTN_MAIN_MENU", "wait 3");
		Assert.Equal(0, mMenu());
		Assert.False(clGameData.pPaused);
		Assert.Null(clGameRefs.pEngine);
		Assert.DoesNotContain("exception", pOut.ToString());
	}

	// pausing in the tutorial brings the tutorial's menu back on continue, so "got it" still ends it
	[Fact]
	public void ContinueInTheTutorialGivesBackItsMenu()
	{
		mRun("tap NTF_BTN_PLAY", "wait 2", "tap BtPause", "wait 0.5", "tap NTF_BTN_CONTINUE", "wait 0.5");
		Assert.Equal(3, mMenu());
		mRun("tap NTF_GO_GAME_BTN", "wait 2");
		Assert.Equal(clGameData.enGameMode.Normal, clGameData.pGame.pMode);
		Assert.True(clGameData.pGame.pRunning);
	}
}

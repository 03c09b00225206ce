using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	// Play with the tutorial done; the run starts at the first touch after the fade in
	private void mPlay()
	{
		clGameRefs.pProfileManager.mSetTutorial(false);
		mRun("tap NTF_BTN_PLAY", "wait 1.6");
	}

	private static Transform mPlayer()
	{
		return GameObject.Find("Player").transform;
	}

	// steps gone from the first side
	private static int mFallenSteps()
	{
		int lFallen = 0;
		for (int i = 0; i < 11; i++)
			lFallen += clGameRefs.pEngine.pScript.mGetStepActive(0, i) ? 0 : 1;
		return lFallen;
	}

	// a hazard placed as the dispenser places one, on side 0
	private static void mDrop(int aID, int aStep)
	{
		Vector3 lPosition = clGameDefs.cSIDE_POSITIONS[0][aStep];
		lPosition.y = 6f;
		clGameRefs.pAssetManager.pScript.mCreateAsset(clGameDefs.cGAME_ELEMENT_HAZARD, aID);
		clGameRefs.pAssetManager.pScript.mSetAssetProperties(clGameDefs.cGAME_ELEMENT_HAZARD, aID, lPosition);
		clGameRefs.pAssetManager.pScript.mSetAssetDefaults(clGameDefs.cGAME_ELEMENT_HAZARD, aID, lPosition, Vector3.zero, 0, 0, aStep, 0f, 0f, 0);
	}

	// hold to the first corner (the coin), release: the side-1 hazards burst on their steps (a point each),
	// the steps fall to the player, game over; play again and hold: a hazard ends it
	[Fact]
	public void ARunClimbsScoresAndEndsOnAFallenStepOrOnAHazard()
	{
		mPlay();
		mRun("hold", "wait 0.2");
		Assert.Contains(EngineHost.AllSceneObjects(), o => o.activeInHierarchy && o.GetComponent<clTextParticle>() != null && o.GetComponent<clTextParticle>().pText.text == "go!");
		Transform lPlayer = mPlayer();
		mRun("wait 1.15", "release");
		Assert.Equal(1, clGameData.pProperties.pTokens);
		float lY = lPlayer.position.y;
		Assert.True(lY > 1f);

		mRun("wait 5");
		Assert.Equal(2, mMenu());
		Assert.True(lPlayer.position.y < 0f);
		Assert.Equal(2, clGameData.pProperties.pScore);
		Assert.Equal("2", clGameRefs.pHUD.pScript.pScore.pValue.text);
		Assert.Equal(2, clGameRefs.pProfileManager.mGetScoreBest());
		Assert.Equal(1, clGameRefs.pProfileManager.mGetShopTokens());
		Assert.Contains("leaderboard: leaderboard-id 2", mRun("tap NTF_GAME_CENTER") + pOut);

		mRun("tap NTF_GO_PLAY_AGAIN_BTN", "wait 1.6", "hold", "wait 0.1");
		lPlayer = mPlayer();
		for (int i = 0; i < 600 && clGameData.pGame.pRunning; i++)
			pHost.Wait(1f / 60f);
		lY = lPlayer.position.y;
		mRun("wait 3");
		Assert.Equal(2, mMenu());
		Assert.Equal(1, clGameData.pProperties.pFloor);
		Assert.Equal(lY, lPlayer.position.y);
		Assert.False(lPlayer.gameObject.activeSelf);
	}

	// released, the player stands while the steps behind it fall at half pace (one per 2 x 1.4/11 s after
	// the first second) until its own step goes and it falls
	[Fact]
	public void StandingStillStepsFallAtHalfPaceUntilThePlayerFalls()
	{
		mPlay();
		mRun("hold", "wait 0.5", "release", "wait 0.1");
		Transform lPlayer = mPlayer();
		Vector3 lWhere = lPlayer.position;
		Assert.Equal(3, clGameData.pPlayer.pStepNum);

		mRun("wait 1.3");
		Assert.Equal(lWhere, lPlayer.position);
		Assert.Equal(3, mFallenSteps());
		Assert.True(clGameData.pGame.pRunning);

		mRun("wait 0.6");
		Assert.False(clGameData.pGame.pRunning);
		Assert.True(lPlayer.position.y < lWhere.y - 0.5f);
	}

	// the smasher (F) and the spikes (G) end the run on the player's step; a hazard left two steps
	// behind scores once
	[Fact]
	public void HazardsFAndGStrikeOnThePlayersStepAndScoreOnceWhenPassed()
	{
		mPlay();
		mRun("hold", "wait 0.5", "release");
		mDrop(clHazardDefs.cHAZARD_F, 0);
		mRun("wait 0.2");
		Assert.Equal(1, clGameData.pProperties.pScore);
		mRun("wait 0.3");
		Assert.Equal(1, clGameData.pProperties.pScore);

		mDrop(clHazardDefs.cHAZARD_G, clGameData.pPlayer.pStepNum);
		mRun("wait 0.7");
		Assert.False(clGameData.pGame.pRunning);

		mLaunch();
		mPlay();
		mRun("hold", "wait 0.5", "release");
		mDrop(clHazardDefs.cHAZARD_F, clGameData.pPlayer.pStepNum);
		mRun("wait 0.5");
		Assert.True(clGameData.pGame.pRunning);
		mRun("wait 0.5");
		Assert.False(clGameData.pGame.pRunning);
	}

	// held past three corners (hazards taken away), the running step count rises by one a step, eleven a floor
	[Fact]
	public void TheStepCountRisesOneAStepAcrossFloors()
	{
		mPlay();
		mRun("hold");
		int lLast = clGameData.pPlayer.pStepCount;
		int lStep = clGameData.pPlayer.pStepNum;
		for (int i = 0; i < 60 * 12 && clGameData.pProperties.pFloor < 3; i++)
		{
			foreach (GameObject lObj in EngineHost.AllSceneObjects().ToList())
				if (lObj.activeSelf && lObj.GetComponent<clHazard>() != null)
					lObj.SetActive(false);
			pHost.Wait(1f / 60f);
			if (clGameData.pPlayer.pStepNum != lStep)
				Assert.Equal(++lLast, clGameData.pPlayer.pStepCount);
			lStep = clGameData.pPlayer.pStepNum;
		}
		Assert.Equal(3, clGameData.pProperties.pFloor);
	}

	// the spikes' collider comes on halfway up and goes off halfway down
	[Fact]
	public void TheSpikesAreSolidFromHalfwayUpToHalfwayDown()
	{
		mPlay();
		mRun("hold", "wait 0.5", "release");
		mDrop(clHazardDefs.cHAZARD_G, 9);
		clHazard_C lSpikes = EngineHost.AllSceneObjects().Single(o => o.activeInHierarchy && o.GetComponent<clHazard_C>() != null).GetComponent<clHazard_C>();
		float lLastY = 0f;
		int lChecked = 0;
		for (int i = 0; i < 60; i++)
		{
			pHost.Wait(1f / 60f);
			float lY = lSpikes.pMesh.mesh.vertices[5].y;
			if (lY != lLastY)
			{
				Assert.Equal(lY > 0.1f, lSpikes.pCollider.enabled);
				lChecked++;
			}
			lLastY = lY;
		}
		Assert.True(lChecked >= 8);
	}

	// a gem in the player's way is picked up without paying a token (coins do, see above)
	[Fact]
	public void AGemIsPickedUpAndPaysNoToken()
	{
		mPlay();
		mRun("hold", "wait 0.3", "release");
		Vector3 lAt = mPlayer().position + new Vector3(0f, 0.03f, 0.3f);
		clGameRefs.pAssetManager.pScript.mCreateAsset(clGameDefs.cGAME_ELEMENT_ITEM, clItemDefs.cITEM_B);
		clGameRefs.pAssetManager.pScript.mSetAssetProperties(clGameDefs.cGAME_ELEMENT_ITEM, clItemDefs.cITEM_B, lAt);
		clGameRefs.pAssetManager.pScript.mSetAssetDefaults(clGameDefs.cGAME_ELEMENT_ITEM, clItemDefs.cITEM_B, lAt);
		GameObject lGem = EngineHost.AllSceneObjects().Single(o => o.activeInHierarchy && o.GetComponent<clItem_B>() != null);

		mRun("hold", "wait 0.3", "release");
		Assert.False(lGem.activeSelf);
		Assert.Equal(0, clGameData.pProperties.pTokens);
	}

	// every fourth floor the side takes 0.025 s less down to 1.2; once the patterns loop, once more per loop
	[Fact]
	public void SpeedRisesEveryFourthFloorToItsLimitAndOncePerPatternLoop()
	{
		mPlay();
		mRun("hold", "wait 0.1", "release");
		clEngine lEngine = clGameRefs.pEngine.pScript;
		float[] lSpeeds = new float[5];
		int[] lFloors = new int[] { 3, 4, 8, 12, 16 };
		for (int i = 0; i < lFloors.Length; i++)
		{
			if (i == 2)
				clGameData.pGame.pSpeed = 1.2f;
			if (i == 3)
				clGameData.pGame.pPatternLoop = clGameData.pGame.pPatternIncSpeed = true;
			clGameData.pProperties.pFloor = lFloors[i];
			lEngine.mCheckpoint();
			lSpeeds[i] = (float)System.Math.Round(clGameData.pGame.pSpeed, 3);
		}
		Assert.Equal(new float[] { 1.4f, 1.375f, 1.2f, 1.175f, 1.175f }, lSpeeds);
	}

	// a run below the best leaves it: the best is what is saved and reported
	[Fact]
	public void TheBestScoreIsKeptUnlessBeaten()
	{
		clGameRefs.pProfileManager.mSetScore(5);
		mPlay();
		mRun("hold", "wait 1.35", "release", "wait 5");
		Assert.Equal(2, mMenu());
		Assert.Equal(2, clGameData.pProperties.pScore);
		Assert.Equal(5, clGameRefs.pProfileManager.mGetScoreBest());
		Assert.Contains("leaderboard: leaderboard-id 5", mRun("tap NTF_GAME_CENTER") + pOut);

		mLaunch();
		Assert.Equal(5, clGameRefs.pProfileManager.mGetScoreBest());
	}
}

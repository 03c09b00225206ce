/*
 * Drives four stairs of 11 steps whose steps fall and reappear in a rolling window, lifts each
 * stair after all its steps have fallen, raises the next side's shadows, and spawns coins or a
 * mission gem. Start collects the 44 steps and 40 shadows from the children of pStairs. Each
 * enabled frame, Update first waits one second, then a timer marks one step to fall and another to
 * show per interval; mStepReset and mProcess act on those marks. Steps are indexed stair by stair,
 * so stair s owns indices 11s to 11s+10.
 */
using UnityEngine;
using System.Collections.Generic;

public class clStairway : MonoBehaviour
{
	/// <summary>
	/// Divides the step timer while the player stands still, and while that time is paid back.
	/// </summary>
	private const float cSTEP_SLOW_TIME_FACTOR = 2f;
	private const int cSTEPS_TOTAL_COUNT = 44;
	private const int cSTEPS_STAIR_COUNT = 11;
	/// <summary>
	/// Stair 1's last step; with 10, 32 and 43 it forms the four end-of-stair checks.
	/// </summary>
	private const int cSTEP_STAIR_1_LAST = 21;
	private const float cSTEP_FALL_START_TIME = 1f;
	/// <summary>
	/// Height a stair rises each time it is recycled.
	/// </summary>
	private const float cSTAIR_DISTANCE_Y = 4.4f;

	private const float cITEM_COIN_DISTANCE_Y = 1.14f;
	private const float cITEM_GEM_DISTANCE_Y = 1.16f;

	private const int cSHADOW_TOTAL_COUNT = 40;
	/// <summary>
	/// Shadows start hidden at this local y and rise to the default y when their side is raised.
	/// </summary>
	private const float cSHADOW_POSITION_OFFSET_Y = -4.36f;
	private const float cSHADOW_POSITION_DEFAULT_Y = -3.36f;

    public enum enPrgCtrl
    {
        Null, Start, Process
    }

    public enum enShadowCtrl
    {
        Null, Start, Process
    }

    public enum enStepCtrl
    {
        Null, Idle, Fall, Show, Reset
    }

    private struct stInter
    {
        public int pStartIdx;
        public int pEndIdx;

        public stInter(int aStartIdx, int aEndIdx)
        {
            pStartIdx = aStartIdx;
            pEndIdx = aEndIdx;
        }
    }

    private struct stItemGem
	{
		public bool pEnabled;
		public int pID;

		public void mSetGem(int aID)
		{
			pEnabled = true;
			pID = aID;
		}
	}

    private struct stPosition
    {
        public Vector3 pDefault;
        public Vector3 pCurrent;
    }

    private struct stShadows
    {
        public bool pEnabled;
        public int pSideNum;
        public float pTime;
        public Transform[] pTransform;
    }

    private struct stStep
    {
        public enStepCtrl pCtrl;
        public Transform pTransform;
        public stPosition pPosition;
        public MeshRenderer pRenderer;
        public float pTime;
        public bool pActive;
    }

    private struct stStepAdv
    {
        public int pIndex;
    }

    private struct stStepFall
    {
        public int pIndex;
        public float pDelay;
    }

    private struct stStepReset
    {
        public int pIndex;
        public float pStairY;
    }

    /// <summary>
    /// Inclusive first and last step index of each stair.
    /// </summary>
    private readonly stInter[] cSTAIR_INDEXES = new stInter[4]
	{
		new stInter(00, 11 - 1),
		new stInter(11, 22 - 1),
		new stInter(22, 33 - 1),
		new stInter(33, 44 - 1)
	};

	private readonly stInter[] cSHADOW_INDEXES = new stInter[4]
	{
		new stInter(00, 10 - 1),
		new stInter(10, 20 - 1),
		new stInter(20, 30 - 1),
		new stInter(30, 40 - 1)
	};

	/// <summary>
	/// Item spot per stair at alternating corners; mCreateItem uses only x and z and takes the
	/// height from the stair.
	/// </summary>
	private readonly Vector3[] cITEM_POSITION = new Vector3[4]
	{
        new Vector3(+1.8f, 1.14f, +1.8f),
        new Vector3(-1.8f, 2.24f, +1.8f),
        new Vector3(-1.8f, 3.34f, -1.8f),
		new Vector3(+1.8f, 4.44f, -1.8f)
	};

    private enPrgCtrl pPrgCtrl;
    private bool pEnabled;
    private float pDeltaTime;
    private stStep[] pSteps;
    private stStepFall pStepFall;
    private stStepAdv pStepAdv;
    private stStepReset pStepReset;
    private stShadows pShadows;
    private stItemGem pItemGem;
    private float pDuration;
    private float pTime;
    /// <summary>
    /// Step time that ran at half speed while the player stood still, still to be paid back.
    /// </summary>
    private float pTimeLost;
    /// <summary>
    /// Step intervals completed so far; compared with the player's count to decide when to double
    /// the pace.
    /// </summary>
    private int pStepCount;
    public GameObject[] pStairs;
    private int pSoundFallLevel;

	/// <summary>
	/// Walks each stair's children in hierarchy order, so the children of pStairs must total 44.
	/// Steps 0 to 31 start visible and 32 to 43 hidden. The fall cursor starts at 0 and the show
	/// cursor at 32, so the visible window stays 32 steps long as both cursors advance.
	/// </summary>
	private void mGetSteps()
	{
		pSteps = new stStep[cSTEPS_TOTAL_COUNT];
		pStepFall.pIndex = 00;
		pStepFall.pDelay = cSTEP_FALL_START_TIME;
		pStepAdv.pIndex = 32;
		pStepReset.pIndex = 00;
		pStepReset.pStairY = 3.3f;

		int LStepIndex = 00;
		for (int i = 00; i < pStairs.Length; i++)
		{
			foreach (Transform LStep in pStairs[i].transform)
			{
				pSteps[LStepIndex].pCtrl = enStepCtrl.Idle;
				pSteps[LStepIndex].pTransform = LStep;
				pSteps[LStepIndex].pPosition.pDefault = LStep.localPosition;
				pSteps[LStepIndex].pPosition.pCurrent = LStep.localPosition;
				pSteps[LStepIndex].pRenderer = LStep.GetComponent<MeshRenderer>();
				pSteps[LStepIndex].pTime = 0;
				pSteps[LStepIndex].pActive = (LStepIndex <= 31) ? true : false;
                LStep.gameObject.SetActive(pSteps[LStepIndex].pActive);
				++LStepIndex;
			}
		}

		pTime = 0;
		pTimeLost = 0;
    }

	/// <summary>
	/// Collects every step's children in the same order into 40 slots, so there must be exactly 40
	/// shadows. Indices 10 to 39 (stairs 1 to 3) are lowered to the hidden height; stair 0 keeps
	/// its placed shadows.
	/// </summary>
	private void mGetShadows()
	{
		pShadows.pEnabled = false;
		pShadows.pSideNum = 0;
		pShadows.pTime = 0f;
		pShadows.pTransform = new Transform[cSHADOW_TOTAL_COUNT];

		int LShadowIndex = 0;
		for (int i = 0; i < pStairs.Length; i++)
		{
			foreach (Transform LStep in pStairs[i].transform)
				foreach (Transform LShadow in LStep)
				{
					pShadows.pTransform[LShadowIndex] = LShadow;
					++LShadowIndex;
				}
		}

		for (int i = 10; i <= cSHADOW_TOTAL_COUNT-1; i++)
		{
			Vector3 LPos = pShadows.pTransform[i].localPosition;
			LPos.y = cSHADOW_POSITION_OFFSET_Y;
			pShadows.pTransform[i].localPosition = LPos;
		}
    }

	/// <summary>
	/// Hides the shadows of stair (side + 2) % 4. Example: target side 1 hides stair 3.
	/// </summary>
	private void mSetShadowPosition()
	{
		int LHiddenSide = 0;

		switch (pShadows.pSideNum)
		{
			case 0: LHiddenSide = 2; break;
			case 1: LHiddenSide = 3; break;
			case 2: LHiddenSide = 0; break;
			case 3: LHiddenSide = 1; break;
		}

		int LShadowIndexStart = cSHADOW_INDEXES[LHiddenSide].pStartIdx;
		int LShadowIndexEnd = cSHADOW_INDEXES[LHiddenSide].pEndIdx;

		for (int i = LShadowIndexStart; i <= LShadowIndexEnd; i++)
		{
			Vector3 LPos = pShadows.pTransform[i].localPosition;
			LPos.y = cSHADOW_POSITION_OFFSET_Y;
			pShadows.pTransform[i].localPosition = LPos;
		}
    }

    /// <summary>
    /// Picks the side after the player's, wrapping 3 to 0, and restarts its rise. Example: a player
    /// on side 3 raises side 0, and side 2's shadows are hidden.
    /// </summary>
    public void mSetShadow()
	{
		pShadows.pEnabled = true;
		pShadows.pSideNum = (clGameData.pPlayer.pSideNum + 1) % 4;
		pShadows.pTime = 0f;
		mSetShadowPosition();
    }

    /// <summary>
    /// The rise pauses while the player stands still. Over pSpeed seconds the target side's shadows
    /// go from -4.36 to -3.36; Lerp clamps past the end, and the rise then stays off until
    /// mSetShadow runs again.
    /// </summary>
    private void mShadows()
    {
        if (clGameData.pPlayer.pMove == false)
        {
            return;
        }

        if (pShadows.pEnabled == true)
        {
            pShadows.pTime += pDeltaTime;
            float LPercent = pShadows.pTime / clGameData.pGame.pSpeed;

			float LShadowY = Mathf.Lerp(cSHADOW_POSITION_OFFSET_Y, cSHADOW_POSITION_DEFAULT_Y, LPercent);

			int LShadowIndexStart = cSHADOW_INDEXES[pShadows.pSideNum].pStartIdx;
			int LShadowIndexEnd = cSHADOW_INDEXES[pShadows.pSideNum].pEndIdx;

			for (int i = LShadowIndexStart; i <= LShadowIndexEnd; i++)
			{
				Vector3 LPos = pShadows.pTransform[i].localPosition;
				LPos.y = LShadowY;
				pShadows.pTransform[i].localPosition = LPos;
			}

			if (LPercent >= 1f)
            {
                pShadows.pTime = LPercent - 1f;
                pShadows.pEnabled = false;
            }
        }
    }

	/// <summary>
	/// Applies the marks set by mSteps. A falling step is hidden and left in Reset for mStepReset;
	/// a shown step becomes visible and Idle.
	/// </summary>
	private void mProcess()
	{
		for (int i = 00; i < pSteps.Length; ++i)
		{
			switch (pSteps[i].pCtrl)
			{
				case enStepCtrl.Fall:
					pSteps[i].pActive = false;
					pSteps[i].pTransform.gameObject.SetActive(false);
					pSteps[i].pCtrl = enStepCtrl.Reset;
					break;

				case enStepCtrl.Show:
					pSteps[i].pActive = true;
					pSteps[i].pTransform.gameObject.SetActive(true);
                    pSteps[i].pCtrl = enStepCtrl.Idle;

					// The last step of a stair reappearing creates that stair's item at the
					// stair's current height; for example, step 32 closes stair 2.
					if ((i == 10) || (i == cSTEP_STAIR_1_LAST) || (i == 32) || (i == 43))
					{
						int LStairIdx = 00;

						if (i == cSTEP_STAIR_1_LAST) LStairIdx = 1;
						if (i == 32) LStairIdx = 2;
						if (i == 43) LStairIdx = 3;

						mCreateItem(LStairIdx, pStairs[LStairIdx].transform.position.y);
                    }

					break;
			}
		}
    }

	/// <summary>
	/// The time past one second carries into the step timer.
	/// </summary>
	private void mStart()
	{
		pTime += pDeltaTime;

		if (pTime > cSTEP_FALL_START_TIME)
        {
            pTime = pTime - cSTEP_FALL_START_TIME;
            pSoundFallLevel = 0;
            pPrgCtrl = enPrgCtrl.Process;
        }
    }

	/// <summary>
	/// While the player stands still, the timer runs at half speed and the missing half becomes
	/// debt. Once the player moves again, the timer stays at half speed until the debt is used up,
	/// ending with one partial step. Example: standing 2 s adds 1 s to both; the next 2 s of moving
	/// add 1 s and clear the debt.
	/// </summary>
	private void mSteps()
	{
		if (clGameData.pPlayer.pMove == true)
		{
			if (pTimeLost > 0)
			{
				float LTimeLostLeft = pTimeLost - (pDeltaTime / cSTEP_SLOW_TIME_FACTOR);

				if (LTimeLostLeft > 0)
				{
					pTime += pDeltaTime / cSTEP_SLOW_TIME_FACTOR;
					pTimeLost -= pDeltaTime / cSTEP_SLOW_TIME_FACTOR;
				}
				else
				{
					pTime += pTimeLost;
					pTimeLost = 0;
				}
			}
			else
			{
				pTime += pDeltaTime;
			}
		}
		else
		{
			pTimeLost += pDeltaTime / cSTEP_SLOW_TIME_FACTOR;
			pTime += pDeltaTime / cSTEP_SLOW_TIME_FACTOR;
		}

		if (pTime >= pDuration)
		{
			// Overshoot normally carries into the next interval. At a stair's last step it is
			// dropped, or moved into the debt if one is pending, so each stair starts on a fresh
			// interval.
			if (
				(pStepFall.pIndex == 10) ||
				(pStepFall.pIndex == cSTEP_STAIR_1_LAST) ||
				(pStepFall.pIndex == 32) ||
				(pStepFall.pIndex == 43))
			{
				if (pTimeLost > 0)
				{
					pTimeLost += pTime - pDuration;
				}

				pTime = 0;
			}
			else
			{
				pTime = pTime - pDuration;
			}

			// Both cursors advance together and wrap from 43 to 0, staying 32 apart modulo 44.
			// Only one interval is handled per frame.
			pSteps[pStepFall.pIndex].pCtrl = enStepCtrl.Fall;
			pStepFall.pIndex = (pStepFall.pIndex + 1 < pSteps.Length) ? pStepFall.pIndex + 1 : 00;

			pSteps[pStepAdv.pIndex].pCtrl = enStepCtrl.Show;
			pStepAdv.pIndex = (pStepAdv.pIndex + 1 < pSteps.Length) ? pStepAdv.pIndex + 1 : 00;

			pStepCount++;
		}
    }

	/// <summary>
	/// Collects the gem types 1 to 3 whose missions allow a spawn and picks one with equal chance;
	/// if none qualifies, the gem stays off. In this class it runs only from Start, after the first
	/// two items, so those two are always coins.
	/// </summary>
	private void mChooseGem()
	{
		pItemGem.pEnabled = false;

		bool canDoMission1 = clMissionCallbacks.CanSpawnGemOfType(1);
		bool canDoMission2 = clMissionCallbacks.CanSpawnGemOfType(2);
		bool canDoMission3 = clMissionCallbacks.CanSpawnGemOfType(3);
		
		int numValidGemsOfTheThree = (canDoMission1 ? 1 : 0) + (canDoMission2 ? 1 : 0) + (canDoMission3 ? 1 : 0); 
		if(numValidGemsOfTheThree == 0)
			return;
		
		List<int> validGems = new List<int>();
		if(canDoMission1)
			validGems.Add(1);
		if(canDoMission2)
			validGems.Add(2);
		if(canDoMission3)
			validGems.Add(3);
		
		int ixValidGem = Random.Range(0,numValidGemsOfTheThree);
		
		pItemGem.mSetGem(validGems[ixValidGem]);
	}

	/// <summary>
	/// Does nothing in the tutorial. With a gem pending and more than 34 player steps, a roll of 0
	/// to 99 gives the gem on 31 to 39 or 71 to 79, which is 18 values in 100, and the gem is used
	/// up. Item id 0 is a coin. It sits 1.14 (coin) or 1.16 (gem) above the stair.
	/// </summary>
	private void mCreateItem(int aStairIdx, float aStairsPosY)
	{
		if (clGameData.pGame.pMode == clGameData.enGameMode.Tutorial) return;

		int LItemID = clItemDefs.cITEM_A;

		if (pItemGem.pEnabled && (clGameData.pPlayer.pStepCount > 34))
		{
			int LValue = Random.Range(0, 100);

			if ((LValue > 30 && LValue < 40) || (LValue > 70 && LValue < 80))
			{
				LItemID = pItemGem.pID;
				pItemGem.pEnabled = false;
			}
		}

		float LDistanceY = (LItemID == clItemDefs.cITEM_A) ? cITEM_COIN_DISTANCE_Y : cITEM_GEM_DISTANCE_Y;
		clGameRefs.pAssetManager.pScript.mCreateAsset(clGameDefs.cGAME_ELEMENT_ITEM, LItemID);
		
		Vector3 LPosition = new Vector3(cITEM_POSITION[aStairIdx].x, aStairsPosY + LDistanceY, cITEM_POSITION[aStairIdx].z);
		clGameRefs.pAssetManager.pScript.mSetAssetProperties(clGameDefs.cGAME_ELEMENT_ITEM, LItemID, LPosition);
		clGameRefs.pAssetManager.pScript.mSetAssetDefaults(clGameDefs.cGAME_ELEMENT_ITEM, LItemID, LPosition);
    }

	/// <summary>
	/// Recycles stairs in the order 0, 1, 2, 3. A stair qualifies once the fall cursor is past its
	/// last step and that step is in Reset. mProcess sets Reset after this runs, so recycling comes
	/// at least one frame after the last fall.
	/// </summary>
	private void mStepReset()
	{
		int LStairIndex = pStepReset.pIndex;
		int LStepIndexStart = cSTAIR_INDEXES[LStairIndex].pStartIdx;
		int LStepIndexEnd = cSTAIR_INDEXES[LStairIndex].pEndIdx;
		// The cursor has wrapped to 0 by stair 3, so -1 reduces the test to step 43 being in
		// Reset.
		int LCompareIndex = (LStairIndex == 3) ? -1 : LStepIndexEnd;

		if ((pStepFall.pIndex > LCompareIndex) && (pSteps[LStepIndexEnd].pCtrl == enStepCtrl.Reset))
		{
			for (int i = LStepIndexStart; i <= LStepIndexEnd; i++)
			{
				// Steps return to their placed local positions but stay hidden until shown again.
				pSteps[i].pTransform.localPosition = pSteps[i].pPosition.pDefault;
				pSteps[i].pCtrl = enStepCtrl.Idle;
			}

			// The stair rises by 4.4, for example from y 0 to y 4.4.
			float LStairY = pStairs[LStairIndex].transform.position.y + cSTAIR_DISTANCE_Y;
			pStairs[LStairIndex].transform.position = new Vector3(pStairs[LStairIndex].transform.position.x, LStairY, pStairs[LStairIndex].transform.position.z);
			pStepReset.pIndex = (pStepReset.pIndex + 1 < pStairs.Length) ? pStepReset.pIndex + 1 : 00;
		}
	}

    /// <summary>
    /// Disabling reactivates every child of each shadow; enabling only sets the flag, and Start
    /// resets it, so enabling has to come after Start.
    /// </summary>
    public void mEnabled(bool aEnable)
    {
        pEnabled = aEnable;

        if (!pEnabled)
		{
			for (int j = 0; j < pShadows.pTransform.Length; j++)
			{
				foreach (Transform LTransform in pShadows.pTransform[j])
					LTransform.gameObject.SetActive(true);
			}
		}
    }

    /// <summary>
    /// Side 0 to 3 and step 0 to 10 give the flat index, e.g. side 2 step 4 is 26. Other values
    /// reach into another stair or past the array.
    /// </summary>
    public Vector3 mGetStepPosition(int aSideNum, int aStepNum)
    {
        int LStepIndex = cSTAIR_INDEXES[aSideNum].pStartIdx + aStepNum;
        return pSteps[LStepIndex].pTransform.position;
    }

    public bool mGetStepActive(int aSideNum, int aStepNum)
    {
        int LStepIndex = cSTAIR_INDEXES[aSideNum].pStartIdx + aStepNum;
        return pSteps[LStepIndex].pActive;
    }
    
    void Awake()
    {

    }
    
    /// <summary>
    /// Steps and shadows are collected before anything indexes them. Coins go on stairs 0 and 1,
    /// and the gem is chosen for later items. The cycle stays idle until mEnabled(true).
    /// </summary>
    void Start()
    {
        mGetSteps();
        mGetShadows();

		mCreateItem(0, pStairs[0].transform.position.y);
		mCreateItem(1, pStairs[1].transform.position.y);
        mChooseGem();

        pEnabled = false;
        pPrgCtrl = enPrgCtrl.Start;
        pSoundFallLevel = 0;
    }
    
    void Update()
    {
        if (pEnabled == true && (clGameData.pPaused != true))
		{
            if (clGameData.pGame.pRunning == false)
            {
                return;
            }

			// One delta is cached per frame so mSteps and mShadows advance by the same amount.
			pDeltaTime = Time.deltaTime;

            switch (pPrgCtrl)
            {
                case enPrgCtrl.Start:
                    mStart();
                    break;

                case enPrgCtrl.Process:
                    // One stair's 11 steps take pSpeed seconds, the same as one shadow leg; e.g.
                    // pSpeed 2.2 gives 0.2 s per step.
                    pDuration = clGameData.pGame.pSpeed / cSTEPS_STAIR_COUNT;
                    int LStepLead = clGameData.pPlayer.pStepsTaken - pStepCount;

					// A player lead of 10 or more steps halves the interval, e.g. 0.2 s to 0.1 s,
					// until the steps catch up.
					if (LStepLead > 9)
					{
						pDuration = pDuration - (pDuration / 2);
					}

					mSteps();
                    mStepReset();
					mProcess();
                    mShadows(); 
                    break;
            }
        }
    }
}

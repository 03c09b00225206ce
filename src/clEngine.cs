/*
 * A Unity component that builds the stair-climbing scene and runs its per-frame control loop.
 * Update steps through a small state machine. On the first unpaused frame it instantiates the
 * tower, stairway, player, shadow and dispenser prefabs as children, then disables itself until
 * mEnabled(true) is called. The next enabled frame turns on the control box and starts tutorial or
 * normal play, and later frames read input. mControls writes the shared clGameData.pPlayer.pMove
 * flag, while mSetControlStop and mSetControlPlay drive tutorial movement; mCheckpoint,
 * mTutorialEnd and mEventPlayerGameOver adjust speed or shut the scene down.
 */
using UnityEngine;


public class clEngine : MonoBehaviour
{
	private enum enPrgCtrl
	{
		Null,
		Initiate,
		Start,
		Process,
		GameOver
	}

	private struct stPlayer
	{
		public GameObject pGameObject;
		public clPlayer   pScript;
	}

	private struct stTutorial
	{
		public float pTime;
		public float pTouchTime;
		public int pStopCount;
		public bool pForcePlay;
	}

	/// <summary>
	/// Once this many tutorial stops are counted, the next play request ends the tutorial instead
	/// of moving the player.
	/// </summary>
	private int cTUTORIAL_STOP_COUNT = 14;

	private bool pEnabled;
	private enPrgCtrl pPrgCtrl;
	private clControlBox pControlBox;
	private bool pMove;

	private float pStartTime;

	/// <summary>
	/// A default struct, so every tutorial counter starts at zero and pForcePlay starts false.
	/// </summary>
	private stTutorial pTutorial;
	private stPlayer pPlayer;

	private clShadow pShadow;
	private clTower pTower;
	private clStairway pStairway;
	private clDispenser pDispenser;

	private void Awake()
	{
	}

	private void Start()
	{
		pControlBox = new clControlBox();
		pPrgCtrl = enPrgCtrl.Initiate;
		pEnabled = true;
	}

	private void Update()
	{
		if ( pEnabled && !clGameData.pPaused )
		{
			switch ( pPrgCtrl )
			{
				case enPrgCtrl.Initiate:

					mInitiate();
					// Update stops here after building the scene, so the Start state runs only
					// after other code calls mEnabled(true).
					pEnabled = false;
					pPrgCtrl = enPrgCtrl.Start;
					break;

				case enPrgCtrl.Start:

					pControlBox.mEnabled( true );
					if ( clGameData.pGame.pMode == clGameData.enGameMode.Tutorial )
					{
						// In the tutorial the player keeps moving without input until
						// mSetControlStop clears this flag.
						pTutorial.pForcePlay = true;
						clSubTutorial.mGetInstance().mPlayerMoves();
					}
					else
					{
						clGameRefs.pMainCamera.pScript.FireGoParticle();
					}
					pPrgCtrl = enPrgCtrl.Process;
					break;

				case enPrgCtrl.Process:

					mControls();
					mProcess();
					break;

				case enPrgCtrl.GameOver:

					break;
			}
		}
	}

	public void mSetControlStop()
	{
		// A stop is counted only when the player was being force-moved, so repeated stop calls
		// while already stopped add nothing to pStopCount.
		if ( pTutorial.pForcePlay )
		{
			clSubTutorial.mGetInstance().mPlayerStops();
			pTutorial.pStopCount ++;
		}

		pTutorial.pForcePlay = false;
	}

	public void mSetControlPlay()
	{
		// For example, after 14 counted stops the next call fires the tutorial end and returns,
		// leaving pForcePlay unchanged.
		if ( pTutorial.pStopCount >= cTUTORIAL_STOP_COUNT )
		{
			clGameRefs.pGameManager.mEventTutorialEnd();
			return ;
		}

		// Movement is signalled only on the change from stopped to moving.
		if ( !pTutorial.pForcePlay )
		{
			clSubTutorial.mGetInstance().mPlayerMoves();
		}

		// Keep force playing if we are not at the end
		pTutorial.pForcePlay = true;
	}

	private void mControls()
	{
		if ( pControlBox.pEnabled )
		{
			bool play = false;

			switch ( clGameData.pGame.pMode )
			{
				case clGameData.enGameMode.Tutorial:

					pTutorial.pTime += Time.deltaTime;

					if ( !clGameData.pGame.pFirstTouch )
					{
						// The tutorial needs no first touch; after 0.1 s of accumulated time the
						// scene parts are switched on automatically.
						if ( pTutorial.pTime > 0.1f )
						{
							pTower.mEnabled( true );
							pDispenser.mEnabled( true );
							pStairway.mEnabled( true );
							pPlayer.pScript.mEnabled( true );
							pShadow.mEnabled( true );
							clGameData.pGame.pFirstTouch = true;
							play = true;
						}
					}
					else
					{
						play = pTutorial.pForcePlay;
					}
					break;

				case clGameData.enGameMode.Normal:

					// Normal play waits for the first Left press. The early return skips the pMove
					// assignment at the end, so the true set here survives.
					if ( !clGameData.pGame.pFirstTouch )
					{
						if ( pControlBox.mIsControlPress( clControlBox.enControlButton.Left ) )
						{
							pTower.mEnabled( true );
							pDispenser.mEnabled( true );
							pStairway.mEnabled( true );
							pPlayer.pScript.mEnabled( true );
							pShadow.mEnabled( true );
							clGameData.pPlayer.pMove = true;
							clGameData.pGame.pFirstTouch = true;
						}
						return ;
					}
					
					// For 0.15 s after the first touch, input is ignored and pMove keeps the true
					// set by that touch.
					pStartTime += Time.deltaTime;
					if ( pStartTime < 0.15f)
					{
						return ;
					}

					play = pControlBox.mIsControlPress( clControlBox.enControlButton.Left );
					// A stop is reported only on the frame the press is released after moving;
					// later frames see pMove already false.
					if (clGameData.pPlayer.pMove && !play)
					{
						//Notify that we are stoping the player
						clMissionCallbacks.NotifyPlayerStop();
						clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_STOP_ON_STAIRS, 1, null);
					}
					break;
			}

			clGameData.pPlayer.pMove = play;
		}
	}

	private void mCreateTower()
	{
		string path = "Game/Tower";
		GameObject lObject = (GameObject) Instantiate( Resources.Load( path ) );
		lObject.name = "Tower";
		lObject.transform.parent = transform;

		pTower = lObject.GetComponent<clTower>();
	}

	private void mCreateStairway()
	{
		string path = "Game/Stairway";
		GameObject lObject = (GameObject) Instantiate( Resources.Load( path ) );
		lObject.name = "Stairway";
		lObject.transform.parent = transform;

		pStairway = lObject.GetComponent<clStairway>();
	}

	private void mCreatePlayer()
	{
		string path = "Game/Players/Player";
		// IDs below 10 get a leading zero; for example ID 3 loads "Game/Players/Player_03" and ID
		// 12 loads "Game/Players/Player_12".
		path += clGameData.pPlayer.pID < 10 ? "_0" + clGameData.pPlayer.pID : "_" + clGameData.pPlayer.pID;

		pPlayer.pGameObject = (GameObject) Instantiate( Resources.Load( path ) );
		pPlayer.pGameObject.name = "Player";
		pPlayer.pGameObject.transform.parent = transform;
		pPlayer.pScript = pPlayer.pGameObject.GetComponent<clPlayer>();
	}

	private void mCreateShadow()
	{
		string path = "Game/Shadow";
		GameObject lObject = (GameObject) Instantiate( Resources.Load( path ) );
		lObject.name = "Shadow";
		lObject.transform.parent = transform;

		pShadow = lObject.GetComponent<clShadow>();
	}

	private void mCreateDispenser()
	{
		string path = "Game/Dispenser";
		GameObject lObject = (GameObject) Instantiate( Resources.Load( path ) );
		lObject.name = "Dispenser";
		lObject.transform.parent = transform;

		pDispenser = lObject.GetComponent<clDispenser>();
	}

	private void mProcess()
	{
	}

	private void mInitiate()
	{
		mCreateTower();
		mCreateStairway();
		mCreatePlayer();
		mCreateShadow();
		mCreateDispenser();
	}

	public void mEnabled( bool aEnable )
	{
		pEnabled = aEnable;
	}

	public void mTutorialEnd()
	{
		// Unlike game over, this leaves the shadow and control box on; clearing pEnabled halts
		// Update.
		pTower.mEnabled( false );
		pDispenser.mEnabled( false );
		pStairway.mEnabled( false );
		pPlayer.pScript.mEnabled( false );
		pEnabled = false;
	}

	public Vector3 mGetStepPosition( int aSideNum, int aStepNum )
	{
		return pStairway.mGetStepPosition( aSideNum, aStepNum );
	}

	public bool mGetStepActive( int aSideNum, int aStepNum )
	{
		return pStairway.mGetStepActive( aSideNum, aStepNum );
	}

	public void mDisableControl()
	{
	    pControlBox.mEnabled(false);
	}

	private void mIncrementGameSpeed()
	{
		// Set the enabled/disabled shadow steps for this floor configuration
		pStairway.mSetShadow();

		// The speed changes only on floors divisible by 4. For example, on floor 8 without a
		// pattern loop, a speed of 1.0 becomes 0.975.
		if ( clGameData.pProperties.pFloor % 4 == 0 )
		{
			// Increase game speed in patter loop
			if ( clGameData.pGame.pPatternLoop )
			{
				if ( clGameData.pGame.pPatternIncSpeed )
				{
					if ( clGameData.pGame.pSpeed > 0.5f )
					{
						clGameData.pGame.pSpeed -= 0.025f;
					}
					// The flag is consumed, so each time it is set allows at most one decrement.
					clGameData.pGame.pPatternIncSpeed = false;
				}
			}
			// Increase game speed only until a limit
			else
			{
				// Outside a pattern loop the speed drops by 0.025 per qualifying checkpoint until
				// it reaches cGAME_SPEED_MAXIMAL, then it is held there.
				if ( clGameData.pGame.pSpeed > clGameDefs.cGAME_SPEED_MAXIMAL )
				{
					clGameData.pGame.pSpeed -= 0.025f;
				}
				else
				{
					clGameData.pGame.pSpeed = clGameDefs.cGAME_SPEED_MAXIMAL;
				}
			}
		}
	}

	public void mCheckpoint()
	{
		mIncrementGameSpeed();
		pDispenser.mRelease();
	}

	// Public methods

	public void mChangePlayer()
	{
		// The old player is destroyed at once, before mCreatePlayer loads the prefab for the
		// current pID.
		DestroyImmediate( pPlayer.pGameObject );
		pPlayer.pGameObject = null;
		pPlayer.pScript = null;

		mCreatePlayer();
	}

	public void mEventPlayerGameOver()
	{
		pControlBox.mEnabled( false );
		pTower.mEnabled( false );
		pDispenser.mEnabled( false );
		pStairway.mEnabled( false );
		pPlayer.pScript.mEnabled( false );
		pShadow.mEnabled( false );
		pMove = false;
		// The dispenser analysis runs only after every scene part is disabled, and Update then
		// idles in GameOver.
		pDispenser.mMissionPathAnalise();
		pPrgCtrl = enPrgCtrl.GameOver;
	}
}

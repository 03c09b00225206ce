/*
 * Drives the player around a square stairway as a per-frame state machine. Update runs the current
 * pPrgCtrl state; in Move, mMove interpolates position and height along one side per floor, and
 * mCheckSteps turns the position into a side and step index and asks the engine whether that step
 * exists. Finishing a side raises the floor, saves a checkpoint, loads the next side through
 * mGetDirection and reports mission events. A hazard trigger goes through mPrepareToDie into a
 * short GameOver delay, and a missing step records a fall death that mEnabled(false) turns into
 * the Fall state. Nothing moves until mEnabled(true) has been called and clGameData.pPlayer.pMove
 * is true.
 */
using UnityEngine;

public class clPlayer : clMonoBase
{
    /// <summary>
    /// Total roll of the mesh in degrees over one side, which is three full turns, reached when the
    /// side's progress hits 1.
    /// </summary>
    private const float cROTATION_ANGLE = 1080.0f;
    /// <summary>
    /// Half the side length of the square, so each side runs from -1.8 to +1.8 on its axis and the
    /// corners sit at plus or minus 1.8 on x and z.
    /// </summary>
    private const float cDISTANCE_SIDE = 1.8f;
    /// <summary>
    /// Height gained per side; one side climbs exactly one floor.
    /// </summary>
    private const float cDISTANCE_HEIGHT = 1.1f;
    /// <summary>
    /// Base height, so floor n starts at y = 0.075 + 1.1 * n.
    /// </summary>
    private const float cDISTANCE_GROUND = 0.075f;
    private const int cNUMBER_OF_STEPS = 11;
    private const bool cINVINCIBLE = false;
    /// <summary>
    /// Values stored in stMovement.pAxis to choose which coordinate mMove interpolates.
    /// </summary>
    private const int cAXIS_Z = 0;
    private const int cAXIS_X = 1;
    private enPrgCtrl pPrgCtrl;
    private stMovement pMovement;
    private enDirection pDirection;
    private enDeath pDeath;
    /// <summary>
    /// Floors completed in this run, raised in mMove each time a side finishes.
    /// </summary>
    private int pFloor;
    /// <summary>
    /// Side 0 to 3 as tracked by mCheckSteps; it persists between frames and wraps from 3 to 0,
    /// unlike pStepNum, which is recomputed every frame.
    /// </summary>
    private int pSideNum;
    private int pStepNum;
    private int pDeathDelay;
    public Transform pMesh;
    /// <summary>
    /// Start corner with x at +1.8 and z at -1.8, where the first side along z begins.
    /// </summary>
    private readonly Vector3 cPOSITION_DEFAULT = new Vector3(cDISTANCE_SIDE, cDISTANCE_GROUND, -cDISTANCE_SIDE);
    private float cDIMENSION_LENGTH = 0.3f;
    /// <summary>
    /// Seconds spent on the current side while moving, or since the drop began while falling; reset
    /// at every side change and on entering Fall.
    /// </summary>
    private float pTime;
    private int pStepTemp;
    private int pLayerMask = 0;
    /// <summary>
    /// Extent of one step along its side's axis; only pStart is read, by mCheckSteps.
    /// </summary>
    public struct stStepDim
    {
        public stStepDim(float aStart, float aEnd)
        {
            pStart = aStart;
            pEnd = aEnd;
        }
        public float pStart;
        public float pEnd;
    }
    public struct stSideDim
    {
        public stSideDim(ref stStepDim[] aStepDim)
        {
            pSteps = aStepDim;
        }
        public stStepDim[] pSteps;
    }
    public struct stTravel
    {
        public stTravel(float aSource, float aTarget)
        {
            pSource = aSource;
            pTarget = aTarget;
        }
        public float pSource;
        public float pTarget;
    }
    /// <summary>
    /// Interpolation endpoints for the current side: pAxis picks x or z, pForward is the along-side
    /// coordinate and pHeight the y range; mGetDirection rewrites it at every corner.
    /// </summary>
    private struct stMovement
    {
        public stMovement(int aAxis, float aForwardSrc, float aForwardTrg, float aHeightSrc, float aHeightTrg)
        {
            pAxis = aAxis;
            pForward = new stTravel(aForwardSrc, aForwardTrg);
            pHeight = new stTravel(aHeightSrc, aHeightTrg);
        }
        public int pAxis;
        public stTravel pForward;
        public stTravel pHeight;
    }
    public enum enDeath
    {
        Null,
        Collision,
        Fall
    }
    public enum enDirection
    {
        enNull,
        enZNP,
        enXPN,
        enZPN,
        enXNP
    }
    private enum enPrgCtrl
    {
        Null,
        Start,
        Move,
        Fall,
        GameOver
    }
    /// <summary>
    /// Advances to the next side in the cycle enZNP, enXPN, enZPN, enXNP and back, then loads its
    /// endpoints, so the four sides trace the corners (1.8, -1.8), (1.8, 1.8), (-1.8, 1.8), (-1.8,
    /// -1.8) and return. The axis not being moved keeps the value the previous side ended on.
    /// </summary>
    private void mGetDirection()
    {
        switch (pDirection)
        {
            case enDirection.enZNP: pDirection = enDirection.enXPN; break;
            case enDirection.enXPN: pDirection = enDirection.enZPN; break;
            case enDirection.enZPN: pDirection = enDirection.enXNP; break;
            case enDirection.enXNP: pDirection = enDirection.enZNP; break;
        }
        switch (pDirection)
        {
            case enDirection.enZNP:
                {
                    pMovement.pAxis = cAXIS_Z;
                    pMovement.pForward.pSource = -cDISTANCE_SIDE;
                    pMovement.pForward.pTarget = cDISTANCE_SIDE;
                }
                break;
            case enDirection.enXPN:
                {
                    pMovement.pAxis = cAXIS_X;
                    pMovement.pForward.pSource = cDISTANCE_SIDE;
                    pMovement.pForward.pTarget = -cDISTANCE_SIDE;
                }
                break;
            case enDirection.enZPN:
                {
                    pMovement.pAxis = cAXIS_Z;
                    pMovement.pForward.pSource = cDISTANCE_SIDE;
                    pMovement.pForward.pTarget = -cDISTANCE_SIDE;
                }
                break;
            case enDirection.enXNP:
                {
                    pMovement.pAxis = cAXIS_X;
                    pMovement.pForward.pSource = -cDISTANCE_SIDE;
                    pMovement.pForward.pTarget = cDISTANCE_SIDE;
                }
                break;
        }
        // pFloor has already been raised by mMove, so with pFloor 1 the source is 0.075 + 1.1 =
        // 1.175 and the target 0.075 + 2.2 = 2.275, and each side starts where the previous one
        // ended.
        pMovement.pHeight.pSource = cDISTANCE_GROUND + cDISTANCE_HEIGHT + cDISTANCE_HEIGHT * (pFloor - 1);
        pMovement.pHeight.pTarget = cDISTANCE_GROUND + cDISTANCE_HEIGHT + cDISTANCE_HEIGHT * (pFloor);
    }
    private void mMove()
    {
        if (clGameData.pPlayer.pMove == false) { return; }
        pTime += Time.deltaTime;
        // Progress along the side, where pSpeed is the seconds one side takes. Mathf.Lerp clamps
        // it to 0 to 1, so an overshoot on the last frame lands exactly on the corner.
        var aProgress = (pTime / clGameData.pGame.pSpeed);
        // The height uses a shorter duration, so the climb ends before the forward travel. With
        // pSpeed 1.4, aRatioCrouch is 0.12 and aSpeedCrouch 1.28, so y reaches the next floor
        // after 1.28 s and holds there for the rest of the side.
        var aRatioCrouch = clGameData.pGame.pSpeed * 0.12f / 1.4f;
        var aSpeedCrouch = clGameData.pGame.pSpeed - aRatioCrouch;
        var aCrouching = pTime / aSpeedCrouch;
        var aPosition = pTransform.position;
        var aRotation = 0.0f;
        switch (pMovement.pAxis)
        {
            case cAXIS_X:
                {
                    aPosition.x = Mathf.Lerp(pMovement.pForward.pSource, pMovement.pForward.pTarget, aProgress);
                    aPosition.y = Mathf.Lerp(pMovement.pHeight.pSource, pMovement.pHeight.pTarget, aCrouching);
                    pTransform.position = aPosition;
                    // The roll is rebuilt from the progress every frame rather than added to, so
                    // half way along a side it is 540 degrees; the sign depends on which way along
                    // x the player travels.
                    if (pDirection == enDirection.enXNP) { aRotation = Mathf.Lerp(0.0f, -cROTATION_ANGLE, aProgress); }
                    if (pDirection == enDirection.enXPN) { aRotation = Mathf.Lerp(0.0f, +cROTATION_ANGLE, aProgress); }
                    pMesh.localRotation = Quaternion.identity;
                    pMesh.localRotation = Quaternion.Euler(0.0f, 0.0f, aRotation);
                }
                break;
            case cAXIS_Z:
                {
                    aPosition.z = Mathf.Lerp(pMovement.pForward.pSource, pMovement.pForward.pTarget, aProgress);
                    aPosition.y = Mathf.Lerp(pMovement.pHeight.pSource, pMovement.pHeight.pTarget, aCrouching);
                    pTransform.position = aPosition;
                    // Moving along z rolls about x instead, again with the sign set by the
                    // direction of travel.
                    if (pDirection == enDirection.enZNP) { aRotation = Mathf.Lerp(0.0f, +cROTATION_ANGLE, aProgress); }
                    if (pDirection == enDirection.enZPN) { aRotation = Mathf.Lerp(0.0f, -cROTATION_ANGLE, aProgress); }
                    pMesh.localRotation = Quaternion.identity;
                    pMesh.localRotation = Quaternion.Euler(aRotation, 0.0f, 0.0f);
                }
                break;
        }
        // Until the side is done nothing else changes. Once it is done, any time past 1 is dropped
        // when pTime is reset.
        if (aProgress < 1.0f) { return; }
        pTime = 0.0f;
        pFloor++;
        // The shared floor value is updated before mCheckpoint runs, and the mission event
        // receives the new floor number.
        clGameData.pProperties.pFloor = pFloor;
        clGameRefs.pEngine.pScript.mCheckpoint();
        // Must follow the pFloor increment, because the new height range is computed from it.
        mGetDirection();
        clMissionSystem.NotifyMissionEvent((int)clMissionPool.enType.Game_ReachAnyFloor, clGameData.pProperties.pFloor, null);
        clMissionCallbacks.NotifyPlayerFloor();
    }
    /// <summary>
    /// Finds the side and step under the player by counting how many step starts of the current
    /// side the position has passed in that side's direction of travel. pStepNum starts at -1 on
    /// every call, so passing k starts gives step k - 1, and -1 means no step has been reached yet.
    /// </summary>
    private void mCheckSteps()
    {
        pStepNum = (-1);
        switch (pSideNum)
        {
            case 0:
                // Always true here, because pStepNum was just set to -1.
                if (pStepNum < (cNUMBER_OF_STEPS - 1))
                {
                    for (int i = 0; i < cNUMBER_OF_STEPS; i++)
                    {
                        var aDimension = cDIMENSIONS_SIDE_STEPS[pSideNum].pSteps[i].pStart;
                        // Side 0 travels toward +z. At z 0.3 the seven starts from -1.625 to 0.175
                        // are below it, which gives step 6, whose range is 0.175 to 0.475.
                        if (pTransform.position.z > aDimension) { pStepNum++; }
                    }
                }
                // On the last step the side changes once the other axis passes the first start of
                // the next side; here that is x dropping below 1.625.
                if (pStepNum == (cNUMBER_OF_STEPS - 1))
                {
                    var aDimension = cDIMENSIONS_SIDE_STEPS[pSideNum + 1].pSteps[0].pStart;
                    if (pTransform.position.x < aDimension) { pSideNum++; pStepNum = 0; }
                }
                break;
            case 1:
                if (pStepNum < (cNUMBER_OF_STEPS - 1))
                {
                    for (int i = 0; i < cNUMBER_OF_STEPS; i++)
                    {
                        var aDimension = cDIMENSIONS_SIDE_STEPS[pSideNum].pSteps[i].pStart;
                        // Side 1 travels toward -x, so a start counts once x is below it.
                        if (pTransform.position.x < aDimension) { pStepNum++; }
                    }
                }
                if (pStepNum == (cNUMBER_OF_STEPS - 1))
                {
                    var aDimension = cDIMENSIONS_SIDE_STEPS[pSideNum + 1].pSteps[0].pStart;
                    if (pTransform.position.z < aDimension) { pSideNum++; pStepNum = 0; }
                }
                break;
            case 2:
                if (pStepNum < (cNUMBER_OF_STEPS - 1))
                {
                    for (int i = 0; i < cNUMBER_OF_STEPS; i++)
                    {
                        var aDimension = cDIMENSIONS_SIDE_STEPS[pSideNum].pSteps[i].pStart;
                        // Side 2 travels toward -z.
                        if (pTransform.position.z < aDimension) { pStepNum++; }
                    }
                }
                if (pStepNum == (cNUMBER_OF_STEPS - 1))
                {
                    var aDimension = cDIMENSIONS_SIDE_STEPS[pSideNum + 1].pSteps[0].pStart;
                    if (pTransform.position.x > aDimension) { pSideNum++; pStepNum = 0; }
                }
                break;
            case 3:
                if (pStepNum < (cNUMBER_OF_STEPS - 1))
                {
                    for (int i = 0; i < cNUMBER_OF_STEPS; i++)
                    {
                        var aDimension = cDIMENSIONS_SIDE_STEPS[pSideNum].pSteps[i].pStart;
                        // Side 3 travels toward +x.
                        if (pTransform.position.x > aDimension) { pStepNum++; }
                    }
                }
                if (pStepNum == (cNUMBER_OF_STEPS - 1))
                {
                    // Side 3 wraps back to side 0 instead of indexing past the table.
                    var aDimension = cDIMENSIONS_SIDE_STEPS[0].pSteps[0].pStart;
                    if (pTransform.position.z > aDimension) { pSideNum = 0; pStepNum = 0; }
                }
                break;
        }
        // Nothing is checked before the first start is passed, for example on side 0 while z is
        // below -1.625.
        if (pStepNum > (-1))
        {
            bool aStepActive = clGameRefs.pEngine.pScript.mGetStepActive(pSideNum, pStepNum);
            // A step that the engine reports inactive records a fall death. The method does not
            // return, so the step counters below still update this frame.
            if (aStepActive == false)
            {
                pDeath = enDeath.Fall;
                clMissionSystem.NotifyMissionEvent((int)clMissionPool.enType.Game_FallIntoBottomless, 1, null);
                clGameRefs.pGameManager.mEventPlayerGameOver();
            }
            // The counts change only when the step differs from the one stored on the previous
            // frame.
            if (clGameData.pPlayer.pStepNum != pStepNum)
            {
                clGameData.pPlayer.pStepCount = (clGameData.pProperties.pFloor * cNUMBER_OF_STEPS) + pStepNum;
                clGameData.pPlayer.pStepsTaken++;
            }
            clGameData.pPlayer.pSideNum = pSideNum;
            clGameData.pPlayer.pStepNum = pStepNum;
        }
    }
    /// <summary>
    /// Sinks the player at 6 units per second after a fall death. It ends after 0.8 s with only the
    /// sound, or earlier when y drops below 0 with the explosion as well. Either way the object is
    /// deactivated, which stops further Update calls.
    /// </summary>
    private void mFall()
    {
        // mEnabled zeroes pTime when entering Fall, so the screen grab is requested only on the
        // first frame.
        if (pTime == 0.0f) { clGameRefs.pMainCamera.pScript.RequestGrabScreen(); }
        pTime += pDeltaTime;
        var aForce = 6.0f * Time.deltaTime;
        pTransform.position = new Vector3(pTransform.position.x, pTransform.position.y + (-aForce), pTransform.position.z);
        // 0.8 s at 6 units per second covers 4.8 units, so only a player starting higher than 4.8
        // leaves by this timeout. From 1.175, for example, y falls below 0 after about 0.2 s and
        // explodes instead.
        if (pTime > 0.8f)
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_PLAYER_EXPLODE);
            this.gameObject.SetActive(false);
        }
        else if(pTransform.position.y < 0.0f)
        {
            mFireParticle("PlayerExplode", pTransform.position, false);
            this.gameObject.SetActive(false);
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_PLAYER_EXPLODE);
        }
    }
    /// <summary>
    /// Turning the player off leaves it stopped on a collision death. On a fall death it re-enables
    /// the player in the Fall state so mFall can play out. Turning it on enters Move with pMove
    /// cleared, so mMove waits until pMove becomes true.
    /// </summary>
    public void mEnabled(bool aEnabled)
    {
        pEnabled = aEnabled;
        if (pEnabled == false)
        {
            switch (pDeath)
            {
                case enDeath.Collision: break;
                case enDeath.Fall:
                    pTime = 0.0f;
                    pPrgCtrl = enPrgCtrl.Fall;
                    pEnabled = true;
                    break;
            }
        }
        else
        {
            clGameData.pPlayer.pMove = false;
            pPrgCtrl = enPrgCtrl.Move;
        }
    }
    /// <summary>
    /// Freezes play after a hazard hit. pDeathDelay is zeroed so that Update counts GameOver frames
    /// from here and explodes the player on the second one.
    /// </summary>
    private void mPrepareToDie()
    {
        pDeathDelay = 0;
        clGameData.pPlayer.pMove = false;
        clGameData.pGame.pRunning = false;
        clGameRefs.pMainCamera.pScript.RequestGrabScreen();
        clGameRefs.pEngine.pScript.mDisableControl();
        pPrgCtrl = enPrgCtrl.GameOver;          // Wait for Destroyable animation
    }
    public override void mTriggerEnter(Collider aOther)
    {
        // Tutorial runs ignore every trigger, so hazards cannot end them and items are not
        // collected.
        if (clGameData.pGame.pMode == clGameData.enGameMode.Tutorial) { return; }    // Ignore, for now

        switch (aOther.tag)
        {
            case "Hazard":
                // Looking in the parent lets the hazard's collider sit on a child object of the
                // clHazard.
                var aHazard = aOther.GetComponentInParent<clHazard>();
                aHazard.mHit();
                clMissionSystem.NotifyMissionEvent((int)clMissionPool.enType.Game_HitHazard, aHazard.pID, null);
                pDeath = enDeath.Collision;
                mPrepareToDie();
                break;
            case "Item":
                var aItem = aOther.GetComponent<clItem>();
                aItem.mHit();
                clGameRefs.pGameManager.mEventPlayerItems(aItem.pID);
                // An item with ID 0 also raises the coin event, after the general item event.
                switch (aItem.pID)
                {
                    case clItemDefs.cITEM_A /* Coin */: clGameRefs.pGameManager.mEventPlayerCoins(); break;
                }
                break;
        }
    }
    public override void Awake()
    {
        base.Awake();
        // Bit mask for the Trigger layer, used by the tutorial overlap test.
        pLayerMask = 1 << LayerMask.NameToLayer("Trigger");
    }
    void Start()
    {
        pFloor = 0;                             // AT THE START!
        pSideNum = 0;
        pStepNum = 0;
        #region ## VARIABLES: TRANSACTIONS ##
        // First side: along z from -1.8 to 1.8, rising from ground height to the first floor,
        // which matches enZNP and the start position.
        pMovement = new stMovement(cAXIS_Z, -cDISTANCE_SIDE, cDISTANCE_SIDE, cDISTANCE_GROUND, cDISTANCE_GROUND + cDISTANCE_HEIGHT);
        pDirection = enDirection.enZNP;
        pTransform.position = cPOSITION_DEFAULT;
        // Idle until mEnabled(true) is called.
        pEnabled = false;
        #endregion
    }
    #region ## STAIR DIMENSIONS ##
    /// <summary>
    /// Step boundaries along the side's axis: ten steps 0.3 long, then a final step 0.6 long that
    /// reaches past the 1.8 corner. Sides 1 and 2 list them in descending order because travel on
    /// those sides runs toward negative values.
    /// </summary>
    private static readonly stStepDim[] cDIMENSIONS_SIDE_0 =
    {
        new stStepDim((-1.625f), (-1.325f)),
        new stStepDim((-1.325f), (-1.025f)),
        new stStepDim((-1.025f), (-0.725f)),
        new stStepDim((-0.725f), (-0.425f)),
        new stStepDim((-0.425f), (-0.125f)),
        new stStepDim((-0.125f), (+0.175f)),
        new stStepDim((+0.175f), (+0.475f)),
        new stStepDim((+0.475f), (+0.775f)),
        new stStepDim((+0.775f), (+1.075f)),
        new stStepDim((+1.075f), (+1.375f)),
        new stStepDim((+1.375f), (+1.975f))
    };
    private static readonly stStepDim[] cDIMENSIONS_SIDE_1 =
    {
        new stStepDim((+1.625f), (+1.325f)),
        new stStepDim((+1.325f), (+1.025f)),
        new stStepDim((+1.025f), (+0.725f)),
        new stStepDim((+0.725f), (+0.425f)),
        new stStepDim((+0.425f), (+0.125f)),
        new stStepDim((+0.125f), (-0.175f)),
        new stStepDim((-0.175f), (-0.475f)),
        new stStepDim((-0.475f), (-0.775f)),
        new stStepDim((-0.775f), (-1.075f)),
        new stStepDim((-1.075f), (-1.375f)),
        new stStepDim((-1.375f), (-1.975f))
    };
    private static readonly stStepDim[] cDIMENSIONS_SIDE_2 =
    {
        new stStepDim((+1.625f), (+1.325f)),
        new stStepDim((+1.325f), (+1.025f)),
        new stStepDim((+1.025f), (+0.725f)),
        new stStepDim((+0.725f), (+0.425f)),
        new stStepDim((+0.425f), (+0.125f)),
        new stStepDim((+0.125f), (-0.175f)),
        new stStepDim((-0.175f), (-0.475f)),
        new stStepDim((-0.475f), (-0.775f)),
        new stStepDim((-0.775f), (-1.075f)),
        new stStepDim((-1.075f), (-1.375f)),
        new stStepDim((-1.375f), (-1.975f))
    };
    private static readonly stStepDim[] cDIMENSIONS_SIDE_3 =
    {
        new stStepDim((-1.625f), (-1.325f)),
        new stStepDim((-1.325f), (-1.025f)),
        new stStepDim((-1.025f), (-0.725f)),
        new stStepDim((-0.725f), (-0.425f)),
        new stStepDim((-0.425f), (-0.125f)),
        new stStepDim((-0.125f), (+0.175f)),
        new stStepDim((+0.175f), (+0.475f)),
        new stStepDim((+0.475f), (+0.775f)),
        new stStepDim((+0.775f), (+1.075f)),
        new stStepDim((+1.075f), (+1.375f)),
        new stStepDim((+1.375f), (+1.975f))
    };
    /// <summary>
    /// Indexed by pSideNum in mCheckSteps.
    /// </summary>
    private static readonly stSideDim[] cDIMENSIONS_SIDE_STEPS =
    {
        new stSideDim(ref cDIMENSIONS_SIDE_0),
        new stSideDim(ref cDIMENSIONS_SIDE_1),
        new stSideDim(ref cDIMENSIONS_SIDE_2),
        new stSideDim(ref cDIMENSIONS_SIDE_3),
    };
    #endregion
    /// <summary>
    /// Only in tutorial mode: if any collider on the Trigger layer is within 0.9 of the player,
    /// control is stopped, otherwise it plays. This runs on every Move frame, so the choice is made
    /// again each frame.
    /// </summary>
    private void mCheckSphereColliders()
    {
        if (clGameData.pGame.pMode == clGameData.enGameMode.Tutorial)
        {
            bool isInAnotherCollider = Physics.CheckSphere(this.transform.position, 0.9f, pLayerMask);
            if (isInAnotherCollider) { clGameRefs.pEngine.pScript.mSetControlStop(); }
            else { clGameRefs.pEngine.pScript.mSetControlPlay(); }
        }
    }
    void Update()
    {
        if ((pEnabled == true) && (clGameData.pPaused == false))
        {
            // Kept for mFall. Paused frames skip everything, so pTime does not advance during a
            // pause.
            pDeltaTime = Time.deltaTime;
            switch (pPrgCtrl)
            {
                case enPrgCtrl.Start: break;
                case enPrgCtrl.Move:
                    // mMove updates the position before mCheckSteps reads it.
                    mCheckSphereColliders();
                    mMove();
                    mCheckSteps();
                    break;
                case enPrgCtrl.Fall: mFall(); break;
                case enPrgCtrl.GameOver:
                    pDeathDelay++;
                    // Only the second GameOver frame gets past this check. The object is
                    // deactivated there, so the game-over event fires once.
                    if (pDeathDelay >= 2)
                    {
                        mFireParticle("PlayerExplode", pTransform.position, false);
                        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_PLAYER_EXPLODE);
                        this.gameObject.SetActive(false);
                        clGameRefs.pGameManager.mEventPlayerGameOver();
                    }
                    break;
            }
        }
    }
}

/*
 * Runs a hazard that, after an optional start delay, repeatedly stretches its mesh and shadow
 * along local x and back, playing a sound as each stretch begins. mDefaults must run first: it
 * places the object on the ground beside its step, resets scale and timers, and sets pEnabled.
 * Update then counts down the delay and drives the Null, Grow, Idle, Shrink cycle through mAction,
 * followed by the mPlayerPass check. LateUpdate hides the shadow once the step is no longer active
 * and deactivates the object when the player is two or more floors above.
 */
using UnityEngine;

public class clHazard_B : clHazard
{
    /// <summary>
    /// Phases of the stretch cycle. Null is the rest time before each stretch and is used as a real
    /// phase.
    /// </summary>
    enum enActionCtrl { Null, Grow, Idle, Shrink };
    /// <summary>
    /// Delay runs once before the first cycle. Process then repeats for as long as the hazard stays
    /// enabled.
    /// </summary>
    enum enPrgCtrl { Null, Delay, Process };

    const float cSCALE_DEFAULT = 1.0f;
    /// <summary>
    /// Peak x scale of the stretch, eight times the resting width.
    /// </summary>
    const float cSCALE_GROW = 8.0f;
    /// <summary>
    /// Phase lengths in seconds are 0.5 rest, 0.1 grow, 0.2 hold and 0.1 shrink, so one full cycle
    /// lasts about 0.9 seconds.
    /// </summary>
    const float cDURATION_NULL = 0.5f;
    const float cDURATION_IDLE = 0.2f;
    const float cDURATION_ACTION = 0.1f;
    const float cPOSITION_OFFSET = 0.15f;
    const float cSURFACE_OFFSET = 0.2f;

    enPrgCtrl pPrgCtrl;

    //-- animação:
    struct stAction
    {
        public enActionCtrl pCtrl;
        public float pTime;
        public float pScale;
    }
    /// <summary>
    /// Current phase, the time spent in it, and the x scale last applied to mesh and shadow.
    /// </summary>
    stAction pAction;

    /// <summary>
    /// Seconds since mDefaults. Once the delay ends, it keeps only the time left over past pDelay.
    /// </summary>
    float pTime;

    public Transform pMesh;
    public Transform pShadow;

    public override void mDefaults(int aType, int aID, Vector3 aPosition, Vector3 aRotation, int aFloorNum, int aSideNum, int aStepNum, float aSpeed, float aDelay, int aBehavior)
    {
        pType = aType;
        pID = aID;

        pFloorNum = aFloorNum;

        pSideNum = aSideNum;

        pStepNum = aStepNum;
        // Running step index across floors; e.g. floor 2, step 3 gives 2*11+3 = 25.
        pStepCount = (pFloorNum * 11) + pStepNum;

        pDelay = aDelay;

        pSpeed = aSpeed;

        pTransform.position = aPosition;
        pTransform.rotation = Quaternion.identity;

        // Reset here so a call on an object that was mid-stretch or had its shadow hidden starts
        // from the resting state.
        pMesh.localScale = new Vector3(cSCALE_DEFAULT, cSCALE_DEFAULT, cSCALE_DEFAULT);
        pShadow.localScale = new Vector3(cSCALE_DEFAULT, cSCALE_DEFAULT, cSCALE_DEFAULT);
        pShadow.gameObject.SetActive(true);

        // Sides 0 and 2 shift 0.15 along x and sides 1 and 3 along z. Sides 1 and 3 also turn 90
        // degrees about y, and every side casts a ray downward with one offset along the same
        // axis.
        switch (pSideNum)
        {
            case 0:
                {
                    pTransform.position = new Vector3(pTransform.position.x - cPOSITION_OFFSET, aPosition.y, pTransform.position.z);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

                    // The offset handed to mRaycast is 1.8 minus the shifted x; e.g. x = 1.0 gives
                    // 0.8. Side 2 uses -1.8 instead.
                    float lDistance = (1.8f - pTransform.position.x);
                    mRaycast(-Vector3.up, 10.0f, lDistance, 0.0f, 0.0f, ref pRaycast);
                }
                break;
            case 1:
                {
                    pTransform.position = new Vector3(pTransform.position.x, aPosition.y, pTransform.position.z - cPOSITION_OFFSET);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 90.0f, 0.0f));

                    float lDistance = (1.8f - pTransform.position.z);
                    mRaycast(-Vector3.up, 10.0f, 0.0f, 0.0f, lDistance, ref pRaycast);
                }
                break;
            case 2:
                {
                    pTransform.position = new Vector3(pTransform.position.x + cPOSITION_OFFSET, aPosition.y, pTransform.position.z);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

                    float lDistance = (-1.8f - pTransform.position.x);
                    mRaycast(-Vector3.up, 10.0f, lDistance, 0.0f, 0.0f, ref pRaycast);
                }
                break;
            case 3:
                {
                    pTransform.position = new Vector3(pTransform.position.x, aPosition.y, pTransform.position.z + cPOSITION_OFFSET);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 90.0f, 0.0f));

                    float lDistance = (-1.8f - pTransform.position.z);
                    mRaycast(-Vector3.up, 10.0f, 0.0f, 0.0f, lDistance, ref pRaycast);
                }
                break;
        }

        // Only the height comes from the hit point, lifted 0.2 above it. x and z keep the side
        // shift.
        pTransform.position = new Vector3(pTransform.position.x, pRaycast.pPoint.y + cSURFACE_OFFSET, pTransform.position.z);

        pTime = 0.0f;

        pPlayerPass = false;

        pAction.pCtrl = enActionCtrl.Null;
        pAction.pTime = 0.0f;
        pAction.pScale = cSCALE_DEFAULT;
        // A delay of zero or less skips the Delay phase, so the cycle starts at once.
        pPrgCtrl = pDelay > 0.0f ? enPrgCtrl.Delay : enPrgCtrl.Process;

        pEnabled = true;
    }

    public void mAction()
    {
        // Phase time adds up every call, and each phase resets it to zero when it hands over, so
        // frame time past the limit is not carried.
        pAction.pTime += Time.deltaTime;
        switch (pAction.pCtrl)
        {
            case enActionCtrl.Null:
                {
                    if (pAction.pTime >= cDURATION_NULL)
                    {
                        pAction.pTime = 0.0f;
                        pAction.pCtrl = enActionCtrl.Grow;

                        // Sound 21 starts as the stretch begins, with the grow length passed as
                        // the second argument.
                        mPlaySound(clGameDefs.cSOUND_HAZARD_C_SPIKE, cDURATION_ACTION);
                    }
                }
                break;
            case enActionCtrl.Grow:
                {
                    // SmoothStep clamps the factor to 0..1, so the last frame lands exactly on 8.
                    // For example, 0.05 s in gives factor 0.5 and scale 4.5.
                    float lFactor = pAction.pTime / cDURATION_ACTION;

                    pAction.pScale = Mathf.SmoothStep(cSCALE_DEFAULT, cSCALE_GROW, lFactor);
                    // Only x stretches while y and z stay at 1, and the shadow gets the same scale
                    // as the mesh.
                    pMesh.localScale = new Vector3(pAction.pScale, cSCALE_DEFAULT, cSCALE_DEFAULT);
                    pShadow.localScale = new Vector3(pAction.pScale, cSCALE_DEFAULT, cSCALE_DEFAULT);

                    if (lFactor >= 1.0f)
                    {
                        pAction.pTime = 0.0f;
                        pAction.pCtrl = enActionCtrl.Idle;
                    }
                }
                break;
            case enActionCtrl.Idle:
                {
                    if (pAction.pTime >= cDURATION_IDLE)
                    {
                        pAction.pTime = 0.0f;
                        pAction.pCtrl = enActionCtrl.Shrink;
                    }
                }
                break;
            case enActionCtrl.Shrink:
                {
                    float lFactor = pAction.pTime / cDURATION_ACTION;

                    // Mirror of Grow, easing from 8 back to 1 over the same 0.1 seconds.
                    pAction.pScale = Mathf.SmoothStep(cSCALE_GROW, cSCALE_DEFAULT, lFactor);
                    pMesh.localScale = new Vector3(pAction.pScale, cSCALE_DEFAULT, cSCALE_DEFAULT);
                    pShadow.localScale = new Vector3(pAction.pScale, cSCALE_DEFAULT, cSCALE_DEFAULT);

                    if (lFactor >= 1.0f)
                    {
                        pAction.pTime = 0.0f;
                        pAction.pCtrl = enActionCtrl.Null;
                    }
                }
                break;
        }
    }

    public override void Awake()
    {
        base.Awake();
        // Mask with only the Ground layer bit set.
        pLayerMask = (1 << LayerMask.NameToLayer("Ground"));
    }

    void Start()
    {

    }

    void Update()
    {
        // Nothing runs until mDefaults has enabled the hazard, and all timing freezes while paused
        // or when the game is not running.
        if (pEnabled == true)
        {
            if (clGameData.pPaused == false && clGameData.pGame.pRunning == true)
            {
                pTime += Time.deltaTime;
                switch (pPrgCtrl)
                {
                    case enPrgCtrl.Delay:
                        {
                            if (pTime >= pDelay)
                            {
                                // Subtracting keeps the overshoot; e.g. a delay of 1.0 reached at
                                // pTime 1.02 leaves 0.02.
                                pTime -= pDelay;

                                pPrgCtrl = enPrgCtrl.Process;
                            }
                        }
                        break;
                    case enPrgCtrl.Process:
                        {
                            // Animation runs first, then the pass check, on every Process frame.
                            // The player is not checked during Delay.
                            mAction();

                            mPlayerPass();
                        }
                        break;
                }
            }
        }
    }

    void LateUpdate()
    {
        if (pEnabled == true)
        {
            if (clGameData.pPaused == false && clGameData.pGame.pRunning == true)
            {
                // Asked every frame. The shadow is only hidden here and stays hidden until
                // mDefaults shows it again.
                bool lStepActive = clGameRefs.pEngine.pScript.mGetStepActive(pSideNum, pStepNum);
                if (lStepActive == false)
                {
                    pShadow.gameObject.SetActive(false);
                }

                // For example, a hazard on floor 3 is deactivated once the floor reaches 5. A
                // deactivated object gets no further Update or LateUpdate calls.
                if (clGameData.pProperties.pFloor > (pFloorNum + 1))
                {
                    pTransform.gameObject.SetActive(false);
                }
            }
        }
    }
}

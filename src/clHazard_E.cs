/*
 * Runs a hazard whose mesh turns about its local x axis in one of three ways chosen by the
 * behavior number: steadily forward, steadily backward, or in quarter turns with a pause after
 * each. mDefaults must run first: it places and orients the object beside its step, reads the
 * behavior and sets pEnabled. After the optional delay, Update runs the step check, the rotation
 * in mAction and the player check each frame. LateUpdate deactivates the object once the player is
 * two or more floors above.
 */
using UnityEngine;

public class clHazard_E : clHazard
{
    /// <summary>
    /// Cast straight from aBehavior: 1 turns forward, 2 backward and 3 in steps. A value of 0, or
    /// any value outside 0..3, leaves the mesh unrotated while pAngle still grows.
    /// </summary>
    enum enBehavior { Null, RotRight, RotLeft, RotStep };
    enum enPrgCtrl { Null, Delay, Process };

    /// <summary>
    /// Negative, so each side's shift runs against its written sign; e.g. side 0 moves -0.15 along
    /// x.
    /// </summary>
    const float cPOSITION_OFFSET = -0.15f;
    const float cSURFACE_OFFSET = 0.6f;

    /// <summary>
    /// Degrees per second, one full turn each second.
    /// </summary>
    const float cSPEED_ROTATION = 360.0f;

    // - Steps:
    readonly float[] cROTATE_STEP_DEGRESS = new float[] { 90.0f, 180.0f, 270.0f, 360.0f };
    /// <summary>
    /// Pause in seconds at each quarter-turn target before moving on to the next one.
    /// </summary>
    const float cROTATE_STEP_IDLE = 0.2f;

    enPrgCtrl pPrgCtrl;
    enBehavior pBehavior;

    float pTime;

    bool pStepActive;

    //-- Steps:
    int pRotateStepIdx;
    /// <summary>
    /// Time spent paused at the current target.
    /// </summary>
    float pRotateStepTime;

    public Transform pMesh;
    public Transform pShadow;

    public override void mDefaults(int aType, int aID, Vector3 aPosition, Vector3 aRotation, int aFloorNum, int aSideNum, int aStepNum, float aSpeed, float aDelay, int aBehavior)
    {
        pType = aType;
        pID = aID;

        pFloorNum = aFloorNum;

        pSideNum = aSideNum;

        pStepNum = aStepNum;
        pStepCount = (pFloorNum * 11) + pStepNum;

        pSpeed = aSpeed;

        pDelay = aDelay;

        // No range check is made; values outside the enum match no case in mAction.
        pBehavior = (enBehavior)aBehavior;

        pTransform.position = aPosition;
        pTransform.rotation = Quaternion.identity;

        // Each side gets its own yaw of 180, 90, 0 or 270 degrees, plus a downward ray offset by
        // 1.8 or -1.8 minus the shifted coordinate on x or z.
        switch (pSideNum)
        {
            case 0:
                {
                    pTransform.position = new Vector3(pTransform.position.x + cPOSITION_OFFSET, aPosition.y, pTransform.position.z);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f));

                    float lDistance = (1.8f - pTransform.position.x);
                    mRaycast(-Vector3.up, 10.0f, lDistance, 0.0f, 0.0f, ref pRaycast);
                }
                break;
            case 1:
                {
                    pTransform.position = new Vector3(pTransform.position.x, aPosition.y, pTransform.position.z + cPOSITION_OFFSET);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 90.0f, 0.0f));

                    float lDistance = (1.8f - pTransform.position.z);
                    mRaycast(-Vector3.up, 10.0f, 0.0f, 0.0f, lDistance, ref pRaycast);
                }
                break;
            case 2:
                {
                    pTransform.position = new Vector3(pTransform.position.x - cPOSITION_OFFSET, aPosition.y, pTransform.position.z);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));

                    float lDistance = (-1.8f - pTransform.position.x);
                    mRaycast(-Vector3.up, 10.0f, lDistance, 0.0f, 0.0f, ref pRaycast);
                }
                break;
            case 3:
                {
                    pTransform.position = new Vector3(pTransform.position.x, aPosition.y, pTransform.position.z - cPOSITION_OFFSET);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 270.0f, 0.0f));

                    float lDistance = (-1.8f - pTransform.position.z);
                    mRaycast(-Vector3.up, 10.0f, 0.0f, 0.0f, lDistance, ref pRaycast);
                }
                break;
        }

        // Lifts the base 0.6 above the hit point.
        pTransform.position = new Vector3(pTransform.position.x, pRaycast.pPoint.y + cSURFACE_OFFSET, pTransform.position.z);

        pTime = 0.0f;

        pPlayerPass = false;

        pStepActive = true;

        // - Steps:
        pRotateStepIdx = 0;
        pRotateStepTime = 0.0f;

        // A delay of zero or less starts turning at once.
        pPrgCtrl = pDelay > 0.0f ? enPrgCtrl.Delay : enPrgCtrl.Process;

        pEnabled = true;
    }

    void mStepActive()
    {
        // Only queried while still true; once false, it is not asked again.
        if (pStepActive == true)
        {
            pStepActive = clGameRefs.pEngine.pScript.mGetStepActive(pSideNum, pStepNum);
        }
    }
    
    void mAction()
    {
        // pAngle gains 360 degrees per second in every behavior; e.g. 6 degrees in a 1/60 s frame.
        float lSpeed = cSPEED_ROTATION * Time.deltaTime;

        pAngle += lSpeed;

        switch (pBehavior)
        {
            case enBehavior.RotRight:
                {
                    pMesh.localRotation = Quaternion.Euler(new Vector3(pAngle, 0.0f, 0.0f));
                }
                break;
            case enBehavior.RotLeft:
                {
                    pMesh.localRotation = Quaternion.Euler(new Vector3(-pAngle, 0.0f, 0.0f));
                }
                break;
            case enBehavior.RotStep:
                {
                    // Trace: with index 0, the angle climbs just past 90 after about 0.25 s, is
                    // clamped to 90 and held. After 0.2 s of holding, the index becomes 1 and the
                    // climb toward 180 resumes. A full stepped turn takes about 1.8 s.
                    float lAngle = cROTATE_STEP_DEGRESS[pRotateStepIdx];
                    if (pAngle > lAngle)
                    {
                        // Clamped on every held frame, since the line above keeps adding speed.
                        pAngle = lAngle;

                        pRotateStepTime += Time.deltaTime;
                        if (pRotateStepTime >= cROTATE_STEP_IDLE)
                        {
                            pRotateStepTime = 0.0f;

                            pRotateStepIdx = (pRotateStepIdx + 1) % 4;
                            if (pRotateStepIdx == 0)
                            {
                                // After 360 the index wraps to 0, and resetting the angle to 0
                                // restarts the climb from the same pose without a visible jump.
                                pAngle = 0.0f;
                            }
                        }
                    }

                    pMesh.localRotation = Quaternion.Euler(new Vector3(pAngle, 0.0f, 0.0f));
                }
                break;
        }
    }

    void mShadow()
    {
        
    }

    public override void Awake()
    {
        base.Awake();
        pLayerMask = (1 << LayerMask.NameToLayer("Ground"));
    }
    
    void Update()
    {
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
                                pTime -= pDelay;

                                pPrgCtrl = enPrgCtrl.Process;
                            }
                        }
                        break;
                    case enPrgCtrl.Process:
                        {
                            // Process order is step flag, rotation, shadow, then the pass check.
                            mStepActive();

                            mAction();

                            mShadow();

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
                // For example, a hazard on floor 4 is deactivated once the floor reaches 6.
                if (clGameData.pProperties.pFloor > (pFloorNum + 1))
                {
                    pTransform.gameObject.SetActive(false);
                }
            }
        }
    }
}

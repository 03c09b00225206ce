/*
 * Runs a hazard whose mesh hops up from its base and lands again, playing a sound on each landing
 * and scaling its shadow with the hop's speed. mDefaults places it on the ground beside its step
 * and must run first, as it sets pEnabled. Each frame, Update refreshes a latched step flag
 * through mStepActive, then runs the delay, mJump or mFall, and checks the player. If the step is
 * gone at a landing, the hop turns into an endless fall. LateUpdate then hides the shadow and, two
 * floors later, the whole object.
 */
using UnityEngine;

public class clHazard_D : clHazard
{
    enum enPrgCtrl { Null, Delay, Jump, Fall };
    /// <summary>
    /// Lifts the base 0.121 above the ray's hit point.
    /// </summary>
    const float cSURFACE_OFFSET = 0.121f;
    const float cPOSITION_OFFSET = 0.2f;

    /// <summary>
    /// Resting local position of the mesh. A move below its y of 0 counts as a landing.
    /// </summary>
    readonly Vector3 cMESH_DEFAULT_POS = new Vector3(0.0f, 0.0f, 0.0f);

    enPrgCtrl pPrgCtrl;

    float pTime;

    /// <summary>
    /// Starts true, and once the step reports inactive it stays false until mDefaults.
    /// </summary>
    bool pStepActive;

    //-- Salto:
    float cJUMP_GRAVITY = 0.5f;
    /// <summary>
    /// The impulse is the upward distance per frame at launch. Gravity is taken off it per second,
    /// so it drops by 0.5 for each second of play.
    /// </summary>
    float cJUMP_IMPULSE = 0.15f;

    struct stJump
    {
        public float pForce;
        public float pTime;
        public float pPosY;
    }
    stJump pJump;

    public Transform pMesh;
    public Transform pShadow;

    public override void mDefaults(int aType, int aID, Vector3 aPosition, Vector3 aRotation, int aFloorNum, int aSideNum, int aStepNum, float aSpeed, float aDelay, int aBehavior)
    {
        pType = aType;
        pID = aID;

        pFloorNum = aFloorNum;

        pSideNum = aSideNum;

        pStepNum = aStepNum;
        // Running step index; e.g. floor 0, step 9 gives 9.
        pStepCount = (pFloorNum * 11) + pStepNum;

        pDelay = aDelay;

        pTransform.position = aPosition;
        pTransform.rotation = Quaternion.identity;

        pMesh.localPosition = cMESH_DEFAULT_POS;

        pShadow.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        pShadow.gameObject.SetActive(true);

        switch (pSideNum)
        {
            case 0:
                {
                    pTransform.position = new Vector3(pTransform.position.x + cPOSITION_OFFSET, aPosition.y, pTransform.position.z);
                }
                break;
            case 1:
                {
                    pTransform.position = new Vector3(pTransform.position.x, aPosition.y, pTransform.position.z + cPOSITION_OFFSET);
                }
                break;
            case 2:
                {
                    pTransform.position = new Vector3(pTransform.position.x - cPOSITION_OFFSET, aPosition.y, pTransform.position.z);
                }
                break;
            case 3:
                {
                    pTransform.position = new Vector3(pTransform.position.x, aPosition.y, pTransform.position.z - cPOSITION_OFFSET);
                }
                break;
        }

        // A straight-down ray with no offsets. Only its hit height is used.
        mRaycast(-Vector3.up, 10.0f, 0.0f, 0.0f, 0.0f, ref pRaycast);
        pTransform.position = new Vector3(pTransform.position.x, pRaycast.pPoint.y + cSURFACE_OFFSET, pTransform.position.z);

        pTime = 0.0f;

        pPlayerPass = false;

        // The first hop starts from the full impulse with the mesh at rest.
        pJump.pForce = cJUMP_IMPULSE;
        pJump.pTime = 0.0f;
        pJump.pPosY = pMesh.localPosition.y;

        pStepActive = true;

        // A delay of zero or less starts hopping at once.
        pPrgCtrl = pDelay > 0.0f ? enPrgCtrl.Delay : enPrgCtrl.Jump;

        pEnabled = true;
    }

    void mStepActive()
    {
        // Only queried while still true, so a step that becomes active again later is not seen.
        if (pStepActive == true)
        {
            pStepActive = clGameRefs.pEngine.pScript.mGetStepActive(pSideNum, pStepNum);
        }
    }

    void mJump()
    {
        // For example, at 60 frames per second the force falls about 0.0083 per frame from 0.15,
        // reaching 0 after about 18 frames.
        pJump.pForce -= cJUMP_GRAVITY * Time.deltaTime;
        if ((pMesh.localPosition.y + pJump.pForce) < 0.0f)
        {
            if (pStepActive == true)
            {
                // Snaps back to rest instead of going below it, restores the full shadow, and
                // relaunches with sound 19.
                pMesh.localPosition = cMESH_DEFAULT_POS;
                pShadow.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                pJump.pForce = cJUMP_IMPULSE;
                mPlaySound(clGameDefs.cSOUND_HAZARD_D_BOUNCE,0.1f);
            }
            else
            {
                // With the step gone, the mesh carries on below rest and mFall takes over.
                pMesh.localPosition = new Vector3(pMesh.localPosition.x, pMesh.localPosition.y + pJump.pForce, pMesh.localPosition.z);
                pPrgCtrl = enPrgCtrl.Fall;
            }
            // Returning here skips the shadow scaling below on the landing frame.
            return;
        }
        pMesh.localPosition = new Vector3(pMesh.localPosition.x, pMesh.localPosition.y + pJump.pForce, pMesh.localPosition.z);

        // Shadow scale follows the speed, from 1 at launch to near 0 at the top; e.g. a force of
        // 0.075 gives 0.5. The force is negative on the way down, hence the absolute value.
        float lFactor = Mathf.Abs(pJump.pForce / cJUMP_IMPULSE);
        pShadow.localScale = new Vector3(lFactor, lFactor, lFactor);
    }

    void mFall()
    {
        // Keeps accelerating downward with no floor check, until LateUpdate deactivates the
        // object.
        pJump.pForce -= cJUMP_GRAVITY * Time.deltaTime;
        pMesh.localPosition = new Vector3(pMesh.localPosition.x, pMesh.localPosition.y + pJump.pForce, pMesh.localPosition.z);
    }

    public override void Awake()
    {
        base.Awake();
        pLayerMask = (1 << LayerMask.NameToLayer("Ground"));
    }

    void Start()
    {

    }

    void Update()
    {
        if (pEnabled == true)
        {
            if (clGameData.pPaused == false && clGameData.pGame.pRunning == true)
            {
                pTime += Time.deltaTime;

                mStepActive();

                switch (pPrgCtrl)
                {
                    case enPrgCtrl.Delay:
                        {
                            if (pTime >= pDelay)
                            {
                                pTime -= pDelay;

                                pPrgCtrl = enPrgCtrl.Jump;
                            }
                        }
                        break;
                    case enPrgCtrl.Jump:
                        {
                            mJump();
                        }
                        break;
                    case enPrgCtrl.Fall:
                        {
                            mFall();
                        }
                        break;
                }

                // Called every frame, including during the delay and the fall.
                mPlayerPass();
            }
        }
    }

    void LateUpdate()
    {
        if (pEnabled == true)
        {
            if (clGameData.pPaused == false && clGameData.pGame.pRunning == true)
            {
                // Uses the latched flag, so once hidden the shadow stays hidden until mDefaults.
                if (pStepActive == false)
                {
                    pShadow.gameObject.SetActive(false);
                }

                // For example, a hazard on floor 3 is deactivated once the floor reaches 5.
                if (clGameData.pProperties.pFloor > (pFloorNum + 1))
                {
                    pTransform.gameObject.SetActive(false);
                }
            }
        }
    }
}

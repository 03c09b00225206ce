/*
 * Hazard variant A drops straight down onto one step of a tower side, spinning its mesh and, near
 * the ground, growing a floor shadow. mDefaults must run first: it sets the start height 3.5 above
 * the ground found by a downward ray, the spin axis from the side, and the target step position.
 * Update waits out pDelay, then moves, spins, checks for a pass and grows the shadow. The hazard
 * bursts on reaching its step if that step is still active, otherwise it keeps falling and bursts
 * below y 0. LateUpdate hides the shadow once the step is gone and hides the hazard when the play
 * floor moves more than one past it.
 */
using UnityEngine;

public class clHazard_A : clHazard
{
    private enum enPrgCtrl
    {
        Null,
        Delay,
        Process
    }

    //----------

    private const float cMOVE_SPEED = 2.0f;
    private const float cROTATION_SPEED = 400.0f;
    private const float cMOVE_SPEED_MIN = 2.0f;
    private const float cMOVE_SPEED_MAX = 3.0f;

    private const float cSURFACE_OFFSET = 3.5f;

    //----------

    private enPrgCtrl pPrgCtrl;

    private float pTime;

    private float pSpeedMove;
    private float pSpeedRotation;

    private stTargetStep pTargetStep;

    //----------

    public Transform pMesh;
    public Transform pShadow;

    public Transform pShadowFloor;
    public Renderer pShadowRenderer;

    private float pShadowTime;
    private float pShadowDuration;

    private bool pCheckStep;

    //---------- Methods ----------

    public struct stTargetStep
    {
        public bool pEnabled;
        public bool pFound;
        public Vector3 pPosition;
    }

    //----------

    
    public override void mDefaults(int aType, int aID, Vector3 aPosition, Vector3 aRotation, int aFloorNum, int aSideNum, int aStepNum, float aSpeed, float aDelay, int aBehavior)
    {
        pType = aType;
        pID = aID;
        pFloorNum = aFloorNum;
        pSideNum = aSideNum;
        pStepNum = aStepNum;
        // The step count matches the player's scale used in mPlayerPass, e.g. floor 2, step 3
        // gives 25.
        pStepCount = pFloorNum * 11 + pStepNum;
        pDelay = aDelay;

        pTransform.position = aPosition;
        pTransform.rotation = Quaternion.identity;

        pMesh.localRotation = Quaternion.identity;
        pShadow.localRotation = Quaternion.identity;
        pShadow.localScale = new Vector3(0.15f, 0.5f, 0.2f);

        pShadowTime = 0.0f;

        pShadowFloor.localScale = Vector3.zero;
        pShadowRenderer.material.color = new Color(1, 1, 1, 0);
        pShadowFloor.gameObject.SetActive(false);

        // This works out to 0.5 minus aSpeed times 0.125, e.g. aSpeed 2 gives a 0.25 s shadow
        // fade.
        float lDuration = aSpeed * 0.25f / 2.0f;
        float lDelay = lDuration - 0.25f;
        pShadowDuration = 0.25f - lDelay;

        // Sides 0 and 2 spin about z and 1 and 3 about x, and the sign sets the direction. A side
        // outside 0 to 3 leaves the previous pRotation and shadow placement.
        switch (pSideNum)
        {
            case 0:
                pRotation = -Vector3.forward;
                pShadow.localPosition = new Vector3(-0.09f, -0.32f, 0);
                pShadow.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
                break;

            case 1:
                pRotation = -Vector3.left;
                pShadow.localPosition = new Vector3(0, -0.32f, -0.09f);
                break;

            case 2:
                pRotation = Vector3.forward;
                pShadow.localPosition = new Vector3(0.09f, -0.32f, 0);
                pShadow.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
                break;

            case 3:
                pRotation = Vector3.left;
                pShadow.localPosition = new Vector3(0, -0.32f, 0.09f);
                break;
        }

        // pRaycast.pPoint is also the ground point that Update uses later to place the floor
        // shadow.
        mRaycast(-Vector3.up, 10.0f, 0.0f, 0.0f, 0.0f, ref pRaycast);
        pTransform.position = new Vector3(pTransform.position.x, pRaycast.pPoint.y + cSURFACE_OFFSET, pTransform.position.z);

        pTime = 0.0f;
        pPlayerPass = false;
        pAngle = 0.0f;
        
        pSpeedMove = aSpeed;
        // Spin speed tracks fall speed, e.g. speed 2 gives 400 degrees per second.
        pSpeedRotation = pSpeedMove * cROTATION_SPEED / 2.0f;

        pCheckStep = true;

        mFindTargetStep();

        // With no delay the hazard starts falling on its first frame.
        pPrgCtrl = pDelay > 0.0f ? enPrgCtrl.Delay : enPrgCtrl.Process;
        pEnabled = true;
    }

    //----------

    public override void mHit()
    {
        // Stops Update and LateUpdate from doing any more work without hiding the object.
        pEnabled = false;
    }

    //----------

    private void mFindTargetStep()
    {
        pTargetStep.pPosition = clGameRefs.pEngine.pScript.mGetStepPosition(pSideNum, pStepNum);
        pTargetStep.pEnabled = true;
    }

    //----------

    private void mShadowFloor()
    {
        pShadowTime += Time.deltaTime;
        // Lerp clamps, so after the duration the shadow stays at scale 1.2 and full alpha. Halfway
        // through it is at 0.6 and alpha 0.5.
        float lFactor = pShadowTime / pShadowDuration;
        float scale = Mathf.Lerp(0, 1.2f, lFactor);

        pShadowFloor.localScale = new Vector3(scale, scale, scale);

        Color lColor = pShadowRenderer.material.color;
        lColor.a = Mathf.Lerp(0, 1, lFactor);
        pShadowRenderer.material.color = lColor;
    }

    //----------

    private void mExplode()
    {
        // Points are awarded only if the player has not already passed this hazard.
        mScoreDie();
        mFireParticle("Hazard_A_Explode", pTransform.position, false);

        if (clGameData.pGame.pMode == clGameData.enGameMode.Normal)
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HAZARD_A_EXPLODE);
        }

        // The object is deactivated but pEnabled is left true, so reuse depends on mDefaults.
        pTransform.gameObject.SetActive(false);
    }

    //----------

    private void mMove()
    {
        float lAmount = -(pSpeedMove * Time.deltaTime);
        
        float lPosY = pTransform.position.y + lAmount;
        pTransform.position = new Vector3(pTransform.position.x, lPosY, pTransform.position.z);

        // Reaching the step's height bursts the hazard only if the step is still active. Otherwise
        // the target is dropped so this check stops and the hazard falls to y 0.
        if (pTargetStep.pEnabled && lPosY <= pTargetStep.pPosition.y)
        {
            bool lStepActive = clGameRefs.pEngine.pScript.mGetStepActive(pSideNum, pStepNum);

            if (lStepActive)
            {
                mExplode();
            }
            else
            {
                pTargetStep.pEnabled = false;
            }
        }

        if (lPosY < 0.0f)
        {
            mExplode();
        }
    }
    
    //----------

    private void mRotate()
    {
        float lAmount = pSpeedRotation * Time.deltaTime;

        // Only one axis of pRotation is non-zero for sides 0 to 3, so one branch runs and sets the
        // mesh about that axis.
        if (pRotation.z != 0)
        {
            pAngle += pRotation.z < 0 ? -lAmount : lAmount;
            pMesh.localRotation = Quaternion.Euler(new Vector3(0, 0, pAngle));
        }
        
        if (pRotation.x != 0)
        {
            pAngle += pRotation.x < 0 ? -lAmount : lAmount;
            pMesh.localRotation = Quaternion.Euler(new Vector3(pAngle, 0, 0));
        }
    }
    
    //---------- Unity Methods ----------

    public override void Awake()
    {
        base.Awake();

        // Raycasts from this hazard see only colliders on the Ground layer.
        pLayerMask = 1 << LayerMask.NameToLayer("Ground");
    }

    //----------

    private void Start()
    {
    }

    //----------

    private void Update()
    {
        if (pEnabled && !clGameData.pPaused && clGameData.pGame.pRunning)
        {
            pTime += Time.deltaTime;

            switch (pPrgCtrl)
            {
                case enPrgCtrl.Delay:
                    if (pTime >= pDelay)
                    {
                        // The extra time past the delay carries into the fall, so no frame's
                        // movement is lost.
                        pTime = pTime - pDelay;
                        pPrgCtrl = enPrgCtrl.Process;
                    }
                    break;

                case enPrgCtrl.Process:

                    mMove();
                    mRotate();
                    mPlayerPass();

                    if (pCheckStep)
                    {
                        // The floor shadow shows only within 1.2 units above the ground point,
                        // placed 0.01 above it so it sits on the surface.
                        if (pRaycast.pPoint.y + 1.2f > pTransform.position.y)
                        {
                            pShadowFloor.gameObject.SetActive(true);
                            pShadowFloor.transform.position = new Vector3(pTransform.position.x, pRaycast.pPoint.y + 0.01f, pTransform.position.z);
                            mShadowFloor();
                        }
                    }

                    break;
            }
        }
    }

    //----------

    private void LateUpdate()
    {
        if (pEnabled && !clGameData.pPaused && clGameData.pGame.pRunning)
        {
            if(pCheckStep)
            {
                bool lStepActive = clGameRefs.pEngine.pScript.mGetStepActive(pSideNum, pStepNum);

                if (!lStepActive)
                {
                    // pCheckStep is set back only by mDefaults, so once the step is gone the
                    // shadow stays off for this drop.
                    pCheckStep = false;
                    pShadowFloor.gameObject.SetActive(false);
                }
            }

            // The hazard is hidden once play is two floors above it, e.g. a hazard on floor 2
            // disappears when pFloor reaches 4.
            if (clGameData.pProperties.pFloor > pFloorNum + 1)
            {
                pTransform.gameObject.SetActive(false);
            }
        }
    }
}

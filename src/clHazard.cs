/*
 * Base class for falling hazards that holds the spawn floor, side and step, a ground-only raycast
 * helper, one-time scoring and sound whose volume drops with distance. Subclasses set pLayerMask
 * and the step fields. They then call mPlayerPass each frame and mScoreDie on burst, and
 * pPlayerPass makes sure only the first of these awards points.
 */
using UnityEngine;

public class clHazard : clMonoBase
{
    protected Vector3 pPosition;
    protected Vector3 pRotation;
    protected float pAngle;
    protected stRayResult pRaycast;
    protected int pLayerMask;
    protected float pSpeed;
    protected float pDelay;

    protected int pFloorNum;
    protected int pSideNum;
    protected int pStepNum;
    protected int pStepCount;

    /// <summary>
    /// Set by whichever of mScoreDie or mPlayerPass scores first; the subclass clears it on
    /// respawn.
    /// </summary>
    protected bool pPlayerPass;

    protected struct stRayResult
    {
        public bool pHit;
        public float pDistance;
        public Vector3 pPoint;
        public Transform pTransform;
        public Vector3 pNormal;
    }
    
    //----------

    public virtual void mHit()
    {

    }

    /// <summary>
    /// Casts from the object's position moved by the offsets and hits only layers in pLayerMask. On
    /// a miss only pHit and pDistance are cleared, so the point, transform and normal keep what an
    /// earlier call stored.
    /// </summary>
    protected void mRaycast(Vector3 aDirection, float aDistance, float aOffsetX, float aOffsetY, float aOffsetZ, ref stRayResult aRayResult)
    {
        Vector3 lOrigin = new Vector3(pTransform.position.x + aOffsetX, pTransform.position.y + aOffsetY, pTransform.position.z + aOffsetZ);
        Ray lRay = new Ray(lOrigin, aDirection);
        RaycastHit lRaycast = new RaycastHit();

        if (Physics.Raycast(lRay, out lRaycast, aDistance, pLayerMask))
        {
            aRayResult.pHit = true;
            aRayResult.pDistance = lRaycast.distance;
            aRayResult.pPoint = lRaycast.point;
            aRayResult.pTransform = lRaycast.transform;
            aRayResult.pNormal = lRaycast.normal;
        }
        else
        {
            aRayResult.pHit = false;
            aRayResult.pDistance = 0.0f;
        }
    }

    protected void mScoreDie()
    {
        if (!pPlayerPass)
        {
            clGameRefs.pGameManager.mEventPlayerPoints();
            pPlayerPass = true;
        }
    }

    protected void mPlayerPass()
    {
        // The player must be at least two steps above, e.g. a hazard at step count 24 is passed
        // when the player reaches 26.
        if (!pPlayerPass && clGameData.pPlayer.pStepCount > pStepCount+1)
        {
            pPlayerPass = true;
            clGameRefs.pGameManager.mEventPlayerPoints();
            clMissionSystem.NotifyMissionEvent(clMissionDefs.enEvent.GamePass, pID, null);
        }
    }

    protected void mPlaySound(int aID, float aPlayThreshold)
    {
        float lAmount = 100.0f;

        if (pStepCount != clGameData.pPlayer.pStepCount)
        {            
            float lDistance = Mathf.Abs(pStepCount - clGameData.pPlayer.pStepCount);
                        
            if (lDistance > 10.0f)
            {
                return;
            }            

            // Volume drops by 10 per step of distance: 3 steps gives 70, 8 gives 20, and 9 or more
            // falls below 20 and plays nothing.
            if (lDistance > 0.0f)
            {
                lAmount = 100.0f - (lDistance * 10.0f);
            }

            if (lAmount < 20.0f)
            {
                return;
            }
        }

        clGameRefs.pSoundManager.mPlaySound(aID, false, 0.0f, lAmount, true, aPlayThreshold);
    }

    /// <summary>
    /// The result takes the sign of n: mMod(-1, 4) gives -1 % 4 = -1, the signs differ, so 4 is
    /// added for 3; mMod(-4, 4) gives 0.
    /// </summary>
    protected int mMod(int a, int n) 
    {
        int lResult = a % n;

        if ((lResult > 0 && n < 0) || (lResult < 0 && n > 0))
        {
            lResult += n;
        }
        	
        return lResult;
    }
}

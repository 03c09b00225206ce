/*
 * Runs a hazard that, after an optional delay, repeatedly lifts a fixed set of mesh vertices from
 * height 0 to 0.2 and lowers them again. Its box collider is switched on only during part of that
 * motion. mDefaults must run first: it places the object on the ground beside its step, flattens
 * the mesh and sets pEnabled. Update counts down the delay, then drives the Null, Grow, Idle,
 * Shrink cycle in mAction and the player check. LateUpdate deactivates the whole object as soon as
 * its step is no longer active.
 */
using UnityEngine;

public class clHazard_C : clHazard
{
    enum enActionCtrl { Null, Grow, Idle, Shrink };
    enum enPrgCtrl { Null, Delay, Process };

    /// <summary>
    /// Height the listed vertices reach at the top of the rise.
    /// </summary>
    float cPOSY_GROW = 0.2f;
    const float cPOSY_DEFAULT = 0.0f;
    const float cPOSITION_OFFSET = 0.2f;
    const float cSURFACE_OFFSET = 0.001f;

    /// <summary>
    /// Phase lengths in seconds are 0.4 rest, 0.1 rise, 0.2 hold and 0.1 lower, about 0.8 seconds
    /// per cycle.
    /// </summary>
    float cDURATION_NULL = 0.4f;
    float cDURATION_IDLE = 0.2f;
    float cDURATION_ACTION = 0.1f;

    //-- vertexes do ponto em movimento:
    int[] cPOINT_VERTICES =
    {
        5, 8, 11, 14,
        21, 24, 27, 30,
        33, 36, 39, 42,
    };

    enPrgCtrl pPrgCtrl;

    //-- animação:
    struct stAction
    {
        public enActionCtrl pCtrl;
        public float pTime;
        public float pPosY;
    }
    stAction pAction;

    float pTime;

    public MeshFilter pMesh;
    public BoxCollider pCollider;

    public override void mDefaults(int aType, int aID, Vector3 aPosition, Vector3 aRotation, int aFloorNum, int aSideNum, int aStepNum, float aSpeed, float aDelay, int aBehavior)
    {
        pType = aType;
        pID = aID;

        pFloorNum = aFloorNum;

        pSideNum = aSideNum;
        
        pStepNum = aStepNum;
        // Running step index; e.g. floor 1, step 7 gives 1*11+7 = 18.
        pStepCount = (pFloorNum * 11) + pStepNum;

        pSpeed = aSpeed;

        pDelay = aDelay;

        pTransform.position = aPosition;
        pTransform.rotation = Quaternion.identity;

        // Sides 0 and 2 shift 0.2 along x and sides 1 and 3 along z, with sides 1 and 3 also
        // turned 90 degrees about y.
        switch (pSideNum)
        {
            case 0:
                {
                    pTransform.position = new Vector3(pTransform.position.x + cPOSITION_OFFSET, aPosition.y, pTransform.position.z);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                }
                break;
            case 1:
                {
                    pTransform.position = new Vector3(pTransform.position.x, aPosition.y, pTransform.position.z + cPOSITION_OFFSET);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 90.0f, 0.0f));
                }
                break;
            case 2:
                {
                    pTransform.position = new Vector3(pTransform.position.x - cPOSITION_OFFSET, aPosition.y, pTransform.position.z);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                }
                break;
            case 3:
                {
                    pTransform.position = new Vector3(pTransform.position.x, aPosition.y, pTransform.position.z - cPOSITION_OFFSET);
                    pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 90.0f, 0.0f));
                }
                break;
        }

        // A straight-down ray with no offsets. Only its hit height is used, lifted 0.001 so the
        // flat mesh sits just above the surface it hit.
        mRaycast(-Vector3.up, 10.0f, 0.0f, 0.0f, 0.0f, ref pRaycast);
        pTransform.position = new Vector3(pTransform.position.x, pRaycast.pPoint.y + cSURFACE_OFFSET, pTransform.position.z);

        pTime = 0.0f;

        pPlayerPass = false;
        
        pAction.pCtrl = enActionCtrl.Null;
        pAction.pTime = 0.0f;
        pAction.pPosY = 0.0f;

        // Flattening here undoes any rise left over from an earlier cycle and switches the
        // collider off before the first cycle.
        mResetMesh();
        pPrgCtrl = pDelay > 0.0f ? enPrgCtrl.Delay : enPrgCtrl.Process;

        pEnabled = true;
    }

    void mResetMesh()
    {
        // Every vertex, not only the lifted ones, goes to height 0. Mesh.vertices returns a copy,
        // so the array is edited and assigned back. Reading MeshFilter.mesh gives this object its
        // own mesh instance, so other objects sharing the asset are left unchanged.
        Vector3[] lVertices = pMesh.mesh.vertices;
        for(int i = 0; i < lVertices.Length; i++)
        {
            lVertices[i].y = cPOSY_DEFAULT;
        }
        pMesh.mesh.vertices = lVertices;
        // Bounds are recomputed so they match the flattened shape.
        pMesh.mesh.RecalculateBounds();

        // With the mesh flat, the collider is kept off.
        pCollider.enabled = false;
    }

    public void mAction()
    {
        pAction.pTime += Time.deltaTime;
        switch (pAction.pCtrl)
        {
            case enActionCtrl.Null:
                {
                    if (pAction.pTime >= cDURATION_NULL)
                    {
                        pAction.pTime = 0.0f;
                        pAction.pCtrl = enActionCtrl.Grow;

                        // Sound 21 plays as the rise begins, with the rise length as the second
                        // argument.
                        mPlaySound(clGameDefs.cSOUND_HAZARD_C_SPIKE, cDURATION_ACTION);
                    }
                }
                break;
            case enActionCtrl.Grow:
                {
                    // For example, 0.05 s into the rise the factor is 0.5 and the vertices sit at
                    // 0.1. SmoothStep clamps past 1, so the last frame reaches exactly 0.2.
                    float lFactor = pAction.pTime / cDURATION_ACTION;

                    pAction.pPosY = Mathf.SmoothStep(cPOSY_DEFAULT, cPOSY_GROW, lFactor);

                    Vector3[] lVertices = pMesh.mesh.vertices;
                    // Only the indices in cPOINT_VERTICES move. The rest of the mesh keeps height
                    // 0 from mResetMesh.
                    foreach(int iVertex in cPOINT_VERTICES)
                    {
                        lVertices[iVertex].y = pAction.pPosY;
                    }
                    pMesh.mesh.vertices = lVertices;
                    pMesh.mesh.RecalculateBounds();

                    // The collider comes on halfway up, 0.05 seconds into the rise, and stays on
                    // through the hold.
                    if (lFactor >= 0.5f && pCollider.enabled == false)
                    {
                        pCollider.enabled = true;
                    }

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

                    pAction.pPosY = Mathf.SmoothStep(cPOSY_GROW, cPOSY_DEFAULT, lFactor);

                    Vector3[] lVertices = pMesh.mesh.vertices;
                    foreach (int iVertex in cPOINT_VERTICES)
                    {
                        lVertices[iVertex].y = pAction.pPosY;
                    }
                    pMesh.mesh.vertices = lVertices;
                    pMesh.mesh.RecalculateBounds();

                    // Halfway down, as halfway up on the rise, the collider is switched off.
                    if(lFactor >= 0.5f && pCollider.enabled == true)
                    {
                        pCollider.enabled = false;
                    }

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
        if (pEnabled == true)
        {
            // Nothing runs before mDefaults enables the hazard, and timing freezes while paused or
            // when the game is not running.
            if (clGameData.pPaused == false && clGameData.pGame.pRunning == true)
            {
                pTime += Time.deltaTime;
                switch (pPrgCtrl)
                {
                    case enPrgCtrl.Delay:
                        {
                            if (pTime >= pDelay)
                            {
                                // Keeps the overshoot past the delay, so Process starts with the
                                // leftover time.
                                pTime -= pDelay;
                                pPrgCtrl = enPrgCtrl.Process;
                            }
                        }
                        break;
                    case enPrgCtrl.Process:
                        {
                            // The pass check only runs once Process has started.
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
                // Checked every frame. An inactive step deactivates the whole object, which stops
                // its updates. There is no floor-based hiding here.
                bool lStepActive = clGameRefs.pEngine.pScript.mGetStepActive(pSideNum, pStepNum);
                if (lStepActive == false)
                {
                    pTransform.gameObject.SetActive(false);
                }
            }
        }
    }
}

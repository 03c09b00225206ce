/*
 * Moves one shadow quad around the square path of the tower and bends its eight-vertex mesh over
 * the step edges it meets. In each enabled frame, Update first advances the position along one
 * axis. It then casts a down ray and a forward ray against the Ground layer for the side the
 * player is on. Three passes share those ray results and the same vertex array: a flat reset when
 * only the floor is hit, a fold against a riser when the forward ray hits, and a height snap. The
 * walk and the rotation share pDirection, pMovement and pTime, which Start seeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class clShadow : MonoBehaviour
{
	/// <summary>
	/// Height of one step. It is also the sideways shift applied when the shadow snaps onto a new
	/// step, and the cut-off between the near and middle fold bands.
	/// </summary>
	private const float cSTEP_HEIGHT = 0.1f;
	/// <summary>
	/// Small lift and backward shift added to every written vertex, so the shadow sits just above
	/// the surface it lies on.
	/// </summary>
	private const float cSURFACE_OFFSET = 0.001f;
	/// <summary>
	/// Height of the forward ray's origin above the shadow; the far fold band also reuses it as the
	/// depth of rows 4 and 5.
	/// </summary>
	private const float cPLAYER_OFFSET = 0.05f;
	/// <summary>
	/// Down rays start this far above the shadow, so a hit distance below this value means the
	/// ground there is higher than the shadow's current y.
	/// </summary>
	private const float cRAYCAST_DOWN_OFFSET_Y = 5f;
	/// <summary>
	/// Half the side length of the square path; each leg runs from minus this value to plus it, or
	/// back.
	/// </summary>
	private const float cDISTANCE_SIDE = 1.8f;
	private const int cAXIS_Z = 0;
	private const int cAXIS_X = 1;

	private Transform pTransform;
	private bool pEnabled;
	/// <summary>
	/// One-bit mask for the Ground layer; both rays ignore every other layer.
	/// </summary>
	private int pLayerMask;
	private stRays pRays;
	/// <summary>
	/// Working copy of the mesh vertices, reloaded from the mesh at the start of every enabled
	/// frame.
	/// </summary>
	private Vector3[] pVertices;
	private stMovement pMovement;
	private enDirection pDirection;
	private float pAngle;
	private float pTime;
	/// <summary>
	/// Set on the first frame without a forward hit, whether or not the flat layout was applied,
	/// and cleared when the forward ray hits again. The flat reset and position snap therefore
	/// happen once per gap, not every frame.
	/// </summary>
	private bool pResetVertices;
	/// <summary>
	/// Must reference the shadow's mesh. Unity's mesh accessor gives this object its own mesh
	/// instance, so vertex edits here leave the shared asset alone.
	/// </summary>
	public MeshFilter pMeshFilter;
	private bool pRayNoHit;

	/// <summary>
	/// Start corner where the first leg, along +z, begins, just below zero height.
	/// </summary>
	private readonly Vector3 cPOSITION_DEFAULT = new Vector3(1.8f, -0.05f, -1.8f);

	private readonly int[] cVERTICES_A = new int[2] { 0, 2 };
	private readonly int[] cVERTICES_B = new int[2] { 3, 1 };
	private readonly int[] cVERTICES_C = new int[2] { 5, 4 };
	private readonly int[] cVERTICES_D = new int[2] { 7, 6 };

	/// <summary>
	/// Flat layout: four rows across local z (0.15, 0.05, -0.05, -0.15), each row a pair at x
	/// ±0.15. The pairs are 0/2, 3/1, 5/4 and 7/6.
	/// </summary>
	private readonly Vector3[] cVERTICES_DEFAULT_VALUES = new Vector3[8]
	{
		new Vector3( 0.15f, 0f,  0.15f), //0
		new Vector3(-0.15f, 0f,  0.05f), //1
		new Vector3(-0.15f, 0f,  0.15f), //2
		new Vector3( 0.15f, 0f,  0.05f), //3
		new Vector3(-0.15f, 0f, -0.05f), //4
		new Vector3( 0.15f, 0f, -0.05f), //5
		new Vector3(-0.15f, 0f, -0.15f), //6
		new Vector3( 0.15f, 0f, -0.15f)  //7
	};

    /// <summary>
    /// Each leg is read as the axis, then the sign of its start and end. enNull lies outside the
    /// cycle, and mGetDirection leaves it unchanged.
    /// </summary>
    public enum enDirection
    {
        enNull, enZNP, enXPN, enZPN, enXNP
    }

    public struct stRayResult
    {
        public bool pHit;
        public float pDistance;
        public Vector3 pPoint;
        public Transform pTransform;
        public Vector3 pNormal;
    }

    /// <summary>
    /// mRaycastSide writes only pDown and pFront.
    /// </summary>
    public struct stRays
    {
        public stRayResult pDown;
        public stRayResult pBack;
        public stRayResult pFront;
    }

    private struct stMovement
    {
        public int pAxis;
        public float pSource;
        public float pTarget;

        public stMovement(int aAxis, float aSource, float aTarget)
        {
            pAxis = aAxis;
            pSource = aSource;
            pTarget = aTarget;
        }
    }

    /// <summary>
    /// Casts from the shadow's world position plus the given offsets and writes the hit into the
    /// caller's result. On a miss only pHit and pDistance are cleared, so pPoint, pTransform and
    /// pNormal keep the previous hit's values.
    /// </summary>
    private void mRaycast(Vector3 aDirection, float aDistance, float aOffsetX, float aOffsetY, float aOffsetZ, ref stRayResult aRayResult)
	{
		Vector3 LOrigin = new Vector3(pTransform.position.x + aOffsetX, pTransform.position.y + aOffsetY, pTransform.position.z + aOffsetZ);
		Ray LRay = new Ray(LOrigin, aDirection);
		RaycastHit LHit = new RaycastHit();

        if (Physics.Raycast(LRay, out LHit, aDistance, pLayerMask))
        {
            aRayResult.pHit = true;
            aRayResult.pDistance = LHit.distance;
            aRayResult.pPoint = LHit.point;
            aRayResult.pTransform = LHit.transform;
            aRayResult.pNormal = LHit.normal;
        }
        else
        {
            aRayResult.pHit = false;
            aRayResult.pDistance = 0f;
        }
    }

    /// <summary>
    /// For each side, the down ray starts 0.15 to one side and 5 above the shadow and reaches 10
    /// down. The front ray starts 0.25 back along one horizontal axis and reaches 0.4 forward along
    /// it. A pSideNum outside 0 to 3 casts nothing, and both results keep their old values.
    /// </summary>
    private void mRaycastSide()
    {
        switch (clGameData.pPlayer.pSideNum)
        {
            case 0:
                mRaycast(-Vector3.up, 10f, 0f, cRAYCAST_DOWN_OFFSET_Y, -0.15f, ref pRays.pDown);
                mRaycast(Vector3.forward, 0.4f, 0f, cPLAYER_OFFSET, -0.25f, ref pRays.pFront);
                break;

            case 1:
                mRaycast(-Vector3.up, 10f, 0.15f, cRAYCAST_DOWN_OFFSET_Y, 0f, ref pRays.pDown);
                mRaycast(-Vector3.right, 0.4f, 0.25f, cPLAYER_OFFSET, 0f, ref pRays.pFront);
                break;

            case 2:
                mRaycast(-Vector3.up, 10f, 0f, cRAYCAST_DOWN_OFFSET_Y, 0.15f, ref pRays.pDown);
                mRaycast(-Vector3.forward, 0.4f, 0f, cPLAYER_OFFSET, 0.25f, ref pRays.pFront);
                break;

            case 3:
                mRaycast(-Vector3.up, 10f, -0.15f, cRAYCAST_DOWN_OFFSET_Y, 0f, ref pRays.pDown);
                mRaycast(Vector3.right, 0.4f, -0.25f, cPLAYER_OFFSET, 0f, ref pRays.pFront);
                break;
        }
    }

    private void mResetVertices(float aOffsetX, float aOffsetZ)
	{
		// Without a floor hit there is nothing to rest on, so the mesh and position stay as they
		// are.
		if (pRays.pDown.pHit == false) return;

		if (pRays.pFront.pHit == true)
		{
			pResetVertices = false;
		}

		if (pRays.pFront.pHit == false)
		{
			if (pResetVertices == false)
        	{
				// Example: shadow at y 0 and floor at y 0.1. The down ray from y 5 hits at
				// distance 4.9, which is below 5, so the mesh goes flat and y becomes 0.1. On side
				// 0, z also drops by 0.1.
				if (pRays.pDown.pDistance < cRAYCAST_DOWN_OFFSET_Y)
				{
					for (int i = 0; i < pVertices.Length; i++)
					{
						pVertices[i] = cVERTICES_DEFAULT_VALUES[i];
						pVertices[i].y += cSURFACE_OFFSET;
                        pVertices[i].z += -cSURFACE_OFFSET;
                    }

					pMeshFilter.mesh.vertices = pVertices;
	                pMeshFilter.mesh.RecalculateBounds();

					pTransform.position = new Vector3(pTransform.position.x + aOffsetX, pRays.pDown.pPoint.y, pTransform.position.z + aOffsetZ);
	            }

		        pResetVertices = true;
			}
		}
    }

    /// <summary>
    /// Folds the mesh against the riser the forward ray hit. The band is chosen by the hit distance
    /// d. A hit never exceeds the 0.4 ray length, so one branch always applies.
    /// </summary>
    private void mProjectionSide()
	{
		if (pRays.pFront.pHit == false) return;

        // Near band, d < 0.1. With L = 0.1 - d, rows 6/7 and 4/5 stand up as a vertical strip at z
        // = -0.15 - L, running from height L to the step top; rows 0 to 3 keep their current
        // values. Example d = 0.04: L = 0.06, rows 6/7 at y 0.061, rows 4/5 at y 0.101, all at z
        // -0.211.
        if (pRays.pFront.pDistance < cSTEP_HEIGHT)
        {
            float LDistance = cSTEP_HEIGHT - pRays.pFront.pDistance;

			pVertices[6].y = LDistance + cSURFACE_OFFSET;
			pVertices[6].z = -0.15f + -LDistance + -cSURFACE_OFFSET;

			pVertices[7].y = LDistance + cSURFACE_OFFSET;
			pVertices[7].z = -0.15f + -LDistance + -cSURFACE_OFFSET;

			pVertices[4].y = cSTEP_HEIGHT + cSURFACE_OFFSET;
			pVertices[4].z = -0.15f + -LDistance + -cSURFACE_OFFSET;

			pVertices[5].y = cSTEP_HEIGHT + cSURFACE_OFFSET;
			pVertices[5].z = -0.15f + -LDistance + -cSURFACE_OFFSET;

			pMeshFilter.mesh.vertices = pVertices;
            pMeshFilter.mesh.RecalculateBounds();
            return;
        }

        // Middle band, 0.1 <= d < 0.3, where L = 0.4 - d runs from 0.3 down to 0.1. Rows 4/5
        // (bottom) and 1/3 (top) meet at z = 0.15 - L to form the riser, row 6/7 stays flat
        // behind, and row 0/2 lies on the upper step. Example d = 0.2: L = 0.2, riser at z -0.051.
        if (pRays.pFront.pDistance < 0.3f)
        {
            float LDistance = 0.4f - pRays.pFront.pDistance;

			pVertices[6].y = cSURFACE_OFFSET;
			pVertices[6].z = -0.15f + -cSURFACE_OFFSET;

			pVertices[7].y = cSURFACE_OFFSET;
			pVertices[7].z = -0.15f + -cSURFACE_OFFSET;

			pVertices[4].y = cSURFACE_OFFSET; 
			pVertices[4].z = 0.15f + -LDistance + -cSURFACE_OFFSET;

			pVertices[5].y = cSURFACE_OFFSET;
			pVertices[5].z = 0.15f + -LDistance + -cSURFACE_OFFSET;


			pVertices[1].y = cSTEP_HEIGHT + cSURFACE_OFFSET;
			pVertices[1].z = 0.15f + -LDistance + -cSURFACE_OFFSET;

			pVertices[3].y = cSTEP_HEIGHT + cSURFACE_OFFSET;
			pVertices[3].z = 0.15f + -LDistance + -cSURFACE_OFFSET;


			pVertices[0].y = cSTEP_HEIGHT + cSURFACE_OFFSET;
			// The bracket cancels L, so this is always 0.15 - 0.1 - 0.001 = 0.049.
			pVertices[0].z = 0.15f + -LDistance + (LDistance - cSTEP_HEIGHT) + -cSURFACE_OFFSET;

			pVertices[2].y = cSTEP_HEIGHT + cSURFACE_OFFSET;
			pVertices[2].z = 0.15f + -LDistance + (LDistance - cSTEP_HEIGHT) + -cSURFACE_OFFSET;

			pMeshFilter.mesh.vertices = pVertices;
            pMeshFilter.mesh.RecalculateBounds();
            return;				
        }

        // Far band, 0.3 <= d < 0.4, where L = 0.4 - d runs from 0.1 down to 0. Rows 6/7 and 4/5
        // lie flat at their default depths. Rows 1/3 move to z = 0.15 - L, and row 0/2 rises there
        // to height L. Example d = 0.35: L = 0.05, strip at z 0.099 from y 0.001 to 0.051.
        if (pRays.pFront.pDistance < 0.4f)
        {
			float LDistance = 0.4f - pRays.pFront.pDistance;

			pVertices[6].y = cSURFACE_OFFSET;
			pVertices[6].z = -0.15f + -cSURFACE_OFFSET;

			pVertices[7].y = cSURFACE_OFFSET;
			pVertices[7].z = -0.15f + -cSURFACE_OFFSET;

			pVertices[4].y = cSURFACE_OFFSET;
			pVertices[4].z = -cPLAYER_OFFSET - cSURFACE_OFFSET;

			pVertices[5].y = cSURFACE_OFFSET;
			pVertices[5].z = -cPLAYER_OFFSET - cSURFACE_OFFSET;

			pVertices[1].y = cSURFACE_OFFSET; 
			pVertices[1].z = 0.15f + -LDistance + -cSURFACE_OFFSET;

			pVertices[3].y = cSURFACE_OFFSET;
			pVertices[3].z = 0.15f + -LDistance + -cSURFACE_OFFSET;


			pVertices[0].y = LDistance + cSURFACE_OFFSET;
			pVertices[0].z = 0.15f + -LDistance + -cSURFACE_OFFSET;

			pVertices[2].y = LDistance + cSURFACE_OFFSET;
			pVertices[2].z = 0.15f + -LDistance + -cSURFACE_OFFSET;
											
			pMeshFilter.mesh.vertices = pVertices;
            pMeshFilter.mesh.RecalculateBounds();
            return;				
        }
    }

    /// <summary>
    /// While only the floor is hit, keeps y on the floor every frame, so the shadow follows height
    /// changes while sliding. While the forward ray hits, y is left unchanged.
    /// </summary>
    private void mHiccupFixPosY()
	{
		if ((pRays.pDown.pHit == true) && (pRays.pFront.pHit == false))
		{
			pTransform.position = new Vector3(pTransform.position.x, pRays.pDown.pPoint.y, pTransform.position.z);
		}
    }

    /// <summary>
    /// Advances one step in the cycle ZNP, XPN, ZPN, XNP and back, then loads that leg's axis and
    /// endpoints. Each leg starts where the last one ended: from (x 1.8, z -1.8), z runs to 1.8,
    /// then x runs from 1.8 to -1.8, and so on around the square.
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
                pMovement.pAxis = cAXIS_Z;
                pMovement.pSource = -cDISTANCE_SIDE;
                pMovement.pTarget = cDISTANCE_SIDE;
                break;

            case enDirection.enXPN:
                pMovement.pAxis = cAXIS_X;
                pMovement.pSource = cDISTANCE_SIDE;
                pMovement.pTarget = -cDISTANCE_SIDE;
                break;

            case enDirection.enZPN:
                pMovement.pAxis = cAXIS_Z;
                pMovement.pSource = cDISTANCE_SIDE;
                pMovement.pTarget = -cDISTANCE_SIDE;
                break;

            case enDirection.enXNP:
                pMovement.pAxis = cAXIS_X;
                pMovement.pSource = -cDISTANCE_SIDE;
                pMovement.pTarget = cDISTANCE_SIDE;
                break;
        }
    }

    /// <summary>
    /// Advances only while the player moves. The fraction is elapsed leg time over pSpeed;
    /// Mathf.Lerp clamps it to 0..1, so the last frame lands exactly on the target and the
    /// overshoot is dropped when pTime resets. Example: pSpeed 2 and pTime 1 give 0.5, which is
    /// position 0. Only the leg's axis is written, so the other coordinate keeps the previous
    /// corner's value.
    /// </summary>
    private void mMove()
    {
        if (clGameData.pPlayer.pMove == true)
        {
            pTime += Time.deltaTime;
            float LPercent = pTime / clGameData.pGame.pSpeed;
            Vector3 LPosition = pTransform.position;

            switch (pMovement.pAxis)
            {
                case cAXIS_X: LPosition.x = Mathf.Lerp(pMovement.pSource, pMovement.pTarget, LPercent); break;
                case cAXIS_Z: LPosition.z = Mathf.Lerp(pMovement.pSource, pMovement.pTarget, LPercent); break;
            }

            pTransform.position = LPosition;

            if (LPercent >= 1f)
            {
                pTime = 0f;

                mGetDirection();
                mRotate();
            }
        }
    }

    /// <summary>
    /// Each leg turns the shadow a further -90 degrees about the vertical. pAngle holds the applied
    /// angle, so the rotation is written only when it changes.
    /// </summary>
    private void mRotate()
    {
        switch (pDirection)
        {
            case enDirection.enZNP:
                if (pAngle != 0f)
                {
                    pAngle = 0f;
                    pTransform.rotation = Quaternion.identity;
                }
                break;

            case enDirection.enXPN:
                if (pAngle != -90f)
                {
                    pAngle = -90f;
                    pTransform.rotation = Quaternion.AngleAxis(-90f, Vector3.up);
                }
                break;

            case enDirection.enZPN:
                if (pAngle != -180f)
                {
                    pAngle = -180f;
                    pTransform.rotation = Quaternion.AngleAxis(-180f, Vector3.up);
                }
                break;

            case enDirection.enXNP:
                if (pAngle != -270f)
                {
                    pAngle = -270f;
                    pTransform.rotation = Quaternion.AngleAxis(-270f, Vector3.up);
                }
                break;
        }
    }

    /// <summary>
    /// Disabling also deactivates the GameObject; enabling only sets the flag, so an inactive
    /// object stays inactive. Start resets the flag to false, so enabling has to come after Start.
    /// </summary>
    public void mEnabled(bool aEnabled)
    {
        pEnabled = aEnabled;

        if (!pEnabled) gameObject.SetActive(false);
    }

    void Awake()
    {
        pTransform = transform;
        pLayerMask = 1 << LayerMask.NameToLayer("Ground");
    }
    
    void Start()
    {
        // First corner, facing the first leg, with no elapsed time; nothing moves until
        // mEnabled(true).
        pTransform.position = cPOSITION_DEFAULT;
        pAngle = 0f;
        pTime = 0f;
        pMovement = new stMovement(cAXIS_Z, -cDISTANCE_SIDE, cDISTANCE_SIDE);
        pDirection = enDirection.enZNP;
        pEnabled = false;
    }
    
    void Update()
    {
        if ((pEnabled == true) && (clGameData.pPaused == false) && (clGameData.pGame.pRunning == true))
        {
            mMove();

            // The fold passes start from last frame's layout. Reset and fold must run after the
            // raycast, since they read the hits it just wrote.
            pVertices = pMeshFilter.mesh.vertices;

            switch (clGameData.pPlayer.pSideNum)
            {
				// Each side passes its own one-step shift: side 0 shifts -z, side 1 +x, side 2 +z,
				// side 3 -x.
				case 0:
					mRaycastSide();
					mResetVertices(0f, -cSTEP_HEIGHT);
					mProjectionSide();
					mHiccupFixPosY();
					break;

				case 1:
					mRaycastSide();
					mResetVertices(cSTEP_HEIGHT, 0f);
					mProjectionSide();
					mHiccupFixPosY();
					break;

				case 2:
					mRaycastSide();
					mResetVertices(0f, cSTEP_HEIGHT);
					mProjectionSide();
					mHiccupFixPosY();
					break;

				case 3:
					mRaycastSide();
					mResetVertices(-cSTEP_HEIGHT, 0f);
					mProjectionSide();
					mHiccupFixPosY();
					break;
			}
		}
	}
}

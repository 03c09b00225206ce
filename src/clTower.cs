/*
 * The column in the middle of the stairway. Once enabled it climbs with the run the way the
 * dispenser and the camera do: 1.1 units (one floor) per side, over pSpeed seconds, only while the
 * player moves, so the column keeps filling the view. Its material is the theme manager's shared
 * tower material, set on the prefab's renderer, so themes need nothing from this class.
 */
using UnityEngine;

public class clTower : MonoBehaviour
{
	private const float cDISTANCE_HEIGHT = 1.1f;

	private Transform pTransform;
	private bool pEnabled;
	/// <summary>
	/// Seconds spent in the current climb of one floor.
	/// </summary>
	private float pTimeMove;
	/// <summary>
	/// Height the current climb started from; it grows by 1.1 for each completed floor.
	/// </summary>
	private float pPosY;

	//----------

	private void mMove()
	{
		pTimeMove += Time.deltaTime;

		// Lerp clamps, so a frame that overshoots the end of the floor lands exactly on it.
		float lTimePct = pTimeMove / clGameData.pGame.pSpeed;
		float lNewPos = Mathf.Lerp(0f, cDISTANCE_HEIGHT, lTimePct);
		pTransform.position = new Vector3(pTransform.position.x, pPosY + lNewPos, pTransform.position.z);

		if (lTimePct >= 1f)
		{
			pTimeMove = 0f;
			pPosY += lNewPos;
		}
	}

	public void mEnabled(bool aEnable)
	{
		pEnabled = aEnable;
	}

	//---------- Unity Methods ----------

	void Awake()
	{
		pTransform = transform;
	}

	void Start()
	{
		pPosY = pTransform.position.y;
	}

	void Update()
	{
		if (pEnabled && !clGameData.pPaused && clGameData.pPlayer.pMove)
		{
			mMove();
		}
	}
}

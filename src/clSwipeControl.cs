using UnityEngine;
using System.Collections.Generic;

// A horizontal carousel of blocks dragged by the first touch. The active block sits at this object's
// origin, the others at blockSpacing steps to its right. When the finger lifts it settles on the nearest
// block. Runs on unscaled time. While a drag has moved more than a few pixels it holds the input lock,
// so the menu buttons (clMenuTouchComponent) do not fire.
public class clSwipeControl : MonoBehaviour
{
	//--
	private const float cLOCK_PIXELS = 10f;
	private const float cSETTLE_TIME = 0.25f;
	//--

	//--
	public List<clSwipeControlBlock> blocks = new List<clSwipeControlBlock>();
	public float blockSpacing = 1f;			// world units between two blocks
	public bool isIdle = true;				// not dragged and not settling
	//--

	//--
	private static clSwipeControl pLockOwner;

	private int pActiveIndex;
	private float pScroll;					// the active block's distance from the origin, in blocks * spacing
	private float pLaidOutScroll;

	private bool pDragging;
	private float pTouchStartX;
	private float pTouchStartWorldX;
	private float pScrollStart;

	private bool pSettling;
	private float pSettleFrom;
	private float pSettleTo;
	private float pSettleElapsed;
	//--


	//--
	public static bool SwipeControlHasInputLock()
	{
		return pLockOwner != null;
	}
	//--


	//--
	public void AppendCustomBlock(GameObject aBlock)
	{
		clSwipeControlBlock lBlock = aBlock.GetComponent<clSwipeControlBlock>();
		lBlock.index = blocks.Count;
		blocks.Add(lBlock);

		aBlock.transform.parent = transform;
		mPlaceBlock(lBlock);
	}
	//--


	//--
	public void SnapToBlockIndex(int aIndex)
	{
		if (aIndex < 0 || aIndex >= blocks.Count)
			return;

		pSettling = false;
		pScroll = aIndex * blockSpacing;
		pActiveIndex = aIndex;
		isIdle = !pDragging;
		mLayout();
	}
	//--


	//--
	public int GetActiveIndex()
	{
		return pActiveIndex;
	}
	//--


	//--
	private void mPlaceBlock(clSwipeControlBlock aBlock)
	{
		aBlock.transform.localPosition = new Vector3(aBlock.index * blockSpacing - pScroll, 0f, 0f);
	}
	//--


	//--
	private void mLayout()
	{
		for (int i = 0; i < blocks.Count; i++)
		{
			mPlaceBlock(blocks[i]);
		}
		pLaidOutScroll = pScroll;
	}
	//--


	//--
	private float mScreenToWorldX(Vector2 aScreenPos)
	{
		return clMenuManager.GetInstance().pMenuCameraObject.ScreenToWorldPoint(aScreenPos).x;
	}
	//--


	//--
	private void mRelease()
	{
		pDragging = false;

		pSettleFrom = pScroll;
		pSettleTo = pActiveIndex * blockSpacing;
		pSettleElapsed = 0f;
		pSettling = (pSettleFrom != pSettleTo);
	}
	//--


	//--
	void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch lTouch = Input.GetTouch(0);

			if (lTouch.phase == TouchPhase.Began)
			{
				pDragging = true;
				pSettling = false;
				pTouchStartX = lTouch.position.x;
				pTouchStartWorldX = mScreenToWorldX(lTouch.position);
				pScrollStart = pScroll;
			}
			else if (pDragging == true)
			{
				if (Mathf.Abs(lTouch.position.x - pTouchStartX) > cLOCK_PIXELS)
				{
					pLockOwner = this;
				}

				float lMax = (blocks.Count - 1) * blockSpacing;
				pScroll = Mathf.Clamp(pScrollStart - (mScreenToWorldX(lTouch.position) - pTouchStartWorldX), -0.5f * blockSpacing, lMax + 0.5f * blockSpacing);

				if (lTouch.phase == TouchPhase.Ended)
				{
					mRelease();
				}
			}
		}
		else
		{
			if (pDragging == true)
			{
				mRelease();
			}

			// the lock outlives the drag by one frame, so the lifted finger presses no button
			if (pLockOwner == this)
			{
				pLockOwner = null;
			}
		}

		if (pSettling == true)
		{
			pSettleElapsed += Time.unscaledDeltaTime;
			pScroll = Mathf.SmoothStep(pSettleFrom, pSettleTo, pSettleElapsed / cSETTLE_TIME);

			if (pSettleElapsed >= cSETTLE_TIME)
			{
				pScroll = pSettleTo;
				pSettling = false;
			}
		}

		if (blocks.Count > 0)
		{
			pActiveIndex = Mathf.Clamp(Mathf.RoundToInt(pScroll / blockSpacing), 0, blocks.Count - 1);
		}

		if (pScroll != pLaidOutScroll)
		{
			mLayout();
		}

		isIdle = !pDragging && !pSettling;
	}
	//--
}

/*
 * An in-game button (the HUD's pause button). Its owner calls mInput once a frame; mInput reads
 * the first touch and tests it against the button's own 2D collider, seen through pCamera (the
 * HUD's camera; Camera.main when unset). A press that starts over the button raises
 * mOnEvent(Down) once, and releasing that same press raises mOnEvent(Up) once.
 */
using UnityEngine;

public class clButton : MonoBehaviour
{
	public enum enControlState { Null, Down, Up }

	public delegate void dlgOnEvent(enControlState aState);
	public event dlgOnEvent mOnEvent;

	public Camera pCamera;

	private Collider2D pCollider;
	/// <summary>
	/// Set while a press that began over the button is still held.
	/// </summary>
	private bool pPressed;

	//----------

	private bool mIsOver(Vector2 aScreenPos)
	{
		Camera lCamera = (pCamera != null) ? pCamera : Camera.main;
		Vector3 lPoint = lCamera.ScreenToWorldPoint(aScreenPos);
		return Physics2D.OverlapPoint(new Vector2(lPoint.x, lPoint.y)) == pCollider;
	}

	private void mRaise(enControlState aState)
	{
		if (mOnEvent != null)
		{
			mOnEvent(aState);
		}
	}

	public void mInput()
	{
		if (Input.touchCount == 0)
		{
			pPressed = false;
			return;
		}

		Touch lTouch = Input.GetTouch(0);
		if (lTouch.phase == TouchPhase.Began && mIsOver(lTouch.position))
		{
			pPressed = true;
			mRaise(enControlState.Down);
		}
		else if (lTouch.phase == TouchPhase.Ended && pPressed)
		{
			pPressed = false;
			mRaise(enControlState.Up);
		}
	}

	//---------- Unity Methods ----------

	void Awake()
	{
		pCollider = GetComponent<Collider2D>();
	}
}

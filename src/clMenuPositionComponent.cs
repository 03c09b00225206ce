using UnityEngine;

// Springs a menu pivot between its hidden and showing local positions.
// Runs on unscaled time: the pause menu must move while Time.timeScale is 0.
public class clMenuPositionComponent : MonoBehaviour
{
	//--
	private const float cSPRING_TIME = 0.5f;
	private const float cOVERSHOOT = 1.70158f;
	//--

	//--
	public Vector3 showingPosition;
	public Vector3 hiddenPosition;
	//--

	//--
	private bool pMoving;
	private bool pStarted;
	private float pDelay;
	private float pElapsed;
	private Vector3 pFrom;
	private Vector3 pTarget;
	//--


	//--
	void Awake()
	{
		transform.localPosition = hiddenPosition;
	}
	//--


	//--
	public void SpringToShowingPosition(float aDelay = 0f)
	{
		mSpringTo(showingPosition, aDelay);
	}
	//--


	//--
	public void SpringToHiddenPosition(float aDelay = 0f)
	{
		mSpringTo(hiddenPosition, aDelay);
	}
	//--


	//--
	public void SnapToShowingPosition()
	{
		pMoving = false;
		transform.localPosition = showingPosition;
	}
	//--


	//--
	// false from a SpringTo call (its delay included) until the target is reached
	public bool IsIdle()
	{
		return !pMoving;
	}
	//--


	//--
	private void mSpringTo(Vector3 aTarget, float aDelay)
	{
		pTarget = aTarget;
		pDelay = aDelay;
		pElapsed = 0f;
		pStarted = false;
		pMoving = true;
	}
	//--


	//--
	// ease out with a small overshoot past the target
	private float mSpring(float aT)
	{
		float lT = aT - 1f;
		return 1f + (cOVERSHOOT + 1f) * lT * lT * lT + cOVERSHOOT * lT * lT;
	}
	//--


	//--
	void Update()
	{
		if (pMoving == false)
			return;

		pElapsed += Time.unscaledDeltaTime;

		if (pElapsed < pDelay)
			return;

		if (pStarted == false)
		{
			pStarted = true;
			pFrom = transform.localPosition;
		}

		float lT = Mathf.Clamp01((pElapsed - pDelay) / cSPRING_TIME);

		if (lT >= 1f)
		{
			transform.localPosition = pTarget;
			pMoving = false;
		}
		else
		{
			transform.localPosition = pFrom + (pTarget - pFrom) * mSpring(lT);
		}
	}
	//--
}

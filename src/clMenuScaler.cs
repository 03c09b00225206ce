/*
 * Animates localScale between scaledOutScale and scaledInScale using a clInterpolator. ScaleIn or
 * ScaleOut restarts the interpolator and sets the state. Each frame, Update blends from one end
 * toward the other. When process() returns 1, Update hands that finished half to mNextAfter, which
 * acts by style: go idle, start the opposite half again and again (STYLE_LOOP), or play just one
 * extra half (STYLE_LOOP_ONCE). SetScaledOut stops at once and snaps to the scaled-out end.
 */
using UnityEngine;

// The scale counterpart of clMenuColorFader: moves localScale between a scaled-out and a scaled-in value.
public class clMenuScaler : MonoBehaviour
{
	//--
	public enum STATE { STATE_SCALE_IN, STATE_IDLE, STATE_SCALE_OUT };
	public enum STYLE { STYLE_DEFAULT, STYLE_LOOP, STYLE_LOOP_ONCE };
	//--

	//--
	public STYLE style;
	public STATE currentState = STATE.STATE_IDLE;

	public Vector3 scaledOutScale = Vector3.one;
	public Vector3 scaledInScale = new Vector3(1.2f, 1.2f, 1f);

	public float interpolationTime = 0.5f;
	//--

	//--
	private clInterpolator pInterpolator;
	/// <summary>
	/// Counts halves finished since the last ScaleIn or ScaleOut made without the bypass flag; only
	/// STYLE_LOOP_ONCE reads it.
	/// </summary>
	private int pLoopCount;
	//--


	//--
	void Awake()
	{
		// interpolationTime is passed in once here, so changing the field after Awake does not
		// change this interpolator's duration.
		pInterpolator = new clInterpolator(interpolationTime, 0, 0);
		pLoopCount = 0;
	}
	//--


	//--
	public void ScaleIn(bool bypassLoopCountReset = false)
	{
		pInterpolator.reset();
		pInterpolator.start();
		currentState = STATE.STATE_SCALE_IN;

		// The loop continuations in mNextAfter pass true, so the count survives the restart of the
		// next half.
		if (!bypassLoopCountReset)
		{
			pLoopCount = 0;
		}
	}
	//--


	//--
	public void ScaleOut(bool bypassLoopCountReset = false)
	{
		pInterpolator.reset();
		pInterpolator.start();
		currentState = STATE.STATE_SCALE_OUT;

		if (!bypassLoopCountReset)
		{
			pLoopCount = 0;
		}
	}
	//--


	//--
	public void SetScaledOut()
	{
		currentState = STATE.STATE_IDLE;
		transform.localScale = scaledOutScale;
	}
	//--


	//--
	// the end of a scale: idle, or the next half of a loop (STYLE_LOOP_ONCE goes in and out once)
	private void mNextAfter(bool aWasIn)
	{
		switch (style)
		{
			case STYLE.STYLE_DEFAULT:
				currentState = STATE.STATE_IDLE;
				break;

			case STYLE.STYLE_LOOP:
				if (aWasIn) ScaleOut(); else ScaleIn();
				break;

			case STYLE.STYLE_LOOP_ONCE:
				// Trace: ScaleIn() sets the count to 0; the end of the in-half makes it 1 and
				// starts ScaleOut(true); the end of the out-half makes it 2, which is above 1, so
				// the scaler goes idle.
				pLoopCount++;
				if (pLoopCount > 1)
				{
					currentState = STATE.STATE_IDLE;
				}
				else
				{
					if (aWasIn) ScaleOut(true); else ScaleIn(true);
				}
				break;
		}
	}
	//--


	//--
	void Update()
	{
		switch (currentState)
		{
			case STATE.STATE_IDLE:
				break;

			case STATE.STATE_SCALE_IN:
				int lScaleInResult = pInterpolator.process();
				// The scale is written even on the finishing frame, before mNextAfter may start
				// the opposite half.
				transform.localScale = scaledOutScale + (scaledInScale - scaledOutScale) * pInterpolator.currentIntepolationValue;
				if (lScaleInResult == 1)
				{
					mNextAfter(true);
				}
				break;

			case STATE.STATE_SCALE_OUT:
				int lScaleOutResult = pInterpolator.process();
				transform.localScale = scaledInScale + (scaledOutScale - scaledInScale) * pInterpolator.currentIntepolationValue;
				if (lScaleOutResult == 1)
				{
					mNextAfter(false);
				}
				break;
		}
	}
	//--
}

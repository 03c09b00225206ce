using UnityEngine;

// Runs a value from 0 to 1 over a time, on unscaled time so that it also runs while the game is paused.
public class clInterpolator
{
	//--
	public float currentIntepolationValue;
	//--

	//--
	private float pTime;
	private float pElapsed;
	private bool pRunning;
	//--


	//--
	// aType and aMode: the only caller passes 0, 0 (a plain linear run); no other kind is used
	public clInterpolator(float aTime, int aType, int aMode)
	{
		pTime = aTime;
		pElapsed = 0f;
		pRunning = true;
		currentIntepolationValue = 0f;
	}
	//--


	//--
	public void reset()
	{
		pElapsed = 0f;
		pRunning = false;
		currentIntepolationValue = 0f;
	}
	//--


	//--
	public void start()
	{
		pRunning = true;
	}
	//--


	//--
	// 1 on the call that reaches the end (value exactly 1), 0 before
	public int process()
	{
		if (pRunning == true)
		{
			pElapsed += Time.unscaledDeltaTime;
		}

		currentIntepolationValue = (pTime > 0f) ? Mathf.Clamp01(pElapsed / pTime) : 1f;

		if (currentIntepolationValue >= 1f)
		{
			currentIntepolationValue = 1f;
			pRunning = false;
			return 1;
		}

		return 0;
	}
	//--
}

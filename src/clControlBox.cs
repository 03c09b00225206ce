/*
 * The run's controls: "hold to move, release to stop". The engine creates one with new, enables
 * it when the run starts and disables it at game over; while enabled, a finger on the screen reads
 * as the Left control being pressed. Edges are left to the engine.
 */
using UnityEngine;

public class clControlBox
{
	public enum enControlButton { Left }

	public bool pEnabled;

	//----------

	public void mEnabled(bool aEnable)
	{
		pEnabled = aEnable;
	}

	public bool mIsControlPress(enControlButton aButton)
	{
		return pEnabled && Input.touchCount > 0;
	}
}

/*
 * Runs the smasher, a block that hangs above its step and stamps down onto it over and over: it
 * waits raised, drops, rests on the step, then lifts again, with the stomp sound on each landing.
 * Its Hazard-tagged collider sits under pMesh, so it blocks the step only while the block is low.
 * The behavior number 0 to 3 starts the cycle a quarter further on, so neighbouring smashers stamp
 * out of step. mDefaults must run first: it places the object on the ground beside its step and
 * sets pEnabled. LateUpdate deactivates the object as soon as its step is no longer active.
 */
using UnityEngine;

public class clHazard_F : clHazard
{
	enum enPrgCtrl { Null, Delay, Process };

	const float cPOSITION_OFFSET = 0.2f;
	const float cSURFACE_OFFSET = 0.001f;
	/// <summary>
	/// Height of the raised block above its step.
	/// </summary>
	const float cPOSY_UP = 1.0f;

	/// <summary>
	/// Phase lengths in seconds are 0.5 raised, 0.1 drop, 0.3 down and 0.3 lift, 1.2 per cycle.
	/// </summary>
	const float cDURATION_WAIT = 0.5f;
	const float cDURATION_DROP = 0.1f;
	const float cDURATION_HOLD = 0.3f;
	const float cDURATION_LIFT = 0.3f;
	const float cDURATION_CYCLE = cDURATION_WAIT + cDURATION_DROP + cDURATION_HOLD + cDURATION_LIFT;

	enPrgCtrl pPrgCtrl;

	float pTime;
	/// <summary>
	/// Time within the current cycle, 0 to cDURATION_CYCLE.
	/// </summary>
	float pActionTime;

	public Transform pMesh;

	public override void mDefaults(int aType, int aID, Vector3 aPosition, Vector3 aRotation, int aFloorNum, int aSideNum, int aStepNum, float aSpeed, float aDelay, int aBehavior)
	{
		pType = aType;
		pID = aID;
		pFloorNum = aFloorNum;
		pSideNum = aSideNum;
		pStepNum = aStepNum;
		pStepCount = (pFloorNum * 11) + pStepNum;
		pDelay = aDelay;

		// Same placement as the spikes: 0.2 towards the step along x or z, turned 90 degrees on
		// sides 1 and 3, then dropped onto the ground found below.
		switch (pSideNum)
		{
			case 0: pTransform.position = new Vector3(aPosition.x + cPOSITION_OFFSET, aPosition.y, aPosition.z); break;
			case 1: pTransform.position = new Vector3(aPosition.x, aPosition.y, aPosition.z + cPOSITION_OFFSET); break;
			case 2: pTransform.position = new Vector3(aPosition.x - cPOSITION_OFFSET, aPosition.y, aPosition.z); break;
			case 3: pTransform.position = new Vector3(aPosition.x, aPosition.y, aPosition.z - cPOSITION_OFFSET); break;
		}
		pTransform.rotation = Quaternion.Euler(new Vector3(0.0f, (pSideNum % 2 == 1) ? 90.0f : 0.0f, 0.0f));

		mRaycast(-Vector3.up, 10.0f, 0.0f, 0.0f, 0.0f, ref pRaycast);
		pTransform.position = new Vector3(pTransform.position.x, pRaycast.pPoint.y + cSURFACE_OFFSET, pTransform.position.z);

		pTime = 0.0f;
		pActionTime = aBehavior * cDURATION_CYCLE / 4.0f;
		pPlayerPass = false;

		pMesh.localPosition = new Vector3(0.0f, cPOSY_UP, 0.0f);

		pPrgCtrl = pDelay > 0.0f ? enPrgCtrl.Delay : enPrgCtrl.Process;
		pEnabled = true;
	}

	void mAction()
	{
		float lLanding = cDURATION_WAIT + cDURATION_DROP;
		float lLifting = lLanding + cDURATION_HOLD;

		float lLastTime = pActionTime;
		pActionTime = (pActionTime + Time.deltaTime) % cDURATION_CYCLE;

		if (lLastTime < lLanding && pActionTime >= lLanding)
		{
			mPlaySound(clGameDefs.cSOUND_HAZARD_F_STOMP, cDURATION_DROP);
		}

		float lPosY = 0.0f;
		if (pActionTime < cDURATION_WAIT)
		{
			lPosY = cPOSY_UP;
		}
		else if (pActionTime < lLanding)
		{
			lPosY = Mathf.Lerp(cPOSY_UP, 0.0f, (pActionTime - cDURATION_WAIT) / cDURATION_DROP);
		}
		else if (pActionTime >= lLifting)
		{
			lPosY = Mathf.SmoothStep(0.0f, cPOSY_UP, (pActionTime - lLifting) / cDURATION_LIFT);
		}
		pMesh.localPosition = new Vector3(0.0f, lPosY, 0.0f);
	}

	public override void Awake()
	{
		base.Awake();
		pLayerMask = (1 << LayerMask.NameToLayer("Ground"));
	}

	void Update()
	{
		if (pEnabled && !clGameData.pPaused && clGameData.pGame.pRunning)
		{
			pTime += Time.deltaTime;
			switch (pPrgCtrl)
			{
				case enPrgCtrl.Delay:
					if (pTime >= pDelay)
					{
						pTime -= pDelay;
						pPrgCtrl = enPrgCtrl.Process;
					}
					break;

				case enPrgCtrl.Process:
					mAction();
					mPlayerPass();
					break;
			}
		}
	}

	void LateUpdate()
	{
		if (pEnabled && !clGameData.pPaused && clGameData.pGame.pRunning)
		{
			if (!clGameRefs.pEngine.pScript.mGetStepActive(pSideNum, pStepNum))
			{
				pTransform.gameObject.SetActive(false);
			}
		}
	}
}

/*
 * Base of the player, hazards and items. The asset manager writes pType and pID and hands the
 * spawn parameters to one of the mDefaults overloads, which the subclasses override. Awake caches
 * the transform; subclasses override it and call base.Awake() first. Unity's trigger message is
 * forwarded to mTriggerEnter, and mFireParticle spawns a particle prefab into the playfield's
 * particle folder, which the playfield clears on reset.
 */
using UnityEngine;

public class clMonoBase : MonoBehaviour
{
	public int pType;
	public int pID;

	protected bool pEnabled;
	protected Transform pTransform;
	protected float pDeltaTime;

	//----------

	public virtual void mDefaults(int aType, int aID, Vector3 aPosition)
	{
		pType = aType;
		pID = aID;
		pTransform.position = aPosition;
		pEnabled = true;
	}

	public virtual void mDefaults(int aType, int aID, Vector3 aPosition, Vector3 aRotation)
	{
		mDefaults(aType, aID, aPosition);
		pTransform.rotation = Quaternion.Euler(aRotation);
	}

	public virtual void mDefaults(int aType, int aID, Vector3 aPosition, Vector3 aRotation, int aFloorNum, int aSideNum, int aStepNum, float aSpeed, float aDelay, int aBehavior)
	{
		mDefaults(aType, aID, aPosition, aRotation);
	}

	//----------

	public virtual void mTriggerEnter(Collider aOther)
	{
	}

	//----------

	/// <summary>
	/// Spawns "Particles/PAR_" + aParticle at aPosition, under this object when aAttach is set,
	/// otherwise in the playfield's particle folder.
	/// </summary>
	protected void mFireParticle(string aParticle, Vector3 aPosition, bool aAttach)
	{
		GameObject lParticle = (GameObject) Instantiate(Resources.Load(clGameDefs.cPREFAB_PARTICLE_PATH + aParticle));
		if (lParticle != null)
		{
			lParticle.name = aParticle;
			lParticle.transform.parent = aAttach ? pTransform : clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameDefs.cGAME_ELEMENT_PARTICLE);
			lParticle.transform.position = aPosition;
		}
	}

	//---------- Unity Methods ----------

	public virtual void Awake()
	{
		pTransform = transform;
	}

	private void OnTriggerEnter(Collider aOther)
	{
		mTriggerEnter(aOther);
	}
}

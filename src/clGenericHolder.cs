/*
 * Pairs a GameObject with its T component; mAssign sets both, and leaves the script null when the
 * object is null.
 */
using UnityEngine;

public class clGenericHolder<T> where T : Component
{
	//--
	public GameObject pObject;
	public T pScript;
	//--


	//--
	public void mAssign(ref GameObject aObject)
	{
		pObject = aObject;
		pScript = (aObject != null) ? aObject.GetComponent<T>() : null;
	}
	//--
}

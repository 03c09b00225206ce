/*
 * Carries a posted notification's Hashtable payload, which may be null.
 */
using System.Collections;
using UnityEngine;

public class clNotification
{
	//--
	public Hashtable pData;
	//--


	//--
	public clNotification(Hashtable aData)
	{
		pData = aData;
	}
	//--
}

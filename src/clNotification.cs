using System.Collections;
using UnityEngine;

public class clNotification
{
	//--
	public Component pSender;
	public string pName;
	public Hashtable pData;
	//--


	//--
	public clNotification(Component aSender, string aName, Hashtable aData)
	{
		pSender = aSender;
		pName = aName;
		pData = aData;
	}
	//--
}

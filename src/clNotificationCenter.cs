using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/***************************************************
*              SINGLETON STATIC
***************************************************/
public static class clNotificationCenter
{
	//--
	private static Dictionary<string, List<Component>> pObservers = new Dictionary<string, List<Component>>();
	//--


	//--
	public static void AddObserver(Component aObserver, string aName)
	{
		List<Component> lList;

		if (!pObservers.TryGetValue(aName, out lList))
		{
			lList = new List<Component>();
			pObservers[aName] = lList;
		}

		if (!lList.Contains(aObserver))
		{
			lList.Add(aObserver);
		}
	}
	//--


	//--
	public static void RemoveObserver(Component aObserver, string aName)
	{
		List<Component> lList;

		if (pObservers.TryGetValue(aName, out lList))
		{
			lList.Remove(aObserver);
		}
	}
	//--


	//--
	public static void PostNotification(Component aSender, string aName)
	{
		PostNotification(aSender, aName, null);
	}
	//--


	//--
	// The handler is the observer's method named like the notification, taking the clNotification or nothing.
	// Handlers may add or remove observers: the post walks a copy and skips whoever was removed meanwhile.
	public static void PostNotification(Component aSender, string aName, Hashtable aData)
	{
		List<Component> lList;

		if (!pObservers.TryGetValue(aName, out lList))
			return;

		lList.RemoveAll(delegate(Component aObserver) { return aObserver == null; });

		clNotification lNotification = new clNotification(aData);
		Component[] lCopy = lList.ToArray();

		for (int i = 0; i < lCopy.Length; i++)
		{
			Component lObserver = lCopy[i];

			if (lObserver == null || !lList.Contains(lObserver))
				continue;

			lObserver.SendMessage(aName, lNotification, SendMessageOptions.DontRequireReceiver);
		}
	}
	//--
}

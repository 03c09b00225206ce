/*
 * Base class for popups run by clPopupManager. It times optional auto-dismissal, keeps the pivot's
 * shown and hidden z at its z-order, and holds an optional fade shadow. Update counts elapsed time
 * and asks the manager once to dismiss by popupID. Cleanup runs the WillCleanup hook, drops the
 * manager reference and fades the shadow out. The virtual setters are empty defaults that
 * subclasses override to fill their own text and button fields.
 */
using UnityEngine;

public class clPopup : MonoBehaviour
{
	public clPopupManager managerRef;
	public int popupType;
	public int popupID;
	public float zOrder;
	public string resultNotificationName;
	
	public bool autoDismiss;
	public float autoDismissTime;
	public float autoDismissElapsedTime;
	public clFadeShadow shadowInstance;

	public clMenuPositionComponent pivot;
	
	public void Update()
	{
		if (autoDismiss)
		{
			autoDismissElapsedTime += Time.deltaTime;
			if (autoDismissElapsedTime >= autoDismissTime)
			{
				// Cleared before the request so dismissal is asked for only once, even if the
				// popup stays alive for more frames.
				autoDismiss = false;
				managerRef.RequestDismissPopUp(popupID);
			}
		}
	}
	
	public void Cleanup()
	{
		// The subclass hook runs first, while managerRef is still set.
		WillCleanup();
		
		managerRef = null;		//dereference manager Ref to allow back pointer to be deleted down the line
		
		if (shadowInstance != null)
		{
			shadowInstance.RequestfadeOut();
		}
	}
	
	public void SetZorder(float value)
	{
		zOrder = value;
		// Both pivot positions get the same z so the popup keeps its depth while moving between
		// shown and hidden.
		pivot.showingPosition.z = value;
		pivot.hiddenPosition.z = value;
	}
	
	public void AttachShadow()
	{
		// Reads the prefab from managerRef, so it has to run before Cleanup clears that reference.
		GameObject shadowObject = GameObject.Instantiate(managerRef.pShadowPrefab.gameObject);
		// The shadow is pushed zOrder plus one unit in z, e.g. zOrder 5 moves it 6 units past the
		// prefab's own z.
		shadowObject.transform.position = shadowObject.transform.position + new Vector3(0, 0, zOrder + 1);
		shadowInstance = shadowObject.GetComponent<clFadeShadow>();
	}
	
	public virtual void SetCaption(string captionString)
	{
	}
	
	public virtual void SetMessage(string textString)
	{
	}
	
	public virtual void SetButtonAText(string textString)
	{
	}
	
	public virtual void SetButtonBText(string textString)
	{
	}
	
	public virtual void SetButtonCText(string textString)
	{
	}
	
	public virtual void SetButtonDText(string textString)
	{
	}
	
	public virtual void SetButtonANotification(string notificationName)
	{
	}
	
	public virtual void SetButtonBNotification(string notificationName)
	{
	}
	
	public virtual void SetButtonCNotification(string notificationName)
	{
	}
	
	public virtual void SetButtonDNotification(string notificationName)
	{
	}
	
	public virtual void SetButtonInputBlockerNotification(string notificationName)
	{
	}
	
	public virtual void SetButtonSelfCancelNotification(string notificationName)
	{
	}
	
	public virtual void WillCleanup()
	{
	}
}

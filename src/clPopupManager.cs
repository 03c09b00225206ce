using UnityEngine;
using System.Collections.Generic;

// A component on the MenuManager object. Opens popups (popupPrefabs, by clPopupManagerDefs.enPopupType),
// each with a unique id, its own shadow and a place in front of the popups already open.
// A popup's button posts cNTF_POPUP_BUTTON with the popup id; the manager then closes that popup and
// posts the caller's notification, if any.
public class clPopupManager : MonoBehaviour
{
	//--
	public enum enPopupNoButts { TitleAndDesc = (int)clPopupManagerDefs.enPopupType.NO_BUTTONS }
	//--

	//--
	private const string cNTF_POPUP_BUTTON = "NTF_POPUP_BUTTON";
	private const float cPOPUP_Z_FIRST = -10f;			// toward the menu camera, in front of the sub-menus
	private const float cPOPUP_Z_STEP = -5f;
	private const float cPOPUP_DESTROY_DELAY = 1.0f;
	//--

	//--
	public GameObject[] popupPrefabs;
	public clFadeShadow pShadowPrefab;
	//--

	//--
	private List<clPopup> pPopups = new List<clPopup>();
	private int pNextPopupID = 0;
	//--


	//--
	void Awake()
	{
		clNotificationCenter.AddObserver(this, cNTF_POPUP_BUTTON);
	}
	//--


	//--
	private clPopup mCreatePopup(int aType)
	{
		GameObject lObj = Instantiate(popupPrefabs[aType]);
		lObj.transform.parent = transform;

		clPopup lPopup = lObj.GetComponent<clPopup>();
		lPopup.managerRef = this;
		lPopup.popupType = aType;
		lPopup.popupID = pNextPopupID++;
		lPopup.SetZorder(cPOPUP_Z_FIRST + cPOPUP_Z_STEP * pPopups.Count);
		lPopup.pivot.transform.localPosition = lPopup.pivot.hiddenPosition;
		lPopup.AttachShadow();

		pPopups.Add(lPopup);

		// drawn by the menu camera, which is off during play after a pause
		clMenuManager.GetInstance().pMenuCameraObject.enabled = true;

		return lPopup;
	}
	//--


	//--
	private clPopup mFindPopup(int aPopupID)
	{
		for (int i = 0; i < pPopups.Count; i++)
		{
			if (pPopups[i] != null && pPopups[i].popupID == aPopupID)
				return pPopups[i];
		}
		return null;
	}
	//--


	//--
	public int RequestPopupOK(int aType, string aCaption, string aMessage, string aButtonAText, string aNotification)
	{
		clPopup lPopup = mCreatePopup(aType);

		lPopup.resultNotificationName = aNotification;
		lPopup.SetCaption(aCaption);
		lPopup.SetMessage(aMessage);
		lPopup.SetButtonAText(aButtonAText);
		lPopup.SetButtonANotification(cNTF_POPUP_BUTTON);

		lPopup.pivot.SpringToShowingPosition();

		return lPopup.popupID;
	}
	//--


	//--
	// aAutoDismiss: close by itself after aAutoDismissTime seconds (clPopup.Update); otherwise the caller
	// closes it with RequestDismissPopUp. aNotification is kept as the popup's result name (callers pass "").
	public int RequestPopupNoButtons(int aType, string aCaption, string aMessage, string aNotification, bool aAutoDismiss, float aAutoDismissTime = 0f)
	{
		clPopup lPopup = mCreatePopup(aType);

		lPopup.resultNotificationName = aNotification;
		lPopup.SetCaption(aCaption);
		lPopup.SetMessage(aMessage);
		lPopup.autoDismiss = aAutoDismiss;
		lPopup.autoDismissTime = aAutoDismissTime;
		lPopup.autoDismissElapsedTime = 0f;

		lPopup.pivot.SpringToShowingPosition();

		return lPopup.popupID;
	}
	//--


	//--
	public int RequestPopupNoButtons(enPopupNoButts aType, string aCaption, string aMessage, string aNotification, bool aAutoDismiss, float aAutoDismissTime = 0f)
	{
		return RequestPopupNoButtons((int)aType, aCaption, aMessage, aNotification, aAutoDismiss, aAutoDismissTime);
	}
	//--


	//--
	// unknown or already dismissed ids are ignored
	public void RequestDismissPopUp(int aPopupID)
	{
		clPopup lPopup = mFindPopup(aPopupID);

		if (lPopup == null)
			return;

		pPopups.Remove(lPopup);

		lPopup.Cleanup();
		lPopup.pivot.SpringToHiddenPosition();
		Destroy(lPopup.gameObject, cPOPUP_DESTROY_DELAY);
	}
	//--


	//--
	public void NTF_POPUP_BUTTON(clNotification aNotification)
	{
		int lPopupID = int.Parse((string)aNotification.pData[clMenuTouchComponent.HASHTABLE_STR]);
		clPopup lPopup = mFindPopup(lPopupID);

		if (lPopup == null)
			return;

		string lResult = lPopup.resultNotificationName;

		RequestDismissPopUp(lPopupID);

		if (!string.IsNullOrEmpty(lResult))
		{
			clNotificationCenter.PostNotification(this, lResult);
		}
	}
	//--
}

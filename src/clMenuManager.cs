using UnityEngine;

// Sits on the scene object "MenuManager". Shows one sub-menu at a time (subMenuPrefabs, by menu index:
// 0 main, 1 debug console, 2 game over, 3 tutorial, 4 pause, 5 shop, 6 themes, 7 missions).
// A replaced sub-menu springs out and is destroyed a moment later.
public class clMenuManager : MonoBehaviour
{
	//--
	private const float cSUBMENU_DESTROY_DELAY = 1.0f;		// longer than any spring-out (delay included)
	//--

	//--
	public GameObject[] subMenuPrefabs;
	public clFadeShadow SubMenuShadowPrefab;
	public Camera pMenuCameraObject;
	public clPopupManager pPopupManager;

	public int activeSubMenuIndex = -1;
	//--

	//--
	private static clMenuManager pInstance;
	private clSubMenu pActiveSubMenu;
	//--


	//--
	public static clMenuManager GetInstance()
	{
		return pInstance;
	}
	//--


	//--
	void Awake()
	{
		pInstance = this;
		activeSubMenuIndex = -1;

		if (pPopupManager == null)
		{
			pPopupManager = GetComponent<clPopupManager>();
		}
	}
	//--


	//--
	public void Initialize()
	{
		RequestMenuIndex(0);
	}
	//--


	//--
	public void RequestMenuIndex(int aIndex)
	{
		mLeaveActiveSubMenu();

		GameObject lObj = Instantiate(subMenuPrefabs[aIndex]);
		lObj.transform.parent = transform;

		pActiveSubMenu = lObj.GetComponent<clSubMenu>();
		activeSubMenuIndex = aIndex;

		pMenuCameraObject.enabled = true;

		pActiveSubMenu.RegisterObservers();
		pActiveSubMenu.SpringInComponents();
	}
	//--


	//--
	public void RequestClearMenu()
	{
		mLeaveActiveSubMenu();
		activeSubMenuIndex = -1;
	}
	//--


	//--
	public void RequestDisableMenuCamera()
	{
		pMenuCameraObject.enabled = false;
	}
	//--


	//--
	private void mLeaveActiveSubMenu()
	{
		if (pActiveSubMenu == null)
			return;

		pActiveSubMenu.UnRegisterObservers();
		pActiveSubMenu.SpringOutComponents();
		Destroy(pActiveSubMenu.gameObject, cSUBMENU_DESTROY_DELAY);

		pActiveSubMenu = null;
	}
	//--
}

/*
 * Static slots through which code reaches the shared managers. The first group holds components
 * directly, and the second holds clGenericHolder pairs of an object and its component. Every field
 * is null until assigned, and each holder must exist before its mAssign runs.
 */
using UnityEngine;

/***************************************************
*              SINGLETON STATIC
***************************************************/
public static class clGameRefs
{
	//--
	public static clGameManager pGameManager;
	public static clProfileManager pProfileManager;
	public static clSoundManager pSoundManager;
	public static clAdManager pAdManager;
	public static clIAPManager pIAPManager;
	//--

	//--
	public static clGenericHolder<clAssetManager> pAssetManager;
	public static clGenericHolder<clPlayfield> pPlayfield;
	public static clGenericHolder<clEngine> pEngine;
	public static clGenericHolder<clHUD> pHUD;
	public static clGenericHolder<clMainCamera> pMainCamera;
	public static clGenericHolder<clMenuCamera> pMenuCamera;
	public static clGenericHolder<clMenuManager> pMenuManager;
	//--
}

/*
 * Boots the game scene. Awake clears the engine, HUD and menu-manager references, creates the
 * manager prefabs from Resources, registers them in clGameRefs, loads the profile and initializes
 * clGameData. Start loads theme preferences and sends the promo request, then arms a state machine
 * in Update. That machine waits one frame, calls the asset cache step every frame until
 * mPerformCache returns false, calls clGameManager.mStart once, and then stays idle.
 */
using UnityEngine;

public class clSceneManager : MonoBehaviour
{
	private enum enBootCtrl { Null, Wait, Cache, Start, Idle }


	//--
	private enBootCtrl pBootCtrl;
	//--


	//--
	private GameObject mCreate(string aPath, string aName)
	{
		GameObject lObj;
		lObj = Instantiate(Resources.Load(aPath)) as GameObject;
		lObj.name = aName;
		return lObj;
	}
	//--


	//--
	private void mCreateManagers()
	{
		GameObject lObj;

		lObj = mCreate(clGameDefs.cPREFAB_MANAGER_PATH + clGameDefs.cPREFAB_MANAGER_PROFILE_NAME, clGameDefs.cPREFAB_MANAGER_PROFILE_NAME);
		clGameRefs.pProfileManager = lObj.GetComponent<clProfileManager>();
		// The profile is loaded in Awake, before the remaining managers are instantiated.
		clGameRefs.pProfileManager.mLoadData();

		lObj = mCreate(clGameDefs.cPREFAB_MANAGER_PATH + clGameDefs.cPREFAB_MANAGER_SOUND_NAME, clGameDefs.cPREFAB_MANAGER_SOUND_NAME);
		clGameRefs.pSoundManager = lObj.GetComponent<clSoundManager>();

		lObj = mCreate(clGameDefs.cPREFAB_PLAYFIELD_PATH, clGameDefs.cPREFAB_PLAYFIELD_NAME);
		// The playfield and asset manager are wrapped in clGenericHolder and reached later through
		// its pScript.
		clGameRefs.pPlayfield = new clGenericHolder<clPlayfield>();
		clGameRefs.pPlayfield.mAssign(ref lObj);

		lObj = mCreate(clGameDefs.cPREFAB_MANAGER_PATH + clGameDefs.cPREFAB_MANAGER_ASSET_NAME, clGameDefs.cPREFAB_MANAGER_ASSET_NAME);
		clGameRefs.pAssetManager = new clGenericHolder<clAssetManager>();
		clGameRefs.pAssetManager.mAssign(ref lObj);

		lObj = mCreate(clGameDefs.cPREFAB_MANAGER_PATH + clGameDefs.cPREFAB_MANAGER_AD_NAME, clGameDefs.cPREFAB_MANAGER_AD_NAME);
		clGameRefs.pAdManager = lObj.GetComponent<clAdManager>();

		lObj = mCreate(clGameDefs.cPREFAB_MANAGER_PATH + clGameDefs.cPREFAB_MANAGER_IAP_NAME, clGameDefs.cPREFAB_MANAGER_IAP_NAME);
		clGameRefs.pIAPManager = lObj.GetComponent<clIAPManager>();

		lObj = mCreate(clGameDefs.cPREFAB_MANAGER_PATH + clGameDefs.cPREFAB_MANAGER_GAME_NAME, clGameDefs.cPREFAB_MANAGER_GAME_NAME);
		clGameRefs.pGameManager = lObj.GetComponent<clGameManager>();
	}
	//--


	//--
	//--
	//--
	void Awake()
	{
		// clGameManager creates these on first use only; a fresh start must not see a former scene's
		clGameRefs.pEngine = null;
		clGameRefs.pHUD = null;
		clGameRefs.pMenuManager = null;

		mCreateManagers();
		clGameData.mInitiate();

		pBootCtrl = enBootCtrl.Null;
	}
	//--


	//--
	void Start()
	{
		// every Awake of the scene has run: the theme manager is there
		clThemeManager.GetInstance().LoadPreferences();
		TelbetorPromo.RequestTelbetorPromo();

		// While pBootCtrl is Null, Update does nothing, so booting cannot advance before Start has
		// run.
		pBootCtrl = enBootCtrl.Wait;
	}
	//--


	//--
	void Update()
	{
		switch (pBootCtrl)
		{
			//--
			case enBootCtrl.Wait:
				// the managers' Start (asset cache index, game manager state) runs before this frame's Updates
				pBootCtrl = enBootCtrl.Cache;
			break;
			//--

			//--
			case enBootCtrl.Cache:
				// One cache step runs per frame; a false result means caching is finished.
				if (clGameRefs.pAssetManager.pScript.mPerformCache() == false)
				{
					pBootCtrl = enBootCtrl.Start;
				}
			break;
			//--

			//--
			case enBootCtrl.Start:
				clGameRefs.pGameManager.mStart();
				// Switching to Idle here means mStart runs only once per scene load.
				pBootCtrl = enBootCtrl.Idle;
			break;
			//--

			//--
			case enBootCtrl.Idle:
			break;
			//--
		}
	}
	//--
}

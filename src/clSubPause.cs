/*
 * Slides the pause menu's pivot in or out together with its shadow, and hands each of the two
 * button notifications straight to the game manager, which does the continue or main-menu work.
 */
using UnityEngine;

// Menu 4 (prefab clGameDefs.cPREFAB_MENU_PAUSED), opened by clGameManager.mSetPause(true) while
// Time.timeScale is 0: continue, or leave the run for the main menu.
public class clSubPause : clSubMenu
{
	//--
	public clMenuPositionComponent pMainPivot;
	//--


	//--
	public override void SpringInComponents()
	{
		pMainPivot.SpringToShowingPosition(0.0f);
		AttachShadow();
	}

	public override void SpringOutComponents()
	{
		pMainPivot.SpringToHiddenPosition(0.0f);
		RemoveShadow();
	}
	//--


	//--
	public override void RegisterObservers()
	{
		// The base call keeps clSubMenu's own observers; the two notification names are spelled
		// exactly like the handler methods below.
		base.RegisterObservers();
		clNotificationCenter.AddObserver(this, "NTF_BTN_CONTINUE");
		clNotificationCenter.AddObserver(this, "NTF_BTN_MAIN_MENU");
	}

	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();
		clNotificationCenter.RemoveObserver(this, "NTF_BTN_CONTINUE");
		clNotificationCenter.RemoveObserver(this, "NTF_BTN_MAIN_MENU");
	}
	//--


	//--
	public void NTF_BTN_CONTINUE()
	{
		clGameRefs.pGameManager.mEventPauseBtContinue();
	}

	public void NTF_BTN_MAIN_MENU()
	{
		clGameRefs.pGameManager.mEventPauseBtMainMenu();
	}
	//--
}

/*
 * Runs a tutorial submenu. Awake hides every language-specific instruction and stores this object
 * for mGetInstance, then Start shows the entry for the current language and sets the animator
 * state to 0. Move and stop calls change the animator state, and the NTF_GO_GAME_BTN notification
 * reports the tutorial's end once, after which willDie makes these methods do nothing.
 */
using UnityEngine;

public class clSubTutorial : clSubMenu
{
	public clMenuPositionComponent pMainPivot;
	static clSubTutorial instance;
	
	public Animator tutorialAnimator;
	
	/// <summary>
	/// Set once the tutorial end has been reported, and never cleared here.
	/// </summary>
	bool willDie;
	
	#region Localization
	public TextMesh txtLocGotIt, txtLocTouchAnd, txtLocHold, txtLocTo, txtLocStop;
	#endregion
	
	#region Instructions
	/// <summary>
	/// Indexed by language index; only the matching entry is activated in Start.
	/// </summary>
	public GameObject[] instructions;
	#endregion
	
	#region Inicializadores
	void Awake()
	{
		instance = this;
		
		willDie = false;
		
		for(int i = 0; i < instructions.Length; i++)
		{
			instructions[i].SetActive(false);
		}
	}
	
	public static clSubTutorial mGetInstance()
	{
		return instance;
	}
	#endregion
	
	#region Animation and pTutorialAnimState
	public void mPlayerMoves()
	{
		if(willDie) return;
		
		tutorialAnimator.SetInteger("pTutorialAnimState",1);
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_HAND_TOUCH);
	}
	
	public void mPlayerStops()
	{
		if(willDie) return;
		
		tutorialAnimator.SetInteger("pTutorialAnimState",3);	
	}
	#endregion
	
	void Start()
	{
		txtLocGotIt.text = clLocStrings.cLST_TUTORIAL_GOT_IT[clGameData.pLocalization.pLanguageIdx];
		
		// An index past the last slot only logs and leaves every instruction hidden, e.g. three
		// entries with index 3.
		if(clGameData.pLocalization.pLanguageIdx > instructions.Length - 1)
		{
			Debug.Log("ERROR: A new Language Pivot must be added for this language index!");
		}
		else
		{
			instructions[clGameData.pLocalization.pLanguageIdx].SetActive(true);
		}
		tutorialAnimator.SetInteger("pTutorialAnimState",0);
	}
	
	#region Spring
	public override void SpringInComponents ()
	{
		pMainPivot.SnapToShowingPosition();
	}

	public override void SpringOutComponents ()
	{
	}
	#endregion
	
	public override void RegisterObservers ()
	{
		base.RegisterObservers();
		
		clNotificationCenter.AddObserver(this,"NTF_GO_GAME_BTN");
	}

	public override void UnRegisterObservers ()
	{
		base.UnRegisterObservers ();

		clNotificationCenter.RemoveObserver(this,"NTF_GO_GAME_BTN");	
	}
	
	/// <summary>
	/// The notification center calls this by name once it is registered in RegisterObservers.
	/// </summary>
	public void NTF_GO_GAME_BTN()
	{
		if(willDie) return;
		
		clGameRefs.pGameManager.mEventTutorialEnd();
	
		willDie = true;
	}
}

/*
 * Builds a swipeable row of thirty theme towers, keeps the current theme's tower selected and
 * rotating, and applies a theme as soon as a swipe settles on a purchased one. Start creates the
 * blocks and snaps to the current theme. Update then runs a small camera state machine, activates
 * the block roots after a short delay, and reacts to swipe changes by selecting, applying and
 * recoloring. Mode buttons set the theme manager's play mode and enlarge the chosen button. The
 * back notification requests menu 0, starts the camera exit and stops further swipe handling.
 */
using UnityEngine;

public class clSubThemeSelect : clSubMenu
{
	public clMenuPositionComponent pMainPivot;
	public clMenuPositionComponent pPivotL;
	public clMenuPositionComponent pPivotR;
	public clMenuPositionComponent pPivotTop;

	public clSwipeControl swipeControl;
	public GameObject productPrefab;

	public Color colorDefaultCover;
	public Color colorSelectedCover;
	public Material disabledMaterial;
	
	public SpriteRenderer topCover;
	public SpriteRenderer bottomCover;
	
	/// <summary>
	/// Set by the back notification; once true, Update still runs the camera states but skips block
	/// activation and all swipe handling.
	/// </summary>
	private bool willExit;
	public int lastValidProductID = -1;
	
	/// <summary>
	/// Block index of the theme that Update last applied. AddProducts sets it to the snapped index,
	/// so the starting block does not trigger a theme switch.
	/// </summary>
	public int lastSwipeControlIndex = -1;
	
	
	public SpriteRenderer[] themedSprites;
	public TextMesh[] themedTexts;
	
	public Material[] towerMaterials;
	public Material[] stepsMaterials;
	
	public Transform[] modeButtons;
	
	/// <summary>
	/// Countdown of Update frames before every block root is activated; Start sets 3, and Update
	/// parks it at -1 once the roots are on, so activation happens only once.
	/// </summary>
	public int blockRootActivationCount;
	
	private float cameraChangeElapsedTime;
	/// <summary>
	/// Camera sequence: 0 waits 0.3 s, then enters the theme-select view; 1 holds; 2 is reached
	/// only through the back notification, waits 0.2 s and then exits; 3 holds.
	/// cameraChangeElapsedTime is the timer for both waiting states.
	/// </summary>
	private int cameraControlState;
	private const int cMODE_BTN_STOP = 0;
	private const int cMODE_BTN_REPEAT = 1;
	
	/// <summary>
	/// Static, so the shared materials are filled from the theme manager once per run, even when
	/// this menu is created again.
	/// </summary>
	public static bool hasUpdatedMaterialsArrayFromThemeManager = false;
	
	/// <summary>
	/// Last block index that played the swipe pop sound; it starts at the snapped index so no pop
	/// plays for the initial position.
	/// </summary>
	public int soundSwipeIndex = -1;
	
	/// <summary>
	/// Theme current when Start ran; the back notification compares against it to tell whether the
	/// player changed themes.
	/// </summary>
	public int themeUponEntering;
	
	
	
	/// <summary>
	/// Counts STOP presses in a row; a REPEAT press resets it, and the tenth consecutive STOP press
	/// calls mShowTestSuite and restarts the count.
	/// </summary>
	private int heyzapTrigger;
	private int cheatCoinsTrigger;
	
	/// <summary>
	/// Set in Awake, so GetInstance returns the most recently awakened instance.
	/// </summary>
	static clSubThemeSelect instance = null;
	
	/// <summary>
	/// Copies each theme's tower and steps shader values into the material at the same index, so
	/// towerMaterials[t] and stepsMaterials[t] always show theme t. Both arrays need at least as
	/// many entries as towerMaterials, and themes needs the same.
	/// </summary>
	private void UpdateThemeSelectorMaterialsToThemeManager ()
	{
		clThemeManager themeManager = clThemeManager.GetInstance();
	
		for (int t = 0; t < towerMaterials.Length; t ++)
		{
			towerMaterials[t].SetColor("_MainColor", themeManager.themes[t].towerMainColorFB);
			towerMaterials[t].SetFloat("_TopLight", themeManager.themes[t].towerTopLight);
			towerMaterials[t].SetFloat("_RightLight", themeManager.themes[t].towerRightLight);
			towerMaterials[t].SetFloat("_FrontLight", themeManager.themes[t].towerFrontLight);
			towerMaterials[t].SetColor("_RimColor", themeManager.themes[t].towerRimColor);
			towerMaterials[t].SetFloat("_RimPower", themeManager.themes[t].towerRimPower);
			
			stepsMaterials[t].SetColor("_MainColor", themeManager.themes[t].stepsMainColor);
			stepsMaterials[t].SetFloat("_TopLight", themeManager.themes[t].stepsTopLight);
			stepsMaterials[t].SetFloat("_RightLight", themeManager.themes[t].stepsRightLight);
			stepsMaterials[t].SetFloat("_FrontLight", themeManager.themes[t].stepsFrontLight);
			stepsMaterials[t].SetColor("_RimColor", themeManager.themes[t].stepsRimColor);
			stepsMaterials[t].SetFloat("_RimPower", themeManager.themes[t].stepsRimPower);
		}
	}

	/// <summary>
	/// Recolors the menu from the theme manager's static colors; Update calls it again after each
	/// applied theme, so the menu follows the swipe.
	/// </summary>
	public void ApplyTheme() {
		for (int i=0; i<themedSprites.Length; i++) 
			themedSprites[i].color = clThemeManager.themeMainColor;
		
		for (int i=0; i<themedTexts.Length; i++) 
			themedTexts[i].color = clThemeManager.themeSunTextColor;
		
		// Only the tower color's RGB is kept; alpha is forced to 255, so the covers stay opaque
		// whatever alpha the theme has.
		Color32 towerColor = new Color32(clThemeManager.themeTowerColor.r, clThemeManager.themeTowerColor.g, clThemeManager.themeTowerColor.b, 255);
		topCover.color = towerColor;
		bottomCover.color = towerColor;
	}
	
	void Awake ()
	{
		instance = this;
	}
	
	public static clSubThemeSelect GetInstance ()
	{
		return instance;
	}
	
	// Use this for initialization
	void Start ()
	{
		heyzapTrigger = 0;
		cheatCoinsTrigger = 0;
	
		AddProducts();
	
		ApplyTheme();
		
		// Three frames, counted down by Update, before the block roots are switched on.
		blockRootActivationCount = 3;
		willExit = false;
		
		if (clSubThemeSelect.hasUpdatedMaterialsArrayFromThemeManager == false)
		{
			UpdateThemeSelectorMaterialsToThemeManager ();
			clSubThemeSelect.hasUpdatedMaterialsArrayFromThemeManager = true;
		}
		
		// The integer value of GetMode() is used as the index into modeButtons, so the mode enum's
		// values must match the button order that cMODE_BTN_STOP (0) and cMODE_BTN_REPEAT (1)
		// assume.
		SelectModeButton ((int)clThemeManager.GetInstance().GetMode());
		
		cameraControlState = 0;
		cameraChangeElapsedTime = 0f;
		
		themeUponEntering = clThemeManager.GetInstance().currentTheme;
	}
	
	/// <summary>
	/// Creates blocks for product IDs 0 to 29 in category 0, with only ID 29 flagged as last. It
	/// then marks, snaps to and rotates the block of the current theme.
	/// </summary>
	private void AddProducts()
	{
		AddProduct(0, 0, false);
		AddProduct(0, 1, false);
		
		AddProduct(0, 2, false);
		AddProduct(0, 3, false);
		AddProduct(0, 4, false);
		AddProduct(0, 5, false);

		AddProduct(0, 6, false);
		AddProduct(0, 7, false);
		AddProduct(0, 8, false);
		AddProduct(0, 9, false);		

		AddProduct(0, 10, false);
		AddProduct(0, 11, false);
		AddProduct(0, 12, false);
		AddProduct(0, 13, false);

		AddProduct(0, 14, false);
		AddProduct(0, 15, false);
		AddProduct(0, 16, false);
		AddProduct(0, 17, false);	

		AddProduct(0, 18, false);
		AddProduct(0, 19, false);
		AddProduct(0, 20, false);
		AddProduct(0, 21, false);	

		AddProduct(0, 22, false);
		AddProduct(0, 23, false);
		AddProduct(0, 24, false);
		AddProduct(0, 25, false);	

		AddProduct(0, 26, false);
		AddProduct(0, 27, false);
		AddProduct(0, 28, false);
		AddProduct(0, 29, true);
		
		int currentProductID = clThemeManager.GetInstance().currentTheme;
		// With the current theme as its argument, SetSelectedProduct finds nothing to deselect and
		// only marks this block.
		SetSelectedProduct(currentProductID, true);

		int swipeControlIndex = GetSwipeBlockIndexForProductID(currentProductID, 0);
		swipeControl.SnapToBlockIndex(swipeControlIndex);
		// Recording the snapped index keeps the next idle Update from seeing a change and
		// reapplying the same theme.
		lastSwipeControlIndex = swipeControlIndex;
		lastValidProductID = currentProductID;
		
		soundSwipeIndex = lastSwipeControlIndex;
		
		clSWBThemesTower theProductBlock = swipeControl.blocks[swipeControlIndex] as clSWBThemesTower;
		theProductBlock.StartRotating();
	}

	/// <summary>
	/// The side pivots get 0.6 while the main and top pivots get 0.3; on the way out, the sides get
	/// 0 against 0.2.
	/// </summary>
	public override void SpringInComponents ()
	{
		pMainPivot.SpringToShowingPosition(0.3f);
		pPivotTop.SpringToShowingPosition(0.3f);
		pPivotL.SpringToShowingPosition(0.6f);
		pPivotR.SpringToShowingPosition(0.6f);
	}
	
	public override void SpringOutComponents ()
	{
		pMainPivot.SpringToHiddenPosition(0.2f);
		pPivotTop.SpringToHiddenPosition(0.2f);
		pPivotL.SpringToHiddenPosition(0f);
		pPivotR.SpringToHiddenPosition(0f);
	}
	
	/// <summary>
	/// Each name matches a public method in this class; UnRegisterObservers removes the same three
	/// names.
	/// </summary>
	public override void RegisterObservers ()
	{
		base.RegisterObservers ();
		clNotificationCenter.AddObserver(this, "NTF_BACK_BTN_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_MODE_STOP");
		clNotificationCenter.AddObserver(this, "NTF_MODE_REPEAT");
	}

	public override void UnRegisterObservers ()
	{
		base.UnRegisterObservers ();
		clNotificationCenter.RemoveObserver(this, "NTF_BACK_BTN_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_MODE_STOP");
		clNotificationCenter.RemoveObserver(this, "NTF_MODE_REPEAT");
	}
	
	
	
	private void DeselectProduct (int theProductID)
	{
		int productIndex = GetSwipeBlockIndexForProductID(theProductID, 0);
		clSWBThemesTower theProductBlock = swipeControl.blocks[productIndex] as clSWBThemesTower;
		theProductBlock.SetSelected(false);
	}

	/// <summary>
	/// Reads the theme manager's current theme before it changes, so Update calls this before
	/// ApplyThemeID; called after it, the old block would stay selected. supressParticles is not
	/// read here.
	/// </summary>
	public void SetSelectedProduct (int theProductID, bool supressParticles)
	{
		int currentProductID = clThemeManager.GetInstance().currentTheme;
		
		if (currentProductID != theProductID)
			DeselectProduct (currentProductID);
		
		int productIndex = GetSwipeBlockIndexForProductID(theProductID, 0);
		clSWBThemesTower theProductBlock = swipeControl.blocks[productIndex] as clSWBThemesTower;
		theProductBlock.SetSelected(true);
	}

	
	/// <summary>
	/// Instantiates one product block, appends it to the swipe control and passes it its index,
	/// product ID and last flag. It returns null, with a log line, when the prefab is unset, lacks
	/// a swipe block script, or the script is not a clSWBThemesTower.
	/// </summary>
	public clSwipeControlBlock AddProduct (int productCategory, int productID, bool isLastProduct)
	{
		if (productPrefab==null)
		{
			Debug.Log ("ERROR: product model prefab is null! maybe its not assigned.");
			return null;
		}
	
		GameObject newBlockRoot = Object.Instantiate(productPrefab);
		clSwipeControlBlock newScript = newBlockRoot.GetComponent<clSwipeControlBlock>();
		if (newScript==null)
		{
			Debug.Log("ERROR: Unable to get swipe control block script from provided product prefab");
			return null;
		}

		swipeControl.AppendCustomBlock(newBlockRoot);
		
		clSWBThemesTower newProductBlock = newScript as clSWBThemesTower;
		if (newProductBlock==null)
		{
			Debug.Log ("ERROR: unable to typecast swipe control block to Theme product block");
			return null;
		}
		
		// The block's index is read after AppendCustomBlock, so SetParameters gets whatever index
		// the block holds once appended.
		newProductBlock.SetParameters(newScript.index, productID, isLastProduct);

		return newScript;
	}
	
	/// <summary>
	/// Linear scan returning the first block whose productID matches, or -1. productCategory is
	/// used only in the log message.
	/// </summary>
	public int GetSwipeBlockIndexForProductID (int productID, int productCategory)
	{
		foreach (clSWBThemesTower eachProductBlock in swipeControl.blocks)
		{
			if (eachProductBlock.blockItem.productID == productID)
				return eachProductBlock.index;
		}
		
		Debug.Log ("ERROR: Requested product with ID:"+productID+" and Category: "+productCategory+" was not found in the swipe control!");
		return -1;
	}



	
	// *************************
	// BUTTON NOTIFICATIONS
	// *************************
	
	public void NTF_BACK_BTN_PRESSED ()
	{
		willExit = true;
		clMenuManager.GetInstance().RequestMenuIndex(0);
		// Moves the camera sequence from 1 to 2, which starts the 0.2 s exit wait in Update.
		cameraControlState ++;
		
		// Mission event 6 is raised only when the theme on leaving differs from the one recorded
		// in Start.
		if (clThemeManager.GetInstance().currentTheme != themeUponEntering)
			clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_THEME_SELECT, 1, null);
	}
	

	// Update is called once per frame
	public void Update ()
	{
		switch (cameraControlState)
		{
			case 0:
				// Example: with 0.3 s as the limit, at about 60 fps the camera enters the theme
				// view on roughly the 18th frame.
				cameraChangeElapsedTime += Time.deltaTime;
				if (cameraChangeElapsedTime >= 0.3f)
				{
					cameraChangeElapsedTime = 0f;
					cameraControlState ++;
					clGameRefs.pMainCamera.pScript.EnterThemeSelectPosition();
				}
				break;
				
			case 1:
				break;
				
				
			case 2:
				cameraChangeElapsedTime += Time.deltaTime;
				if (cameraChangeElapsedTime >= 0.2f)
				{
					cameraChangeElapsedTime = 0f;
					cameraControlState ++;
					clGameRefs.pMainCamera.pScript.ExitThemeSelectPosition();
				}
				break;
			
			case 3:
				break;
		}
	
	
	
	
	
		if (willExit == true)
			return;
		
		// Counts 3, 2, 1 over successive frames; at 0 all roots are activated and the counter is
		// set to -1, so this block never runs again.
		if (blockRootActivationCount > 0)
		{

			blockRootActivationCount --;
			if (blockRootActivationCount == 0)
			{
				blockRootActivationCount = -1;
				foreach (clSWBThemesTower eachBlock in swipeControl.blocks)
				{
					eachBlock.blockRoot.SetActive(true);
				}
			}
		}
		
		

		int currentBlockIndex = swipeControl.GetActiveIndex();

		// Swipe results are handled only once the control is idle, so a theme is applied where the
		// swipe comes to rest, not at each block passed.
		if (swipeControl.isIdle == true)
		{
			if (currentBlockIndex != lastSwipeControlIndex)
			{
				clSWBThemesTower currentProductBlock = swipeControl.blocks[currentBlockIndex] as clSWBThemesTower;
				// Unpurchased blocks change nothing, leaving the current theme in place and the
				// recorded index on its block.
				if (currentProductBlock.blockItem.purchased == true)
				{
					SetSelectedProduct(currentProductBlock.blockItem.productID, true);
					// The switch sound is skipped while the main pivot is still springing in or
					// out.
					if (pMainPivot.IsIdle())
						clGameRefs.pSoundManager.mPlaySound ((int)clSoundManager.eAudioClips.THEME_SWITCH);
					
					clThemeManager.GetInstance().ApplyThemeID (currentProductBlock.blockItem.productID);
					
					currentProductBlock.StartRotating();
					
					// Skipped while the index is -1, which marks no block handled yet.
					if (lastSwipeControlIndex != -1)
					{
						clSWBThemesTower prevProductBlock = swipeControl.blocks[lastSwipeControlIndex] as clSWBThemesTower;
						prevProductBlock.StopRotating();
					}
					
					ApplyTheme ();
					lastSwipeControlIndex = currentBlockIndex;
				}
			}
		}
		else
		{
			// While swiping, a pop plays each time the active block changes, unless the main pivot
			// is still moving.
			if (pMainPivot.IsIdle())
			{
				if (currentBlockIndex != soundSwipeIndex)
				{
					soundSwipeIndex = currentBlockIndex;
					clGameRefs.pSoundManager.mPlaySound ((int)clSoundManager.eAudioClips.UI_REACTOR_POP1);
				}
			}
		}
	}
	
	/// <summary>
	/// Resets every mode button to normal scale, then enlarges btnID to 1.2 in X and Y; btnID must
	/// be a valid modeButtons index.
	/// </summary>
	private void SelectModeButton (int btnID)
	{
		for (int i=0; i<modeButtons.Length; i++)
		{
			modeButtons[i].localScale = Vector3.one;
		}
		
		modeButtons[btnID].localScale = new Vector3(1.2f, 1.2f, 1f);
	}
	
	public void NTF_MODE_STOP ()
	{
		clThemeManager.GetInstance().SetMode(clThemeManager.eThemeMode.STOP);
		SelectModeButton (cMODE_BTN_STOP);

		heyzapTrigger++;
		if (heyzapTrigger > 9)
		{
			heyzapTrigger = 0;
			clGameRefs.pAdManager.mShowTestSuite();
		}
		
		cheatCoinsTrigger = 0;
	}
	
	public void NTF_MODE_REPEAT ()
	{
		clThemeManager.GetInstance().SetMode (clThemeManager.eThemeMode.REPEAT);
		SelectModeButton (cMODE_BTN_REPEAT);
		
		heyzapTrigger = 0;
		cheatCoinsTrigger = 0;
	}
	
	
	void OnDestroy ()
	{
		// Forces a full garbage collection whenever this menu object is destroyed.
		System.GC.Collect();
	}
}

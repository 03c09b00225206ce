using UnityEngine;

public class clSubShop : clSubMenu
{
	//-----------------------------------------------------------//
	//	Definitions					
	//-----------------------------------------------------------//
	public const int cRANDOM_BALL_COST = 100;

	public struct stShopProductMetaData
	{
		public int productID;
		public int productCost;

		public stShopProductMetaData(int productId, int productCost)
		{
			this.productID = productId;
			this.productCost = productCost;
		}
	}

	//"Metas" definition
	//--'Metadata', basically just information about the ball product (ID, and cost)
	public static stShopProductMetaData cBall000 = new stShopProductMetaData(0, 0);
	public static stShopProductMetaData cBall001 = new stShopProductMetaData(1, 25);
	public static stShopProductMetaData cBall002 = new stShopProductMetaData(2, 25);
	public static stShopProductMetaData cBall003 = new stShopProductMetaData(3, 25);
	public static stShopProductMetaData cBall004 = new stShopProductMetaData(4, 25);
	public static stShopProductMetaData cBall005 = new stShopProductMetaData(5, 25);

	public static stShopProductMetaData cBall006 = new stShopProductMetaData(6, 50);
	public static stShopProductMetaData cBall007 = new stShopProductMetaData(7, 50);
	public static stShopProductMetaData cBall008 = new stShopProductMetaData(8, 50);
	public static stShopProductMetaData cBall009 = new stShopProductMetaData(9, 50);
	public static stShopProductMetaData cBall010 = new stShopProductMetaData(10, 50);

	public static stShopProductMetaData cBall011 = new stShopProductMetaData(11, 100);
	public static stShopProductMetaData cBall012 = new stShopProductMetaData(12, 100);
	public static stShopProductMetaData cBall013 = new stShopProductMetaData(13, 100);
	public static stShopProductMetaData cBall014 = new stShopProductMetaData(14, 100);
	public static stShopProductMetaData cBall015 = new stShopProductMetaData(15, 100);
	public static stShopProductMetaData cBall016 = new stShopProductMetaData(16, 100);
	public static stShopProductMetaData cBall017 = new stShopProductMetaData(17, 100);
	public static stShopProductMetaData cBall018 = new stShopProductMetaData(18, 100);
	public static stShopProductMetaData cBall019 = new stShopProductMetaData(19, 100);
	public static stShopProductMetaData cBall020 = new stShopProductMetaData(20, 100);
	public static stShopProductMetaData cBall021 = new stShopProductMetaData(21, 100);
	public static stShopProductMetaData cBall022 = new stShopProductMetaData(22, 100);
	public static stShopProductMetaData cBall023 = new stShopProductMetaData(23, 100);
	public static stShopProductMetaData cBall024 = new stShopProductMetaData(24, 100);
	public static stShopProductMetaData cBall025 = new stShopProductMetaData(25, 100);
	public static stShopProductMetaData cBall026 = new stShopProductMetaData(26, 100);
	public static stShopProductMetaData cBall027 = new stShopProductMetaData(27, 100);
	public static stShopProductMetaData cBall028 = new stShopProductMetaData(28, 100);
	public static stShopProductMetaData cBall029 = new stShopProductMetaData(29, 100);
	public static stShopProductMetaData cBall030 = new stShopProductMetaData(30, 100);

	public static stShopProductMetaData cBall031 = new stShopProductMetaData(31, 500);

	//build temporal array so we can actually use our meta definitions for getting the product price when its necessary
	public static stShopProductMetaData[] cCONSUMABLES = new stShopProductMetaData[]
	{
		cBall000, cBall001, cBall002, cBall003, cBall004,
		cBall005, cBall006, cBall007, cBall008, cBall009,
		cBall010, cBall011, cBall012, cBall013, cBall014,
		cBall015, cBall016, cBall017, cBall018, cBall019,
		cBall020, cBall021, cBall022, cBall023, cBall024,
		cBall025, cBall026, cBall027, cBall028, cBall029,
		cBall030, cBall031
	};

	public static int GetCostForProductID(int productID)
	{
		//find the product on the list, and return its price data
		for (int i = 0; i < cCONSUMABLES.Length; i++)
		{
			if (productID == cCONSUMABLES[i].productID)
				return cCONSUMABLES[i].productCost;
		}

		//product not available/not valid. return zero
		Debug.Log("ERROR: Attempt to get a product price for a product not found on the list");
		return 0;
	}

	//-----------------------------------------------------------//
	//	Components
	//-----------------------------------------------------------//
	public clMenuPositionComponent pMainPivot;
	public clMenuPositionComponent pPivotL;
	public clMenuPositionComponent pPivotR;

	//No Ads
    public GameObject NoAdsPivot;
	public TextMesh txtLocNoAds;

	//Restore Button Pivot
	public GameObject restorePivot;

	public TextMesh txtCurrency;
	public clSwipeControl swipeControl;
	public GameObject productPrefab;

	public Color colorDefaultCover;
	public Color colorSelectedCover;
	
	public Material[] disabledPlayerMaterial;
	public SpriteRenderer topCover;
	public SpriteRenderer bottomCover;

	public GameObject pUnlockRandomPivot;
	public Color colorUnlockDisabled;
	private clMenuColorFader pUnlockColorFader;
	private clMenuTouchComponent pUnlockTouchComponent;
	private SpriteRenderer pUnlockSpriteRenderer;
	
	//-----------------------------------------------------------//
	//	Behavior variables
	//-----------------------------------------------------------//
	private static clSubShop instance;

	private bool willExit;

	//to store initial setup data
	public int lastValidProductID = -1;
	public int lastSwipeControlIndex = -1;
	public int soundSwipeIndex = -1;	//to control when this swipe actually starts making noise

	public SpriteRenderer[] themedSprites;
	public TextMesh[] themedTexts;
	
	//-----------------------------------------------------------//
	//	Unique Functions
	//-----------------------------------------------------------//
	public void ApplyTheme()
	{
		for (int i = 0; i < themedSprites.Length; i++)
		{
			themedSprites[i].color = clThemeManager.themeMainColor;
		}

		for (int i = 0; i < themedTexts.Length; i++)
		{
			themedTexts[i].color = clThemeManager.themeSunTextColor;
		}

		Color32 colorTopCover = new Color32(clThemeManager.themeTowerColor.r, clThemeManager.themeTowerColor.g, clThemeManager.themeTowerColor.b, 255);
		topCover.color = colorTopCover;
		bottomCover.color = colorTopCover;

		pUnlockColorFader.fadedInColor = clThemeManager.themeSunTextColor;
	}

	void Awake()
	{
	   	instance = this;
	}
	
	public static clSubShop GetInstance() {
		return instance;
	}
	
	void Start()
	{
        AddProducts();
        UpdatePlayerCurrency();
        txtLocNoAds.text = clLocStrings.cLST_SUB_SHOP_BTN_NO_ADS[clGameData.pLocalization.pLanguageIdx];
        txtLocNoAds.transform.localScale = (Vector3)clLocStrings.cLST_SUB_SHOP_NO_ADS_TEXT_SCALE[clGameData.pLocalization.pLanguageIdx];

     	pUnlockColorFader = pUnlockRandomPivot.GetComponent<clMenuColorFader>();
		pUnlockTouchComponent = pUnlockRandomPivot.GetComponent<clMenuTouchComponent>();
		pUnlockSpriteRenderer = pUnlockRandomPivot.GetComponent<SpriteRenderer>();

		ApplyTheme();
		EvaluateCanPurchaseRandom();

		willExit = false;

        SetupIAP();

        restorePivot.SetActive(false);
        NoAdsPivot.transform.position = restorePivot.transform.position;
	}

	private void EvaluateCanPurchaseRandom()
	{
		bool canAfford = clGameRefs.pProfileManager.mGetShopTokens() >= cRANDOM_BALL_COST;
		bool propertiesOK = clGameRefs.pProfileManager.mGetProductsAvailableForPurchase();
		
		if(canAfford && propertiesOK)
		{
			SetPurchaseRandomState(true);
		}
		else
		{
			SetPurchaseRandomState(false);
		}

		if(!propertiesOK)
		{
			//if we don't have any more products for purchase, deactivate the unlock random banner and make it non-interactable
			pUnlockRandomPivot.SetActive(false);
		}
	}

	private void SetPurchaseRandomState(bool theState)
	{
		pUnlockColorFader.enabled = theState;
		pUnlockTouchComponent.SetInputEnabled(theState);

		if(!theState)
		{
			pUnlockSpriteRenderer.color = colorUnlockDisabled;
		}
	}

	private void AddProducts()
	{
		//there are 45 skins, from index 0 thru 44
		for (int productID = 0; productID < 45; productID++)
        {
			AddProduct(0, productID, false);
		}
		
		//Very last product is the one with the question mark
		AddProduct(0, 45, true);

		//Check which product is selected from profile data and select it
		int lastSelectedProductID = clGameRefs.pProfileManager.mGetShopIndex();
		SetSelectedProduct(lastSelectedProductID, true);

		int swipeBlockIndex = GetSwipeBlockIndexForProductID(lastSelectedProductID, 0);
		swipeControl.SnapToBlockIndex(swipeBlockIndex);
		lastSwipeControlIndex = swipeBlockIndex;
		
		//also store the last valid selected productID For later use, to avoid magic numbers
		lastValidProductID = lastSelectedProductID;

		//also store sound swipe index to control sound not making noise as soon as we get in
		soundSwipeIndex = lastSwipeControlIndex;
	}

	//-----------------------------------------------------------//
	//	clMenu Overrides
	//-----------------------------------------------------------//
	public override void SpringInComponents()
	{
		pMainPivot.SpringToShowingPosition();
		pPivotL.SpringToShowingPosition(0.2f);
		pPivotR.SpringToShowingPosition(0.2f);
	}
	
	public override void SpringOutComponents()
	{
		pMainPivot.SpringToHiddenPosition(0.2f);
		pPivotL.SpringToHiddenPosition();
		pPivotR.SpringToHiddenPosition();	
	}
	
	public override void RegisterObservers()
	{
		base.RegisterObservers();
		clNotificationCenter.AddObserver(this, "NTF_BACK_BTN_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_BLOCK_ITEM_TOUCH");
		clNotificationCenter.AddObserver(this, "NTF_UNLOCK_BTN");
        clNotificationCenter.AddObserver(this, "NTF_BTN_NO_ADS");
        clNotificationCenter.AddObserver(this, "NTF_REMOVE_ADS_BUTTON");
        clNotificationCenter.AddObserver(this, "NTF_BTN_RESTORE_IAP");
	}
	
	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();
		clNotificationCenter.RemoveObserver(this, "NTF_BACK_BTN_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_BLOCK_ITEM_TOUCH");
		clNotificationCenter.RemoveObserver(this, "NTF_UNLOCK_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_NO_ADS");
        clNotificationCenter.RemoveObserver(this, "NTF_REMOVE_ADS_BUTTON");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_RESTORE_IAP");
	}

	public void UpdatePlayerCurrency()
    {
		txtCurrency.text = clAuxFunctions.mFormatValue(clGameRefs.pProfileManager.mGetShopTokens());
	}
	
	//-----------------------------------------------------------//
	//	Observers
	//-----------------------------------------------------------//
	void UnlockRandomBall(bool forceSpecificBallID, int forcedBallIndex)
	{
		int lastIndex = clGameRefs.pProfileManager.mGetShopIndex();
		
		clProfileManagerDefs.stShop shopData = clGameRefs.pProfileManager.mGetShopData();
		
		int productIndex;

		if(!forceSpecificBallID)
		{
			//pay the tokens for the random ball
			shopData.pTokens -= cRANDOM_BALL_COST;

			productIndex = clGameRefs.pProfileManager.mGetRandomProductForPurchase();
		}
		else
		{
			productIndex = forcedBallIndex;
		}
		
		shopData.pProduct[productIndex] = true;
		shopData.pIndex = productIndex;
		
		//store which ball will be unlocked, and set the blip on that current ball
		clPopupFunnyUnlock.BallToBeUnlockedIndex = productIndex;
		
		clGameRefs.pProfileManager.mSetShopData(shopData);
		clGameRefs.pProfileManager.mSaveData();
		
		UpdatePlayerCurrency();
		
		int blockIndex = GetSwipeBlockIndexForProductID(productIndex, 0);
		
		//get the purchased randomized product
		clSWBStoreProduct productBlock = swipeControl.blocks[blockIndex] as clSWBStoreProduct;
		
		//and assign cool indexes
		productBlock.SetPurchased(true, true /* do cool particle!*/, true/* this makes the new product stay selected*/);
		
		//DESELECT LAST
		DeselectProduct(lastIndex);
		SetSelectedProduct(productIndex, true);
		
		swipeControl.SnapToBlockIndex(blockIndex);

		//Evaluate if we can still continue purchasing skins
		EvaluateCanPurchaseRandom();
		
		//notify to pop up random ball has been unlocked!
		if(!forceSpecificBallID)
		{
            clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.FUN_UNLOCK, clLocStrings.cLST_POPUP_TITLE_CONGRATULATIONS[clGameData.pLocalization.pLanguageIdx], string.Empty, clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty);
		}

		clMissionSystem.NotifyMissionEvent(MissionDefs.eMissionItemType.eMIT_SHOP_BUY_ITEM, 1);
	}
	
	void HandleProductBlockTouch(int swipeBlockIndex, int productID)
	{
		clProfileManagerDefs.stShop shopData = clGameRefs.pProfileManager.mGetShopData();

		clSWBStoreProduct productBlock = swipeControl.blocks[swipeBlockIndex] as clSWBStoreProduct;

		//are we purchased?
		if(!productBlock.blockItem.purchased)
		{
			//yes, this can be Facebook unlocked!
			if(productID == 1)
			{
				//only run touch event if this block is visible! (block index is the active swipe index)
				if(swipeControl.GetActiveIndex() != swipeBlockIndex)
				{
					return;
				}
				
				Debug.Log("Facebook Unlock");

				//check for connection
				if(!clAndroidTools.mIsConnected())
				{
                    clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty);
					
				}
				else
				{
					//connected. execute facebook request
					executeFacebookUnlockRequest = 0;
				}
			}
		}
	}	
	
	protected void mFireParticle(string aParticle, Vector3 aPosition)
	{
		if (aParticle.Length > 0)
		{
			string lParticle = "Particles/PAR_" + aParticle;
			GameObject lInstantiatedParticle = (GameObject) GameObject.Instantiate(Resources.Load(lParticle));
			if (lInstantiatedParticle != null)
			{
				lInstantiatedParticle.name = aParticle;
				lInstantiatedParticle.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameDefs.cGAME_ELEMENT_PARTICLE);
				lInstantiatedParticle.transform.position = aPosition;
			}
		}
	}

	private void DeselectProduct(int theProductID)
	{
		int theBlockIndex = GetSwipeBlockIndexForProductID(theProductID, 0);
		clSWBStoreProduct lastSwipeBlock = swipeControl.blocks[theBlockIndex] as clSWBStoreProduct;
		lastSwipeBlock.SetSelected(false);
	}

	public void SetSelectedProduct(int theProductID, bool supressParticles)
	{
		int lastProductSelected = clGameRefs.pProfileManager.mGetShopIndex();
		
		if(lastProductSelected != theProductID)
		{
			DeselectProduct(lastProductSelected);
		}
		
		//activate and get block
		int theBlockIndex = GetSwipeBlockIndexForProductID(theProductID, 0);
		clSWBStoreProduct swipeBlock = swipeControl.blocks[theBlockIndex] as clSWBStoreProduct;
		
		//mark the block as selected
		swipeBlock.SetSelected(true);
		
		//assign new product
		clGameRefs.pProfileManager.mSetShopIndex(theProductID);
		clGameRefs.pProfileManager.mSaveData();
	}


	public clSwipeControlBlock AddProduct(int productCategory, int productID, bool isLastProduct)
	{
		if (productPrefab == null)
		{
			Debug.Log("ERROR: product model prefab is null! maybe its not assigned.");
			return null;
		}
		
		GameObject newProductModel = GameObject.Instantiate(productPrefab);
		clSwipeControlBlock newProductBlock = newProductModel.GetComponent<clSwipeControlBlock>();
		
		if (newProductBlock == null)
		{
			Debug.Log("ERROR: Unable to get swipe control block script from provided product prefab");
			return null;
		}

		swipeControl.AppendCustomBlock(newProductModel);

		clSWBStoreProduct storeProductBlock = newProductBlock as clSWBStoreProduct;

		if (storeProductBlock == null)
		{
			Debug.Log("ERROR: unable to typecast swipe control block to store product block");
			return null;
		}

		storeProductBlock.SetParameters(newProductBlock.index, productID, isLastProduct);

		return newProductBlock;
	}

	//find the index of the swipe block that holds the given product
	public int GetSwipeBlockIndexForProductID(int productID, int productCategory)
	{
		
		foreach(clSWBStoreProduct theBlock in swipeControl.blocks)
		{
			if (theBlock.blockItem.productID == productID)
			{
				return theBlock.index;
			}
		}

		Debug.Log("ERROR: Requested product with ID:" + productID + " and Category: " + productCategory + " was not found in the swipe control!");
		
		//passed index was not found in the swipecontland block list. return error
		return -1;
	}
	
	//-----------------------------------------------------------//
	//	Observers
	//-----------------------------------------------------------//
	public void NTF_BACK_BTN_PRESSED()
	{
		willExit = true;
		clMenuManager.GetInstance().RequestMenuIndex(0);
	}

	public void NTF_BLOCK_ITEM_TOUCH(clNotification n)
	{
		if (willExit)
			return;

		int blockIndex = int.Parse((string)n.pData[clMenuTouchComponent.HASHTABLE_STR2]);

		int productID = int.Parse((string)n.pData[clMenuTouchComponent.HASHTABLE_STR]);
		
		HandleProductBlockTouch(blockIndex, productID);
	}
	
	public void NTF_UNLOCK_BTN()
	{
		if (willExit)
			return;

		//disactivate button so its not possible to press it again
		SetPurchaseRandomState(false);

		UnlockRandomBall(false, 0);
	}

	public static void UnlockSpecificBallSilent(int newBallIndex)
	{
		clProfileManagerDefs.stShop shopData = clGameRefs.pProfileManager.mGetShopData();
		
		shopData.pProduct[newBallIndex] = true;
		
		clGameRefs.pProfileManager.mSetShopData(shopData);
		clGameRefs.pProfileManager.mSaveData();

		clMissionSystem.NotifyMissionEvent(MissionDefs.eMissionItemType.eMIT_SHOP_BUY_ITEM, 1);
	}

	#region FACEBOOK UNLOCK
	//we need a variable to reference shop status, and whether we need to perfom a request
	public static int executeFacebookUnlockRequest = -1;
	
	public float facebookUnlockElapsedTime = 0.0f;
	
	private int popupPleaseWaitID;
	
	#endregion

	public void Update()
	{
		if (willExit)
			return;
		
		#region FACEBOOK UNLOCK REQUEST
		switch (executeFacebookUnlockRequest)
		{
			//show wait pop up for a second, then call facebook. afterwards, unlock the ball
		case 0:
			facebookUnlockElapsedTime = 0.0f;
			
			//show wait poup
			popupPleaseWaitID = clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupNoButtons((int)clPopupManagerDefs.enPopupType.NO_BUTTONS, string.Empty, clLocStrings.cLST_POPUP_MSG_PLEASE_WAIT[clGameData.pLocalization.pLanguageIdx], string.Empty, false);
			
			executeFacebookUnlockRequest++;
			
			break;
			
		case 1:
			//dont do anything for this time (empty)
			executeFacebookUnlockRequest++;
			
			break;
			
		case 2:
			//call Facebook twitt for the plugin
			executeFacebookUnlockRequest++;
			
			clAndroidTools.mCallTelbetorFacebook();
			
			break;
			
		case 3:
			//wait a moment
			facebookUnlockElapsedTime += Time.deltaTime;
			
			if (facebookUnlockElapsedTime >= 1.0f)
			{
				//dismiss the wait popup
				clGameRefs.pMenuManager.pScript.pPopupManager.RequestDismissPopUp(popupPleaseWaitID);
				
				executeFacebookUnlockRequest++;
			}
			
			break;
			
		case 4:
			//Do final stuff (unlock the ball, change indexes, do all the needed stuff for the next ball, etc)
			//Notice we need to unlock the specific ball
			UnlockRandomBall(true, 1);
			
			//end request
			executeFacebookUnlockRequest = -1;
			
			break;
			
		default:
			break;
		}
		#endregion
		
		int swipeControlSelectedIndex = swipeControl.GetActiveIndex();
		
		if(swipeControl.isIdle)
		{
			if(swipeControlSelectedIndex != lastSwipeControlIndex)
			{
				clSWBStoreProduct swipedProduct = swipeControl.blocks[swipeControlSelectedIndex] as clSWBStoreProduct;
				
				//prevent all the ball's indexes from changing. Only the unlocked balls will respond to this index changes until thir window is closed
				if (swipedProduct.blockItem.purchased)
				{
				
					//assign real index (productId + category index * howmanyproducts in category * offset for not messing up Randrom ball
					SetSelectedProduct(swipedProduct.blockItem.productID, true);
					
					//play swipe sound! >>this validates against the menu not being active (we dont need this sound playing the first sound it gets into the store). We dont check for pivot being idle, because we want to hear the sing <<We can check for pivot being idle
					if (pMainPivot.IsIdle())
					{
						clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_SWIPE_SELECT);
					}
				}
				
				//update last index
				lastSwipeControlIndex = swipeControlSelectedIndex;
			}
		}
		else
		{
			if (pMainPivot.IsIdle())
			{
				if (swipeControlSelectedIndex != soundSwipeIndex)
				{
					soundSwipeIndex = swipeControlSelectedIndex;
					
					clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_SWIPE_INDEX);
				}
			}
		}
	}
    #region In-App Purchases
    public void SetupIAP()
    {
        bool showNoAds = clGameRefs.pProfileManager.mGetNoAds();
        NoAdsPivot.gameObject.SetActive(! showNoAds);
       
    }


    private void mBuyProduct(string aProduct)
    {
        clGameRefs.pIAPManager.mPurchaseProduct(aProduct, mBuyProductCallback);
    }


    private void mBuyProductCallback(int aResult)
    {
        switch (aResult)
        {
            case 1:
                {
					clGameRefs.pAdManager.mHideBanner();
					
                    clGameRefs.pProfileManager.mSetNoAds();
                    clGameRefs.pProfileManager.mSaveData();
                    clNotificationCenter.PostNotification(this, "NTF_REMOVE_ADS_BUTTON");
                }
                break;

            case 2:
                {
                    clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty);
                }
                break;

        }
    }

    public void NTF_BTN_NO_ADS()
    {
        if (!clAndroidTools.mIsConnected())
        {
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty);
        }
        else
        {
            mBuyProduct(clIAPManager.cPRODUCT_NOADS);
        }
    }
	
	
    public void NTF_REMOVE_ADS_BUTTON()
    {
        NoAdsPivot.gameObject.SetActive(false);
    }

    public void NTF_BTN_RESTORE_IAP()
    {
		mRestorePurchases();	
    }

    private void mRestorePurchases()
    {
        if (!clAndroidTools.mIsConnected())
        {
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty);
        }
        else
        {
            clGameRefs.pIAPManager.mRestoreTransactions(mRestorePurchasesCallback);
        }
    }


    private void mRestorePurchasesCallback(int aResult)
    {
        switch (aResult)
        {
            case 1:
                {
					clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_ALERT[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_TRANSACTIONS_HAVE_BEEN_RESTORED[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty);
                }
                break;

            case 2:
                {
					clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO, clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty);
                }
                break;

        }
    }
    #endregion

	void OnDestroy()
	{
		System.GC.Collect();
	}
	
}

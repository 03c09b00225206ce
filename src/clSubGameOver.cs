/*
 * Runs the game-over sub-menu: once the run ends, it shows the run score, the best score and the
 * shop currency, and offers one bonus action chosen by a fixed priority order. The order is a
 * rewarded video, then unlocking a random ball, then a timed gift, then sharing the score. Start
 * banks the run's tokens and fills every label before choosing which bonus pivot to show. Button
 * taps and native callbacks arrive as notifications whose names match the public NTF_ methods.
 * Several of those handlers add stars through the profile manager, save, and refresh the currency
 * label. A small state machine in Update waits for the main pivot to settle and, once idle,
 * delivers a delayed share reward.
 */
using UnityEngine;

public class clSubGameOver : clSubMenu
{
	/// <summary>
	/// Stars granted when a rewarded video completes; Start also writes this number onto the reward
	/// button's label.
	/// </summary>
	public const int cVIDEO_REWARD_STAR_AMOUNT = 20;
	/// <summary>
	/// Stars granted for sharing a new best score, whether the share-complete callback or the
	/// delayed delivery in Update grants them.
	/// </summary>
	public const int cSHARE_BEST_SCORE_STAR_AMOUNT = 10;
	/// <summary>
	/// Delay after one gift before the next can be offered. The very first gift of a session
	/// instead waits 30 seconds from Start.
	/// </summary>
	public const int cGIFT_INTERVAL_IN_SECONDS = 240;	//Four minutes
	
	public TextMesh txtLocBtnRewardStars;
	public TextMesh txtLocBtnTapToRestart;
	public TextMesh txtLocShare;
	public TextMesh txtLocShareNewBest;

	/// <summary>
	/// Score, best and currency labels, indexed by DV_LEVEL_SCORE, DV_BEST and DV_CURRENCY, so the
	/// array needs at least DATA_FIELD_COUNT entries.
	/// </summary>
	public TextMesh [] pDataValues;
	/// <summary>
	/// Filled in Start by reference from the profile manager. Later only pNewBest is read, to pick
	/// which share pivot to show.
	/// </summary>
	private stScore pScore;
	
	//State Machine
	public int currentState;
	
	//Counter
	private float elapsedTime;
	
	//Components
	public clMenuPositionComponent pMainPivot;
	public Texture2D gameIconShare;
	/// <summary>
	/// Set in EvaluateFreeCoinsOpportunity when the main camera holds a grabbed picture. Only then
	/// is a sprite built from gameIconShare.
	/// </summary>
	public bool canShareImage;
	/// <summary>
	/// Side in pixels of the square cut from the grabbed texture: twice the camera's grab rect, so
	/// a grab rect of 256 gives a 512 by 512 sprite.
	/// </summary>
	public int shareImageRect;
	/// <summary>
	/// Set only by NTF_SOCIAL_SHARE_BEST_NEW. It decides whether a finished share pays stars or
	/// only shows an informational popup.
	/// </summary>
	public bool isExpectingShareReward;
	public Transform dataPivotTransform;
	public Transform currencyPivot;
	public GameObject sharePivot;
	public GameObject defaultSharePivot;
	public GameObject newBestSharePivot;
	public SpriteRenderer sharePhoto;
	public TextMesh txtShareAmount;
	
	//VIDEO REWARDS
	public GameObject pFreeCoinsPivot;
	private bool freeCoinsButtonIsActive;
	/// <summary>
	/// Handle returned by the popup manager for the "please wait" video popup, kept so
	/// KillIncentivisedPopup can dismiss that exact popup once the video loads or fails.
	/// </summary>
	private int popupIncentivised_ID;
	public TextMesh txtRewardAmount;
	
	//UNLOCK RANDOM BALL
	public GameObject pUnlockRandomPivot;
	public Color colorUnlockDisabled;
	private clMenuColorFader pUnlockColorFader;
	private clMenuTouchComponent pUnlockTouchComponent;
	
	//GIFT
	public static double nextGiftTime;
	/// <summary>
	/// Static, so the 30-second first-run delay is applied once however many times this menu is
	/// created.
	/// </summary>
	public static bool hasInitializedGiftTimeInFirstRun = false;
	public GameObject pGiftPivot;
	
	/// <summary>
	/// Star amounts for successive gifts. After the last entry is reached, every further gift pays
	/// that last amount.
	/// </summary>
	public static int[] cFREE_GIFT_STAR_AMOUNT = new int[]{20,20,15,10}; 
	public static int currentFreeGiftTurn = 0;
	
	//THEMES
	public SpriteRenderer[] themedSprites;
	public TextMesh[] themedTexts;
	public clMenuColorFader tapToRestartFader;
	public clMenuColorFader faderVideoRewards;
	public clMenuColorFader faderGift;
	public clMenuColorFader faderUnlock;
	public clMenuColorFader faderDefaultShare;
	public clMenuColorFader faderNewBestShare;
	
	public Transform frameTransform;
	
	/// <summary>
	/// Set after a best-score share to grant its reward one second later from Update, rather than
	/// inside the share call itself.
	/// </summary>
	public bool willDoAndroidReward;
	public float willDoAndroidRewardTimer;
	
	private bool debugOutputEndGameAction = false;
	
	/// <summary>
	/// Receives the four values that the profile manager's mGetScore writes through its ref
	/// parameters.
	/// </summary>
	private struct stScore
	{
		public int pPrevious;
		public int pCurrent;
		public int pBest;
		public bool pNewBest;
	}

	/// <summary>
	/// Indices into pDataValues.
	/// </summary>
	public const int DV_LEVEL_SCORE = 0;
	public const int DV_BEST = 1;
	public const int DV_CURRENCY = 2;
	public const int DATA_FIELD_COUNT = 3;

	/// <summary>
	/// Update handles only STATE_WAIT_STOP_MOVING and STATE_IDLE. Its increment moves the state to
	/// STATE_SETUP_NEXT_BANG_FIELD, which has no case, and STATE_IDLE is reached only through
	/// CutTheCrap.
	/// </summary>
	private const int STATE_WAIT_STOP_MOVING = 0;
	private const int STATE_SETUP_NEXT_BANG_FIELD = 1;
	private const int STATE_BANG_FIELD = 2;
	private const int STATE_BANG_OVER = 30;
	private const int STATE_IDLE = 40;

	/// <summary>
	/// Copies the current theme colors onto the tinted sprites and texts, and sets each fader's
	/// faded-in color to the text color. Without that last step, a fader's end color would not
	/// match the theme.
	/// </summary>
	public void ApplyTheme()
	{
		for(int i = 0; i < themedSprites.Length; i++)
		{
			themedSprites[i].color = clThemeManager.themeMainColor;
		}
		for(int i = 0; i < themedTexts.Length; i++)
		{
			themedTexts[i].color = clThemeManager.themeSunTextColor;
		}
		tapToRestartFader.fadedInColor = clThemeManager.themeSunTextColor; 
		faderVideoRewards.fadedInColor = clThemeManager.themeSunTextColor; 
		faderGift.fadedInColor = clThemeManager.themeSunTextColor; 
		faderUnlock.fadedInColor = clThemeManager.themeSunTextColor; 
		faderDefaultShare.fadedInColor = clThemeManager.themeSunTextColor; 
		faderNewBestShare.fadedInColor = clThemeManager.themeSunTextColor; 
	}

	/// <summary>
	/// Prepares the screen in a fixed order. Tokens are added and saved before the labels read the
	/// currency, so the run's earnings show at once, and every bonus pivot is hidden before
	/// EvaluateFreeCoinsOpportunity turns on the one it chooses.
	/// </summary>
	void Start()
	{
		//GIFT: Initializing time interval in very first run to let player pay attention to the menu
		if(!hasInitializedGiftTimeInFirstRun)
		{
			hasInitializedGiftTimeInFirstRun = true;
			// Postpones the first gift by 30 seconds of game time, so no gift can be offered on
			// the earliest game-over screens.
			nextGiftTime = Time.time + 30.0f;
		}
		
		ApplyTheme();

		//Sendo texto
		txtLocBtnRewardStars.text = 		clLocStrings.cLST_SUB_GAME_OVER_FREE[clGameData.pLocalization.pLanguageIdx];
		txtLocBtnTapToRestart.text = 		clLocStrings.cLST_SUB_GAME_OVER_TAP_TO_RESTART[clGameData.pLocalization.pLanguageIdx];
		string _lbestLabel =				clLocStrings.cLST_SUB_GAME_OVER_DESC_BEST[clGameData.pLocalization.pLanguageIdx];

		
		txtLocShare.text = 					clLocStrings.cLST_SUB_GAME_OVER_DESC_SHARE[clGameData.pLocalization.pLanguageIdx];
		txtLocShare.transform.localScale = 	clLocStrings.cLST_SUB_GAME_OVER_DESC_SHARE_SCALE[clGameData.pLocalization.pLanguageIdx];
		txtLocShareNewBest.text = 			clLocStrings.cLST_SUB_GAME_OVER_DESC_NEW_BEST[clGameData.pLocalization.pLanguageIdx];
		txtLocShareNewBest.transform.localScale = 	clLocStrings.cLST_SUB_GAME_OVER_DESC_NEW_BEST_SCALE[clGameData.pLocalization.pLanguageIdx];
		
		//Ativando componente de moedas
		pFreeCoinsPivot.SetActive(false);
		freeCoinsButtonIsActive = false;
		txtRewardAmount.text = cVIDEO_REWARD_STAR_AMOUNT.ToString();
		
		//MODULO de UNLOCK
		pUnlockRandomPivot.SetActive(false);
		pUnlockColorFader = pUnlockRandomPivot.GetComponent<clMenuColorFader>();
		pUnlockTouchComponent = pUnlockRandomPivot.GetComponent<clMenuTouchComponent>();
		pUnlockColorFader.enabled = false;
		pUnlockTouchComponent.SetInputEnabled(false);
		pUnlockRandomPivot.GetComponent<SpriteRenderer>().color = colorUnlockDisabled;
		
		//Active Gift
		pGiftPivot.SetActive(false);
		
		//Reset do contador
		elapsedTime = 0;

		//Add tokens
		clGameRefs.pProfileManager.mAddShopTokens(clGameData.pProperties.pTokens);
		// Persists the run's tokens before anything else reads the profile.
		clGameRefs.pProfileManager.mSaveData();

		//Recupera e configura score
		clGameRefs.pProfileManager.mGetScore(
			ref pScore.pPrevious, 
			ref pScore.pCurrent, 
			ref pScore.pBest, 
			ref pScore.pNewBest);

		// Reads the token total after the add above, so the label includes the tokens just earned.
		pDataValues[DV_CURRENCY].text = clAuxFunctions.mFormatValue(clGameRefs.pProfileManager.mGetShopTokens());

		pDataValues[DV_BEST].text = _lbestLabel + " " +  clAuxFunctions.mFormatValue(pScore.pBest);		//Best
		pDataValues[DV_BEST].transform.localScale = clLocStrings.cLST_SUB_GAME_OVER_DESC_BEST_SCALE[clGameData.pLocalization.pLanguageIdx];
		pDataValues[DV_LEVEL_SCORE].text = clAuxFunctions.mFormatValue(pScore.pCurrent);//Current
		
		//Start sharing process
		sharePivot.gameObject.SetActive(false);
		isExpectingShareReward = false;
		
		//Deciese el opciones
		EvaluateFreeCoinsOpportunity();
		
		// Widens the frame on screens wider than a 0.6 width-to-height ratio. A 1080 by 1920
		// screen is 0.5625 and stays unchanged, while 1536 by 2048 is 0.75 and scales the frame's
		// x by 1.15.
		float aspectRatio = ((float)Screen.width/(float)Screen.height) ;
		
		if( aspectRatio > 0.6f)
		{
			// The excess over 0.6 is used directly as a fraction of the current x scale.
			float percentMult = aspectRatio - 0.6f;
			frameTransform.localScale = new Vector3(frameTransform.localScale.x + (frameTransform.localScale.x * percentMult), frameTransform.localScale.y, frameTransform.localScale.z);
		}
	}

	/// <summary>
	/// Runs once per frame and only acts in the two states that have cases.
	/// </summary>
	void Update()
	{
		switch(currentState)
		{
			case STATE_WAIT_STOP_MOVING:		//STATE WAIT STOP MOVING
			{
				if(pMainPivot.IsIdle())
				{
					// Advances once the main pivot reports idle. No later state is handled here,
					// so this case runs only until the pivot settles.
					currentState++;
				}
			}
			break;
			
			case STATE_IDLE:
			{
				//ANDROID FIX - Sometimes the facebook crash
				if(willDoAndroidReward && Time.time > willDoAndroidRewardTimer)
				{
					willDoAndroidReward = false;
					// Reached only in STATE_IDLE, which NTF_SOCIAL_SHARE_DEFAULT guarantees by
					// calling CutTheCrap before it arms the timer.
					DeliverAndroidShareReward();
				}
			}
			break;
		}
		
	}

	#region ANIMATED COMPONENTS
	/// <summary>
	/// Both spring calls pass a zero delay multiple, so the main pivot moves immediately.
	/// </summary>
	public override void SpringInComponents ()
	{
		pMainPivot.SpringToShowingPosition(SUBMENU_INTERVAL_MULT * 0);
	}

	public override void SpringOutComponents ()
	{		
		pMainPivot.SpringToHiddenPosition(SUBMENU_INTERVAL_MULT * 0);
	}
	#endregion

	#region OBSERVERS SYSTEM

	/// <summary>
	/// Each name here matches a public method of the same name on this class. Entries must be kept
	/// in step with UnRegisterObservers.
	/// </summary>
	public override void RegisterObservers()
	{
		base.RegisterObservers();
		
		clNotificationCenter.AddObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.AddObserver(this, "NTF_GO_PLAY_AGAIN_BTN");
		clNotificationCenter.AddObserver(this, "NTF_GO_SHOP_BTN");
		clNotificationCenter.AddObserver(this, "NTF_GAME_CENTER");
		clNotificationCenter.AddObserver(this, "NTF_SOCIAL_SHARE_BEST_NEW");
		clNotificationCenter.AddObserver(this, "NTF_SOCIAL_SHARE_DEFAULT");
		clNotificationCenter.AddObserver(this, "NTF_TWITTER");
		clNotificationCenter.AddObserver(this, "NTF_FREE_COINS_BTN");
		clNotificationCenter.AddObserver(this, "NTF_INCENTIVISED_REWARD_COMPLETE");
		clNotificationCenter.AddObserver(this, "NTF_INCENTIVISED_VIDEO_AVAILABLE");
		clNotificationCenter.AddObserver(this, "NTF_INCENTIVISED_VIDEO_FAILED");
		clNotificationCenter.AddObserver(this, "NTF_UNLOCK_BTN");
		clNotificationCenter.AddObserver(this, "NTF_GIFT_BTN");
		clNotificationCenter.AddObserver(this, "NTF_RESTOREDATAPIVOTS");
		clNotificationCenter.AddObserver(this, "NTF_FACE_LIKE");
		clNotificationCenter.AddObserver(this, "NTF_RATE_GAME");
		clNotificationCenter.AddObserver(this, "NTF_REPOSITION_TAP_TO_PLAY_TEXT");
		clNotificationCenter.AddObserver(this, "NTF_HIGH_SCORE_SHARE_COMPLETE");
		clNotificationCenter.AddObserver(this, "NTF_HIGH_SCORE_SHARE_FAILED");
	}

	/// <summary>
	/// Removes the same 19 names that RegisterObservers added.
	/// </summary>
	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();
		
		clNotificationCenter.RemoveObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_GO_PLAY_AGAIN_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_GO_SHOP_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_GAME_CENTER");
		clNotificationCenter.RemoveObserver(this, "NTF_SOCIAL_SHARE_BEST_NEW");
		clNotificationCenter.RemoveObserver(this, "NTF_SOCIAL_SHARE_DEFAULT");
		clNotificationCenter.RemoveObserver(this, "NTF_TWITTER");
		clNotificationCenter.RemoveObserver(this, "NTF_FREE_COINS_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_INCENTIVISED_REWARD_COMPLETE");
		clNotificationCenter.RemoveObserver(this, "NTF_INCENTIVISED_VIDEO_AVAILABLE");
		clNotificationCenter.RemoveObserver(this, "NTF_INCENTIVISED_VIDEO_FAILED");
		clNotificationCenter.RemoveObserver(this, "NTF_UNLOCK_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_GIFT_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_RESTOREDATAPIVOTS");
		clNotificationCenter.RemoveObserver(this, "NTF_FACE_LIKE");
		clNotificationCenter.RemoveObserver(this, "NTF_RATE_GAME");
		clNotificationCenter.RemoveObserver(this, "NTF_REPOSITION_TAP_TO_PLAY_TEXT");
		clNotificationCenter.RemoveObserver(this, "NTF_HIGH_SCORE_SHARE_COMPLETE");
		clNotificationCenter.RemoveObserver(this, "NTF_HIGH_SCORE_SHARE_FAILED");
		// Drops the reference to the grabbed share texture when the menu stops listening.
		gameIconShare = null;
	}
	
	#endregion
	
	//Clean
	private void UnlockRandomBall()
	{
		//Pega os dados da loja
		clProfileManagerDefs.stShop _lshopdata = clGameRefs.pProfileManager.mGetShopData();
		
		//Rouba o dinheiro dele
		_lshopdata.pTokens-= clSubShop.cRANDOM_BALL_COST;
		
		//Pega o random
		int _lrndBall = clGameRefs.pProfileManager.mGetRandomProductForPurchase();
		
		//Deixa comprado o produto
		_lshopdata.pProduct[_lrndBall] = true;
		
		// Also sets the newly bought ball as the shop's selected index.
		_lshopdata.pIndex = _lrndBall;
		
		//CONFIGURA A BOLA DESBLOQUEADA PARA O POPUP SABER DEPOIS
		clPopupFunnyUnlock.BallToBeUnlockedIndex = _lrndBall;		
		
		//Salva os dados
		clGameRefs.pProfileManager.mSetShopData(_lshopdata);
		// Saves only after the tokens, the purchase flag and the index have all been changed on
		// the same copy of the shop data.
		clGameRefs.pProfileManager.mSaveData();
		
		//Update currency && data
		UpdatePlayerCurrency();
		// The popup is given "NTF_RESTOREDATAPIVOTS" as its notification. That handler reactivates
		// the currency and data pivots hidden just below.
		clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.FUN_UNLOCK,clLocStrings.cLST_POPUP_TITLE_CONGRATULATIONS[clGameData.pLocalization.pLanguageIdx],string.Empty,clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],"NTF_RESTOREDATAPIVOTS");
		
		// Hidden while the unlock popup is up and shown again by NTF_RESTOREDATAPIVOTS.
		currencyPivot.gameObject.SetActive(false);
		dataPivotTransform.gameObject.SetActive(false);
		
		// Counts the unlock as one confirmed shop purchase for missions.
		clMissionSystem.NotifyMissionEvent((int)clMissionEventManager.enBroadcastEvents.EVENT_SHOP_PURCHASE_CONFIRMED,1,null);
	}
	
	/// <summary>
	/// Shows again the pivots hidden by UnlockRandomBall and puts the restart text back in place.
	/// </summary>
	public void NTF_RESTOREDATAPIVOTS()
	{
		currencyPivot.gameObject.SetActive(true);
		dataPivotTransform.gameObject.SetActive(true);
		
		RepositionTapToPlayText();
	}
	
	/// <summary>
	/// Pays the amount for the current gift turn, shows the earned-stars popup, saves, and
	/// refreshes the currency label. For example, turns 0 to 3 pay 20, 20, 15 and then 10 for every
	/// later gift.
	/// </summary>
	private void ExecuteGift()
	{
		int _freeStarsAmount = cFREE_GIFT_STAR_AMOUNT[currentFreeGiftTurn];
		clPopupEarnedStars.rewardAmount = _freeStarsAmount;
		clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.EARNING_STARS, clLocStrings.cLST_POPUP_TITLE_CONGRATULATIONS[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_YOU_EARNED[clGameData.pLocalization.pLanguageIdx],clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);
		
		//Add tokens
		clGameRefs.pProfileManager.mAddShopTokens(_freeStarsAmount);
		clGameRefs.pProfileManager.mSaveData();
		
		UpdatePlayerCurrency();
		
		// Stops at the last index so the array is never read past its end.
		if(currentFreeGiftTurn < cFREE_GIFT_STAR_AMOUNT.Length - 1)
		{
			currentFreeGiftTurn++;
		}
		
	}

	/// <summary>
	/// Forces the state machine into STATE_IDLE, so the delayed share reward in Update can run
	/// after any button press.
	/// </summary>
	private void CutTheCrap()
	{
		if(currentState != STATE_IDLE)
		{
			currentState = STATE_IDLE;
		}
	}
	
	/// <summary>
	/// Rebuilds the currency label from the saved token count using the shared number formatter.
	/// </summary>
	private void UpdatePlayerCurrency()
	{
		pDataValues[DV_CURRENCY].text = clAuxFunctions.mFormatValue(clGameRefs.pProfileManager.mGetShopTokens());
	}

	/// <summary>
	/// Chooses the single bonus offer. If video ads are enabled, only the free-coins button is
	/// shown. Otherwise the unlock button appears when tokens cover the random-ball cost and a ball
	/// remains. Failing that, a gift appears when its timer has passed and a ball remains, and if
	/// no gift was shown the share options appear.
	/// </summary>
	private void EvaluateFreeCoinsOpportunity()
	{
		//Native Ad with video?
		if(clGameRefs.pAdManager.pEnableVideo)
		{
			if(debugOutputEndGameAction)
			{
				Debug.Log("Offering Video Reward...");
			}
			// The other three pivots are hidden explicitly, so the video button appears alone.
			ShowFreeCoinsVideoAd();
			pUnlockRandomPivot.SetActive(false);
			pGiftPivot.SetActive(false);
			sharePivot.gameObject.SetActive(false);		
		}
		else
		{		
			if(debugOutputEndGameAction)
			{
				Debug.Log("Evaluating free coins...");
			}
			
			// True when tokens are at least equal to the random ball cost.
			bool playerHasCurrency = clGameRefs.pProfileManager.mGetShopTokens() >= clSubShop.cRANDOM_BALL_COST;
			bool productToBeUnlocked = clGameRefs.pProfileManager.mGetProductsAvailableForPurchase();
			
			//PRIORITY #1: Unlock Ball
			if(playerHasCurrency && productToBeUnlocked)
			{
				if(debugOutputEndGameAction)
				{
					Debug.Log("Prompting to unlock a new player...");
				}
				// The fader, the object and its touch input are all switched on together, matching
				// the three things Start switched off.
				pUnlockColorFader.enabled = true;
				pUnlockRandomPivot.SetActive(true);
				pUnlockTouchComponent.SetInputEnabled(true);
			}
			else
			{	
				if(debugOutputEndGameAction)
				{
					Debug.Log("No currency or no more players...");
				}
				bool giftWasActivated = false;
				
				// With no ball left to buy, no gift is offered either, because the gift test below
				// also requires productToBeUnlocked.
				if(!productToBeUnlocked)
				{
					if(debugOutputEndGameAction)
					{
						Debug.Log("No more players to unlock with currency...");
					}
					pUnlockRandomPivot.SetActive(false);
				}
				else
				{
					if(debugOutputEndGameAction)
					{
						Debug.Log("GIFT: Current Time:" + Time.time);
						Debug.Log("GIFT: Gift Time:" + nextGiftTime);
						Debug.Log("GIFT: To next gift = " + (nextGiftTime - Time.time));
					}
				}			

				//STEP #2: Verifying if can show gift
				if(Time.time > nextGiftTime && productToBeUnlocked)
				{
					giftWasActivated = true;
					// Restarts the wait, so the next gift is possible 240 seconds after this one
					// was offered.
					nextGiftTime = Time.time + cGIFT_INTERVAL_IN_SECONDS;
					if(debugOutputEndGameAction)
					{
						Debug.Log("Activating gift...");
					}
					pUnlockRandomPivot.SetActive(false);
					pGiftPivot.SetActive(true);
				}
			
		
				//STEP #3: Can't show gift, display share options instead if possible && only if
				if(!giftWasActivated)
				{
					if(debugOutputEndGameAction)
					{
						Debug.Log("Offer to share the score...");
					}
					
					// Reached both when balls remain but the gift timer has not passed, and when
					// no ball remains at all.
					sharePivot.gameObject.SetActive(true);
					
					// Unity's implicit bool conversion on the texture is false when none was
					// grabbed.
					if(clGameRefs.pMainCamera.pScript.sharePictureGrab)
					{
						canShareImage = true;
						gameIconShare = clGameRefs.pMainCamera.pScript.sharePictureGrab;
						shareImageRect = clGameRefs.pMainCamera.pScript.pTextureGrabRect * 2;
					}
					else{
						canShareImage = false;
					}
					
					//Load texture if possible
					if(canShareImage)
					{
						// Pixels per unit follow the grab size. A grab rect of 256 gives 512
						// pixels at 400 per unit, and one of 128 gives 256 pixels at 200; both
						// show the sprite 1.28 units wide.
						Sprite _sprite = Sprite.Create(gameIconShare, new Rect(0,0,shareImageRect,shareImageRect), new Vector2(0.5f, 0.5f), clGameRefs.pMainCamera.pScript.pTextureGrabRect == 256 ? 400 : 200 );
						if(_sprite)
						{
							SpriteRenderer renderer = this.sharePhoto.GetComponent<SpriteRenderer>();
				            renderer.sprite = _sprite;
						}
						else{
							if(debugOutputEndGameAction)
							{
								Debug.Log("ERROR: Unable to apply texture to sprite");
							}
						}
					}
					else{
						if(debugOutputEndGameAction)
						{
							Debug.Log("Can't share");
						}
					}
					
					//Configure sharing text
					if(pScore.pNewBest)
					{
						if(debugOutputEndGameAction)
						{
							Debug.Log("New Best...");
						}
						// Only the new-best pivot shows the star reward, using the text "= 10x"
						// built from the constant.
						newBestSharePivot.SetActive(true);
						txtShareAmount.text = "= " + cSHARE_BEST_SCORE_STAR_AMOUNT + "x";
					}
					else
					{
						if(debugOutputEndGameAction)
						{
							Debug.Log("Default Share...");
						}
						defaultSharePivot.SetActive(true);
					}
					
				}
			}
		}		
	}



	/// <summary>
	/// Notification entry point that puts the restart text back at its fixed position.
	/// </summary>
	public void NTF_REPOSITION_TAP_TO_PLAY_TEXT()
	{
		//BUG: Need to reposition the text that says "Tap to restart"
		RepositionTapToPlayText();
	}
	
	/// <summary>
	/// Resets the restart text to a fixed local position. The unlock, gift, share and reward paths
	/// each call this after changing the layout.
	/// </summary>
	private void RepositionTapToPlayText()
	{
		if(debugOutputEndGameAction)
		{
			Debug.Log("Repositioning Text");
		}
		
		this.tapToRestartFader.gameObject.transform.localPosition = new Vector3(0,-0.081f,0);
	}

	/// <summary>
	/// Shows the rewarded-video button and records that it is active.
	/// </summary>
	private void ShowFreeCoinsVideoAd()
	{			
		freeCoinsButtonIsActive = true;
		pFreeCoinsPivot.SetActive(true);		
	}
	
	/// <summary>
	/// Hides the rewarded-video button and records that it is inactive.
	/// </summary>
	private void HideFreeCoinsVideoAd()
	{
		freeCoinsButtonIsActive = false;
		pFreeCoinsPivot.SetActive(false);	
	}


	/// <summary>
	/// Without a connection it shows an error popup and leaves the button visible. Otherwise it
	/// hides the button, requests a video, and shows a waiting popup with no buttons until a video
	/// callback dismisses it.
	/// </summary>
	public void NTF_FREE_COINS_BTN()
	{
		if(!clAndroidTools.mIsConnected())
		{
			//Mostra popup de no device/ no internet
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO,clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);
			return;
		}
		
		CutTheCrap();
		
		HideFreeCoinsVideoAd();
		
		clGameRefs.pAdManager.mRequestVideo();
	
		// The returned ID is stored so that either video callback can close this popup.
		popupIncentivised_ID = clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupNoButtons((int)clPopupManagerDefs.enPopupType.INCENTIVISED,
			clLocStrings.cLST_POPUP_MSG_FREE_ORBS[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_PLEASE_WAIT[clGameData.pLocalization.pLanguageIdx], string.Empty, false, 0f);
	}
	
	/// <summary>
	/// Dismisses the waiting popup opened by NTF_FREE_COINS_BTN, using its stored ID.
	/// </summary>
	public void KillIncentivisedPopup()
	{
		clGameRefs.pMenuManager.pScript.pPopupManager.RequestDismissPopUp(popupIncentivised_ID);	
	}
	
	/// <summary>
	/// Grants the video reward: it sets the popup's amount first so the popup shows the right
	/// number, then adds and saves the stars and refreshes the currency.
	/// </summary>
	public void NTF_INCENTIVISED_REWARD_COMPLETE()
	{
		clPopupEarnedStars.rewardAmount = cVIDEO_REWARD_STAR_AMOUNT;
		
		clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.EARNING_STARS,clLocStrings.cLST_POPUP_TITLE_CONGRATULATIONS[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_YOU_EARNED[clGameData.pLocalization.pLanguageIdx],clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);

		//Add tokens
		clGameRefs.pProfileManager.mAddShopTokens(cVIDEO_REWARD_STAR_AMOUNT);
		clGameRefs.pProfileManager.mSaveData();

		pDataValues[DV_CURRENCY].text = clGameRefs.pProfileManager.mGetShopTokens().ToString();
		UpdatePlayerCurrency();
		
		RepositionTapToPlayText();
	}




	#region NATIVE CALLBACKS

	/// <summary>
	/// Called when a high-score share completes. A plain share only shows a confirmation, while a
	/// best-score share grants stars and hides the share pivot.
	/// </summary>
	public void NTF_HIGH_SCORE_SHARE_COMPLETE()
	{
		if(!isExpectingShareReward)
		{
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO,string.Empty,clLocStrings.cLST_POPUP_MSG_SCORE_SHARED[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);	
			return;
		}
		
		// Set before the popup is requested so that the earned-stars popup displays this amount.
		clPopupEarnedStars.rewardAmount = cSHARE_BEST_SCORE_STAR_AMOUNT;
		
		clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.EARNING_STARS,clLocStrings.cLST_POPUP_TITLE_CONGRATULATIONS[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_YOU_EARNED[clGameData.pLocalization.pLanguageIdx],clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);
		
		//Add tokens
		clGameRefs.pProfileManager.mAddShopTokens(cSHARE_BEST_SCORE_STAR_AMOUNT);
		clGameRefs.pProfileManager.mSaveData();
		
		pDataValues[DV_CURRENCY].text = clGameRefs.pProfileManager.mGetShopTokens().ToString();
		UpdatePlayerCurrency();

		// Hiding the share pivot here removes the share option after it has paid out.
		sharePivot.SetActive(false);
		RepositionTapToPlayText();
	}

	/// <summary>
	/// Shows a popup saying the share failed; no state changes.
	/// </summary>
	public void NTF_HIGH_SCORE_SHARE_FAILED()
	{
		clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO,string.Empty,clLocStrings.cLST_POPUP_MSG_FAILED_TO_SHARE[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);	
	}
	
	/// <summary>
	/// Grants the best-score share stars from Update, once the one-second delay armed in
	/// NTF_SOCIAL_SHARE_DEFAULT has passed.
	/// </summary>
	public void DeliverAndroidShareReward()
	{
		clPopupEarnedStars.rewardAmount = cSHARE_BEST_SCORE_STAR_AMOUNT;
		
		clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.EARNING_STARS,clLocStrings.cLST_POPUP_TITLE_CONGRATULATIONS[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_YOU_EARNED[clGameData.pLocalization.pLanguageIdx],clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);
		
		//Add tokens
		clGameRefs.pProfileManager.mAddShopTokens(cSHARE_BEST_SCORE_STAR_AMOUNT);
		clGameRefs.pProfileManager.mSaveData();
		
		pDataValues[DV_CURRENCY].text = clGameRefs.pProfileManager.mGetShopTokens().ToString();
		UpdatePlayerCurrency();
	}


	/// <summary>
	/// The video is ready, so the waiting popup is closed before the video starts.
	/// </summary>
	public void NTF_INCENTIVISED_VIDEO_AVAILABLE()
	{
		KillIncentivisedPopup();
		clGameRefs.pAdManager.mShowVideo();
	}

	/// <summary>
	/// The video could not be loaded, so the waiting popup is replaced by a try-again-later popup.
	/// </summary>
	public void NTF_INCENTIVISED_VIDEO_FAILED()
	{
		KillIncentivisedPopup();
		clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO,clLocStrings.cLST_POPUP_TITLE_OOPS[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);
	}


	#endregion

	#region SELECTOR BUTTONS

	#region GAME CONTROLS
	/// <summary>
	/// Leaves for the main menu: it idles the state machine, turns off the ads shown by mCtrlShow,
	/// clears the menu, and then tells the game manager.
	/// </summary>
	public void NTF_GO_MENU_BTN()
	{
		CutTheCrap();
		
		clGameRefs.pAdManager.mCtrlShow(false);
		
		//Prepara menu
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		//Solicita back
		clGameRefs.pGameManager.mEventGameOverBtMainMenu();
	}

	/// <summary>
	/// Same sequence as the menu button but asks the game manager to start another run.
	/// </summary>
	public void NTF_GO_PLAY_AGAIN_BTN()
	{
		CutTheCrap();
		
		clGameRefs.pAdManager.mCtrlShow(false);
		
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		clGameRefs.pGameManager.mEventGameOverBtPlayAgain();
	}

	/// <summary>
	/// Same sequence, ending in the game manager's shop event.
	/// </summary>
	public void NTF_GO_SHOP_BTN()
	{
		CutTheCrap();
		
		clGameRefs.pAdManager.mCtrlShow(false);
		
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		clGameRefs.pGameManager.mEventBtShop();
	}
	#endregion

	#region GAME CENTER AND TWITTER
	/// <summary>
	/// Idles the state machine and opens the leaderboard.
	/// </summary>
	public void NTF_GAME_CENTER()
	{
		CutTheCrap();
		
		clGameCenterWrapper.pInstance.mShowLeaderboard();
	}

	/// <summary>
	/// Marks the share as rewarded before running the default share, which reads this flag at its
	/// end.
	/// </summary>
	public void NTF_SOCIAL_SHARE_BEST_NEW()
	{
		isExpectingShareReward = true;
		//Share best score with same logic as a default share
		NTF_SOCIAL_SHARE_DEFAULT();
	}

	/// <summary>
	/// Builds a localized message around the saved best score, not the current run score, and
	/// shares it with the grabbed image. When the share is a rewarded one, it also schedules the
	/// reward.
	/// </summary>
	public void NTF_SOCIAL_SHARE_DEFAULT()
	{
		CutTheCrap();

		//Compoe texto
		int _lscore = clGameRefs.pProfileManager.mGetScoreBest();

		// Joins the localized phrases and the score with single spaces, leaving a trailing space
		// before the store link is appended.
		string _lscoreText =	clLocStrings.cLST_SHARE_OMG_I_JUST_SCORED[clGameData.pLocalization.pLanguageIdx] + " " 
								+ _lscore + " " 
								+ clLocStrings.cLST_SHARE_ON_SPIRAL_TOWER[clGameData.pLocalization.pLanguageIdx] + " " 
								+ clLocStrings.cLST_SHARE_CAN_YOU_BEAT_MY_SCORE[clGameData.pLocalization.pLanguageIdx] + " "; 
		
		clAndroidTools.ShareScreenshot(gameIconShare, _lscoreText + "market://details?id=com.telbetor.spiraltower", "Spiral Tower");
		//SEND MISSION EVENT
		clMissionSystem.NotifyMissionEvent((int)clMissionEventManager.enBroadcastEvents.EVENT_FB_SHARE_HISCORE_COMPLETED,1,null);
				
		//ANDROID FIX - Sometimes the facebook crash
		if(isExpectingShareReward)
		{
			// Arms Update's delayed delivery one second ahead. The share pivot is hidden at once
			// so it cannot be tapped again.
			willDoAndroidReward = true;
			willDoAndroidRewardTimer = Time.time + 1.0f;
			sharePivot.SetActive(false);
			RepositionTapToPlayText();
		}
	}

	/// <summary>
	/// Opens a fixed web address in the platform browser.
	/// </summary>
	public void NTF_TWITTER()
	{
		Application.OpenURL("https://twitter.com/telbetorgames");
	}
	
	/// <summary>
	/// Hands off to the main menu's shared rating routine.
	/// </summary>
	public void NTF_RATE_GAME()
	{
		clSubMain.ExecuteRate();
	}
	
	/// <summary>
	/// Without a connection it shows the error popup and stops. Otherwise it opens the social
	/// profile and unlocks ball 1 without a popup, if it is not already owned.
	/// </summary>
	public void NTF_FACE_LIKE()
	{
		if(!clAndroidTools.mIsConnected())
		{
			//Mostra popup de no device/ no internet
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.INFO,clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx],string.Empty);
			return;
		}
		
		//Chama perfil no android
		clAndroidTools.mCallTelbetorFacebook();
		
		// Skips the unlock when product 1 is already marked as purchased.
		if(!clGameRefs.pProfileManager.mGetShopPurchaseState(1))
		{
			clSubShop.UnlockSpecificBallSilent(1);
		}
	}
	#endregion
	
	/// <summary>
	/// The button is hidden before the purchase so it cannot be tapped twice during the unlock
	/// popup.
	/// </summary>
	public void NTF_UNLOCK_BTN()
	{
		CutTheCrap();
		
		pUnlockRandomPivot.SetActive(false);
		
		//BUGFIX
		RepositionTapToPlayText();
		
		UnlockRandomBall();
	}
	
	/// <summary>
	/// The gift pivot is hidden before paying out, so each gift can be claimed only once.
	/// </summary>
	public void NTF_GIFT_BTN()
	{
		CutTheCrap();
		
		pGiftPivot.SetActive(false);
		
		//BUGFIX
		RepositionTapToPlayText();
		
		// Pays the current gift turn.
		ExecuteGift();
	}
		
	#endregion
}

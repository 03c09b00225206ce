/*
 * Builds the eight sub-menu prefabs in the order mSubMenus returns them (the //-- N markers give
 * each one's index), and the ten-slot popup table. Each sub-menu is a SceneBuilder.mPrefab root
 * holding its clSub* script and one or more pivots, each created with a hide offset, left, right,
 * up or down. The script's public fields are filled with the buttons, texts, sprites and faders
 * made under those pivots. Buttons come from SceneBuilder.mButton, carry the NTF_ notification
 * string they are given, and sit on a grid in steps of 1.3 so that no two share a spot. Popups
 * share one builder that fills same-named fields by reflection, and theme materials are cached in
 * static arrays.
 */
using UnityEngine;

// The sub-menu and popup prefabs the menu manager holds (blank art). The menu camera sees x -3.75..3.75,
// y -5..5 round the origin; every button has its own spot there, none at the play-area point the host
// holds (0, -2.07), at the swipe's start (0, 0) of the carousels, or under the HUD's pause button (top right).
public class PrefabsMenus
{
	//--
	private static readonly Vector3 cHIDE_DOWN = new Vector3(0f, -12f, 0f);
	/// <summary>
	/// Each hide offset exceeds the camera's visible half-extent in its direction: 12 exceeds 5,
	/// and 10 exceeds 3.75.
	/// </summary>
	private static readonly Vector3 cHIDE_UP = new Vector3(0f, 12f, 0f);
	private static readonly Vector3 cHIDE_LEFT = new Vector3(-10f, 0f, 0f);
	private static readonly Vector3 cHIDE_RIGHT = new Vector3(10f, 0f, 0f);
	/// <summary>
	/// Used for the default cover colour and for disabled unlock buttons.
	/// </summary>
	private static readonly Color cGREY = new Color(0.5f, 0.5f, 0.5f, 1f);
	//--

	//-- made once a process, as assets live for the app's run (clSubThemeSelect colours them once an app run)
	private static Material[] pTowerMaterials;
	/// <summary>
	/// Filled on first use through mThemeMaterials' ref parameter and reused by every later build.
	/// </summary>
	private static Material[] pStepsMaterials;
	//--


	//--
	private static GameObject mButtonObj(GameObject aParent, string aNotification, float aX, float aY)
	{
		// Places the button at (aX, aY, 0) in the parent's space. It returns the GameObject, so
		// callers can reach its collider or sprite or add scalers.
		return SceneBuilder.mButton(aParent, aNotification, new Vector3(aX, aY, 0f)).gameObject;
	}

	private static TextMesh mLabel(GameObject aParent, string aName)
	{
		return SceneBuilder.mText(aParent, aName, new Vector3(0f, 0f, -0.1f));
	}

	private static SpriteRenderer[] mThemed(GameObject aParent)
	{
		// A one-element array holding a sprite named "Themed" at z 1, used as a menu's
		// themedSprites.
		return new SpriteRenderer[] { SceneBuilder.mSprite(aParent, "Themed", new Vector3(0f, 0f, 1f)) };
	}

	private static clSwipeControl mSwipe(GameObject aParent, float aSpacing)
	{
		// The carousel's control sits 0.3 up. Its block spacing is 2.5 in the shop and themes
		// menus and 3 in missions.
		clSwipeControl lSwipe = SceneBuilder.mChildWith<clSwipeControl>(aParent, "SwipeControl", new Vector3(0f, 0.3f, 0f));
		lSwipe.blockSpacing = aSpacing;
		return lSwipe;
	}
	//--


	//--
	public static clFadeShadow mShadow(string aName)
	{
		// Public builder for a fade-shadow prefab: a sprite named after the prefab and a
		// clFadeShadow whose fader comes from SceneBuilder.mFader.
		GameObject lRoot = SceneBuilder.mPrefab(aName);
		SceneBuilder.mAdd<SpriteRenderer>(lRoot).sprite = SceneBuilder.mSpriteAsset(aName);
		clFadeShadow lShadow = SceneBuilder.mAdd<clFadeShadow>(lRoot);
		lShadow.fader = SceneBuilder.mFader(lRoot);
		return lShadow;
	}
	//--


	//-- 0
	private static GameObject mMain()
	{
		GameObject lRoot = SceneBuilder.mPrefab("SubMain");
		clSubMain lMenu = SceneBuilder.mAdd<clSubMain>(lRoot);

		lMenu.pMainPivot = SceneBuilder.mPivot(lRoot, "MainPivot", cHIDE_DOWN);
		GameObject lMain = lMenu.pMainPivot.gameObject;
		GameObject lPlay = mButtonObj(lMain, "NTF_BTN_PLAY", 0f, 0.5f);
		// With a 3 by 1.2 collider centred at y 0.5, the play button covers x -1.5 to 1.5 and y
		// -0.1 to 1.1, which stays clear of the hold point at y -2.07.
		lPlay.GetComponent<BoxCollider2D>().size = new Vector2(3f, 1.2f);
		lMenu.txtTapToPlay = mLabel(lPlay, "TapToPlay");
		lMenu.tapToPlayFader = SceneBuilder.mFader(lMenu.txtTapToPlay.gameObject);
		lMenu.tapToPlayFader.style = clMenuColorFader.STYLE.STYLE_LOOP;

		lMenu.pTitlePivot = SceneBuilder.mPivot(lRoot, "TitlePivot", cHIDE_UP);
		lMenu.themedSprites = new SpriteRenderer[] { SceneBuilder.mSprite(lMenu.pTitlePivot.gameObject, "Title", new Vector3(0f, 3.5f, 0f)) };
		lMenu.pTowerPivot = SceneBuilder.mPivot(lRoot, "TowerPivot", cHIDE_DOWN);

		lMenu.pPivotL = SceneBuilder.mPivot(lRoot, "PivotL", cHIDE_LEFT);
		GameObject lLeft = lMenu.pPivotL.gameObject;
		// The sound button's renderer and the on/off sprite pair are handed over together, so the
		// menu can swap the button's look.
		lMenu.soundButtonSprite = mButtonObj(lLeft, "NTF_BTN_SOUND", -2.6f, -3.9f).GetComponent<SpriteRenderer>();
		lMenu.soundFxSprites = new Sprite[] { SceneBuilder.mSpriteAsset("SoundOn"), SceneBuilder.mSpriteAsset("SoundOff") };
		// The left column uses x -2.6 for rows -3.9, -2.6 and -1.3, and x -1.3 at -3.9. The right
		// pivot mirrors this at 2.6 and 1.3.
		mButtonObj(lLeft, "NTF_BTN_RATE_APP", -2.6f, -2.6f);
		mButtonObj(lLeft, "NTF_BTN_OPTIONS", -2.6f, -1.3f);
		mButtonObj(lLeft, "NTF_BTN_GAME_CENTER", -1.3f, -3.9f);

		lMenu.pPivotR = SceneBuilder.mPivot(lRoot, "PivotR", cHIDE_RIGHT);
		GameObject lRight = lMenu.pPivotR.gameObject;
		GameObject lShop = mButtonObj(lRight, "NTF_BTN_SHOP", 2.6f, -3.9f);
		lMenu.shopBtn = lShop.transform;
		lMenu.shopScaler = SceneBuilder.mAdd<clMenuScaler>(lShop);
		GameObject lMissions = mButtonObj(lRight, "NTF_BTN_MISSIONS", 2.6f, -2.6f);
		lMenu.missionsScaler = SceneBuilder.mAdd<clMenuScaler>(lMissions);
		lMenu.missionsScaler.style = clMenuScaler.STYLE.STYLE_LOOP;		// pulses while rewards wait
		// The counter sits at the missions button's upper right corner, at (0.4, 0.4), with its
		// text as a child.
		lMenu.missionCounterPivot = SceneBuilder.mChild(lMissions, "MissionCounter", new Vector3(0.4f, 0.4f, -0.1f));
		lMenu.txtMissionCounter = mLabel(lMenu.missionCounterPivot, "Count");
		mButtonObj(lRight, "NTF_BTN_THEMES", 2.6f, -1.3f);
		mButtonObj(lRight, "NTF_BTN_RESET_TUTORIAL", 1.3f, -3.9f);
		return lRoot;
	}
	//--


	//-- 1
	private static GameObject mDebugConsole()
	{
		GameObject lRoot = SceneBuilder.mPrefab("SubDebugConsole");
		clSubDebugConsole lMenu = SceneBuilder.mAdd<clSubDebugConsole>(lRoot);
		lMenu.pMainPivot = SceneBuilder.mPivot(lRoot, "MainPivot", cHIDE_DOWN);
		// The back button sits top left at (-2.6, 3.9), away from the pause button's corner.
		mButtonObj(lMenu.pMainPivot.gameObject, "NTF_BTN_BACK", -2.6f, 3.9f);
		return lRoot;
	}
	//--


	//-- 2
	private static GameObject mGameOver()
	{
		GameObject lRoot = SceneBuilder.mPrefab("SubGameOver");
		clSubGameOver lMenu = SceneBuilder.mAdd<clSubGameOver>(lRoot);
		lMenu.pMainPivot = SceneBuilder.mPivot(lRoot, "MainPivot", cHIDE_DOWN);
		GameObject lMain = lMenu.pMainPivot.gameObject;

		lMenu.frameTransform = SceneBuilder.mSprite(lMain, "Frame", new Vector3(0f, 2.5f, 1f)).transform;
		// The frame sprite is also the menu's single themed sprite.
		lMenu.themedSprites = new SpriteRenderer[] { lMenu.frameTransform.GetComponent<SpriteRenderer>() };
		GameObject lData = SceneBuilder.mChild(lMain, "Data", new Vector3(0f, 2.6f, 0f));
		lMenu.dataPivotTransform = lData.transform;
		GameObject lCurrency = SceneBuilder.mChild(lMain, "Currency", new Vector3(1.3f, 3.9f, 0f));
		lMenu.currencyPivot = lCurrency.transform;
		// The order is score, best, tokens. Index 0, the score, is also the themed text.
		lMenu.pDataValues = new TextMesh[]
		{
			SceneBuilder.mText(lData, "Score", new Vector3(0f, 0.5f, 0f)),
			SceneBuilder.mText(lData, "Best", new Vector3(0f, -0.3f, 0f)),
			SceneBuilder.mText(lCurrency, "Tokens", Vector3.zero)
		};
		lMenu.themedTexts = new TextMesh[] { lMenu.pDataValues[0] };

		GameObject lRestart = mButtonObj(lMain, "NTF_GO_PLAY_AGAIN_BTN", 0f, 0.3f);
		// The restart button's enlarged collider spans y -0.3 to 0.9 around (0, 0.3).
		lRestart.GetComponent<BoxCollider2D>().size = new Vector2(3f, 1.2f);
		lMenu.txtLocBtnTapToRestart = mLabel(lRestart, "TapToRestart");
		lMenu.tapToRestartFader = SceneBuilder.mFader(lMenu.txtLocBtnTapToRestart.gameObject);
		lMenu.tapToRestartFader.style = clMenuColorFader.STYLE.STYLE_LOOP;

		// The bottom row holds five buttons from x -2.6 to 2.6 in steps of 1.3. The like button
		// sits one row up at the right.
		mButtonObj(lMain, "NTF_GO_MENU_BTN", -2.6f, -3.9f);
		mButtonObj(lMain, "NTF_GO_SHOP_BTN", -1.3f, -3.9f);
		mButtonObj(lMain, "NTF_GAME_CENTER", 0f, -3.9f);
		mButtonObj(lMain, "NTF_RATE_GAME", 1.3f, -3.9f);
		mButtonObj(lMain, "NTF_TWITTER", 2.6f, -3.9f);
		mButtonObj(lMain, "NTF_FACE_LIKE", 2.6f, -2.6f);

		// the offers: one at a time is shown
		lMenu.pFreeCoinsPivot = mButtonObj(lMain, "NTF_FREE_COINS_BTN", -2.6f, -1.3f);
		lMenu.txtLocBtnRewardStars = mLabel(lMenu.pFreeCoinsPivot, "RewardStars");
		lMenu.faderVideoRewards = SceneBuilder.mFader(lMenu.txtLocBtnRewardStars.gameObject);
		lMenu.txtRewardAmount = SceneBuilder.mText(lMenu.pFreeCoinsPivot, "RewardAmount", new Vector3(0f, -0.3f, -0.1f));

		lMenu.pUnlockRandomPivot = mButtonObj(lMain, "NTF_UNLOCK_BTN", -1.3f, -1.3f);
		lMenu.faderUnlock = SceneBuilder.mFader(lMenu.pUnlockRandomPivot);
		lMenu.colorUnlockDisabled = cGREY;

		lMenu.pGiftPivot = mButtonObj(lMain, "NTF_GIFT_BTN", 1.3f, -1.3f);
		lMenu.faderGift = SceneBuilder.mFader(lMenu.pGiftPivot);

		// The share pivot sits at the origin. Its two buttons take free spots: (2.6, -1.3) for the
		// default share and (-2.6, -2.6) for the new-best share.
		lMenu.sharePivot = SceneBuilder.mChild(lMain, "Share", Vector3.zero);
		lMenu.sharePhoto = SceneBuilder.mSprite(lMenu.sharePivot, "SharePhoto", new Vector3(-2.6f, 1.3f, 0.5f));
		lMenu.defaultSharePivot = mButtonObj(lMenu.sharePivot, "NTF_SOCIAL_SHARE_DEFAULT", 2.6f, -1.3f);
		lMenu.txtLocShare = mLabel(lMenu.defaultSharePivot, "Share");
		lMenu.faderDefaultShare = SceneBuilder.mFader(lMenu.txtLocShare.gameObject);
		lMenu.newBestSharePivot = mButtonObj(lMenu.sharePivot, "NTF_SOCIAL_SHARE_BEST_NEW", -2.6f, -2.6f);
		lMenu.txtLocShareNewBest = mLabel(lMenu.newBestSharePivot, "ShareNewBest");
		lMenu.faderNewBestShare = SceneBuilder.mFader(lMenu.txtLocShareNewBest.gameObject);
		lMenu.txtShareAmount = SceneBuilder.mText(lMenu.newBestSharePivot, "ShareAmount", new Vector3(0f, -0.3f, -0.1f));
		// the offer switches on the one that fits
		lMenu.defaultSharePivot.SetActive(false);
		lMenu.newBestSharePivot.SetActive(false);
		return lRoot;
	}
	//--


	//-- 3
	private static GameObject mTutorial()
	{
		GameObject lRoot = SceneBuilder.mPrefab("SubTutorial");
		clSubTutorial lMenu = SceneBuilder.mAdd<clSubTutorial>(lRoot);
		// The Animator is added with no controller assigned here.
		lMenu.tutorialAnimator = SceneBuilder.mAdd<Animator>(lRoot);
		lMenu.pMainPivot = SceneBuilder.mPivot(lRoot, "MainPivot", cHIDE_DOWN);
		GameObject lMain = lMenu.pMainPivot.gameObject;

		lMenu.txtLocGotIt = mLabel(mButtonObj(lMain, "NTF_GO_GAME_BTN", 0f, -3.9f), "GotIt");
		// The four instruction words are stacked 0.4 apart, from y 3.6 down to 2.4.
		lMenu.txtLocTouchAnd = SceneBuilder.mText(lMain, "TouchAnd", new Vector3(0f, 3.6f, 0f));
		lMenu.txtLocHold = SceneBuilder.mText(lMain, "Hold", new Vector3(0f, 3.2f, 0f));
		lMenu.txtLocTo = SceneBuilder.mText(lMain, "To", new Vector3(0f, 2.8f, 0f));
		lMenu.txtLocStop = SceneBuilder.mText(lMain, "Stop", new Vector3(0f, 2.4f, 0f));

		// one instruction panel per language index
		string[] lLanguages = new string[] { "EN", "PT", "BR", "ES", "FR", "CN" };
		// The array order is the index order, EN 0 through CN 5. All six panels share one spot at
		// (0, 1.5).
		lMenu.instructions = new GameObject[lLanguages.Length];
		for (int i = 0; i < lLanguages.Length; i++)
		{
			lMenu.instructions[i] = SceneBuilder.mSprite(lMain, "Instructions_" + lLanguages[i], new Vector3(0f, 1.5f, 0.5f)).gameObject;
		}
		return lRoot;
	}
	//--


	//-- 4
	private static GameObject mPause()
	{
		GameObject lRoot = SceneBuilder.mPrefab("SubPause");
		clSubPause lMenu = SceneBuilder.mAdd<clSubPause>(lRoot);
		lMenu.pMainPivot = SceneBuilder.mPivot(lRoot, "MainPivot", cHIDE_DOWN);
		GameObject lContinue = mButtonObj(lMenu.pMainPivot.gameObject, "NTF_BTN_CONTINUE", 0f, 0.5f);
		// The continue button gets the same enlarged collider as the play button; the main-menu
		// button sits bottom centre.
		lContinue.GetComponent<BoxCollider2D>().size = new Vector2(3f, 1.2f);
		mButtonObj(lMenu.pMainPivot.gameObject, "NTF_BTN_MAIN_MENU", 0f, -3.9f);
		return lRoot;
	}
	//--


	//-- 5
	private static GameObject mStoreProduct()
	{
		GameObject lRoot = SceneBuilder.mPrefab("StoreProduct");
		clSWBStoreProduct lProduct = SceneBuilder.mAdd<clSWBStoreProduct>(lRoot);
		clSWBStoreProduct.clBlockItem lItem = new clSWBStoreProduct.clBlockItem();
		// The product block is layered by z: cover 0.5, ball texture 0.2, touch -0.2, Facebook
		// mark -0.3 and player pivot -0.5. The cost is a child of the not-purchased pivot, so it
		// belongs with that state.
		lItem.cover = SceneBuilder.mSprite(lRoot, "Cover", new Vector3(0f, 0f, 0.5f));
		lItem.playerPivot = SceneBuilder.mChild(lRoot, "PlayerPivot", new Vector3(0f, 0f, -0.5f));
		lItem.notPurchasedPivot = SceneBuilder.mChild(lRoot, "NotPurchased", Vector3.zero);
		lItem.purchasedPivot = SceneBuilder.mChild(lRoot, "Purchased", Vector3.zero);
		lItem.txtCost = SceneBuilder.mText(lItem.notPurchasedPivot, "Cost", new Vector3(0f, -0.7f, -0.1f));
		lItem.ballTexture = SceneBuilder.mSprite(lRoot, "BallTexture", new Vector3(0f, 0f, 0.2f));
		lItem.touchComponent = SceneBuilder.mButton(lRoot, "NTF_BLOCK_ITEM_TOUCH", new Vector3(0f, 0f, -0.2f));
		lItem.facebookUnlock = SceneBuilder.mSprite(lRoot, "FacebookUnlock", new Vector3(0f, -0.7f, -0.3f));
		lProduct.blockItem = lItem;
		return lRoot;
	}

	private static GameObject mShop()
	{
		GameObject lRoot = SceneBuilder.mPrefab("SubShop");
		clSubShop lMenu = SceneBuilder.mAdd<clSubShop>(lRoot);

		lMenu.pMainPivot = SceneBuilder.mPivot(lRoot, "MainPivot", cHIDE_DOWN);
		lMenu.swipeControl = mSwipe(lMenu.pMainPivot.gameObject, 2.5f);
		// Every mShop call builds a fresh product block for the shop's productPrefab.
		lMenu.productPrefab = mStoreProduct();
		lMenu.colorDefaultCover = cGREY;
		lMenu.colorSelectedCover = Color.white;
		lMenu.disabledPlayerMaterial = new Material[] { SceneBuilder.mMaterial("matPlayerDisabled"), SceneBuilder.mMaterial("matPlayerDisabled2") };
		// The covers sit at y ±4.8, near the camera's ±5 edges, in front of the carousel at z -1.
		lMenu.topCover = SceneBuilder.mSprite(lMenu.pMainPivot.gameObject, "TopCover", new Vector3(0f, 4.8f, -1f));
		lMenu.bottomCover = SceneBuilder.mSprite(lMenu.pMainPivot.gameObject, "BottomCover", new Vector3(0f, -4.8f, -1f));

		lMenu.pPivotL = SceneBuilder.mPivot(lRoot, "PivotL", cHIDE_LEFT);
		GameObject lLeft = lMenu.pPivotL.gameObject;
		mButtonObj(lLeft, "NTF_BACK_BTN_PRESSED", -2.6f, 3.9f);
		lMenu.pUnlockRandomPivot = mButtonObj(lLeft, "NTF_UNLOCK_BTN", -1.3f, -3.9f);
		SceneBuilder.mFader(lMenu.pUnlockRandomPivot);
		lMenu.colorUnlockDisabled = cGREY;
		lMenu.themedSprites = mThemed(lLeft);

		lMenu.pPivotR = SceneBuilder.mPivot(lRoot, "PivotR", cHIDE_RIGHT);
		GameObject lRight = lMenu.pPivotR.gameObject;
		lMenu.txtCurrency = SceneBuilder.mText(lRight, "Currency", new Vector3(1.3f, 3.9f, 0f));
		lMenu.themedTexts = new TextMesh[] { lMenu.txtCurrency };
		// Start moves the no-ads button to the restore button's spot and hides the restore button
		lMenu.NoAdsPivot = mButtonObj(lRight, "NTF_BTN_NO_ADS", 2.6f, -3.9f);
		lMenu.txtLocNoAds = mLabel(lMenu.NoAdsPivot, "NoAds");
		// The restore button takes the spot at (1.3, -3.9), next to no-ads.
		lMenu.restorePivot = mButtonObj(lRight, "NTF_BTN_RESTORE_IAP", 1.3f, -3.9f);
		return lRoot;
	}
	//--


	//-- 6
	private static GameObject mThemesTower(int aSteps)
	{
		GameObject lRoot = SceneBuilder.mPrefab("ThemesTower");
		clSWBThemesTower lTower = SceneBuilder.mAdd<clSWBThemesTower>(lRoot);
		clSWBThemesTower.clBlockItem lItem = new clSWBThemesTower.clBlockItem();

		// shown three frames after the menu starts
		lTower.blockRoot = SceneBuilder.mChild(lRoot, "BlockRoot", Vector3.zero);
		lItem.towerObject = SceneBuilder.mChild(lTower.blockRoot, "Tower", Vector3.zero);
		SceneBuilder.mModel(lItem.towerObject, SceneBuilder.pMatTower, 8);
		lItem.stairsRoot = SceneBuilder.mChild(lTower.blockRoot, "Stairs", Vector3.zero);
		for (int i = 0; i < aSteps; i++)
		{
			// Steps climb diagonally. With 4 steps, x is -0.3, -0.1, 0.1, 0.3 and y is -1, -0.9,
			// -0.8, -0.7.
			SceneBuilder.mModel(SceneBuilder.mChild(lItem.stairsRoot, "Step_" + i, new Vector3(0.2f * i - 0.3f, 0.1f * i - 1f, 0f)), SceneBuilder.pMatSteps, 8);
		}
		lTower.blockRoot.SetActive(false);
		lTower.blockItem = lItem;
		return lRoot;
	}

	private static Material[] mThemeMaterials(ref Material[] aMaterials, string aName)
	{
		// The array is filled only while it is null, with aName plus a two-digit index
		// (matTower_00 and so on, cTHEME_COUNT of them). Later calls return the cached array as
		// is, whatever aName is.
		if (aMaterials == null)
		{
			aMaterials = new Material[SceneBuilder.cTHEME_COUNT];
			for (int i = 0; i < SceneBuilder.cTHEME_COUNT; i++)
			{
				aMaterials[i] = SceneBuilder.mMaterial(aName + i.ToString("00"));
			}
		}
		return aMaterials;
	}

	private static GameObject mThemes()
	{
		GameObject lRoot = SceneBuilder.mPrefab("SubThemeSelect");
		clSubThemeSelect lMenu = SceneBuilder.mAdd<clSubThemeSelect>(lRoot);

		lMenu.pMainPivot = SceneBuilder.mPivot(lRoot, "MainPivot", cHIDE_DOWN);
		lMenu.swipeControl = mSwipe(lMenu.pMainPivot.gameObject, 2.5f);
		// The themes carousel's tower block has 4 steps.
		lMenu.productPrefab = mThemesTower(4);
		lMenu.colorDefaultCover = cGREY;
		lMenu.colorSelectedCover = Color.white;
		lMenu.disabledMaterial = SceneBuilder.mMaterial("matThemeDisabled");
		lMenu.towerMaterials = mThemeMaterials(ref pTowerMaterials, "matTower_");
		lMenu.stepsMaterials = mThemeMaterials(ref pStepsMaterials, "matSteps_");

		lMenu.pPivotTop = SceneBuilder.mPivot(lRoot, "PivotTop", cHIDE_UP);
		lMenu.topCover = SceneBuilder.mSprite(lMenu.pPivotTop.gameObject, "TopCover", new Vector3(0f, 4.8f, -1f));
		lMenu.themedTexts = new TextMesh[] { SceneBuilder.mText(lMenu.pPivotTop.gameObject, "Title", new Vector3(0f, 3.9f, 0f)) };

		lMenu.pPivotL = SceneBuilder.mPivot(lRoot, "PivotL", cHIDE_LEFT);
		mButtonObj(lMenu.pPivotL.gameObject, "NTF_BACK_BTN_PRESSED", -2.6f, 3.9f);
		lMenu.themedSprites = mThemed(lMenu.pPivotL.gameObject);

		// mode buttons in clThemeManager.eThemeMode order: stop, repeat, shuffle (no button posts shuffle)
		lMenu.pPivotR = SceneBuilder.mPivot(lRoot, "PivotR", cHIDE_RIGHT);
		GameObject lRight = lMenu.pPivotR.gameObject;
		lMenu.bottomCover = SceneBuilder.mSprite(lRight, "BottomCover", new Vector3(0f, -4.8f, -1f));
		// Only stop and repeat are buttons. Shuffle is a bare sprite at (0, -3.9), so tap finds no
		// button for it.
		lMenu.modeButtons = new Transform[]
		{
			mButtonObj(lRight, "NTF_MODE_STOP", 1.3f, -3.9f).transform,
			mButtonObj(lRight, "NTF_MODE_REPEAT", 2.6f, -3.9f).transform,
			SceneBuilder.mSprite(lRight, "ModeShuffle", new Vector3(0f, -3.9f, 0f)).transform
		};
		return lRoot;
	}
	//--


	//-- 7
	private static GameObject mMissionBlock(clSubMissions aMenu)
	{
		GameObject lRoot = SceneBuilder.mPrefab("MissionBlock");
		clSWBMission lBlock = SceneBuilder.mAdd<clSWBMission>(lRoot);
		lBlock.spriteBase = SceneBuilder.mSprite(lRoot, "Base", new Vector3(0f, 0f, 0.5f));
		lBlock.spritePercentageBase = SceneBuilder.mSprite(lRoot, "PercentageBase", new Vector3(-1f, -0.8f, 0.2f));
		lBlock.spritePercentageGauge = SceneBuilder.mSprite(lRoot, "PercentageGauge", new Vector3(-1f, -0.8f, 0.1f));
		lBlock.gaugePercent = SceneBuilder.mAdd<clMenuGauge>(lBlock.spritePercentageGauge.gameObject);
		lBlock.txtMissionDesc = SceneBuilder.mText(lRoot, "Desc", new Vector3(0f, 0.3f, -0.1f));
		lBlock.txtPercentage = SceneBuilder.mText(lRoot, "Percentage", new Vector3(0.8f, -0.8f, -0.1f));
		// The block copies the menu's four progress colours, so it must be built after mMissions
		// sets them, as it is below.
		lBlock.colorLess0p = aMenu.colorLess0p;
		lBlock.colorLess50p = aMenu.colorLess50p;
		lBlock.colorMore50p = aMenu.colorMore50p;
		lBlock.color100p = aMenu.color100p;
		return lRoot;
	}

	private static GameObject mMissions()
	{
		GameObject lRoot = SceneBuilder.mPrefab("SubMissions");
		clSubMissions lMenu = SceneBuilder.mAdd<clSubMissions>(lRoot);
		// One colour per progress band named by the fields: grey, orange-red, yellow-orange and
		// green, all opaque.
		lMenu.colorLess0p = new Color32(128, 128, 128, 255);
		lMenu.colorLess50p = new Color32(255, 96, 64, 255);
		lMenu.colorMore50p = new Color32(255, 200, 64, 255);
		lMenu.color100p = new Color32(96, 255, 96, 255);

		lMenu.pMainPivot = SceneBuilder.mPivot(lRoot, "MainPivot", cHIDE_DOWN);
		GameObject lMain = lMenu.pMainPivot.gameObject;
		lMenu.swipeControl = mSwipe(lMain, 3f);
		lMenu.blockPrefab = mMissionBlock(lMenu);
		lMenu.bottomCover = SceneBuilder.mSprite(lMain, "BottomCover", new Vector3(0f, -4.8f, -1f));
		lMenu.txtMissionProgress = SceneBuilder.mText(lMain, "Progress", new Vector3(0f, 3.2f, 0f));
		// The overall progress gauge sits at (-1.5, 2.6), below the progress text at y 3.2.
		lMenu.spritePercentageGauge = SceneBuilder.mSprite(lMain, "Gauge", new Vector3(-1.5f, 2.6f, 0f));
		lMenu.gaugeMissionsProgress = SceneBuilder.mAdd<clMenuGauge>(lMenu.spritePercentageGauge.gameObject);
		lMenu.themedTexts = new TextMesh[] { lMenu.txtMissionProgress };

		lMenu.pPivotL = SceneBuilder.mPivot(lRoot, "PivotL", cHIDE_LEFT);
		mButtonObj(lMenu.pPivotL.gameObject, "NTF_BACK_BTN_PRESSED", -2.6f, 3.9f);
		lMenu.themedSprites = mThemed(lMenu.pPivotL.gameObject);
		// The right pivot is created but gets no children.
		lMenu.pPivotR = SceneBuilder.mPivot(lRoot, "PivotR", cHIDE_RIGHT);
		return lRoot;
	}
	//--


	//--
	public static GameObject[] mSubMenus()
	{
		// The array index is the sub-menu number: 0 main, 1 debug console, 2 game over, 3
		// tutorial, 4 pause, 5 shop, 6 themes, 7 missions. Each call builds new objects; only the
		// theme materials are shared.
		return new GameObject[] { mMain(), mDebugConsole(), mGameOver(), mTutorial(), mPause(), mShop(), mThemes(), mMissions() };
	}
	//--


	//-- popups: a pivot with caption, message and up to three buttons (their notification is set by the popup manager)
	private static T mPopup<T>(string aName, int aButtons) where T : clPopup
	{
		GameObject lRoot = SceneBuilder.mPrefab(aName);
		T lPopup = SceneBuilder.mAdd<T>(lRoot);
		lPopup.pivot = SceneBuilder.mPivot(lRoot, "Pivot", cHIDE_DOWN);
		GameObject lPivot = lPopup.pivot.gameObject;
		SceneBuilder.mSprite(lPivot, "Frame", new Vector3(0f, 0.5f, 0.5f));
		TextMesh lCaption = SceneBuilder.mText(lPivot, "Caption", new Vector3(0f, 1.5f, 0f));
		TextMesh lMessage = SceneBuilder.mText(lPivot, "Message", new Vector3(0f, 0.6f, 0f));
		mSet(lPopup, "caption", lCaption);
		mSet(lPopup, "message", lMessage);

		string[] lNames = new string[] { "A", "B", "C" };
		// One button is centred. Two or three put A and B side by side at y -0.9, and C sits at
		// the pivot's centre. For yes/no/cancel: A (-1.3, -0.9), B (1.3, -0.9), C (0, 0). Zero
		// buttons adds none.
		float[] lX = (aButtons == 1) ? new float[] { 0f } : new float[] { -1.3f, 1.3f, 0f };
		float[] lY = new float[] { -0.9f, -0.9f, 0f };
		for (int i = 0; i < aButtons; i++)
		{
			clMenuTouchComponent lButton = SceneBuilder.mButton(lPivot, "PopupButton" + lNames[i], new Vector3(lX[i], lY[i], 0f));
			// With an empty notification, Host's tap can reach these buttons only by their object
			// names PopupButtonA, B or C.
			lButton.touchUpNotification = string.Empty;
			mSet(lPopup, "button" + lNames[i], lButton);
			mSet(lPopup, "button" + lNames[i] + "Text", mLabel(lButton.gameObject, "Text"));
		}
		return lPopup;
	}

	// the popup classes share field names but no base fields for them
	private static void mSet(object aTarget, string aField, object aValue)
	{
		// GetField without flags finds public fields only. A missing field returns null, and
		// SetValue then throws a NullReferenceException.
		aTarget.GetType().GetField(aField).SetValue(aTarget, aValue);
	}

	public static GameObject[] mPopups()
	{
		// Ten slots, indexed by the popup type cast to int; slots 7 and 8 are set by number to
		// plain OK popups.
		GameObject[] lPopups = new GameObject[10];
		lPopups[(int)clPopupManagerDefs.enPopupType.INFO] = mPopup<clPopupOk>("PopupOk", 1).gameObject;
		lPopups[(int)clPopupManagerDefs.enPopupType.YES_NO] = mPopup<clPopupYesNo>("PopupYesNo", 2).gameObject;
		lPopups[(int)clPopupManagerDefs.enPopupType.YES_NO_CANCEL] = mPopup<clPopupYesNoCancel>("PopupYesNoCancel", 3).gameObject;
		lPopups[(int)clPopupManagerDefs.enPopupType.NO_BUTTONS] = mPopup<clPopupNoButtons>("PopupNoButtons", 0).gameObject;
		// The incentivised slot uses the no-buttons script under its own prefab name.
		lPopups[(int)clPopupManagerDefs.enPopupType.INCENTIVISED] = mPopup<clPopupNoButtons>("PopupIncentivised", 0).gameObject;

		clPopupEarnedStars lStars = mPopup<clPopupEarnedStars>("PopupEarnedStars", 1);
		// Earned-stars and mission-reward popups each add an amount text at the pivot's centre,
		// beside the shared caption and message.
		lStars.amountText = SceneBuilder.mText(lStars.pivot.gameObject, "Amount", new Vector3(0f, 0f, 0f));
		lPopups[(int)clPopupManagerDefs.enPopupType.EARNING_STARS] = lStars.gameObject;

		clPopupFunnyUnlock lUnlock = mPopup<clPopupFunnyUnlock>("PopupFunnyUnlock", 1);
		lUnlock.ballPivot = SceneBuilder.mChild(lUnlock.pivot.gameObject, "BallPivot", new Vector3(0f, 0f, -0.5f)).transform;
		lPopups[(int)clPopupManagerDefs.enPopupType.FUN_UNLOCK] = lUnlock.gameObject;

		lPopups[7] = mPopup<clPopupOk>("PopupOk7", 1).gameObject;
		lPopups[8] = mPopup<clPopupOk>("PopupOk8", 1).gameObject;

		clPopupMissionReward lReward = mPopup<clPopupMissionReward>("PopupMissionReward", 1);
		lReward.rewardAmountText = SceneBuilder.mText(lReward.pivot.gameObject, "RewardAmount", new Vector3(0f, 0f, 0f));
		// The mission reward adds an Animator child named Cover, 0.2 in front at z -0.2.
		lReward.coverAnimator = SceneBuilder.mChildWith<Animator>(lReward.pivot.gameObject, "Cover", new Vector3(0f, 0f, -0.2f));
		lPopups[(int)clPopupManagerDefs.enPopupType.MISSION_REWARD] = lReward.gameObject;
		return lPopups;
	}
	//--
}

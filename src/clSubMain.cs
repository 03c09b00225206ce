using UnityEngine;

public class clSubMain : clSubMenu{

    public clMenuPositionComponent pMainPivot;
    public clMenuPositionComponent pTitlePivot;
    public clMenuPositionComponent pTowerPivot;
    public clMenuPositionComponent pPivotL;
    public clMenuPositionComponent pPivotR;

    public Sprite[] soundFxSprites;
    public SpriteRenderer[] themedSprites;


    // ----------- tap to play fader
    public clMenuColorFader tapToPlayFader;
    public TextMesh txtTapToPlay;
    public SpriteRenderer soundButtonSprite;

    public clMenuScaler missionsScaler;
    public clMenuScaler shopScaler;

    public GameObject missionCounterPivot;
    public TextMesh txtMissionCounter;
    public Transform shopBtn;


    // ------------------------------------------------------------

    public void ApplyTheme()
    {
        for (int i = 0; i < themedSprites.Length; i++)
        {
            themedSprites[i].color = clThemeManager.themeMainColor;
        }

        tapToPlayFader.fadedInColor = clThemeManager.themeSunTextColor;
    }

    void Start()
    {
        txtTapToPlay.text = clLocStrings.cLST_SUB_MAIN_TAP_TO_PLAY[clGameData.pLocalization.pLanguageIdx];

        if (pMainPivot == null)
            Debug.Log("ERROR: Main Pivot is null");

        SetSfxState();

        ApplyTheme();

        if (clMissionSystem.GetInstance().MissionsAcomplished() == true)
        {
            missionsScaler.ScaleIn(false);
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_COLLECT_MENU_REWARD);
            mFireParticle("MenuRewardCollect", Vector3.zero, missionsScaler.gameObject.transform);
            missionCounterPivot.SetActive(true);

            int acomplishedMissions = 0;
            for (int i = 0; i < clMissionDefs.MISSION_COUNT; i++)
            {
                if(clMissionSystem.missionSlots[i].displayEndGameAchievement == 1)
                    ++acomplishedMissions;
            }

            txtMissionCounter.text = acomplishedMissions.ToString();
        }
        else
        {
            missionCounterPivot.SetActive(false);
        }

        // figure out if the shop should scle in
        bool shophasTokens = (clGameRefs.pProfileManager.mGetShopTokens() >= clSubShop.cRANDOM_BALL_COST);
        bool anythingAvailableForPurchase = clGameRefs.pProfileManager.mGetProductsAvailableForPurchase();
        if(shophasTokens && anythingAvailableForPurchase)
        {
            mFireParticle("MenuRewardCollect", Vector3.zero, shopBtn);
            shopScaler.ScaleIn(false);
        }
    }




    public override void SpringInComponents()
    {
        pMainPivot.SpringToShowingPosition(0.4f);
        pTitlePivot.SpringToShowingPosition(0.1f);
        pTowerPivot.SpringToShowingPosition(0f);
        pPivotL.SpringToShowingPosition(0.4f);
        pPivotR.SpringToShowingPosition(0.4f);
    }

    public override void SpringOutComponents()
    {
        pMainPivot.SpringToHiddenPosition(0f);
        pTitlePivot.SpringToHiddenPosition(0.1f);
        pTowerPivot.SpringToHiddenPosition(0.1f);
        pPivotL.SpringToHiddenPosition(0.1f);
        pPivotR.SpringToHiddenPosition(0.1f);
    }


	public override void RegisterObservers () 
    {
        base.RegisterObservers();

        clNotificationCenter.AddObserver(this, "NTF_BTN_PLAY");
        clNotificationCenter.AddObserver(this, "NTF_BTN_OPTIONS");
        clNotificationCenter.AddObserver(this, "NTF_BTN_GAME_CENTER");
        clNotificationCenter.AddObserver(this, "NTF_BTN_RATE_APP");
        clNotificationCenter.AddObserver(this, "NTF_BTN_SHOP");
        clNotificationCenter.AddObserver(this, "NTF_BTN_SOUND");
        clNotificationCenter.AddObserver(this, "NTF_BTN_RESET_TUTORIAL");
        clNotificationCenter.AddObserver(this, "NTF_BTN_THEMES");
        clNotificationCenter.AddObserver(this, "NTF_BTN_MISSIONS");
	}

     public override void UnRegisterObservers()
    {
        base.UnRegisterObservers();
        
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_PLAY");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_OPTIONS");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_GAME_CENTER");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_RATE_APP");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_SHOP");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_SOUND");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_RESET_TUTORIAL");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_THEMES");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_MISSIONS");
    }

    public void NTF_BTN_PLAY()
    {
        clGameRefs.pGameManager.mEventMainMenuBtPlay();
    }

    public void NTF_BTN_OPTIONS()
    {
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(1);
    }

    public void NTF_BTN_RATE_APP()
    {
        ExecuteRate();
    }

    public void NTF_BTN_SHOP()
    {
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(5);
    }

    public void NTF_BTN_SOUND()
    {
        mChangeAudioSetting();
    }

    public void SetSfxState()
    {
        bool soundFxAreOn = clGameRefs.pSoundManager.mGetSoundCapabilities();

        if(soundFxAreOn)
        {
            soundButtonSprite.sprite = soundFxSprites[0];
        }
        else
        {
            soundButtonSprite.sprite = soundFxSprites[1];
        }
    }

    void mChangeAudioSetting()
    {
        bool lOn = !clGameRefs.pSoundManager.mGetSoundCapabilities();
        clGameRefs.pSoundManager.mSetSoundCapabilities(lOn);
        clGameRefs.pSoundManager.mSetMusicCapabilities(lOn);
        SetSfxState();

        // play a test sound
        if(clGameRefs.pSoundManager.mGetSoundCapabilities())
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_CLICK_TAP);
        }
        else
        {
            clGameRefs.pSoundManager.mStopSound();
        }

        // play a music track
        if (clGameRefs.pSoundManager.mGetMusicCapabilities())
        {
            clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_DEFAULT, true, 0.0f);
        }
        else
        {
            clGameRefs.pSoundManager.mStopMusic();
        }
    }

    public void NTF_BTN_RESET_TUTORIAL()
    {
        clGameRefs.pProfileManager.mSetTutorial(true);
        clGameRefs.pProfileManager.mSaveData();

        NTF_BTN_PLAY();
    }

    public void NTF_BTN_THEMES()
    {
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(6);
    }

    public void NTF_BTN_GAME_CENTER()
    {
        #if UNITY_EDITOR
        #elif UNITY_ANDROID
        clGameCenterWrapper.pInstance.mShowLeaderboard();
        #elif UNITY_IOS
        clGameCenterWrapper.pInstance.mShowLeaderboard();
        #endif
    }

    public void NTF_BTN_MISSIONS()
    {
        if (clMissionSystem.GetInstance().MissionsAcomplished() == true)
        {
            clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK((int)clPopupManagerDefs.enPopupType.MISSION_REWARD,string.Empty,string.Empty,string.Empty,"NTF_BTN_MISSIONS");
        }
        else
        {
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(7);
        }
    }

    protected void mFireParticle(string aParticle, Vector3 aPosition, Transform theParent)
    {
        if (aParticle.Length > 0)
        {
            string theAsset = "Particles/PAR_" + aParticle;
            GameObject go = Instantiate(Resources.Load(theAsset)) as GameObject;

            if (go != null)
            {
                go.name = aParticle;
                go.transform.parent = theParent;
                go.transform.localPosition = aPosition;
            }
        }
    }


    // ------------------------------------------
    // rating
    // ------------------------------------------

    // Execute Rate
    public static void ExecuteRate()
    {
        #if UNITY_EDITOR
        #elif UNITY_ANDROID
        Application.OpenURL(clGameDefs.cRATE_APP_URL_ADR);
        #elif UNITY_IOS
        Application.OpenURL("market://details?id=com.example.spiraltower");
        #endif


        clGameRefs.pProfileManager.mSetRate(1);
    }
}

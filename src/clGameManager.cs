/*
 * Runs the game's flow as a frame-driven state machine. Update dispatches on pPrgCtrl to smaller
 * state machines for the main menu, the start of a run, a reset, and game over. The public mEvent
 * methods, called from menus, the engine and the HUD, mostly just set state fields, and later
 * frames carry those states forward. Objects are shared through the static holders in clGameRefs
 * and the data in clGameData. The Engine and HUD holders are created when a run starts and
 * destroyed during a reset. The reset then jumps to the main menu, the shop or a new run,
 * depending on pResetTarget.
 */
using UnityEngine;

public class clGameManager : MonoBehaviour
{
    /// <summary>
    /// Top-level state read by Update. Idle and Play do nothing each frame and wait for an event
    /// method to move on. Null dispatches nothing until mStart or a reset target sets a state.
    /// </summary>
    private enum enPrgCtrl { Null, Idle, Start, MainMenu, Play, Reset, GameOver }
    private enum enMenuCtrl { Null, FadeIn, Idle, FadeOut }
    private enum enStartSeq { Null, FadeIn, Enter, PlayerControl }
    /// <summary>
    /// FadeOut, ResetData and DestroyObjs are stages that advance one per frame. MainMenu, Shop and
    /// PlayLevel are the end cases, chosen through pResetTarget.
    /// </summary>
    private enum enResetGame { Null, FadeOut, ResetData, DestroyObjs, MainMenu, Shop , PlayLevel }

    /// <summary>
    /// Seconds counted by pDelayCounter from the moment mEventPlayerGameOver clears it. If the
    /// interstitial has not loaded, a popup appears at 2 s and the game-over menu is requested at 5
    /// s.
    /// </summary>
    private const float cGAMEOVER_TIMEOUT_INTERSTITIAL = 5.0f;
    private const float cGAMEOVER_TIMEOUT_POPMSG = 2.0f;


    //--
    private bool pEnabled;
    private enPrgCtrl pPrgCtrl;
    private enStartSeq pStartSeq;
    private enResetGame pResetGame;
    /// <summary>
    /// Holds MainMenu, Shop or PlayLevel. The DestroyObjs stage copies it into pResetGame so the
    /// next frame runs that case.
    /// </summary>
    private enResetGame pResetTarget;
    private enMenuCtrl pMainMenu;
    /// <summary>
    /// -1 means no waiting popup has been requested yet; mEventPlayerGameOver sets it to -1.
    /// Otherwise it holds the popup manager's id, which is used later to dismiss that popup.
    /// </summary>
    private int pPopUpInterID;
    /// <summary>
    /// Accumulates pDeltaTime only while in the GameOver state.
    /// </summary>
    private  float pDelayCounter;
    private float pDeltaTime;
    private bool pPaused;
    /// <summary>
    /// Read from the profile when play is pressed. When set, scoring, the drum sound, music
    /// stopping and the banner are skipped.
    /// </summary>
    private bool pTutorial;
    //--


    //--
    private void mCreateEngine()
    {
        // Unlike mCreateHUD, this has no check for an existing holder. A second run only starts
        // after the reset sequence has destroyed the previous engine and set its holder to null.
        GameObject lObj;
        lObj = Instantiate(Resources.Load("Engine")) as GameObject;
        // Instantiate names the copy with a "(Clone)" suffix; this sets the plain name instead.
        lObj.name = "Engine";
        clGameRefs.pEngine = new clGenericHolder<clEngine>();
        clGameRefs.pEngine.mAssign(ref lObj);
    }
    //--


    //--
    private void mCreateHUD()
    {
        // The HUD is built only when its holder is null, and mHoldersDestroy clears that holder on
        // reset, so every run after a reset gets a fresh HUD.
        if (clGameRefs.pHUD == null)
        {
            GameObject lObj;
            lObj = Instantiate(Resources.Load("HUD")) as GameObject;
            clGameRefs.pHUD = new clGenericHolder<clHUD>();
            clGameRefs.pHUD.mAssign(ref lObj);
        }
    }
    //--


    //--
    private void mCreateMainMenu()
    {
        // The first call, from mStart, finds the scene's menu manager, initializes it and starts
        // the default music. Later calls reuse the manager, advance the theme and request menu
        // index 0.
        if(clGameRefs.pMenuManager == null)
        {
            GameObject lObj;
            lObj = GameObject.Find("MenuManager");
            clGameRefs.pMenuManager = new clGenericHolder<clMenuManager>();
            clGameRefs.pMenuManager.mAssign(ref lObj);
            clGameRefs.pMenuManager.pScript.Initialize();
            clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_DEFAULT, true, 0);
        }
        else
        {
            clThemeManager.GetInstance().NextTheme(); //call at main menu load, not on start playing
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(0);
        }
    }
    //--

    //--
    private void mCreateShop()
    {
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(5);//5 = SHOP INDEX
    }


    //--


    //--
    private void mHoldersEnabled(bool aEnable)
    {
        // Only the HUD holder is toggled. The reset fade-out turns it off so that clHUD.Update
        // stops polling the pause button before the HUD is destroyed.
        clGameRefs.pHUD.pScript.mEnabled(aEnable);
    }
    //--


    //--
    private void mHoldersDestroy()
    {
        // Each holder is destroyed and then set to null, so that mCreateHUD and mChangePlayer
        // treat it as gone.
        if (clGameRefs.pEngine != null)
        {
            Destroy(clGameRefs.pEngine.pObject);
            clGameRefs.pEngine = null;
        }

        if (clGameRefs.pHUD != null)
        {
            Destroy(clGameRefs.pHUD.pObject);
            clGameRefs.pHUD = null;
        }

    }
    //--


    //--
    public void mSetPause(bool aPaused)
    {
        // clGameData.pPaused is also checked by this Update and by clHUD.Update, so every state
        // machine and the pause button stop while paused. The time scale of 0 also freezes
        // time-driven motion.
        pPaused = aPaused;
        clGameData.pPaused = pPaused;
        Time.timeScale = pPaused ? 0 : 1;
        clGameRefs.pSoundManager.mPause(pPaused);

        // Pausing requests menu index 4. Unpausing turns off the menu camera and clears any menu.
        if (pPaused == true)
        {
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(4);
        }
        else
        {
            clGameRefs.pMenuManager.pScript.RequestDisableMenuCamera();
            clGameRefs.pMenuManager.pScript.RequestClearMenu();
        }
    }
    //--


    //--
    public void mGameCenterPostScore()
    {
        long lScore;
        string lLeaderboard;
        // Reports the profile's best score, not the current run's score. mEventPlayerGameOver
        // calls this after saving the run's score.
        lScore = clGameRefs.pProfileManager.mGetScoreBest();
        lLeaderboard = "SCORE";
        clGameCenterWrapper.pInstance.mReportScore(lScore, lLeaderboard);
    }
    //--



    //--
    private void mInitiate()
    {
        // Also sets pPrgCtrl to Null. Every caller sets a new top-level state right after, or
        // mPlayGame sets Start.
        pDelayCounter = 0;
        pStartSeq = enStartSeq.Null;
        pResetGame = enResetGame.Null;
        pMainMenu = enMenuCtrl.Null;
        pPrgCtrl = enPrgCtrl.Null;
    }
    //--


    //--
    private void mMainMenu()
    {
        switch (pMainMenu)
        {
            //--
            case enMenuCtrl.FadeIn:
                // The fader is polled every frame, and the state changes only once it returns
                // false. Idle then waits for mEventMainMenuBtPlay to choose FadeOut.
                if(!clScreenFader.mFade(-10, Color.black, 1f, 0f, 1f, true) )
                {
                    pMainMenu = enMenuCtrl.Idle;
                }
            break;
            //--

            //--
            case enMenuCtrl.Idle:
            break;
            //--

            //--
            case enMenuCtrl.FadeOut:
                if(clScreenFader.mFade(-10, Color.black, 0f, 1f, 0.5f, false) == false)
                {
                    // In a tutorial run the menu music is left playing.
                    if (pTutorial == false)
                    {
                        clGameRefs.pSoundManager.mStopMusic();
                    }

                    // The menu state is cleared first. mPlayGame then sets pPrgCtrl to Start, so
                    // the next frame runs mStartSequence.
                    pMainMenu = enMenuCtrl.Null;
                    mPlayGame();
                }
            break;
            //--
        }
    }
    //--


    //--
    private void mPlayGame()
    {
        clGameData.mReset();
        // The mode must be set before mCreateHUD, because clHUD.Start reads it to hide the score
        // in tutorial runs.
        clGameData.pGame.pMode = (pTutorial == true)? clGameData.enGameMode.Tutorial : clGameData.enGameMode.Normal;

        // The engine must exist before the PlayerControl step of the start sequence enables it and
        // switches the camera.
        mCreateEngine();
        mCreateHUD();

        // Mission slots are cleared before the first events of the run are sent: a floor-start
        // event with value 1, then a run-started event with value 0.
        clMissionSystem.ResetMissionSlotsForNewRun();

        clMissionCallbacks.NotifyPlayerFloor();

        clMissionSystem.NotifyMissionEvent(
            (int)clGameSettings.enEventType.TYPE_FLOOR_START,
            1,
            null);

        clMissionSystem.NotifyMissionEvent(
            (int)clGameSettings.enEventType.TYPE_RUN_STARTED,
            0,
            null);

        if (pTutorial == false)
        {
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_DRUMS, 0.6f);
        }
        else
        {
            // A tutorial run requests menu index 3. mEventPauseBtContinue requests it again after
            // a pause.
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(3);
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_TUTORIAL_ENTER, 0.25f);
        }

        pStartSeq = enStartSeq.FadeIn;
        pPrgCtrl = enPrgCtrl.Start;
    }
    //--



    //--
    private void mStartSequence()
    {
        switch (pStartSeq)
        {
            //--
            case enStartSeq.FadeIn:
                
                // After the fade finishes, a normal run starts the game music and shows the
                // banner, while a tutorial run hides the banner. Either way the run goes straight
                // on to PlayerControl.
                if (clScreenFader.mFade(-10, Color.black, 1f, 0f, 1f, true) == false)
                {
                    if (pTutorial == false)
                    {
                        clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_GAME, true, 0);
                        clGameRefs.pAdManager.mShowBanner();
                    }
                    else
                    {
                        clGameRefs.pAdManager.mHideBanner();
                    }
                    
                    pStartSeq = enStartSeq. PlayerControl;
                }
            break;
            //--


            //--
            case enStartSeq. PlayerControl:
                // Finishes in a single frame: it marks the run as running, hands control to the
                // camera, enables the engine, and leaves the game in Play until an event arrives.
                clGameData.pGame.pRunning = true;

                clGameRefs.pMainCamera.pScript.mSetCtrlToMove();
                clGameRefs.pEngine.pScript.mEnabled(true);
                pStartSeq = enStartSeq.Null;
                pPrgCtrl = enPrgCtrl.Play;

            break;
            //--
        }
    }
    //--


    //--
    private void mGameReset()
    {
        switch (pResetGame)
        {
            //--
            case enResetGame.FadeOut:
                // Polled each frame until the fade returns false. Only then is the HUD disabled
                // and the next stage entered.
                if(clScreenFader.mFade(-10, Color.black, 0f, 1f, 0.5f, false) == false)
                {
                    mHoldersEnabled(false);
                    pResetGame = enResetGame.ResetData;
                }
            break;
            //--


            //--
            case enResetGame.ResetData:
                // Resets the game data and the camera, playfield and asset manager, while the
                // Engine and HUD objects still exist. They are destroyed in the next frame.
                clGameData.mReset();
                clGameRefs.pMainCamera.pScript.mReset();
                clGameRefs.pPlayfield.pScript.mReset();
                clGameRefs.pAssetManager.pScript.mReset();
                pResetGame = enResetGame.DestroyObjs;
            break;
            //--


            //--
            case enResetGame.DestroyObjs:
                mHoldersDestroy();
                // Forces a garbage collection right after the holders are dropped. Switching to
                // the target means the next frame runs MainMenu, Shop or PlayLevel.
                System.GC.Collect();
                pResetGame = pResetTarget;
            break;
            //--

            //--
            case enResetGame.MainMenu:
                // In every target, mInitiate clears the sub-states first. For example, Play Again
                // runs FadeOut for several frames, then ResetData, DestroyObjs and PlayLevel, and
                // mPlayGame then sets the Start state.
                mInitiate();
                mCreateMainMenu();
                pMainMenu = enMenuCtrl.FadeIn;
                pPrgCtrl = enPrgCtrl.MainMenu;
            break;
            //--

            //--
            case enResetGame.Shop:
                mInitiate();
                // The shop goes through the same menu FadeIn path as the main menu, but requests
                // the shop index instead of index 0.
                mCreateShop();
                pMainMenu = enMenuCtrl.FadeIn;
                pPrgCtrl = enPrgCtrl.MainMenu;
                break;
            //--

            //--
            case enResetGame.PlayLevel:
                mInitiate();
                mPlayGame();                
            break;
            //--
        }
    }
    //--


    //--
    private void mGameOver()
    {
        // Nothing happens before 0.5 s. After that, if no interstitial was requested, the menu is
        // requested at once. If one was requested and has loaded, it is shown and the state
        // becomes Idle. If it has not loaded, the popup is requested at 2 s and the menu at 5 s.
        pDelayCounter += pDeltaTime;

        if (pDelayCounter >= 0.5f)
        {
            if (clGameRefs.pAdManager.pRequest.pInterstitial == true)
            {
                if (clGameRefs.pAdManager.mIsInterstitialLoaded() == true)
                {
                    clGameRefs.pAdManager.mShowInterstitial();
                    // Idle stops this polling. mShowGameResults later requests the game-over menu.
                    pPrgCtrl = enPrgCtrl.Idle;
                }
                else
                {
                    if (pDelayCounter >= cGAMEOVER_TIMEOUT_POPMSG)
                    {
                        // The id check makes sure the popup is requested only once, even though
                        // this branch runs every frame between 2 s and 5 s.
                        if (pPopUpInterID == -1)
                        {
                            pPopUpInterID = clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupNoButtons(clPopupManager.enPopupNoButts.TitleAndDesc, string.Empty, string.Empty, string.Empty, false, 0);
                        }
                    }

                    if (pDelayCounter >= cGAMEOVER_TIMEOUT_INTERSTITIAL)
                    {
                        mRequestGameOverMenu();
                    }
                }
            }
            else
            {
                mRequestGameOverMenu();
            }
        }
    }
    //--


    //--
    private void mRequestGameOverMenu()
    {
        // Hides ads, sends the camera away, dismisses the waiting popup if there is one, and
        // requests menu index 2. Setting pPrgCtrl to Null stops mGameOver from calling this again.
        clGameRefs.pAdManager.mCtrlShow(false);
        clGameRefs.pMainCamera.pScript.mSetCtrlAway();

        if (pPopUpInterID > -1)
        {
            clGameRefs.pMenuManager.pScript.pPopupManager.RequestDismissPopUp(pPopUpInterID);
        }

        clGameRefs.pMenuManager.pScript.RequestMenuIndex(2);
        pPrgCtrl = enPrgCtrl.Null;
    }
    //--


    //--
    public void mShowGameResults()
    {
        // Acts only after an interstitial has left the state Idle, the run has stopped and menu 2
        // is not already active. Because mRequestGameOverMenu sets Null, any repeated call does
        // nothing.
        if(pPrgCtrl == enPrgCtrl.Idle)
        {
            if(clGameData.pGame.pRunning == false)
            {
                if(clGameRefs.pMenuManager.pScript.activeSubMenuIndex != 2)
                {
                    mRequestGameOverMenu();
                }
            }
        }
    }
    //--


    //--
    public void mStart()
    {
        // Entry point called from outside this class. Start leaves pPrgCtrl at Null, so nothing
        // runs until this is called.
        mCreateMainMenu();
        pMainMenu = enMenuCtrl.FadeIn;
        pPrgCtrl = enPrgCtrl.MainMenu;
    }
    //--


    //--
    public void mChangePlayer()
    {
        if (clGameRefs.pEngine != null)
        {
            clGameRefs.pEngine.pScript.mChangePlayer();
        }
    }
    //--


    //--
    public void mEventPlayerPoints()
    {
        // Tutorial runs do not score. Each call adds exactly 1 and refreshes the HUD, which
        // redraws only when the value has changed.
        if (pTutorial == true)
            return;

        clGameData.pProperties.pScore++;

        clGameRefs.pHUD.pScript.mUpdateValues();
    }
    //--


    //--
    public void mEventPlayerCoins()
    {
        // Each coin adds 1 token and sends a mission event with value 1.
        clGameData.pProperties.pTokens++;
        clMissionSystem.NotifyMissionEvent(
            (int)clGameSettings.enEventType.TYPE_COLLECT_COINS, 1, null);
    }
    //--

    public void mEventPlayerItems(int aID)
    {
        // The item id is passed as the event value.
        clMissionSystem.NotifyMissionEvent(
            (int)clGameSettings.enEventType.Player_Colect_Item, aID, null);
    }

    //--
    public void mEventTutorialEnd()
    {
        // pTutorial is cleared before the reset, so the PlayLevel target starts a normal run.
        clGameData.pGame.pRunning = false;
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        clGameRefs.pMainCamera.pScript.mSetCtrlToIdle();
        clGameRefs.pEngine.pScript.mTutorialEnd();

        pTutorial = false;
        pResetGame = enResetGame.FadeOut;
        pResetTarget = enResetGame.PlayLevel;
        pPrgCtrl = enPrgCtrl.Reset;
    }
    //--


    //--
    public void mEventMainMenuBtPlay()
    {
        clGameRefs.pMenuManager.pScript.RequestClearMenu();
        // The profile's tutorial flag is cleared and saved as soon as play is pressed, so later
        // presses start normal runs.
        pTutorial = clGameRefs.pProfileManager.mGetTutorial();
        if (pTutorial == true)
        {
            clGameRefs.pProfileManager.mSetTutorial(false);
            clGameRefs.pProfileManager.mSaveData();
        }

        // mMainMenu fades out on the following frames and then calls mPlayGame.
        pMainMenu = enMenuCtrl.FadeOut;
    }
    //--


    //--
    public void mEventPlayerGameOver()
    {
        // Missions receive the final score before slot completion is checked.
        clMissionSystem.NotifyMissionEvent(
            (int)clGameSettings.enEventType.TYPE_SCORE_POINTS,
        clGameData.pProperties.pScore, null);
        clMissionSystem.EvaluateMissionSlotsCompletion();

        clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_DEFAULT, true, 0);
        clGameRefs.pAdManager.mAvaliate();

        clGameData.pGame.pRunning = false;
        clGameRefs.pEngine.pScript.mEventPlayerGameOver();
        clGameRefs.pMainCamera.pScript.mSetCtrlToIdle();
        clGameRefs.pHUD.pScript.mHide();

        // Clearing the id lets mGameOver request a fresh popup for this game over.
        pPopUpInterID = -1;

        //--
        clGameRefs.pProfileManager.mSetScore(clGameData.pProperties.pScore);
        // The run's score is saved to the profile before mGameCenterPostScore reads the best score
        // from it.
        clGameRefs.pProfileManager.mSaveData();
        mGameCenterPostScore();
        //--

        pDelayCounter = 0;
        // The counter is cleared so that the 0.5 s, 2 s and 5 s checks in mGameOver count from
        // this moment.
        pPrgCtrl = enPrgCtrl.GameOver;
    }
    //--


    //--
    public void mEventGameOverBtMainMenu()
    {
        // The reset events share one pattern: start the reset at FadeOut and choose where it ends.
        pResetGame = enResetGame.FadeOut;
        pResetTarget = enResetGame.MainMenu;
        pPrgCtrl = enPrgCtrl.Reset;
    }
    //--

    //--
    public void mEventBtShop()
    {
        pResetGame = enResetGame.FadeOut;
        pResetTarget = enResetGame.Shop;
        pPrgCtrl = enPrgCtrl.Reset;
    }
    //--


    //--
    public void mEventGameOverBtPlayAgain()
    {
        pResetGame = enResetGame.FadeOut;
        pResetTarget = enResetGame.PlayLevel;
        pPrgCtrl = enPrgCtrl.Reset;
    }
    //--

    //--
    public void mEventPauseBtContinue()
    {
        mSetPause(false);

        if (pTutorial == true)
        {
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(3);
        }
    }
    //--


    //--
    public void mEventPauseBtMainMenu()
    {
        // Unpausing is needed before the reset. Update skips every state while clGameData.pPaused
        // is set, and a time scale of 0 would freeze the fade.
        clGameData.pGame.pRunning = false;
        clGameRefs.pSoundManager.mReset();
        clGameRefs.pEngine.pScript.mTutorialEnd();

        mSetPause(false); //no popup menus

        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_CLICK_TAP);
        pResetGame = enResetGame.FadeOut;
        pResetTarget = enResetGame.MainMenu;
        pPrgCtrl = enPrgCtrl.Reset;
    }
    //---



    //--
    //--
    //--
    void Awake()
    {
        // Registers for the same notification name that the HUD pause button posts; NTF_PAUSE
        // below handles it.
        clNotificationCenter.AddObserver(this, "NTF_PAUSE");
    }
    //--


    //--
    void Start()
    {
        // Publishes this manager through clGameRefs for other code to call.
        clGameRefs.pGameManager = this.transform.GetComponent<clGameManager>();
        pEnabled = true;
        pPrgCtrl = enPrgCtrl.Null;
    }
    //--


    //--
    void Update()
    {
        // Nothing advances while disabled or paused, and pDeltaTime is captured only on frames
        // that do run.
        if(pEnabled == true && clGameData.pPaused == false)
        {
           pDeltaTime = Time.deltaTime;

            switch (pPrgCtrl)
            {
                //--
                case enPrgCtrl.Idle:
                break;
                //--

                //--
                case enPrgCtrl.MainMenu:
                    mMainMenu();
                break;
                //--

                //--
                case enPrgCtrl.Start:
                    mStartSequence();
                break;
                //--

                //--
                case enPrgCtrl.Play:
                break;
                //--

                //--
                case enPrgCtrl.Reset:
                    mGameReset();
                break;
                //--

                //--
                case enPrgCtrl.GameOver:
                    mGameOver();
                break;
                //--
            }
        }
    }
    //--


    //--
    public void NTF_PAUSE(clNotification aNotification)
    {
        // Each notification flips the current pause state.
        mSetPause(!pPaused);
    }
    //--
}

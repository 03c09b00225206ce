/*
 * Wraps the Heyzap ads SDK for banner, interstitial and rewarded video ads, and ties their
 * callbacks to the game's sound and results screen. Awake starts the SDK and registers one display
 * listener per ad type, and Start requests the bottom banner. mAvaliate is the per-round counter
 * that decides when to fetch an interstitial and when to offer a video. Showing an interstitial
 * arms a safeguard: losing app focus starts a timer in Update, and if no hide or failure callback
 * clears it within the timeout, the game unpauses sound and shows results itself. pCanShow gates
 * both showing interstitials and the results step in callbacks.
 */
using UnityEngine;
using System;

public class clAdManager : MonoBehaviour
{
    //------------------------------------------------------------------
    // L Structures:
    //------------------------------------------------------------------
    private enum enResult : int { Null, Loaded, Error }
    /// <summary>
    /// Per-type counters; mAvaliate advances pInterstitial and pVideo, and a completed rewarded
    /// video resets both.
    /// </summary>
    public struct stCounter
    {
        public int pBanner;
        public int pInterstitial;
        public int pVideo;
    }
    /// <summary>
    /// Pending-request flags: pInterstitial and pVideo are set by the request methods and cleared
    /// when that ad is shown, and an interstitial failure also clears pInterstitial.
    /// </summary>
    public struct stRequest
    {
        public bool pBanner;
        public bool pInterstitial;
        public bool pVideo;
    }
    /// <summary>
    /// pRequest marks that an interstitial show was issued; pEnabled and pTime run the fallback
    /// timer that starts once focus is lost.
    /// </summary>
    private struct stSafeGuard
    {
        public bool pEnabled;
        public bool pRequest;
        public float pTime;
    }

    //------------------------------------------------------------------
    // L Class Constants:
    //------------------------------------------------------------------
    
	private bool cENABLED = true;
    private int cREQUEST_COUNT_BANNER = 1;
    private int cREQUEST_COUNT_INTER  = 5;
	private int cREQUEST_COUNT_VIDEO  = 4;
    /// <summary>
    /// Seconds after focus loss before the safeguard resumes the game without any ad callback.
    /// </summary>
    private float cINTERSTITIAL_SAFEGUARD_TIMEOUT = 3f;
   
    //------------------------------------------------------------------
    // L Private Class Members:
    //------------------------------------------------------------------
    enResult pBannerResult;
    stCounter pCounter;
    bool pCanShow;
    Heyzap.HZBannerShowOptions pShowOptions;
    stSafeGuard pInterSafeGuard;


    //------------------------------------------------------------------
    // L Public Class Members:
    //------------------------------------------------------------------
    public stRequest pRequest;
	public bool pEnableVideo;

    //------------------------------------------------------------------
    // L Public Functions:
    //------------------------------------------------------------------
    public void mShowTestSuite()
    {
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }

    /// <summary>
    /// When false, interstitials are not shown and ad callbacks skip the sound and results step;
    /// Start and mAvaliate set it back to true.
    /// </summary>
    public void mCtrlShow(bool aCanShow)
    {
        pCanShow = aCanShow;
    }

    // L add new MESSAGE functions here:
    public void UMSG_INTERSTITIEL_FINISH()
    {
        // reload the banner 
        mRequestBanner();
    }

    //------------------------------------------------------------------
    // L Protected Functions:
    //------------------------------------------------------------------
    protected void Awake() {


        // With ads disabled, the SDK is never started and no listeners are registered.
        if (!cENABLED)
            return;

        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 1);

        pShowOptions = new Heyzap.HZBannerShowOptions();
        // Every later ShowWithOptions call anchors the banner at the bottom of the screen.
        pShowOptions.Position = "bottom";

        this.mAddListenerBanner();
        this.mAddListenerInterstitial();
        this.mAddListenerIncentivized();
    }

    //------------------------------------------------------------------
    // ~
    protected void Start() {

        // Requests the banner before enabling interstitials; mRequestBanner returns early when
        // mNoAds holds.
        mRequestBanner();
        pCanShow = true;
    }
    //------------------------------------------------------------------
    // ~
    protected void Update() {

        // Counts only after OnApplicationFocus has armed the safeguard, and a hide or failure
        // callback disarms it first.
        if (pInterSafeGuard.pEnabled) {
            pInterSafeGuard.pTime += Time.deltaTime;
            // Example: with the 3 s timeout and no callback in that time, sound is unpaused and
            // results are shown exactly once, because pEnabled is cleared here.
            if (pInterSafeGuard.pTime >= cINTERSTITIAL_SAFEGUARD_TIMEOUT) {
                pInterSafeGuard.pEnabled = false;
                clGameRefs.pSoundManager.mPause(false);
                clGameRefs.pGameManager.mShowGameResults();
            }
        }

	}
    //------------------------------------------------------------------
    // ~
    protected void OnApplicationFocus(bool focusStatus) {

        // Focus loss after mShowInterstitial is taken as the ad appearing; pRequest is consumed so
        // later focus changes do not re-arm the timer.
        if (!focusStatus && pInterSafeGuard.pRequest) {
            pInterSafeGuard.pRequest = false;
            pInterSafeGuard.pEnabled = true;
            pInterSafeGuard.pTime = 0;
        }
    }
    //------------------------------------------------------------------
    // L Listeners:
    //------------------------------------------------------------------
    void mAddListenerBanner() {

        Heyzap.HZBannerAd.AdDisplayListener listener = delegate(string adState, string adTag) {
            // Loaded stops mShowBanner from showing again, while error leaves it free to retry.
            if (string.CompareOrdinal(adState, "loaded") == 0) {
                pBannerResult = enResult.Loaded;
            }
            if (adState == "error") {
                pBannerResult = enResult.Error;
            }
            if (adState == "click") {
            }
        };

        // Register the listener with the SDK to receive state changes
        Heyzap.HZBannerAd.SetDisplayListener(listener);
    }
    //------------------------------------------------------------------
    void mAddListenerInterstitial() {

        Heyzap.HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag) {
            if (string.CompareOrdinal(adState, "show") == 0) {
            }

            // Closing the ad disarms the safeguard so Update cannot show results a second time.
            if (string.CompareOrdinal(adState, "hide") == 0) {
                // Wire up here things that should go on when the ad completes or is closed (whether voluntarily or by clicking)
                pInterSafeGuard.pEnabled = false;
                if (pCanShow) {
                    clGameRefs.pSoundManager.mPause(false);
                    clGameRefs.pGameManager.mShowGameResults();
                }
            }

            if (adState.Equals("click")) {
            }

            // A show failure, like a fetch failure below, drops the pending request and goes
            // straight to results without unpausing sound.
            if (adState.Equals("failed")) {
                pRequest.pInterstitial = false;
                pInterSafeGuard.pEnabled = false;
                if (pCanShow) {
                    clGameRefs.pGameManager.mShowGameResults();
                }
            }

            if (adState.Equals("available")) {
            }

            // Also fires for fetches started by mRequestInterstitial, so a failed prefetch
            // triggers the results screen too when pCanShow is true.
            if (adState.Equals("fetch_failed")) {
                pRequest.pInterstitial = false;
                pInterSafeGuard.pEnabled = false;
                if (pCanShow) {
                    clGameRefs.pGameManager.mShowGameResults();
                }
            }

            // Game sound is paused only while the interstitial plays audio.
            if (adState.Equals("audio_starting")) {
                clGameRefs.pSoundManager.mPause(true);
            }
            if (adState.Equals("audio_finished")) {
                clGameRefs.pSoundManager.mPause(false);
            }
        };

        // Register the listener with the SDK to receive state changes
        Heyzap.HZInterstitialAd.SetDisplayListener(listener);
    }
    //------------------------------------------------------------------
    void mAddListenerIncentivized() {

        Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {

            // Game sound stays paused for as long as the rewarded video is on screen.
            if (adState.Equals("show")) {

                clGameRefs.pSoundManager.mPause(true);
            }
            if (adState.Equals("hide")) {

                clGameRefs.pSoundManager.mPause(false);
            }
            if (adState.Equals("click")) {
            }
            if (adState.Equals("failed")) {
            }
            // Availability and fetch failure are forwarded as notifications for other components
            // to observe.
            if (adState.Equals("available")) {

                mIncentivizedVideoAvailable();
            }
            if (adState.Equals("fetch_failed")) {

                mIncentivizedVideoFailed();
            }
            if (adState.Equals("incentivized_result_complete")) {
                // The user has watched the entire video and should be given a reward.

                mIncentivizedRewardComplete();
            }
            if (adState.Equals("incentivized_result_incomplete")) {
                // The user did not watch the complete video and should not be given a reward.
            }
        };

        // Register the listener with the SDK to receive state changes
        Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
    }

    //------------------------------------------------------------------
    // L Private Functions:
    //------------------------------------------------------------------
    bool mNoAds() {

        // Ads are off when an Android device reports no connection, on non-mobile platforms, when
        // disabled, or when the profile has no-ads set; the connectivity check runs only on
        // Android.
        if (Application.platform == RuntimePlatform.Android &&
            !clAndroidTools.mIsConnected())
            return true;

        if (!clAuxFunctions.mIsMobile())
            return true;

        if (!cENABLED ||
            clGameRefs.pProfileManager.mGetNoAds())
			return true;

        return false;
    }

    void mIncentivizedVideoAvailable() {
        
        clNotificationCenter.PostNotification(this, "NTF_INCENTIVISED_VIDEO_AVAILABLE");
    }

    void mIncentivizedVideoFailed() {

        clNotificationCenter.PostNotification(this, "NTF_INCENTIVISED_VIDEO_FAILED");
    }

    void mIncentivizedRewardComplete() {

        // A completed reward restarts both mAvaliate counters, which puts off the next
        // interstitial by a full cycle.
        pCounter.pInterstitial = 0;
        pCounter.pVideo = 0;
        clNotificationCenter.PostNotification(this, "NTF_INCENTIVISED_REWARD_COMPLETE");
    }

    // L banner
    //------------------------------------------------------------------
    public void mRequestBanner() {

        if (mNoAds()) return;

        mShowBanner();
    }
    //------------------------------------------------------------------
    // ad_impressions, auto refresh
    public void mShowBanner() {

        if (mNoAds()) return;

        // A banner already reported loaded is not shown again until mHideBanner resets the state.
        if (pBannerResult == enResult.Loaded) return;

        Heyzap.HZBannerAd.ShowWithOptions(pShowOptions);
    }
    //------------------------------------------------------------------
    public void mHideBanner() {

        // Resetting to Null lets the next mShowBanner call show the banner again.
        pBannerResult = enResult.Null;
        Heyzap.HZBannerAd.Hide();
    }

    // L interstitial
    //------------------------------------------------------------------
    public void mRequestInterstitial() {

        if (mNoAds()) return;

        this.pRequest.pInterstitial = true;
        // Fetches only when nothing is cached; an ad that is already available is kept for
        // mShowInterstitial.
        if (!Heyzap.HZInterstitialAd.IsAvailable()) {
            Heyzap.HZInterstitialAd.Fetch();
        }
    }
    //------------------------------------------------------------------
    public void mShowInterstitial() {

        if (mNoAds() || !pCanShow) return;

        // If no ad is available, nothing happens and the safeguard is not armed, so no callback
        // follows.
        if (Heyzap.HZInterstitialAd.IsAvailable() && pCanShow) {
            pRequest.pInterstitial = false;

            // safe guard
            pInterSafeGuard.pRequest = true;

            Heyzap.HZInterstitialAd.Show();
        }
    }

    //------------------------------------------------------------------
    public bool mIsInterstitialLoaded() {

        return Heyzap.HZInterstitialAd.IsAvailable();
    }

    // L video
    //------------------------------------------------------------------
    public void mRequestVideo() {

        // Unlike interstitials, video requests skip mNoAds and always fetch.
        this.pRequest.pVideo = true;
        Heyzap.HZIncentivizedAd.Fetch();
    }
    //------------------------------------------------------------------
    public bool mIsVideoLoaded() {

        return Heyzap.HZIncentivizedAd.IsAvailable();
    }
    //------------------------------------------------------------------
    public void mShowVideo() {

        // pVideo stays set when no video is available.
        if (Heyzap.HZIncentivizedAd.IsAvailable()) {
            this.pRequest.pVideo = false;
            Heyzap.HZIncentivizedAd.Show();
        }
    }

    // L game ads
    //------------------------------------------------------------------
    public void mAvaliate() {

        // Called once per round: it re-enables showing, clears the last round's video offer and
        // pending interstitial, then advances the counters.
        this.pCanShow = true;
        this.pEnableVideo = false;
        this.pRequest.pInterstitial = false;

		if (pBannerResult != enResult.Loaded) mRequestBanner();
		
        // Example with video threshold 4 and interstitial threshold 5: pEnableVideo turns true on
        // calls 4, 9 and 14, and an interstitial is requested on calls 5, 10 and 15, because
        // reaching the interstitial threshold also zeroes the video counter.
        this.pCounter.pVideo ++;
		if(this.pCounter.pVideo >= cREQUEST_COUNT_VIDEO)  { 
            this.pCounter.pVideo = 0;
            this.pEnableVideo = true;
        }
		
		this.pCounter.pInterstitial ++;
		if(this.pCounter.pInterstitial >= cREQUEST_COUNT_INTER) { 
			this.pCounter.pInterstitial = 0;
			this.pCounter.pVideo = 0;
            this.mRequestInterstitial();
		}
    }
}

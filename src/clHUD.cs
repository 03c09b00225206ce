/*
 * Lays out and runs the in-game HUD, which has a score label and a pause button. Start places both
 * relative to the orthographic camera's edges, using offsets picked by an aspect-ratio bucket. The
 * score text is redrawn only through mUpdateValues. Update polls the pause button while the HUD is
 * enabled and the game is unpaused; pressing plays a tap sound, and releasing posts NTF_PAUSE.
 */
using System;
using UnityEngine;

//--
public class clHUD : MonoBehaviour
{
    private enum enAligment { Null, Left, Right, Top, Bottom }


    //--
    [Serializable] public class clEntry
    {
        public Transform pTransform;
        public TextMesh pValue;
        /// <summary>
        /// Caches the value on screen so that mUpdateValues reformats the text only when the score
        /// changes.
        /// </summary>
        [HideInInspector]
        public int pNumber;
    }
    //--


    //--
    [Serializable] public class clBtPause
    {
        public Transform pTransform;
        public clButton pScript;
    }
    //--


    //--
    private bool pEnabled;
    private Transform pTransform;
    public clEntry pScore;
    public clBtPause pBtPause;

    /// <summary>
    /// One offset per aspect bucket, indexed 0 to 2 by the bucket Start computes.
    /// </summary>
    private Vector2[] cOFFSET_BTN_PAUSE = new Vector2[] { new Vector2(-0.35f, 4.4f), new Vector2(-0.36f, 4.4f), new Vector2(-0.00f, 4.4f) };
    private Vector2[] cOFFSET_SCORE = new Vector2[] { new Vector2(-0.85f, 4.4f), new Vector2(-1.0f, 4.4f), new Vector2(-1.2f, 4.4f) };
    //--


    //--
    private Vector2 mAlign(Vector2 aOffset, enAligment aAligment)
    {
        Vector2 lV = Vector2.zero;

        // orthographicSize is half the view height, and aspect times that is half the width. For
        // example, size 5 and aspect 0.6 put the Left edge at x = -3 plus the offset.
        float lSizeY = Camera.main.orthographicSize;
        float lSizeX = Camera.main.aspect;


        switch (aAligment)
        {
            //--
            case enAligment.Top:
                lV.y = (lSizeY + aOffset.y);
                lV.x = aOffset.x;
            break;
            //--

            //--
            case enAligment.Bottom:
                lV.y = (-lSizeY + aOffset.y);
                lV.x = aOffset.x;
            break;
            //--

            //--
            case enAligment.Right:
                lV.x = ( lSizeX *  lSizeY + aOffset.x );
                lV.y = aOffset.y;
            break;
            //--

            //--
            case enAligment.Left:
                lV.x = ( - lSizeX *  lSizeY + aOffset.x );
                lV.y = aOffset.y;
            break;
            //--
        }

        return lV;
    }
    //--


    //--
    public void mEnabled(bool aEnabled)
    {
        pEnabled = aEnabled;
    }
    //--


    //--
    public void mUpdateValues()
    {
        // Skips the formatting when the score is unchanged. Start sets pNumber to 0, so the first
        // call does nothing until the score moves.
        if (pScore.pNumber != clGameData.pProperties.pScore)
        {
            pScore.pNumber = clGameData.pProperties.pScore;
            pScore.pValue.text = clAuxFunctions.mFormatValue(pScore.pNumber);
        }
    }
    //--


    //--
    private void mBtnPause(clButton.enControlState aState)
    {
        switch (aState)
        {
            //--
            case clButton.enControlState.Down:
               // The sound plays on press, but pausing happens only on release.
               clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_CLICK_TAP);
            break;
            //--

            //--
            case clButton.enControlState.Up:
                clNotificationCenter.PostNotification(this, "NTF_PAUSE");
            break;
            //--
        }
    }
    //--


    //--
    public void mHide()
    {
        // Hides both elements with SetActive. mEnabled separately controls whether the button is
        // polled.
        pScore.pTransform.gameObject.SetActive(false);
        pBtPause.pTransform.gameObject.SetActive(false);
    }
    //--


    //--
    //--
    void Awake()
    {
        pTransform = this.transform;
    }
    //--


    //--
    void Start()
    {
        //--
        float lAspect = Camera.main.aspect;
        Vector2 lVec = Vector2.zero;
        int lScreenRatio = 0;

        // The checks run in order, so the last one that passes wins. Any aspect below 0.65,
        // including below 0.56, gives 0; from 0.65 up to 0.74 gives 1; 0.74 and above gives 2. For
        // example, 0.7 gives 1, which places the score with offset (-1.0, 4.4).
        if(lAspect >= 0.56f)
        {
           lScreenRatio = 0;
        }

        if (lAspect >= 0.65f)
        {
            lScreenRatio = 1;
        }

        if (lAspect >= 0.74f)
        {
            lScreenRatio = 2;
        }
        //--

        //--
        lVec = mAlign(cOFFSET_SCORE[lScreenRatio], enAligment.Left);
        pScore.pTransform.position = new Vector3(lVec.x, lVec.y, pScore.pTransform.position.z);
        pScore.pValue.GetComponent<Renderer>().sortingOrder = -1;
        pScore.pValue.text = "0";
        pScore.pNumber = 0;

        if (clGameData.pGame.pMode == clGameData.enGameMode.Tutorial)
        {
            // In tutorial mode the score is moved to (0, 0, -5000) instead of its edge-aligned
            // place.
            pScore.pTransform.position = new Vector3(0, 0, -5000f);
        }
        //--


        //--
        lVec = mAlign(cOFFSET_BTN_PAUSE[lScreenRatio], enAligment.Right);
        pBtPause.pTransform.position = new Vector3(lVec.x, lVec.y, pBtPause.pTransform.position.z);
        // Subscribes to the button's events; this HUD is destroyed and rebuilt for each run after
        // a reset.
        pBtPause.pScript.mOnEvent += mBtnPause;
        //--
        mUpdateValues();
        pEnabled = true;
    }
    //--


    //--
    void Update()
    {
        // The button is read only while enabled and unpaused, so the game manager can stop input
        // during a reset fade.
        if(pEnabled == true && clGameData.pPaused == false)
        {
            pBtPause.pScript.mInput();
        }
    }
    //--
}
//--

/*
 * Runs a shadow object through fade in, hold, fade out and self-destruction by polling a
 * clMenuColorFader each frame. Start moves the object under the menu manager and starts the fade
 * in. RequestfadeOut only sets a flag, and Update acts on it once the fade in has finished, so an
 * early request waits until then.
 */
using UnityEngine;

public class clFadeShadow : MonoBehaviour {
    
    //State machine
	public const int STATE_FADE_IN = 0;
	public const int STATE_IDLE = 1;
    public const int STATE_FADE_OUT = 2;
    public const int STATE_WAIT_DIE = 3;

    public clMenuColorFader fader;
    public int currentState;
    private bool fadeOutWasRequested;

    void Start() {
        //our parent is the menu manager
        gameObject.transform.parent = clMenuManager.GetInstance().gameObject.transform;
        currentState = STATE_FADE_IN;
        fader.FadeIn(false);
	}

	void Update () {
		switch(currentState)
		{
		case STATE_FADE_IN:
			if(fader.currentState == clMenuColorFader.STATE.STATE_IDLE) //wait until fade in is done
			{
				currentState = STATE_IDLE;
            }
            break;
		case STATE_IDLE:
                if(fadeOutWasRequested) {
                    fader.FadeOut(false);
                    currentState = STATE_FADE_OUT;
                }
			break;
        case STATE_FADE_OUT:
                if (fader.currentState == clMenuColorFader.STATE.STATE_IDLE) {
                    //we are fully faded out, we are done
                    currentState = STATE_WAIT_DIE;
                    // STATE_WAIT_DIE keeps later frames from repeating the destroy request during
                    // the 0.1 second delay.
                    Destroy(gameObject, 0.1f);
                } 
		       break;
        case STATE_WAIT_DIE:
                //nothing
		       break;
		}
	}

    public void RequestfadeOut() {
        fadeOutWasRequested = true;
    }

}

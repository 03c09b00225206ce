/*
 * Animates the color of a sprite or, failing that, a text mesh between fadedOutColor and
 * fadedInColor, using a clInterpolator that Update advances each frame. Awake picks the target and
 * applies the starting color for initialState. FadeIn and FadeOut restart the interpolator and
 * switch state, and Update writes the interpolated color until the interpolator reports
 * completion. The style then decides whether to go idle, keep fading back and forth, or do one
 * reverse fade before stopping. IsIdle lets callers poll for completion.
 */
using UnityEngine;

//This is a component used in main menu items to make them fade in and out
public class clMenuColorFader : MonoBehaviour {
    
    //an ENUM for the currentState
    public enum STATE {STATE_FADE_IN, STATE_IDLE, STATE_FADE_OUT};
    /// <summary>
    /// In Awake, FADE_IN presets the target to fadedOutColor, FADE_OUT presets it to fadedInColor,
    /// and IDLE leaves the color as it is.
    /// </summary>
    public STATE initialState;
    /// <summary>
    /// Decides what follows a finished fade: DEFAULT goes idle, LOOP starts the opposite fade every
    /// time, LOOP_ONCE runs one opposite fade and then goes idle.
    /// </summary>
    public enum STYLE {STYLE_DEFAULT, STYLE_LOOP, STYLE_LOOP_ONCE};

    public STYLE style;
    public STATE currentState;
    public STATE previousState;
	public SpriteRenderer fadeSprite;
    public TextMesh textObject;

    /// <summary>
    /// When false, only alpha is interpolated and the RGB of fadedInColor is used throughout, even
    /// while fading out; when true, all four channels are interpolated.
    /// </summary>
    public bool lerpRgb;

    public Color fadedOutColor = new Color(1,1,1,0);
    public Color fadedInColor = new Color(1,1,1,1);

    //interpolation helpers
    public float interpolationTime = 1.0f;
    /// <summary>
    /// Built once in Awake with the value of interpolationTime at that moment, so later changes to
    /// interpolationTime do not reach it.
    /// </summary>
    clInterpolator interpolator;
    /// <summary>
    /// Counts finished fades since the last call that reset it; only STYLE_LOOP_ONCE reads it.
    /// </summary>
    int loopCount;

    private bool targetIsSprite = true;
    

    
    /// <summary>
    /// The target is resolved in this order: the assigned sprite, a sprite on this object, the
    /// assigned text mesh, then a text mesh on this object; if none is found, only a message is
    /// logged.
    /// </summary>
    void Awake() {
        currentState = previousState = initialState;

        if(fadeSprite == null) {
                fadeSprite = gameObject.GetComponent<SpriteRenderer>();
        } 

        if(fadeSprite != null) {
            targetIsSprite = true;
        }
        else {
            if(textObject == null) {
                textObject = gameObject.GetComponent<TextMesh>();
                if(textObject == null) {
                        Debug.Log("ERROR: No sprite or Textmesh found!");
                }
                else {
                    targetIsSprite = false;
                }
            }
            else {
                targetIsSprite = false;
            }
        }
        interpolator = new clInterpolator(interpolationTime, 0, 0);
        loopCount = 0;

        switch(initialState) {
            case STATE.STATE_IDLE: 
                break;
            case STATE.STATE_FADE_IN: 
                if(targetIsSprite) {
                    fadeSprite.color = fadedOutColor;
                } else {
                    textObject.color = fadedOutColor;
                }
                previousState = STATE.STATE_FADE_IN;
                break;
            case STATE.STATE_FADE_OUT:
                if(targetIsSprite) {
                    fadeSprite.color = fadedInColor;
                } else {
                    textObject.color = fadedInColor;
                }
                previousState = STATE.STATE_FADE_OUT;
                break;
        }
    }

    /// <summary>
    /// Update computes the color only from the two end colors and the interpolator value, never
    /// from the current color, so calling this mid-fade starts from what the restarted interpolator
    /// gives, not from where the previous fade stopped.
    /// </summary>
    public void FadeIn(bool bypassLoopCountReset = false) {
		//init interpolator info
        interpolator.reset();
        interpolator.start();
        currentState = STATE.STATE_FADE_IN;
        // Within this class, only the LOOP_ONCE branch passes true, so its reverse fade keeps the
        // count; any other call starts counting afresh.
        if(!bypassLoopCountReset) {
            loopCount = 0;
        }

    }

    public void FadeOut(bool bypassLoopCountReset = false) {
		//init interpolator info
        interpolator.reset();
        interpolator.start();

        currentState = STATE.STATE_FADE_OUT;
        if(!bypassLoopCountReset) {
            loopCount = 0;
        }

    }

    //this function exists because sometimes we need to set objects as faded in at the start of a scene
    public void SetFadedIn() {
        // Sets the end color at once without touching currentState or the interpolator, so a fade
        // already running overwrites it on the next Update.
        if(targetIsSprite) {
            fadeSprite.color = fadedInColor;
        } else {
            textObject.color = fadedInColor;
        }
        previousState = STATE.STATE_FADE_IN;
    }

    public void SetFadedOut() {
        // Same as SetFadedIn but with fadedOutColor; a running fade likewise overwrites it.
        if(targetIsSprite) {
            fadeSprite.color = fadedOutColor;
        } else {
            textObject.color = fadedOutColor;
        }
        previousState = STATE.STATE_FADE_OUT;
    }


    //test only

    public bool DEBUG_FADE_OUT_REQUEST;
    /// <summary>
    /// Inspector toggles that Update turns into one FadeIn or FadeOut call and then clears.
    /// </summary>
    public bool DEBUG_FADE_IN_REQUEST;

    void Update() {
        if(DEBUG_FADE_IN_REQUEST) {
            DEBUG_FADE_IN_REQUEST = false;
            FadeIn();
        }
		// If both toggles are set in the same frame, the fade out wins because it starts second.
		if(DEBUG_FADE_OUT_REQUEST) {
			DEBUG_FADE_OUT_REQUEST = false;
            FadeOut();
		}

        switch(currentState) {
            case STATE.STATE_IDLE:
                //do nothing                
                break;
            case STATE.STATE_FADE_IN:         
                // process returns 1 once the interpolation has finished; the color is still
                // written before that check, so the last step of the fade is drawn.
                int fadeInResult = interpolator.process();
                if(!lerpRgb) {
                    if(targetIsSprite) {
                        // For example, with the default colors and an interpolation value of 0.25,
                        // alpha is Lerp(0, 1, 0.25) = 0.25 and RGB stays 1,1,1.
                        fadeSprite.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
                    } else {
                        textObject.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
                    }
                } else {
                    if(targetIsSprite) {
                        // For example, with fadedOutColor (1,0,0,0), fadedInColor (0,0,1,1) and a
                        // value of 0.5, the result is (0.5,0,0.5,0.5).
                        fadeSprite.color = new Color(Mathf.Lerp(fadedOutColor.r, fadedInColor.r, interpolator.currentIntepolationValue), Mathf.Lerp(fadedOutColor.g, fadedInColor.g, interpolator.currentIntepolationValue)
												  ,  Mathf.Lerp(fadedOutColor.b, fadedInColor.b, interpolator.currentIntepolationValue), Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
                    } else {
                        textObject.color = new Color(Mathf.Lerp(fadedOutColor.r, fadedInColor.r, interpolator.currentIntepolationValue), Mathf.Lerp(fadedOutColor.g, fadedInColor.g, interpolator.currentIntepolationValue)
												  ,  Mathf.Lerp(fadedOutColor.b, fadedInColor.b, interpolator.currentIntepolationValue), Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
                    }
                }
                
                if(fadeInResult == 1) {
                    //we are done with the fade in. now we have 3 options
                    switch(style) {
                        case STYLE.STYLE_DEFAULT:
                            previousState = currentState;
                            currentState = STATE.STATE_IDLE;
                            break;
                        case STYLE.STYLE_LOOP:
                            // LOOP never reaches idle, because each completion starts the opposite
                            // fade; this is why IsIdle reports false for this style.
                            FadeOut();
                            break;
                        case STYLE.STYLE_LOOP_ONCE:
                            // Trace after an outside FadeIn(): the first completion makes
                            // loopCount 1 and starts FadeOut(true); that fade's completion makes
                            // it 2, which is above 1, so the fader stops at the faded-out color.
                            loopCount ++;
                            if(loopCount > 1) {
                                // Unlike DEFAULT, this path leaves previousState unchanged.
                                currentState = STATE.STATE_IDLE;
                            }
                            else {
                                FadeOut(true);
                            }
                            break;
                    }
                }
                break;
            case STATE.STATE_FADE_OUT:
                int fadeOutResult = interpolator.process();
                // Same formulas as the fade in, with the two ends swapped, so the color moves from
                // fadedInColor toward fadedOutColor.
                if(!lerpRgb) {
                    if(targetIsSprite) {
                        fadeSprite.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
                    } else {
                        textObject.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
                    }
                    
                } else {
                    if(targetIsSprite) {
                        fadeSprite.color = new Color(Mathf.Lerp(fadedInColor.r, fadedOutColor.r, interpolator.currentIntepolationValue), Mathf.Lerp(fadedInColor.g, fadedOutColor.g, interpolator.currentIntepolationValue)
                                                  ,  Mathf.Lerp(fadedInColor.b, fadedOutColor.b, interpolator.currentIntepolationValue), Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
                    } else {
                        textObject.color = new Color(Mathf.Lerp(fadedInColor.r, fadedOutColor.r, interpolator.currentIntepolationValue), Mathf.Lerp(fadedInColor.g, fadedOutColor.g, interpolator.currentIntepolationValue)
                                                  ,  Mathf.Lerp(fadedInColor.b, fadedOutColor.b, interpolator.currentIntepolationValue), Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
                    }
                }
                if(fadeOutResult == 1) {
                    //we are done with the fade out. now we have 3 options
                    switch(style) {
                        case STYLE.STYLE_DEFAULT:
                            previousState = currentState;
                            currentState = STATE.STATE_IDLE;
                            break;
                        case STYLE.STYLE_LOOP:
                            FadeIn();
                            break;
                        case STYLE.STYLE_LOOP_ONCE:
                            loopCount ++;
                            if(loopCount > 1) {
                                currentState = STATE.STATE_IDLE;
                            }
                            else {
                                FadeIn(true);
                            }
                            break;
                    }
                }
                break;
        }   
    }

    /// <summary>
    /// Returns false for STYLE_LOOP in any state; for the other styles it returns true once a fade
    /// has finished or when none has been started.
    /// </summary>
    public bool IsIdle() {
        if(style == STYLE.STYLE_LOOP) {
            return false;
        }
        return (currentState == STATE.STATE_IDLE); 
    }

}

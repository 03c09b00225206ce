/*
 * Shows a mission banner that fades its text and backing in on Start, plays a sound, holds for two
 * seconds, fades out and then destroys itself. LateUpdate drives this through currentState values
 * 0, 1 and 2, and SetText fills in and sizes the banner.
 */
using UnityEngine;

public class clMissionFeedback : MonoBehaviour {
	
	public TextMesh text;
	public clMenuColorFader textFader;
	public clMenuColorFader baseFader;

	float elapsedTime;
	int currentState;

	// Use this for initialization
	void Start () {
        textFader.SetFadedOut();
        baseFader.SetFadedOut();

        textFader.FadeIn(false);
        baseFader.FadeIn(false);

		elapsedTime = 0f;
		currentState = 0;
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_INGAME_MISSION_ACOMPLISHED);
	}
	
	// Update is called once per frame
	void LateUpdate () {
        switch (currentState)
        {
	        case 0:
				elapsedTime += Time.deltaTime;
			
		        if(elapsedTime > 2)
		        {
			        textFader.FadeOut(false);
			        baseFader.FadeOut(false);
			        currentState = 1;
		        }
		        break;
	        case 1:
		        // Only the text fader gates the move to state 2; the object is then destroyed 0.2
		        // seconds later.
		        if(textFader.IsIdle())
		        {
			        currentState = 2;
			        DestroyObject(gameObject, 0.2f);
		        }
		        break;
	        case 2:
		        break;
        }
	}

    public void SetText(string theText)
    {		
        // Text over 17 characters is boxed at 15 characters per line. With more than one line
        // break, the base is stretched to 1.5 times its height and both the base and the text move
        // down 0.2.
        if (theText.Length > 17)
            text.text = clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd(15, theText);
        else
            text.text = theText;

		text.color = clThemeManager.themeSunTextColor;

		int lineBreaks = 0;

		for(int i = 0; i < text.text.Length; i++)
		{
			if(text.text[i] == '\n')
			{
				lineBreaks++;
			}
		}

		if(lineBreaks > 1)
		{
			baseFader.gameObject.transform.localScale = new Vector3(baseFader.gameObject.transform.localScale.x, baseFader.gameObject.transform.localScale.y * 1.5f, baseFader.gameObject.transform.localScale.z);
			baseFader.gameObject.transform.Translate(0, -0.2f, 0);
			text.gameObject.transform.Translate(0, -0.2f, 0);
		}
    }
}

/*
 * Unlock popup that loads the prefab for the static BallToBeUnlockedIndex, parents it under
 * ballPivot on the MenuCamera layer, plays the unlock sound and fills its text from the localized
 * tables. The OK button is hidden at Start. Update shows it once more than one second has passed,
 * then sets elapsedTime to -1 so the check stops. SetCaption and SetMessage do nothing, because
 * Start sets that text itself.
 */
using System;
using UnityEngine;

public class clPopupFunnyUnlock : clPopup
{
	public TextMesh caption;
	public TextMesh message;
	
	public clMenuTouchComponent buttonA;
	public TextMesh buttonAText;
	
	public MeshRenderer cubeMeshRenderer;
	/// <summary>
	/// Must be set before the popup starts; the default -1 builds the path Player_0-1, which then
	/// falls back to Player_00 if nothing loads there.
	/// </summary>
	public static int BallToBeUnlockedIndex = -1;
	public Transform ballPivot;
	
	public float elapsedTime = 0;
	
	// Use this for initialization
	void Start ()
	{
		if (pivot == null || caption == null || message == null || 
			buttonA == null || buttonAText == null)
		{
			Debug.Log ("ERROR: Null components found on popup: " + gameObject.name);	
		}
		
		mCreateBallShowcase();

		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_UNLOCK);
		mChangeColor (BallToBeUnlockedIndex);
		
		// Hidden so OK cannot be pressed until Update shows it after a second.
		buttonA.gameObject.SetActive(false);
		
		elapsedTime = 0;
		
		// Each string is picked from its table by the current language index.
		message.text = clLocStrings.cLST_POPUP_MSG_NEW_CUBE_UNLOCKED[clGameData.pLocalization.pLanguageIdx];
		caption.text = clLocStrings.cLST_POPUP_TITLE_CONGRATULATIONS[clGameData.pLocalization.pLanguageIdx];
		
		buttonAText.text = clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx];
	}
	
	public void mChangeColor(int aIdx)
	{

	}
	
	public override void SetCaption (string captionString)
	{
	}
	
	public override void SetMessage (string textString)
	{
	}
	
	public override void SetButtonAText (string textString)
	{
		buttonAText.text = textString;
	}
	
	public override void SetButtonANotification (string notificationName)
	{
		buttonA.touchUpNotification = notificationName;
		buttonA.touchNotificationHash = popupID.ToString();
	}
	
	public void Update()
	{
		// A negative value means the button has already been shown.
		if (elapsedTime < 0)
		{
			//invalid
			return;	
		}
		
		elapsedTime += Time.deltaTime;
		
		if (elapsedTime > 1)
		{
			Enable_Ok_Btn();
			
			elapsedTime = -1;
		}
	}
	
	private void mCreateBallShowcase()
	{
		int ballIdx = BallToBeUnlockedIndex;
		// Indexes below 10 get a leading zero, so 7 loads Game/Shop/Player_07 and 12 loads
		// Game/Shop/Player_12.
		string itemStr = "Game/Shop/Player_" + (ballIdx < 10 ? "0" : string.Empty) + ballIdx;
		UnityEngine.Object obj = Resources.Load(itemStr);
		
		if( obj == null)
		{
			Debug.Log("ERROR: Unable to Player with index: " + ballIdx  + ". Loading default player");
			itemStr = "Game/Shop/Player_00";
			obj = Resources.Load(itemStr);
		}
		
		GameObject ball3dPreviewInstance = (GameObject)UnityEngine.Object.Instantiate(obj);
		ball3dPreviewInstance.transform.position = ballPivot.gameObject.transform.position;
		// Parenting after placement keeps the preview at the pivot's world position.
		ball3dPreviewInstance.transform.parent = ballPivot.gameObject.transform;
		
		cubeMeshRenderer = ball3dPreviewInstance.GetComponent<MeshRenderer>();
		
		int menuLayer = LayerMask.NameToLayer("MenuCamera");
		// Only the root object is moved to the menu camera layer; any children keep their own
		// layer.
		ball3dPreviewInstance.layer = menuLayer;
	}
	
	public void Enable_Ok_Btn()
	{
		buttonA.gameObject.SetActive(true);
	}
}

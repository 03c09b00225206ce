/*
 * Two-button popup. Text overrides copy strings into the caption, message and both button labels.
 * Each notification override sets one button's touchUpNotification, and both buttons get the same
 * hash, this popup's ID. A listener can therefore tell the two buttons apart only by their
 * notification names. Start only logs missing references.
 */
using UnityEngine;
using System;
using Object=UnityEngine.Object;

public class clPopupYesNo : clPopup
{
	
	public TextMesh caption ;							// Caption Text reference
	public TextMesh message ; 							// Message Text reference
	
	public clMenuTouchComponent buttonA ; 				// Button reference
	public TextMesh buttonAText ; 						// Button Text reference
	
	public clMenuTouchComponent buttonB ; 				// Button reference
	public TextMesh buttonBText ; 						// Button Text reference
	


	// Use this for initialization
	void Start ()
	{
		
		// Checks all seven references and logs if any is unassigned; setup is not stopped.
		if( pivot == null || caption == null || message == null || buttonA == null || buttonAText == null ||
			buttonB == null || buttonBText == null )
		{  
			Debug.Log( "ERROR: Null components found on popup: " + gameObject.name ) ;
		}
	}
	
	
	/***~**~**~*~*~*~*~**~~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~**~~*~*~*~*~*~*~*~**~*~*~*~**~**~*~*~**~*~*     
	 * 
	 * 	   POPUP HANDLERS
	 * 
	 ***~**~*~*~*~**~*~**~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~**~*~*~*~*~*~##~**~*~*~*~*~*~*~**~*~*/
	
	override public void SetCaption( String captionString )
	{
		caption.text = captionString ;
	}

	override public void SetMessage( String textString )
	{
		message.text = textString ;
	}

	override public void SetButtonAText( String textString )
	{
		buttonAText.text = textString ;
	}
	
	override public void SetButtonANotification( string notificationName )
	{
		this.buttonA.touchUpNotification  = notificationName ;
		this.buttonA.touchNotificationHash = this.popupID.ToString() ;
	}
	
	override public void SetButtonBText( String textString )
	{
		buttonBText.text = textString ;
	}
	
	override public void SetButtonBNotification( string notificationName )
	{
		this.buttonB.touchUpNotification  = notificationName ;
		// Same hash as button A, so only the notification name distinguishes the two buttons.
		this.buttonB.touchNotificationHash = this.popupID.ToString() ;
	}
}

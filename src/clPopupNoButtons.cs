/*
 * Popup with only a caption and a message and no buttons. The two overrides copy the given strings
 * into their TextMeshes, and Start only logs when the pivot or either text reference is
 * unassigned.
 */
using UnityEngine;
using System;
using Object=UnityEngine.Object;

public class clPopupNoButtons : clPopup
{
	
	public TextMesh caption ;							// Caption Text reference
	public TextMesh message ; 							// Message Text reference
	

	// Use this for initialization
	void Start ()
	{
		
		if( pivot == null || caption == null || message == null  )
		{  
			Debug.Log( "ERROR: Null components found on popup: " + gameObject.name ) ;
		}
		
	}
	
	
	/***~**~**~*~*~*~*~**~~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~**~~*~*~*~*~*~*~*~**~*~*~*~**~**~*~*~**~*~*     
	 * 
	 * 	   POPUP HANDLERS
	 * 
	 ***~**~*~*~*~**~*~**~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~**~*~*~*~*~*~##~**~*~*~*~*~*~*~**~*~*/
	
	override public void SetCaption( String captionString )
	{
		caption.text = captionString ;
	}

	override public void SetMessage( String textString )
	{
		message.text = textString ;
	}
	
}

/*
 * Shows each completed mission in turn in a popup and credits its coin reward as it is shown.
 * Start subscribes to "NTF_NEXT_MISSION_HIJACK" and calls LoadNextMission. LoadNextMission finds
 * the first mission slot flagged displayEndGameAchievement == 1, fills the message and reward
 * text, replays the cover animation and sound, credits the reward and clears the flag.
 * SetButtonANotification stores the caller's OK notification and points the OK button at the
 * hijack notification, so each press loads the next flagged mission. When no later flagged slot
 * remains, buttonRestoreFlag makes the next Update unsubscribe and give the stored notification
 * back to the button. The OK button stays hidden until about one second after each mission
 * appears.
 */
using UnityEngine;
using System;
using Object=UnityEngine.Object;

public class clPopupMissionReward : clPopup
{
	
	public TextMesh caption ;							// Caption Text reference
	public TextMesh message ; 							// Message Text reference
	
	public clMenuTouchComponent buttonA ; 				// Button reference
	public TextMesh buttonAText ; 						// Button Text reference
	
	public TextMesh rewardAmountText ;					// Reward amount text
	public Animator coverAnimator ;						// Animator to apply over the cover
	

	
	
	/// <summary>
	/// Seconds since the current mission was shown. LoadNextMission resets it to 0, and it is set
	/// to -1 once the OK button is enabled so that Update stops counting.
	/// </summary>
	public float elapsedTime ;
	private string notificationBackUp ;		// Back up to pile ok button notification
	private string notificationHashBackup ;	// Back up to pile ok notification hash
	
	/// <summary>
	/// Set by LoadNextMission when the mission it shows has no flagged slot after it, or when none
	/// is found. The next Update consumes it and clears it.
	/// </summary>
	private bool buttonRestoreFlag ;		// if true button functionality restore is required
	
	private bool showDebug = false ;		// Shows debug Log for this file if true

	// Use this for initialization
	void Start ()
	{
		
		buttonRestoreFlag = false ;
			
		// The check only logs; it does not stop the setup below from using these references.
		if( pivot == null || caption == null || message == null || buttonA == null || buttonAText == null )
		{  
			Debug.Log( "ERROR: Null components found on popup: " + gameObject.name ) ;
		}
		
		// Hidden until Update has counted past one second.
		buttonA.gameObject.SetActive( false ) ;
		elapsedTime = 0.0f ; 
		
		caption.text = clMissionLocStrings.cMSTR_MISSION_COMPLETED[clGameData.pLocalization.pLanguageIdx] ;
		buttonAText.text = clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx] ;
		
		// The matching RemoveObserver happens in Update once no flagged mission is left.
		clNotificationCenter.AddObserver(this, "NTF_NEXT_MISSION_HIJACK");
		LoadNextMission() ;
	}
	
	
 	/***~**~**~*~*~*~*~**~~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~**~~*~*~*~*~*~*~*~**~*~*~*~**~**~*~*~**~*~*     
	 * 
	 * 	   POPUP HANDLERS
	 * 
	 ***~**~*~*~*~**~*~**~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~**~*~*~*~*~*~##~**~*~*~*~*~*~*~**~*~*/
	
	override public void SetCaption( String captionString )
	{ }

	/// <summary>
	/// Like SetCaption, this ignores the caller's text; LoadNextMission fills the message for each
	/// mission.
	/// </summary>
	override public void SetMessage( String textString )
	{ }

	/// <summary>
	/// Ignores the caller's text; Start sets the localized OK label.
	/// </summary>
	override public void SetButtonAText( String textString )
	{ }

	override public void SetButtonANotification( string notificationName )
	{
		notificationBackUp  		= notificationName ;
		// Chained assignment: the button's hash becomes the popup ID, and the same string is kept
		// for the later restore.
		notificationHashBackup 		= this.buttonA.touchNotificationHash = this.popupID.ToString() ;
		
		// Reroutes OK presses to this popup's NTF_NEXT_MISSION_HIJACK handler, so each press
		// advances to the next mission instead of reaching the caller.
		this.buttonA.touchUpNotification  = "NTF_NEXT_MISSION_HIJACK"  ;
	}
	
	
 	/***~**~**~*~*~*~*~**~~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~**~~*~*~*~*~*~*~*~**~*~*~*~**~**~*~*~**~*~*     
	 * 
	 * 	   INPUT VALIDATION CODE
	 * 
	 ***~**~*~*~*~**~*~**~*~*~*~*~*~*~*~*~*~*~*~*~*~*~*~**~*~*~*~*~*~##~**~*~*~*~*~*~*~**~*~*/
	
	public void Update()
	{
		// The restore is deferred to Update. The press that showed the last mission came through
		// the hijack route, and the press after it goes to the caller's original notification.
		if( buttonRestoreFlag )
		{
			if( showDebug )	{ Debug.Log( "Mission Reward popup : Restoring button functionality" ) ; }
			
			clNotificationCenter.RemoveObserver( this, "NTF_NEXT_MISSION_HIJACK" ) ;
			
			this.buttonA.touchUpNotification	= notificationBackUp ;
			this.buttonA.touchNotificationHash	= notificationHashBackup ;
		
			buttonRestoreFlag = false  ;
		}
		
		// A negative value means the OK button is already enabled for the current mission.
		if( elapsedTime < 0.0f ) { return ;}			// Disable update when not needed
		
		elapsedTime += Time.deltaTime ;
		
		// For example, at 60 fps each frame adds about 0.0167, so the button appears after roughly
		// 60 frames.
		if( elapsedTime > 1.0f ) 
		{
			Enable_Ok_Btn() ;
			elapsedTime = -1.0f ;
		}
	}
	
	public void Enable_Ok_Btn ()
	{
		this.buttonA.gameObject.SetActive( true ) ;	
	}
	
	public void LoadNextMission()
	{
		if( showDebug ) { Debug.Log( "Mission Reward popup : Seeking Next Mission...") ; }
		
		// Slots are scanned in index order and the first flagged slot is shown, so successive
		// presses show missions in slot order.
		for( int slotCounter = 0 ; slotCounter < clMissionDefs.MISSION_COUNT ; slotCounter++ )
		{
			if( clMissionSystem.missionSlots[slotCounter].displayEndGameAchievement == 1 )	// found one
			{
				int missionId = clMissionSystem.missionSlots[slotCounter].missionID ;
				
				// A flagged slot holding -1 is skipped, and its flag is left unchanged.
				if( missionId == -1 ) { Debug.Log( "ERROR: Unexpected mission Id to be -1!" ) ; continue ; }
				
				if( showDebug ) { Debug.Log( "Found mission ID ->" + missionId + " on Slot: " + slotCounter ) ; } 
				
				string missionDescription 	= clMissionDefs.missionDefinitions[missionId].missionDesc[clGameData.pLocalization.pLanguageIdx] ;
			
				// A 20-character description goes through the box helper with a count of 15, while
				// a 17-character one is shown as is.
				if( missionDescription.Length > 17 ) { message.text = clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd( 15, missionDescription ) ; }
				else { message.text = missionDescription ; }

				// Only coin rewards update the amount text; other types leave the previous text in
				// place.
				if( clMissionDefs.missionDefinitions[missionId].rewardType == clMissionDefs.MISSION_REWARD_TYPE_COINS )   // cash
				{ 
					 rewardAmountText.text = "+" + clMissionDefs.missionDefinitions[missionId].rewardAmount ; 
				}
				else { Debug.Log( "Reward type not implemented yet!" ) ; }
				
				// Restarts the one-second delay before OK reappears for this mission.
				elapsedTime = 0.0f ;
				
				this.buttonA.gameObject.SetActive( false ) ;
				
				// Plays from normalized time 0 on layer -1, so the animation restarts for every
				// mission shown.
				coverAnimator.Play( "UnlockCover", -1, 0.0f ) ;
				clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_UNLOCK );
				
				// check if is last mission to achieve
				bool hasNextMissionToAchieve	= false ;
				// Looks only past the current slot, because the current slot's flag is still 1
				// until DeliverMissionReward clears it.
				for( int nextSlotCounter = (slotCounter + 1) ; nextSlotCounter < clMissionDefs.MISSION_COUNT ; nextSlotCounter++ )
				{	
					if( clMissionSystem.missionSlots[nextSlotCounter].displayEndGameAchievement == 1 )	// found one	
					{	if( showDebug ) { Debug.Log( "Found a mission to go next with ID: " + clMissionSystem.missionSlots[nextSlotCounter].missionID ) ; } 
						hasNextMissionToAchieve = true ; break ;	}
				}
				
				if( hasNextMissionToAchieve == false )
				{
					buttonRestoreFlag = true ;
					if( showDebug ) { Debug.Log( "No more missions to go next." ) ; } 
				}
				
				if( showDebug ) { Debug.Log( "Done seeking for now..." ) ; } 
				
				// Clearing this slot's flag lets the next scan move on to the following flagged
				// slot.
				DeliverMissionReward( slotCounter ) ;			// delivers reward
				// Records the ID of the most recently shown mission in a static field.
				clSubMissions.jumpToLastUnlockedMission = missionId ;
				return ;
			}
		}
		// Reached when no slot is flagged. The restore flag is still set so that the OK button
		// returns to the caller's notification.
		Debug.Log( "ERROR: Popup mission reward was called with no missons to reward!" ) ;
		buttonRestoreFlag = true ;
	}
	
	/// <summary>
	/// Invoked through the notification center, by name, when the rerouted OK button is pressed.
	/// </summary>
	public void NTF_NEXT_MISSION_HIJACK()
	{
		if( showDebug ) { Debug.Log( "Ok button pressed" ) ;}
		
		LoadNextMission() ;
	}
	
	
	private void DeliverMissionReward( int currentMissionSlotID )
	{
		if( showDebug ) { Debug.Log( "Delivering Reward" ) ; }
		
		int missionId = clMissionSystem.missionSlots[currentMissionSlotID].missionID ;
		
		// Non-coin rewards are not credited, but the slot flag below is still cleared.
		if( clMissionDefs.missionDefinitions[missionId].rewardType == clMissionDefs.MISSION_REWARD_TYPE_COINS )   // cash
		{   
			int reward = clMissionDefs.missionDefinitions[missionId].rewardAmount ;
			
			// Credits and saves the profile as soon as the mission is shown, before the player
			// presses OK.
			clGameRefs.pProfileManager.mAddShopTokens( reward ) ;
			clGameRefs.pProfileManager.mSaveData();
		}
		else { Debug.Log( "Reward type not implemented yet, can't deliver!" ) ; }
		
		clMissionSystem.missionSlots[currentMissionSlotID].displayEndGameAchievement = 0 ;
	}
}

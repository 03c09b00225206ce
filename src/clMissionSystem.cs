/*
 * Tracks mission progress for one profile: a Unity component keeps one slot per mission, routes
 * gameplay events to missions listening for them, marks completions, queues an on-screen notice
 * for each and stores per-mission progress in a binary file. Awake loads or creates the file,
 * fills the slots and builds per-event slot ranges. NotifyMissionEvent runs mission callbacks and
 * sets shared static flags; each Update drives the notice queue, saves when requested and
 * re-reports the frame's completions as a challenge-completed event. Most state is static, so
 * every caller shares one slot table and one profile.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;

//--------------------------------------------------------------
public class clMissionSystem : MonoBehaviour
{		
	#region CLASSES
	/// <summary>
	/// Shows completed missions one at a time. Completions are queued by slot, and each call of
	/// processInGameMissionAchievementDisplay either starts a notice for the next queued slot or
	/// waits for the current notice to go away.
	/// </summary>
	public class clIngameAchievementDisplayData
	{
		public const int STATE_IDLE			= 0;
		public const int STATE_DISPLAY_WAIT	= 1;
		
		public clMissionSystem				manager;
		public Queue<int>					slotQueue;
		public int							currentSlotID;
		public int							currentState;
		/// <summary>
		/// This is the notice currently on screen. Unity's overloaded null check makes it compare
		/// equal to null once its GameObject is destroyed, which is how the wait state ends.
		/// </summary>
		public clMissionFeedback			feedbackScript;
		
		//------------------------------------------------------
		public clIngameAchievementDisplayData( clMissionSystem manager_ )
		{
			manager			= manager_;
			
			slotQueue		= new Queue<int>();
			
			resetInGameMissionAchievementDisplay();
		}
		
		//------------------------------------------------------
		public void RegisterMissionSlotCompleted( int slotID_ )
		{		
			slotQueue.Enqueue( slotID_ );
		}
		
		//------------------------------------------------------
		public void resetInGameMissionAchievementDisplay()
		{
			// Dropping the queued slots and destroying the current notice means that missions
			// completed before a reset get no notice.
			currentSlotID	= -1;
			
			// clear in game display queue
			while ( slotQueue.Count > 0 )
				slotQueue.Dequeue();
			
			currentState	= STATE_IDLE;
			
			if ( feedbackScript != null )
			{
				DestroyObject( feedbackScript.gameObject );
				
				feedbackScript	= null;
			}
		}
		
		//------------------------------------------------------
		public void processInGameMissionAchievementDisplay()
		{
			int 		missionID;
			GameObject	feedbackGo;
			
			switch ( currentState )
			{
				case STATE_IDLE:
					if ( slotQueue.Count > 0 )
					{
						// The slot is dequeued before its notice is built, so a slot whose notice
						// fails to build is not retried.
						currentSlotID	= slotQueue.Dequeue();
						missionID		= clMissionSystem.missionSlots[currentSlotID].missionID;
						
						// instantiate feedback
						feedbackGo		= Instantiate( manager.feedbackPrefab );
						
						if ( feedbackGo != null )
						{
							feedbackScript = feedbackGo.GetComponent<clMissionFeedback>();
							if ( feedbackScript == null )
							{
								Debug.Log( "ERROR: Unable to retrieve feedback script from feedback prefab!" );
								// Breaking here leaves the switch with the state still idle, so
								// the next queued slot is tried on the following call.
								break;
							}
							else
							{
								// Initialize mission feedback
								feedbackScript.SetText( clMissionDefs.missionDefinitions[missionID].missionDesc[clGameData.pLocalization.pLanguageIdx] );
							}
						}
						else
							Debug.Log( "ERROR: Unable to instantiate mission feedback object" );
						
						// This is also reached when instantiation failed; feedbackScript is then
						// null, so the wait state returns to idle on the next call.
						currentState	= STATE_DISPLAY_WAIT;
					}
				break;
				
				// Only one notice is alive at a time, and new completions stay queued until the
				// current notice's object is destroyed.
				case STATE_DISPLAY_WAIT:
					// wait until the feedback has finished
					if ( feedbackScript == null )
						currentState	= STATE_IDLE;
				break;
			}
		}
	}
	#endregion
	
	// ------------------------------------------------------
	// 					Class Fields and Methods
	// ------------------------------------------------------
	const 	string		cDATA_FILENAME	= "ms.dat";
	/// <summary>
	/// Holds the component that ran Awake last; static methods use it to reach the file path, the
	/// notice queue and the prefab.
	/// </summary>
	static	clMissionSystem	instance;
	
	protected clIngameAchievementDisplayData		inGameAchievementDisplayData;
	
	/// <summary>
	/// Holds one entry per mission; after ReloadMissionSlots, slot i holds mission i.
	/// </summary>
	public	static	clMissionDefs.stMissionData[]	missionSlots;
	/// <summary>
	/// For each event type, the scan arrays hold the first and last slot, both inclusive, that
	/// NotifyMissionEvent checks; BuildMissionSlotsScanIndexes fills them.
	/// </summary>
	public	static	int[]							missionClassScanStartIndex;
	public	static	int[]							missionClassScanEndIndex;
		
	//--------------------------------------------------------------
	public GameObject			feedbackPrefab;
		
	//--------------------------------------------------------------
	public	static	bool							disableSystem						= false;	
	public	static	bool							ignoreMissionNotifications			= false;
	public	static	clMissionDefs.stMissionProfileData	pProfilesMissionData;
	/// <summary>
	/// NotifyMissionEvent sets this flag when a mission asks for it; Process clears it and saves,
	/// so there is at most one save per frame.
	/// </summary>
	public	static	bool							imediateEvaluationRequestFlag		= false;
	
	//-------------------------------------------------------------- 
	private			string							pFilePath;
	
	//--------------------------------------------------------------
	public	static	int								missionCompletedOnexecutionFrameCount;
	public	static	bool							missionCompletedProcessFlag;
	
	//------------------------------------------------------
	// for interface with C++ builds
	public 	static	bool							bypassOperationsOnAwake		= true;
	
	//------------------------------------------------------
	void Awake ()
	{
		// Awake resets every static flag, so a SetMissionSystemActive(false) made before this
		// point is undone.
		instance						= this;
		
		disableSystem					= false;		
		ignoreMissionNotifications		= false;
		imediateEvaluationRequestFlag	= false;
		
		// mission completed events control 
		missionCompletedOnexecutionFrameCount	= 0;
		missionCompletedProcessFlag				= false;

		// clear missions data
		missionSlots					= new	clMissionDefs.stMissionData[ clMissionDefs.MISSION_COUNT ];
		missionClassScanStartIndex		= new	int[ clMissionDefs.KNOWN_MISSION_EVENT_TYPES_COUNT ];
		missionClassScanEndIndex		= new	int[ clMissionDefs.KNOWN_MISSION_EVENT_TYPES_COUNT ];
					
		//--------------------------------------
		inGameAchievementDisplayData	= new clIngameAchievementDisplayData( this );
		
		// clean local buffers
		ResetProfileData();
                
		// ResetProfileData above must run before mLoadData, which reads into the pStatus array
		// allocated there; when no file exists, those zeroed defaults with version 1 are what gets
		// written.
		pFilePath 				= clAuxFunctions.mGetApplicationSavePath() + cDATA_FILENAME;
		
		// load data if there is any or save defaults
		if ( System.IO.File.Exists( pFilePath ) )
			mLoadData();
		else
			mSaveData();

		// Setup mission slots
		SetupMissionSystemSlots();
		
		// indicate initialization finished - for interface with C++ builds
		bypassOperationsOnAwake			= false;
	}	
	
	//--------------------------------------------------------------
	void Update () 
	{
		Process();
	}
	
	//--------------------------------------------------------------
	public static clMissionSystem GetInstance()
	{
		return instance;
	}
	
	//--------------------------------------------------------------
	public void ClearVisuals()
	{
		inGameAchievementDisplayData.resetInGameMissionAchievementDisplay();
	}
	
	//--------------------------------------------------------------
	public void SetupMissionSystemSlots()
	{
		if ( disableSystem )
			return;
		
		// Order matters: ReloadMissionSlots leaves most fields of completed slots untouched and
		// relies on this reset, and the scan indexes are built last.
		ResetMissionSlotsForProfileLoading();
		ReloadMissionSlots();	
		
		// Build indexes for the mission slots classes that will be tracked so that no searching is necessary on notifications
		BuildMissionSlotsScanIndexes();
		
		if( !feedbackPrefab )
		{		
			Debug.Log( "ERROR: No feedback prefab found! Attach the prefab for in game mission display." );
		}
		
		// This line is reached only when the system is enabled; the early return above leaves
		// ignoreMissionNotifications as it was.
		ignoreMissionNotifications	= false;
	}
	
	//--------------------------------------------------------------
	private void Process()
	{
		if ( disableSystem )
			return;
						
		// Process in game achievement data
		inGameAchievementDisplayData.processInGameMissionAchievementDisplay();
		
		// This save runs before the challenge-completed notification below, so a save requested by
		// that notification waits for the next frame.
		if ( imediateEvaluationRequestFlag )
		{
			// clear request flag
			imediateEvaluationRequestFlag	= false;
			
			// evaluate mission slots completion for serialization
			EvaluateMissionSlotsCompletion();
		}		
		
		// Process mission events that have been flagged as completed by NotifyMissionEvent()
		if ( missionCompletedProcessFlag )
		{
			missionCompletedProcessFlag											= false;
			// The count is copied and zeroed before notifying, because missions completed by this
			// notification add to the counter again and must be kept for the next frame. Example:
			// three missions complete in one frame, so the event goes out with paramCount 3; if it
			// completes one more mission, the counter becomes 1 and is sent on the next Process.
			int numberOfMissionCompletedTriggersDuringFrame						= missionCompletedOnexecutionFrameCount;
			missionCompletedOnexecutionFrameCount								= 0;
			
			// Notify mission event on which all missions are checked and we break to general missions
			NotifyMissionEvent( clMissionDefs.MISSION_EVENT_CHALLENGE_COMPLETED, numberOfMissionCompletedTriggersDuringFrame, null );
		}
	}
		
	//--------------------------------------------------------------
	public static void EvaluateMissionSlotsCompletion()
	{
		int		missionID;
		
		if ( disableSystem )
			return;
		
		clMissionSystem missionManager;
		missionManager							= GetInstance();
		
		for ( int i = 0; i < clMissionDefs.MISSION_COUNT; i++ )
		{
			// Inactive slots hold missions that were already completed when the slots were loaded,
			// so their stored status is left as it was.
			if ( missionSlots[i].slotActive == 0 )
				continue;
						
			missionID						= missionSlots[i].missionID;
				
			pProfilesMissionData.pStatus[ missionID ].pExecutedAmount	= missionSlots[i].executedAmount;
			// The profile data is updated even when no instance exists; only the file write is
			// then skipped.
			pProfilesMissionData.pStatus[ missionID ].pCompleted		= missionSlots[i].missionDone;
		}
		
		// serialize
		if ( missionManager != null )
			missionManager.mSaveData();
	}
	
	//--------------------------------------------------------------
	public bool MissionsAcomplished()
	{
		if ( disableSystem )
			return false;
		
		for ( int i = 0; i < clMissionDefs.MISSION_COUNT; i++ )
		{
			// displayEndGameAchievement is set when a mission completes and cleared only when the
			// slots are rebuilt, so this reports any completion since the last rebuild.
			if ( missionSlots[i].displayEndGameAchievement == 1 )
				return true;
		}
		
		return false;
	}
	
	//--------------------------------------------------------------
	public static int GetMissionsAcomplishedCount()
	{
		int	i, n	= 0;
		
		for ( i = 0; i < clMissionDefs.MISSION_COUNT; i++ )
		{
			// This reads the profile, not the slots, so a completion counts only after
			// EvaluateMissionSlotsCompletion has copied it; the method does not check
			// disableSystem.
			if ( pProfilesMissionData.pStatus[ i ].pCompleted == 1 )
				n++;
		}
		
		return n;
	}
	
	//--------------------------------------------------------------
	public static void ReloadMissionSlots()
	{
		if ( disableSystem )
			return;		
		
		for ( int i = 0; i < clMissionDefs.MISSION_COUNT; i++ )
		{
			// The slot, the class and the mission ID are all the loop index, giving one slot per
			// mission.
			int missionClass					= i;
			int	missionID						= i;
			
			// Completed missions keep their ID but stay inactive, so NotifyMissionEvent and
			// EvaluateMissionSlotsCompletion skip them.
			if ( pProfilesMissionData.pStatus[ missionID ].pCompleted == 1 )
			{
				missionSlots[i].missionID	= missionID;
				missionSlots[i].slotActive	= 0;
			}
			else
			{
				missionSlots[i].missionID				= missionID;
				missionSlots[i].missionClass			= missionClass;
				missionSlots[i].slotActive				= 1;
				missionSlots[i].missionDone				= 0;
				
				// overTime missions resume their stored progress, while the others start each load
				// at zero.
				if ( clMissionDefs.missionDefinitions[ missionID ].overTime == true )
				{
					missionSlots[i].executedAmount		= pProfilesMissionData.pStatus[ missionID ].pExecutedAmount;				
				}
				else
				{
					missionSlots[i].executedAmount	= 0;
				}
				
				missionSlots[i].displayInGameAchievement	= 0;
				missionSlots[i].displayEndGameAchievement	= 0;
			}
		}
	}
	
	//--------------------------------------------------------------
	private static void BuildMissionSlotsScanIndexes()
	{
		int eventName;
		for ( eventName = 0; eventName < clMissionDefs.KNOWN_MISSION_EVENT_TYPES_COUNT ; eventName++ )
		{
			// flag to sign when the index of the slot has been found - for the first mission slot of the class
			bool			initialMissionSlotFound = false;
			
			// scan the entire mission slot array to index all classes that might be activated or registered by NotifyMissionEvent.
			for ( int currMissionSlot = 0 ; currMissionSlot < clMissionDefs.MISSION_COUNT ; currMissionSlot++)
			{	
				// find the mission slot of the first event type and save starting index
				if ( initialMissionSlotFound == false )
				{
					// Ranges come from the definitions, not from slot activity, which works
					// because slot i is mission i; inactive slots inside a range are skipped at
					// notify time.
					if ( eventName == clMissionDefs.missionDefinitions[currMissionSlot].missionEvent )
					{
						missionClassScanStartIndex[eventName]	= currMissionSlot;
						missionClassScanEndIndex[eventName]		= currMissionSlot;
						initialMissionSlotFound					= true;
					}
				}
				else
				{
					// The scan stops at the first mismatch, so definitions that share an event
					// must sit next to each other, and a same-event mission after a gap falls
					// outside the range. Example: missions 3, 4 and 5 on event 2 give start 3 and
					// end 5.
					if ( eventName != clMissionDefs.missionDefinitions[currMissionSlot].missionEvent )
						break; // done
					else
						// keep updating the end position
						missionClassScanEndIndex[eventName]		= currMissionSlot;
				}
			}
		}
	}
	
	
	//--------------------------------------------------------------
	// Important: eventName is a MISSION_EVENT, not a missionID/slotID!
	// paramCount behaviour is for mission to use or ignore depending on their logic and CHANGABLE
	// paramData is a context realted buffer that might be CHANGABLE
	public static int NotifyMissionEvent( int eventName, int paramCount, UnityEngine.Object paramData = null )
	{
		// The result across slots is COMPLETED if any slot completed, else NOT_COMPLETED if any
		// slot reported that, else NOT_RELEVANT; NOT_RELEVANT is also returned when the system is
		// disabled or notifications are ignored.
		int						completionFlag			= clMissionDefs.MISSION_RESULT_NOT_RELEVANT;
		int						returnCode				= clMissionDefs.MISSION_RESULT_NOT_RELEVANT;
		
		if ( disableSystem || ignoreMissionNotifications )
			return completionFlag;
		
		// for all mission slots tracking this event
		int currMissionSlot;
		// eventName indexes the scan arrays directly, so it must be below
		// KNOWN_MISSION_EVENT_TYPES_COUNT or the array access throws.
		for ( currMissionSlot = missionClassScanStartIndex[ eventName ]; currMissionSlot <= missionClassScanEndIndex[ eventName ]; currMissionSlot++ )
		{			
			if ( missionSlots[ currMissionSlot ].slotActive == 0 )
				continue;
			
			if ( missionSlots[ currMissionSlot ].missionDone == 1 )
				continue;
			
			int missionID = missionSlots[ currMissionSlot ].missionID;
			// The result is reset per slot, so a mission without a callback counts as not relevant
			// instead of reusing the previous slot's result.
			returnCode = clMissionDefs.MISSION_RESULT_NOT_RELEVANT;
			
			if ( clMissionDefs.missionDefinitions[ missionID ].evaluateConditionsCallBack != null )
			{
				// call evaluation
				returnCode		= clMissionDefs.missionDefinitions[ missionID ].evaluateConditionsCallBack( eventName, paramCount, paramData, currMissionSlot );
			}
			
			// embed return code on result value
			switch ( returnCode )
			{
				case clMissionDefs.MISSION_RESULT_NOT_COMPLETED:
					// incomplete - keep the completed status if a completed mission was already notified
					if ( completionFlag != clMissionDefs.MISSION_RESULT_COMPLETED )
						completionFlag	= clMissionDefs.MISSION_RESULT_NOT_COMPLETED;
					
					if (clMissionDefs.missionDefinitions[ missionID ].requireImediateEvaluation)
					{
						// request execution flag
						imediateEvaluationRequestFlag	= true;
					}
				break;
				
				case clMissionDefs.MISSION_RESULT_COMPLETED:
					// flag as done
					missionSlots[ currMissionSlot ].missionDone					 = 1;
					missionSlots[ currMissionSlot ].displayInGameAchievement	 = 1;
					missionSlots[ currMissionSlot ].displayEndGameAchievement	 = 1;
					
					// flag for in game achievement feedback
					clMissionSystem	missionManager	= GetInstance();
					
					if ( missionManager != null )
						missionManager.inGameAchievementDisplayData.RegisterMissionSlotCompleted( currMissionSlot );
					else
						Debug.Log( "ERROR: Mission system manager instance is null!" );
					
					completionFlag = returnCode;
					
					if (clMissionDefs.missionDefinitions[ missionID ].requireImediateEvaluation)
					{
						// request execution flag
						imediateEvaluationRequestFlag	= true;
					}
					
					// mission completion related counter - used to serialize massive mission completion calls
					missionCompletedOnexecutionFrameCount		= missionCompletedOnexecutionFrameCount + 1;
					missionCompletedProcessFlag					= true;
				break;
				
				case clMissionDefs.MISSION_RESULT_NOT_RELEVANT:
					// ignored - do nothing
				break;
			}
		}
		
		return completionFlag;
	}
	
	//--------------------------------------------------------------
	public static void ResetProfileData()
	{
		pProfilesMissionData.pVersion	= 1;
		// The array is sized to cMISSION_ABSOLUTE_MAX_COUNT, not MISSION_COUNT. The file stores
		// every entry, so its size is 4 bytes of version plus 8 bytes per entry.
		pProfilesMissionData.pStatus	= new clMissionDefs.stMissionStatus[ clMissionDefs.cMISSION_ABSOLUTE_MAX_COUNT ];
		
		for ( int i = 0; i < clMissionDefs.cMISSION_ABSOLUTE_MAX_COUNT; i++ )
		{
			pProfilesMissionData.pStatus[ i ].pExecutedAmount	= 0;
			pProfilesMissionData.pStatus[ i ].pCompleted		= 0;
		}
	}
	
	//--------------------------------------------------------------
	public static void ResetMissionSlotsForNewRun()
	{
		if ( disableSystem )
			return;		
		
		for ( int i = 0; i < clMissionDefs.MISSION_COUNT; i++ )
		{
			if ( missionSlots[i].slotActive == 0 )
				continue;
				
			if ( missionSlots[i].missionDone == 1 )
				continue;
			
			if ( missionSlots[i].missionID == -1 )
				continue;
			
			int		missionID		= missionSlots[i].missionID;
			
			// Only per-run missions lose executedAmount and bufferValue here; overTime missions
			// carry both across runs.
			if ( clMissionDefs.missionDefinitions[ missionID ].overTime == false )
			{
				missionSlots[i].executedAmount	= 0;
				missionSlots[i].bufferValue		= 0;
			}
		}
	}
	
		//--------------------------------------------------------------
	public static void ResetMissionSlotsForProfileLoading()
	{
		if ( disableSystem )
			return;		
		
		for ( int i = 0; i < clMissionDefs.MISSION_COUNT; i++ )
		{
			missionSlots[i].slotActive				= 0;
			// A missionID of -1 marks an unassigned slot, which ResetMissionSlotsForNewRun skips.
			missionSlots[i].missionID				= -1;
			missionSlots[i].missionDone				= 0;
			missionSlots[i].missionClass			= 0;
			missionSlots[i].executedAmount			= 0;
			missionSlots[i].displayInGameAchievement= 0;
			missionSlots[i].displayEndGameAchievement= 0;
			missionSlots[i].bufferValue				= 0;
		}
	}
	
	//------------------------------------------------------
	public static void SetMissionSystemActive( bool state )
	{
		// The flag is stored inverted, so passing true clears disableSystem; Awake also sets it
		// back to false.
		disableSystem	= !state;
	}
	
	//--------------------------------------------------------------
	// C++ build compatibility
	public void mLoadData()
	{
		int	i;
		
		try
		{
			using ( FileStream 		iStream			= new FileStream( pFilePath, FileMode.Open ) )
			using ( BinaryReader 	reader			= new BinaryReader( iStream ) )
			{
				if ( reader != null )
				{				
					// The reader follows the exact order mSaveData writes: one Int32 version, then
					// an executed amount and a completed flag per entry.
					pProfilesMissionData.pVersion	= reader.ReadInt32();
					
					for ( i = 0; i < clMissionDefs.cMISSION_ABSOLUTE_MAX_COUNT; i++ )
					{
						// A file shorter than expected throws on the first missing value; the
						// exception is logged, entries read so far keep their new values and the
						// rest keep what they held.
						pProfilesMissionData.pStatus[ i ].pExecutedAmount	= reader.ReadInt32();
						pProfilesMissionData.pStatus[ i ].pCompleted		= reader.ReadInt32();
					}
				}
			}
		}		
		catch( Exception e )
		{
			Debug.Log( "clMissionSystem::mLoadData -> Exception: " + e.ToString() );
		}
	}
	
	//--------------------------------------------------------------
	// C++ build compatibility
	public void mSaveData()
	{
		int	i;
		
		try
		{
			// FileMode.Create replaces any existing file; errors are only logged, so callers
			// cannot tell whether the save succeeded.
			using ( FileStream 		iStream			= new FileStream( pFilePath, FileMode.Create ) )
			using ( BinaryWriter  	writer			= new BinaryWriter( iStream ) )
			{
				if ( writer != null )
				{
					writer.Write( pProfilesMissionData.pVersion );
					
					for ( i = 0; i < clMissionDefs.cMISSION_ABSOLUTE_MAX_COUNT; i++ )
					{
						writer.Write( pProfilesMissionData.pStatus[ i ].pExecutedAmount );
						writer.Write( pProfilesMissionData.pStatus[ i ].pCompleted );
					}
				}
			}
		}		
		catch( Exception e )
		{
			Debug.Log( "clMissionSystem::mSaveData -> Exception: " + e.ToString() );
		}
	}
}

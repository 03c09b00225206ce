/*
 * Counts the level score and best score up to their targets in about ten timed steps each, one
 * field after another, once the panel stops moving. Start fills the target and display buffers,
 * and Update then walks a state machine: it picks the next non-zero field, scales its label and
 * value in, adds a fixed amount every 0.032 s, and scales them out on reaching the target. When no
 * fields remain it settles idle. The best score counts up from the previous best rather than from
 * zero.
 */
using UnityEngine;

public class clSubVictory : clSubMenu
{

	public const int DV_LEVEL_SCORE = 0;
	public const int DV_TOTAL_SCORE = 1;
	public const int DATA_FIELD_COUNT = 2;

	/// <summary>
	/// STATE_WAIT_STOP_MOVING advances with ++, so it must stay one below
	/// STATE_SETUP_NEXT_BANG_FIELD; the other states are reached by direct assignment.
	/// </summary>
	const int STATE_WAIT_STOP_MOVING = 0;
	const int STATE_SETUP_NEXT_BANG_FIELD = 1;
	const int STATE_BANG_FIELD = 2;
	const int STATE_BANG_OVER = 30;
	const int STATE_IDLE = 40;

	const int INCREMENT_STEPS_PER_FIELD = 10;
	const float INCREMENT_DELAY_PER_STEP = 0.032f;


	public clMenuPositionComponent pMainPivot;
	public TextMesh pHeader;
	public TextMesh[] pDataDesc;
	public TextMesh[] pDataValues;

	/// <summary>
	/// pPrevious is where the best-score counter starts and pBest is where it stops.
	/// </summary>
	struct stScore
	{
		public int pPrevious;
		public int pBest;
	}
	stScore pScore;
	
	public int currentState;
	public int currentFieldIndex;

	/// <summary>
	/// Targets hold the final values, and buffers hold the values currently shown, which Update
	/// raises toward the targets.
	/// </summary>
	int[] dataTargetValues;
	int[] dataBufferValues;

	int currentFieldIncrementAmmount;
	float incrementElapsedTime;
	bool soundCounterFlipState;

	private float elapsedTime;
	
	void Start()
	{
		elapsedTime = 0f;
	
		dataTargetValues = new int[DATA_FIELD_COUNT];
		dataBufferValues = new int[DATA_FIELD_COUNT];
		
		dataTargetValues[DV_LEVEL_SCORE] = clGameData.pProperties.pScore;
		dataTargetValues[DV_TOTAL_SCORE] = pScore.pBest;
		
		// Zeroes both buffers; the best-score buffer is then overwritten with the previous best,
		// so this order must be kept.
		ResetValueFields ();		
		
		dataBufferValues[DV_TOTAL_SCORE] = pScore.pPrevious;
		pDataValues[DV_TOTAL_SCORE].text = clAuxFunctions.mFormatValue (pScore.pPrevious);
	
		currentState = STATE_WAIT_STOP_MOVING;
			
	}

	void ResetValueFields ()
	{
		for (int i=0; i<DATA_FIELD_COUNT; i++)
		{
			dataBufferValues[i] = 0;
			pDataValues[i].text = dataBufferValues[i].ToString();
		}
	}
	
	void Update ()
	{
		switch (currentState)
		{
			case STATE_WAIT_STOP_MOVING :
				if (pMainPivot.IsIdle())
				{
					// Starts at -1 so the ++ in the next state lands on field 0.
					currentFieldIndex = -1;					
					currentState ++;
				}
				break;
			
			case STATE_SETUP_NEXT_BANG_FIELD :	
				currentFieldIndex ++;
				
				int loopPrevent = 0;
			
				
				// Skips fields whose target is 0. Example: level score 0 and best 120 skip field 0
				// and count field 1; if both are 0, the index reaches 2 and the state moves to
				// STATE_BANG_OVER.
				do {
					loopPrevent ++;
					
					if (currentFieldIndex >= DATA_FIELD_COUNT)
						break;
					
					if (dataTargetValues[currentFieldIndex] != 0)
						break;
						
					currentFieldIndex ++;
					
					// With only two fields, the loop ends through the index check long before this
					// guard can fire.
					if (loopPrevent > 500)
					{
						Debug.Log ("WARNING: Loop prevent trigger! Something is wrong...");
						break;
					}
					
				} while (true);
				
				
				if (currentFieldIndex < DATA_FIELD_COUNT)
				{
					if (pDataDesc[currentFieldIndex] != null)
					{
						clMenuScaler textScaler = pDataDesc[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
						if (textScaler != null)
							textScaler.ScaleIn (false);
					}
					
					if (pDataValues[currentFieldIndex] != null)
					{
						clMenuScaler textScaler = pDataValues[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
						if (textScaler != null)
							textScaler.ScaleIn (false);
					}
					
					// Integer division gives about ten steps. Example: target 250 gives 25 per
					// step; target 7 gives 0, which is raised to 1, so 7 steps. Previous best 80
					// and best 120 give 12 per step: 92, 104, 116, then 128, clamped to 120.
					currentFieldIncrementAmmount = dataTargetValues[currentFieldIndex] / INCREMENT_STEPS_PER_FIELD;
					if (currentFieldIncrementAmmount <= 0 )
						currentFieldIncrementAmmount = 1;
					
					incrementElapsedTime = 0f;
					currentState = STATE_BANG_FIELD;
				}
				else
				{
					currentState = STATE_BANG_OVER;
				}
				break;
				
				
			case STATE_BANG_FIELD:
				
				incrementElapsedTime += Time.deltaTime;
				// The timer is zeroed rather than reduced, so leftover time is dropped; at about
				// 60 fps one step lands roughly every second frame.
				if (incrementElapsedTime > INCREMENT_DELAY_PER_STEP)
				{
					soundCounterFlipState = !soundCounterFlipState;				
					incrementElapsedTime = 0f;
					dataBufferValues[currentFieldIndex] += currentFieldIncrementAmmount;
					// Overshoot is clamped to the exact target, then the label scales out and the
					// value is set scaled out.
					if (dataBufferValues[currentFieldIndex] >= dataTargetValues[currentFieldIndex])
					{
						dataBufferValues[currentFieldIndex] = dataTargetValues[currentFieldIndex];
						
						if (pDataDesc[currentFieldIndex] != null)
						{
							clMenuScaler textScaler = pDataDesc[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
							if (textScaler != null)
								textScaler.ScaleOut (false);
						}
						
						if (pDataValues[currentFieldIndex] != null)
						{
							clMenuScaler textScaler = pDataValues[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
							if (textScaler != null)
								textScaler.SetScaledOut ();
						}
						

						
						
						currentState = STATE_SETUP_NEXT_BANG_FIELD;
					}	
					
					// Still uses the field just counted, because the index only moves in the next
					// state.
					pDataValues[currentFieldIndex].text = clAuxFunctions.mFormatValue (dataBufferValues[currentFieldIndex]);
				}
				
				break;
				
				
			// Passes straight to idle on the next frame; idle does nothing.
			case STATE_BANG_OVER :
				
				currentState = STATE_IDLE;
				
				break;
				
			case STATE_IDLE :
				break;
		}
	}
	
	/// <summary>
	/// The shadow is attached on the way in and removed on the way out, together with the pivot
	/// spring.
	/// </summary>
	public override void SpringInComponents ()
	{
		pMainPivot.SpringToShowingPosition(0f);
		AttachShadow();
	}
	
	public override void SpringOutComponents ()
	{
		pMainPivot.SpringToHiddenPosition(0f);
		RemoveShadow();
	}

	public override void RegisterObservers ()
	{
		base.RegisterObservers ();
		clNotificationCenter.AddObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.AddObserver(this, "NTF_NEXT_BTN");
		clNotificationCenter.AddObserver(this, "NTF_TRY_AGAIN_BTN");
	}

	public override void UnRegisterObservers ()
	{
		base.UnRegisterObservers ();
		clNotificationCenter.RemoveObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_NEXT_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_TRY_AGAIN_BTN");
	}
	
	public void NTF_GO_MENU_BTN ()
	{
	}
	
	public void NTF_NEXT_BTN ()
	{
	}	

	public void NTF_TRY_AGAIN_BTN ()
	{
	}	
}

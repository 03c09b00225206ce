/*
 * Turns a 2D collider into a menu button. Each frame Update converts the first touch, and on
 * desktop the held Fire1 mouse button, from screen to world space through the chosen camera, then
 * hit-tests that point with Physics2D.OverlapPoint. The first frame a press lands on the button
 * turns rollover on, enlarges the object in SCALE mode, and posts the touch-down notification,
 * with an optional sound. A touch that ends over the button, or a mouse release whose last
 * position is still on it, posts the touch-up notification. SetInputEnabled and
 * RestorePreviousInputState switch input and the collider together.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider2D))]
public class clMenuTouchComponent : MonoBehaviour
{
	public bool useGameCamera = false;
	private Camera pCamera;
	private Vector3 pOriginalScale;
	private Vector3 pRolloverScale;
	/// <summary>
	/// Holds the input state from before the last SetInputEnabled call so RestorePreviousInputState
	/// can put it back; only one level is kept.
	/// </summary>
	private bool previousInputEnableState;
	
	public enum RollOverType
	{
		SCALE,
		TEXTURE
	}

	public RollOverType rollOverType;
	/// <summary>
	/// True while a press is over the button; it makes touch-down fire once per press and drives
	/// the scale reset when the press leaves.
	/// </summary>
	private bool isRollOverStateOn;
	public bool touchEventsEnabled = false;
	
	public string touchDownNotification;
	public string touchUpNotification;
	
	public bool isInputEnabled = true;
	public bool rolloverEnabled = true;
	public bool soundOnTouchDown = true;
	
	public static string HASHTABLE_STR = "dataStr";
	public static string HASHTABLE_STR2 = "dataStr2";

	public string touchNotificationHash;
	public string touchNotificationHash2;
	public int touchDownSoundID;
	
	/// <summary>
	/// Mouse input has no Ended phase, so a mouse press sends its touch-up on the first frame the
	/// button is no longer held, checked against lastTouchPosition.
	/// </summary>
	private bool requestWasByMouseClick = false;
	public bool debugTouchUp = false;
	/// <summary>
	/// Last world point of a press; it starts at (-5000, 5000) before any input.
	/// </summary>
	private Vector2 lastTouchPosition;
	
	// Use this for initialization
	void Awake()
	{
		if(!useGameCamera)
		{
			// Menu buttons read their camera from the menu manager singleton, so that manager must
			// exist before this Awake runs.
			pCamera = clMenuManager.GetInstance().pMenuCameraObject;
		}
		else
		{
			pCamera = Camera.main;	
		}
	
		if (pCamera == null)
		{
			Debug.Log("ERROR: No Menu Camera Found!");	
		}
		
		isRollOverStateOn = false;
		
		// Scale is captured once here; rollover multiplies all three axes by 1.1, e.g. (1,1,1)
		// becomes (1.1,1.1,1.1), and a release restores this exact value.
		pOriginalScale = transform.localScale;
		pRolloverScale = pOriginalScale * 1.1f;	
		requestWasByMouseClick = false;
		lastTouchPosition = new Vector2(-5000,5000);
		
		previousInputEnableState = isInputEnabled;
		// The collider state mirrors isInputEnabled so a disabled button cannot be found by
		// OverlapPoint.
		GetComponent<Collider2D>().enabled = isInputEnabled;
	}
		
	// Update is called once per frame
	void Update ()
	{
		if (!isInputEnabled)
		{
			// With input off, any enlargement is undone and rollover dropped, so no touch-up from
			// an earlier press is sent later.
			if (isRollOverStateOn && rolloverEnabled && rollOverType == RollOverType.SCALE)
				transform.localScale = pOriginalScale;
			isRollOverStateOn = false;
			return;	
		}
		
		// While a swipe holds the input lock, all state is left as is, so a button held at that
		// moment stays enlarged until the lock ends.
		if(clSwipeControl.SwipeControlHasInputLock())
		{
			return;	
		}
		
		bool isTouched = false;
		bool isTouchEnded = false;
		
		//only handle first touch... because retina!
		if (Input.touchCount > 0)
		{
			//process touch events
			Touch myTouch = Input.GetTouch(0);
			
			// Canceled touches are skipped, so the button counts as released on that frame.
			if (myTouch.phase == TouchPhase.Began ||
				myTouch.phase == TouchPhase.Moved ||
				myTouch.phase == TouchPhase.Stationary ||
				myTouch.phase == TouchPhase.Ended)
			{
				Vector3 worldPoint = pCamera.ScreenToWorldPoint(myTouch.position);
				Vector2 _touchPoint = new Vector2(worldPoint.x, worldPoint.y);
				
				// OverlapPoint returns a single collider, and the button counts as hit only if it
				// is that collider, so another collider returned at the same point hides it.
				if (this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(_touchPoint))
				{
					if (myTouch.phase == TouchPhase.Ended)
					{
						isTouchEnded = true;	
					}
					
					isTouched = true;	
					lastTouchPosition = _touchPoint;
				}
			}	
		}
		
		// Mouse handling runs only on desktop and can set isTouched in the same frame as a touch.
		if (SystemInfo.deviceType == DeviceType.Desktop)
		{
			if(Input.GetButton("Fire1"))
			{
				//process touch events
				Vector3 worldPoint = pCamera.ScreenToWorldPoint(Input.mousePosition);
				Vector2 _touchPoint = new Vector2(worldPoint.x, worldPoint.y);
				lastTouchPosition = _touchPoint;
				
				if (this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(_touchPoint))
				{
					isTouched = true;
					requestWasByMouseClick = true;
				}	
			}
			
			// A one-shot inspector switch that posts the touch-up notification at once, without
			// the hit test or the touchEventsEnabled check.
			if (debugTouchUp)
			{
				debugTouchUp = false;
				
				Hashtable hashTable = new Hashtable();
				hashTable.Add(HASHTABLE_STR, touchNotificationHash);
				hashTable.Add(HASHTABLE_STR2, touchNotificationHash2);
				clNotificationCenter.PostNotification(this, touchUpNotification, hashTable);
			}
		}
		
		if (isTouched)
		{
			// Only the first frame of a press posts touch-down; later frames of the same press
			// fall through to the touch-up check.
			if (!isRollOverStateOn)
			{
				isRollOverStateOn = true;
				
				if (rolloverEnabled)
				{
					switch(rollOverType)
					{
						case RollOverType.SCALE:
							transform.localScale = pRolloverScale;
							break;
						case RollOverType.TEXTURE: 
							break;
					}
				}
				
				if (touchEventsEnabled)
				{
					if (!string.IsNullOrEmpty(touchDownNotification))
					{
						// The payload is attached only when the first hash is non-empty; the
						// second hash is added whatever its value.
						if (!string.IsNullOrEmpty(touchNotificationHash))
						{
							Hashtable hashTable = new Hashtable();
							hashTable.Add(HASHTABLE_STR, touchNotificationHash);
							hashTable.Add(HASHTABLE_STR2, touchNotificationHash2);
							clNotificationCenter.PostNotification(this, touchDownNotification, hashTable);
						}
						else
						{
							clNotificationCenter.PostNotification(this, touchDownNotification);		
						}
					}
					
					if (soundOnTouchDown)
					{
						clGameRefs.pSoundManager.mPlaySound(touchDownSoundID);
					}
				}			
			}
			else if (isTouchEnded)
			{
				if (touchEventsEnabled && !string.IsNullOrEmpty(touchUpNotification))
				{
					
					if (!string.IsNullOrEmpty(touchNotificationHash))
					{
						Hashtable hashTable = new Hashtable();
						hashTable.Add(HASHTABLE_STR, touchNotificationHash);
						hashTable.Add(HASHTABLE_STR2, touchNotificationHash2);
						clNotificationCenter.PostNotification(this, touchUpNotification, hashTable);
					}
					else
					{
						clNotificationCenter.PostNotification(this, touchUpNotification);		
					}
				}
			}
		}
		else if (isRollOverStateOn)
		{
			// Reached when a press moves off the button, ends off it, or the mouse button is let
			// go.
			isRollOverStateOn = false;
			
			if (rolloverEnabled)
			{
				switch(rollOverType)
				{
					case RollOverType.SCALE:
						transform.localScale = pOriginalScale;
						break;
					case RollOverType.TEXTURE: 
						break;
				}
			}
			
			if (requestWasByMouseClick)
			{
				requestWasByMouseClick = false;
				
				
				// Dragging the mouse off before letting go moves lastTouchPosition off the
				// collider, so this check fails and the touch-up is dropped.
				if (touchEventsEnabled && this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(lastTouchPosition))
				{
					if (!string.IsNullOrEmpty(touchUpNotification))
					{
						if (!string.IsNullOrEmpty(touchNotificationHash))
						{
							Hashtable hashTable = new Hashtable();
							hashTable.Add(HASHTABLE_STR, touchNotificationHash);
							hashTable.Add(HASHTABLE_STR2, touchNotificationHash2);
							clNotificationCenter.PostNotification(this, touchUpNotification, hashTable);
						}
						else
						{
							clNotificationCenter.PostNotification(this, touchUpNotification);		
						}
					}
				}
			}
		}
	}
	
	public void SetInputEnabled(bool state)
	{
		// The current value is saved before it is overwritten, so two calls in a row lose the
		// first state.
		previousInputEnableState = isInputEnabled;
		isInputEnabled = state;
		GetComponent<Collider2D>().enabled = isInputEnabled;
	}
	
	public void RestorePreviousInputState()
	{
		// The saved value is not changed here, so repeated calls give the same result.
		isInputEnabled = previousInputEnableState;
		GetComponent<Collider2D>().enabled = isInputEnabled;
		
	}
}

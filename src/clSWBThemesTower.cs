/*
 * Tower theme block in a swipe list. SetParameters marks the block purchased and applies the tower
 * and step materials indexed by product ID from the theme-select screen. The block also runs a
 * rotation state machine. StartRotating spins the block about Y at 20 degrees per second, and
 * StopRotating lerps it back to the rest angles captured in Awake over 0.2 seconds. Disabling the
 * object mid-motion snaps it straight back to rest.
 */
using UnityEngine;
using System;
using Object=UnityEngine.Object;

public class clSWBThemesTower : clSwipeControlBlock
{
	
	[System.Serializable]
	public class clBlockItem
	{
		public int					swipeBlockIndex ;	// (Internal Use) indicates the swipeblock index of this product.
		public int					productID ;			// Indicates the product ID for this block.
		public bool					purchased ;
		public bool					selected ;
		
		public GameObject			towerObject ;		// The 3D tower mesh
		public GameObject			stairsRoot ;		// The 3D stairs or step to blend the tower firsts step
	}
	
	// ------
	/// Variables to manage rotation
	private const int			RSTATE_IDLE 					= 0 ;
	/// <summary>
	/// Spinning from bufferRotation, driven by Update.
	/// </summary>
	private const int			RSTATE_ROTATING 				= 1 ;
	/// <summary>
	/// Lerping from bufferRotation back to initialRotation, after which the state returns to idle.
	/// </summary>
	private const int			RSTATE_REVERT 					= 2 ;
	/// <summary>
	/// Degrees per second; Awake sets it to 20 about Y.
	/// </summary>
	private Vector3				rotationVector ;
	private Vector3				initialRotation ;
	/// <summary>
	/// The pose that the current spin or revert starts from.
	/// </summary>
	private Vector3				bufferRotation ;
	private int					rotationState ;
	private float				rotationElapsedTime ;
	// ------
	public bool						isLastProduct ;
	public clBlockItem				blockItem ;
	public GameObject				blockRoot ;
	
	public void SetParameters( int aSwipeblockIndex, int aProductID, bool aIsLastProduct )
	{
		SetBlockParameters( aSwipeblockIndex, aProductID ) ;
		this.isLastProduct = aIsLastProduct ;
	}
	
	void SetBlockParameters( int aSwipeblockIndex, int aProductID )
	{
		// Setup Block Parameters
		blockItem.swipeBlockIndex = aSwipeblockIndex ;
		blockItem.productID = aProductID ;
		// Every tower block is treated as purchased, regardless of profile data.
		blockItem.purchased = true ;
		blockItem.selected = false ;
		
		LoadThemeMaterialsIntoProduct( false ) ;
	}
	
	public void OnEnable() 
	{	}
	public void OnDisable()
	{
		if( rotationState != RSTATE_IDLE )
		{	ResetRotation() ;	}
	}
	
	void OnApplicationPause( bool pauseStatus )
	{
		OnEnable();
	}
		
	private void LoadThemeMaterialsIntoProduct( bool disabled )
	{
		
		clSubThemeSelect		themeSelect	= clSubThemeSelect.GetInstance() ;
		
		
		if( disabled == false )
		{	
			MeshRenderer		theMesh 	= blockItem.towerObject.GetComponent<MeshRenderer>() ;
			// productID indexes both towerMaterials and stepsMaterials, so it must be within range
			// for both arrays.
			theMesh.material 				= themeSelect.towerMaterials[ blockItem.productID ] ;
			
			// Iterates the direct children of stairsRoot; each child needs a MeshRenderer or the
			// material assignment fails.
			foreach( Transform t in blockItem.stairsRoot.transform )
			{
				MeshRenderer	stepMesh 	= t.gameObject.GetComponent<MeshRenderer>() ;
				stepMesh.material			= themeSelect.stepsMaterials[ blockItem.productID ] ;
			}
		}
		else
		{ }
	}
	
	public void SetSelected( bool state )
	{
		blockItem.selected = state ;
	}
	
	public void SetPurchased( bool state ) 
	{
	}
	
	
	void Awake()
	{
		// Captured in Awake, so the rest pose exists before any StartRotating call or OnDisable.
		initialRotation = transform.eulerAngles ;
		rotationElapsedTime = 0.0f ;
		rotationState = RSTATE_IDLE ;
		rotationVector = new Vector3( 0, 20.0f, 0 ) ;
	}
	
	void Update()
	{
		switch( rotationState )
		{
		case RSTATE_IDLE:
				break ;
				
		case RSTATE_ROTATING:
				rotationElapsedTime += Time.deltaTime ;
				// Example: 3 seconds into a spin, the angles are bufferRotation plus (0, 60, 0).
				transform.rotation = Quaternion.Euler( bufferRotation + ( rotationVector * rotationElapsedTime ) ) ;
				break ;
				
		case RSTATE_REVERT:
				rotationElapsedTime += Time.deltaTime ;
				
				float totalRevertTime = 0.2f ;
				// Example: 0.1 seconds into the revert gives 0.5, halfway back to rest.
				float lerpProportion = rotationElapsedTime / totalRevertTime ;
				if( lerpProportion >= 1.0f ) 
				{ 	
					lerpProportion = 1.0f ;
					rotationState = RSTATE_IDLE ;
				}
				
				// Interpolates from the pose at the moment StopRotating was called, not from the
				// current frame's pose.
				transform.rotation = Quaternion.Lerp( Quaternion.Euler( bufferRotation ), 
													  Quaternion.Euler( initialRotation ), lerpProportion ) ;
				break ;
		}
	}
	
	public void StartRotating()
	{
		switch( rotationState )
		{
		case RSTATE_IDLE:
				bufferRotation = initialRotation ;
				rotationElapsedTime = 0.0f ;
				rotationState = RSTATE_ROTATING ;
				break ;
			
		case RSTATE_ROTATING:
				// Restarting while already spinning rebases the spin on the current pose, so the
				// block does not jump back.
				bufferRotation = transform.rotation.eulerAngles ;
				rotationElapsedTime = 0.0f ;
				break ;
			
		case RSTATE_REVERT:
				// Resumes spinning from the part-reverted pose without a snap.
				bufferRotation = transform.rotation.eulerAngles ;
				rotationElapsedTime = 0.0f ;
				rotationState = RSTATE_ROTATING ;
				break ;
		}
	}
	
	public void StopRotating()
	{
		switch( rotationState )
		{
		case RSTATE_IDLE:
				// Nothing is moving, so only the buffers are reset.
				bufferRotation = initialRotation ;
				rotationElapsedTime = 0.0f ;
				break ;
			
		case RSTATE_ROTATING:
				rotationElapsedTime = 0.0f ;
				bufferRotation = transform.rotation.eulerAngles ;
				rotationState = RSTATE_REVERT ;
				break ;
		
		case RSTATE_REVERT:
				// A revert already in progress is left to finish.
				break ;
		}
	}
	
	private void ResetRotation()
	{
		rotationState = RSTATE_IDLE ;
		rotationElapsedTime = 0.0f ;
		// Snaps straight to rest instead of lerping, so the block is upright when it is next
		// shown.
		transform.rotation = Quaternion.Euler( initialRotation ) ;
		bufferRotation = initialRotation ;
	}
}

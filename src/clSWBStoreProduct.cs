using UnityEngine;
using System;
using Object=UnityEngine.Object;

public class clSWBStoreProduct : clSwipeControlBlock
{
	
	[System.Serializable]
	public class clBlockItem
	{
		public int					swipeBlockIndex ;	// (Internal Use) indicates the swipeblock index of this product.
		public int					productID ;			// Indicates the product ID for this block.
		public bool					purchased ;
		public bool					selected ;
		
		public TextMesh				txtCost ;			// Price text mesh
		
		public SpriteRenderer		cover ;				// Cover over unit
		public SpriteRenderer		ballTexture ;		// texture for the ball
		
		public GameObject			playerPivot ;		// Pivot where the player will be located
		public MeshRenderer			theMesh ;			// The 3D player mesh
		
		public GameObject			notPurchasedPivot ;	// Pivot to show if block not purchased
		public GameObject			purchasedPivot ;	// Pivot to show if block is purchased
		
		public clMenuTouchComponent		touchComponent ;// Variable to hide and show the touch component if necessary
		public SpriteRenderer			facebookUnlock ;// requires facebook login to buy a skin
		
	}
	
	public bool								isSingle ;
	public bool								isLastProduct ;
	public clBlockItem						blockItem ;
	
	private Material[]						originalMaterials ;						// allows to preserve the original player texture
	
	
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
		blockItem.purchased = clGameRefs.pProfileManager.mGetShopPurchaseState( aProductID ) ;
		blockItem.selected = false ;
		
		blockItem.touchComponent.touchNotificationHash  = aProductID.ToString() ;
		blockItem.touchComponent.touchNotificationHash2 = aSwipeblockIndex.ToString() ;
		
		
		if( aProductID != 1 )
		{
			// for regular products always disabled facebook unlock 
			blockItem.facebookUnlock.gameObject.SetActive( false );
			blockItem.touchComponent.SetInputEnabled( false ) ;
		}
		
		
		if( blockItem.purchased == true )
		{
			SetPurchased( true, false, false ) ;
		}
		else
		{
			SetPurchased( false, false, false ) ;
		
			if ( aProductID == 1 ) 
			{
				// if the current one is the facebook unlock 
				blockItem.facebookUnlock.gameObject.SetActive( true );
				blockItem.touchComponent.SetInputEnabled( true ) ;
			}
		}
		
	}
	
	public void OnEnable() 
	{
	}
	
	void OnApplicationPause( bool pauseStatus )
	{
		Debug.Log("onappplicationPause texture reassign");
		OnEnable();
	}
	
	private void LoadBallTextureIntoProduct( bool disabled )
	{
		// Unload previus texture
		if(blockItem.theMesh != null) { Destroy( blockItem.theMesh.gameObject) ; }
		
		int productID = blockItem.productID ;
			
		
		string path = "Game/Shop/Player_" + ( productID < 10 ? "0" : string.Empty ) + productID.ToString() ;
		
		Object playerResource = Resources.Load( path ) ;
		
		// If we couldn't find the resources to instantiate, load the default player
		if( playerResource == null )
		{
			Debug.Log("ERROR: Unable to Player with index: " + productID + ". Loading default player") ;
			path = "Game/Shop/Player_00" ;
			playerResource = Resources.Load( path ) ;
		}
		
		GameObject newPlayerGO = Instantiate(playerResource) as GameObject;
		newPlayerGO.transform.position = blockItem.playerPivot.gameObject.transform.position;
		newPlayerGO.transform.parent = blockItem.playerPivot.gameObject.transform;
		blockItem.theMesh = newPlayerGO.GetComponent<MeshRenderer>();
		
		int menuLayer = LayerMask.NameToLayer("MenuCamera");
		newPlayerGO.layer = menuLayer;
		
		clSubShop currentShop = clSubShop.GetInstance() ;
		
		if( disabled == false ) { }
		else
		{
			// if this is disabled then render the disabled material
			originalMaterials = blockItem.theMesh.materials ;
			
			
			Material[] newMatConfig = blockItem.theMesh.materials ;
			if( newMatConfig.Length == 1 )
			{ blockItem.theMesh.material = currentShop.disabledPlayerMaterial[0] ;}
			else
			{
				if( newMatConfig[0].name.Contains("matPlayer") )
				{
					newMatConfig[0] = currentShop.disabledPlayerMaterial[0] ;
					newMatConfig[1] = currentShop.disabledPlayerMaterial[1] ;
				}
				else
				{
					newMatConfig[0] = currentShop.disabledPlayerMaterial[1] ;
					newMatConfig[1] = currentShop.disabledPlayerMaterial[0] ;
				}
				
				blockItem.theMesh.materials = newMatConfig ;				
			}
		}
		
		
	}
	
	public void SetSelected( bool state )
	{
		blockItem.selected = state ;
		
		if( state == true )
		{
			blockItem.cover.color = clSubShop.GetInstance().colorSelectedCover ;
		}
		else
		{
			blockItem.cover.color = clSubShop.GetInstance().colorDefaultCover ;
		}
	}
	
	public void SetPurchased( bool state, bool bypassLoadTexture, bool restoreOriginalTexture ) 
	{
		if( state == true )
		{
			blockItem.purchasedPivot.SetActive( true ) ;
			blockItem.notPurchasedPivot.SetActive( false ) ;
			blockItem.purchased = true ;
			blockItem.touchComponent.SetInputEnabled( false ) ;
			blockItem.facebookUnlock.gameObject.SetActive( false ) ;
			
			if( bypassLoadTexture == false )
			{	LoadBallTextureIntoProduct( false ) ;		}
			
			if( restoreOriginalTexture == true ) 
			{	RestorePurchasedMaterial() ;	}
		}
		else
		{
			blockItem.purchasedPivot.SetActive( false ) ;
			blockItem.notPurchasedPivot.SetActive( true ) ;
			blockItem.purchased = false ;
			blockItem.touchComponent.SetInputEnabled( false ) ;
			
			if( bypassLoadTexture == false )
			{	LoadBallTextureIntoProduct( true ) ;	}
			
			if( restoreOriginalTexture == true ) 
			{	RestorePurchasedMaterial() ;	}
		}
		
	}
	
	public void RestorePurchasedMaterial()
	{
		blockItem.theMesh.materials = originalMaterials ;
	}
	
	void Start()
	{
	}
}

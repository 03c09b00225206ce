/*
 * Keeps pools of hazard and item GameObjects loaded from Resources. Placing an element reuses an
 * inactive instance when one is free and only instantiates a new one when none is. mPerformCache
 * is called repeatedly to pre-fill the pools, one element kind per call. mReset deactivates
 * everything so it can be used again. Placement takes two steps that share the pCurrent selection:
 * mCreateAsset picks or creates an entry and records its index, then mSetAssetProperties,
 * mSetAssetDefaults or mGetAssetGameObject act on that same entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class clAssetManager : MonoBehaviour
{
	private const bool cCACHE_ASSETS = true;
	/// <summary>
	/// Number of mPerformCache steps, matching the two cases handled in mPerformCache.
	/// </summary>
	private const int cCACHE_ASSETS_TYPE_COUNT = 2;
	private const int cASSETLIST_TYPE_COUNT = 2;
	private const int cASSETLIST_HAZARDS = 0;
	private const int cASSETLIST_ITEMS = 1;

	public const int cLOAD_ASSET_STEP_COUNT = 2;

	public struct stAsset
	{
		public GameObject pGameObject;
		public Transform pTransform;
		public Transform pColliders;
		public Transform pMeshes;
		public clMonoBase pScript;
	}

	/// <summary>
	/// Selection shared between calls: the pool, definitions and asset folder of the last requested
	/// element kind, plus pIndex of the entry the next property call will touch, or -1 for none.
	/// </summary>
	public struct stCurrent
	{
		public int pIndex;
		public int pType;
		public string pAssetPath;
		public List<stAsset> pList;
		public clGameDefs.stElementDef[] pTypesDef;
	}

	private stCurrent pCurrent;
	private List<stAsset> pHazards = new List<stAsset>();
	private int pListIndex;
	private List<stAsset> pItems = new List<stAsset>();
	private int pCacheIndex;

	/// <summary>
	/// A pType of -1 matches no valid type, so the next mGetListByType always reloads the
	/// selection.
	/// </summary>
	private void mResetCurrent()
	{
		pCurrent.pList = null;
		pCurrent.pType = -1;
		pCurrent.pTypesDef = null;
		pCurrent.pAssetPath = null;
		pCurrent.pIndex = -1;
	}

	/// <summary>
	/// Does nothing if aType is already selected, so pIndex survives repeated calls for the same
	/// kind. An unknown type clears the selection and leaves pList null, which callers treat as
	/// failure.
	/// </summary>
	private void mGetListByType( int aType )
	{
		if( pCurrent.pType != aType )
		{
			switch( aType )
			{
				case clGameDefs.cGAME_ELEMENT_HAZARD:
					pCurrent.pList = pHazards;
					pCurrent.pType = clGameDefs.cGAME_ELEMENT_HAZARD;
					pCurrent.pTypesDef = clHazardDefs.cTYPES_DEF;
					pCurrent.pAssetPath = clHazardDefs.cASSET_PATH;
					break;
				case clGameDefs.cGAME_ELEMENT_ITEM:
					pCurrent.pList = pItems;
					pCurrent.pType = clGameDefs.cGAME_ELEMENT_ITEM;
					pCurrent.pTypesDef = clItemDefs.cTYPES_DEF;
					pCurrent.pAssetPath = clItemDefs.cASSET_PATH;
					break;
				default:
					mResetCurrent();
					break;
			}
		}
	}

	/// <summary>
	/// Wraps an instance in a pool entry that caches its Colliders and Meshes children and its
	/// clMonoBase script. It stamps the type and ID on the script and selects the new entry as
	/// pCurrent.pIndex.
	/// </summary>
	private void mAddAsset( int aType, int aID, ref GameObject aGameObject )
	{
		mGetListByType( aType );

		if( pCurrent.pList != null )
		{
			stAsset _Entry = new stAsset();
			_Entry.pGameObject = aGameObject;
			_Entry.pTransform = aGameObject.transform;
			_Entry.pColliders = aGameObject.transform.FindChild( "Colliders" );
			_Entry.pMeshes = aGameObject.transform.FindChild( "Meshes" );
			_Entry.pScript = aGameObject.GetComponent<clMonoBase>();

			if( _Entry.pScript != null )
			{
				_Entry.pScript.pType = aType;
				_Entry.pScript.pID = aID;
			}

			pCurrent.pList.Add( _Entry );
			pCurrent.pIndex = pCurrent.pList.Count - 1;
		}
	}

	/// <summary>
	/// Instantiates aElementCount copies of each definition from aStartIdx up to aAssetCount-1. For
	/// example, 10 rounds over all hazard types give ten hidden copies of each. Assets that fail to
	/// load are skipped without a message.
	/// </summary>
	private void mCreateAssetCache( int aType, int aStartIdx, int aAssetCount, string aAssetPath, clGameDefs.stElementDef[] aAssetDef, int aElementCount )
	{
		for( int _RepeatCount = 0; _RepeatCount < aElementCount; ++_RepeatCount )
		{
			for( int _TypeIdx = aStartIdx; _TypeIdx < aAssetCount; ++_TypeIdx )
			{
				string _AssetPath = aAssetPath + aAssetDef[ _TypeIdx ].pAssetPath;
				GameObject _ReferenceModel = Instantiate( Resources.Load( _AssetPath ) ) as GameObject;

				if( _ReferenceModel != null )
				{
					_ReferenceModel.name = aAssetDef[ _TypeIdx ].pName;
					_ReferenceModel.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder( aType );
					_ReferenceModel.transform.position = new Vector3( 0.0f, 0.0f, 0.0f );
					// Pooled copies start inactive, and inactive is what mGetAssetIndex treats as
					// free.
					_ReferenceModel.SetActive( false );

					mAddAsset( aType, aAssetDef[ _TypeIdx ].pID, ref _ReferenceModel );
				}
			}
		}
	}

	/// <summary>
	/// Runs one caching step per call and returns true while steps remain. The first call fills
	/// hazards (pCacheIndex 0 to 1, returns true) and the second fills items (1 to 2, returns
	/// false). Later calls load nothing and keep returning false.
	/// </summary>
	public bool mPerformCache()
	{
		bool _Status = true;

		switch( pCacheIndex )
		{
			case 0:
				mCreateAssetCache( clGameDefs.cGAME_ELEMENT_HAZARD, 0, clHazardDefs.cTYPE_COUNT, clHazardDefs.cASSET_PATH, clHazardDefs.cTYPES_DEF, 10 );
			break;

			case 1:
				mCreateAssetCache( clGameDefs.cGAME_ELEMENT_ITEM, 0, clItemDefs.cTYPE_COUNT, clItemDefs.cASSET_PATH, clItemDefs.cTYPES_DEF, 4 );
			break;
		}

		pCacheIndex++;

		_Status = pCacheIndex < cCACHE_ASSETS_TYPE_COUNT;

		return( _Status );
	}

	/// <summary>
	/// Linear search for the first inactive entry whose name equals the definition name at index
	/// aID; it stores that index, or -1 if none matches. Entries whose GameObject was destroyed are
	/// logged and skipped.
	/// </summary>
	private void mGetAssetIndex( int aType, int aID )
	{
		if( pCurrent.pList != null )
		{
			for( int _i = 0, _iMax = pCurrent.pList.Count; _i < _iMax; ++_i )
			{
				if( pCurrent.pList[ _i ].pGameObject == null )
				{
					Debug.Log( "Null: type: " + aType.ToString() + " id: " + aID.ToString() + " name: " + pCurrent.pTypesDef[ aID ].pName );
				}

				if( pCurrent.pList[ _i ].pGameObject != null )
				{
					if( pCurrent.pList[ _i ].pGameObject.activeSelf == false )
					{
						if( string.CompareOrdinal( pCurrent.pList[ _i ].pTransform.name, pCurrent.pTypesDef[ aID ].pName ) == 0 )
						{
							pCurrent.pIndex = _i;
							return;
						}
					}
				}
			}
		}

		pCurrent.pIndex = -1;
	}

	private void mDisableAssetList( ref List<stAsset> aList )
	{
		for( int _i = 0; _i < aList.Count; ++_i )
		{
			aList[ _i ].pGameObject.SetActive( false );
		}
	}

	/// <summary>
	/// Deactivating every pooled object makes all of them free again; the pools themselves keep
	/// their entries.
	/// </summary>
	public void mReset()
	{
		mResetCurrent();

		mDisableAssetList( ref pHazards );
		mDisableAssetList( ref pItems );
	}

	/// <summary>
	/// Either way the chosen entry is left inactive at the origin, so it still counts as free. The
	/// caller must activate it through mSetAssetProperties before asking for another of the same
	/// kind, or the same entry is returned again.
	/// </summary>
	public void mCreateAsset( int aType, int aID )
	{
		mGetListByType( aType );
		mGetAssetIndex( aType, aID );

		if( pCurrent.pList != null )
		{
			if( pCurrent.pIndex > -1 )
			{
				int _ListIdx;

				_ListIdx = pCurrent.pIndex;

				pCurrent.pList[ _ListIdx ].pTransform.position = new Vector3( 0.0f, 0.0f, 0.0f );
				pCurrent.pList[ _ListIdx ].pGameObject.SetActive( false );
			}
			else
			{
				// Pool miss: the new instance grows the pool, and mAddAsset points pIndex at it.
				string _AssetPath = pCurrent.pAssetPath + pCurrent.pTypesDef[ aID ].pAssetPath;
				GameObject _ReferenceModel = Instantiate( Resources.Load( _AssetPath ) ) as GameObject;

				if( _ReferenceModel != null )
				{
					_ReferenceModel.name = pCurrent.pTypesDef[ aID ].pName;
					_ReferenceModel.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder( aType );
					_ReferenceModel.transform.position = new Vector3( 0.0f, 0.0f, 0.0f );
					_ReferenceModel.SetActive( false );

					mAddAsset( aType, aID, ref _ReferenceModel );
				}
			}
		}
		else
		{
			Debug.Log( "Null List" );
		}
	}

	/// <summary>
	/// Acts on the entry chosen by the last mCreateAsset and uses identity rotation. It does
	/// nothing when no entry is selected.
	/// </summary>
	public void mSetAssetProperties( int aType, int aID, Vector3 aPosition )
	{
		if( pCurrent.pList != null && pCurrent.pIndex > -1 )
		{
			int _ListIdx;

			_ListIdx = pCurrent.pIndex;

			if( pCurrent.pList[ _ListIdx ].pScript != null )
			{
				pCurrent.pList[ _ListIdx ].pScript.pType = aType;
				pCurrent.pList[ _ListIdx ].pScript.pID = aID;
			}

			pCurrent.pList[ _ListIdx ].pTransform.position = aPosition;
			pCurrent.pList[ _ListIdx ].pTransform.rotation = Quaternion.identity;
			pCurrent.pList[ _ListIdx ].pGameObject.SetActive( true );
		}
	}

	/// <summary>
	/// Same as the overload above, but with the given rotation.
	/// </summary>
	public void mSetAssetProperties( int aType, int aID, Vector3 aPosition, Quaternion aRotation )
	{
		if( pCurrent.pList != null && pCurrent.pIndex > -1 )
		{
			int _ListIdx;

			_ListIdx = pCurrent.pIndex;

			if( pCurrent.pList[ _ListIdx ].pScript != null )
			{
				pCurrent.pList[ _ListIdx ].pScript.pType = aType;
				pCurrent.pList[ _ListIdx ].pScript.pID = aID;
			}

			pCurrent.pList[ _ListIdx ].pTransform.position = aPosition;
			pCurrent.pList[ _ListIdx ].pTransform.rotation = aRotation;
			pCurrent.pList[ _ListIdx ].pGameObject.SetActive( true );
		}
	}

	/// <summary>
	/// Returns null when the type was invalid or mCreateAsset left no entry selected, for example
	/// after a failed load.
	/// </summary>
	public GameObject mGetAssetGameObject()
	{
		if( pCurrent.pList != null && pCurrent.pIndex > -1 )
		{
			int _ListIdx;

			_ListIdx = pCurrent.pIndex;

			return( pCurrent.pList[ _ListIdx ].pGameObject );
		}

		return( null );
	}

	/// <summary>
	/// Forwards to the entry's script mDefaults, and entries without a clMonoBase only log. The
	/// overloads below differ only in the arguments they forward.
	/// </summary>
	public void mSetAssetDefaults( int aType, int aID, Vector3 aPosition )
	{
		if( pCurrent.pList != null && pCurrent.pIndex > -1 )
		{
			int _ListIdx;

			_ListIdx = pCurrent.pIndex;

			if( pCurrent.pList[ _ListIdx ].pScript != null )
			{
				pCurrent.pList[ _ListIdx ].pScript.mDefaults( aType, aID, aPosition );
			}
			else
			{
				Debug.Log( "Null with Type: " + pCurrent.pType.ToString() + " Idx: " + _ListIdx );
			}
		}
	}

	public void mSetAssetDefaults( int aType, int aID, Vector3 aPosition, Vector3 aRotation )
	{
		if( pCurrent.pList != null && pCurrent.pIndex > -1 )
		{
			int _ListIdx;

			_ListIdx = pCurrent.pIndex;

			if( pCurrent.pList[ _ListIdx ].pScript != null )
			{
				pCurrent.pList[ _ListIdx ].pScript.mDefaults( aType, aID, aPosition, aRotation );
			}
			else
			{
				Debug.Log( "Null with Type: " + pCurrent.pType.ToString() + " Idx: " + _ListIdx );
			}
		}
	}

	public void mSetAssetDefaults( int aType, int aID, Vector3 aPosition, Vector3 aRotation, int aFloorNum, int aSideNum, int aStepNum, float aSpeed, float aDelay, int aBehavior )
	{
		if( pCurrent.pList != null && pCurrent.pIndex > -1 )
		{
			int _ListIdx;

			_ListIdx = pCurrent.pIndex;

			if( pCurrent.pList[ _ListIdx ].pScript != null )
			{
				pCurrent.pList[ _ListIdx ].pScript.mDefaults( aType, aID, aPosition, aRotation, aFloorNum, aSideNum, aStepNum, aSpeed, aDelay, aBehavior );
			}
			else
			{
				Debug.Log( "Null with Type: " + pCurrent.pType.ToString() + " Idx: " + _ListIdx );
			}
		}
	}

	/// <summary>
	/// Starting at pCacheIndex 0 makes the first mPerformCache call fill the hazards.
	/// </summary>
	void Start()
	{
		pCacheIndex = 0;
		mResetCurrent();
	}
}

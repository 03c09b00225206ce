// Stand-in for the Unity engine's GameObject, in the scene or a prefab asset (written from the callers and Unity's public docs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mAssetRoot;
		internal bool mDestroying;
		Transform mTransform;
		int mLayer;
		string mTag = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string aName, bool aRegister)
		{
			this.name = aName;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (aRegister) Engine.mRegister(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return mTag; } set { mTag = value; } }
		public int layer { get { return mLayer; } set { mLayer = value; } }
		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform lT = mTransform; lT != null; lT = lT.parent)
				{
					if (!lT.mGameObject.mActiveSelf) return false;
				}
				return true;
			}
		}

		// Active in the scene: active in the hierarchy, not an asset, not being destroyed.
		internal bool mLive
		{
			get
			{
				if (mDestroyed) return false;
				for (Transform lT = mTransform; ; lT = lT.parent)
				{
					GameObject lGo = lT.mGameObject;
					if (!lGo.mActiveSelf || lGo.mDestroying) return false;
					if (lT.parent == null) return !lGo.mAssetRoot;
				}
			}
		}

		internal bool mIsAsset
		{
			get
			{
				Transform lT = mTransform;
				while (lT.parent != null) lT = lT.parent;
				return lT.mGameObject.mAssetRoot;
			}
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			mActiveSelf = value;
			Engine.mSyncTree(this);
		}

		//-- Components

		public T GetComponent<T>()
		{
			foreach (Component lC in mComponents)
			{
				if (!lC.mDestroyed && lC is T) return (T)(object)lC;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component lC in mComponents)
			{
				if (!lC.mDestroyed && type.IsInstanceOfType(lC)) return lC;
			}
			return null;
		}

		// This object or a child, depth first; active objects only.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T lFound = GetComponent<T>();
			if (lFound != null) return lFound;
			foreach (Transform lChild in mTransform.mChildren)
			{
				lFound = lChild.mGameObject.GetComponentInChildren<T>();
				if (lFound != null) return lFound;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> lList = new List<T>();
			mCollect(lList, includeInactive);
			return lList.ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		void mCollect<T>(List<T> aList, bool aIncludeInactive)
		{
			if (!aIncludeInactive && !activeInHierarchy) return;
			foreach (Component lC in mComponents)
			{
				if (!lC.mDestroyed && lC is T) aList.Add((T)(object)lC);
			}
			foreach (Transform lChild in mTransform.mChildren) lChild.mGameObject.mCollect(aList, aIncludeInactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Adds the required components first; on an active scene object runs Awake (and OnEnable) at once.
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent lReq in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (lReq.m_Type0 != null && GetComponent(lReq.m_Type0) == null) AddComponent(lReq.m_Type0);
			}
			Component lComp = (Component)Activator.CreateInstance(componentType, true);
			mAttach(lComp);
			if (!mIsAsset) Engine.mRegister(lComp);
			Engine.mSyncComponent(lComp);
			return lComp;
		}

		internal void mAttach(Component aComp)
		{
			aComp.mGameObject = this;
			mComponents.Add(aComp);
		}

		//-- Messages

		// Calls the method on every MonoBehaviour of this object, with the value or, if the method takes none, without.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!mLive) return;
			bool lFound = false;
			foreach (Component lC in mComponents.ToArray())
			{
				if (lC is MonoBehaviour && !lC.mDestroyed && Engine.mCall(lC, methodName, value, true)) lFound = true;
			}
			if (!lFound && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		//-- Finding

		// An active scene object by name, or by path "A/B" (a leading "/" means a root object).
		public static GameObject Find(string name)
		{
			string lPath = name;
			bool lRootOnly = lPath.StartsWith("/");
			if (lRootOnly) lPath = lPath.Substring(1);
			int lSlash = lPath.IndexOf('/');
			string lFirst = lSlash < 0 ? lPath : lPath.Substring(0, lSlash);
			foreach (GameObject lGo in Engine.sGameObjects)
			{
				if (lGo.name != lFirst || !lGo.mLive) continue;
				if (lRootOnly && lGo.transform.parent != null) continue;
				if (lSlash < 0) return lGo;
				Transform lFound = lGo.transform.Find(lPath.Substring(lSlash + 1));
				if (lFound != null && lFound.gameObject.mLive) return lFound.gameObject;
			}
			return null;
		}
	}
}

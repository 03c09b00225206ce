// Stand-in for the Unity engine's Component: a part of a GameObject (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;

		// Lifecycle bookkeeping (see Engine).
		internal bool mAwoken;
		internal bool mEnableSent;
		internal bool mStarted;
		internal bool mStartQueued;
		internal bool mDestroying;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		internal override string mGetName() { return mGameObject.name; }
		internal override void mSetName(string aName) { mGameObject.name = aName; }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }

		// This object or its nearest parent that has one (active objects only, as in Unity).
		public T GetComponentInParent<T>()
		{
			for (Transform lT = transform; lT != null; lT = lT.parent)
			{
				if (!lT.gameObject.activeInHierarchy) continue;
				T lFound = lT.gameObject.GetComponent<T>();
				if (lFound != null) return lFound;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) { mGameObject.SendMessage(methodName, value, options); }
	}
}

// Stand-in for the Unity engine's Object: names, ids, Instantiate, Destroy, "destroyed equals null" (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public class Object
	{
		static int sNextId;

		internal int mId = ++sNextId;
		internal bool mDestroyed;
		string mName = "";

		public string name { get { return mGetName(); } set { mSetName(value); } }

		internal virtual string mGetName() { return mName; }
		internal virtual void mSetName(string aName) { mName = aName; }

		public static Object Instantiate(Object original) { return Cloner.mInstantiate(original); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.mInstantiate(original); }

		// Takes effect at the end of the current (or next) frame.
		public static void Destroy(Object obj) { Engine.mQueueDestroy(obj, 0f); }

		// Takes effect at the end of the frame in which t seconds of game time have passed.
		public static void Destroy(Object obj, float t) { Engine.mQueueDestroy(obj, t); }

		public static void DestroyImmediate(Object obj) { Engine.mDestroyNow(obj); }

		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

		// A plain member-wise copy; used by Instantiate for objects that are not GameObjects or components.
		internal Object mShallowClone()
		{
			Object lClone = (Object)MemberwiseClone();
			lClone.mId = ++sNextId;
			lClone.mDestroyed = false;
			return lClone;
		}

		static bool mIsNull(Object o) { return (object)o == null || o.mDestroyed; }

		public static implicit operator bool(Object exists) { return !mIsNull(exists); }

		public static bool operator ==(Object x, Object y)
		{
			bool lXNull = mIsNull(x);
			bool lYNull = mIsNull(y);
			if (lXNull || lYNull) return lXNull && lYNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return mId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}
}

// Stand-in for the Unity engine's player loop and object registry (written from Unity's public docs on the order of execution).
// Message dispatch by name, the lifecycle (Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnPostRender, OnDisable,
// OnDestroy), trigger events and end-of-frame destruction.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs an imitation of Unity's player loop over registry lists that are filled as objects are
	/// created. mStep advances time and input, then runs queued Starts, Update, trigger checks,
	/// LateUpdate, OnGUI and OnPostRender, and finally applies the destroys that are due. Messages
	/// are looked up by name through cached reflection. Activation changes go through
	/// mSyncComponent, which sends Awake, OnEnable and OnDisable.
	/// </summary>
	internal static class Engine
	{
		// Everything made with new GameObject or Instantiate (assets included; filtered with mLive / mIsAsset), in creation order.
		internal static readonly List<GameObject> sGameObjects = new List<GameObject>();
		// Every component except transforms, in creation order.
		internal static readonly List<Component> sComponents = new List<Component>();
		internal static readonly List<Collider> sColliders = new List<Collider>();
		internal static readonly List<Collider2D> sColliders2D = new List<Collider2D>();
		internal static readonly List<Camera> sCameras = new List<Camera>();

		static readonly List<Component> sPendingStarts = new List<Component>();
		static readonly List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<long> sOverlapping = new HashSet<long>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> sMethods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();
		static bool sListsDirty;

		//-- Registry

		internal static void mRegister(GameObject aGo) { sGameObjects.Add(aGo); }

		internal static void mRegister(Component aComp)
		{
			sComponents.Add(aComp);
			if (aComp is Collider) sColliders.Add((Collider)aComp);
			if (aComp is Collider2D) sColliders2D.Add((Collider2D)aComp);
			if (aComp is Camera) sCameras.Add((Camera)aComp);
		}

		//-- Messages

		// The most-derived method of that name (public or not) taking no parameter or one parameter; [0] takes none, [1] takes one.
		static MethodInfo[] mFindMethods(Type aType, string aName)
		{
			KeyValuePair<Type, string> lKey = new KeyValuePair<Type, string>(aType, aName);
			MethodInfo[] lFound;
			if (sMethods.TryGetValue(lKey, out lFound)) return lFound;
			lFound = new MethodInfo[2];
			for (Type lT = aType; lT != null && lT != typeof(MonoBehaviour); lT = lT.BaseType)
			{
				if (lFound[0] != null || lFound[1] != null) break;
				foreach (MethodInfo lM in lT.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (lM.Name != aName || lM.IsGenericMethodDefinition) continue;
					int lCount = lM.GetParameters().Length;
					if (lCount < 2 && lFound[lCount] == null) lFound[lCount] = lM;
				}
			}
			sMethods[lKey] = lFound;
			return lFound;
		}

		internal static bool mHasMethod(Component aComp, string aName)
		{
			MethodInfo[] lFound = mFindMethods(aComp.GetType(), aName);
			return lFound[0] != null || lFound[1] != null;
		}

		// Calls aName on aComp with aArg when the method takes a parameter of a fitting type, else without one.
		// Returns false when it has no such method. An exception is logged and swallowed.
		internal static bool mCall(Component aComp, string aName, object aArg, bool aHasArg)
		{
			MethodInfo[] lFound = mFindMethods(aComp.GetType(), aName);
			MethodInfo lMethod = null;
			object[] lArgs = null;
			if (aHasArg && lFound[1] != null)
			{
				Type lParam = lFound[1].GetParameters()[0].ParameterType;
				if (aArg == null ? !lParam.IsValueType : lParam.IsInstanceOfType(aArg))
				{
					lMethod = lFound[1];
					lArgs = new object[] { aArg };
				}
			}
			if (lMethod == null) lMethod = lFound[0];
			if (lMethod == null) return false;
			try
			{
				lMethod.Invoke(aComp, lArgs);
			}
			catch (TargetInvocationException lEx)
			{
				mLogException(lEx.InnerException ?? lEx);
			}
			return true;
		}

		internal static void mLogException(Exception aEx)
		{
			string lWhere = "";
			if (aEx.StackTrace != null)
			{
				lWhere = aEx.StackTrace.Split('\n')[0].Trim();
				if (lWhere.StartsWith("at ")) lWhere = lWhere.Substring(3);
			}
			EngineHost.Out.WriteLine("log: exception: " + aEx.GetType().Name + ": " + aEx.Message + " at " + lWhere);
		}

		//-- Activation

		// Brings every component of the object and its children in line with whether it is live now.
		internal static void mSyncTree(GameObject aGo)
		{
			foreach (Component lC in aGo.mComponents.ToArray()) mSyncComponent(lC);
			foreach (Transform lChild in aGo.transform.mChildren.ToArray()) mSyncTree(lChild.mGameObject);
		}

		// Awake the first time the object is live; OnEnable / OnDisable when "enabled and live" changes.
		internal static void mSyncComponent(Component aComp)
		{
			if (aComp.mDestroyed || !(aComp is MonoBehaviour)) return;
			if (!aComp.mAwoken && aComp.mGameObject.mLive)
			{
				aComp.mAwoken = true;
				mCall(aComp, "Awake", null, false);
			}
			bool lShouldBeEnabled = !aComp.mDestroyed && !aComp.mDestroying && ((Behaviour)aComp).mEnabled && aComp.mGameObject.mLive;
			if (lShouldBeEnabled && !aComp.mEnableSent && aComp.mAwoken)
			{
				aComp.mEnableSent = true;
				if (!aComp.mStarted && !aComp.mStartQueued)
				{
					aComp.mStartQueued = true;
					sPendingStarts.Add(aComp);
				}
				mCall(aComp, "OnEnable", null, false);
			}
			else if (!lShouldBeEnabled && aComp.mEnableSent)
			{
				aComp.mEnableSent = false;
				mCall(aComp, "OnDisable", null, false);
			}
		}

		static bool mRunnable(Component aComp)
		{
			return !aComp.mDestroyed && aComp is MonoBehaviour && ((Behaviour)aComp).mEnabled && aComp.mGameObject.mLive;
		}

		//-- Frame

		internal static void mStep(float aDeltaTime)
		{
			// Unlike Unity, this frame has no FixedUpdate and no separate physics step; trigger
			// checks run once, between Update and LateUpdate.
			Time.mAdvance(aDeltaTime);
			Input.mNewFrame();

			// Pending Starts (a Start may create more; they start in this frame too).
			for (int i = 0; i < sPendingStarts.Count; i++)
			{
				Component lC = sPendingStarts[i];
				lC.mStartQueued = false;
				if (lC.mStarted || !mRunnable(lC)) continue;
				lC.mStarted = true;
				mCall(lC, "Start", null, false);
			}
			sPendingStarts.Clear();

			Component[] lAll = sComponents.ToArray();
			foreach (Component lC in lAll)
			{
				if (lC.mStarted && mRunnable(lC)) mCall(lC, "Update", null, false);
			}
			mTriggers();
			foreach (Component lC in lAll)
			{
				if (lC.mStarted && mRunnable(lC)) mCall(lC, "LateUpdate", null, false);
			}
			foreach (Component lC in lAll)
			{
				// Unity calls OnGUI several times per frame, once per GUI event such as layout and
				// repaint, while this stub calls it once per frame.
				if (mRunnable(lC) && mHasMethod(lC, "OnGUI")) mCall(lC, "OnGUI", null, false);
			}
			EngineHost.PendingGuiClicks.Clear();	// a click no control answered this frame hit nothing
			foreach (Component lC in lAll)
			{
				if (!mRunnable(lC) || !mHasMethod(lC, "OnPostRender")) continue;
				Camera lCam = lC.mGameObject.GetComponent<Camera>();
				if (lCam != null && lCam.mEnabled) mCall(lC, "OnPostRender", null, false);
			}
			EngineHost.mRaiseFrameEnd();
			mEndOfFrame();
		}

		//-- Triggers

		static void mTriggers()
		{
			Collider[] lColliders = sColliders.ToArray();
			List<Collider> lLive = new List<Collider>();
			List<Bounds> lBounds = new List<Bounds>();
			foreach (Collider lC in lColliders)
			{
				if (lC.mDestroyed || !lC.enabled || !lC.mGameObject.mLive) continue;
				lLive.Add(lC);
				lBounds.Add(lC.bounds);
			}
			HashSet<long> lNow = new HashSet<long>();
			List<KeyValuePair<Collider, Collider>> lEnters = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < lLive.Count; i++)
			{
				for (int j = i + 1; j < lLive.Count; j++)
				{
					Collider lA = lLive[i];
					Collider lB = lLive[j];
					// Unity also needs a Rigidbody on one of the pair and tests the real collider
					// shapes. Here any pair with a trigger counts when their bounds boxes
					// intersect, and only OnTriggerEnter is ever sent, never OnTriggerStay or
					// OnTriggerExit.
					if (!lA.isTrigger && !lB.isTrigger) continue;
					if (ReferenceEquals(lA.mGameObject, lB.mGameObject)) continue;
					if (!lBounds[i].Intersects(lBounds[j])) continue;
					long lKey = lA.mId < lB.mId ? ((long)lA.mId << 32) | (uint)lB.mId : ((long)lB.mId << 32) | (uint)lA.mId;
					lNow.Add(lKey);
					if (!sOverlapping.Contains(lKey)) lEnters.Add(new KeyValuePair<Collider, Collider>(lA, lB));
				}
			}
			sOverlapping.Clear();
			sOverlapping.UnionWith(lNow);
			foreach (KeyValuePair<Collider, Collider> lPair in lEnters)
			{
				mSendTrigger(lPair.Key, lPair.Value);
				mSendTrigger(lPair.Value, lPair.Key);
			}
		}

		static void mSendTrigger(Collider aTo, Collider aOther)
		{
			if (aTo.mDestroyed || !aTo.mGameObject.mLive) return;
			foreach (Component lC in aTo.mGameObject.mComponents.ToArray())
			{
				if (lC is MonoBehaviour && !lC.mDestroyed) mCall(lC, "OnTriggerEnter", aOther, true);
			}
		}

		//-- Destruction

		internal static void mQueueDestroy(Object aObj, float aDelay)
		{
			if ((object)aObj == null || aObj.mDestroyed) return;
			sDestroyQueue.Add(new KeyValuePair<Object, float>(aObj, Time.time + aDelay));
		}

		static void mEndOfFrame()
		{
			for (int lPass = 0; lPass < 100; lPass++)
			{
				List<Object> lDue = new List<Object>();
				for (int i = sDestroyQueue.Count - 1; i >= 0; i--)
				{
					if (sDestroyQueue[i].Value > Time.time) continue;
					lDue.Add(sDestroyQueue[i].Key);
					sDestroyQueue.RemoveAt(i);
				}
				if (lDue.Count == 0) break;
				lDue.Reverse();
				foreach (Object lObj in lDue) mDestroyNow(lObj);
			}
			if (sListsDirty) mCompact();
		}

		internal static void mDestroyNow(Object aObj)
		{
			if ((object)aObj == null || aObj.mDestroyed) return;
			GameObject lGo = aObj as GameObject;
			Component lComp = aObj as Component;
			if (lGo != null)
			{
				if (lGo.mDestroying) return;
				lGo.mDestroying = true;
				mSyncTree(lGo);
				mSendDestroy(lGo);
				if (lGo.transform.mParent != null) lGo.transform.mParent.mChildren.Remove(lGo.transform);
				lGo.transform.mParent = null;
				mMarkDestroyed(lGo);
			}
			else if (lComp != null)
			{
				if (lComp is Transform || lComp.mDestroying) return;
				lComp.mDestroying = true;
				mSyncComponent(lComp);
				if (lComp.mAwoken) mCall(lComp, "OnDestroy", null, false);
				lComp.mDestroyed = true;
				lComp.mGameObject.mComponents.Remove(lComp);
				sListsDirty = true;
			}
			else
			{
				aObj.mDestroyed = true;
			}
		}

		static void mSendDestroy(GameObject aGo)
		{
			foreach (Component lC in aGo.mComponents.ToArray())
			{
				if (lC.mAwoken && !lC.mDestroyed) mCall(lC, "OnDestroy", null, false);
			}
			foreach (Transform lChild in aGo.transform.mChildren.ToArray()) mSendDestroy(lChild.mGameObject);
		}

		static void mMarkDestroyed(GameObject aGo)
		{
			aGo.mDestroyed = true;
			foreach (Component lC in aGo.mComponents) lC.mDestroyed = true;
			foreach (Transform lChild in aGo.transform.mChildren) mMarkDestroyed(lChild.mGameObject);
			sListsDirty = true;
		}

		// Drops destroyed objects from the registry lists.
		static void mCompact()
		{
			sListsDirty = false;
			sGameObjects.RemoveAll(g => g.mDestroyed);
			sComponents.RemoveAll(c => c.mDestroyed);
			sColliders.RemoveAll(c => c.mDestroyed);
			sColliders2D.RemoveAll(c => c.mDestroyed);
			sCameras.RemoveAll(c => c.mDestroyed);
		}

		internal static void mCompactIfDirty() { if (sListsDirty) mCompact(); }

		//-- Reset

		// Every scene object is gone at once, without callbacks; assets made before stay usable but unlisted.
		internal static void mReset()
		{
			// Unlike a Unity scene unload, this sends no OnDisable or OnDestroy to the objects it
			// removes.
			foreach (GameObject lGo in sGameObjects)
			{
				if (lGo.mIsAsset) continue;
				lGo.mDestroyed = true;
				foreach (Component lC in lGo.mComponents) lC.mDestroyed = true;
			}
			foreach (GameObject lGo in sGameObjects)
			{
				if (!lGo.mDestroyed) continue;
				Transform lParent = lGo.transform.mParent;
				if (lParent != null && !lParent.mDestroyed) lParent.mChildren.Remove(lGo.transform);
			}
			sGameObjects.Clear();
			sComponents.Clear();
			sColliders.Clear();
			sColliders2D.Clear();
			sCameras.Clear();
			sPendingStarts.Clear();
			sDestroyQueue.Clear();
			sOverlapping.Clear();
			sListsDirty = false;
		}
	}
}

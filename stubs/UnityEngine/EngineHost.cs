// Stand-in for the Unity engine's player, as the host API the example and the tests use (see the team contract).
// They build scenes, run frames and feed input through it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Where every stand-in prints ("log: ...", "url: ...", ...).
		public static TextWriter Out = Console.Out;

		// Android connectivity and ad fill, read by the SDK stand-ins.
		public static bool Online = true;
		public static bool AdsFill = true;

		// Labels of GUI clicks queued by the host; GUILayout answers and removes them during the next OnGUI, the rest are dropped.
		public static readonly List<string> PendingGuiClicks = new List<string>();

		// Raised once per frame, just before the end-of-frame destroys; the SDK stand-ins deliver their late answers here.
		internal static event Action FrameEnd;

		internal static void mRaiseFrameEnd()
		{
			if (FrameEnd != null) FrameEnd();
		}

		static string sDataPath = Path.Combine(Path.GetTempPath(), "engine-standin-data");

		// Application.persistentDataPath.
		public static string DataPath { get { return sDataPath; } set { sDataPath = value; } }

		// Destroys every scene object at once (no callbacks); clears resources, pending destroys, time, input and GUI clicks.
		public static void Reset()
		{
			Engine.mReset();
			Resources.sAssets.Clear();
			Time.mReset();
			Input.mReset();
			PendingGuiClicks.Clear();
			StandInState.ResetAll();
			Online = true;
			AdsFill = true;
		}

		// An asset root: not in the scene; objects parented under it are assets too; AddComponent on assets runs no Awake.
		public static GameObject CreatePrefab(string aName)
		{
			GameObject lGo = new GameObject(aName, false);
			lGo.mAssetRoot = true;
			return lGo;
		}

		public static void RegisterResource(string aPath, Object aAsset) { Resources.sAssets[aPath] = aAsset; }

		// One frame: time, touch phases, pending Starts, Update, trigger events, LateUpdate, OnGUI, OnPostRender, end-of-frame destroys.
		public static void Step(float aDeltaTime) { Engine.mStep(aDeltaTime); }

		public static void TouchDown(Vector2 aScreenPos) { Input.mTouchDown(aScreenPos); }
		public static void TouchMove(Vector2 aScreenPos) { Input.mTouchMove(aScreenPos); }
		public static void TouchUp() { Input.mTouchUp(); }

		public static void QueueGuiClick(string aLabel) { PendingGuiClicks.Add(aLabel); }

		// Sends the message (with the argument, or without if the method takes none) to every enabled behaviour on an active scene object.
		public static void SendMessageToAll(string aMethod, object aArg)
		{
			foreach (Component lC in Engine.sComponents.ToArray())
			{
				if (lC is MonoBehaviour && !lC.mDestroyed && ((Behaviour)lC).mEnabled && lC.mGameObject.mLive) Engine.mCall(lC, aMethod, aArg, true);
			}
		}

		// Every scene (non-asset) object, active or not, in creation order.
		public static IEnumerable<GameObject> AllSceneObjects()
		{
			Engine.mCompactIfDirty();
			List<GameObject> lList = new List<GameObject>();
			foreach (GameObject lGo in Engine.sGameObjects)
			{
				if (!lGo.mDestroyed && !lGo.mIsAsset) lList.Add(lGo);
			}
			return lList;
		}
	}
}

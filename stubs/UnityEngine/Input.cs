// Stand-in for the Unity engine's Input on a touch device (written from the callers and Unity's public docs).
// One finger, driven by EngineHost.TouchDown/TouchMove/TouchUp; the mouse mirrors the finger, as Unity does on touch devices.

namespace UnityEngine
{
	public static class Input
	{
		// What the host asked for since the last frame.
		static bool sDownPending;
		static bool sUpPending;
		static Vector2 sHostPosition;

		// What this frame sees.
		static bool sHeld;
		static bool sHasTouch;
		static Touch sTouch;
		static Vector2 sLastPosition;

		public static int touchCount { get { return sHasTouch ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			if (!sHasTouch || index != 0) throw new System.ArgumentException("Index out of bounds.");
			return sTouch;
		}

		public static Vector3 mousePosition { get { return sHasTouch ? sTouch.position : sLastPosition; } }

		public static bool GetMouseButton(int button) { return button == 0 && sHasTouch; }

		// "Fire1" is the left mouse button in Unity's default input settings.
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && GetMouseButton(0); }

		// A finger already down just moves there.
		internal static void mTouchDown(Vector2 aPos)
		{
			sDownPending = !sHeld;
			sUpPending = false;
			sHostPosition = aPos;
		}

		internal static void mTouchMove(Vector2 aPos) { sHostPosition = aPos; }

		internal static void mTouchUp()
		{
			if (sHeld || sDownPending) sUpPending = true;
		}

		// Called once at the start of each frame.
		internal static void mNewFrame()
		{
			if (sDownPending && !sHeld)
			{
				sDownPending = false;
				sHeld = true;
				sHasTouch = true;
				sTouch = new Touch { position = sHostPosition, phase = TouchPhase.Began };
				sLastPosition = sHostPosition;
				return;
			}
			if (sHeld)
			{
				Vector2 lDelta = sHostPosition - sLastPosition;
				TouchPhase lPhase = lDelta.x != 0f || lDelta.y != 0f ? TouchPhase.Moved : TouchPhase.Stationary;
				if (sUpPending)
				{
					lPhase = TouchPhase.Ended;
					sUpPending = false;
					sHeld = false;
				}
				sTouch = new Touch { position = sHostPosition, phase = lPhase };
				sLastPosition = sHostPosition;
				return;
			}
			sHasTouch = false;
		}

		internal static void mReset()
		{
			sDownPending = sUpPending = sHeld = sHasTouch = false;
			sTouch = new Touch();
			sHostPosition = sLastPosition = Vector2.zero;
		}
	}
}

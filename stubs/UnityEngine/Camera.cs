// Stand-in for the Unity engine's Camera: data and the screen <-> world mapping (written from the callers and Unity's public docs).
// Nothing is rendered. Screen is 768 x 1024; the camera looks along its local +z.

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float mAspect = -1f;

		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public int pixelWidth { get { return Mathf.RoundToInt(Screen.width * rect.width); } }
		public int pixelHeight { get { return Mathf.RoundToInt(Screen.height * rect.height); } }

		// The viewport's width / height unless set.
		public float aspect
		{
			get { return mAspect > 0f ? mAspect : (float)pixelWidth / pixelHeight; }
			set { mAspect = value; }
		}

		// The first enabled camera on an active scene object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera lCam in Engine.sCameras)
				{
					if (!lCam.mDestroyed && lCam.mEnabled && lCam.mGameObject.mLive && lCam.mGameObject.tag == "MainCamera") return lCam;
				}
				return null;
			}
		}

		// Half the view's height at distance aZ.
		float mHalfHeight(float aZ)
		{
			return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * aZ;
		}

		// position.z is the distance from the camera along its forward axis.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float lU = (position.x - rect.x * Screen.width) / pixelWidth * 2f - 1f;
			float lV = (position.y - rect.y * Screen.height) / pixelHeight * 2f - 1f;
			float lHalfH = mHalfHeight(position.z);
			Vector3 lLocal = new Vector3(lU * lHalfH * aspect, lV * lHalfH, position.z);
			return transform.position + transform.rotation * lLocal;
		}

		// The result's z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 lLocal = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float lHalfH = mHalfHeight(lLocal.z);
			if (lHalfH == 0f) lHalfH = 1E-06f;
			float lU = lLocal.x / (lHalfH * aspect);
			float lV = lLocal.y / lHalfH;
			return new Vector3((lU + 1f) * 0.5f * pixelWidth + rect.x * Screen.width, (lV + 1f) * 0.5f * pixelHeight + rect.y * Screen.height, lLocal.z);
		}
	}
}

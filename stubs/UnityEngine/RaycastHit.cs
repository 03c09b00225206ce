// Stand-in for the Unity engine's RaycastHit (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Vector3 mPoint;
		internal Vector3 mNormal;
		internal float mDistance;
		internal Collider mCollider;

		public Vector3 point { get { return mPoint; } set { mPoint = value; } }
		public Vector3 normal { get { return mNormal; } set { mNormal = value; } }
		public float distance { get { return mDistance; } set { mDistance = value; } }
		// The hit rigidbody's transform when the collider belongs to one, else the collider's.
		public Transform transform
		{
			get
			{
				if (mCollider == null) return null;
				Rigidbody lBody = mCollider.attachedRigidbody;
				return lBody != null ? lBody.transform : mCollider.transform;
			}
		}
	}
}

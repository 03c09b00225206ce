// Stand-in for the Unity engine's Collider: its own enabled flag and a world box (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public class Collider : Component
	{
		bool mEnabled = true;
		bool mIsTrigger;

		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		public bool isTrigger { get { return mIsTrigger; } set { mIsTrigger = value; } }

		// The world-space axis-aligned box; an empty box at the position for colliders that have no shape here.
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}
}

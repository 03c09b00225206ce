// Stand-in for the Unity engine's BoxCollider (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		Vector3 mCenter = Vector3.zero;
		Vector3 mSize = Vector3.one;

		public Vector3 center { get { return mCenter; } set { mCenter = value; } }
		public Vector3 size { get { return mSize; } set { mSize = value; } }

		// The box in world space: centre through the transform, size scaled by lossyScale; a rotated box gives its enclosing box.
		public override Bounds bounds
		{
			get
			{
				Transform lT = transform;
				Vector3 lScale = lT.lossyScale;
				Vector3 lHalf = new Vector3(Mathf.Abs(mSize.x * lScale.x), Mathf.Abs(mSize.y * lScale.y), Mathf.Abs(mSize.z * lScale.z)) * 0.5f;
				Quaternion lRot = lT.rotation;
				Vector3 lAx = lRot * new Vector3(lHalf.x, 0f, 0f);
				Vector3 lAy = lRot * new Vector3(0f, lHalf.y, 0f);
				Vector3 lAz = lRot * new Vector3(0f, 0f, lHalf.z);
				Vector3 lExt = new Vector3(
					Mathf.Abs(lAx.x) + Mathf.Abs(lAy.x) + Mathf.Abs(lAz.x),
					Mathf.Abs(lAx.y) + Mathf.Abs(lAy.y) + Mathf.Abs(lAz.y),
					Mathf.Abs(lAx.z) + Mathf.Abs(lAy.z) + Mathf.Abs(lAz.z));
				return new Bounds(lT.TransformPoint(mCenter), lExt * 2f);
			}
		}
	}
}

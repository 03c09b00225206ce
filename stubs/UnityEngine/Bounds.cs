// Stand-in for the Unity engine's Bounds: an axis-aligned box (written from Unity's public docs).

namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 mCenter;
		Vector3 mExtents;

		public Bounds(Vector3 center, Vector3 size) { mCenter = center; mExtents = size * 0.5f; }

		public Vector3 min { get { return mCenter - mExtents; } }
		public Vector3 max { get { return mCenter + mExtents; } }

		public bool Intersects(Bounds bounds)
		{
			Vector3 lMin = min, lMax = max, lOMin = bounds.min, lOMax = bounds.max;
			return lMin.x <= lOMax.x && lMax.x >= lOMin.x && lMin.y <= lOMax.y && lMax.y >= lOMin.y && lMin.z <= lOMax.z && lMax.z >= lOMin.z;
		}

		public Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 lMin = min, lMax = max;
			return new Vector3(Mathf.Clamp(point.x, lMin.x, lMax.x), Mathf.Clamp(point.y, lMin.y, lMax.y), Mathf.Clamp(point.z, lMin.z, lMax.z));
		}

		public override string ToString() { return "Center: " + mCenter + ", Extents: " + mExtents; }
	}
}

// Stand-in for the Unity engine's BoxCollider2D (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		Vector2 mOffset = Vector2.zero;
		Vector2 mSize = Vector2.one;

		public Vector2 size { get { return mSize; } set { mSize = value; } }

		// The rectangle in world x/y: offset through the transform, size scaled by lossyScale, rotation about z respected.
		internal override bool mContains(Vector2 aPoint)
		{
			Transform lT = transform;
			Vector3 lLocal = lT.InverseTransformPoint(new Vector3(aPoint.x, aPoint.y, lT.position.z));
			return Mathf.Abs(lLocal.x - mOffset.x) <= Mathf.Abs(mSize.x) * 0.5f && Mathf.Abs(lLocal.y - mOffset.y) <= Mathf.Abs(mSize.y) * 0.5f;
		}
	}
}

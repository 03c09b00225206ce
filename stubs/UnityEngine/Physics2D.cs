// Stand-in for the Unity engine's Physics2D: point queries against 2D box colliders (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public static class Physics2D
	{
		// Of several colliders containing the point, the one nearest the camera (smallest world z); ties go to the newest.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D lBest = null;
			float lBestZ = 0f;
			foreach (Collider2D lC in Engine.sColliders2D)
			{
				if (lC.mDestroyed || !lC.mEnabled || !lC.mGameObject.mLive || lC.mGameObject.layer == 2) continue;
				if (!lC.mContains(point)) continue;
				float lZ = lC.transform.position.z;
				if (lBest == null || lZ <= lBestZ)
				{
					lBest = lC;
					lBestZ = lZ;
				}
			}
			return lBest;
		}
	}
}

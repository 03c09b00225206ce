// Stand-in for the Unity engine's Physics: ray and sphere queries against box colliders (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		// The nearest box the ray enters within maxDistance (a ray starting inside a box does not hit it).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 lDir = direction.normalized;
			bool lHit = false;
			foreach (Collider lC in Engine.sColliders)
			{
				if (!mUsable(lC, layerMask)) continue;
				float lDist;
				Vector3 lNormal;
				if (!mRayBox(origin, lDir, lC.bounds, out lDist, out lNormal) || lDist > maxDistance) continue;
				if (lHit && lDist >= hitInfo.mDistance) continue;
				lHit = true;
				hitInfo.mDistance = lDist;
				hitInfo.mPoint = origin + lDir * lDist;
				hitInfo.mNormal = lNormal;
				hitInfo.mCollider = lC;
			}
			return lHit;
		}

		public static bool CheckSphere(Vector3 position, float radius, int layerMask)
		{
			foreach (Collider lC in Engine.sColliders)
			{
				if (!mUsable(lC, layerMask)) continue;
				if ((lC.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) return true;
			}
			return false;
		}

		static bool mUsable(Collider aC, int aMask)
		{
			return !aC.mDestroyed && aC.enabled && aC.mGameObject.mLive && (aMask & (1 << aC.mGameObject.layer)) != 0;
		}

		// Slab test; the distance at which the ray enters the box and the normal of the face it enters.
		static bool mRayBox(Vector3 aOrigin, Vector3 aDir, Bounds aBox, out float aDist, out Vector3 aNormal)
		{
			aDist = 0f;
			aNormal = Vector3.zero;
			Vector3 lMin = aBox.min, lMax = aBox.max;
			float lNear = float.NegativeInfinity, lFar = float.PositiveInfinity;
			int lAxis = -1;
			for (int i = 0; i < 3; i++)
			{
				float lO = i == 0 ? aOrigin.x : i == 1 ? aOrigin.y : aOrigin.z;
				float lD = i == 0 ? aDir.x : i == 1 ? aDir.y : aDir.z;
				float lLo = i == 0 ? lMin.x : i == 1 ? lMin.y : lMin.z;
				float lHi = i == 0 ? lMax.x : i == 1 ? lMax.y : lMax.z;
				if (Mathf.Abs(lD) < 1E-08f)
				{
					if (lO < lLo || lO > lHi) return false;
					continue;
				}
				float lT1 = (lLo - lO) / lD, lT2 = (lHi - lO) / lD;
				if (lT1 > lT2) { float lTmp = lT1; lT1 = lT2; lT2 = lTmp; }
				if (lT1 > lNear) { lNear = lT1; lAxis = i; }
				if (lT2 < lFar) lFar = lT2;
				if (lNear > lFar) return false;
			}
			if (lAxis < 0 || lNear < 0f) return false;
			aDist = lNear;
			float lSign = (lAxis == 0 ? aDir.x : lAxis == 1 ? aDir.y : aDir.z) > 0f ? -1f : 1f;
			aNormal = lAxis == 0 ? new Vector3(lSign, 0f, 0f) : lAxis == 1 ? new Vector3(0f, lSign, 0f) : new Vector3(0f, 0f, lSign);
			return true;
		}
	}
}

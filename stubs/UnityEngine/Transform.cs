// Stand-in for the Unity engine's Transform: a parent/child hierarchy (written from the callers and Unity's public docs).
// World = parent * translate * rotate * scale;
// a non-uniform parent scale under rotation is approximated.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		Vector3 mLocalPosition = Vector3.zero;
		Quaternion mLocalRotation = Quaternion.identity;
		Vector3 mLocalScale = Vector3.one;

		internal Transform() { }

		//-- Hierarchy

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, mParent)) return;
			Vector3 lPos = position;
			Quaternion lRot = rotation;
			Vector3 lScale = lossyScale;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = parent;
			if (parent != null) parent.mChildren.Add(this);
			if (worldPositionStays)
			{
				position = lPos;
				rotation = lRot;
				Vector3 lParentScale = parent == null ? Vector3.one : parent.lossyScale;
				mLocalScale = new Vector3(mDiv(lScale.x, lParentScale.x), mDiv(lScale.y, lParentScale.y), mDiv(lScale.z, lParentScale.z));
			}
			Engine.mSyncTree(mGameObject);
		}

		static float mDiv(float a, float b) { return b == 0f ? 0f : a / b; }

		// A direct child by name, or a path "A/B" below this transform (inactive children included).
		public Transform Find(string name)
		{
			// A null name fails at Split with a NullReferenceException here; Unity checks it first
			// and throws ArgumentNullException.
			Transform lCurrent = this;
			foreach (string lPart in name.Split('/'))
			{
				Transform lNext = null;
				foreach (Transform lChild in lCurrent.mChildren)
				{
					if (!lChild.mDestroyed && lChild.name == lPart) { lNext = lChild; break; }
				}
				if (lNext == null) return null;
				lCurrent = lNext;
			}
			return lCurrent;
		}

		public Transform FindChild(string name) { return Find(name); }

		// Direct children in sibling order (by index, as Unity does).
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < mChildren.Count; i++) yield return mChildren[i];
		}

		//-- Local pose

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }

		//-- World pose

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 lInParent = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, position);
			return mParent == null ? lInParent : mParent.TransformPoint(lInParent);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 lInParent = mParent == null ? position : mParent.InverseTransformPoint(position);
			Vector3 lLocal = Quaternion.Inverse(mLocalRotation) * (lInParent - mLocalPosition);
			return new Vector3(mDiv(lLocal.x, mLocalScale.x), mDiv(lLocal.y, mLocalScale.y), mDiv(lLocal.z, mLocalScale.z));
		}

		//-- Moving

		// In self (local) space.
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}
}

// Stand-in for the Unity engine's Behaviour: a component that can be enabled or disabled (written from Unity's public docs).

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (mGameObject != null) Engine.mSyncComponent(this);
			}
		}
	}
}

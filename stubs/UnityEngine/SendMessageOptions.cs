// Stand-in for the Unity engine's SendMessageOptions (written from Unity's public docs).

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}

// Stand-in for the Unity engine's TouchPhase (written from Unity's public docs).

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}

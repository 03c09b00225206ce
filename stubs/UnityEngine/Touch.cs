// Stand-in for the Unity engine's Touch (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}
}

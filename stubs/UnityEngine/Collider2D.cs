// Stand-in for the Unity engine's Collider2D (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		// True when the world point lies inside the collider's shape.
		internal virtual bool mContains(Vector2 aPoint) { return false; }
	}
}

// Stand-in for the Unity engine's MonoBehaviour, the base of game scripts (written from Unity's public docs).
// The engine calls their messages (Awake, OnEnable, Start, Update, ...) by name.

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
	}
}

// Stand-in for the Unity engine's MonoBehaviour: the base of game scripts; the engine calls their messages
// (Awake, OnEnable, Start, Update, ...) by name (written from Unity's public docs).

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
	}
}

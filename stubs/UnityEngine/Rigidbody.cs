// Stand-in for the Unity engine's Rigidbody: data only, there is no simulation (written from Unity's public docs).

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}
}

// Stand-in for the Unity engine's ParticleSystem (written from the callers and Unity's public docs); the defaults are Unity's.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration { get { return 5f; } }
		public float startLifetime { get; set; } = 5f;
		public float startDelay { get; set; }
		public bool enableEmission { get; set; } = true;
		public bool loop { get; set; } = true;
		public float emissionRate { get; set; } = 10f;
	}
}

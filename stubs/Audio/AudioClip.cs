// Stand-in for the Unity engine's AudioClip (written from Unity's public docs): data only, no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		float pLength;

		AudioClip()
		{
		}

		// Length in seconds.
		public float length { get { return pLength; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip lClip = new AudioClip();
			lClip.name = name;
			lClip.pLength = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return lClip;
		}
	}
}

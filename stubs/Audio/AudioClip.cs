// Stand-in for the Unity engine's AudioClip (written from Unity's public docs): data only, no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		AudioClip()
		{
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip lClip = new AudioClip();
			lClip.name = name;
			return lClip;
		}
	}
}

// Stand-in for the Unity engine's AudioSource (written from Unity's public docs): keeps what is set, plays no sound.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool pPaused;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			pPaused = false;
		}

		public void Stop()
		{
			isPlaying = false;
			pPaused = false;
		}

		public void Pause()
		{
			if (isPlaying)
			{
				isPlaying = false;
				pPaused = true;
			}
		}

		public void UnPause()
		{
			if (pPaused)
			{
				pPaused = false;
				isPlaying = true;
			}
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}
}

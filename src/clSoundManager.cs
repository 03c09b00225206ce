/*
 * Plays sound effects and music through two AudioSources that Awake adds to this object: one-shot
 * effects on one, a single music clip on the other. Clips are looked up by id in pSounds and
 * pMusics, and out-of-range or empty ids play nothing. The enable flags only block new playback;
 * switching one off does not stop what is already playing. The threshold overload blocks repeats
 * of an id within a time window, tracked per id until mReset.
 */
using System.Collections.Generic;
using UnityEngine;

public class clSoundManager : MonoBehaviour
{
	public enum eAudioClips
	{
		UI_REACTOR_POP1 = clGameDefs.cSOUND_SWIPE_INDEX,
		THEME_SWITCH = clGameDefs.cSOUND_SWIPE_SELECT
	}


	//--
	// Indexed by the clGameDefs sound ids (cSOUND_*) and music ids (cMUSIC_*); an id with no clip is ignored.
	public AudioClip[] pSounds;
	public AudioClip[] pMusics;
	//--

	//--
	private AudioSource pSoundSource;
	private AudioSource pMusicSource;
	private bool pSoundEnabled = true;
	private bool pMusicEnabled = true;
	/// <summary>
	/// Last start time (Time.time) per sound id, used for the threshold check; only the threshold
	/// overload writes it.
	/// </summary>
	private Dictionary<int, float> pSoundTime = new Dictionary<int, float>();
	//--


	//--
	private AudioClip mGetClip(AudioClip[] aClips, int aID)
	{
		if (aClips == null || aID < 0 || aID >= aClips.Length)
			return null;

		return aClips[aID];
	}
	//--


	//--
	public void mPlaySound(int aID)
	{
		mPlaySound(aID, 1.0f);
	}

	public void mPlaySound(int aID, float aVolume)
	{
		AudioClip lClip = mGetClip(pSounds, aID);

		if (pSoundEnabled == false || lClip == null)
			return;

		pSoundSource.PlayOneShot(lClip, aVolume);
	}

	// aVolumePercent is 0..100; with aUseThreshold the same sound does not start again within aThreshold seconds.
	// aLoop and aDelay: every caller passes false and 0 (a one-shot at once).
	public void mPlaySound(int aID, bool aLoop, float aDelay, float aVolumePercent, bool aUseThreshold, float aThreshold)
	{
		if (aUseThreshold == true)
		{
			float lTime;

			// Example: with threshold 0.1, a last play at 5.00 and a call at 5.05, 0.05 is below
			// 0.1, so nothing plays and the stored time stays 5.00.
			if (pSoundTime.TryGetValue(aID, out lTime) && Time.time - lTime < aThreshold)
				return;

			// The time is stamped before the enable and clip checks, so a muted or missing sound
			// still starts the window.
			pSoundTime[aID] = Time.time;
		}

		// A volume of 75 percent becomes 0.75.
		mPlaySound(aID, aVolumePercent / 100.0f);
	}
	//--


	//--
	// aDelay: every caller passes 0.
	public void mPlayMusic(int aID, bool aLoop, float aDelay)
	{
		AudioClip lClip = mGetClip(pMusics, aID);

		if (pMusicEnabled == false || lClip == null)
			return;

		// Asking for the music that is already playing does nothing, so it does not restart from
		// the beginning.
		if (pMusicSource.clip == lClip && pMusicSource.isPlaying)
			return;

		pMusicSource.clip = lClip;
		pMusicSource.loop = aLoop;
		pMusicSource.Play();
	}

	public void mStopMusic()
	{
		pMusicSource.Stop();
	}

	public void mStopSound()
	{
		pSoundSource.Stop();
	}
	//--


	//--
	public void mPause(bool aPause)
	{
		if (aPause == true)
		{
			pSoundSource.Pause();
			pMusicSource.Pause();
		}
		else
		{
			pSoundSource.UnPause();
			pMusicSource.UnPause();
		}
	}

	public void mReset()
	{
		pSoundSource.Stop();
		pMusicSource.Stop();
		// Clearing the stored times lets every sound play at once after a reset.
		pSoundTime.Clear();
	}
	//--


	//--
	public bool mGetSoundCapabilities()
	{
		return pSoundEnabled;
	}

	public void mSetSoundCapabilities(bool aEnabled)
	{
		pSoundEnabled = aEnabled;
	}

	public bool mGetMusicCapabilities()
	{
		return pMusicEnabled;
	}

	public void mSetMusicCapabilities(bool aEnabled)
	{
		pMusicEnabled = aEnabled;
	}
	//--


	//--
	void Awake()
	{
		pSoundSource = gameObject.AddComponent<AudioSource>();
		pMusicSource = gameObject.AddComponent<AudioSource>();
	}
	//--
}

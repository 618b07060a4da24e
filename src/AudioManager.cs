using UnityEngine;

/// <summary>
/// Plays a clip per effect while sound is on; the sound and music switches are stored in PlayerPrefs.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
	public enum SoundEfectCard
	{
		BUTTON_CLICK,
		VONGQUAY,
		COIN_DROP,
		NUOIGA_ROW,
		BAI_CHIA,
		BAI_BAY,
		DANH_BAI
	}

	/// <summary>
	/// One clip per SoundEfectCard, in its order.
	/// </summary>
	public AudioClip[] clips;
	public AudioSource sound;
	public AudioSource music;

	bool isSound;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		isSound = PlayerPrefs.GetFloat("sound", 1) > 0;
		music.mute = PlayerPrefs.GetFloat("music", 1) <= 0;
	}

	public void PlaySound(SoundEfectCard type, bool loop = false)
	{
		if (isSound)
		{
			sound.clip = clips[(int)type];
			sound.loop = loop;
			sound.Play();
		}
	}

	public void StopSound()
	{
		sound.Stop();
	}

	public void OnOffSound(bool on)
	{
		isSound = on;
		PlayerPrefs.SetFloat("sound", on ? 1 : 0);
		if (!on)
		{
			StopSound();
		}
	}

	public void OnOffMusic(bool on)
	{
		music.mute = !on;
		PlayerPrefs.SetFloat("music", on ? 1 : 0);
	}
}

using UnityEngine;

public class MusicBackground : MonoBehaviour
{
	public static MusicBackground Instance;
	public AudioSource music;
	public AudioSource sound;
	// Index 3 is the button click, 4 the point.
	public AudioClip[] sounds;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		// Sound 0, or no key yet, means muted, as GameUIController shows it.
		music.mute = sound.mute = PlayerPrefs.GetInt(Constants.SOUND) == 0;
	}

	public void PlayMusic()
	{
		music.loop = true;
		music.Play();
	}

	public void StopMusic()
	{
		music.Stop();
	}

	public void PlaySound(int index)
	{
		sound.clip = sounds[index];
		sound.Play();
	}
}

/*
 * Keeps the first instance and starts a random clip from clipMusic on sourceMusic. Each source is
 * then enabled only if its PlayerPrefs switch, SoundNormal or SoundTrack, is 1, which is the
 * default. PlaySingle swaps in and plays one clip on sourceSingle.
 */
using UnityEngine;

public class SoundSceneBegin : MonoBehaviour {

	[SerializeField] AudioClip[] clipMusic;
	[SerializeField] AudioSource sourceSingle;
	[SerializeField] AudioSource sourceMusic;
	public static SoundSceneBegin instan;

	void Start()
	{
		if (instan == null) {
			instan = this;
		}
		SoundTrack (clipMusic);
		ControlSoundNormal ();
		ControlSoundTrack ();
	}

	void ControlSoundNormal()
	{
		if (PlayerPrefs.GetInt ("SoundNormal", 1) == 1) {
			sourceSingle.enabled = true;
		} else {
			sourceSingle.enabled = false;
		}
	}
	void ControlSoundTrack()
	{
		if (PlayerPrefs.GetInt ("SoundTrack", 1) == 1) {
			sourceMusic.enabled = true;
		} else {
			sourceMusic.enabled = false;
		}
	}
		

	public void PlaySingle(AudioClip clip)
	{
		sourceSingle.clip = clip;
		sourceSingle.Play ();
	}

	void SoundTrack(AudioClip[] clip)
	{
		int index = Random.Range (0, clip.Length);
		sourceMusic.clip = clip[index];
		sourceMusic.Play ();
	}
}

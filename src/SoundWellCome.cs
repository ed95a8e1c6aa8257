/*
 * Plays the open or close clip on SoundSceneBegin.instan's single-clip source, so that instance
 * must already be set.
 */
using UnityEngine;

public class SoundWellCome : MonoBehaviour {

	[SerializeField] AudioClip clipCloseWellCome;
	[SerializeField] AudioClip clipOpenWellCome;

	void SoundCloseWellCome()
	{
		CallSound (clipCloseWellCome);
	}
	void SoundOpenWellCome()
	{
		CallSound (clipOpenWellCome);
	}

	void CallSound(AudioClip clip)
	{
		SoundSceneBegin.instan.PlaySingle (clip);
	}
}

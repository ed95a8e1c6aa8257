/*
 * Parameterless hooks mark a map as selected, show or hide the Pobup panel and load SceneLoading
 * or Menu depending on GameData.isSetSelectLevelMap, which OnPopUp clears. Any exception from
 * Pobup, such as a missing instance, is ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class SetAnimationNextScene : MonoBehaviour {

	public static SetAnimationNextScene instan;

	void Start(){
		if (instan == null) {
			instan = this;
		}
	}

	[SerializeField] Transform posGooglePlus;



	[HideInInspector]
	public bool isSelectMap;
	void FinishAnimationSelectMap()
	{
		isSelectMap = true;
		try {
			Pobup.instan.DisplayPobupMission ();
		} catch {

		}
	}

	void OffPopup(){
		try {
			Pobup.instan.OffPobopUp ();
		} catch {
		}

	}

	void OnPopUp()
	{
		GameData.isSetSelectLevelMap = false;
		try {
			Pobup.instan.OnPobopUp ();
		} catch {
		}
	}

	void WhenCloseLoadScenePlay()
	{
		if (!GameData.isSetSelectLevelMap) {
			SceneManager.LoadScene ("SceneLoading");
		} else {
			SceneManager.LoadScene ("Menu");
		}
	}
}

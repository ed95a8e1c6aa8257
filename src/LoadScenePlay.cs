using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Goes straight to "GamePlay" as soon as this object starts.
/// </summary>
public class LoadScenePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SceneManager.LoadScene("GamePlay");
	}
	
}

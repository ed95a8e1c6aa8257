/*
 * Shows a mission or result line on a panel kept by a persistent single instance. Progress keys in
 * PlayerPrefs are split by GameData.levelGcoin, and level 1 uses the names without a suffix.
 * SetAddMap records a finished map and, through CheckStar, either unlocks the next map or stores
 * in starMission how many stars are still missing. On the Menu scene, DisplayPobupMission reads
 * that code to pick a text and colour and to set GameState's map target. The first call in a
 * process takes a separate start path instead. An internet notice fades out on its own text and
 * background.
 */
using Assets.SimpleAndroidNotifications;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pobup : MonoBehaviour {

	public static Pobup instan;

	void Awake()
	{
		if (instan == null) {
			instan = this;
		} else {
			Destroy (gameObject);
		}
		// Only the first copy becomes instan and survives scene loads; a later copy is destroyed.
		DontDestroyOnLoad (gameObject);
	}


	/// <summary>
	/// With more than one map unlocked, a met star quota either congratulates (when the top map is
	/// already won) or asks to win the top map, and an unmet quota asks for stars. With only map 1,
	/// the panel is hidden.
	/// </summary>
	void DisplayPobupStartGame()
	{
		if (GameState.GetMapMax () > 1) {
			OnPobopUp ();
			if (numberStarNeed () <= 0) {
				if (GetMapWined () == GameState.GetMapMax ()) {
					SetColorText (lis_ColorWin [Random.Range (0, lis_ColorWin.Count)]);
					textMission.text = "Congratulations you have unlocked map " + GameState.GetMapMax ();
					GameState.SetMapTarget (GameState.GetMapMax ());
				}
				else{
					MissionWinMapMax ();
				}
			}
			else{
				MissionStar ();
			}
		} else {
			OffPobopUp ();
		}
	}

	void MissionWinMapMax()
	{
		isFlick = true;
		SetColorText (color_Mission);
		textMission.text = "You need to win map " + GameState.GetMapMax () + " to unlock map " + (GameState.GetMapMax()+1);
		GameState.SetMapTarget (GameState.GetMapMax ());

	}

	/// <summary>
	/// Targets the first map from 1 to mapMax with fewer than 5 stars, and the win-map text
	/// replaces it if that is the top map with 0 stars. If every map has 5 stars, the text and
	/// target are left unchanged.
	/// </summary>
	void MissionStar()
	{
		isFlick = true;
		SetColorText (color_Mission);
		for (int i = 1; i <= GameState.GetMapMax (); i++) {
			if (GameState.GetStar (i) < 5) {
				textMission.text = "You need to win 5 stars map " + i;
				GameState.SetMapTarget (i);
				if (i == GameState.GetMapMax () && GameState.GetStar (i) == 0) {
					MissionWinMapMax ();
				}
				return;
			}
		}
	}

	
	/// <summary>
	/// Runs only when the last mission set isFlick; stopping the previous run keeps two blinks from
	/// overlapping.
	/// </summary>
	public void FlickerTextMission()
	{
		if (isFlick) {
			if (cor_FlickTex != null) {
				StopCoroutine (cor_FlickTex);
			}
			cor_FlickTex = StartCoroutine (FlickTextMission ());
		}
	}
	System.Collections.IEnumerator FlickTextMission ()
	{
		// Three off-on cycles of 0.05 s each, about 0.3 s in total, ending visible.
		for (int i = 0; i < 3; i++) {
			textMission.gameObject.SetActive (true);
			yield return new WaitForSeconds (0.05f);
			textMission.gameObject.SetActive (false);
			yield return new WaitForSeconds (0.05f);
		}
		textMission.gameObject.SetActive (true);
	}

	public void OffPobopUp(){
		objBackGroundText.SetActive (false);
		textMission.gameObject.SetActive (false);
	}

	public void OnPobopUp(){
		objBackGroundText.SetActive (true);
		textMission.gameObject.SetActive (true);
		// With at most map 1 unlocked, the tutorial hint replaces any other text.
		if (GameState.GetMapMax () <= 1) {
			SetColorText (color_Mission);
			textMission.text =  "Please select map 1 for play tutorial.";
			return;
		}
	}
	/// <summary>
	/// The stored value is a code: youWin, youLose, mapNotMax, or a positive count of stars still
	/// needed.
	/// </summary>
	public void SetStarMission(int numberStar){
		if (GameData.levelGcoin == 1) {
			PlayerPrefs.SetInt ("starMission", numberStar);
		} else {
			PlayerPrefs.SetInt ("starMission_" + GameData.levelGcoin, numberStar);
		}
	}
	public int GetStarMission(){
		if (GameData.levelGcoin == 1) {
			// The default -10 matches none of the codes, so DisplayPobupMission then only shows
			// the panel.
			return PlayerPrefs.GetInt ("starMission", -10);
		} else {
			return PlayerPrefs.GetInt ("starMission_" + GameData.levelGcoin, -10);
		}
	}

	[SerializeField] Text textMission;
	[SerializeField] Text textInternet;
	[SerializeField] GameObject obj_BackGroundTextInternet;
	[SerializeField] GameObject objBackGroundText;
	[SerializeField] Color color_Mission;

	void SetColorText(Color color){
		objBackGroundText.GetComponent<SpriteRenderer> ().color = color;
		textMission.color = color;
	}

	public void SetMapWined(int m)
	{
		if (GameData.levelGcoin == 1) {
			PlayerPrefs.SetInt ("Wined", m);
		} else {
			PlayerPrefs.SetInt ("Wined_" + GameData.levelGcoin, m);
		}
	}
	int GetMapWined()
	{
		if (GameData.levelGcoin == 1) {
			return PlayerPrefs.GetInt ("Wined", 0);
		} else {
			return PlayerPrefs.GetInt ("Wined_" + GameData.levelGcoin, 0);
		}
	}
	public void DisplayPobupInternet(){
		// Switching the object off then on restarts it, and alpha returns to 1 before the fade
		// restarts.
		textInternet.gameObject.SetActive (false);
		textInternet.gameObject.SetActive (true);
		Color coTex = textInternet.color;
		textInternet.color = new Color (coTex.r, coTex.g, coTex.b, 1);
		textInternet.text = "You need to connect internet.";
		obj_BackGroundTextInternet.GetComponent<Image> ().color = new Color (0, 0, 0, 1);
		obj_BackGroundTextInternet.SetActive (true);
		if (coTInter != null) {
			StopCoroutine (coTInter);
		}
		coTInter = StartCoroutine (offTextInternetAuto ());
	}
	Coroutine coTInter;
	System.Collections.IEnumerator offTextInternetAuto()
	{
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (2.468f));
		// Subtracts 0.02 alpha per frame, about 50 frames from 1. A negative alpha is clamped to 0
		// so the loop ends, and then both objects are hidden.
		while (textInternet.color.a > 0) {
			textInternet.color -= new Color (0, 0, 0, 0.02f);
			obj_BackGroundTextInternet.GetComponent<Image> ().color -= new Color (0, 0, 0, 0.02f);

			if (textInternet.color.a < 0) {
				Color coTexInter = textInternet.color;
				textInternet.color = new Color (coTexInter.r, coTexInter.g, coTexInter.b, 0.0f);
				obj_BackGroundTextInternet.GetComponent<Image> ().color = new Color (0, 0, 0, 0);
			}
			yield return null;
		}
		textInternet.gameObject.SetActive (false);
		obj_BackGroundTextInternet.SetActive (false);
	}


	public void DisplayPobupMission()
	{
		// Only the mission helpers set isFlick, so after a plain result message FlickerTextMission
		// does nothing.
		isFlick = false;
		if (isStartGame) {
			DisplayPobupStartGame ();
			isStartGame = false;
		} else {
			if (SceneManager.GetActiveScene().name == "Menu") {
				OnPobopUp ();
				if (GetStarMission () > youWin) {
					MissionStar ();
				} else if (GetStarMission () == youWin) {
					SetColorText (lis_ColorWin[Random.Range(0, lis_ColorWin.Count)]);
					// Integer Random.Range excludes its upper bound, so 1 to 11 hits each case;
					// the 1 to 19 range below gives 1 to 18 the same way.
					switch (Random.Range (1, 12)) {
					case 1:
						textMission.text = "Perfect! Welcome to the next map.";
						break;
					case 2:
						textMission.text = "Great! You have passed this map " + (GameState.GetMapMax()-1);
						break;
					case 3:
						textMission.text = "You have completed the task very well.";
						break;
					case 4:
						textMission.text = "Congratulations! you have complete the task at map " + (GameState.GetMapMax()-1);
						break;
					case 5:
						textMission.text = "Excellent! Welcome to the map " + GameState.GetMapMax();
						break;
					case 6:
						textMission.text = "To achieve 5 stars at next map to be a big challenge.";
						break;
					case 7:
						textMission.text = "The real difficulties is waiting for you ahead.";
						break;
					case 8:
						textMission.text = "You've got a very good strategy.";
						break;
					case 9:
						textMission.text = "Congratulations! you have unlocked map " + GameState.GetMapMax ();
						break;
					case 10:
						textMission.text = "Wonderful! You have passed map " + (GameState.GetMapMax()-1);
						break;
					case 11:
						textMission.text = "Fantastic! You have completed the task.";
						break;
					}
					GameState.SetMapTarget (GameState.GetMapMax ());
				} else if (GetStarMission () == youLose) {
					SetColorText (lis_ColorFail[Random.Range(0, lis_ColorFail.Count)]);
					switch (Random.Range (1, 19)) {
					case 1:
						textMission.text = "Upgrate the field guns as soon as possible.";
						break;
					case 2:
						textMission.text = "Please use all the field guns.";
						break;
					case 3:
						textMission.text = "Use “hellfire” reasonably.";
						break;
					case 4:
						textMission.text = "Have a better strategy!";
						break;
					case 5:
						textMission.text = "Please observe the terrain carefully before playing.";
						break;
					case 6:
						textMission.text = "Note: Upgrate the field guns.";
						break;
					case 7:
						textMission.text = "Put the field guns into the most favorable position.";
						break;
					case 8:
						textMission.text = "Do not give up!";
						break;
					case 9:
						textMission.text = "“Get money” to get more the field guns.";
						break;
					case 10:
						textMission.text = "“Get coin” to get more items.";
						break;
					case 11:
						textMission.text = "Select “Target type” to elevate tatics.";
						break;
					case 12:
						textMission.text = "Focus on the feature of the field guns.";
						break;
					case 13:
						textMission.text = "Please use items.";
						break;
					case 14:
						textMission.text = "Try to change strategy.";
						break;
					case 15:
						textMission.text = "Do not forget time bombs in emergency situation.";
						break;
					case 16:
						textMission.text = "Do not forget helicopter in emergency situation.";
						break;
					case 17:
						textMission.text = "To win is not easy.";
						break;
					case 18:
						textMission.text = "Requires a better strategy to win.";
						break;
					}
				} else if (GetStarMission () == mapNotMax) {
					SetColorText (color_Mission);
					// After playing a map other than the top one, the mission is recomputed from
					// the current stars.
					if (numberStarNeed () <= 0) {
						MissionWinMapMax ();
					} else {
						MissionStar ();
					}
				}
			} else {
				OffPobopUp ();
			}
		}
	}

	/// <summary>
	/// Winning the top map marks it won, and the reread then matches, so CheckStar runs. For
	/// another map, CheckStar runs only if the top map was already won; otherwise mapNotMax is
	/// stored.
	/// </summary>
	public void SetAddMap(int mapIndex)
	{
		if (mapIndex == GameState.GetMapMax ()) {
			SetMapWined (mapIndex);
			if (GetMapWined () == GameState.GetMapMax ()) {
				CheckStar ();
			}
		} else {
			if (GetMapWined () == GameState.GetMapMax ()) {
				CheckStar ();
			} else {
				SetStarMission (mapNotMax);
			}
		}
	}
	void CheckStar()
	{
		// When the quota is met, the next map unlocks, the score goes to
		// AdMobClass.instan.RankSubmit and youWin is stored; otherwise the positive shortfall is
		// stored.
		if (numberStarNeed () <= 0) {

			GameState.SetMapMax (GameState.GetMapMax () + 1);
			SubmitScore ();
			SetStarMission (youWin);

		} else {
			SetStarMission (numberStarNeed ());
		}
	}

	int numberStarNeed()
	{
		// With mapMax 3 and 5, 1 and 0 stars, the result is 6 − 6 = 0, so the quota is met. With
		// mapMax 1 the quota is 0, so it is always met.
		int starMax = 0;
		int mapMax = GameState.GetMapMax () ;
		for (int i = 0; i < mapMax; i++) {
			starMax += GameState.GetStar (i+1);
		}
		return missionStar [mapMax - 1] - starMax;
	}

	/// <summary>
	/// Cumulative star totals, indexed by top map minus one.
	/// </summary>
	readonly int[] missionStar = { 
		0, 4, 6, 8, 12, 14, 16, 18, 20, 24, 26, 28, 30,
		35, 40, 45, 50, 80, 85, 90, 95, 100, 105, 110, 115,
		120, 125, 130, 135, 140, 155, 160, 165, 170, 175,
		180, 185, 190, 195, 200, 205, 210, 215, 220, 225, 230,
		235, 240, 245, 250, 255, 260, 265, 270, 275, 280, 285,
		290, 295, 300
	};

	public static readonly int youWin = 0;
	public static readonly int youLose = -1;
	public static readonly int mapNotMax = -2;

	[SerializeField] List<Color> lis_ColorWin = new List<Color>();
	[SerializeField] List<Color> lis_ColorFail = new List<Color>();

	/// <summary>
	/// Being static, it lets only the first DisplayPobupMission call in a process take the start
	/// path, even across instances.
	/// </summary>
	private static bool isStartGame = true;
	bool isFlick;
	Coroutine cor_FlickTex;

	void SubmitScore()
	{
		AdMobClass.instan.RankSubmit ();
	}
}

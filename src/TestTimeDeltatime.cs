/*
 * Samples Time.deltaTime on frames where count runs from 0 to maxTime, which gives maxTime+1
 * samples. It saves the most frequent value under "DentaTimeStable" and passes it to
 * EnemyMoveController.instan.SetSpeedEnemy. A stored nonzero value makes Start destroy the object,
 * so no sampling is done. After reporting, the next Update destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestTimeDeltatime : MonoBehaviour {

	[SerializeField]
	int maxTime;
	int count;

	List<float> lisTimeD = new List<float> ();
	List<float> lisTimeCheck = new List<float> ();

	void Start () {

		float tempStable = PlayerPrefs.GetFloat ("DentaTimeStable", -1);

		if (tempStable != -1 && tempStable != 0) {
			count = maxTime + 10;
			Destroy (gameObject);
		}
	}

	// Update is called once per frame
	void Update () {

		if (count > maxTime) {		
			Destroy (gameObject);
			return;
		}

		float temp = Time.deltaTime;
		// Rounding to milliseconds, e.g. 0.01666 to 0.017, lets near-equal frame times count as
		// the same value.
		temp = Mathf.Round (temp * 1000) / 1000;

		lisTimeD.Add (temp);

		if (!lisTimeCheck.Contains (temp)) {
			lisTimeCheck.Add (temp);
		}

		if (count == maxTime) {
			DisPlayParameter ();
		}
		count++;
	}

	void DisPlayParameter ()
	{
		int tempMax = 1;
		float playerPre = lisTimeCheck [0];
		for (int i = 0; i < lisTimeCheck.Count; i++) {			
			int temp = NumberType (lisTimeCheck [i], lisTimeD);

			// Strict comparison means that on a tie, the value seen first keeps the win.
			if (tempMax < temp) {
				tempMax = temp;
				playerPre = lisTimeCheck [i];
			}
		}

		PlayerPrefs.SetFloat ("DentaTimeStable", playerPre);

		EnemyMoveController.instan.SetSpeedEnemy (playerPre);
	}

	int NumberType (float a, List<float> lisFloat)
	{
		int numberType = 0;
		foreach (float temp in lisFloat) {
			if (a.Equals (temp)) {
				numberType++;
			}
		}
		return numberType;
	}
}

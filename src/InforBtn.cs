/*
 * Any left click hides objInforText if it is showing; otherwise a main-camera raycast through the
 * pointer shows it only when this object's collider is hit.
 */
using UnityEngine;

public class InforBtn : MonoBehaviour {

	[SerializeField] GameObject objInforText;
	RaycastHit hit;
	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			if (objInforText.activeInHierarchy) {
				objInforText.SetActive (false);
			} else {
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider.gameObject == gameObject) {
						objInforText.SetActive (true);
					}
				}
			}
		}
	}
}

/*
 * Spawns moving direction markers along the roads held by RoundController.instan. Only the
 * original object, which is not flagged isCreatNewed, spawns copies. Each copy is flagged, given
 * an obj_RoadDirection child and started along a road's point list from MoveByList, which loops
 * forever. Play resumes from the same point after a pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoadDirection : MonoBehaviour
{
    [SerializeField] private GameObject obj_RoadDirection;
    [HideInInspector]
    public bool isCreatNewed;

    // Start is called before the first frame update
    void Start() {

        if (!isCreatNewed)
        {
            StartCoroutine(CreatRoad());
        }

    }

    #region creat road
    IEnumerator CreatRoad() {
        // The road list is read only after this short delay.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < RoundController.instan.roadParent_Lis.Count; i++) {

            // Makes numberRowInOneRoad (3) markers per road, released one second apart so they are
            // spaced along the path.
            for (int j = 0; j < numberRowInOneRoad; j++) {
                GameObject obj_roadDirection = Instantiate(this.gameObject, this.gameObject.transform.position, Quaternion.identity);
                obj_roadDirection.transform.SetParent(this.transform.parent);

                GameObject objR = Instantiate(obj_RoadDirection, obj_roadDirection.transform.position, Quaternion.identity);
                objR.transform.SetParent(obj_roadDirection.transform);
                
                // Without this flag, each copy's own Start would spawn markers again.
                obj_roadDirection.GetComponent<RoadDirection>().isCreatNewed = true;
                obj_roadDirection.GetComponent<RoadDirection>().Move(i);
                yield return new WaitForSeconds(1);
            }

        }
    }
    #endregion

    #region Move
    float speedRotation = 8;
    int speedMove = 6;
    int numberRowInOneRoad = 3;
    public void Move(int roadIndex) {
        int roadPerNumber = RoundController.instan.numberRoadRandom + 1;
        // Roads are spaced numberRoadRandom + 1 entries apart in RoundController. With
        // numberRoadRandom 2, road 1 starts at index 3.
        int indexStart = roadPerNumber * roadIndex;
        StartCoroutine(MoveByList(RoundController.instan.GetPointOnRoad(indexStart), RoundController.instan.GetRotateZ(indexStart)));
    }
    #endregion
    IEnumerator MoveByList(List<Vector3> pos_Lis, List<float> rotateZ_lis) {
        for (int i = 0; i < pos_Lis.Count;) {
            // Runs only at normal time scale or faster. Any slower scale leaves the marker where
            // it is.
            if (Time.timeScale >= 1) {
                try {

                    this.transform.position = pos_Lis[i];
                    this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(0, 0, -90 + rotateZ_lis[i]), Time.deltaTime * speedRotation);

                    // Within the last 12 points the marker hides its child and wraps to 0, and the
                    // increment below makes that 6.
                    if (i >= pos_Lis.Count - speedMove * 2)
                    {
                        this.transform.GetChild(0).gameObject.SetActive(false);
                        i = 0;
                    }
                    else if(i > 200 && i < 250)
                    {
                        this.transform.GetChild(0).gameObject.SetActive(true);
                    }

                } catch {

                }
                // Waits in scaled time, so this effectively waits one frame at normal speed.
                yield return new WaitForSeconds(0.001f);
            }
            else {
                // Subtracts 12 so the +12 below nets to zero and the marker holds its index. At
                // timeScale 0, the scaled wait here does not finish until time resumes.
                i = Time.timeScale >= 1 ? i - speedMove : i - speedMove * 2;
                yield return new WaitForSeconds(0.001f);
            }       
            i = Time.timeScale >= 1 ? i + speedMove : i + speedMove * 2;
        }
    }

}

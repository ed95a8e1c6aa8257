/*
 * Opens the information board on a click, always on the firecracker tab showing
 * GameData.indexChooseFC. At start it sends the board off screen.
 */
using UnityEngine;

public class Btn_ShowBoardInformation : MonoBehaviour
{
    public static Btn_ShowBoardInformation instan;
    [SerializeField]
    private GameObject objInformation;
    [SerializeField]
    private GameObject objBoardEnemy;
    [SerializeField]
    private GameObject objBoardFC;

    private BoardInformation bInforScript;

    private void Start()
    {
        if (instan == null)
        {
            instan = this;
        }
        bInforScript = objInformation.GetComponent<BoardInformation>();
        // Sliding off deactivates the board when the slide ends, so the board starts hidden.
        bInforScript.OnOffBoardInfor(false);
    }

    private void OnMouseDown()
    {
        if (!objInformation.activeInHierarchy)
        {
            // Clicks do nothing on map index 1 or while the board is already open.
            if(GameController.instan.mapIndex == 1)
            {
                return;
            }
            ShowBoardInformation();
        }
    }

    public void ShowBoardInformation()
    {
        objBoardEnemy.SetActive(false);
        objBoardFC.SetActive(true);
        // The board is activated before OnOffBoardInfor because a coroutine cannot start on an
        // inactive object.
        objInformation.SetActive(true);
        bInforScript.OnOffBoardInfor(true);
        bInforScript.ShowInforTextFireCracker(GameData.GetNameFC(GameData.indexChooseFC), GameData.indexChooseFC);
    }
}

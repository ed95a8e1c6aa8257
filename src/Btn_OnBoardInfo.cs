/*
 * Handles the board's tab and close buttons. OffBoard slides the board away. The two tab kinds
 * show one sub-board and fill it: the enemy tab with enemy 1, and the firecracker tab with the
 * last chosen firecracker.
 */
using UnityEngine;

public class Btn_OnBoardInfo : MonoBehaviour, InFormationInterface
{
    [SerializeField]
    private TypeBtnOnBoard typeBtn;
    [SerializeField]
    private GameObject objBoardEnemy;
    [SerializeField]
    private GameObject objBoardFC;

    enum TypeBtnOnBoard
    {
        InfoEnemy,
        InfoFC,
        OffBoard
    }

    public void DisplayInfomation()
    {
        if (typeBtn == TypeBtnOnBoard.OffBoard)
        {
            BoardInformation.instan.OnOffBoardInfor(false);
        }
        else if (typeBtn == TypeBtnOnBoard.InfoEnemy)
        {
            OnObj(objBoardEnemy);
            BoardInformation.instan.ShowInforTextEnemy(GameData.GetInformationEnemy(1));
            // ShowInforTextEnemy does not move the marker, so it is parented and placed on the
            // first enemy button here.
            BoardInformation.instan.objChooseEnemy.transform.SetParent(BoardInformation.instan.obj_BtnChooseEnemy1.transform);
            BoardInformation.instan.objChooseEnemy.transform.position = BoardInformation.instan.obj_BtnChooseEnemy1.transform.position;
        }
        else if (typeBtn == TypeBtnOnBoard.InfoFC)
        {
            OnObj(objBoardFC);
            // The firecracker path moves the marker itself through SetSpriteRendererUplevel.
            BoardInformation.instan.ShowInforTextFireCracker(GameData.GetNameFC(GameData.indexChooseFC), GameData.indexChooseFC);
        }
    }

    private void OnObj(GameObject obj)
    {
        // Both sub-boards are hidden first, so only the given one ends up visible.
        objBoardEnemy.SetActive(false);
        objBoardFC.SetActive(false);
        obj.SetActive(true);
    }
}

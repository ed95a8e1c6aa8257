/*
 * Handles a tap on one enemy or firecracker entry: it moves the board's selection marker onto this
 * button, asks BoardInformation to show the entry by its 1-based index, then whitens this button's
 * own label on child 1.
 */
using UnityEngine;
using TMPro;

public class Btn_InForEnemyFirecracker : MonoBehaviour, InFormationInterface
{
    [SerializeField]
    private TypeInfor typeInfor;
    [SerializeField]
    private int index;

    enum TypeInfor
    {
        Enemy,
        FireCracker
    }

    public void DisplayInfomation()
    {
        BoardInformation.instan.objChooseEnemy.transform.position = transform.position;
        BoardInformation.instan.objChooseEnemy.transform.SetParent(this.gameObject.transform);
        GameData.tex_ObjChoosedInfor = transform.GetChild(1).GetComponent<TextMeshPro>();
        if (typeInfor == TypeInfor.Enemy)
        {
            BoardInformation.instan.ShowInforTextEnemy(GameData.GetInformationEnemy(index));
            transform.GetChild(1).GetComponent<TextMeshPro>().color = BoardInformation.instan.tex_EFC.colorWhite;
        }
        else
        {
            // Storing the index lets the upgrade button and a reopened board reuse this
            // firecracker.
            GameData.indexChooseFC = index;
            BoardInformation.instan.ShowInforTextFireCracker(GameData.GetNameFC(index), index);
            // The show call picks its own highlighted label from the board's lists, so this label
            // is whitened again afterwards.
            transform.GetChild(1).GetComponent<TextMeshPro>().color = BoardInformation.instan.tex_EFC.colorWhite;
        }
    }
}

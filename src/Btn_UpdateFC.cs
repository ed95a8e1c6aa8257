/*
 * Upgrades the selected firecracker when tapped. If coins cover the price and the level index is
 * under 4, it pays, raises the level, refreshes the board and asks each child of the firecracker
 * parent to update its information. With too few coins it opens the coin shop instead. Both paths
 * flash this button's sprite for 0.1 real seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Btn_UpdateFC : MonoBehaviour, InFormationInterface
{
    [SerializeField]
    private List<TextMeshPro> lis_TMPFC = new List<TextMeshPro>();

    public void DisplayInfomation()
    {
        int indexFC = GameData.indexChooseFC;
        int gPrice = BoardInformation.instan.GetPriceFC(indexFC);
        if (SaveItem.GetCoin() >= gPrice)
        {
            if (GameData.GetLevelIndex(indexFC) < 4)
            {
                SaveItem.AddCoin(-gPrice);
                GameController.instan.DisplayTextGcoin(-10);
                GameData.AddLevelFC(indexFC);
                // The level is raised first, so the sprite, price and stats shown here use the new
                // level.
                BoardInformation.instan.SetSpriteRendererUplevel(indexFC);
                BoardInformation.instan.ShowInforTextFireCracker(GameData.GetNameFC(GameData.indexChooseFC), GameData.indexChooseFC);
                try
                {
                    GameObject parentFC = ButtonGame.instan.GetParentFC();
                    // Every child is expected to carry an UpdateInforInterface; any exception here
                    // is caught and ignored, so the flash still starts.
                    for (int i = 0; i < parentFC.transform.childCount; i++)
                    {
                        parentFC.transform.GetChild(i).GetComponent<UpdateInforInterface>().InforUpdate();
                    }
                }
                catch (System.Exception)
                {

                }
                StartCoroutine(ClickedState());
            }
        }
        else
        {
            // At max level with too few coins, only the label recolor below happens.
            if (GameData.GetLevelIndex(indexFC) < 4)
            {
                StartCoroutine(ClickedState());
                ShopController.instan.OnOffShop(true);
                ShopController.instan.OnBuyGcoin();
            }
        }
        if (GameData.tex_ObjChoosedInfor != null)
        {
            GameData.tex_ObjChoosedInfor.color = Color.white;
        }
    }

    private IEnumerator ClickedState()
    {
        // This runs at once when StartCoroutine is called, before the recolor at the end of
        // DisplayInfomation, so this label is the one that gets whitened.
        GameData.tex_ObjChoosedInfor = lis_TMPFC[GameData.indexChooseFC - 1];

        SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer>();
        sr.enabled = true;
        // Real-time wait, so the flash ends even while the game is paused.
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.1f));
        sr.enabled = false;
    }
}

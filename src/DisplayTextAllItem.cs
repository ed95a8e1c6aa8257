/*
 * Fills item count labels from saved counts, at Start and on each DisplayTextItem call; the first
 * instance is kept in the static instan.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisplayTextAllItem : MonoBehaviour
{
    public static DisplayTextAllItem instan;
    [SerializeField]
    private List<TextMesh> lis_TexItem = new List<TextMesh>();

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
    }

    void Start()
    {
        DisplayTextItem();
    }

    /// <summary>
    /// Text i shows the count of item i + 1.
    /// </summary>
    public void DisplayTextItem()
    {
        for (int i = 0; i < lis_TexItem.Count; i++)
        {
            // Index 0 is item1, so six labels cover the six NameItem values.
            lis_TexItem[i].text = string.Empty + SaveItem.GetNumberItem((NameItem)i);
        }
    }
}

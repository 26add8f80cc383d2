using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Brings newly opened navigation buttons into the bottom bar: shows them and lays the open
/// buttons (already open plus new, in index order) out in the bar's slots.
/// </summary>
public class BtnAni
{
    private const int Spacing = 90;

    public void ShowInsertBtnAni(List<int> newOpenList, List<int> openList, List<UIButton> btnList)
    {
        List<int> all = new List<int>(openList);
        all.AddRange(newOpenList);
        all.Sort();
        for (int i = 0; i < all.Count; i++)
        {
            UIButton btn = btnList[all[i]];
            if (btn == null)
            {
                continue;
            }
            NGUITools.SetActive(btn.gameObject, true);
            btn.gameObject.transform.localPosition = new Vector3((4 - i) * Spacing + 14, -270f, 0f);
        }
    }
}

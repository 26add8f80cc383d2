/*
 * The view of ErrorCodeWnd. Float tips are copies of textTipsPrefab under this object; a text
 * already on screen is not shown twice, and each tip removes its text when its fade-out ends.
 * Gained items fly to the bag from a copy of itemCoinCollectPrefab, which destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class ErrorCodeWndComponent : MonoBehaviour
{
    public GameObject textTipsPrefab;
    public GameObject itemCoinCollectPrefab;

    /// <summary>
    /// The newest tip still on screen.
    /// </summary>
    public GameObject tempTextTipsObj = null;

    private List<string> mPopTexts = new List<string>();

    public void ShowPopText(string text)
    {
        if (string.IsNullOrEmpty(text) || textTipsPrefab == null || mPopTexts.Contains(text))
        {
            return;
        }
        GameObject go = NGUITools.AddChild(gameObject, textTipsPrefab);
        if (go == null)
        {
            return;
        }
        NGUITools.SetActive(go, true);
        TextTipsComponent tips = go.GetComponent<TextTipsComponent>();
        if (tips != null)
        {
            mPopTexts.Add(text);
            tips.ShowContent(text, this);
        }
        tempTextTipsObj = go;
    }

    public void RemovePopText(string text)
    {
        mPopTexts.Remove(text);
    }

    public void ClearTipsText()
    {
        if (tempTextTipsObj != null)
        {
            Destroy(tempTextTipsObj);
            tempTextTipsObj = null;
        }
        mPopTexts.Clear();
    }

    public void ShowItemCoinCollect(ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
    {
        if (itemCoinCollectPrefab == null)
        {
            return;
        }
        GameObject go = NGUITools.AddChild(gameObject, itemCoinCollectPrefab);
        ItemCoinCollectComponent collect = go != null ? go.GetComponent<ItemCoinCollectComponent>() : null;
        if (collect != null)
        {
            collect.ShowAnim(itemCoinCollect);
        }
    }
}

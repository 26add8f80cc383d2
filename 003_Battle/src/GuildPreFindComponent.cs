/*
 * The "find a guild" tab of the guild pre-lobby (GuildPreWndComponent). ShowFindList lays out one
 * copy of the row template per guild a search found, named and labelled by guild id, under
 * listRoot; ShowProList redraws the recommended list (its answer carries no guild rows, so it
 * clears the list). hasShow tells the lobby a list was drawn once, so it need not ask again.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;

public class GuildPreFindComponent : MonoBehaviour
{
    public bool hasShow = false;
    public Transform listRoot;

    private List<GameObject> mRows = new List<GameObject>();

    public void ShowFindList(NGAckFindLeague msg, GameObject proItem)
    {
        ClearRows();
        if (msg == null || proItem == null)
        {
            return;
        }
        Transform root = listRoot != null ? listRoot : transform;
        for (int i = 0; i < msg.leagueList.Count; i++)
        {
            GameObject row = NGUITools.AddChild(root.gameObject, proItem);
            row.name = msg.leagueList[i].ToString();
            row.SetActive(true);
            UILabel label = row.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = msg.leagueList[i].ToString();
            }
            mRows.Add(row);
        }
        UIGrid grid = root.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    public void ShowProList(NGAckProLeagueList msg, GameObject proItem)
    {
        ClearRows();
    }

    private void ClearRows()
    {
        CommonDefine.ClearList(mRows);
    }
}

/*
 * The "find a guild" tab of the guild pre-lobby (GuildPreWndComponent). ShowFindList lays out one
 * copy of the row template per guild a search found, named and labelled by guild id, under
 * listRoot; ShowProList lays out one per recommended guild, each shown by the row's
 * GuildPreRankItemComponent (its apply button among them). hasShow tells the lobby a list was drawn
 * once, so it need not ask again.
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
        if (msg == null || proItem == null)
        {
            return;
        }
        Transform root = listRoot != null ? listRoot : transform;
        for (int i = 0; i < msg.leagueList.Count; i++)
        {
            GameObject row = NGUITools.AddChild(root.gameObject, proItem);
            row.name = msg.leagueList[i].id.ToString();
            row.SetActive(true);
            row.GetComponent<GuildPreRankItemComponent>().Show(msg.leagueList[i]);
            mRows.Add(row);
        }
        UIGrid grid = root.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    private void ClearRows()
    {
        CommonDefine.ClearList(mRows);
    }
}

/*
 * The "find a guild" tab of the guild pre-lobby (GuildPreWndComponent). Its find button searches
 * for the name or id typed in its input (GuildProxy.SendReqFindGuild). ShowFindList lays out one
 * copy of the row template per guild a search found, named by guild id under listRoot and shown
 * from the recommended list where it holds the guild (else labelled by its id); ShowProList lays out one per recommended guild, each shown by the row's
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
    public UIInput nameInput;
    public GameObject findBtn;

    private List<GameObject> mRows = new List<GameObject>();

    void Start()
    {
        UIEventListener.Get(findBtn).onClick = OnClickFind;
    }

    private void OnClickFind(GameObject go)
    {
        string name = nameInput.value.Trim();
        if (name.Length == 0)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(700038);
        (CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy).SendReqFindGuild(name);
    }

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
            NGAckProLeagueList pro = (CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy).proGuildList;
            NGTLeagueSummary found = pro == null ? null : pro.leagueList.Find(l => l.id == msg.leagueList[i]);
            if (found != null)
            {
                row.GetComponent<GuildPreRankItemComponent>().Show(found);
            }
            else
            {
                row.GetComponentInChildren<UILabel>().text = msg.leagueList[i].ToString();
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

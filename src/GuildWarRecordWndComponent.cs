/*
 * The view of GuildWarRecordWnd: asks LeagueFightProxy for the fight history when it starts and,
 * on each answer (Init), lists LeagueFightProxy.fightLogList with one GuildWarRecordItem per
 * entry. The two close buttons are wired by the window.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using UnityEngine;

public class GuildWarRecordWndComponent : MonoBehaviour
{
    public GameObject m_close;
    public GameObject m_close1;
    public UIGrid m_grid;
    public GameObject m_itemPrefab;

    private List<GameObject> mItems = new List<GameObject>();

    void Start()
    {
        LeagueFightProxy.SendReqFightHistory();
    }

    public void Init(bool ispersonal)
    {
        for (int i = 0; i < mItems.Count; i++)
        {
            Destroy(mItems[i]);
        }
        mItems.Clear();
        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (proxy == null || proxy.fightLogList == null || m_grid == null || m_itemPrefab == null)
        {
            return;
        }
        List<LeagueFightProxy.FightHistoryInfo> fightLogs = proxy.fightLogList;
        for (int i = 0; i < fightLogs.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_grid.gameObject, m_itemPrefab);
            go.SetActive(true);
            GuildWarRecordItem item = go.GetComponent<GuildWarRecordItem>();
            if (item != null)
            {
                item.InitItem(i, ispersonal, fightLogs[i]);
            }
            mItems.Add(go);
        }
        m_grid.Reposition();
    }
}

/*
 * View of PeakednessBattlelogWnd: the fights between two players in the peakedness arena. Init
 * asks PeakednessArenaProxy for the fight log of the pair; Refresh lists the fights the lobby
 * keeps under the pair's "atk_def" key (brawl and bloodbath logs, the player's own bloodbath fights
 * under that key with their group after it), each with both powers, whether the attacker won and a
 * replay button that asks for the fight's report (PeakednessArenaProxy.SendReqReport), which the
 * proxy plays in the battle scene.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using UnityEngine;

public class PeakednessBattleLogWndComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public UIGrid logGrid;
    public GameObject logItem;

    private int mAtk;
    private int mDef;
    private List<GameObject> mItems = new List<GameObject>();
    private Dictionary<GameObject, uint> mReports = new Dictionary<GameObject, uint>();

    public void Init(int atk, int def, int type)
    {
        mAtk = atk;
        mDef = def;
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        PeakednessArenaProxy.SendReqUserGroupLog((uint)atk, (uint)def, (byte)type);
    }

    public void Refresh()
    {
        for (int i = 0; i < mItems.Count; i++)
            Destroy(mItems[i]);
        mItems.Clear();
        mReports.Clear();
        if (logGrid == null || logItem == null)
            return;
        PeakednessArenaProxy proxy = Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
        PeakednessArenaProxy.PeakednessLobby lobby = proxy.PeakednessLobbyData;
        if (lobby == null)
            return;
        string key = string.Format("{0}_{1}", mAtk, mDef);
        if (lobby.GetMyRace1ReportDic.ContainsKey(key))
            AddLogs(lobby.GetMyRace1ReportDic[key].Values);
        if (lobby.GetReportDic.ContainsKey(key))
            AddLogs(lobby.GetReportDic[key].Values);
        foreach (KeyValuePair<string, List<PeakednessArenaProxy.PeakednessLobby.FightLog>> own in lobby.GetMyRace2ReportDic)
        {
            if (own.Key.StartsWith(key + "_"))
                AddLogs(own.Value);
        }
        logGrid.Reposition();
    }

    private void AddLogs(IEnumerable<PeakednessArenaProxy.PeakednessLobby.FightLog> logs)
    {
        foreach (PeakednessArenaProxy.PeakednessLobby.FightLog log in logs)
        {
            GameObject go = NGUITools.AddChild(logGrid.gameObject, logItem);
            go.SetActive(true);
            UILabel atk = PublicFunction.GetComponentByLocalPath<UILabel>(go, "AtkPower");
            UILabel def = PublicFunction.GetComponentByLocalPath<UILabel>(go, "DefPower");
            Transform win = PublicFunction.GetComponentByLocalPath<Transform>(go, "Win");
            if (atk != null) atk.text = log.GetAtkpower.ToString();
            if (def != null) def.text = log.GetDefpower.ToString();
            if (win != null) win.gameObject.SetActive(log.GetWin);
            Transform replay = PublicFunction.GetComponentByLocalPath<Transform>(go, "Replay");
            if (replay != null)
            {
                mReports[replay.gameObject] = log.GetID;
                UIEventListener.Get(replay.gameObject).onClick = OnClickReplay;
            }
            mItems.Add(go);
        }
    }

    private void OnClickReplay(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        PeakednessArenaProxy.SendReqReport(mReports[go]);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PeakednessBattlelogWnd.NAME);
    }
}

/*
 * View of PeakednessBetInfoWnd: the player's bets in the peakedness arena (who was bet on and at
 * which level). Init asks PeakednessArenaProxy for the bets; InitBetdData lists them, naming each
 * player from the lobby's rank players.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class PeakednessBetInfoComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public UIGrid betGrid;
    public GameObject betItem;

    /// <summary>
    /// Rows made by the last InitBetdData, destroyed before the next one draws.
    /// </summary>
    private List<GameObject> mItems = new List<GameObject>();

    public void Init()
    {
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        // The request goes out first, and the list is then drawn at once from whatever bets the
        // lobby already holds.
        PeakednessArenaProxy.SendReqBetInfo();
        InitBetdData();
    }

    public void InitBetdData()
    {
        // Old rows are removed first, so calling this again after new bet data replaces the list
        // rather than adding to it.
        for (int i = 0; i < mItems.Count; i++)
            Destroy(mItems[i]);
        mItems.Clear();
        if (betGrid == null || betItem == null)
            return;
        PeakednessArenaProxy proxy = Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
        PeakednessArenaProxy.PeakednessLobby lobby = proxy.PeakednessLobbyData;
        if (lobby == null)
            return;
        List<BetInfo> bets = lobby.GetBetInfoList;
        // One row per bet, in the lobby's order. An empty bet list leaves the grid empty.
        for (int i = 0; i < bets.Count; i++)
        {
            GameObject go = NGUITools.AddChild(betGrid.gameObject, betItem);
            go.SetActive(true);
            UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
            UILabel level = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Level");
            // A bet on a uid missing from the lobby's rank players shows the bare uid, e.g.
            // "10234", in place of a name.
            if (name != null)
                name.text = lobby.RaceRankPlayer.ContainsKey(bets[i].uid) ? lobby.RaceRankPlayer[bets[i].uid].roleName : bets[i].uid.ToString();
            if (level != null)
                level.text = bets[i].level.ToString();
            mItems.Add(go);
        }
        // Reposition lines up the freshly added children in the grid.
        betGrid.Reposition();
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PeakednessBetInfoWnd.NAME);
    }
}

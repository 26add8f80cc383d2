/*
 * View of PeakednessLobbyWnd, the peak arena lobby: what PeakednessArenaProxy's lobby data holds for
 * the current stage. A new stage (the progress answer) asks for its data: the sign-up the role's
 * own line-ups (the sign-up window reads them), the fight stages the melee's rank and its summary
 * from the last index, the bet stage the bets, the group stages the groups. The sign-up button
 * opens the sign-up line-up (PeakednessEmbattleWnd); a melee rank row's log button opens the fight
 * log (PeakednessBattlelogWnd) of the role against that one, a group match's of its two sides; in
 * the bet stage the bet button opens the bet window (PeakednessBetWnd) on the melee's field less
 * those bet on, the change button the bet window's exchange for the first bet, the bet info button
 * the bets (PeakednessBetInfoWnd). At rest the last season's top three are shown; the close button
 * leaves the lobby.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class PeakednessLobbyWndComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public UILabel timeLabel;
    public GameObject signUpBtn;
    public UIGrid rankGrid;
    public GameObject rankItem;
    public UILabel summaryLabel;
    public UIGrid matchGrid;
    public GameObject matchItem;
    public GameObject betBtn;
    public GameObject changeBtn;
    public GameObject betInfoBtn;
    public UILabel[] topLabels;

    /// <summary>The stage (and its round) whose data was last asked for.</summary>
    private int mAsked = -1;
    /// <summary>
    /// All rows of both grids; Refresh destroys and rebuilds them together on every call.
    /// </summary>
    private List<GameObject> mRows = new List<GameObject>();
    /// <summary>
    /// Each log button maps to the pair and kind its fight log window opens with. It is cleared
    /// with the rows, so no stale button stays bound.
    /// </summary>
    private Dictionary<GameObject, PeakednessBattlelogWnd.BattleLogData> mLogs = new Dictionary<GameObject, PeakednessBattlelogWnd.BattleLogData>();

    void Start()
    {
        // The buttons are bound once, here, and the first Refresh then draws whatever the lobby
        // holds.
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
        UIEventListener.Get(signUpBtn).onClick = OnClickSignUp;
        UIEventListener.Get(betBtn).onClick = OnClickBet;
        UIEventListener.Get(changeBtn).onClick = OnClickChange;
        UIEventListener.Get(betInfoBtn).onClick = OnClickBetInfo;
        Refresh();
    }

    private PeakednessArenaProxy.PeakednessLobby Lobby()
    {
        return (Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy).PeakednessLobbyData;
    }

    private uint Self()
    {
        return (Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy).playerBaseInfo.userID;
    }

    public void OnProgress()
    {
        PeakednessArenaProxy.PeakednessLobby lobby = Lobby();
        PeakednessArenaProxy.PeakednessLobby.UIProgressType type = lobby.GetUIState.GetStateType;
        // The stage and its round are packed into one key. For example, a stage value of 3 in
        // round 2 gives 32. Data is asked for only when this key changes, so repeated progress
        // answers in the same round send no new requests. The initial mAsked of -1 makes the first
        // call ask unless the key itself is -1.
        int asked = (int)lobby.CurrentType * 10 + lobby.GetUIState.GetLoop;
        if (asked != mAsked)
        {
            mAsked = asked;
            switch (type)
            {
                case PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup:
                    // The sign-up stage asks for the role's own line-ups: one entry for the role,
                    // with form ids 80 through 89, ten in all.
                    List<RoleFormReqForms> self = new List<RoleFormReqForms>() { new RoleFormReqForms() { dwUserId = Self() } };
                    for (uint form = 80; form < 90; form++)
                    {
                        self[0].vecForms.Add(form);
                    }
                    PeakednessArenaProxy.SendReqFormsInfoList(GameConst.PEAKEDNESS_FROM_INIT, self);
                    break;
                case PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1:
                case PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1_final:
                    PeakednessArenaProxy.SendReqRace1Rank();
                    // The summary is asked from the lobby's LogbuchIndex.
                    PeakednessArenaProxy.SendReqRace1Summary(lobby.LogbuchIndex);
                    break;
                case PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle:
                    PeakednessArenaProxy.SendReqRace1Rank();
                    PeakednessArenaProxy.SendReqBetInfo();
                    break;
                case PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenu:
                case PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighth:
                case PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighthidle:
                    PeakednessArenaProxy.SendReqRace1Rank();
                    // An empty uid list goes with the group request.
                    PeakednessArenaProxy.SendReqGroupInfo(new List<uint>());
                    break;
            }
        }
        // The lobby is redrawn on every progress answer, whether or not new data was asked for.
        Refresh();
    }

    private string Name(uint uid)
    {
        PeakednessArenaProxy.PeakednessLobby lobby = Lobby();
        // A uid missing from the rank players shows as its number.
        return lobby.RaceRankPlayer.ContainsKey(uid) ? lobby.RaceRankPlayer[uid].roleName : uid.ToString();
    }

    private GameObject AddRow(UIGrid grid, GameObject item)
    {
        GameObject go = NGUITools.AddChild(grid.gameObject, item);
        go.SetActive(true);
        mRows.Add(go);
        return go;
    }

    private void SetLog(GameObject row, int atk, int def, int type)
    {
        GameObject log = row.transform.Find("LogBtn").gameObject;
        // The log button shows only when both sides are nonzero. A side passed as 0 therefore
        // hides it, as on the role's own rank row or a group match with GetBattleBl set.
        log.SetActive(atk != 0 && def != 0);
        PeakednessBattlelogWnd.BattleLogData data = new PeakednessBattlelogWnd.BattleLogData();
        data.SetAtk(atk);
        data.SetDef(def);
        data.SetType(type);
        mLogs[log] = data;
        UIEventListener.Get(log).onClick = OnClickLog;
    }

    public void Refresh()
    {
        PeakednessArenaProxy.PeakednessLobby lobby = Lobby();
        PeakednessArenaProxy.PeakednessLobby.UIProgressType type = lobby.GetUIState.GetStateType;
        bool melee = type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1 || type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1_final;
        bool bet = type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle;
        bool groups = type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenu || type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighth
            || type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighthidle;
        // Away from idle, the label shows GetTime minus the server time, floored at 0 and cut to
        // an int. For example, 1000 against 940 shows "60", and a time already passed shows "0".
        // Idle shows nothing.
        timeLabel.text = type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle ? string.Empty
            : ((int)Mathf.Max(0f, (float)(lobby.GetUIState.GetTime - Game.GetTimeManager().serverTime))).ToString();
        signUpBtn.SetActive(type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup);
        betBtn.SetActive(bet);
        betInfoBtn.SetActive(bet);
        // The change button shows only in the bet stage and only with at least one bet.
        // OnClickChange reads the first bet on that basis.
        changeBtn.SetActive(bet && lobby.GetBetInfoList.Count > 0);

        for (int i = 0; i < mRows.Count; i++)
        {
            Destroy(mRows[i]);
        }
        mRows.Clear();
        mLogs.Clear();
        uint self = Self();
        // The melee rank list is drawn in the melee, bet and group stages, and stays empty in the
        // others.
        if (melee || bet || groups)
        {
            foreach (Race1Rank rank in lobby.Race1Rank)
            {
                GameObject row = AddRow(rankGrid, rankItem);
                row.transform.Find("Name").GetComponent<UILabel>().text = Name(rank.uid);
                row.transform.Find("Win").GetComponent<UILabel>().text = rank.wincount.ToString();
                // Each rank row's log pairs the role against that player with kind 1. On the
                // role's own row the defender is 0, so the button is hidden.
                SetLog(row, (int)self, rank.uid == self ? 0 : (int)rank.uid, 1);
            }
        }
        rankGrid.Reposition();
        // Only the melee stages show the summary, all of the lobby's log lines joined with no
        // separator.
        summaryLabel.text = melee ? string.Concat(lobby.LogBuchList().ToArray()) : string.Empty;
        if (groups)
        {
            foreach (Dictionary<PeakednessArenaProxy.PeakednessLobby.GruopEmbattleType, PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData> group in lobby.GroupEmbattleDic.Values)
            {
                foreach (PeakednessArenaProxy.PeakednessLobby.GruopEmbattleData match in group.Values)
                {
                    GameObject row = AddRow(matchGrid, matchItem);
                    row.transform.Find("Atk").GetComponent<UILabel>().text = Name((uint)match.GetAckID);
                    row.transform.Find("Def").GetComponent<UILabel>().text = Name((uint)match.GetDifID);
                    // A match with GetBattleBl set shows no winner. It also passes attacker 0 to
                    // SetLog, which hides its log button. Group matches use log kind 2.
                    row.transform.Find("Win").GetComponent<UILabel>().text = match.GetBattleBl ? string.Empty : Name((uint)match.GetWinID);
                    SetLog(row, match.GetBattleBl ? 0 : match.GetAckID, match.GetDifID, 2);
                }
            }
        }
        matchGrid.Reposition();
        List<uint> last = lobby.GetLastRankList;
        for (int i = 0; i < topLabels.Length; i++)
        {
            // Only the idle stage fills the top labels, from the last rank list in order. Labels
            // beyond the list's length, and all labels in any other stage, are emptied.
            topLabels[i].text = type == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle && i < last.Count ? Name(last[i]) : string.Empty;
        }
    }

    private void OnClickSignUp(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().OpenWnd(PeakednessEmbattleWnd.NAME, false, false);
    }

    private void OnClickLog(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // The window opens with the pair and kind SetLog stored for this button.
        Game.GetUIManager().OpenWnd(PeakednessBattlelogWnd.NAME, false, false, mLogs[go]);
    }

    /// <summary>The uids the role bet on (the bet window leaves them out).</summary>
    private List<int> BetOn()
    {
        // uids are cast to int, as the bet window's SetHeroID takes them.
        List<int> uids = new List<int>();
        foreach (BetInfo info in Lobby().GetBetInfoList)
        {
            uids.Add((int)info.uid);
        }
        return uids;
    }

    private void OnClickBet(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        PeakednessBetWnd.BetInfoData data = new PeakednessBetWnd.BetInfoData();
        // A new bet opens in the "down" mode with do-type 0, leaving out the players already bet
        // on.
        data.SetType((int)PeakednessBetWndComponent.BetType.down);
        data.SetDoType(0);
        data.SetHeroID(BetOn());
        Game.GetUIManager().OpenWnd(PeakednessBetWnd.NAME, false, false, data);
    }

    private void OnClickChange(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // The exchange starts from the first bet in the list, carrying over its bet type and uid.
        // It also passes all bet-on uids, so the window leaves them out.
        BetInfo first = Lobby().GetBetInfoList[0];
        PeakednessBetWnd.BetInfoData data = new PeakednessBetWnd.BetInfoData();
        data.SetType((int)PeakednessBetWndComponent.BetType.exchange);
        data.SetDoType((int)first.bettype);
        data.SetOrHeroID((int)first.uid);
        data.SetHeroID(BetOn());
        Game.GetUIManager().OpenWnd(PeakednessBetWnd.NAME, false, false, data);
    }

    private void OnClickBetInfo(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().OpenWnd(PeakednessBetInfoWnd.NAME, false, false);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // Closing goes through the UI manager by window name, as the other windows here do.
        Game.GetUIManager().CloseWnd(PeakednessLobbyWnd.NAME);
    }
}

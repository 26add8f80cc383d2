/*
 * Builds a scrollable bet list from the cached tournament ranking held by the arena proxy, drops
 * excluded uids, and fills each recycled row on demand through InitBetItem. Init must run first.
 * It stores the bet mode, dotype, original target and exclusion list, wires the close button and
 * then builds the list. Each row's root label holds the contestant uid as text, and the button
 * handlers read it back by walking up the hierarchy. littleNum and bigNum are shared between the
 * fill callback and the click handlers, so a click uses the costs computed at the last row fill.
 */
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class PeakednessBetWndComponent : MonoBehaviour
{
    private PeakednessArenaProxy.PeakednessLobby peakednessLobby = new PeakednessArenaProxy.PeakednessLobby();
    private List<Race1Rank> rankList = new List<Race1Rank>();
    /// <summary>
    /// Uids to leave out of the list, compared against Race1Rank.uid cast to int.
    /// </summary>
    private List<int> HeroID = new List<int>();
    /// <summary>
    /// Selects the row layout: down shows the small and big wager buttons, and any other value
    /// shows the single exchange button.
    /// </summary>
    private BetType betType = BetType.down;
    private UISprite close;
    private PUIWrapContent wrap;
    /// <summary>
    /// Target of the existing wager, sent as the source when switching.
    /// </summary>
    private int orHeroID;
    /// <summary>
    /// Chooses which pair of parameter rows supplies the wager costs. Values 3 and 4 share a pair,
    /// and the click handlers clamp this field to 3 before sending.
    /// </summary>
    private int dotype;
    private int littleNum;
    private int bigNum;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// type is cast straight to BetType, so 1 means down and 2 means exchange. Any other value
    /// behaves as exchange in InitBetItem, because only down is tested there.
    /// </summary>
    public void Init(List<int> heroID, int type, int dotype, int orheroID)
    {
        var proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
        peakednessLobby = proxy.PeakednessLobbyData;
        betType = (BetType) type;
        this.dotype = dotype;
        orHeroID = orheroID;
        HeroID = heroID;
        InitObj();
        InitPeakednessData();
    }

    private void InitObj()
    {
        close = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Close");
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "Bet/BetPanel/Grid");
        UIEventListener.Get(close.gameObject).onClick = MSGClose;
    }

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(PeakednessBetWnd.NAME, false);
    }

    public void InitPeakednessData()
    {
        var proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
        peakednessLobby = proxy.PeakednessLobbyData;
        var player = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Entry count before any removals, used by the index-32 rule below.
        var rankCount = peakednessLobby.Race1Rank.Count;
        if (peakednessLobby.Race1Rank.Count > 0)
        {
            rankList = new List<Race1Rank>(peakednessLobby.Race1Rank);
            if (rankList.Count > 0)
            {
                // Walks backwards so that RemoveAt does not shift entries still to be visited.
                for (var i = rankList.Count - 1; i >= 0; i--)
                {
                    if (HeroID.Count > 0)
                    {
                        for (var j = 0; j < HeroID.Count; j++)
                        {
                            if (HeroID[j] != (int) rankList[i].uid)
                            {
                                continue;
                            }
                            // Removes an entry at most once. Afterwards i may equal Count, which
                            // the first test of the next condition covers.
                            rankList.RemoveAt(i);
                            break;
                        }
                    }
                    // A second removal drops the entry at index 32 only when it is the player's
                    // own uid and the original ranking had more than 32 entries. For example, 40
                    // entries with the player at index 32 leave 39.
                    if ((i >= rankList.Count) || (rankList[i].uid != player.playerBaseInfo.userID) || (i != 32) ||
                        (rankCount <= 32))
                    {
                        continue;
                    }
                    rankList.RemoveAt(i);
                }
            }
            // The row count matches the filtered list, so the index passed to InitBetItem stays
            // within rankList.
            PublicFunction.SetPUIWrapContent(wrap, false, rankList.Count, 5, null, InitBetItem, 0f);
        }
        else
        {
            // With no cached ranking, this requests it and leaves the list unbuilt.
            PeakednessArenaProxy.SendReqRace1Rank();
        }
    }

    private void InitBetItem(GameObject go, int index)
    {
        var race1Rank = rankList[index];
        var winCountLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Num");
        var heroIcon = PublicFunction.GetComponentByLocalPath<Transform>(go, "HeroIcon");
        var name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        var down = PublicFunction.GetComponentByLocalPath<Transform>(go, "Down");
        var exchange = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Exchange");
        winCountLabel.text = string.Format("[673e25]{0}[-][00b622]{1}", Game.GetLanguageByKey("TopCup00032"),
            race1Rank.wincount);
        // Stores the uid on the row root, and the handlers read it back with int.Parse.
        go.GetComponent<UILabel>().text = race1Rank.uid.ToString();
        if (betType == BetType.down)
        {
            down.gameObject.SetActive(true);
            exchange.gameObject.SetActive(false);
            var littleBtn = PublicFunction.GetComponentByLocalPath<UISprite>(down.gameObject, "LittleBtn");
            var bigBtn = PublicFunction.GetComponentByLocalPath<UISprite>(down.gameObject, "BigBtn");
            UIEventListener.Get(littleBtn.gameObject).onClick = SendReqDoOne;
            UIEventListener.Get(bigBtn.gameObject).onClick = SendReqDoBig;
            var little = PublicFunction.GetComponentByLocalPath<UILabel>(down.gameObject, "little");
            var big = PublicFunction.GetComponentByLocalPath<UILabel>(down.gameObject, "Big");
            // dotype 0, 1, 2, and 3 or 4 each read element 1 of their own two parameter rows. Any
            // other dotype keeps the costs from the previous fill.
            if (dotype == 0)
            {
                littleNum = DBStore.instance.getParameters(26).Value[1];
                bigNum = DBStore.instance.getParameters(27).Value[1];
            }
            if (dotype == 1)
            {
                littleNum = DBStore.instance.getParameters(28).Value[1];
                bigNum = DBStore.instance.getParameters(29).Value[1];
            }
            if (dotype == 2)
            {
                littleNum = DBStore.instance.getParameters(30).Value[1];
                bigNum = DBStore.instance.getParameters(31).Value[1];
            }
            if ((dotype == 3) || (dotype == 4))
            {
                littleNum = DBStore.instance.getParameters(32).Value[1];
                bigNum = DBStore.instance.getParameters(33).Value[1];
            }
            // Colors each cost with the same check that gates the click handlers, called here with
            // the flag true.
            if (ErrorCodeWnd.PlayerInfoCoin(2, littleNum, true))
            {
                little.text = string.Format("[b][11b100]{0}", littleNum);
            }
            else
            {
                little.text = string.Format("[b][ff3131]{0}", littleNum);
            }
            if (ErrorCodeWnd.PlayerInfoCoin(2, bigNum, true))
            {
                big.text = string.Format("[b][11b100]{0}", bigNum);
            }
            else
            {
                big.text = string.Format("[b][ff3131]{0}", bigNum);
            }
        }
        else
        {
            down.gameObject.SetActive(false);
            exchange.gameObject.SetActive(true);
            UIEventListener.Get(exchange.gameObject).onClick = SendReqExchange;
        }
        // If there is no player info for this uid, the row's name and icon are left unchanged.
        if (!peakednessLobby.RaceRankPlayer.ContainsKey(race1Rank.uid))
        {
            return;
        }
        var showInfo = peakednessLobby.RaceRankPlayer[race1Rank.uid];
        name.text = string.Format("[b][673e25]{0}", showInfo.roleName);
        GameObject iconByKey = null;
        if (heroIcon.childCount > 0)
        {
            // Looks for an icon left from an earlier fill of this row. If several children are
            // named Btn the last one wins, and if none is found the value stays null.
            for (var i = 0; i < heroIcon.childCount; i++)
            {
                if (heroIcon.GetChild(i).name == "Btn")
                {
                    iconByKey = heroIcon.GetChild(i).gameObject;
                }
            }
        }
        iconByKey = Game.GetResourceManager().GetIconByKey(iconByKey, (int) showInfo.avatarId, IconType.PlayerIcon, 10,
            IconSize.Thick);
        // Named Btn so that the next fill of this row finds it.
        iconByKey.name = "Btn";
        iconByKey.transform.parent = heroIcon.transform;
        iconByKey.transform.localPosition = Vector3.zero;
        iconByKey.transform.localScale = Vector3.one*0.7f;
        iconByKey.GetComponent<UIIconManager>().SetNewHeroLv(showInfo.level);
    }

    private void SendReqDoOne(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700030, 0f);
        // The button sits under Down, so the uid label is two parents up.
        var uid = int.Parse(go.transform.parent.parent.GetComponent<UILabel>().text);
        // Clamps the field itself, so a 4 stays 3 afterwards. Costs for 3 and 4 come from the same
        // rows either way.
        if (dotype > 3)
        {
            dotype = 3;
        }
        if (ErrorCodeWnd.PlayerInfoCoin(2, littleNum, false))
        {
            // The second argument is 0 for the small wager here and 1 for the big wager in
            // SendReqDoBig.
            PeakednessArenaProxy.SendReqBetDo((uint) dotype, 0, (uint) uid);
        }
    }

    private void SendReqDoBig(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700030, 0f);
        var uid = int.Parse(go.transform.parent.parent.GetComponent<UILabel>().text);
        if (dotype > 3)
        {
            dotype = 3;
        }
        if (ErrorCodeWnd.PlayerInfoCoin(2, bigNum, false))
        {
            PeakednessArenaProxy.SendReqBetDo((uint) dotype, 1, (uint) uid);
        }
    }

    private void SendReqExchange(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        // Exchange is a direct child of the row, so one parent up reaches the uid label.
        var uid = int.Parse(go.transform.parent.GetComponent<UILabel>().text);
        if (dotype > 3)
        {
            dotype = 3;
        }
        // Sends the previous target, the newly chosen uid and the clamped dotype.
        PeakednessArenaProxy.SendBetChange((uint) orHeroID, (uint) uid, (uint) dotype);
    }

    public enum BetType
    {
        down = 1,
        exchange = 2
    }
}

/*
 * The promotions window's view: PromotionsWnd shows it on open and when a promotion's info answer
 * arrives, then has it lay out the promotion data the proxy holds. Each kind PromotionsProxy lists
 * gets a tab (a copy of kindPrefab named by its activeID) in the grid; the tab tapped is the kind
 * shown: its figure (what the role has done toward it) and a row for each of its tiers (a copy of
 * awardPrefab: its need, its state and its award button, which sends the kind's award request for
 * that tier). Its close button leaves the window.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class PromotionsWndComponent : MonoBehaviour
{
    public UIGrid promotionsGrid;
    public GameObject closeBtn;
    public GameObject kindPrefab;
    public UILabel figureLabel;
    public UIGrid awardGrid;
    public GameObject awardPrefab;

    /// <summary>
    /// A tier of the kind shown: its need, its state (0 not reached, 1 to take, 2 taken) and its award.
    /// </summary>
    private class AwardRow
    {
        /// <summary>
        /// Text for the Need label and the row's name, made by Row from any value through ToString.
        /// </summary>
        public string need;
        public uint state;
        /// <summary>
        /// The action the row's award button runs; null hides the button.
        /// </summary>
        public System.Action take;
    }

    /// <summary>
    /// activeID of the kind shown, 0 while none is listed. Tabs carry this id as their name so a
    /// click can read it back.
    /// </summary>
    private uint mSelected;
    /// <summary>
    /// One tab per listed activeID, kept across refreshes so only kinds added or gone change the
    /// grid.
    /// </summary>
    private Dictionary<uint, GameObject> mKinds = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Rows of the kind shown, destroyed and rebuilt on every ShowKind.
    /// </summary>
    private List<GameObject> mAwards = new List<GameObject>();

    /// <summary>
    /// Looked up on each use, not cached.
    /// </summary>
    private PromotionsProxy Proxy
    {
        get { return Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy; }
    }

    void Start()
    {
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PromotionsWnd.NAME);
    }

    public void ShowPromotionsWnd()
    {
        // The object is activated before the layout.
        gameObject.SetActive(true);
        ShowPromotionsData();
    }

    /// <summary>
    /// The tabs of the kinds listed now, then the page of the kind shown (the first while none is).
    /// </summary>
    public void ShowPromotionsData()
    {
        List<PromotionsProxy.TopActiveData> listed = Proxy.TopAcTiveData;
        List<uint> ids = listed.ConvertAll(d => d.m_TopActive.activeID);
        // Iterates a copy of the keys because entries are removed from mKinds inside the loop.
        foreach (uint id in new List<uint>(mKinds.Keys))
        {
            if (!ids.Contains(id))
            {
                Destroy(mKinds[id]);
                mKinds.Remove(id);
            }
        }
        // Without a grid or prefab no tabs are built, but the selection and page below still run.
        if (promotionsGrid != null && kindPrefab != null)
        {
            foreach (uint id in ids)
            {
                if (!mKinds.ContainsKey(id))
                {
                    GameObject tab = NGUITools.AddChild(promotionsGrid.gameObject, kindPrefab);
                    tab.name = id.ToString();
                    tab.SetActive(true);
                    UIEventListener.Get(tab).onClick = OnClickKind;
                    mKinds[id] = tab;
                }
            }
            promotionsGrid.Reposition();
        }
        // A selection that is no longer listed falls back to the first listed id. For example, ids
        // [5, 9] with mSelected 7 gives 5, and an empty list gives 0.
        if (!ids.Contains(mSelected))
        {
            mSelected = ids.Count > 0 ? ids[0] : 0;
        }
        PromotionsProxy.TopActiveData shown = listed.Find(d => d.m_TopActive.activeID == mSelected);
        // When nothing matches, the common type is used; Rows has no case for it, so the page
        // shows an empty figure and no rows.
        ShowKind(shown == null ? PromotionsProxy.PromotionsType.common : shown.Type);
    }

    private void OnClickKind(GameObject tab)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The tab's name was set to its id when it was made.
        mSelected = uint.Parse(tab.name);
        // Rebuilds the whole data view, not only the page, so tabs for kinds that were added or
        // dropped catch up too.
        ShowPromotionsData();
    }

    private void ShowKind(PromotionsProxy.PromotionsType type)
    {
        string figure;
        List<AwardRow> rows = Rows(type, out figure);
        // The figure is set even when the rows can't be drawn below.
        if (figureLabel != null)
        {
            figureLabel.text = figure;
        }
        // Old rows are cleared before the grid check, so a missing grid or prefab leaves the page
        // empty rather than stale.
        for (int i = 0; i < mAwards.Count; i++)
        {
            Destroy(mAwards[i]);
        }
        mAwards.Clear();
        if (awardGrid == null || awardPrefab == null)
        {
            return;
        }
        foreach (AwardRow row in rows)
        {
            GameObject go = NGUITools.AddChild(awardGrid.gameObject, awardPrefab);
            go.name = row.need;
            go.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(go, "Need").text = row.need;
            // The state is shown as its raw number.
            PublicFunction.GetComponentByLocalPath<UILabel>(go, "State").text = row.state.ToString();
            GameObject button = go.transform.Find("AwardBtn").gameObject;
            button.SetActive(row.take != null);
            // Copied to a local so each button's handler runs the action of its own row.
            System.Action take = row.take;
            UIEventListener.Get(button).onClick = delegate (GameObject b)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                take();
            };
            mAwards.Add(go);
        }
        awardGrid.Reposition();
    }

    /// <summary>
    /// Taking an object lets a tier's need be a count, an id or a promotion type; the type's name
    /// then becomes the need text.
    /// </summary>
    private static AwardRow Row(object need, uint state, System.Action take)
    {
        return new AwardRow { need = need.ToString(), state = state, take = take };
    }

    /// <summary>
    /// The kind's figure and tiers as the proxy keeps them, each tier's award sending the kind's request.
    /// </summary>
    private List<AwardRow> Rows(PromotionsProxy.PromotionsType type, out string figure)
    {
        PromotionsProxy proxy = Proxy;
        List<AwardRow> rows = new List<AwardRow>();
        figure = string.Empty;
        switch (type)
        {
            case PromotionsProxy.PromotionsType.Daily:
                {
                    PromotionsProxy.AckGetDailyLogin login = proxy.DailyLogin;
                    figure = login.logindays.ToString();
                    foreach (DailyData day in login.dailyData)
                    {
                        // Copied before the lambda so each tier's request carries its own day
                        // count, cast to the request's ushort.
                        ushort days = (ushort)day.days;
                        rows.Add(Row(day.days, day.status, () => PromotionsProxy.SendReqGetDailyLoginGift(login.type, days, null)));
                    }
                }
                break;
            case PromotionsProxy.PromotionsType.Prepaid:
            case PromotionsProxy.PromotionsType.DailyPaySum:
                {
                    bool daily = type == PromotionsProxy.PromotionsType.DailyPaySum;
                    // Both kinds share the AckGetAccLogin shape; the flag picks the list and,
                    // later, the request to send.
                    List<PromotionsProxy.AckGetAccLogin> tiers = daily ? proxy.DailyPay : proxy.AccLogin;
                    // The figure comes from the first tier's amount, or "0" when there are no
                    // tiers.
                    figure = tiers.Count > 0 ? tiers[0].amout.ToString() : "0";
                    foreach (PromotionsProxy.AckGetAccLogin tier in tiers)
                    {
                        uint id = tier.id;
                        rows.Add(Row(tier.sum, tier.status, () =>
                        {
                            if (daily)
                                PromotionsProxy.SendReqDailyPayGift(id, null);
                            else
                                PromotionsProxy.SendReqAccGift(id, null);
                        }));
                    }
                }
                break;
            case PromotionsProxy.PromotionsType.PayRebate:
                foreach (PkgLimitCharge package in proxy.ChargeList.vecList)
                {
                    uint id = package.dwID;
                    // The row shows the package id as its need and the package's count in the
                    // state column.
                    rows.Add(Row(package.dwID, package.dwCount, () => PromotionsProxy.SendReqLimitChargeAward(id, null)));
                }
                break;
            case PromotionsProxy.PromotionsType.CostSum:
            case PromotionsProxy.PromotionsType.SingleDayCostSum:
                {
                    bool today = type == PromotionsProxy.PromotionsType.SingleDayCostSum;
                    // Picks the single-day or the accumulated cost data; the same flag later picks
                    // the request.
                    NGAckGetCostSum cost = today ? proxy.SingleDay : proxy.accDiamondUse;
                    figure = cost.costsum.ToString();
                    foreach (NGTCostSumData tier in cost.costSumInfo)
                    {
                        // The tier's cost sum, cast to uint, is the key sent to claim that tier.
                        uint need = (uint)tier.costsum;
                        rows.Add(Row(tier.costsum, tier.status, () =>
                        {
                            if (today)
                                PromotionsProxy.SendReqSingleDayCostSumGift(need, null);
                            else
                                PromotionsProxy.SendReqGetCostSumReward(need, null);
                        }));
                    }
                }
                break;
            case PromotionsProxy.PromotionsType.Recruit:
                foreach (RecruitData tier in proxy.RecruitList.recruitData)
                {
                    uint need = tier.unRecruitCount;
                    rows.Add(Row(need, tier.status, () => PromotionsProxy.SendReqRecruitGift(need, null)));
                }
                break;
            case PromotionsProxy.PromotionsType.AddArtifact:
                {
                    NGAckEquipBuyBaseInfo info = proxy.EquipBuyBaseInfo;
                    figure = info.buyTimes.ToString();
                    // Awards are claimed by a 1-based index, so awards[0] is sent as 1.
                    for (int i = 0; i < info.awards.Count; i++)
                    {
                        uint index = (uint)i + 1;
                        NGTEquipBuyAwardInfo tier = info.awards[i];
                        // State is worked out here, not taken from the server. A set award flag
                        // gives 2; otherwise reaching the need gives 1, else 0. For example, with
                        // 3 buys, a need of 3 gives 1 and a need of 5 gives 0.
                        uint state = tier.awardFlag != 0 ? 2u : tier.needCounts <= info.buyTimes ? 1u : 0u;
                        rows.Add(Row(tier.needCounts, state, () => PromotionsProxy.SendReqEquipAward(index)));
                    }
                }
                break;
            case PromotionsProxy.PromotionsType.ArtifactRank:
                {
                    NGAckEquipBuyRankInfo info = proxy.EquipBuyRankInfo;
                    figure = info.rankInfos.Count.ToString();
                    // One row for the whole ranking, with the type's name as its need. Its state
                    // is only ever 2 or 0, and the figure is the number of rank entries.
                    rows.Add(Row(type, info.awardFlag != 0 ? 2u : 0u, () => PromotionsProxy.SendReqEquipBuyRankAward()));
                }
                break;
            case PromotionsProxy.PromotionsType.PlaySumDays:
                foreach (TPaySumDaySta day in proxy.GetPaySumDaysInfo.rewardlist)
                {
                    uint days = (uint)day.days;
                    rows.Add(Row(day.days, day.status, () => PromotionsProxy.SendReqGetPaySumDaysReward(days, null)));
                }
                break;
            case PromotionsProxy.PromotionsType.Exchange:
                {
                    // An exchange is to take (1) while the bag holds its cost.
                    PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                    foreach (STExchange exchange in proxy.ExchangeRecord.items)
                    {
                        uint id = exchange.ID;
                        // An exchange with an empty cost list counts as held, since TrueForAll
                        // over no items is true.
                        bool held = exchange.CostItem.TrueForAll(c => bag.GetItemCountByID((int)c.id) >= c.count);
                        rows.Add(Row(exchange.ID, held ? 1u : 0u, () => PromotionsProxy.SendReqExchangeItem(id, null)));
                    }
                }
                break;
            case PromotionsProxy.PromotionsType.ChargeRankInfo:
            case PromotionsProxy.PromotionsType.ConsumeRankInfo:
                {
                    bool charge = type == PromotionsProxy.PromotionsType.ChargeRankInfo;
                    List<ActiveRankScore> rank = charge ? proxy.GetChargeRankInfo.rank : proxy.GetConsumeRankInfo.rank;
                    figure = rank.Count.ToString();
                    // Ranking rows are display only: the need shows the rank, the state column
                    // shows the uid, and there is no button.
                    foreach (ActiveRankScore score in rank)
                    {
                        rows.Add(Row(score.rank, score.uid, null));
                    }
                }
                break;
            case PromotionsProxy.PromotionsType.PraiseUrl:
            case PromotionsProxy.PromotionsType.commentUrl:
                {
                    bool praise = type == PromotionsProxy.PromotionsType.PraiseUrl;
                    NGAckPraiseCommentInfo info = praise ? proxy.GetPraiseInfo : proxy.GetCommentInfo;
                    // The report id sent to the server is the SkipUrlEnum value cast to uint.
                    uint report = (uint)(praise ? PromotionsProxy.SkipUrlEnum.praise : PromotionsProxy.SkipUrlEnum.comment);
                    figure = info.status.ToString();
                    // Reported first (status 0), then its reward taken.
                    rows.Add(Row(type, info.status, () =>
                    {
                        // status is read when the button is tapped, from the info object taken
                        // when the rows were built.
                        if (info.status == 0)
                            PromotionsProxy.SendReqPraiseCommentReport(report);
                        else
                            PromotionsProxy.SendReqPraiseCommentReward(report, null);
                    }));
                }
                break;
        }
        // A type with no case, such as common, returns no rows and an empty figure.
        return rows;
    }
}

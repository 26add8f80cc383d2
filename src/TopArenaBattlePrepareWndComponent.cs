/*
 * Builds the pre-match screen from three sources: the player's line-ups read from PlayerPrefs into
 * attackEmbattle, the server's own-team data on TopArenaProxy as a fallback, and the chosen
 * opponent's entry in TargetInfoDic. TopArenaBattlePrepare must run first. It fetches the proxies,
 * loads the line-ups, draws either the 1v1 panel or the three-row panel, and arms the swap
 * handlers through MSGCut. A swap takes two clicks: MSGEmabttleItem records the source form id,
 * then MSGEmbattleMove swaps two dictionary values, redraws and writes every line-up back to
 * PlayerPrefs. MSGCombat turns attackEmbattle into a fight request and sends it at most once per
 * component instance.
 */
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.Collections.Generic;
using UnityEngine;

public class TopArenaBattlePrepareWndComponent : MonoBehaviour
{
    #region 需要显示的变量
    /// <summary>
    /// Clickable team panels for 3v3 and 6v6, filled in the order attackEmbattle enumerates. Each
    /// panel needs TopArenaMoveItem, TopArenaBattleItemMove, a BoxCollider and the children
    /// Exchange, Move, BG, Sprite/Fight and Sprite/Speed. SetHeroIcon writes team totals into
    /// entries 0, 1 and 2, so the array needs at least three panels.
    /// </summary>
    public GameObject[] moreEmbattleS;

    /// <summary>
    /// 1v1 slots. A slot is picked by the line-up key minus TopArenaHero.one for the icon, and by
    /// enumeration index for the labels and form-id wiring. The five 1v1 line-ups loaded by
    /// SetEnemyHero therefore need at least five entries. Each slot needs an IconPar child and
    /// Sprite/Fight and Sprite/Speed labels.
    /// </summary>
    public GameObject[] oneEmbattleS;

    /// <summary>
    /// Opponent 1v1 slots, indexed by position in the opponent's targetEmbattleList. Each slot
    /// needs a Question child and Sprite/Fight and Sprite/Speed labels.
    /// </summary>
    public GameObject[] oneEnemyEmbattleS;

    /// <summary>
    /// Six hero cells of the first player row. SetHeroIcon puts seat i of a line-up into cell i, so
    /// each row array needs six entries. The second and third rows below follow the same rule.
    /// </summary>
    public GameObject[] moreEmbattleS1;

    public GameObject[] moreEmbattleS2;

    public GameObject[] moreEmbattleS3;

    /// <summary>
    /// Opponent cells of the first row. The row's Fight and Speed labels are found under the parent
    /// of cell 0, and every cell needs a Question child. The second and third enemy rows follow the
    /// same layout.
    /// </summary>
    public GameObject[] moreEmbattleEnemyS1;

    public GameObject[] moreEmbattleEnemyS2;

    public GameObject[] moreEmbattleEnemyS3;

    public GameObject movePar;

    /// <summary>
    /// onePar and morePar are always switched opposite each other, so only the panel for the
    /// current fight type is visible.
    /// </summary>
    public GameObject onePar;

    public GameObject morePar;
    #endregion

    /// <summary>
    /// Player line-ups keyed by form id, which is a TopArenaHero value. Each value holds six hero
    /// ids, with 0 for an empty seat. SetEnemyHero rebuilds the dictionary, RefreshMoveItem swaps
    /// entries, SaveEmbttle persists it and MSGCombat sends it. The last two read indexes 0 to 5,
    /// which the six-element arrays from CEmbattlePos always satisfy.
    /// </summary>
    private Dictionary<uint, ulong[]> attackEmbattle = new Dictionary<uint, ulong[]>();

    /// <summary>
    /// Only byFightType is read from this value. AttackISNULL and the enemy hide checks read
    /// TopArenaSelfInfo directly on the proxy.
    /// </summary>
    private SanGuo.Protocol.NGTopArenaAckSelfInfo selfInfo;

    private HeroProxy heroproxy;

    /// <summary>
    /// Opponent key. Every lookup casts it to uint before indexing TargetInfoDic.
    /// </summary>
    private ulong enemyID;

    private TopArenaProxy topArenaProxy;

    //是否能拖动
    [HideInInspector]
    public bool isMove = true;

    /// <summary>
    /// Form id of the panel picked as swap source by MSGEmabttleItem. MSGEmbattleMove passes it as
    /// the first argument of the swap.
    /// </summary>
    private uint dwFormId;

    //布阵按钮
    public GameObject embattleBtn;

    //战斗按钮
    public GameObject combatBtn;

    #region 玩家信息
    public UILabel myName;

    public UILabel enemyName;

    public UILabel mySociety;

    public UILabel enemySociety;
    #endregion

    //关闭按钮
    public GameObject close;

    /// <summary>
    /// Gate for MSGCombat. It starts true and becomes false after the first send. No code in this
    /// class sets it back, so later taps only show a notice.
    /// </summary>
    private bool bl = true;

    private void Start()
    {
        // Only the three buttons are wired here. The team panels get their click handlers from
        // MSGCut and MSGEmabttleItem.
        UIEventListener.Get(close).onClick = MSGClose;

        UIEventListener.Get(embattleBtn).onClick = MSGEmbattle;
        UIEventListener.Get(combatBtn).onClick = MSGCombat;
    }

    private void Update()
    {
    }

    /// <summary>
    /// 战前布阵的打开
    /// </summary>
    /// <param name="enemy">点中的对手</param>
    public void TopArenaBattlePrepare(ulong enemy)
    {
        // The proxies are fetched before anything else because CEmbattlePos needs heroproxy, and
        // AttackISNULL and the draw methods need topArenaProxy.
        heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        topArenaProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;

        this.enemyID = enemy;

        // selfInfo must be set before SetEnemyHero, whose switch on byFightType decides which
        // stored line-ups are loaded.
        selfInfo = PublicFunction.Clone(topArenaProxy.TopArenaSelfInfo);

        // Loads attackEmbattle. The draw call below reads it, so these two steps cannot change
        // order.
        SetEnemyHero();

        // FightType.one uses the 1v1 panel, while three and six share the three-row panel. Any
        // other value draws nothing and leaves both panels as they were.
        switch ((uint)selfInfo.byFightType)
        {
            case (uint)TopArenaProxy.FightType.one:
                SetOneHeroIcon();
                break;
            case (uint)TopArenaProxy.FightType.three:
            case (uint)TopArenaProxy.FightType.six:
                SetMoreHeroIcon();
                break;
            default:
                break;
        }

        // Puts every panel into the pick-a-source state once drawing is done.
        MSGCut();

        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        myName.text = string.Format("[b]{0}", player.name);
        // TargetInfoDic is indexed without a check. An enemyID that is not a key throws
        // KeyNotFoundException here and in every later lookup that uses it.
        enemyName.text = string.Format("[b]{0}", topArenaProxy.TargetInfoDic[(uint)this.enemyID].showInfo.roleName);
        enemySociety.text = string.Format("[b]{0}", topArenaProxy.TargetInfoDic[(uint)this.enemyID].showInfo.leagueName);
        // Without guild data the player's society label keeps whatever text it already had.
        if (guildProxy.lobbyGuildInfo != null)
        {
            mySociety.text = string.Format("[b]{0}", guildProxy.lobbyGuildInfo.serverInfo.name);
        }
    }

    /// <summary>
    /// 设置我的阵容
    /// </summary>
    /// <param name="pos"></param>
    public void SetMoveItemA(int pos)
    {
        // Restores the slot at pos: every direct child that has a UIWidget is made fully opaque,
        // and the Exchange marker is shown again. pos indexes the panel array of the current mode,
        // so it must be in range for that array.
        switch ((uint)selfInfo.byFightType)
        {
            case (uint)TopArenaProxy.FightType.one:
                for (var k = 0; k < oneEmbattleS[pos].transform.childCount; k++)
                {
                    if (oneEmbattleS[pos].transform.GetChild(k).GetComponent<UIWidget>() != null)
                    {
                        oneEmbattleS[pos].transform.GetChild(k).GetComponent<UIWidget>().alpha = 1;
                    }
                }
                SetItemActive(oneEmbattleS[pos].transform);
                break;
            case (uint)TopArenaProxy.FightType.three:
            case (uint)TopArenaProxy.FightType.six:
                for (var k = 0; k < moreEmbattleS[pos].transform.childCount; k++)
                {
                    if (moreEmbattleS[pos].transform.GetChild(k).GetComponent<UIWidget>() != null)
                    {
                        moreEmbattleS[pos].transform.GetChild(k).GetComponent<UIWidget>().alpha = 1;
                    }
                }
                SetItemActive(moreEmbattleS[pos].transform);
                break;
            default:
                break;
        }
    }

    void SetItemActive(Transform tf)
    {
        // Shows every direct child named exactly Exchange and leaves all other children as they
        // are.
        for (int i = 0; i < tf.childCount; i++)
        {
            if (tf.GetChild(i).name == "Exchange")
            {
                tf.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    #region 战斗准备
    /// <summary>
    /// 显示我方1V1的布阵头像
    /// </summary>
    void SetOneHeroIcon()
    {
        // Hides any leftover icon in every slot before redrawing. An icon is a child of IconPar
        // whose name contains Btn. This step means a slot whose line-up became empty after a swap
        // shows nothing.
        for (int i = 0; i < oneEmbattleS.Length; i++)
        {
            var IconPar = PublicFunction.GetComponentByLocalPath<Transform>(oneEmbattleS[i].gameObject, "IconPar").gameObject;
            for (int k = 0; k < IconPar.transform.childCount; k++)
            {
                if (IconPar.transform.GetChild(k).name.Contains("Btn"))
                {
                    IconPar.transform.GetChild(k).gameObject.SetActive(false);
                }
            }
        }

        onePar.SetActive(true);

        morePar.SetActive(false);

        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        int entryIndex = 0;

        bool isShowSum = false;

        // entryIndex counts entries in attackEmbattle's enumeration order and selects the labels and the
        // wiring target. The icon instead goes to the slot given by the key. For a key of
        // TopArenaHero.one plus 2, the icon lands in oneEmbattleS[2].
        foreach (var item in attackEmbattle)
        {
            var fight = PublicFunction.GetComponentByLocalPath<UILabel>(oneEmbattleS[entryIndex].gameObject, "Sprite/Fight");

            var speed = PublicFunction.GetComponentByLocalPath<UILabel>(oneEmbattleS[entryIndex].gameObject, "Sprite/Speed");
            // Reset for each line-up. It stays false when all six ids are 0, which hides that
            // slot's Fight and Speed labels below.
            isShowSum = false;

            // Every non-zero id draws into the same slot and reuses its single Btn icon. When a
            // line-up holds several ids, the last non-zero one is what stays shown. The labels
            // then carry that hero's own MaxFight and speed, not a sum.
            for (int k = 0; k < item.Value.Length; k++)
            {
                if (item.Value[k] != 0)
                {

                    isShowSum = true;

                    // Both per-slot components get the form id and this window. The
                    // TopArenaMoveItem pos is copied into TopArenaBattleItemMove so the two
                    // components hold the same position.
                    oneEmbattleS[item.Key - (uint)TopArenaProxy.TopArenaHero.one]
                        .GetComponent<TopArenaMoveItem>().dwFormId = item.Key;

                    oneEmbattleS[item.Key - (uint)TopArenaProxy.TopArenaHero.one]
                        .GetComponent<TopArenaBattleItemMove>().dwFormId = item.Key;

                    oneEmbattleS[item.Key - (uint)TopArenaProxy.TopArenaHero.one]
                        .GetComponent<TopArenaBattleItemMove>().tamwc = this;

                    oneEmbattleS[item.Key - (uint)TopArenaProxy.TopArenaHero.one]
                        .GetComponent<TopArenaBattleItemMove>().pos = oneEmbattleS[item.Key - (uint)TopArenaProxy.TopArenaHero.one].GetComponent<TopArenaMoveItem>().pos;

                    var IconPar = PublicFunction.GetComponentByLocalPath<Transform>(oneEmbattleS[item.Key - (uint)TopArenaProxy.TopArenaHero.one].gameObject, "IconPar").gameObject;
                    GameObject IconPrefab = null;
                    // Picks the last IconPar child whose name contains Btn. GetIconByKey receives
                    // it, or null when there is none, and the object it returns is the one
                    // configured below.
                    for (int j = 0; j < IconPar.transform.childCount; j++)
                    {
                        if (IconPar.transform.GetChild(j).name.Contains("Btn"))
                        {
                            IconPrefab = IconPar.transform.GetChild(j).gameObject;
                        }
                    }
                    IconPrefab = Game.GetResourceManager().GetIconByKey(IconPrefab, (int)item.Value[k], IconType.HeroIcon, 10, IconSize.Thick);
                    // The icon's own collider is disabled. Only the slot's collider carries the
                    // click handlers set by MSGCut and MSGEmabttleItem.
                    IconPrefab.GetComponent<BoxCollider>().enabled = false;

                    // Star, level, frame, awakening, arms and skin all come from the player's own
                    // hero data for this id.
                    RecruitHero heroPro = heroProxy.GetRecruitHero(item.Value[k]);
                    IconPrefab.GetComponent<UIIconManager>().SetStar((int)heroPro.Star, false);
                    IconPrefab.GetComponent<UIIconManager>().SetNewHeroLv((int)heroPro.Level);
                    IconPrefab.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroPro.EvolutionID);
                    IconPrefab.GetComponent<UIIconManager>().SetHeroAwake(heroPro.HeroTalentData.AwakeLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetArmsIcon((int)item.Value[k], heroPro.GetHeroArms.GetLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetPlayerIcon((int)heroPro.SkinID, CampProxy.mLastSelfRank);
                    // Renamed to Btn so the next redraw's Contains("Btn") search finds, hides and
                    // reuses this same object.
                    IconPrefab.name = "Btn";

                    IconPrefab.transform.parent = IconPar.transform;
                    // Scale 0.6 and a 12-unit downward offset, the same placement
                    // ShowOneEnemyHeroIcon gives the opponent's 1v1 icons.
                    IconPrefab.transform.localScale = Vector3.one * 0.6f;
                    IconPrefab.transform.localPosition = new Vector3(0, -12, 0);

                    IconPrefab.gameObject.SetActive(true);

                    fight.text = string.Format("[b]{0}", heroPro.MaxFight);

                    speed.text = string.Format("[b]{0}", heroPro.AllProperty[CommonDefine.HeroProperty.Speed]);

                    fight.gameObject.SetActive(true);

                    speed.gameObject.SetActive(true);

                }
            }

            if (!isShowSum)
            {
                fight.gameObject.SetActive(false);
                speed.gameObject.SetActive(false);
            }

            // This wiring runs for every line-up, empty or not. Each slot in enumeration order
            // therefore knows its form id even without heroes, and that id is what MSGEmabttleItem
            // reads on a click.
            oneEmbattleS[entryIndex]
                   .GetComponent<TopArenaMoveItem>().dwFormId = item.Key;

            oneEmbattleS[entryIndex]
                .GetComponent<TopArenaBattleItemMove>().dwFormId = item.Key;

            oneEmbattleS[entryIndex]
                .GetComponent<TopArenaBattleItemMove>().tamwc = this;

            oneEmbattleS[entryIndex]
                .GetComponent<TopArenaBattleItemMove>().pos = oneEmbattleS[entryIndex].GetComponent<TopArenaMoveItem>().pos;

            entryIndex++;
        }

        // The opponent side is redrawn on every call, including the redraw after each swap.
        ShowOneEnemyHeroIcon(topArenaProxy.TargetInfoDic[(uint)enemyID]);
    }

    //设置我方六英雄的布阵
    private void SetEnemyHero()
    {
        // A fresh dictionary is made on every call, so only the line-ups of the current fight type
        // are present.
        attackEmbattle = new Dictionary<uint, ulong[]>();

        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Each PlayerPrefs key is the user id followed directly by the form id's integer value,
        // with no separator. For user id 5000 and a form whose value is 7, the key is "50007".
        // SaveEmbttle builds its keys the same way.
        string idKey = string.Empty;

        string heroId = string.Empty;

        ulong[] longid;

        // FightType.one loads five line-ups (one to five), three loads six to eight, and six loads
        // nine to eleven. Any other type leaves the dictionary empty.
        switch ((TopArenaProxy.FightType)selfInfo.byFightType)
        {
            case TopArenaProxy.FightType.one:
                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.one).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.one, CEmbattlePos(heroId));

                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.two).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.two, CEmbattlePos(heroId));

                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.three).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.three, CEmbattlePos(heroId));

                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.four).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.four, CEmbattlePos(heroId));

                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.five).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.five, CEmbattlePos(heroId));

                break;

            case TopArenaProxy.FightType.three:
                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.six).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.six, CEmbattlePos(heroId));

                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.seven).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.seven, CEmbattlePos(heroId));

                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.eight).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.eight, CEmbattlePos(heroId));
                break;

            case TopArenaProxy.FightType.six:
                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.nine).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                // longid only holds the parsed array until it is added. The result is the same as
                // the direct calls in the other cases.
                longid = CEmbattlePos(heroId);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.nine, longid);

                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.ten).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                longid = CEmbattlePos(heroId);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.ten, longid);


                idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)TopArenaProxy.TopArenaHero.eleven).ToString());
                heroId = PlayerPrefs.GetString(idKey);
                longid = CEmbattlePos(heroId);
                attackEmbattle.Add((uint)TopArenaProxy.TopArenaHero.eleven, longid);

                break;
        }

        // Runs after all adds so it can tell whether every loaded line-up is empty.
        AttackISNULL();
    }

    //判断二种阵法是否都为空
    private void AttackISNULL()
    {
        // isDefault becomes true as soon as any loaded line-up has a hero. The fallback below runs
        // only when none has one, so a single saved team stops the server teams from filling the
        // others.
        bool isDefault = false;
        foreach (var item in attackEmbattle)
        {
            if (!IsSixEmbattleNull(item.Value))
            {
                isDefault = true;
            }
        }

        if (!isDefault)
        {
            foreach (var item in attackEmbattle)
            {
                if (IsSixEmbattleNull(item.Value))
                {
                    // Falls back to the server's own teams. An empty local line-up takes the six
                    // ids of the vecTeams entry whose dwFormId equals its key, provided that team
                    // is not itself empty. With no matching entry the line-up stays all zeros.
                    for (int i = 0; i < topArenaProxy.TopArenaSelfInfo.vecTeams.Count; i++)
                    {
                        var myEmbattle = new ulong[6]
                            {
                                topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1,
                                topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2,
                                topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3,
                                topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4,
                                topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5,
                                topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6,
                            };

                        if (!IsSixEmbattleNull(myEmbattle) && topArenaProxy.TopArenaSelfInfo.vecTeams[i].dwFormId == item.Key)
                        {

                            // Writes into the array already stored under the key, so the
                            // dictionary itself is not modified while it is being enumerated.
                            item.Value[0] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1;

                            item.Value[1] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2;

                            item.Value[2] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3;

                            item.Value[3] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4;

                            item.Value[4] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5;

                            item.Value[5] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6;
                        }
                    }
                }
            }
        }
    }

    //判断布阵是否为空
    private bool IsSixEmbattleNull(ulong[] camp)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Returns true when every entry is 0 and stops at the first non-zero one. An empty array
        // counts as empty.
        bool isnull = true;

        for (int i = 0; i < camp.Length; i++)
        {
            if (camp[i] != 0)
            {
                isnull = false;
                break;
            }
        }

        return isnull;
    }

    //再次获取布阵
    private ulong[] CEmbattlePos(string str)
    {
        // Parses the comma-separated string written by SaveEmbttle into a fixed six-element array.
        // An id is kept only when HeroDataDic contains it, so heroes missing from the hero data
        // become 0. Example: "101,0,205,0,0,0" with only 101 in HeroDataDic gives [101,0,0,0,0,0].
        // An empty string gives six zeros.
        ulong[] posinfoArray = new ulong[6];

        if (str != string.Empty)
        {
            string[] posinfo = str.Split(',');

            for (int i = 0; i < posinfo.Length; i++)
            {
                // ulong.Parse throws FormatException on a non-numeric part, so the stored string
                // must hold only digits between the commas.
                if (heroproxy.HeroDataDic.ContainsKey(ulong.Parse(posinfo[i])) == true)
                {
                    posinfoArray[i] = ulong.Parse(posinfo[i]);
                }
            }
        }

        return posinfoArray;
    }

    //没有主角
    private bool JudgeNoMainHero(ulong[] uids)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Returns true when any entry equals the player's mainRoleID, and false otherwise,
        // including for an empty array. The loop checks every entry and does not stop early.
        bool hasMainHero = false;
        for (int i = 0; i < uids.Length; i++)
        {
            if (uids[i] == playerProxy.mainRoleID)
            {
                hasMainHero = true;
            }
        }
        return hasMainHero;
    }

    /// <summary>
    /// 是否显示移动按钮
    /// </summary>
    void MSGCut()
    {
        // Puts every panel of both modes into the pick-a-source state: collider on, click routed
        // to MSGEmabttleItem, Exchange marker shown, Move marker hidden. isMove is true in this
        // state and false between the two clicks of a swap.
        isMove = true;

        for (int i = 0; i < moreEmbattleS.Length; i++)
        {
            moreEmbattleS[i].GetComponent<BoxCollider>().enabled = true;

            var bg = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i], "BG");
            UIEventListener.Get(moreEmbattleS[i].gameObject).onClick = MSGEmabttleItem;
            var ek = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Exchange");
            var move = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Move");

            ek.gameObject.SetActive(true);

            move.gameObject.SetActive(false);

        }

        // The 1v1 slots are reset too, whatever the fight type, so the same method serves both
        // modes.
        for (int i = 0; i < oneEmbattleS.Length; i++)
        {
            oneEmbattleS[i].GetComponent<BoxCollider>().enabled = true;

            var bg = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i], "BG");
            UIEventListener.Get(oneEmbattleS[i].gameObject).onClick = MSGEmabttleItem;
            var ek = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Exchange");
            var move = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Move");
            ek.gameObject.SetActive(true);
            move.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 显示我方3V3和6V6的布阵头像
    /// </summary>
    void SetMoreHeroIcon()
    {
        // Switches to the three-row panel, then removes the IconPrefab(Clone) child from every
        // cell of the three rows before redrawing. Cells whose seat is now empty are left blank.
        onePar.SetActive(false);
        morePar.SetActive(true);

        for (int i = 0; i < moreEmbattleS1.Length; i++)
        {
            var IconPrefab = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS1[i], "IconPrefab(Clone)");

            if (IconPrefab != null)
            {
                GameObject.DestroyImmediate(IconPrefab.gameObject);
            }
        }

        for (int i = 0; i < moreEmbattleS2.Length; i++)
        {
            var IconPrefab = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS2[i], "IconPrefab(Clone)");

            if (IconPrefab != null)
            {
                GameObject.Destroy(IconPrefab.gameObject);
            }
        }

        for (int i = 0; i < moreEmbattleS3.Length; i++)
        {
            var IconPrefab = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleS3[i], "IconPrefab(Clone)");

            if (IconPrefab != null)
            {
                GameObject.Destroy(IconPrefab.gameObject);
            }
        }

        // j counts entries in enumeration order. The first line-up's form id goes to
        // moreEmbattleS[0], the second to [1], and so on, which must stay within the available
        // panels.
        int j = 0;

        foreach (var item in attackEmbattle)
        {
            SetHeroIcon(item.Key, item.Value);

            moreEmbattleS[j]
                .GetComponent<TopArenaMoveItem>().dwFormId = item.Key;

            moreEmbattleS[j]
                .GetComponent<TopArenaBattleItemMove>().dwFormId = item.Key;

            moreEmbattleS[j]
                .GetComponent<TopArenaBattleItemMove>().tamwc = this;

            moreEmbattleS[j]
                .GetComponent<TopArenaBattleItemMove>().pos = moreEmbattleS[j].GetComponent<TopArenaMoveItem>().pos;
            j++;
        }

        ShowMoreEnemyHeroIcon(topArenaProxy.TargetInfoDic[(uint)enemyID]);
    }

    //设置我方头像
    private void SetHeroIcon(uint dwFormId, ulong[] forms)
    {
        // fight and speed add up MaxFight and the Speed property over the non-zero seats. Example:
        // two heroes with MaxFight 1200 and 800 and speeds 90 and 110 give "[b]2000" and "[b]200".
        int fight = 0;
        int speed = 0;

        // dwFormId minus TopArenaHero.six equal to 0, 1 or 2 picks row 1, 2 or 3 and summary panel
        // 0, 1 or 2. The later blocks keyed on TopArenaHero.nine pick the same rows. uint minus
        // int is evaluated as long, so a form id below the base gives a negative offset and
        // matches no block.
        if (dwFormId - (int)TopArenaProxy.TopArenaHero.six == 0)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    GameObject IconPrefab = Game.GetResourceManager().GetIconByKey(null,
                                                       (int)forms[i], IconType.HeroIcon, 10, IconSize.Thick);

                    // Seat i of the line-up goes to cell i of the row. The icon is centred at half
                    // scale with its collider off.
                    IconPrefab.transform.parent = moreEmbattleS1[i].transform;

                    IconPrefab.transform.localScale = Vector3.one * 0.5f;

                    IconPrefab.transform.localPosition = Vector3.zero;

                    IconPrefab.GetComponent<BoxCollider>().enabled = false;

                    RecruitHero heroPro = heroproxy.GetRecruitHero(forms[i]);
                    IconPrefab.GetComponent<UIIconManager>().SetStar((int)heroPro.Star, false);
                    IconPrefab.GetComponent<UIIconManager>().SetNewHeroLv((int)heroPro.Level);
                    IconPrefab.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroPro.EvolutionID);
                    IconPrefab.GetComponent<UIIconManager>().SetHeroAwake(heroPro.HeroTalentData.AwakeLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroPro.GetHeroArms.GetLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetPlayerIcon((int)heroPro.SkinID, CampProxy.mLastSelfRank);

                    fight = fight + heroPro.MaxFight;

                    speed = speed + heroPro.AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }

            var textfight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[0].gameObject, "Sprite/Fight");
            var textespeed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[0].gameObject, "Sprite/Speed");
            textespeed.text = string.Format("[b]{0}", speed);
            textfight.text = string.Format("[b]{0}", fight);
            // Both labels sit under the same Sprite parent, so the fight call, made second,
            // decides visibility. The panel appears whenever the fight total is above 0.
            ShowLabelActive(textespeed, speed);
            ShowLabelActive(textfight, fight);
        }

        if (dwFormId - (int)TopArenaProxy.TopArenaHero.six == 1)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    GameObject IconPrefab = Game.GetResourceManager().GetIconByKey(null,
                                                          (int)forms[i], IconType.HeroIcon, 10, IconSize.Thick);

                    IconPrefab.transform.parent = moreEmbattleS2[i].transform;

                    IconPrefab.transform.localScale = Vector3.one * 0.5f;

                    IconPrefab.transform.localPosition = Vector3.zero;

                    IconPrefab.GetComponent<BoxCollider>().enabled = false;

                    RecruitHero heroPro = heroproxy.GetRecruitHero(forms[i]);
                    IconPrefab.GetComponent<UIIconManager>().SetStar((int)heroPro.Star, false);
                    IconPrefab.GetComponent<UIIconManager>().SetNewHeroLv((int)heroPro.Level);
                    IconPrefab.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroPro.EvolutionID);
                    IconPrefab.GetComponent<UIIconManager>().SetHeroAwake(heroPro.HeroTalentData.AwakeLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroPro.GetHeroArms.GetLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetPlayerIcon((int)heroPro.SkinID, CampProxy.mLastSelfRank);

                    fight = fight + heroPro.MaxFight;

                    speed = speed + heroPro.AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }

            var textfight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[1].gameObject, "Sprite/Fight");
            var textespeed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[1].gameObject, "Sprite/Speed");
            textespeed.text = string.Format("[b]{0}", speed);
            textfight.text = string.Format("[b]{0}", fight);
            ShowLabelActive(textespeed, speed);
            ShowLabelActive(textfight, fight);
        }

        if (dwFormId - (int)TopArenaProxy.TopArenaHero.six == 2)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    GameObject IconPrefab = Game.GetResourceManager().GetIconByKey(null,
                                                          (int)forms[i], IconType.HeroIcon, 10, IconSize.Thick);

                    IconPrefab.transform.parent = moreEmbattleS3[i].transform;

                    IconPrefab.transform.localScale = Vector3.one * 0.5f;

                    IconPrefab.transform.localPosition = Vector3.zero;

                    IconPrefab.GetComponent<BoxCollider>().enabled = false;

                    RecruitHero heroPro = heroproxy.GetRecruitHero(forms[i]);
                    IconPrefab.GetComponent<UIIconManager>().SetStar((int)heroPro.Star, false);
                    IconPrefab.GetComponent<UIIconManager>().SetNewHeroLv((int)heroPro.Level);
                    IconPrefab.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroPro.EvolutionID);
                    IconPrefab.GetComponent<UIIconManager>().SetHeroAwake(heroPro.HeroTalentData.AwakeLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroPro.GetHeroArms.GetLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetPlayerIcon((int)heroPro.SkinID, CampProxy.mLastSelfRank);

                    fight = fight + heroPro.MaxFight;

                    speed = speed + heroPro.AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }

            var textfight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[2].gameObject, "Sprite/Fight");
            var textespeed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[2].gameObject, "Sprite/Speed");
            textespeed.text = string.Format("[b]{0}", speed);
            textfight.text = string.Format("[b]{0}", fight);
            ShowLabelActive(textespeed, speed);
            ShowLabelActive(textfight, fight);
        }

        // Same drawing as the TopArenaHero.six blocks, for form ids counted from
        // TopArenaHero.nine, into the same three rows and summary panels.
        if (dwFormId - (int)TopArenaProxy.TopArenaHero.nine == 0)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    GameObject IconPrefab = Game.GetResourceManager().GetIconByKey(null,
                                                    (int)forms[i], IconType.HeroIcon, 10, IconSize.Thick);

                    IconPrefab.transform.parent = moreEmbattleS1[i].transform;

                    IconPrefab.transform.localScale = Vector3.one * 0.5f;

                    IconPrefab.transform.localPosition = Vector3.zero;

                    IconPrefab.GetComponent<BoxCollider>().enabled = false;

                    RecruitHero heroPro = heroproxy.GetRecruitHero(forms[i]);
                    IconPrefab.GetComponent<UIIconManager>().SetStar((int)heroPro.Star, false);
                    IconPrefab.GetComponent<UIIconManager>().SetNewHeroLv((int)heroPro.Level);
                    IconPrefab.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroPro.EvolutionID);
                    IconPrefab.GetComponent<UIIconManager>().SetHeroAwake(heroPro.HeroTalentData.AwakeLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroPro.GetHeroArms.GetLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetPlayerIcon((int)heroPro.SkinID, CampProxy.mLastSelfRank);

                    fight = fight + heroPro.MaxFight;

                    speed = speed + heroPro.AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }

            var textfight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[0].gameObject, "Sprite/Fight");
            var textespeed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[0].gameObject, "Sprite/Speed");
            textespeed.text = string.Format("[b]{0}", speed);
            textfight.text = string.Format("[b]{0}", fight);
            ShowLabelActive(textespeed, speed);
            ShowLabelActive(textfight, fight);
        }

        if (dwFormId - (int)TopArenaProxy.TopArenaHero.nine == 1)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    GameObject IconPrefab = Game.GetResourceManager().GetIconByKey(null,
                                                          (int)forms[i], IconType.HeroIcon, 10, IconSize.Thick);

                    IconPrefab.transform.parent = moreEmbattleS2[i].transform;

                    IconPrefab.transform.localScale = Vector3.one * 0.5f;

                    IconPrefab.transform.localPosition = Vector3.zero;

                    IconPrefab.GetComponent<BoxCollider>().enabled = false;

                    RecruitHero heroPro = heroproxy.GetRecruitHero(forms[i]);
                    IconPrefab.GetComponent<UIIconManager>().SetStar((int)heroPro.Star, false);
                    IconPrefab.GetComponent<UIIconManager>().SetNewHeroLv((int)heroPro.Level);
                    IconPrefab.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroPro.EvolutionID);
                    IconPrefab.GetComponent<UIIconManager>().SetHeroAwake(heroPro.HeroTalentData.AwakeLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroPro.GetHeroArms.GetLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetPlayerIcon((int)heroPro.SkinID, CampProxy.mLastSelfRank);

                    fight = fight + heroPro.MaxFight;

                    speed = speed + heroPro.AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }

            var textfight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[1].gameObject, "Sprite/Fight");
            var textespeed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[1].gameObject, "Sprite/Speed");
            textespeed.text = string.Format("[b]{0}", speed);
            textfight.text = string.Format("[b]{0}", fight);
            ShowLabelActive(textespeed, speed);
            ShowLabelActive(textfight, fight);
        }

        if (dwFormId - (int)TopArenaProxy.TopArenaHero.nine == 2)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != 0)
                {
                    GameObject IconPrefab = Game.GetResourceManager().GetIconByKey(null,
                                                            (int)forms[i], IconType.HeroIcon, 10, IconSize.Thick);

                    IconPrefab.transform.parent = moreEmbattleS3[i].transform;

                    IconPrefab.transform.localScale = Vector3.one * 0.5f;

                    IconPrefab.transform.localPosition = Vector3.zero;

                    IconPrefab.GetComponent<BoxCollider>().enabled = false;

                    RecruitHero heroPro = heroproxy.GetRecruitHero(forms[i]);
                    IconPrefab.GetComponent<UIIconManager>().SetStar((int)heroPro.Star, false);
                    IconPrefab.GetComponent<UIIconManager>().SetNewHeroLv((int)heroPro.Level);
                    IconPrefab.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroPro.EvolutionID);
                    IconPrefab.GetComponent<UIIconManager>().SetHeroAwake(heroPro.HeroTalentData.AwakeLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetArmsIcon((int)forms[i], heroPro.GetHeroArms.GetLevel);
                    IconPrefab.GetComponent<UIIconManager>().SetPlayerIcon((int)heroPro.SkinID, CampProxy.mLastSelfRank);

                    fight = fight + heroPro.MaxFight;

                    speed = speed + heroPro.AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }

            var textfight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[2].gameObject, "Sprite/Fight");
            var textespeed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleS[2].gameObject, "Sprite/Speed");
            textespeed.text = string.Format("[b]{0}", speed);
            textfight.text = string.Format("[b]{0}", fight);
            ShowLabelActive(textespeed, speed);
            ShowLabelActive(textfight, fight);
        }
    }

    void ShowLabelActive(UILabel label, int sum)
    {
        // Toggles the label's parent rather than the label itself. A sum of 0 or less hides the
        // whole Sprite group that holds both Fight and Speed.
        if (sum > 0)
        {
            label.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            label.transform.parent.gameObject.SetActive(false);
        }
    }

    #region 移动了敌人的位置调换
    public void SetItemEnterCamp(uint cFormId, uint tFormId)
    {
        // Public entry for a swap between two form ids. MSGEmbattleMove calls it with the picked
        // source first.
        RefreshMoveItem(cFormId, tFormId);
    }

    private void RefreshMoveItem(uint cFormId, uint tFormId)
    {
        // Swaps the two line-up arrays between the keys. Both ids must already be keys, or the
        // indexer throws KeyNotFoundException. With the same id twice nothing changes, but the
        // redraw and the save still run.
        var tid = attackEmbattle[cFormId];

        var cid = attackEmbattle[tFormId];

        attackEmbattle[cFormId] = cid;

        attackEmbattle[tFormId] = tid;

        // Redraws the current mode so the icons and totals follow the swapped arrays.
        switch ((uint)selfInfo.byFightType)
        {
            case (uint)TopArenaProxy.FightType.one:
                SetOneHeroIcon();
                break;
            case (uint)TopArenaProxy.FightType.three:
            case (uint)TopArenaProxy.FightType.six:
                SetMoreHeroIcon();
                break;
            default:
                break;
        }

        // Saved right after the swap so the new order is what SetEnemyHero loads next time.
        SaveEmbttle();
    }
    #endregion

    private void SaveEmbttle()
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        foreach (var item in attackEmbattle)
        {
            // Writes every line-up, not only the two that were swapped, as six comma-separated ids
            // such as "101,0,0,0,0,0". This is the format CEmbattlePos parses, and the key matches
            // the one SetEnemyHero reads.
            var lineupText = string.Format("{0},{1},{2},{3},{4},{5}", item.Value[0], item.Value[1], item.Value[2], item.Value[3], item.Value[4], item.Value[5]);
            var idKey = string.Format("{0}{1}", player.playerBaseInfo.userID, ((int)item.Key).ToString());
            PlayerPrefs.SetString(idKey, lineupText);
        }
    }

    private void ShowMoreEnemyHeroIcon(TopArenaProxy.TopArenaTargetData data)
    {
        // Clears old IconPrefab(Clone) children from all enemy cells, then draws each team in
        // targetEmbattleList. A team's dwFormId, not its position in the list, decides which row
        // it fills.
        for (int i = 0; i < moreEmbattleEnemyS1.Length; i++)
        {
            var IconPrefab = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS1[i], "IconPrefab(Clone)");

            if (IconPrefab != null)
            {
                GameObject.DestroyImmediate(IconPrefab.gameObject);
            }
        }

        for (int i = 0; i < moreEmbattleEnemyS2.Length; i++)
        {
            var IconPrefab = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS2[i], "IconPrefab(Clone)");

            if (IconPrefab != null)
            {
                GameObject.Destroy(IconPrefab.gameObject);
            }
        }

        for (int i = 0; i < moreEmbattleEnemyS3.Length; i++)
        {
            var IconPrefab = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS3[i], "IconPrefab(Clone)");

            if (IconPrefab != null)
            {
                GameObject.Destroy(IconPrefab.gameObject);
            }
        }

        for (int i = 0; i < data.targetEmbattleList.Count; i++)
        {
            SetMoreEnemyHeroIcon(data.targetEmbattleList[i]);
        }
    }

    //设置敌方6英雄的布阵
    private void SetMoreEnemyHeroIcon(SanGuo.Protocol.RoleFormInfoWithPowerStar team)
    {
        // A null team is skipped, leaving its row as it was after clearing.
        if (team == null)
        {
            return;
        }

        // team.form must hold at least six ids. Seat i maps to cell i of the chosen row.
        List<ulong> uids = new List<ulong>() { team.form[0], team.form[1], team.form[2], team.form[3], team.form[4], team.form[5] };

        Dictionary<ulong, HeroShowInfo> heroFashion = new Dictionary<ulong, HeroShowInfo>();
        // heroFashion maps a hero tid to its display data. The tids must be distinct, because
        // Dictionary.Add throws ArgumentException on a repeated key. A seat whose id is not in the
        // map still gets an icon, just without star, level or other decoration.
        for (int i = 0; i < team.heros.Count; i++)
        {
            heroFashion.Add(team.heros[i].tid, team.heros[i]);
        }


        // Offsets 0 to 2 from TopArenaHero.six, and offsets 3 to 5, both map to rows 1, 2 and 3.
        // They differ only in the number subtracted from dwFormId for the hide check. Any other
        // offset draws nothing.
        switch (team.dwFormId - (int)TopArenaProxy.TopArenaHero.six)
        {
            case 0:
                var textfight = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS1[0].transform.parent.gameObject, "Sprite/Fight");
                var textespeed = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS1[0].transform.parent.gameObject, "Sprite/Speed");
                // Power and speed are written first. They are overwritten with question marks if
                // any cell of the team turns out hidden.
                textfight.text = string.Format("[b]{0}", team.dwFormPower);
                textespeed.text = string.Format("[b]{0}", team.dwFormSpeed);

                for (int i = 0; i < uids.Count; i++)
                {
                    var question = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS1[i].gameObject, "Question").gameObject;

                    // A team is revealed only when CUpgradeFight is 1 and TopArenaTroopsHide
                    // returns false for the player's zone, the opponent's rank and a value derived
                    // from the form id. Otherwise each cell shows its Question marker and both
                    // totals read ???????.
                    if (topArenaProxy.CUpgradeFight == 1)
                    {
                        if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 35))
                        {
                            if (uids[i] != 0)
                            {

                                GameObject icon = null;
                                // Looks for an existing Btn icon in the cell to hand back to
                                // GetIconByKey. Naming the result Btn lets later redraws find it
                                // again.
                                for (int k = 0; k < moreEmbattleEnemyS1[i].transform.childCount; k++)
                                {
                                    if (moreEmbattleEnemyS1[i].transform.GetChild(k).name.Contains("Btn"))
                                    {
                                        icon = moreEmbattleEnemyS1[i].transform.GetChild(k).gameObject;
                                    }
                                }
                                icon = Game.GetResourceManager().GetIconByKey(icon, (int)uids[i], IconType.HeroIcon, 10, IconSize.Thick);

                                icon.transform.parent = moreEmbattleEnemyS1[i].transform;

                                icon.transform.localScale = Vector3.one * 0.5f;

                                icon.transform.localPosition = Vector3.zero;

                                icon.GetComponent<BoxCollider>().enabled = false;

                                icon.name = "Btn";

                                // Decoration comes from the server's HeroShowInfo for this tid.
                                // SetPlayerIcon gets the hero id and the opponent's campTitle here
                                // instead of a skin id.
                                if (heroFashion.ContainsKey(uids[i]))
                                {
                                    icon.GetComponent<UIIconManager>().SetStar(heroFashion[uids[i]].star, false);
                                    icon.GetComponent<UIIconManager>().SetNewHeroLv(heroFashion[uids[i]].level);
                                    icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroFashion[uids[i]].evolveid);
                                    icon.GetComponent<UIIconManager>().SetHeroAwake((int)heroFashion[uids[i]].awakeLv);
                                    icon.GetComponent<UIIconManager>().SetArmsIcon((int)uids[i], (int)heroFashion[uids[i]].armsLv);

                                    icon.GetComponent<UIIconManager>().SetPlayerIcon((int)uids[i], topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                    icon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                }
                            }
                            // The Question marker is turned off for every revealed cell, empty
                            // seats included.
                            question.SetActive(false);
                        }
                        else
                        {
                            question.SetActive(true);
                            textfight.text = string.Format("[b]{0}", "???????");
                            textespeed.text = string.Format("[b]{0}", "???????");
                        }
                    }
                    else
                    {
                        question.SetActive(true);
                        textfight.text = string.Format("[b]{0}", "???????");
                        textespeed.text = string.Format("[b]{0}", "???????");
                    }
                }

                break;
            case 1:
                var textfight_1 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS2[0].transform.parent.gameObject, "Sprite/Fight");
                var textespeed_1 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS2[0].transform.parent.gameObject, "Sprite/Speed");
                textfight_1.text = string.Format("[b]{0}", team.dwFormPower);
                textespeed_1.text = string.Format("[b]{0}", team.dwFormSpeed);

                for (int i = 0; i < uids.Count; i++)
                {
                    var question = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS2[i].gameObject, "Question").gameObject;

                    if (topArenaProxy.CUpgradeFight == 1)
                    {
                        if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 35))
                        {
                            if (uids[i] != 0)
                            {
                                GameObject icon = null;
                                for (int k = 0; k < moreEmbattleEnemyS2[i].transform.childCount; k++)
                                {
                                    if (moreEmbattleEnemyS2[i].transform.GetChild(k).name.Contains("Btn"))
                                    {
                                        icon = moreEmbattleEnemyS2[i].transform.GetChild(k).gameObject;
                                    }
                                }
                                icon = Game.GetResourceManager().GetIconByKey(icon, (int)uids[i], IconType.HeroIcon, 10, IconSize.Thick);
                                icon.name = "Btn";
                                icon.transform.parent = moreEmbattleEnemyS2[i].transform;

                                icon.transform.localScale = Vector3.one * 0.5f;

                                icon.transform.localPosition = Vector3.zero;

                                icon.GetComponent<BoxCollider>().enabled = false;

                                if (heroFashion.ContainsKey(uids[i]))
                                {
                                    icon.GetComponent<UIIconManager>().SetStar(heroFashion[uids[i]].star, false);
                                    icon.GetComponent<UIIconManager>().SetNewHeroLv(heroFashion[uids[i]].level);
                                    icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroFashion[uids[i]].evolveid);
                                    icon.GetComponent<UIIconManager>().SetHeroAwake((int)heroFashion[uids[i]].awakeLv);
                                    icon.GetComponent<UIIconManager>().SetArmsIcon((int)uids[i], (int)heroFashion[uids[i]].armsLv);

                                    icon.GetComponent<UIIconManager>().SetPlayerIcon((int)uids[i], topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                    icon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                }
                            }
                            question.SetActive(false);
                        }
                        else
                        {
                            question.SetActive(true);
                            textfight_1.text = string.Format("[b]{0}", "???????");
                            textespeed_1.text = string.Format("[b]{0}", "???????");
                        }
                    }
                    else
                    {
                        question.SetActive(true);
                        textfight_1.text = string.Format("[b]{0}", "???????");
                        textespeed_1.text = string.Format("[b]{0}", "???????");
                    }
                }
                break;
            case 2:
                var textfight_2 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS3[0].transform.parent.gameObject, "Sprite/Fight");
                var textespeed_2 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS3[0].transform.parent.gameObject, "Sprite/Speed");
                textfight_2.text = string.Format("[b]{0}", team.dwFormPower);
                textespeed_2.text = string.Format("[b]{0}", team.dwFormSpeed);

                for (int i = 0; i < uids.Count; i++)
                {
                    var question = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS3[i].gameObject, "Question").gameObject;
                    if (topArenaProxy.CUpgradeFight == 1)
                    {
                        if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 35))
                        {
                            if (uids[i] != 0)
                            {
                                GameObject icon = null;
                                for (int k = 0; k < moreEmbattleEnemyS3[i].transform.childCount; k++)
                                {
                                    if (moreEmbattleEnemyS3[i].transform.GetChild(k).name.Equals("Btn"))
                                    {
                                        icon = moreEmbattleEnemyS3[i].transform.GetChild(k).gameObject;
                                    }
                                }
                                icon = Game.GetResourceManager().GetIconByKey(icon, (int)uids[i], IconType.HeroIcon, 10, IconSize.Thick);

                                icon.transform.parent = moreEmbattleEnemyS3[i].transform;

                                icon.transform.localScale = Vector3.one * 0.5f;

                                icon.transform.localPosition = Vector3.zero;

                                icon.GetComponent<BoxCollider>().enabled = false;

                                icon.name = "Btn";
                                if (heroFashion.ContainsKey(uids[i]))
                                {
                                    icon.GetComponent<UIIconManager>().SetStar(heroFashion[uids[i]].star, false);
                                    icon.GetComponent<UIIconManager>().SetNewHeroLv(heroFashion[uids[i]].level);
                                    icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroFashion[uids[i]].evolveid);
                                    icon.GetComponent<UIIconManager>().SetHeroAwake((int)heroFashion[uids[i]].awakeLv);
                                    icon.GetComponent<UIIconManager>().SetArmsIcon((int)uids[i], (int)heroFashion[uids[i]].armsLv);

                                    icon.GetComponent<UIIconManager>().SetPlayerIcon((int)uids[i], topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                    icon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                }
                            }
                            question.SetActive(false);
                        }
                        else
                        {
                            question.SetActive(true);
                            textfight_2.text = string.Format("[b]{0}", "???????");
                            textespeed_2.text = string.Format("[b]{0}", "???????");
                        }
                    }
                    else
                    {
                        question.SetActive(true);
                        textespeed_2.text = string.Format("[b]{0}", "???????");
                        textfight_2.text = string.Format("[b]{0}", "???????");
                    }
                }
                break;
            case 3:

                // Offsets 3 to 5 repeat the row handling of offsets 0 to 2. Only the hide check's
                // third argument changes.
                var textfight_3 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS1[0].transform.parent.gameObject, "Sprite/Fight");
                var textespeed_3 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS1[0].transform.parent.gameObject, "Sprite/Speed");

                textespeed_3.text = string.Format("[b]{0}", team.dwFormSpeed);
                textfight_3.text = string.Format("[b]{0}", team.dwFormPower);
                for (int i = 0; i < uids.Count; i++)
                {
                    var question = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS1[i].gameObject, "Question").gameObject;
                    if (topArenaProxy.CUpgradeFight == 1)
                    {
                        if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 38))
                        {

                            if (uids[i] != 0)
                            {
                                GameObject icon = null;
                                for (int k = 0; k < moreEmbattleEnemyS1[i].transform.childCount; k++)
                                {
                                    if (moreEmbattleEnemyS1[i].transform.GetChild(k).name.Contains("Btn"))
                                    {
                                        icon = moreEmbattleEnemyS1[i].transform.GetChild(k).gameObject;
                                    }
                                }
                                icon = Game.GetResourceManager().GetIconByKey(icon, (int)uids[i], IconType.HeroIcon, 10, IconSize.Thick);

                                icon.transform.parent = moreEmbattleEnemyS1[i].transform;

                                icon.transform.localScale = Vector3.one * 0.5f;

                                icon.transform.localPosition = Vector3.zero;

                                icon.GetComponent<BoxCollider>().enabled = false;
                                icon.name = "Btn";
                                if (heroFashion.ContainsKey(uids[i]))
                                {
                                    icon.GetComponent<UIIconManager>().SetStar(heroFashion[uids[i]].star, false);
                                    icon.GetComponent<UIIconManager>().SetNewHeroLv(heroFashion[uids[i]].level);
                                    icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroFashion[uids[i]].evolveid);
                                    icon.GetComponent<UIIconManager>().SetHeroAwake((int)heroFashion[uids[i]].awakeLv);
                                    icon.GetComponent<UIIconManager>().SetArmsIcon((int)uids[i], (int)heroFashion[uids[i]].armsLv);

                                    icon.GetComponent<UIIconManager>().SetPlayerIcon((int)uids[i], topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                    icon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                }
                            }
                            question.SetActive(false);
                        }
                        else
                        {
                            question.SetActive(true);
                            textfight_3.text = string.Format("[b]{0}", "???????");
                            textespeed_3.text = string.Format("[b]{0}", "???????");
                        }
                    }
                    else
                    {
                        question.SetActive(true);
                        textfight_3.text = string.Format("[b]{0}", "???????");
                        textespeed_3.text = string.Format("[b]{0}", "???????");
                    }
                }
                break;
            case 4:
                var textfight_4 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS2[0].transform.parent.gameObject, "Sprite/Fight");
                var textespeed_4 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS2[0].transform.parent.gameObject, "Sprite/Speed");

                textespeed_4.text = string.Format("[b]{0}", team.dwFormSpeed);
                textfight_4.text = string.Format("[b]{0}", team.dwFormPower);
                for (int i = 0; i < uids.Count; i++)
                {
                    var question = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS2[i].gameObject, "Question").gameObject;
                    if (topArenaProxy.CUpgradeFight == 1)
                    {
                        if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 38))
                        {
                            if (uids[i] != 0)
                            {
                                GameObject icon = null;
                                for (int k = 0; k < moreEmbattleEnemyS2[i].transform.childCount; k++)
                                {
                                    if (moreEmbattleEnemyS2[i].transform.GetChild(k).name.Contains("Btn"))
                                    {
                                        icon = moreEmbattleEnemyS2[i].transform.GetChild(k).gameObject;
                                    }
                                }
                                icon = Game.GetResourceManager().GetIconByKey(icon, (int)uids[i], IconType.HeroIcon, 10, IconSize.Thick);

                                icon.transform.parent = moreEmbattleEnemyS2[i].transform;

                                icon.transform.localScale = Vector3.one * 0.5f;

                                icon.transform.localPosition = Vector3.zero;

                                icon.GetComponent<BoxCollider>().enabled = false;

                                icon.name = "Btn";
                                if (heroFashion.ContainsKey(uids[i]))
                                {
                                    icon.GetComponent<UIIconManager>().SetStar(heroFashion[uids[i]].star, false);
                                    icon.GetComponent<UIIconManager>().SetNewHeroLv(heroFashion[uids[i]].level);
                                    icon.GetComponent<UIIconManager>().SetHeroAwake((int)heroFashion[uids[i]].awakeLv);
                                    icon.GetComponent<UIIconManager>().SetArmsIcon((int)uids[i], (int)heroFashion[uids[i]].armsLv);
                                    icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroFashion[uids[i]].evolveid);
                                    icon.GetComponent<UIIconManager>().SetPlayerIcon((int)uids[i], topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                    icon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                }
                            }
                            question.SetActive(false);
                        }
                        else
                        {
                            question.SetActive(true);
                            textfight_4.text = string.Format("[b]{0}", "???????");
                            textespeed_4.text = string.Format("[b]{0}", "???????");
                        }
                    }
                    else
                    {
                        question.SetActive(true);
                        textfight_4.text = string.Format("[b]{0}", "???????");
                        textespeed_4.text = string.Format("[b]{0}", "???????");
                    }
                }
                break;
            case 5:
                var textfight_5 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS3[0].transform.parent.gameObject, "Sprite/Fight");
                var textespeed_5 = PublicFunction.GetComponentByLocalPath<UILabel>(moreEmbattleEnemyS3[0].transform.parent.gameObject, "Sprite/Speed");

                textfight_5.text = string.Format("[b]{0}", team.dwFormPower);
                textespeed_5.text = string.Format("[b]{0}", team.dwFormSpeed);
                for (int i = 0; i < uids.Count; i++)
                {
                    var question = PublicFunction.GetComponentByLocalPath<Transform>(moreEmbattleEnemyS3[i].gameObject, "Question").gameObject;
                    if (topArenaProxy.CUpgradeFight == 1)
                    {
                        if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)topArenaProxy.TargetInfoDic[(uint)enemyID].targetInfo.dwRank, (int)team.dwFormId - 38))
                        {
                            if (uids[i] != 0)
                            {
                                GameObject icon = null;
                                for (int k = 0; k < moreEmbattleEnemyS3[i].transform.childCount; k++)
                                {
                                    if (moreEmbattleEnemyS3[i].transform.GetChild(k).name.Contains("Btn"))
                                    {
                                        icon = moreEmbattleEnemyS3[i].transform.GetChild(k).gameObject;
                                    }
                                }
                                icon = Game.GetResourceManager().GetIconByKey(icon, (int)uids[i], IconType.HeroIcon, 10, IconSize.Thick);

                                icon.transform.parent = moreEmbattleEnemyS3[i].transform;

                                icon.transform.localScale = Vector3.one * 0.5f;

                                icon.transform.localPosition = Vector3.zero;

                                icon.GetComponent<BoxCollider>().enabled = false;

                                if (heroFashion.ContainsKey(uids[i]))
                                {
                                    icon.GetComponent<UIIconManager>().SetStar(heroFashion[uids[i]].star, false);
                                    icon.GetComponent<UIIconManager>().SetNewHeroLv(heroFashion[uids[i]].level);
                                    icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroFashion[uids[i]].evolveid);
                                    icon.GetComponent<UIIconManager>().SetHeroAwake((int)heroFashion[uids[i]].awakeLv);
                                    icon.GetComponent<UIIconManager>().SetArmsIcon((int)uids[i], (int)heroFashion[uids[i]].armsLv);

                                    icon.GetComponent<UIIconManager>().SetPlayerIcon((int)uids[i], topArenaProxy.TargetInfoDic[(uint)enemyID].showInfo.campTitle);
                                    icon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                }
                            }
                            question.SetActive(false);
                        }
                        else
                        {
                            question.SetActive(true);
                            textfight_5.text = string.Format("[b]{0}", "???????");
                            textespeed_5.text = string.Format("[b]{0}", "???????");
                        }
                    }
                    else
                    {
                        question.SetActive(true);
                        textfight_5.text = string.Format("[b]{0}", "???????");
                        textespeed_5.text = string.Format("[b]{0}", "???????");
                    }
                }
                break;
            default:
                break;
        }
    }

    //显示敌方1V1的布阵头像
    private void ShowOneEnemyHeroIcon(TopArenaProxy.TopArenaTargetData data)
    {
        // Team i of the opponent goes to oneEnemyEmbattleS[i], so that array must be at least as
        // long as targetEmbattleList. For every seat j the hide check is repeated with i + 1 as
        // its third argument. A hidden team shows ??????? and its Question marker.
        for (int i = 0; i < data.targetEmbattleList.Count; i++)
        {
            for (int j = 0; j < data.targetEmbattleList[i].form.Count; j++)
            {
                GameObject question = PublicFunction.GetComponentByLocalPath<Transform>(oneEnemyEmbattleS[i].gameObject, "Question").gameObject;

                var textfight = PublicFunction.GetComponentByLocalPath<UILabel>(oneEnemyEmbattleS[i].gameObject, "Sprite/Fight");

                var textespeed = PublicFunction.GetComponentByLocalPath<UILabel>(oneEnemyEmbattleS[i].gameObject, "Sprite/Speed");

                if (topArenaProxy.CUpgradeFight == 1)
                {
                    if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)data.targetInfo.dwRank, i + 1))
                    {
                        // Each non-zero seat reuses the slot's single Btn icon, so when a team has
                        // several heroes the last non-zero seat is what remains shown.
                        if (data.targetEmbattleList[i].form[j] != 0)
                        {
                            GameObject icon = null;
                            for (int k = 0; k < oneEnemyEmbattleS[i].transform.childCount; k++)
                            {
                                if (oneEnemyEmbattleS[i].transform.GetChild(k).name.Contains("Btn"))
                                {
                                    icon = oneEnemyEmbattleS[i].transform.GetChild(k).gameObject;
                                }
                            }
                            icon = Game.GetResourceManager().GetIconByKey(icon, (int)data.targetEmbattleList[i].form[j], IconType.HeroIcon, 10, IconSize.Thick);

                            //显示1v1时伙伴英雄的时装
                            HeroShowInfo roleFashion = new HeroShowInfo();
                            // roleFashion starts as a new HeroShowInfo and is replaced by the
                            // heros entry whose tid matches the seat. With no match, the new
                            // object's fields drive the decoration.
                            for (var k = 0; k < data.targetEmbattleList[i].heros.Count; k++)
                            {
                                if (data.targetEmbattleList[i].form[j] == data.targetEmbattleList[i].heros[k].tid)
                                {
                                    roleFashion = data.targetEmbattleList[i].heros[k];
                                }
                            }

                            // A non-zero dwFashionId reloads the icon with the fashion id in place
                            // of the hero id.
                            if (roleFashion != null && roleFashion.dwFashionId != 0)
                            {
                                icon = Game.GetResourceManager().GetIconByKey(icon,
                                    (int)roleFashion.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                            }

                            icon.name = "Btn";
                            icon.GetComponent<UIIconManager>().SetStar(roleFashion.star, false);
                            icon.GetComponent<UIIconManager>().SetNewHeroLv(roleFashion.level);
                            icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)roleFashion.evolveid);
                            icon.GetComponent<UIIconManager>().SetHeroAwake((int)roleFashion.awakeLv);
                            icon.GetComponent<UIIconManager>().SetArmsIcon((int)roleFashion.tid, (int)roleFashion.armsLv);
                            icon.GetComponent<UIIconManager>().SetPlayerIcon((int)roleFashion.tid, data.showInfo.campTitle);
                            icon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);

                            icon.transform.parent = oneEnemyEmbattleS[i].transform;

                            // Placed 12 units down at 0.6 scale, matching the player's 1v1 icons
                            // drawn by SetOneHeroIcon.
                            icon.transform.localPosition = new Vector3(0, -12, 0);

                            icon.transform.localScale = Vector3.one * 0.6f;

                            textfight.gameObject.SetActive(true);

                            textespeed.gameObject.SetActive(true);

                            // The team totals come from the server's dwFormPower and dwFormSpeed
                            // rather than from adding up the seats.
                            textfight.text = string.Format("[b]{0}", data.targetEmbattleList[i].dwFormPower);

                            textespeed.text = string.Format("[b]{0}", data.targetEmbattleList[i].dwFormSpeed);

                        }
                        question.SetActive(false);
                    }
                    else
                    {
                        textfight.text = string.Format("[b]{0}", "???????");
                        textespeed.text = string.Format("[b]{0}", "???????");
                        question.SetActive(true);
                    }
                }
                else
                {
                    textfight.text = string.Format("[b]{0}", "???????");
                    textespeed.text = string.Format("[b]{0}", "???????");
                    question.SetActive(true);
                }
            }
        }
    }
    #endregion

    #region 进行调换
    /// <summary>
    /// 选择交换对象
    /// </summary>
    /// <param name="go"></param>
    private void MSGEmabttleItem(GameObject go)
    {
        // First click of a swap. It records the clicked panel's form id as the source and sets
        // isMove to false. The source panel's click becomes MSGCancel and both its markers are
        // hidden. Every other panel's click becomes MSGEmbattleMove and shows its Move marker.
        Game.GetAudioManager().PlayUIAudio(700039);
        dwFormId = go.GetComponent<TopArenaMoveItem>().dwFormId;
        isMove = false;

        // The 1v1 slots are used for FightType.one. Every other type goes through the three-row
        // panels.
        if (selfInfo.byFightType == (uint)TopArenaProxy.FightType.one)
        {
            for (int i = 0; i < oneEmbattleS.Length; i++)
            {
                var ek = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Exchange");
                var move = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Move");
                // Panels are matched by the form id written during drawing, not by object, so the
                // match follows the ids as the last redraw left them.
                if (oneEmbattleS[i].GetComponent<TopArenaMoveItem>().dwFormId == dwFormId)
                {
                    UIEventListener.Get(oneEmbattleS[i]).onClick = MSGCancel;

                    var bg = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i], "BG");

                    ek.gameObject.SetActive(false);

                    move.gameObject.SetActive(false);

                }
                else
                {
                    UIEventListener.Get(oneEmbattleS[i]).onClick = MSGEmbattleMove;

                    ek.gameObject.SetActive(false);

                    move.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < moreEmbattleS.Length; i++)
            {
                var ek = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Exchange");
                var move = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Move");
                if (moreEmbattleS[i].GetComponent<TopArenaMoveItem>().dwFormId == dwFormId)
                {
                    UIEventListener.Get(moreEmbattleS[i]).onClick = MSGCancel;

                    var bg = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i], "BG");

                    ek.gameObject.SetActive(false);

                    move.gameObject.SetActive(false);

                }
                else
                {
                    UIEventListener.Get(moreEmbattleS[i]).onClick = MSGEmbattleMove;

                    ek.gameObject.SetActive(false);

                    move.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 对阵型的交换
    /// </summary>
    /// <param name="go"></param>
    private void MSGEmbattleMove(GameObject go)
    {
        // Second click of a swap. It swaps the source line-up with the clicked panel's, which
        // redraws and saves, then MSGCut restores the pick-a-source state for the next swap.
        Game.GetAudioManager().PlayUIAudio(700039);
        SetItemEnterCamp(dwFormId, go.GetComponent<TopArenaMoveItem>().dwFormId);
        MSGCut();
    }

    /// <summary>
    /// 取消交换
    /// </summary>
    /// <param name="go"></param>
    private void MSGCancel(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // Turns off every collider and marker in both modes. MSGCut at the end turns the colliders
        // and Exchange markers back on and re-routes the clicks, so the net result is the
        // pick-a-source state. dwFormId keeps the old source until the next first click overwrites
        // it.
        for (int i = 0; i < moreEmbattleS.Length; i++)
        {
            moreEmbattleS[i].GetComponent<BoxCollider>().enabled = false;

            var bg = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i], "BG");
            var ek = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Exchange");
            var move = PublicFunction.GetComponentByLocalPath<UISprite>(moreEmbattleS[i].gameObject, "Move");

            ek.gameObject.SetActive(false);

            move.gameObject.SetActive(false);
        }

        for (int i = 0; i < oneEmbattleS.Length; i++)
        {
            oneEmbattleS[i].GetComponent<BoxCollider>().enabled = false;

            var bg = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i], "BG");
            var ek = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Exchange");
            var move = PublicFunction.GetComponentByLocalPath<UISprite>(oneEmbattleS[i].gameObject, "Move");

            ek.gameObject.SetActive(false);

            move.gameObject.SetActive(false);

        }

        MSGCut();
    }
    #endregion


    /// <summary>
    /// 前往布阵界面
    /// </summary>
    /// <param name="go"></param>
    public void MSGEmbattle(GameObject go)
    {
        // Opens TopArenaEmbattleWnd on the max layer with enemyID as its argument, and only then
        // closes TopArenaBattleEmbattleWnd.
        Game.GetAudioManager().PlayUIAudio(700039);
        Game.GetUIManager().OpenWnd(TopArenaEmbattleWnd.NAME, true, true, enemyID, EUILayer.MaxLayer);
        Game.GetUIManager().CloseWnd(TopArenaBattleEmbattleWnd.NAME);
    }

    #region 确认战斗
    private void MSGCombat(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700005);
        // The collider is disabled at once so repeated taps cannot queue more requests. It is
        // enabled again only on the refused path below.
        go.GetComponent<BoxCollider>().enabled = false;

        NGTopArenaReqFightTarget ng = new NGTopArenaReqFightTarget();

        TopArenaProxy.TopArenaTargetData data = topArenaProxy.TargetInfoDic[(uint)enemyID];

        // The request carries the opponent's user id and rank from TargetInfoDic, the current
        // CUpgradeFight flag, and the fight type from selfInfo.
        ng.stFightInfo = new TopArenaType();
        ng.dwTargetUserId = data.targetInfo.dwUserId;

        ng.dwTargetRank = data.targetInfo.dwRank;
        ng.byUpgradeFight = topArenaProxy.CUpgradeFight;

        ng.stFightInfo.byFightType = selfInfo.byFightType;
        // One TopArenaOneTeam per line-up, in enumeration order. byGiftId and dwTeamPower are
        // fixed at 0, and the six seats are copied in order, with 0 meaning an empty seat.
        foreach (var item in attackEmbattle)
        {
            TopArenaOneTeam one = new TopArenaOneTeam();
            one.byGiftId = 0;
            one.dwFormId = item.Key;
            one.dwTeamPower = 0;
            one.vecTeamHero = new NGReqSaveCamp();
            one.vecTeamHero.id1 = item.Value[0];
            one.vecTeamHero.id2 = item.Value[1];
            one.vecTeamHero.id3 = item.Value[2];
            one.vecTeamHero.id4 = item.Value[3];
            one.vecTeamHero.id5 = item.Value[4];
            one.vecTeamHero.id6 = item.Value[5];

            ng.stFightInfo.vecTeams.Add(one);

        }

        // Only the first confirmed tap sends the request. Any later tap on this component
        // re-enables the button and posts a localized notice instead.
        if (bl)
        {
            bl = false;
            TopArenaProxy.SendReqTopArenaFightTarget(ng);
        }
        else
        {
            go.GetComponent<BoxCollider>().enabled = true;
            Facade.Instance.SendNotification(1114117,
                 Game.GetLanguageByKey("Des0xDC0d"));
        }
    }
    #endregion

    private void MSGClose(GameObject go)
    {
        // Closes the window named TopArenaBattleEmbattleWnd, the same one MSGEmbattle closes.
        Game.GetAudioManager().PlayUIAudio(700039);
        Game.GetUIManager().CloseWnd(TopArenaBattleEmbattleWnd.NAME);
    }

    //判断布阵是否为空
    private bool IsEmbattleNull(ulong[] camp)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Same test as IsSixEmbattleNull: true when every id is 0, stopping at the first non-zero
        // one. An empty array counts as empty.
        bool isnull = true;

        for (int i = 0; i < camp.Length; i++)
        {
            if (camp[i] != 0)
            {
                isnull = false;
                break;
            }
        }

        return isnull;
    }
}

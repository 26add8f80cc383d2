/*
 * Lets the player assign owned heroes to ranked-arena formations, then either sends the changed
 * lineups to the server (defence) or stores them on the device and sends a fight request (attack).
 * TopArenaEmbattleData is the entry point. It loads every formation of one fight type into
 * currentEmbattlePos as a six-slot array of hero uids, keyed by formation id: 31–35 for the
 * single-hero type, 36–38 and 39–41 for the two multi-team types. It then calls SetFightType and
 * SetTroop, which choose the team being edited and rebuild the hero list and the slots. Taps run
 * MSGUpBattle and MSGUnBattle, which edit currentEmbattlePos in place and keep sum, totalForce and
 * totalSpeed in step with it. The close, Save and Combat handlers read currentEmbattlePos back
 * out, so it must be loaded before any handler fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;


public class TopArenaEmbattleWndComponent : MonoBehaviour
{
    /// <summary>
    /// Template that EmbattleHeroItem clones for every placed hero and every flying copy. The
    /// placing code sets the bg, name and pos members of its UI_EmbattleHeroItem on each clone.
    /// </summary>
    public UI_EmbattleHeroItem heroItem;
    public GameObject close;
    /// <summary>
    /// Parent of the temporary copies that fly between the hero list and the slots. Each copy is
    /// destroyed by MoveOverItem or MoveOverItemOver when its tween completes.
    /// </summary>
    public GameObject movePar;
    public UISprite bg;
    /// <summary>
    /// Recycling list of hero rows. Each row shows EachPageNum heroes side by side. NewShowHeroItem
    /// sets its row count and installs InitHeroItemDataMain as the callback that fills a row when
    /// it comes into view.
    /// </summary>
    public PUIWrapContent wrap;
    /// <summary>
    /// Count of heroes in topArenaHeroBaseList. InitHeroItemDataMain hides the cells of the last
    /// row whose hero index reaches this value.
    /// </summary>
    public int num;
    /// <summary>
    /// Copied from the wrap each time the list is built; EachTypeNum is the number of heroes per
    /// row and EachTypeSpacing the horizontal gap between cloned cells.
    /// </summary>
    protected int EachTypeNum;
    protected int EachTypeSpacing;
    public UILabel sumLab;
    public UILabel fight;
    public UILabel limitLab;
    /// <summary>
    /// Slots for the single-hero type. efpOne[k] shows formation id 31 + k, so formation 33 is
    /// efpOne[2]; each slot's pos is 1-based, which is why callers index with pos - 1.
    /// </summary>
    public EmbattleFormationPos[] efpOne;
    /// <summary>
    /// Six slots of the team being edited in a multi-team type. efpMore[k] shows index k of
    /// currentEmbattlePos[(uint)embattleType]; slot pos values are 1-based.
    /// </summary>
    public EmbattleFormationPos[] efpMore;
    /// <summary>
    /// Opponent slots. efpOneEnemy[i] shows the opponent's team i for the single-hero type, and
    /// efpMoreEnemy[i] shows slot i of the opponent team matching the current team number.
    /// </summary>
    public EmbattleFormationPos[] efpOneEnemy;
    public EmbattleFormationPos[] efpMoreEnemy;
    public GameObject attackSp;//标记进攻
    public GameObject enemyEmabttlePar;//进攻阵容展示
    public GameObject enemyEmabttleOnePar;
    public GameObject enemyEmabttleMorePar;
    public GameObject troopBtnPar;//整队按钮面板
    public GameObject typePar;//类型按钮
    /// <summary>
    /// Team buttons 1–3. MSGTroop parses each button's GameObject name as the team number, and each
    /// has a Num child label that shows placed/MaxSum for its team.
    /// </summary>
    public GameObject[] TroopBtnS;
    /// <summary>
    /// Fight-type buttons. MSGFightType parses each GameObject name as a FightType value, so the
    /// names must match the enum's numbers.
    /// </summary>
    public GameObject[] TypeBtnS;
    /// <summary>
    /// SetTroop makes exactly one of nextBtn, saveBtn and combatBtn visible for the current team
    /// and mode.
    /// </summary>
    public GameObject nextBtn;
    public GameObject saveBtn;
    public GameObject combatBtn;
    /// <summary>
    /// Power and speed totals of the lineup being edited. The more* labels belong to the multi-team
    /// panel and the one* labels to the single-hero panel; the tween callbacks pick one pair by
    /// embattleFightType.
    /// </summary>
    public UILabel moreFightLabel;
    public UILabel oneFightLabel;
    public UILabel moreSpeedLabel;
    public UILabel oneSpeedLabel;
    /// <summary>
    /// Panel showing the opponent team's power and speed. SetTroop hides it whenever the opponent's
    /// heroes are concealed.
    /// </summary>
    public GameObject enemyFight;
    /// <summary>
    /// Team number within a multi-team type. SetTroop and the handlers subtract 1 to index
    /// TroopBtnS and the opponent's targetEmbattleList, so team two uses index 1.
    /// </summary>
    public enum EmbattleTroops
    {
        one = 1,
        two = 2,
        three = 3,
    }
    /// <summary>
    /// Attack reads the lineups from PlayerPrefs and shows the opponent. Guard reads the player's
    /// stored server lineups and can save them back.
    /// </summary>
    public enum EmbattleType
    {
        Attack = 1,
        Guard = 2,
    }
    private ulong currentID;
    /// <summary>
    /// Heroes counted as placed; MSGUpBattle refuses to place more once it reaches MaxSum, and
    /// ShowNoIcon compares it with MaxSum. The single-hero type counts across all its formations,
    /// while the multi-team types count only the current team.
    /// </summary>
    private int sum;
    /// <summary>
    /// Sums of MaxFight and of the Speed property of the placed heroes, over the same scope as sum.
    /// They are rebuilt from zero by SetOneEmbattle and SetMoreEmbattle and adjusted by each add or
    /// remove.
    /// </summary>
    private float totalForce;
    private float totalSpeed;
    private int index;
    /// <summary>
    /// Formation id of the team being edited. Its uint value is the key into currentEmbattlePos,
    /// and an id that was not loaded makes the indexer throw KeyNotFoundException.
    /// </summary>
    private EmbattleProxy.EmbattleType embattleType;
    /// <summary>
    /// Value the animated power and speed labels count up from. It changes only when a label tween
    /// completes, through FightMoveOver and SpeedMoveOver.
    /// </summary>
    private int originalFight;
    private int originalSpeed;
    public GameObject onePar;
    public GameObject morePar;
    private EmbattleTroops embattleTroop;
    private TopArenaProxy topArenaProxy;
    private EmbattleType embattlePattern;
    private TopArenaProxy.FightType embattleFightType;
    private HeroProxy heroproxy;
    /// <summary>
    /// Hero uid to list wrapper, rebuilt by SetHeroList. All placing and removing code looks heroes
    /// up here. The slot fillers skip uids missing from it, while direct lookups by the handlers
    /// throw on a missing uid.
    /// </summary>
    private Dictionary<ulong, TopArenaProxy.TopArenaHeroBase> heroSortDic = new Dictionary<ulong, TopArenaProxy.TopArenaHeroBase>();
    /// <summary>
    /// Cap on placed heroes. SetFightType sets it from the type's PeakArenaFormat, adding 4 for the
    /// single-hero type.
    /// </summary>
    private int MaxSum = 6;
    private Dictionary<TopArenaProxy.FightType, TopArenaType> TopArenateamInfoDic = new Dictionary<TopArenaProxy.FightType, TopArenaType>();
    private Dictionary<uint, TopArenaOneTeam> embattleOne = new Dictionary<uint, TopArenaOneTeam>();
    private Dictionary<uint, TopArenaOneTeam> embattleThree = new Dictionary<uint, TopArenaOneTeam>();
    private Dictionary<uint, TopArenaOneTeam> embattleSix = new Dictionary<uint, TopArenaOneTeam>();
    private Dictionary<uint, TopArenaOneTeam> currentEmbattle = new Dictionary<uint, TopArenaOneTeam>();
    /// <summary>
    /// Working lineup of the type on screen: formation id to six hero uids, where 0 means an empty
    /// slot. The single-hero type writes and clears its hero at index 1 of each array.
    /// </summary>
    private Dictionary<uint, ulong[]> currentEmbattlePos = new Dictionary<uint, ulong[]>();
    /// <summary>
    /// Stored lineups of each type while another type is on screen. Guard mode fills them from the
    /// server, SetFightType clones one into currentEmbattlePos, and MSGFightType and SaveEmbattle
    /// write the working copy back. SaveEmbattle builds its request from all three.
    /// </summary>
    private Dictionary<uint, ulong[]> oneEmbattlePosDic = new Dictionary<uint, ulong[]>();
    private Dictionary<uint, ulong[]> threeEmbattlePosDic = new Dictionary<uint, ulong[]>();
    private Dictionary<uint, ulong[]> sixEmbattlePosDic = new Dictionary<uint, ulong[]>();
    private int heroNum;
    private RecruitHero itemInfo;
    /// <summary>
    /// Opponent key; it is cast to uint to look up TargetInfoDic in SetTroop and MSGCombat.
    /// </summary>
    private ulong enemyId;
    /// <summary>
    /// Set by embattleHeroCountMeet: true when the hero's job is listed in the type's JoinJob.
    /// MSGUpBattle reads it only after a refusal, to choose which message to show.
    /// </summary>
    private bool noEmabttleBl;
    /// <summary>
    /// Backing list of the hero rows in sort order; the cell for list index i shows
    /// topArenaHeroBaseList[i].
    /// </summary>
    private List<TopArenaProxy.TopArenaHeroBase> topArenaHeroBaseList = new List<TopArenaProxy.TopArenaHeroBase>();
    /// <summary>
    /// True until the first fight request is sent. MSGCombat sends only while it is true, and
    /// nothing in this class sets it back.
    /// </summary>
    private bool canRequestFight = true;
    private float oneTime = 1f;                    //战力滚动的特效时间
    private float twoTime = 2f;                  //战力满阵型的特效时间
    /// <summary>
    /// Wires the close, background, type, team, Save, Next and Combat handlers once. Loading the
    /// data is left to TopArenaEmbattleData, whose state every handler reads.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(close).onClick = MSGClose;
        UIEventListener.Get(bg.gameObject).onClick = MSGClose;
        for (int i = 0; i < TypeBtnS.Length; i++)
        {
            UIEventListener.Get(TypeBtnS[i].gameObject).onClick = MSGFightType;
        }
        for (int i = 0; i < TroopBtnS.Length; i++)
        {
            UIEventListener.Get(TroopBtnS[i].gameObject).onClick = MSGTroop;
            GameObject troops = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[i].gameObject, "Troops").gameObject;
        }
        UIEventListener.Get(saveBtn).onClick = MSGSave;
        UIEventListener.Get(nextBtn).onClick = MSGNext;
        UIEventListener.Get(combatBtn).onClick = MSGCombat;
        
    }
    void Update()
    {
       
    }
    public void TopArenaEmbattleData(TopArenaProxy.FightType type, EmbattleType pattern,ulong enemy = 0ul)
    {
        // Loads a fight type's lineups and shows the first team. In attack mode, enemy 0 falls
        // back to the first key of TargetInfoDic. currentEmbattlePos and the per-formation team
        // dictionaries are recreated on each call, and the hero proxy is fetched first because
        // CEmbattlePos reads it.
        heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        topArenaProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
        enemyId = enemy;
        if (pattern == EmbattleType.Attack && enemy == 0ul)
        {
           List<uint> targetIds = new List<uint>(topArenaProxy.TargetInfoDic.Keys);
            enemyId = targetIds[0];
        }
        embattleFightType = type;
        TopArenateamInfoDic = new Dictionary<TopArenaProxy.FightType, TopArenaType>(topArenaProxy.TopArenateamInfoDic);
        embattlePattern = pattern;
        currentEmbattle = new Dictionary<uint, TopArenaOneTeam>();
        embattleOne = new Dictionary<uint, TopArenaOneTeam>();
        embattleThree = new Dictionary<uint, TopArenaOneTeam>();
        embattleSix = new Dictionary<uint, TopArenaOneTeam>();
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        currentEmbattlePos = new Dictionary<uint, ulong[]>();
        #region 进攻
        // Attack lineups come only from the device. The PlayerPrefs key is the user id followed by
        // the formation id, so user 1001 and formation 36 give "100136". A missing key returns an
        // empty string, which CEmbattlePos turns into six zeros.
        if (pattern == EmbattleType.Attack)
        {
            attackSp.SetActive(true);
            typePar.SetActive(false);
            enemyEmabttlePar.SetActive(true);
            string prefsKey = string.Empty;                
            string name = string.Empty;
            // Five single-hero formations are read for type one, and three teams each for types
            // three and six; the ids are the same ones MSGClose writes back.
            switch (type)
            {
                case TopArenaProxy.FightType.one:
                    prefsKey = playerProxy.playerBaseInfo.userID + 31.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(31, CEmbattlePos(name));
                    prefsKey = playerProxy.playerBaseInfo.userID + 32.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(32, CEmbattlePos(name));
                    prefsKey = playerProxy.playerBaseInfo.userID + 33.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(33, CEmbattlePos(name));
                    prefsKey = playerProxy.playerBaseInfo.userID + 34.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(34, CEmbattlePos(name));
                    prefsKey = playerProxy.playerBaseInfo.userID + 35.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(35, CEmbattlePos(name));
                    break;
                case TopArenaProxy.FightType.three:
                    prefsKey = playerProxy.playerBaseInfo.userID + 36.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(36, CEmbattlePos(name));
                    prefsKey = playerProxy.playerBaseInfo.userID + 37.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(37, CEmbattlePos(name));
                    prefsKey = playerProxy.playerBaseInfo.userID + 38.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(38, CEmbattlePos(name));
                    break;
                case TopArenaProxy.FightType.six:
                    prefsKey = playerProxy.playerBaseInfo.userID + 39.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(39, CEmbattlePos(name));
                    prefsKey = playerProxy.playerBaseInfo.userID + 40.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(40, CEmbattlePos(name));
                    prefsKey = playerProxy.playerBaseInfo.userID + 41.ToString();
                    name = PlayerPrefs.GetString(prefsKey);
                    currentEmbattlePos.Add(41, CEmbattlePos(name));
                    break;
            }
            // The fallback runs before SetFightType, so the team labels and slots drawn afterwards
            // already count the heroes it copied in.
            AttackISNULL();
            SetFightType(type);
        }
        #endregion
        #region 防御
        else
        {
            attackSp.SetActive(false);
            enemyEmabttlePar.SetActive(false);
            typePar.SetActive(true);
            // Guard mode copies each stored server team's six hero ids into the per-type
            // dictionary under its dwFormId. SetFightType then clones the dictionary for the
            // requested type into currentEmbattlePos.
            foreach (var sortItem in topArenaProxy.TopArenateamInfoDic)
            {
                if (sortItem.Key == TopArenaProxy.FightType.one)
                {
                    for (int i = 0; i < sortItem.Value.vecTeams.Count; i++)
                    {
                        embattleOne.Add(sortItem.Value.vecTeams[i].dwFormId, sortItem.Value.vecTeams[i]);
                        oneEmbattlePosDic.Add(sortItem.Value.vecTeams[i].dwFormId, new ulong[]
                        {
                            sortItem.Value.vecTeams[i].vecTeamHero.id1,
                            sortItem.Value.vecTeams[i].vecTeamHero.id2,
                            sortItem.Value.vecTeams[i].vecTeamHero.id3,
                            sortItem.Value.vecTeams[i].vecTeamHero.id4,
                            sortItem.Value.vecTeams[i].vecTeamHero.id5,
                            sortItem.Value.vecTeams[i].vecTeamHero.id6,
                        });
                    }
                }
                if (sortItem.Key == TopArenaProxy.FightType.six)
                {
                    for (int i = 0; i < sortItem.Value.vecTeams.Count; i++)
                    {
                        embattleSix.Add(sortItem.Value.vecTeams[i].dwFormId, sortItem.Value.vecTeams[i]);
                        sixEmbattlePosDic.Add(sortItem.Value.vecTeams[i].dwFormId, new ulong[]
                        {
                            sortItem.Value.vecTeams[i].vecTeamHero.id1,
                            sortItem.Value.vecTeams[i].vecTeamHero.id2,
                            sortItem.Value.vecTeams[i].vecTeamHero.id3,
                            sortItem.Value.vecTeams[i].vecTeamHero.id4,
                            sortItem.Value.vecTeams[i].vecTeamHero.id5,
                            sortItem.Value.vecTeams[i].vecTeamHero.id6,
                        });
                    }
                }
                if (sortItem.Key == TopArenaProxy.FightType.three)
                {
                    for (int i = 0; i < sortItem.Value.vecTeams.Count; i++)
                    {
                        embattleThree.Add(sortItem.Value.vecTeams[i].dwFormId, sortItem.Value.vecTeams[i]);
                        threeEmbattlePosDic.Add(sortItem.Value.vecTeams[i].dwFormId, new ulong[]
                        {
                            sortItem.Value.vecTeams[i].vecTeamHero.id1,
                            sortItem.Value.vecTeams[i].vecTeamHero.id2,
                            sortItem.Value.vecTeams[i].vecTeamHero.id3,
                            sortItem.Value.vecTeams[i].vecTeamHero.id4,
                            sortItem.Value.vecTeams[i].vecTeamHero.id5,
                            sortItem.Value.vecTeams[i].vecTeamHero.id6,
                        });
                    }
                }
            }
            SetFightType(type);
        }
        #endregion
    }
    //防止防守阵容为空
    private void AttackISNULL ()
    {
        // Runs only when every formation read from the device is empty. One non-empty formation
        // keeps all device picks exactly as read. Otherwise each empty formation takes the
        // non-empty team in TopArenaSelfInfo with the same dwFormId, and a formation with no such
        // team stays empty.
        bool anyNonEmpty = false;
        foreach (var sortItem in currentEmbattlePos)
        {
            if (!IsSixEmbattleNull(sortItem.Value))
            {
                anyNonEmpty = true;
            }
        }
        if (!anyNonEmpty)
        {
            foreach (var sortItem in currentEmbattlePos)
            {
                if (IsSixEmbattleNull(sortItem.Value))
                {
                    for (int i = 0;i < topArenaProxy.TopArenaSelfInfo.vecTeams.Count; i++)
                    {
                        ulong[] serverTeam = new ulong[]
                        {
                            topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1,
                            topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2,
                            topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3,
                            topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4,
                            topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5,
                            topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6,
                        };
                        if (!IsSixEmbattleNull(serverTeam) && topArenaProxy.TopArenaSelfInfo.vecTeams[i].dwFormId == sortItem.Key)
                        {
                            // Writes into the existing array rather than replacing it. foreach
                            // over the dictionary allows this because no key is added or removed,
                            // and the change is visible through currentEmbattlePos.
                            sortItem.Value[0] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id1;
                            sortItem.Value[1] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id2;
                            sortItem.Value[2] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id3;
                            sortItem.Value[3] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id4;
                            sortItem.Value[4] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id5;
                            sortItem.Value[5] = topArenaProxy.TopArenaSelfInfo.vecTeams[i].vecTeamHero.id6;
                        }
                    }
                }
            }
        }
        
    }
    ulong[] CEmbattlePos(string strSaveData)
    {
        // Parses a saved "id1,...,id6" string by position. A uid the player no longer owns (absent
        // from HeroDataDic) leaves its slot 0. So "0,5501,0,0,0,0" yields 5501 at index 1 only if
        // hero 5501 is still owned, and an empty string gives six zeros.
        ulong[] arry = new ulong[6];
        if (strSaveData != string.Empty)
        {
            string[] posInfo = strSaveData.Split(',');
            for (int i = 0; i < posInfo.Length; i++)
            {
                if (heroproxy.HeroDataDic.ContainsKey(ulong.Parse(posInfo[i])))
                {
                    arry[i] = ulong.Parse(posInfo[i]);
                }
            }
        }

        return arry;
    }
    #region
    private void SetTroop(EmbattleTroops troops)
    {
        // Makes troops the team being edited. It chooses embattleType, sets the team button
        // highlights and which of Next/Save/Combat shows, and redraws the opponent in attack mode.
        // It then rebuilds the hero list and the slots. The single-hero type has no team buttons
        // and always uses kLeagueFormId1, because all its formations are on screen together.
        embattleTroop = troops;
        switch (embattleFightType)
        {
            case  TopArenaProxy.FightType.one:
                embattleType = EmbattleProxy.EmbattleType.kLeagueFormId1;
                troopBtnPar.SetActive(false);
                if (embattlePattern == EmbattleType.Attack)
                {
                    enemyEmabttleOnePar.SetActive(true);
                    enemyEmabttleMorePar.SetActive(false);
                    nextBtn.SetActive(false);
					combatBtn.SetActive(true);
					saveBtn.SetActive(false);
                    // Previous opponent icons are destroyed at once so a redraw does not stack new
                    // icons on old ones.
                    for (int i = 0; i < efpOneEnemy.Length; i++)
                    {
                        if (efpOneEnemy[i].item != null)
                        {
                            DestroyImmediate(efpOneEnemy[i].item);
                            efpOneEnemy[i].item = null;
                        }
                    }
                    // The opponent's data must already be in TargetInfoDic; the indexer throws
                    // KeyNotFoundException for a key it lacks.
                    TopArenaProxy.TopArenaTargetData data = topArenaProxy.TargetInfoDic[(uint)enemyId];
                    // Opponent team i is drawn into efpOneEnemy[i], so the opponent list may be no
                    // longer than that slot array.
                    for (int i = 0; i < data.targetEmbattleList.Count; i++)
                    {
                        for (int j = 0; j < data.targetEmbattleList[i].form.Count; j++)
                        {
                            GameObject wen = PublicFunction.GetComponentByLocalPath<Transform>(efpOneEnemy[i].gameObject, "Question").gameObject;
                            // Opponent heroes show only when CUpgradeFight is 1 and
                            // TopArenaTroopsHide returns false for the player's zone, the
                            // opponent's rank and the 1-based team number i + 1. Otherwise the
                            // slot's Question child is shown in their place.
                            if (topArenaProxy.CUpgradeFight == 1)
                            {
                                if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)data.targetInfo.dwRank, i + 1))
                                {
                                    if (data.targetEmbattleList[i].form[j] !=0)
                                    {
                                        // The icon is first built from the form entry. The
                                        // matching HeroShowInfo is then found by tid, and when it
                                        // has a fashion id the same icon object is rekeyed to that
                                        // fashion. With no match, heroInfo stays a freshly constructed
                                        // HeroShowInfo.
                                        GameObject heroIcon = Game.GetResourceManager().GetIconByKey(null, (int)data.targetEmbattleList[i].form[j], IconType.HeroIcon, 10, IconSize.Thick);
                                        HeroShowInfo heroInfo = new HeroShowInfo();
                                        for (int k = 0; k < data.targetEmbattleList[i].heros.Count; k++)
                                        {
                                            if (data.targetEmbattleList[i].form[j] == data.targetEmbattleList[i].heros[k].tid)
                                            {
                                                heroInfo = data.targetEmbattleList[i].heros[k];
                                            }
                                        }
                                        if (heroInfo != null && heroInfo.dwFashionId != 0)
                                        {
                                            heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)heroInfo.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                                        }
                                        heroIcon.GetComponent<UIIconManager>().SetStar(heroInfo.star, false);
                                        heroIcon.GetComponent<UIIconManager>().SetNewHeroLv(heroInfo.level);
                                        heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroInfo.evolveid);
                                        heroIcon.GetComponent<UIIconManager>().SetHeroAwake((int)heroInfo.awakeLv);
                                        heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroInfo.dwFashionId, (int)heroInfo.armsLv);
                                        heroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)heroInfo.dwFashionId, data.showInfo.campTitle);
                                        heroIcon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                        heroIcon.transform.parent = efpOneEnemy[i].transform;
                                        heroIcon.transform.localPosition = Vector3.zero;
                                        heroIcon.transform.localScale = Vector3.one * 1.1f;
                                        // Each non-zero form entry of team i replaces the slot's
                                        // item reference, so the slot keeps the last icon created
                                        // for that team.
                                        efpOneEnemy[i].item = heroIcon;
                                    }
                                    wen.SetActive(false);
                                }
                                else
                                {
                                    wen.SetActive(true);
                                }
                            }

                            else
                            {
                                wen.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                   
                    // Defence for the single-hero type edits every formation on one screen, so
                    // only Save is offered.
                    nextBtn.SetActive(false);
                    combatBtn.SetActive(false);
                    saveBtn.SetActive(true);
                }
                break;
            case TopArenaProxy.FightType.three:
                troopBtnPar.SetActive(true);
                if (embattleTroop == EmbattleTroops.one)
                {
                    TroopBtn1(true);
                    TroopBtn2(false);
                    TroopBtn3(false);
                    // Teams 1–3 of this type map to kLeagueFormId6–8, whose values must be the
                    // formation ids 36–38 loaded into currentEmbattlePos.
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId6;
                }
                else if (embattleTroop == EmbattleTroops.two)
                {
                    TroopBtn1(false);
                    TroopBtn2(true);
                    TroopBtn3(false);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId7;
                }
                else if (embattleTroop == EmbattleTroops.three)
                {
                    TroopBtn1(false);
                    TroopBtn2(false);
                    TroopBtn3(true);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId8;
                }
                if (embattlePattern == EmbattleType.Attack)
                {
                    GameObject Sente = PublicFunction.GetComponentByLocalPath<Transform>(morePar, "Sente").gameObject;
                    enemyEmabttleOnePar.SetActive(false);
                    enemyEmabttleMorePar.SetActive(true);
                    for (int i = 0; i < efpMoreEnemy.Length; i++)
                    {
                        if (efpMoreEnemy[i].item != null)
                        {
                            DestroyImmediate(efpMoreEnemy[i].item);
                            efpMoreEnemy[i].item = null;
                        }
                    }
                    TopArenaProxy.TopArenaTargetData data = topArenaProxy.TargetInfoDic[(uint)enemyId];
                    // Team numbers are 1-based, so team two shows targetEmbattleList[1], the
                    // opponent's second team.
                    RoleFormInfoWithPowerStar rolePower = data.targetEmbattleList[(int)embattleTroop - 1];
                    UILabel force = PublicFunction.GetComponentByLocalPath<UILabel>(enemyFight, "Fight/Fight");
                    UILabel  speed = PublicFunction.GetComponentByLocalPath<UILabel>(enemyFight, "Speed/Speed");
                    // The power and speed rows are hidden while their value is 0 and shown
                    // otherwise.
                    force.transform.parent.gameObject.SetActive(rolePower.dwFormPower != 0);
                    speed.transform.parent.gameObject.SetActive(rolePower.dwFormSpeed != 0);
                    force.text = string.Format("[b]{0}", rolePower.dwFormPower);
                    speed.text = string.Format("[b]{0}", rolePower.dwFormSpeed);
                    // Slot i of the opponent's current team goes into efpMoreEnemy[i]. The
                    // visibility rule is the same as for the single-hero type, but uses the
                    // current team number.
                    for (int i = 0; i < rolePower.form.Count; i++)
                    {
                        GameObject wen = PublicFunction.GetComponentByLocalPath<Transform>(efpMoreEnemy[i].gameObject, "Question").gameObject;
                        if (topArenaProxy.CUpgradeFight == 1)
                        {
                            if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)data.targetInfo.dwRank, (int)embattleTroop))
                            {
                                if (rolePower.form[i] != 0)
                                {
                                    GameObject heroIcon = Game.GetResourceManager().GetIconByKey(null, (int)rolePower.form[i], IconType.HeroIcon, 10, IconSize.Thick);
                                    HeroShowInfo heroInfo = new HeroShowInfo();
                                    for (int j = 0; j < rolePower.heros.Count; j++)
                                    {
                                        if (rolePower.form[i] == rolePower.heros[j].tid)
                                        {
                                            heroInfo = rolePower.heros[j];
                                        }
                                    }
                                    if (heroInfo != null && heroInfo.dwFashionId != 0)
                                    {
                                        heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)heroInfo.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                                    }
                                    heroIcon.GetComponent<UIIconManager>().SetStar(heroInfo.star, false);
                                    heroIcon.GetComponent<UIIconManager>().SetNewHeroLv(heroInfo.level);
                                    heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroInfo.evolveid);
                                    heroIcon.GetComponent<UIIconManager>().SetHeroAwake((int)heroInfo.awakeLv);
                                    heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroInfo.tid, (int)heroInfo.armsLv);
                                    heroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)heroInfo.dwFashionId, data.showInfo.campTitle);
                                    heroIcon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                    heroIcon.transform.parent = efpMoreEnemy[i].transform;
                                    heroIcon.transform.localPosition = Vector3.zero;
                                    heroIcon.transform.localScale = Vector3.one * 1.1f;
                                    efpMoreEnemy[i].item = heroIcon;
                                }
                                wen.SetActive(false);
                                enemyFight.SetActive(true);
                            }
                            else
                            {
                                enemyFight.SetActive(false);
                                wen.SetActive(true);
                            }
                        }
                            else
                            {
                                enemyFight.SetActive(false);
                                wen.SetActive(true);
                            }

                    }
					// In attack mode teams one and two offer Next and team three offers Combat.
					// Since MSGNext refuses an empty team, the player reaches the fight only after
					// filling the earlier teams in order.
					saveBtn.SetActive(false);
                    if (embattleTroop != EmbattleTroops.three)
					{
						nextBtn.SetActive(true);
						combatBtn.SetActive(false);
					}
					else
					{
						nextBtn.SetActive(false);
						combatBtn.SetActive(true);
					}
                    if (embattleTroop == EmbattleTroops.one)
                    {
                    }
                    if (embattleTroop == EmbattleTroops.two)
                    {
                    }
                   
                }
                else
                {
                    // In defence mode teams one and two offer Next and team three offers Save;
                    // Combat never shows here.
                    combatBtn.SetActive(false);

                    if (embattleTroop != EmbattleTroops.three)
					{
						nextBtn.SetActive(true);
						saveBtn.SetActive(false);
					}
						
					else
					{
						nextBtn.SetActive(false);
						saveBtn.SetActive(true);
					}
                }
                break;
            case TopArenaProxy.FightType.six:
                troopBtnPar.SetActive(true);
                if (embattleTroop == EmbattleTroops.one)
                {
                    TroopBtn1(true);
                    TroopBtn2(false);
                    TroopBtn3(false);
                    // Teams 1–3 of this type map to kLeagueFormId9–11, which must equal the
                    // formation ids 39–41 loaded for it.
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId9;
                }
                else if (embattleTroop == EmbattleTroops.two)
                {
                    TroopBtn1(false);
                    TroopBtn2(true);
                    TroopBtn3(false);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId10;
                }
                else if (embattleTroop == EmbattleTroops.three)
                {
                    TroopBtn1(false);
                    TroopBtn2(false);
                    TroopBtn3(true);
                    embattleType = EmbattleProxy.EmbattleType.kLeagueFormId11;
                }
                // Same opponent drawing as the three-team type, reading from the same
                // targetEmbattleList by team number.
                if (embattlePattern == EmbattleType.Attack)
                {
                    GameObject Sente = PublicFunction.GetComponentByLocalPath<Transform>(morePar, "Sente").gameObject;
                    enemyEmabttleMorePar.SetActive(true);
                    enemyEmabttleOnePar.SetActive(false);
                    for (int i = 0; i < efpMoreEnemy.Length; i++)
                    {
                        if (efpMoreEnemy[i].item != null)
                        {
                            DestroyImmediate(efpMoreEnemy[i].item);
                            efpMoreEnemy[i].item = null;
                        }
                    }
                    TopArenaProxy.TopArenaTargetData data = topArenaProxy.TargetInfoDic[(uint)enemyId];
                    RoleFormInfoWithPowerStar rolePower = data.targetEmbattleList[(int)embattleTroop - 1];
                    UILabel force = PublicFunction.GetComponentByLocalPath<UILabel>(enemyFight, "Fight/Fight");
                    UILabel speed = PublicFunction.GetComponentByLocalPath<UILabel>(enemyFight, "Speed/Speed");
                    force.transform.parent.gameObject.SetActive(rolePower.dwFormPower != 0);
                    speed.transform.parent.gameObject.SetActive(rolePower.dwFormSpeed != 0);
                    force.text = string.Format("[b]{0}",rolePower.dwFormPower);
                    speed.text = string.Format("[b]{0}",rolePower.dwFormSpeed);
                    for (int i = 0; i < rolePower.form.Count; i++)
                    {
                        GameObject wen = PublicFunction.GetComponentByLocalPath<Transform>(efpMoreEnemy[i].gameObject, "Question").gameObject;
                        if (topArenaProxy.CUpgradeFight == 1)
                        {
                            if (!TopArenaProxy.TopArenaTroopsHide(topArenaProxy.TopArenaSelfInfo.byZoneId, (int)data.targetInfo.dwRank, (int)embattleTroop))
                            {
                                if (rolePower.form[i] != 0)
                                {
                                    GameObject heroIcon = Game.GetResourceManager().GetIconByKey(null, (int)rolePower.form[i], IconType.HeroIcon, 10, IconSize.Thick);
                                    HeroShowInfo heroInfo = new HeroShowInfo();
                                    for (int j = 0; j < rolePower.heros.Count; j++)
                                    {
                                        if (rolePower.form[i] == rolePower.heros[j].tid)
                                        {
                                            heroInfo = rolePower.heros[j];
                                        }
                                    }
                                    if (heroInfo != null && heroInfo.dwFashionId != 0)
                                    {
                                        heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)heroInfo.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                                    }
                                    heroIcon.GetComponent<UIIconManager>().SetStar(heroInfo.star, false);
                                    heroIcon.GetComponent<UIIconManager>().SetNewHeroLv(heroInfo.level);
                                    heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroInfo.evolveid);
                                    heroIcon.GetComponent<UIIconManager>().SetHeroAwake((int)heroInfo.awakeLv);
                                    heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroInfo.tid, (int)heroInfo.armsLv);
                                    heroIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)heroInfo.dwFashionId, data.showInfo.campTitle);
                                    heroIcon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
                                    heroIcon.transform.parent = efpMoreEnemy[i].transform;
                                    heroIcon.transform.localPosition = Vector3.zero;
                                    heroIcon.transform.localScale = Vector3.one * 1.1f;
                                    efpMoreEnemy[i].item = heroIcon;
                                }
                                enemyFight.SetActive(true);
                                wen.SetActive(false);
                                
                            }
                            else
                            {
                                enemyFight.SetActive(false);
                                wen.SetActive(true);
                            }
                        }
                        else
                        {
                            enemyFight.SetActive(false);
                            wen.SetActive(true);
                        }
                    }
                    saveBtn.SetActive(false);
                    if (embattleTroop != EmbattleTroops.three)
                    {
						nextBtn.SetActive(true);
						combatBtn.SetActive(false);
                    }
                    else
                    {
						nextBtn.SetActive(false);
						combatBtn.SetActive(true);
                    }
                    if (embattleTroop == EmbattleTroops.one)
                    {
                    }
                    if (embattleTroop == EmbattleTroops.two)
                    {
                    }
                    
                }
                else
                {
                    combatBtn.SetActive(false);

                    if (embattleTroop != EmbattleTroops.three)
                    {
                        nextBtn.SetActive(true);
                        saveBtn.SetActive(false);
                    }
                    else
                    {
                        nextBtn.SetActive(false);
                        saveBtn.SetActive(true);
                    }
                }
                break;
        }
        // SetHeroList runs first because the slot fillers called by SetGuard look heroes up in the
        // heroSortDic it rebuilds. ShowNoIcon runs last because it reads the sum they recount.
        SetHeroList();
        SetGuard();
        ShowNoIcon();
    }
    #endregion
    #region
    private void SetFightType(TopArenaProxy.FightType type)
    {
        // Shows the single or multi-team panel for the type and highlights its button. In guard
        // mode it replaces currentEmbattlePos with a clone of the stored lineup for that type,
        // while attack mode keeps what TopArenaEmbattleData loaded. MaxSum comes from the type's
        // PeakArenaFormat, and the method always ends by selecting team one.
        embattleFightType = type;
        switch (type)
        {
            case TopArenaProxy.FightType.one:
                TypeBtn1(true);
                TypeBtn2(false);
                TypeBtn3(false);
                onePar.SetActive(true);
                morePar.SetActive(false);
                if (embattlePattern != EmbattleType.Attack)
                {
                    currentEmbattlePos = PublicFunction.Clone<Dictionary<uint, ulong[]>>(oneEmbattlePosDic);
                }
                // The single-hero cap is MatchHeroNum + 4; for example MatchHeroNum 1 gives 5, one
                // per formation 31–35. The count taken below is later reset to zero and recounted
                // by SetOneEmbattle in the same call chain.
                MaxSum = DBStore.instance.getPeakArenaFormat((int)type).MatchHeroNum + 4;
                foreach (var item in currentEmbattlePos)
                {
                    for (int i = 0; i < item.Value.Length; i++)
                    {
                       if (item.Value[i] != 0)
                        {
                            sum++;
                        }
                    }
                }
                break;
            case TopArenaProxy.FightType.three:
                TypeBtn1(false);
                TypeBtn2(true);
                TypeBtn3(false);
                morePar.SetActive(true);
                onePar.SetActive(false);
                if (embattlePattern != EmbattleType.Attack)
                {
                    currentEmbattlePos = PublicFunction.Clone<Dictionary<uint, ulong[]>>(threeEmbattlePosDic);
                }
                MaxSum = DBStore.instance.getPeakArenaFormat((int)type).MatchHeroNum;
                foreach (var item in currentEmbattlePos)
                {
                    int placedCount = 0;
                    for (int i = 0; i < item.Value.Length; i++)
                    {
                        if (item.Value[i] != 0)
                        {
                            placedCount++;
                        }
                    }
                    // Formation id minus 36 picks the team button, so 37 updates TroopBtnS[1].
                    // With 3 heroes placed and MaxSum 5 the label reads "[b]3/5", where [b] is
                    // NGUI bold markup.
                    GameObject countLabel = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)item.Key - 36].gameObject, "Num").gameObject;
                    countLabel.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", placedCount, MaxSum);
                }
                break;
            case TopArenaProxy.FightType.six:
                TypeBtn1(false);
                TypeBtn2(false);
                TypeBtn3(true);
                morePar.SetActive(true);
                onePar.SetActive(false);
                if (embattlePattern != EmbattleType.Attack)
                {
                    currentEmbattlePos = PublicFunction.Clone<Dictionary<uint, ulong[]>>(sixEmbattlePosDic);
                }
                MaxSum = DBStore.instance.getPeakArenaFormat((int)type).MatchHeroNum;
                foreach (var item in currentEmbattlePos)
                {
                    int placedCount = 0;
                    for (int i = 0; i < item.Value.Length; i++)
                    {
                        if (item.Value[i] != 0)
                        {
                            placedCount++;
                        }
                    }
                    // Same team label update for the six-hero type, with its formation ids 39–41
                    // mapping to buttons 0–2.
                    GameObject countLabel = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)item.Key - 39].gameObject, "Num").gameObject;
                    countLabel.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", placedCount, MaxSum);
                }
                break;
        }
        SetTroop(EmbattleTroops.one);
    }
    #endregion
    #region
    private void SetGuard()
    {
        // Fills the player's slots for the current type in both modes. Type one draws all
        // formations at once, while the multi-team types draw only the current team.
        switch (embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                SetOneEmbattle();
                break;
            case TopArenaProxy.FightType.six:
             case  TopArenaProxy.FightType.three:
                SetMoreEmbattle();
                break;
        }
    }
    private void SetAttack()
    {
    }
    GameObject emenyObj(ulong tid, List<HeroShowInfo> heros)
    {
        GameObject go = EmbattleHeroItem((int)tid);
        go.gameObject.SetActive(true);
        HeroShowInfo enmeyInfo = new HeroShowInfo();
        for (int i = 0; i < heros.Count; i++)
        {
            if (heros[i].tid == tid)
            {
                enmeyInfo = heros[i];
            }
        }
        if (enmeyInfo != null)
        {
            go.gameObject.SetActive(true);
            Destroy(go.GetComponent<BoxCollider>());
            Destroy(go.GetComponent<UIDragScrollView>());
            GameObject goIcon = null;
            Transform goChild = go.GetComponent<Transform>();
            bool isBtnIcon = false;
            for (int i = 0; i < goChild.childCount; i++)
            {
                GameObject child = goChild.GetChild(i).gameObject;
                if (child.name.Contains("Btn"))
                {
                    goIcon = Game.GetResourceManager().GetIconByKey(child, (int)enmeyInfo.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
                    isBtnIcon = true;
                }
            }
            if (!isBtnIcon)
            {
                goIcon = Game.GetResourceManager().GetIconByKey(goIcon, (int)enmeyInfo.dwFashionId, IconType.HeroIcon, 10, IconSize.Thick);
            }
            goIcon.name = "Btn";
            goIcon.transform.parent = go.transform;
            goIcon.transform.localScale = Vector3.one;
            goIcon.GetComponent<UIIconManager>().SetNewHeroLv(enmeyInfo.level);
            go.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)enmeyInfo.evolveid);
            go.GetComponent<UIIconManager>().SetHeroAwake((int)enmeyInfo.awakeLv);
            go.GetComponent<UIIconManager>().SetArmsIcon((int)enmeyInfo.dwFashionId, (int)enmeyInfo.armsLv);
            goIcon.GetComponent<UIIconManager>().icon.transform.localRotation = new Quaternion(0, 180, 0, 0);
            goIcon.GetComponent<BoxCollider>().enabled = false;
            goIcon.GetComponent<UIIconManager>().SetStar(enmeyInfo.star, false);
        }
        return go;
    }
    #endregion 
    private void SetMoreEmbattle()
    {
        // Fills the six slots of the current team and recounts sum and the totals from zero, so
        // they cover this team only. Each slot gets MSGUnBattle for taps and a back reference
        // (taew) on its TopArenaEmbattleItemMove.
        totalForce = 0;
        totalSpeed = 0;
        for (int i = 0; i < efpMore.Length; i++)
        {
            efpMore[i].GetComponent<TopArenaEmbattleItemMove>().taew = this;
            UIEventListener.Get(efpMore[i].gameObject).onClick = MSGUnBattle;
        }
        sum = 0;
        ulong[] team = currentEmbattlePos[(uint)embattleType];
        for (int i = 0; i < team.Length; i++)
        {
            if (team[i] != 0)
            {
                if (heroSortDic.ContainsKey(team[i]))
                {
                    sum++;
                    SetMoreEmbattlePosData(i, heroSortDic[team[i]].heroBase);
                    totalForce += heroSortDic[team[i]].heroBase.MaxFight;
                    totalSpeed += heroSortDic[team[i]].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                }
            }
            else
            {
                // An empty entry clears whatever item a previous team left in that slot, together
                // with the slot's stored ids.
                if (efpMore[i].item != null)
                {
                    efpMore[i].mtid = 0;
                    efpMore[i].muid = 0;
                    DestroyImmediate(efpMore[i].item);
                    efpMore[i].item = null;
                }
            }
        }
        moreFightLabel.text = string.Format("[b]{0}", totalForce);
        moreSpeedLabel.text = string.Format("[b]{0}", totalSpeed);
        // The power and speed rows are hidden while their total is 0.
        moreFightLabel.transform.parent.gameObject.SetActive(totalForce > 0);
        moreSpeedLabel.transform.parent.gameObject.SetActive(totalSpeed > 0);
    }
    private void SetMoreEmbattlePosData(int i, RecruitHero info)
    {
        // Builds the placed item for efpMore[i]; mtid and muid both receive the hero's Uid. Any
        // previous item is destroyed immediately. The copy's BoxCollider and UIDragScrollView are
        // removed, and Destroy takes effect at the end of the frame, so taps reach the slot's own
        // handler rather than the copy.
        efpMore[i].mtid = (int)info.Uid;
        efpMore[i].muid = info.Uid;
        if (efpMore[i].item != null)
        {
            DestroyImmediate(efpMore[i].item);
        }
        GameObject go = EmbattleHeroItem((int)info.SkinID);
        go.gameObject.SetActive(true);
        Destroy(go.GetComponent<BoxCollider>());
        Destroy(go.GetComponent<UIDragScrollView>());
        GameObject goIcon = null;
        Transform goChild = go.GetComponent<Transform>();
        bool isBtnIcon = false;
        // A child whose name contains "Btn" is reused as the icon host; without one, a new icon is
        // created and renamed "Btn" so later lookups find it.
        for (int j = 0; j < goChild.childCount; j++)
        {
            GameObject child = goChild.GetChild(j).gameObject;
            if (child.name.Contains("Btn"))
            {
                goIcon = Game.GetResourceManager().GetIconByKey(child, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                isBtnIcon = true;
            }
        }
        if (!isBtnIcon)
        {
            goIcon = Game.GetResourceManager().GetIconByKey(goIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        goIcon.name = "Btn";
        goIcon.transform.parent = go.transform;
        goIcon.transform.localScale = Vector3.one;
        goIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        goIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        goIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        goIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.SkinID, info.GetHeroArms.GetLevel);
        goIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        goIcon.GetComponent<BoxCollider>().enabled = false;
        goIcon.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        goIcon.transform.localPosition = new Vector3(0, 4, 0);
        go.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        // The slot's drag component receives the Uid in both uid and tid, plus the slot's pos. The
        // item copies the same pos.
        efpMore[i].GetComponent<TopArenaEmbattleItemMove>().uid = info.Uid;
        efpMore[i].GetComponent<TopArenaEmbattleItemMove>().tid = (int)info.Uid;
        efpMore[i].GetComponent<TopArenaEmbattleItemMove>().pos = efpMore[i].pos;
        go.GetComponent<UI_EmbattleHeroItem>().pos = efpMore[i].pos;
        go.transform.parent = efpMore[i].transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        efpMore[i].item = go;
    }
    private void SetOneEmbattle()
    {
        // Walks every single-hero formation and draws any non-zero entry into slot id − 31. sum
        // and the totals cover all formations. Empty formations are not cleared here and the label
        // rows are not hidden.
        totalForce = 0;
        totalSpeed = 0;
        for (int i = 0; i < efpOne.Length; i++)
        {           
            efpOne[i].GetComponent<TopArenaEmbattleItemMove>().taew = this;
            UIEventListener.Get(efpOne[i].gameObject).onClick = MSGUnBattle;
        }
        sum = 0;
        foreach (var item in currentEmbattlePos)
        {
            for (int i = 0; i < item.Value.Length; i++)
            {
                if (item.Value[i] != 0)
                {
                    if (heroSortDic.ContainsKey(item.Value[i]))
                    {
                        sum++;
                        SetOneEmbattlePosData((int)item.Key - 31, heroSortDic[item.Value[i]].heroBase);
                        totalForce += heroSortDic[item.Value[i]].heroBase.MaxFight;
                        totalSpeed += heroSortDic[item.Value[i]].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                    }
                    
                }
             
            }
        }
        oneFightLabel.text = string.Format("[b]{0}",totalForce);
        oneSpeedLabel.text = string.Format("[b]{0}",totalSpeed);
    }
    private void SetOneEmbattlePosData(int i, RecruitHero info)
    {       
        // Single-hero counterpart of SetMoreEmbattlePosData. It builds the placed item for
        // efpOne[i] the same way and replaces any previous item there.
        efpOne[i].mtid = (int)info.Uid;
        efpOne[i].muid = info.Uid;
        if (efpOne[i].item != null)
        {
            DestroyImmediate(efpOne[i].item);
        }
        GameObject go = EmbattleHeroItem((int)info.SkinID);
        go.gameObject.SetActive(true);
        Destroy(go.GetComponent<BoxCollider>());
        Destroy(go.GetComponent<UIDragScrollView>());
        GameObject goIcon = null;
        Transform goChild = go.GetComponent<Transform>();
        bool isBtnIcon = false;
        for (int j = 0; j < goChild.childCount; j++)
        {
            GameObject child = goChild.GetChild(j).gameObject;
            if (child.name.Contains("Btn"))
            {
                goIcon = Game.GetResourceManager().GetIconByKey(child, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                isBtnIcon = true;
            }
        }
        if (!isBtnIcon)
        {
            goIcon = Game.GetResourceManager().GetIconByKey(goIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        goIcon.name = "Btn";
        goIcon.transform.parent = go.transform;
        goIcon.transform.localScale = Vector3.one;
        goIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        goIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        goIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        goIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        goIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        goIcon.GetComponent<BoxCollider>().enabled = false;
        goIcon.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        goIcon.transform.localPosition = new Vector3(0, 4, 0);
        go.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        efpOne[i].GetComponent<TopArenaEmbattleItemMove>().uid = info.Uid;
        efpOne[i].GetComponent<TopArenaEmbattleItemMove>().tid = (int)info.Uid;
        efpOne[i].GetComponent<TopArenaEmbattleItemMove>().pos = efpOne[i].pos;
        go.transform.parent = efpOne[i].transform;
        GameObject Sente = PublicFunction.GetComponentByLocalPath<Transform>(efpOne[i].gameObject, "Sente").gameObject;        
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        efpOne[i].item = go;
    }
    private void SetHeroList()
    {
        // Rebuilds the owned-hero list in CommonDefine.SortHeroList order. Each hero is wrapped
        // with where it stands in the loaded lineups: pos is its index in the formation array and
        // embattleType the formation id. A hero found in several formations keeps the last match,
        // and a hero in none keeps the wrapper's defaults.
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        List<RecruitHero> heroList = new List<RecruitHero>(proxy.HeroDataDic.Values);
        heroSortDic = new Dictionary<ulong, TopArenaProxy.TopArenaHeroBase>();
        heroList.Sort(CommonDefine.SortHeroList);
        topArenaHeroBaseList = new List<TopArenaProxy.TopArenaHeroBase>();
        for (int i = 0; i < heroList.Count; i++)
        {
            TopArenaProxy.TopArenaHeroBase heroEntry = new TopArenaProxy.TopArenaHeroBase();
            heroEntry.heroBase = heroList[i];
            foreach (var item in currentEmbattlePos)
            {
                for (int j = 0; j < item.Value.Length; j++)
                {
                    if (item.Value[j] == heroList[i].Uid)
                    {
                        switch (embattleFightType)
                        {
                            case TopArenaProxy.FightType.one:
                                break;
                            case TopArenaProxy.FightType.six:
                            case TopArenaProxy.FightType.three:
                                break;
                        }
                        heroEntry.pos = j;
                        heroEntry.embattleType = item.Key;
                    }
                }
            }
            topArenaHeroBaseList.Add(heroEntry);
            heroSortDic.Add(heroList[i].Uid, heroEntry);
        }
        NewShowHeroItem(topArenaHeroBaseList);
       
    }
    private void NewShowHeroItem(List<TopArenaProxy.TopArenaHeroBase> hero)
    {
        // Row count is the ceiling of heroes per row. For 13 heroes at 5 per row, 13 % 5 = 3, so
        // (13 + 2) / 5 = 3 rows. For 10 heroes it is exactly 2, and with no heroes it is 0.
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        num = hero.Count;
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = ((num + (EachTypeNum - (num % EachTypeNum))) / EachTypeNum);
        }
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0;
        wrap.updateItemCallback = InitHeroItemDataMain;
        wrap.Reset (false);
		// With four rows or fewer the parent UIScrollView is disabled, so the list does not
		// scroll.
		if( wrap.maxNum <= 4 ){
			(wrap.transform.parent.GetComponent<UIScrollView>()).enabled = false;
		}
		else{
			(wrap.transform.parent.GetComponent<UIScrollView>()).enabled = true ;
		}
    }
    private void InitHeroItemDataMain(GameObject item, int index)
    {
        // Each wrap row holds one template child named "Item" plus EachTypeNum − 1 clones named
        // Item0, Item1 and so on. The clones are created once per row, EachTypeSpacing apart to
        // the right of the template, and reused on later refreshes.
        List<bool> boolList = new List<bool>();
        GameObject Item = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> objs = new List<GameObject>();
        for (int j = 0; j < EachTypeNum - 1; j++)
        {
            boolList.Add(false);
        }
        Transform bg = Item.transform.parent;
        for (int i = 0; i < bg.childCount; i++)
        {
            GameObject child = bg.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (child.name.Contains("Item" + j))
                {
                    boolList[j] = true;
                    objs.Add(child);
                }
            }
        }
        for (int j = 0; j < boolList.Count; j++)
        {
            if (boolList[j] == false)
            {
                GameObject childItem = GameObject.Instantiate(Item);
                childItem.transform.parent = Item.transform.parent;
                childItem.transform.localPosition = new Vector3(Item.transform.localPosition.x + (j + 1) * EachTypeSpacing, Item.transform.localPosition.y, Item.transform.localPosition.z);
                childItem.transform.localScale = Vector3.one;
                childItem.name = "Item" + j;
                boolList[j] = true ;
                objs.Add(childItem);
            }
        }
        // Turns the row index into the first hero index. With 5 per row and 13 heroes, row 2
        // starts at 10: the template shows hero 10, the clones show 11 and 12, and the remaining
        // two clones are hidden because 13 and 14 reach num.
        index = index * EachTypeNum;
        InitHeroItemData(Item,index);
        for (int j = 0; j <objs.Count; j++)
        {
            if (index + j + 1 >= num)
            {
                objs[j].SetActive(false);
            }
            else
            {              
                objs[j].SetActive(true);
                InitHeroItemData(objs[j], index + j + 1);
            }
        }
        
    }
    private void InitHeroItemData(GameObject item, int index)
    {      
        // Fills one list cell with hero topArenaHeroBaseList[index]. The cell's own UILabel is set
        // to that index. An existing "BtnIcon" child is reused as the icon, or a new icon is
        // created and given that name.
        item.GetComponent<UILabel>().text = index.ToString();
        bool isBtnIcon = false;
        GameObject goIcon = null;
        Transform goChild = item.transform;
        item.transform.localScale = Vector3.one * 0.9f;
        TopArenaProxy.TopArenaHeroBase info = new TopArenaProxy.TopArenaHeroBase() ;
        info = topArenaHeroBaseList[index];
         for (int j = 0; j < goChild.childCount; j++)
        {
            GameObject child = goChild.GetChild(j).gameObject;
            if (child.name.Contains("BtnIcon"))
            {
                goIcon = Game.GetResourceManager().GetIconByKey(child, (int)info.heroBase.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                isBtnIcon = true ;
            }
        }
        if (!isBtnIcon)
        {
            goIcon = Game.GetResourceManager().GetIconByKey(goIcon, (int)info.heroBase.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        goIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroBase.SkinID, CampProxy.mLastSelfRank);
        goIcon.transform.parent = item.transform;
        goIcon.transform.localPosition = Vector3.zero;
        goIcon.transform.localScale = Vector3.one;
        goIcon.name = "BtnIcon";
        goIcon.GetComponent<BoxCollider>().enabled = false;
        goIcon.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        goIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.heroBase.Level);
        goIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.heroBase.EvolutionID);
        goIcon.GetComponent<UIIconManager>().SetHeroAwake(info.heroBase.HeroTalentData.AwakeLevel);
        goIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.heroBase.Uid, info.heroBase.GetHeroArms.GetLevel);
        goIcon.GetComponent<UIIconManager>().SetStar((int)info.heroBase.Star, false);
        goIcon.GetComponent<UIIconManager>().ActiveIconName(false);
        EmbattleProxy proxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
        UISprite troops = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Troops");
        // The troop badge number is the formation id minus the first id of the type plus one. For
        // example, formation 32 gives SG_UI_BTOPPVP_2, formation 36 gives _1 and formation 41
        // gives _3. The click handler and badge visibility come from SetOneIconItem or
        // SetMoreIconItem.
        switch (embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                    SetOneIconItem(item, goIcon, info);
                    // For the single-hero type the cell's pos is the 1-based formation number (id
                    // − 30). For the other types it is the 1-based slot, the same values
                    // MSGUpBattle writes.
                    item.GetComponent<UI_EmbattleHeroItem>().pos = (int)info.embattleType - 30;
                    troops.spriteName = TroopsSprName((int)info.embattleType - 30);              
                    break;
            case TopArenaProxy.FightType.six:
                troops.spriteName = TroopsSprName((int)info.embattleType - 38);
                SetMoreIconItem(item, goIcon, info);
                item.GetComponent<UI_EmbattleHeroItem>().pos = info.pos+1;
                break;
            case TopArenaProxy.FightType.three:
                SetMoreIconItem(item, goIcon, info);
                item.GetComponent<UI_EmbattleHeroItem>().pos = info.pos + 1;
                troops.spriteName = TroopsSprName((int)info.embattleType - 35);
                break;
        }
        troops.MakePixelPerfect();


        // MSGUpBattle reads the cell's uid to find the hero in heroSortDic and its tid
        // (HeroDB.HeroID) to look up the hero record in DBStore.
        item.GetComponent<UI_EmbattleHeroItem>().uid = info.heroBase.Uid;
        item.GetComponent<UI_EmbattleHeroItem>().tid = info.heroBase.HeroDB.HeroID;
    }
    /// <summary>
    /// Builds the badge sprite name from the number; 2 gives "SG_UI_BTOPPVP_2".
    /// </summary>
    private string TroopsSprName(int index)
    {
        return string.Format("SG_UI_BTOPPVP_{0}", index);
    }
	void SetOneIconItem(GameObject go, GameObject icon, TopArenaProxy.TopArenaHeroBase heroBase)
    {
        // A hero found in any single-hero formation is covered, shows its badge and is removed on
        // tap. Any other hero is uncovered, has its badge hidden and is added on tap.
        bool inFormation = false;
        foreach (var iteam in currentEmbattlePos)
        {
            for (int i = 0; i < iteam.Value.Length; i++)
            {
                if (iteam.Value[i] != 0 && heroBase.heroBase.Uid == iteam.Value[i])
                {
                    inFormation = true;
                    UIEventListener.Get(go).onClick = MSGUnBattle;
                    icon.GetComponent<UIIconManager>().EmbattleCover(true);
                    icon.GetComponent<UIIconManager>().ShowIfBattle(false);
                    UISprite troops = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
                    troops.gameObject.SetActive(true);
                }
            }
        }
        if (!inFormation)
        {
            UIEventListener.Get(go).onClick = MSGUpBattle;
            icon.GetComponent<UIIconManager>().EmbattleCover(false);
            icon.GetComponent<UIIconManager>().ShowIfBattle(false);
            UISprite troops = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
            troops.gameObject.SetActive(false);
        }
    }
    void SetMoreIconItem(GameObject go, GameObject icon, TopArenaProxy.TopArenaHeroBase heroBase)
    {
        // A hero in the current team is covered and removed on tap. A hero in another team of the
        // same type is covered with a null tap handler, so the list offers no way to add it to a
        // second team. Any other hero is added on tap.
        bool inFormation = false;
        foreach (var iteam in currentEmbattlePos)
        {
            for (int i = 0; i < iteam.Value.Length; i++)
            {
                if (iteam.Value[i] == heroBase.heroBase.Uid)
                {
                    inFormation = true;
                    if (iteam.Key == (uint)embattleType)
                    {
                        inFormation = true;
                        UIEventListener.Get(go).onClick = MSGUnBattle;
                        icon.GetComponent<UIIconManager>().EmbattleCover(true);
                        icon.GetComponent<UIIconManager>().ShowIfBattle(false);
                        UISprite troops = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
                        troops.gameObject.SetActive(true);
                    }
                    else
                    {
                        inFormation = true;
                        UIEventListener.Get(go).onClick = null;
                        icon.GetComponent<UIIconManager>().EmbattleCover(true);
                        icon.GetComponent<UIIconManager>().ShowIfBattle(false);
                        UISprite troops = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
                        troops.gameObject.SetActive(true);
                    }
                }
            }
        }
        if (!inFormation)
        {
            UIEventListener.Get(go).onClick = MSGUpBattle;
            icon.GetComponent<UIIconManager>().EmbattleCover(false);
            icon.GetComponent<UIIconManager>().ShowIfBattle(false);
            UISprite troops = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Troops");
            troops.gameObject.SetActive(false);
        }
    }
    void MSGUpBattle(GameObject go)
    {
        // Adds the tapped list hero to the lineup. If sum has reached MaxSum it refuses: it plays
        // a sound, shows a message and flashes every slot for twoTime. Otherwise the hero's job
        // must pass embattleHeroCountMeet. The chosen slot is then filled, a copy flies in, sum
        // and the totals grow, the labels count up, and the list is redrawn.
        int i = 0;
        int j = 0;
        if (sum >= MaxSum)
        {
            Game.GetAudioManager().PlayUIAudio(1002, 0);
            sum = MaxSum;
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("FormEro000003"));
            switch (embattleFightType)
            {
                case TopArenaProxy.FightType.one:
                    for (int a = 0; a < efpOne.Length; a++)
                    {
                        efpOne[a].EffOne(twoTime);
                    }
                    break;
                case TopArenaProxy.FightType.six:
                case TopArenaProxy.FightType.three:
                    for (int a = 0; a < efpMore.Length; a++)
                    {
                        efpMore[a].EffOne(twoTime);
                    }
                    break;
            }
            return;
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(700013, 0);
            Hero bb = DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem>().tid);
            HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // The quota check receives the hero's template id (tid), not the instance uid.
            if (embattleHeroCountMeet(bb.HeroID))
            {
                if (embattleFightType == TopArenaProxy.FightType.one)
                {
                    // Type one takes the first formation whose six entries are all zero, in the
                    // dictionary's enumeration order. The hero is written at index 1 of that
                    // formation, and the list cell's pos becomes the formation number, id − 30.
                    foreach (var item in currentEmbattlePos)
                    {
                        bool embattle = false;
                        for (int a = 0; a < item.Value.Length; a++)
                        {
                            if (item.Value[a] != 0)
                            {
                                embattle = true;
                                break;
                            }
                        }
                        if (!embattle)
                        {
                            SetOneEmbattlePosData((int)item.Key - 31, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                            SetMoveEmbattlePos(go.transform.position, (int)item.Key - 31, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase, efpOne[(int)item.Key - 31]);
                            sum++;
                            totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
                            totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                            j = (int)(totalSpeed - originalSpeed);
                            i = (int)(totalForce - originalFight);
                            // Tweens run from 0 to the change and the label shows originalFight
                            // plus the tween value. For example, with a base of 12000 and a hero
                            // of MaxFight 3000, the label counts 12000→15000 in 0.5 s and
                            // completion sets the base to 15000. Running tweens are stopped first;
                            // a stopped tween never completes, so the base stays put and the new
                            // change, measured from that same base, still ends at the new total.
                            Component[] tw = gameObject.GetComponents(typeof(iTween));
                            if (tw.Length > 0)
                            {
                                iTween.StopByName(gameObject, "MoveMaxFightValue");
                                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
                            }
                            iTween.ValueTo(gameObject, iTween.Hash(
                                "name", "MoveMaxFightValue",
                                "from", 0,
                                "to", i,
                                "time", 0.5f,
                                "onupdate", "MoveMaxFightValue",
                                "oncomplete", "FightMoveOver",
                                "oncompleteparams", totalForce
                                ));
                            iTween.ValueTo(gameObject, iTween.Hash(
                               "name", "MoveMaxSpeedValue",
                               "from", 0,
                               "to", j,
                               "time", 0.5f,
                               "onupdate", "MoveMaxSpeedValue",
                               "oncomplete", "SpeedMoveOver",
                               "oncompleteparams", totalSpeed
                               ));
                            // The team button label is updated even for type one, whose team
                            // button panel is hidden.
                            GameObject countLabel = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
                            countLabel.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
                            currentEmbattlePos[item.Key][1] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                            efpOne[(int)item.Key - 31].EffOne(oneTime);
                            go.GetComponent<UI_EmbattleHeroItem>().pos = (int)item.Key - 30;
                            break;
                        }
                    }
                }
                else
                {
                    // Slot choice in a multi-team type depends on the hero's Job. Jobs 1 and 2
                    // take the first empty slot of the six. Jobs 3–5 take the first empty slot
                    // among indexes 3–5 and fall back to 0–2 when those are full. A job outside
                    // 1–5 matches no case and fills no slot.
                    switch (bb.Job)
                    {
                        case 1:
                        case 2:
                            for (int a = 0; a < 6; a++)
                            {
                                if (currentEmbattlePos[(uint)embattleType][a] == 0)
                                {
                                    SetMoreEmbattlePosData(a, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                                    SetMoveEmbattlePos(go.transform.position, a, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase, efpMore[a]);
                                    sum++;
                                    totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
                                    totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                                    j = (int)(totalForce - originalFight);
                                    i = (int)(totalSpeed - originalSpeed);
                                    Component[] tw = gameObject.GetComponents(typeof(iTween));
                                    if (tw.Length > 0)
                                    {
                                        iTween.StopByName(gameObject, "MoveMaxFightValue");
                                        iTween.StopByName(gameObject, "MoveMaxSpeedValue");
                                    }
                                    iTween.ValueTo(gameObject, iTween.Hash(
                                        "name", "MoveMaxFightValue",
                                        "from", 0,
                                        "to", j,
                                        "time", 0.5f,
                                        "onupdate", "MoveMaxFightValue",
                                        "oncomplete", "FightMoveOver",
                                        "oncompleteparams", totalForce
                                        ));
                                    iTween.ValueTo(gameObject, iTween.Hash(
                                       "name", "MoveMaxSpeedValue",
                                       "from", 0,
                                       "to", i,
                                       "time", 0.5f,
                                       "onupdate", "MoveMaxSpeedValue",
                                       "oncomplete", "SpeedMoveOver",
                                       "oncompleteparams", totalSpeed
                                       ));
                                    GameObject countLabel = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
                                    countLabel.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
                                    // The list cell records its 1-based slot (a + 1), which is
                                    // what HeroPos returns when it is removed.
                                    currentEmbattlePos[(uint)embattleType][a] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                                    efpMore[a].EffOne(oneTime);
                                    go.GetComponent<UI_EmbattleHeroItem>().pos = a + 1;
                                    break;
                                }
                            }
                            break;
                        case 3:
                        case 4:
                        case 5:
                            bool placed = false;
                            // For example, a job-4 hero with slots 3 and 4 taken goes to slot 5.
                            // With slots 3–5 all taken it goes to the first free slot among 0–2.
                            for (int a = 3; a < 6; a++)
                            {
                                if (currentEmbattlePos[(uint)embattleType][a] == 0)
                                {
                                    placed = true;
                                    SetMoreEmbattlePosData(a, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                                    SetMoveEmbattlePos(go.transform.position, a, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase, efpMore[a]);
                                    sum++;
                                    totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
                                    totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                                    j = (int)(totalForce - originalFight);
                                    i = (int)(totalSpeed - originalSpeed);
                                    Component[] tw = gameObject.GetComponents(typeof(iTween));
                                    if (tw.Length > 0)
                                    {
                                        iTween.StopByName(gameObject, "MoveMaxFightValue");
                                        iTween.StopByName(gameObject, "MoveMaxSpeedValue");
                                    }
                                    iTween.ValueTo(gameObject, iTween.Hash(
                                        "name", "MoveMaxFightValue",
                                        "from", 0,
                                        "to", j,
                                        "time", 0.5f,
                                        "onupdate", "MoveMaxFightValue",
                                        "oncomplete", "FightMoveOver",
                                        "oncompleteparams", totalForce
                                        ));
                                    iTween.ValueTo(gameObject, iTween.Hash(
                                       "name", "MoveMaxSpeedValue",
                                       "from", 0,
                                       "to", i,
                                       "time", 0.5f,
                                       "onupdate", "MoveMaxSpeedValue",
                                       "oncomplete", "SpeedMoveOver",
                                       "oncompleteparams", totalSpeed
                                       ));
                                    GameObject countLabel = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
                                    countLabel.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
                                    currentEmbattlePos[(uint)embattleType][a] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                                    go.GetComponent<UI_EmbattleHeroItem>().pos = a + 1;
                                    efpMore[a].EffOne(oneTime);
                                    break;
                                }
                               
                            }
                            if (!placed)
                            {
                                for (int a = 0; a < 3; a++)
                                {
                                    if (currentEmbattlePos[(uint)embattleType][a] == 0)
                                    {
                                        SetMoreEmbattlePosData(a, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                                        SetMoveEmbattlePos(go.transform.position, a, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase, efpMore[a]);
                                        sum++;
                                        totalForce += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
                                        totalSpeed += heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
                                        j = (int)(totalForce - originalFight);
                                        i = (int)(totalSpeed - originalSpeed);
                                        Component[] tw = gameObject.GetComponents(typeof(iTween));
                                        if (tw.Length > 0)
                                        {
                                            iTween.StopByName(gameObject, "MoveMaxFightValue");
                                            iTween.StopByName(gameObject, "MoveMaxSpeedValue");
                                        }
                                        iTween.ValueTo(gameObject, iTween.Hash(
                                            "name", "MoveMaxFightValue",
                                            "from", 0,
                                            "to", j,
                                            "time", 0.5f,
                                            "onupdate", "MoveMaxFightValue",
                                            "oncomplete", "FightMoveOver",
                                            "oncompleteparams", totalForce
                                            ));
                                        iTween.ValueTo(gameObject, iTween.Hash(
                                           "name", "MoveMaxSpeedValue",
                                           "from", 0,
                                           "to", i,
                                           "time", 0.5f,
                                           "onupdate", "MoveMaxSpeedValue",
                                           "oncomplete", "SpeedMoveOver",
                                           "oncompleteparams", totalSpeed
                                           ));
                                        GameObject countLabel = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
                                        countLabel.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
                                        currentEmbattlePos[(uint)embattleType][a] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                                        efpMore[a].EffOne(oneTime);
                                        go.GetComponent<UI_EmbattleHeroItem>().pos = a + 1;
                                        break;
                                    }
                                    
                                }
                            }                            
                            break;
                    }
                }
                // The cell's tap now removes the hero; RefreshList below also redraws the cover
                // state of every visible cell.
                UIEventListener.Get(go).onClick = MSGUnBattle;
            }
            else
            {
                // noEmabttleBl separates the two refusals: true means the job is allowed but its
                // quota is full, false means the job is not in the type's JoinJob list.
                if ( noEmabttleBl)
                {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xDC06"));
                }
                else
                {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("WuShuang000057"));
                }
                return;
            }
        }
        ShowNoIcon();
        wrap.RefreshList();
    }
    void MSGUnBattle(GameObject go)
    {
        // Handles taps from two places. A slot, identified by its EmbattleFormationPos, is emptied
        // only when its muid is non-zero, so tapping an empty slot does nothing. A list cell,
        // identified by its UI_EmbattleHeroItem, removes that hero wherever it sits. Both paths
        // fly a fading copy away, shrink sum and the totals, animate the labels and redraw the
        // list.
        int i = 0;
        int j = 0;
        if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0)
        {
            Game.GetAudioManager().PlayUIAudio(700014, 0);
            if (embattleFightType == TopArenaProxy.FightType.one)
            {
                // The fading copy starts from the slot itself, which for type one is efpOne[pos −
                // 1].
                SetMoveEmbattleOver(efpOne[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].heroBase);
            }
            else
            {
                SetMoveEmbattleOver(efpMore[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].heroBase);
            }
            DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
            go.GetComponent<EmbattleFormationPos>().item = null;
            // The uid is saved before muid is cleared, because the totals below look the hero up
            // by it.
            ulong removedUid = go.GetComponent<EmbattleFormationPos>().muid;
            go.GetComponent<EmbattleFormationPos>().muid = 0;
            go.GetComponent<EmbattleFormationPos>().mtid = 0;
            if (embattleFightType == TopArenaProxy.FightType.one)
            {
                efpOne[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TopArenaEmbattleItemMove>().uid = 0;
                efpOne[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TopArenaEmbattleItemMove>().tid = 0;
                // The slot's 1-based pos plus 30 gives its formation id; slot 2 clears index 1 of
                // formation 32.
                currentEmbattlePos[(uint)go.GetComponent<EmbattleFormationPos>().pos + 30][1] = 0;
            }
            else
            {
                efpMore[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TopArenaEmbattleItemMove>().uid = 0;
                efpMore[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<TopArenaEmbattleItemMove>().tid =0;
                // In a multi-team type the slot's pos − 1 is the index within the current team.
                currentEmbattlePos[(uint)embattleType][go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
            }
            sum--;
            GameObject countLabel = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
            countLabel.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
            totalForce -= heroSortDic[removedUid].heroBase.MaxFight;
            totalSpeed -= heroSortDic[removedUid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
            j = (int)(totalForce - originalFight);
            i = (int)(totalSpeed - originalSpeed);
            Component[] tw = gameObject.GetComponents(typeof(iTween));
            if (tw.Length > 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash(
                "name", "MoveMaxFightValue",
                "from", 0,
                "to", j,
                "time", 0.5f,
                "onupdate", "MoveMaxFightValue",
                "oncomplete", "FightMoveOver",
                "oncompleteparams", totalForce
                ));
            iTween.ValueTo(gameObject, iTween.Hash(
               "name", "MoveMaxSpeedValue",
               "from", 0,
               "to", i,
               "time", 0.5f,
               "onupdate", "MoveMaxSpeedValue",
               "oncomplete", "SpeedMoveOver",
               "oncompleteparams", totalSpeed
               ));
        }
        // HeroPos finds the cell's 1-based slot from currentEmbattlePos. Each branch clears that
        // entry last, so every HeroPos call in the branch still finds the hero.
        if (go.GetComponent<UI_EmbattleHeroItem>() != null)
        {
            Debug.Log(go.GetComponent<UI_EmbattleHeroItem>().uid);
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Debug.Log(string.Format("{0}>>>>>>>>>>>>>{1}", go.GetComponent<UI_EmbattleHeroItem>().pos, go.GetComponent<UI_EmbattleHeroItem>().uid));
            if (embattleFightType == TopArenaProxy.FightType.one)
            {
                SetMoveEmbattleOver(efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].transform.position, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                DestroyImmediate(efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].item);
                efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].item = null;
                efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].muid = 0;
                efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].mtid = 0;
                efpOne[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].EffOne(oneTime);
                currentEmbattlePos[(uint)HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) + 30][1] = 0;
            }
            else
            {
                SetMoveEmbattleOver(efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].transform.position, heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase);
                DestroyImmediate(efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].item);
                efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].item = null;
                efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].muid = 0;
                efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].mtid = 0;
                efpMore[HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1].EffOne(oneTime);

                currentEmbattlePos[(uint)embattleType][HeroPos(go.GetComponent<UI_EmbattleHeroItem>().uid) - 1] = 0;
            }
            sum--;
            totalForce -= heroSortDic[ go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.MaxFight;
            totalSpeed -= heroSortDic[go.GetComponent<UI_EmbattleHeroItem>().uid].heroBase.AllProperty[CommonDefine.HeroProperty.Speed];
            j = (int)(totalForce - originalFight);
            i = (int)(totalSpeed - originalSpeed);
            Component[] tw = gameObject.GetComponents(typeof(iTween));
            if (tw.Length > 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash(
                "name", "MoveMaxFightValue",
                "from", 0,
                "to", j,
                "time", 0.5f,
                "onupdate", "MoveMaxFightValue",
                "oncomplete", "FightMoveOver",
                "oncompleteparams", totalForce
                ));
            iTween.ValueTo(gameObject, iTween.Hash(
               "name", "MoveMaxSpeedValue",
               "from", 0,
               "to", i,
               "time", 0.5f,
               "onupdate", "MoveMaxSpeedValue",
               "oncomplete", "SpeedMoveOver",
               "oncompleteparams", totalSpeed
               ));
            GameObject countLabel = PublicFunction.GetComponentByLocalPath<Transform>(TroopBtnS[(int)embattleTroop - 1].gameObject, "Num").gameObject;
            countLabel.GetComponent<UILabel>().text = string.Format("[b]{0}/{1}", sum, MaxSum);
            Game.GetAudioManager().PlayUIAudio(1002, 0);
        }
        // The empty-slot placeholders and the list cells are redrawn for the new state.
        ShowNoIcon();
        wrap.RefreshList();
    }
    private int HeroPos(ulong uid)
    {
        // Returns the hero's 1-based position. For type one this is the formation id − 30, so
        // formation 34 gives 4. For the other types it is the index within the current team plus
        // one. It returns 0 when the uid is not found, and the last match wins.
        int pos = 0;       
        switch(embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                foreach (var item in currentEmbattlePos)
                {
                    for (int i = 0; i < item.Value.Length; i++)
                    {
                        if (item.Value[i] == uid)
                        {
                            pos = (int)item.Key - 30;
                        }
                    }
                }
                break;
            case TopArenaProxy.FightType.six:
            case TopArenaProxy.FightType.three:
                ulong[] slotUids = currentEmbattlePos[(uint)embattleType];
                for (int i = 0; i < slotUids.Length; i++)
                {
                    if (slotUids[i] == uid)
                    {
                        pos = i + 1;
                    }
                }
                break;
        }
        return pos;
    }
    GameObject EmbattleHeroItem(int tid)
    {
        // Instantiates an active copy of the heroItem template with no parent set; callers parent
        // and position it.
        GameObject go = null;
        go = GameObject.Instantiate(heroItem.gameObject);
        go.SetActive(true);
        return go;
    }
    private bool JudgeNoAllZero(ulong[] uids)
    {
        bool hasNonZero = false;
        for (int i = 0; i < uids.Length; i++)
        {
            if (uids[i] != 0)
            {
                hasNonZero = true;
                break;
            }
        }
        return hasNonZero;
    }
    private bool JudgeNoMainHero(ulong[] uids)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        bool hasMainHero = false;
        for (int i = 0; i < uids.Length; i++)
        {
            if (uids[i] == player.mainRoleID)
            {
                hasMainHero = true;
                break;
            }
        }
        return hasMainHero;
    }
    /// 英雄上阵列表满足条件性检测方法
    public bool embattleHeroCountMeet(int uid)
    {
        // Finds the hero's job in the type's JoinJob list and takes that entry's count as the cap.
        // For the multi-team types it counts entries of the current team whose getHero record has
        // the same job; for type one the count stays 0. The result is true only when the count is
        // below the cap. For example, an entry {job 3, count 2} with two job-3 heroes already
        // placed gives false. An unlisted job gives a cap of 0, so the result is always false.
        bool isMeet = false;
        noEmabttleBl = false;
        Hero hero = DBStore.instance.getHero(uid);
        PeakArenaFormat format = DBStore.instance.getPeakArenaFormat((int)embattleFightType);
        int countNow = 0;
        int countMax = 0;
        for (int i = 0; i < format.JoinJob.Count; i++)
        {
            if (hero.Job == format.JoinJob[i].id)
            {
                isMeet = true;
                noEmabttleBl = true;
                countMax = format.JoinJob[i].count;
                if (embattleFightType != TopArenaProxy.FightType.one)
                {
                    ulong[] team = currentEmbattlePos[(uint)embattleType];
                    for (int j = 0; j < team.Length; j++)
                    {
                        if (DBStore.instance.getHero((int)team[j]) != null && DBStore.instance.getHero((int)team[j]).Job == format.JoinJob[i].id)
                            countNow++;
                    }
                }
            }
        }
        if (countNow < countMax)
        {
            isMeet = true;
        }
        else
        {
            isMeet = false;
        }
        return isMeet;
    }
    private void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info, EmbattleFormationPos efp)
    {
        // Builds a flying copy of the hero at the list cell's world position under movePar and
        // hides the slot's real item. The copy is tweened over 0.3 s to the slot's position,
        // converted into this object's local space. On completion MoveOverItem re-shows the item
        // and destroys the copy. The copy's pos is the 0-based slot index, which MoveOverItem uses
        // directly.
        heroNum = i;
        itemInfo = info;
        GameObject go = EmbattleHeroItem((int)info.SkinID);
        go.gameObject.SetActive(true);
        GameObject goIcon = null;
        Transform goChild = go.GetComponent<Transform>();
        goIcon = Game.GetResourceManager().GetIconByKey(goIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        goIcon.transform.parent = go.transform;
        goIcon.transform.localScale = Vector3.one;
        goIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        goIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        goIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        goIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.SkinID, info.GetHeroArms.GetLevel);
        goIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        goIcon.GetComponent<BoxCollider>().enabled = false;
        goIcon.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        go.GetComponent<UI_EmbattleHeroItem>().pos = i;
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        goIcon.transform.localPosition = new Vector3(0, 4, 0);
        go.transform.parent = movePar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = oright;
        efp.item.gameObject.SetActive(false);
        Hashtable ht = new Hashtable();
        ht.Add("position", transform.InverseTransformPoint(efp.transform.position));
        ht.Add("time", 0.3f);
        ht.Add("islocal", true);
        ht.Add("oncomplete", "MoveOverItem");
        ht.Add("oncompletetarget", gameObject);
        ht.Add("oncompleteparams", go);
        iTween.MoveTo(go, ht);
        Debug.Log(string.Format("Oright>>>>{0}Pos>>>>>>>>>>{1}", oright, efp.transform.localPosition));
    }
    private void SetMoveEmbattleOver(Vector3 oright, RecruitHero info)
    {
        // Builds a fading copy of the removed hero at the slot's world position. Every UIWidget in
        // it fades to alpha 0 and it shrinks to 0.8 scale, both over 0.3 s, while it moves to x 0
        // at the same height. MoveOverItemOver destroys it when the move completes.
        GameObject go = EmbattleHeroItem((int)info.SkinID);
        go.gameObject.SetActive(true);
        GameObject goIcon = null;
        Transform goChild = go.GetComponent<Transform>();
        bool isBtnIcon = false;
        goIcon = Game.GetResourceManager().GetIconByKey(goIcon, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        goIcon.transform.parent = go.transform;
        goIcon.transform.localScale = Vector3.one;
        goIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        goIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        goIcon.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        goIcon.GetComponent<UIIconManager>().SetArmsIcon((int)info.SkinID, info.GetHeroArms.GetLevel);
        goIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        goIcon.GetComponent<BoxCollider>().enabled = false;
        goIcon.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        goIcon.transform.localPosition = new Vector3(0, 4, 0);
        go.transform.parent = movePar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = oright;


        Transform[] childs = go.GetComponentsInChildren<Transform>();
        for (int i = 0; i < childs.Length; i++)
        {
            if (childs[i].GetComponent<UIWidget>() != null)
            {
                TweenAlpha.Begin(childs[i].gameObject, 0.3f, 0, 0);
            }
        }
        TweenScale.Begin(go, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
        
        Hashtable ht = new Hashtable();
        ht.Add("position", gameObject.transform.InverseTransformPoint(new Vector3(0, oright.y, 0)));
        ht.Add("time", 0.3f);
        ht.Add("islocal", true);
        ht.Add("oncomplete", "MoveOverItemOver");
        ht.Add("oncompletetarget", gameObject);
        ht.Add("oncompleteparams", go);
        iTween.MoveTo(go, ht);
    }
    void MoveOverItemOver(GameObject go)
    {
        // Completion target of the fade-out tween; destroys the copy.
        Debug.Log(">>>>>>>>>>>>>>" + go.name);
        Destroy(go);
    }
    void ShowNoIcon()
    {
        // While sum is below MaxSum, every slot without an item shows its placeholder and filled
        // slots are left as they are. At the cap every placeholder is hidden, so no slot shows as
        // open.
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            if (sum < MaxSum)
            {
                for (int i = 0; i < efpOne.Length; i++)
                {
                    if (efpOne[i].item == null)
                    {
                        efpOne[i].noIcon.gameObject.SetActive(true);
                    }
                }                
            }
            else
            {
                for (int i = 0; i < efpOne.Length; i++)
                {
                    efpOne[i].noIcon.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (sum < MaxSum)
            {
                for (int i = 0; i < efpMore.Length; i++)
                {
                    if (efpMore[i].item == null)
                    {
                        efpMore[i].noIcon.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < efpMore.Length; i++)
                {
                    efpMore[i].noIcon.gameObject.SetActive(false);
                }
            }
        }
    }
    void FightMoveOver(object value)
    {
        // Completion callback of the power tween. It makes the reached total the new base;
        // Convert.ToInt32 rounds the float total to the nearest integer.
        originalFight = Convert.ToInt32(value);
    }
    void SpeedMoveOver(object value)
    {
        // Completion callback of the speed tween; sets the base the next speed animation counts
        // from.
        originalSpeed = Convert.ToInt32(value);
    }
    void MoveOverItem(GameObject go)
    {
        // Completion target of the fly-in tween. The copy's pos is the 0-based slot index, so it
        // is used directly to re-show that slot's real item before the copy is destroyed.
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            if (efpOne[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
            {
                efpOne[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
            }
        }
        else
        {
            if (efpMore[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
            {
                efpMore[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
            }
        }
        Destroy(go);
    }
    void MoveMaxFightValue(float a)
    {
        // Per-frame update of the power tween: shows the base plus the current tween value. The
        // multi-team row is also hidden whenever the shown value is not positive.
        int tweenValue = (int)a;
        if(embattleFightType == TopArenaProxy.FightType.one)
        {
            oneFightLabel.text = string.Format("[b]{0}[-]", originalFight + tweenValue);
        }
        else
        {
            moreFightLabel.text = string.Format("[b]{0}[-]", originalFight + tweenValue);
            moreFightLabel.transform.parent.gameObject.SetActive(originalFight + tweenValue > 0);
        }
    }
    void MoveMaxSpeedValue(float a)
    {
        // Per-frame update of the speed tween, mirroring MoveMaxFightValue for the speed labels.
        int tweenValue = (int)a;
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            oneSpeedLabel.text = string.Format("[b]{0}[-]", originalSpeed + tweenValue);
        }
        else
        {
            moreSpeedLabel.text = string.Format("[b]{0}[-]", originalSpeed + tweenValue);
            moreSpeedLabel.transform.parent.gameObject.SetActive(originalSpeed + tweenValue > 0);
        }
    }
    public void SetSkillSp(int skill)
    {

    }
    private void TypeBtn1(bool bl)
    {
        // TypeBtn1–3 give type buttons 0–2 the highlighted or plain sprite; SetFightType passes
        // true to exactly one of them.
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(TypeBtnS[0], "Sprite");
        if (bl)
        {
            sp.spriteName = "SG2_UI_Btoppvp_anniu2";
        }
        else
        {
            sp.spriteName = "SG2_UI_Btoppvp_anniu1";
        }
    }
    private void TypeBtn2(bool bl)
    {
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(TypeBtnS[1], "Sprite");
        if (bl)
        {
            sp.spriteName = "SG2_UI_Btoppvp_anniu2";
        }
        else
        {
            sp.spriteName = "SG2_UI_Btoppvp_anniu1";
        }
    }
    private void TypeBtn3(bool bl)
    {
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(TypeBtnS[2], "Sprite");
        if (bl)
        {
            sp.spriteName = "SG2_UI_Btoppvp_anniu2";
        }
        else
        {
            sp.spriteName = "SG2_UI_Btoppvp_anniu1";
        }
    }
    private void TroopBtn1(bool bl)
    {
        // TroopBtn1–3 give team buttons 0–2 the selected or plain tab sprite and resize it to the
        // sprite with MakePixelPerfect; SetTroop passes true to exactly one.
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[0], "Sprite");
        if (bl)
        {
            sp.spriteName = "SG2_UI_Bfriend_tap2";
        }
        else
        {
            sp.spriteName = "SG2_UI_Bfriend_tap1";
        }
        sp.MakePixelPerfect();
    }
    private void TroopBtn2(bool bl)
    {
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[1], "Sprite");
        if (bl)
        {
            sp.spriteName = "SG2_UI_Bfriend_tap2";
        }
        else
        {
            sp.spriteName = "SG2_UI_Bfriend_tap1";
        }
        sp.MakePixelPerfect();
    }
    private void TroopBtn3(bool bl)
    {
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(TroopBtnS[2], "Sprite");
        if (bl)
        {
            sp.spriteName = "SG2_UI_Bfriend_tap2";
        }
        else
        {
            sp.spriteName = "SG2_UI_Bfriend_tap1";
        }
        sp.MakePixelPerfect();
    }
    /// 取消选中阵型上已选上的英雄
    /// <param name="uid">需要取消的uid</param>
    public void MSGSelectItem(ulong uid)
    {
        // Hides, without destroying, the placed item holding uid; MSGCloseItem shows it again. For
        // type one the formation id − 31 picks the slot, and for the other types the index within
        // the current team. The matching slot must hold an item, since its item is dereferenced.
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            foreach (var item in currentEmbattlePos)
            {
                for (int i = 0; i < item.Value.Length; i++)
                {
                    if (item.Value[i] == uid)
                    {
                        efpOne[item.Key - 31].item.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            ulong[] embattle = currentEmbattlePos[(uint)embattleType];
            for (int i = 0; i < embattle.Length; i++)
            {
                if (uid == embattle[i])
                {
                    efpMore[i].item.gameObject.SetActive(false);
                }
            }
        }
    }
    /// 交换上阵英雄位置的方法
    /// <param name="fid">阵容1Uid</param>
    /// <param name="fpos">阵容1Pos</param>
    /// <param name="ftid">阵容1Tid</param>
    /// <param name="tid">阵容2Uid</param>
    /// <param name="tpos">阵容2Pos</param>
    /// <param name="ttid">阵容2Tid</param>
    public void SetHeroEnterCamp(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        // Positions are 1-based slot numbers, and a zero tid means the target slot was empty. Both
        // slots flash when two heroes trade places, and only the target flashes when one hero
        // moves into an empty slot. The placeholders and the list are redrawn afterwards.
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            if (tid != 0)
            {
                efpOne[fpos - 1].EffOne(oneTime);
            }
            efpOne[tpos - 1].EffOne(oneTime);
        }
        else
        {
            if (tid != 0)
            {
                efpMore[fpos - 1].EffOne(oneTime);
            }
            efpMore[tpos - 1].EffOne(oneTime);
        }
        RefreshEmbattleHero(fid, fpos, ftid, tid, tpos, ttid);
        ShowNoIcon();
        wrap.RefreshList();
    }
    void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        // Rebuilds both slots from the given ids. For example, moving hero A from slot 2 into
        // empty slot 5 places A at 5 and clears slot 2; with hero B at 5, A goes to 5 and B to 2.
        // For type one each slot number plus 30 is the formation id, written at index 1.
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            if (efpOne[fpos - 1].item != null)
            {
                DestroyImmediate(efpOne[fpos - 1].item);
                efpOne[fpos - 1].item = null;
            }
            if (efpOne[tpos - 1].item != null)
            {
                DestroyImmediate(efpOne[tpos - 1].item);
                efpOne[tpos - 1].item = null;
            }
            if (fid != 0)
            {
                SetOneEmbattlePosData(tpos - 1, heroSortDic[fid].heroBase);
                currentEmbattlePos[(uint)tpos + 30][1] = fid;
            }
            if (tid != 0)
            {
                SetOneEmbattlePosData(fpos - 1, heroSortDic[tid].heroBase);
                currentEmbattlePos[(uint)fpos + 30][1] = tid;
            }
            else
            {
                efpOne[fpos - 1].mtid = 0;
                efpOne[fpos - 1].muid = 0;
                efpOne[fpos - 1].GetComponent<TopArenaEmbattleItemMove>().tid = 0;
                efpOne[fpos - 1].GetComponent<TopArenaEmbattleItemMove>().uid = 0;
                currentEmbattlePos[(uint)fpos + 30][1] = 0;
            }
        }
        else
        {
            if (efpMore[fpos - 1].item != null)
            {
                DestroyImmediate(efpMore[fpos - 1].item);
                efpMore[fpos - 1].item = null;
            }
            if (efpMore[tpos - 1].item != null)
            {
                DestroyImmediate(efpMore[tpos - 1].item);
                efpMore[tpos - 1].item = null;
            }
            if (fid != 0)
            {
                SetMoreEmbattlePosData(tpos - 1, heroSortDic[fid].heroBase);
                currentEmbattlePos[(uint)embattleType][tpos - 1] = fid;
            }
            if (tid != 0)
            {
                SetMoreEmbattlePosData(fpos - 1, heroSortDic[tid].heroBase);
                currentEmbattlePos[(uint)embattleType][fpos - 1] = tid;
            }
            else
            {
                efpMore[fpos - 1].mtid = 0;
                efpMore[fpos - 1].muid = 0;
                efpMore[fpos - 1].GetComponent<TopArenaEmbattleItemMove>().tid = 0;
                efpMore[fpos - 1].GetComponent<TopArenaEmbattleItemMove>().uid = 0;
                currentEmbattlePos[(uint)embattleType][fpos - 1] = 0;
            }
        }
        Game.GetAudioManager().PlayUIAudio(1001, 0);
    }
    /// 释放选中阵型上已选上的英雄
    /// <param name="uid">需要释放的uid</param>
    public void MSGCloseItem(ulong uid)
    {
        // Re-shows the placed item holding uid, looked up the same way as in MSGSelectItem, so it
        // needs the same non-null item.
        if (embattleFightType == TopArenaProxy.FightType.one)
        {
            foreach (var item in currentEmbattlePos)
            {
                for (int i = 0; i < item.Value.Length; i++)
                {
                    if (item.Value[i] == uid)
                    {
                        efpOne[item.Key - 31].item.gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            ulong[] embattle = currentEmbattlePos[(uint)embattleType];
            for (int i = 0; i < embattle.Length; i++)
            {
                if (uid == embattle[i])
                {
                    efpMore[i].item.gameObject.SetActive(true);
                }
            }
        }
    }
    void MSGClose(GameObject go)
    {
        // In guard mode closing saves, and SaveEmbattle closes the window. In attack mode every
        // formation is written to PlayerPrefs, then the battle lineup window opens for enemyId and
        // this window closes.
        Game.GetAudioManager().PlayUIAudio(700007, 0);
        if (embattlePattern == EmbattleType.Guard)
        {
            SaveEmbattle();
        }
        else
        {
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            int i = 0;
            foreach (var item in currentEmbattlePos)
            {
                string prefsKey = string.Empty;
                object[] appendData = new object[]
                {
                    item.Value[0],item.Value[1],item.Value[2],item.Value[3],item.Value[4],item.Value[5],
                };
                // The key is the user id followed by the formation id, and the value is the six
                // uids joined by commas, such as "0,5501,0,0,0,0". This is the same key
                // TopArenaEmbattleData reads and the format CEmbattlePos parses.
                prefsKey = string.Format("{0}{1}", player.playerBaseInfo.userID, item.Key);
                string name = string.Format("{0},{1},{2},{3},{4},{5}", appendData);
                PlayerPrefs.SetString(prefsKey, name);
                if (embattleFightType == TopArenaProxy.FightType.six)
                {
                }
                i++;
            }
            Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true, enemyId, EUILayer.MaxLayer);
            Game.GetUIManager().CloseWnd(TopArenaEmbattleWnd.NAME, false);
        }
    }
    void MSGTroop(GameObject go)
    {
        // The button's GameObject name is parsed as the team number; a failed parse leaves 0. The
        // team is switched only when the number differs from the current one.
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        int index = 0;
        int.TryParse(go.name, out index);
        if (index != (int)embattleTroop)
        {
            ulong[] heros = currentEmbattlePos[(uint)embattleType];
            SetTroop((EmbattleTroops)index);
        }
    }
    void MSGFightType(GameObject go)
    {
        // Before switching, the working lineup is cloned into the stored dictionary of the type
        // being left, so its edits survive a later switch back. SetFightType then loads the new
        // type. The type buttons are visible only in guard mode.
        Game.GetAudioManager().PlayUIAudio(700038, 0);
        int index = 0;
        int.TryParse(go.name, out index);
        if (index != (int)embattleFightType)
        {
            switch (embattleFightType)
            {
                case TopArenaProxy.FightType.one:
                    oneEmbattlePosDic = PublicFunction.Clone<Dictionary<uint, ulong[]>>(currentEmbattlePos);
                    break;
                case TopArenaProxy.FightType.three:
                    threeEmbattlePosDic = PublicFunction.Clone<Dictionary<uint, ulong[]>>(currentEmbattlePos);
                    break;
                case TopArenaProxy.FightType.six:
                    sixEmbattlePosDic = PublicFunction.Clone<Dictionary<uint, ulong[]>>(currentEmbattlePos);
                    break;
            }
            SetFightType((TopArenaProxy.FightType)index);
        }
    }
    void MSGNext(GameObject go)
    {
        // Moves to the next team only when the current one holds at least one hero; otherwise a
        // message is shown.
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        ulong[] heros = currentEmbattlePos[(uint)embattleType];
            if (!IsEmbattleNull(heros))
            {
                SetTroop(embattleTroop + 1);
            }
            else
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xDC0d"));
            }
    }
    /// 点击保存按钮方法
    void MSGSave(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        SaveEmbattle();
    }
    bool OneEmbattleAmend(TopArenaType type)
    {
        // Returns true when any team in type differs from the server copy kept by the proxy for
        // the same fight type. Teams are matched by dwFormId and compared id1–id6 in order. For
        // byFightType 2 byGiftId is compared too. A team without a server counterpart is not
        // compared and does not count as a change.
        bool changed = false;
        for (int i = 0; i < topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams.Count; i++)
        {
            for (int j = 0; j < type.vecTeams.Count; j++)
            {
                if (topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams[i].dwFormId == type.vecTeams[j].dwFormId)
                {
                    List<ulong> localTeam = new List<ulong>
                    {
                        type.vecTeams[j].vecTeamHero.id1,
                        type.vecTeams[j].vecTeamHero.id2,
                        type.vecTeams[j].vecTeamHero.id3,
                        type.vecTeams[j].vecTeamHero.id4,
                        type.vecTeams[j].vecTeamHero.id5,
                        type.vecTeams[j].vecTeamHero.id6,
                    };
                    List<ulong> serverTeam = new List<ulong>
                    {
                        topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams[i].vecTeamHero.id1,
                        topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams[i].vecTeamHero.id2,
                        topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams[i].vecTeamHero.id3,
                        topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams[i].vecTeamHero.id4,
                        topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams[i].vecTeamHero.id5,
                        topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams[i].vecTeamHero.id6,

                    };
                    for (int z = 0; z < localTeam.Count; z++)
                    {
                        if (localTeam[z] != serverTeam[z])
                        {
                            changed = true;
                            break;
                        }
                    }
                    if (type.byFightType == 2)
                    {
                        if (topArenaProxy.TopArenateamInfoDic[(TopArenaProxy.FightType)type.byFightType].vecTeams[i].byGiftId != type.vecTeams[j].byGiftId)
                        {
                            changed = true;
                            break;
                        }
                    }
                }
                if (changed)
                {
                    break;
                }
            }
            if (changed)
            {
                break;
            }
        }
        return changed;
    }
    void SaveEmbattle()
    {
 
        // The working lineup is copied back first, so the current type's edits are in the request.
        // The Dictionary copy constructor shares the same arrays rather than copying them.
        switch (embattleFightType)
        {
            case TopArenaProxy.FightType.one:
                oneEmbattlePosDic = new Dictionary<uint, ulong[]>(currentEmbattlePos);
                break;
            case TopArenaProxy.FightType.three:
                threeEmbattlePosDic = new Dictionary<uint, ulong[]>(currentEmbattlePos);
                break;
            case TopArenaProxy.FightType.six:
                sixEmbattlePosDic = new Dictionary<uint, ulong[]>(currentEmbattlePos);
                break;
        }
        List<TopArenaType> topArenaT = new List<TopArenaType>();
        TopArenaType one = new TopArenaType();
        // One request group is built per kind: byFightType 3 from the single-hero lineups, 1 from
        // the three-team and 2 from the six-team. OneEmbattleAmend casts each value back to
        // FightType to find the server copy.
        one.byFightType = 3;
        foreach (var item in oneEmbattlePosDic)
        {
            TopArenaOneTeam eamOne = new TopArenaOneTeam();
            eamOne.dwFormId = item.Key;
            eamOne.vecTeamHero = new NGReqSaveCamp();
            eamOne.vecTeamHero.id1 = item.Value[0];
            eamOne.vecTeamHero.id2 = item.Value[1];
            eamOne.vecTeamHero.id3 = item.Value[2];
            eamOne.vecTeamHero.id4 = item.Value[3];
            eamOne.vecTeamHero.id5 = item.Value[4];
            eamOne.vecTeamHero.id6 = item.Value[5];
            one.vecTeams.Add(eamOne);
        }
        if (OneEmbattleAmend(one))
        {
            topArenaT.Add(one);
        }

        TopArenaType three = new TopArenaType();
        three.byFightType = 1;
        foreach (var item in threeEmbattlePosDic)
        {
            TopArenaOneTeam eamthree = new TopArenaOneTeam();
            eamthree.dwFormId = item.Key;
            eamthree.vecTeamHero = new NGReqSaveCamp();
            eamthree.vecTeamHero.id1 = item.Value[0];
            eamthree.vecTeamHero.id2 = item.Value[1];
            eamthree.vecTeamHero.id3 = item.Value[2];
            eamthree.vecTeamHero.id4 = item.Value[3];
            eamthree.vecTeamHero.id5 = item.Value[4];
            eamthree.vecTeamHero.id6 = item.Value[5];
            three.vecTeams.Add(eamthree);
        }
        if (OneEmbattleAmend(three))
        {
            topArenaT.Add(three);
        }

        TopArenaType six = new TopArenaType();
        six.byFightType = 2;
        foreach (var item in sixEmbattlePosDic)
        {
            TopArenaOneTeam eamsix = new TopArenaOneTeam();
            eamsix.dwFormId = item.Key;
            eamsix.byGiftId = 0;
            eamsix.vecTeamHero = new NGReqSaveCamp();
            eamsix.vecTeamHero.id1 = item.Value[0];
            eamsix.vecTeamHero.id2 = item.Value[1];
            eamsix.vecTeamHero.id3 = item.Value[2];
            eamsix.vecTeamHero.id4 = item.Value[3];
            eamsix.vecTeamHero.id5 = item.Value[4];
            eamsix.vecTeamHero.id6 = item.Value[5];
            six.vecTeams.Add(eamsix);
        }
        if (OneEmbattleAmend(six))
        {
            topArenaT.Add(six);
        }
        // Only changed groups are sent, and nothing is sent when none changed. The window closes
        // either way.
        if (topArenaT.Count != 0)
        {
            TopArenaProxy.SendReqArenaSaveTeamInfo(topArenaT);
        }
        Game.GetUIManager().CloseWnd(TopArenaEmbattleWnd.NAME, false);
    }
    void MSGCombat(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // Tapping Combat disables the button's collider so it cannot fire again. The collider is
        // re-enabled only when the lineup check fails.
        go.GetComponent<BoxCollider>().enabled = false;
        NGTopArenaReqFightTarget fightData = new NGTopArenaReqFightTarget();
        // The request names the opponent's user id and rank from TargetInfoDic, the current
        // CUpgradeFight and the fight type. It carries one team per formation in
        // currentEmbattlePos, with byGiftId and dwTeamPower left at 0.
        TopArenaProxy.TopArenaTargetData data = topArenaProxy.TargetInfoDic[(uint)enemyId];
        fightData.stFightInfo = new TopArenaType();
        fightData.dwTargetUserId = data.targetInfo.dwUserId;
        fightData.dwTargetRank = data.targetInfo.dwRank;
        fightData.byUpgradeFight = topArenaProxy.CUpgradeFight;
        fightData.stFightInfo.byFightType = (byte)embattleFightType;
        bool allTeamsFilled = true;
        foreach (var item in currentEmbattlePos)
        {
            TopArenaOneTeam oneTeam = new TopArenaOneTeam();
            oneTeam.byGiftId = 0;
            oneTeam.dwFormId = item.Key;
            oneTeam.dwTeamPower = 0;
            if (embattleFightType == TopArenaProxy.FightType.six)
            {
                oneTeam.byGiftId = 0;
            }
            oneTeam.vecTeamHero = new NGReqSaveCamp();
            oneTeam.vecTeamHero.id1 = item.Value[0];
            oneTeam.vecTeamHero.id2 = item.Value[1];
            oneTeam.vecTeamHero.id3 = item.Value[2];
            oneTeam.vecTeamHero.id4 = item.Value[3];
            oneTeam.vecTeamHero.id5 = item.Value[4];
            oneTeam.vecTeamHero.id6 = item.Value[5];
            // Every formation must hold at least one hero; a single empty one blocks the request.
            if (IsEmbattleNull(item.Value))
            {
                allTeamsFilled = false;
            }
            fightData.stFightInfo.vecTeams.Add(oneTeam);

        }
        if (allTeamsFilled)
        {
            // The request goes out at most once for this component, since canRequestFight is cleared after the
            // first send.
            if (canRequestFight)
            {
                TopArenaProxy.SendReqTopArenaFightTarget(fightData);
                canRequestFight = false;
            }
        }
        else
        {
            go.GetComponent<BoxCollider>().enabled = true ;
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xDC0d"));
        }     
    }
    bool IsEmbattleNull(ulong [] camp)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Returns true when every entry is 0, including for an empty array.
        bool allZero = true;
        for (int i = 0; i < camp.Length; i++)
        {
            if (camp[i] != 0)
            {
                allZero = false;
                break;
            }
        }
        return allZero;
    }
    bool IsSixEmbattleNull(ulong[] camp)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Same all-zero test as IsEmbattleNull.
        bool allZero = true;
        for (int i = 0; i < camp.Length; i++)
        {
            if (camp[i] != 0)
            {
                allZero = false;
                break;
            }
        }
        return allZero;
    }
    void MSGSkill(GameObject go)
    {
    }
}

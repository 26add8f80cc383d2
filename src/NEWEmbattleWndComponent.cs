/*
 * Runs a six-slot hero lineup window in several battle modes. A caller enters through one of the
 * Gain methods. Each one sets wndType, calls SetWndObj to bind efp, wrap and the labels of one
 * child window, and then lets EmbattleHeroDic load the lineup for embattleType into
 * mineEmbattleHeros, friendEmbattleHeros and the slot icons, adding to sum, allSum, totalForce and
 * totalSpeed as each slot fills. EmbattleHeroDic also binds the combat button for that mode. List
 * and slot clicks go through MSGUpBattle and MSGUnBattle, and slot-to-slot moves come in through
 * SetHeroEnterCamp; these keep the id lists, the slot objects, the counters and the tweened force
 * and speed figures in step. The combat handlers check job limits and the half-empty-lineup
 * prompt, then save the lineup in PlayerPrefs or send it, and start the battle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;

public class NEWEmbattleWndComponent : MonoBehaviour
{
    /// <summary>
    /// Picks the child window that SetWndObj shows. Main, Tower, Attack and HomeBattle are matched
    /// by name; any other value, which in practice is defend as set by GainHeroEmbattle, falls to
    /// the final branch and opens DefendWnd.
    /// </summary>
    enum WndType
    {
        Main = 1,
        defend = 2,
        Tower = 3,
        Attack = 4,
        HomeBattle = 5,
    }

    //武将站位
    public EmbattleFormationPos[] efp;
    /// <summary>
    /// Template for every icon this component builds. EmbattleHeroItem clones its GameObject both
    /// for icons that stay in a slot and for icons that fly between the list and a slot.
    /// </summary>
    public UI_EmbattleHeroItem heroItem;
    ///关闭
    public GameObject close;
    /// <summary>
    /// Background sprite of the bound window. SetWndObj gives it the same close handler as the
    /// close button.
    /// </summary>
    UISprite bg;
    /// <summary>
    /// Parent object for the temporary flying icons made by SetMoveEmbattlePos, SetMoveEmbattleOver
    /// and their friend versions, so that they draw above both the list and the slots.
    /// </summary>
    public GameObject movePar;
    /// <summary>
    /// Button that starts or saves. EmbattleHeroDic assigns its onClick for each mode, and a mode
    /// whose case binds nothing leaves the handler that was set before.
    /// </summary>
    public GameObject combatBtn;
    //武将列表
    public PUIWrapContent wrap;
    //好友武将
    public PUIWrapContent friendWrap;
    //当前类型英雄
    public int num;
    //每项个数
    protected int EachTypeNum = 0;
    //每项顶点间隔
    protected int EachTypeSpacing = 0;

    //武将类型
    enum EmbattleHeroType
    {
        /// <summary>
        /// The values below are what MSGHeroType casts from EmbattleHeroTypeBtn.type. SelectType
        /// and InitHeroItemData choose the list by member name, and ClassifyHeroType fills those
        /// lists from HeroDB.Job.
        /// </summary>
        All = 0,
        Defense = 1,
        Atk = 2,
        Snipe = 3,
        /// <summary>
        /// Assist is 5 and MAtk is 4 as button values. ClassifyHeroType puts Job 4 into assistList
        /// and Job 5 into mAtkList, and these enum numbers play no part in that sorting.
        /// </summary>
        Assist = 5,
        MAtk = 4
    };

    //武将类型列表
    List<RecruitHero> heroSortList = new List<RecruitHero>();
    //武将数量
    public UILabel sumLab;
    //总战力
    public UILabel fight;
    //总速度
    UILabel speed;
    //上阵武将数量限制
    public UILabel limitLab;

    /// <summary>
    /// Base duration for the animations. Icon flights take oneTime * 0.3, the force and speed
    /// roll-ups take oneTime * 0.5, and EffOne on a slot gets oneTime itself.
    /// </summary>
    float oneTime = 1f;
    /// <summary>
    /// Longer slot effect, used only when MSGUpBattle refuses a hero because the lineup is full;
    /// every filled slot flashes for this time.
    /// </summary>
    float twoTime = 2f;

    //防御型武将列表
    List<RecruitHero> defenseList = new List<RecruitHero>();
    //攻击型武将列表
    List<RecruitHero> atkList = new List<RecruitHero>();
    //狙击型武将列表
    List<RecruitHero> snipeList = new List<RecruitHero>();
    //辅助型武将列表
    List<RecruitHero> assistList = new List<RecruitHero>();
    //法术型武将列表
    List<RecruitHero> mAtkList = new List<RecruitHero>();
    /// 布阵武将UID
    ulong currentID;

    /// <summary>
    /// Seat cap. JudgeData replaces the starting 6 with FormNum for the player's level.
    /// GainTowerEmbattle and GainTravelEmbattle then overwrite it with the table's
    /// AvailableHeroNum. MSGUpBattle compares sum against it.
    /// </summary>
    int MaxSum = 6;		//出战布阵人数		
    /// <summary>
    /// Heroes placed by the player, counting a hired friend hero as well, since FriendUpEmbattle
    /// increments it. Plot monsters are not counted, so this is what the sumLab "sum/MaxSum" text
    /// shows.
    /// </summary>
    int sum;			//本地拥有布阵人数
    /// <summary>
    /// Every filled slot, including plot monsters, which ShowPlotEmbattleMonster counts here but
    /// not in sum. MSGUpBattle refuses any placement once it reaches 6, whatever MaxSum is.
    /// </summary>
    int allSum;		    //所有布阵人数
    /// <summary>
    /// Running sum of MaxFight, or of power for friends, over the placed heroes, plus the scene's
    /// plot bonus. Placement methods add to it and never set it, so a reload must zero it first, as
    /// Refresh does.
    /// </summary>
    float totalForce;			//布阵武将总战力
    /// <summary>
    /// Running sum of MaxSpeed, or of speed for friends, kept in step with totalForce by the same
    /// add and subtract calls.
    /// </summary>
    int totalSpeed;			//布阵武将总速度

    /// <summary>
    /// Current list filter. It starts as All, because that member is 0. InitHeroItemData reads it
    /// to index the same list that SelectType handed to the wrap, so the two must never differ
    /// while the wrap is built.
    /// </summary>
    EmbattleHeroType type;
    int index;
    /// <summary>
    /// Open parameters from EmbattleSceneWnd, read with a per-mode meaning. Activity passes value1,
    /// value2 and value3 to the battle, Tower and Travel use value1 and value2, home challenge uses
    /// value1, and world boss uses index and value4.
    /// </summary>
    EmbattleSceneWnd.OpenEmbattleData mData;

    //布阵类型
    public EmbattleProxy.EmbattleType embattleType;

    ///起始战力
    int originalFight;
    ///起始速度
    int originalSpeed;
    ///下场战斗需要的技能ID
    int skill;
    ///下场战斗需要的关卡
    int chapterID;
    ///下场战斗需要的场景
    int sceneID;
    ///好友武将
    List<SanGuo.Protocol.NGTEmployHero> friendHeroList = new List<SanGuo.Protocol.NGTEmployHero>();
    ///当前闯天关层数
    SanGuo.DB.Tower tower;
    ///家园挑战
    SanGuo.DB.HomeChallenge homeChallengeDB;
    ///当前游历groupid
    SanGuo.DB.TravelMonster travelMonster;
    ///影响布阵武将界面
    UILabel limit;

    //己方布阵武将ID
    List<ulong> mineEmbattleHeros = new List<ulong>() { 0, 0, 0, 0, 0, 0 };
    //好友布阵武将ID
    List<ulong> friendEmbattleHeros = new List<ulong>() { 0, 0, 0, 0, 0, 0 };
    //被大家踢下来的武将
    List<ulong> overdueTid = new List<ulong>();

    /// <summary>
    /// The five child windows, looked up by name on every SetWndObj call. Only one stays active.
    /// ShowHomePrompt reads homeBattleWnd in any mode, so it relies on that lookup having run.
    /// </summary>
    GameObject mainWnd;
    GameObject defendWnd;
    GameObject towerWnd;
    GameObject homeBattleWnd;
    GameObject attackWnd;

    /// <summary>
    /// Main by default. Each Gain method overwrites it before calling SetWndObj.
    /// </summary>
    WndType wndType = WndType.Main;
    //剧情战斗
    bool isPlot = true;
    //返回布阵界面刷新
    public bool isRefresh = false;
    /// <summary>
    /// One entry per slot holding the monster base id of a scene plot monster. A nonzero entry
    /// marks the slot as taken, and PosEmpty, IsPlotEmbattlePos, IsPlotEmbattleEmpty and
    /// ISPlotEmbattleLegal all read it.
    /// </summary>
    List<int> plotEmbattleMoster = new List<int>() { 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Troop caps for a home challenge, copied from HomeProxy's bow, gun and dragoon values in
    /// GainHomeBattleEmbattle.
    /// </summary>
    private int maxArrow;
    private int maxSpear;
    private int maxKnight;
    /// <summary>
    /// Troop cost of the current home lineup. SetEmbattlePosData adds CostPerSoldier for each
    /// placed hero by ArmType, and SetMoveEmbattleOver subtracts it on removal.
    /// </summary>
    private int curArrow = 0;
    private int curSpear = 0;
    private int curknight = 0;
    /// <summary>
    /// HomeProxy captured by GainHomeBattleEmbattle. The home combat handler looks up its own local
    /// copy instead.
    /// </summary>
    private HomeProxy homeProxy;
    /// <summary>
    /// Blocks a second battle entry or save from the same lineup. Handlers set it before acting and
    /// only RefreshFriendHero and MSGSaveMain set it back to false. MSGSaveDefend also uses it as
    /// its has-any-hero flag.
    /// </summary>
    public bool clickLock;
    /// <summary>
    /// Language key of the next seat unlock, kept by JudgeData. MSGUpBattle shows it when the
    /// lineup is full below six seats and the mode is neither tower nor travel.
    /// </summary>
    string descStr = string.Empty;



    //显示
    void SetWndObj()
    {
        // Every name is looked up again on each call, and .gameObject is read straight off each
        // result. All five children must therefore exist under this object, even in modes that
        // never show them.
        mainWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainWnd").gameObject;
        attackWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "AttackWnd").gameObject;
        defendWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "DefendWnd").gameObject;
        towerWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TowerWnd").gameObject;
        homeBattleWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "HomeBattleWnd").gameObject;

        // Main mode shows MainWnd with its friend list only once the UI_FRIEND system is unlocked.
        // Until then it binds and shows AttackWnd. The Set...WndObj call decides which window's
        // efp, wrap and labels all later code uses.
        if (wndType == WndType.Main)
        {
            if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_FRIEND))
            {
                SetMainWndObj();
                mainWnd.SetActive(true);
                attackWnd.SetActive(false);
            }
            else
            {
                SetAttackWndObj();
                mainWnd.SetActive(false);
                attackWnd.SetActive(true);
            }
            defendWnd.SetActive(false);
            towerWnd.SetActive(false);
            homeBattleWnd.SetActive(false);
        }
        else if (wndType == WndType.Tower)
        {
            mainWnd.SetActive(false);
            defendWnd.SetActive(false);
            towerWnd.SetActive(true);
            attackWnd.SetActive(false);
            homeBattleWnd.SetActive(false);
            SetTowerWndObj();
        }
        else if (wndType == WndType.Attack)
        {
            SetAttackWndObj();
            mainWnd.SetActive(false);
            attackWnd.SetActive(true);
            defendWnd.SetActive(false);
            towerWnd.SetActive(false);
            homeBattleWnd.SetActive(false);
        }
        else if (wndType == WndType.HomeBattle)
        {
            mainWnd.SetActive(false);
            attackWnd.SetActive(false);
            defendWnd.SetActive(false);
            towerWnd.SetActive(false);
            homeBattleWnd.SetActive(true);
            SetHomeBattleWndObj();
        }
        else
        {
            SetDefendWndObj();
            mainWnd.SetActive(false);
            defendWnd.SetActive(true);
            towerWnd.gameObject.SetActive(false);
            attackWnd.SetActive(false);
            homeBattleWnd.SetActive(false);
        }
        // onClick is assigned, not added, so rebinding on every SetWndObj call leaves exactly one
        // handler. Both the close button and the background close the whole EmbattleSceneWnd.
        UIEventListener.Get(close).onClick = MSGCloseWnd;
        UIEventListener.Get(bg.gameObject).onClick = MSGCloseWnd;
    }

    /// <summary>
    /// 武将上阵
    /// </summary>
    public bool PosHasUp(int index)
    {
        // True only when one of the player's own heroes holds the slot. A friend or plot monster
        // there gives false. index must be 0 to 5, because mineEmbattleHeros always holds six
        // entries.
        if (mineEmbattleHeros[index] == 0)
        {
            return false;
        }
        return true;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// 精灵阵型界面
    /// </summary>
    void SetMainWndObj()
    {
        // Slots are bound in the order Embattle_1 to Embattle_6. Array index i is therefore slot i
        // + 1, which is why code that reads the 1-based pos of a slot subtracts one before
        // indexing efp.
        efp = new EmbattleFormationPos[] { 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd, "Lift/Embattle_1"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd, "Lift/Embattle_2"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd, "Lift/Embattle_3"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd, "Lift/Embattle_4"),
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd, "Lift/Embattle_5"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(mainWnd, "Lift/Embattle_6") 
        };

        movePar = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd, "Lift/MovePar").gameObject;
        combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd, "Lift/CombatBtn").gameObject;
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mainWnd, "Right/Scroll View/Items");
        // Only this window binds friendWrap. The other Set methods leave the field holding
        // whatever it already held.
        friendWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mainWnd, "Right/FriendWnd/Scroll View/Items");
        close = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd, "BG/Close").gameObject;
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(mainWnd, "BG/BG");
        fight = PublicFunction.GetComponentByLocalPath<UILabel>(mainWnd, "Lift/BG/Fight/Fight");
        speed = PublicFunction.GetComponentByLocalPath<UILabel>(mainWnd, "Lift/BG/Speed/Speed");
    }

    /// <summary>
    /// 攻击型阵型界面
    /// </summary>
    void SetAttackWndObj()
    {
        // Same six-slot layout as the main window but without a friend list. limit is not bound
        // here.
        efp = new EmbattleFormationPos[] {
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd, "Lift/Embattle_1"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd, "Lift/Embattle_2"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd, "Lift/Embattle_3"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd, "Lift/Embattle_4"),
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd, "Lift/Embattle_5"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(attackWnd, "Lift/Embattle_6") 
        };

        movePar = PublicFunction.GetComponentByLocalPath<Transform>(attackWnd, "Lift/MovePar").gameObject;
        combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(attackWnd, "Lift/CombatBtn").gameObject;
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(attackWnd, "Right/Scroll View/Items");
        close = PublicFunction.GetComponentByLocalPath<Transform>(attackWnd, "BG/Close").gameObject;
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(mainWnd, "BG/BG");
        fight = PublicFunction.GetComponentByLocalPath<UILabel>(attackWnd, "Lift/BG/Fight/Fight");
        speed = PublicFunction.GetComponentByLocalPath<UILabel>(attackWnd, "Lift/BG/Speed/Speed");
    }

    /// <summary>
    /// 将家兵防界面
    /// </summary>
    void SetDefendWndObj()
    {
        // Defend window layout, used by every mode that GainHeroEmbattle does not send to the
        // attack window.
        efp = new EmbattleFormationPos[]{ 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd, "Lift/Embattle_1"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd, "Lift/Embattle_2"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd, "Lift/Embattle_3"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd, "Lift/Embattle_4"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd, "Lift/Embattle_5"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(defendWnd, "Lift/Embattle_6") 
        };

        movePar = PublicFunction.GetComponentByLocalPath<Transform>(defendWnd, "Lift/MovePar").gameObject;
        combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(defendWnd, "Lift/CombatBtn").gameObject;
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(defendWnd, "Right/Scroll View/Items");
        close = PublicFunction.GetComponentByLocalPath<Transform>(defendWnd, "BG/Close").gameObject;
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(mainWnd, "BG/BG");
        fight = PublicFunction.GetComponentByLocalPath<UILabel>(defendWnd, "Lift/BG/Fight/Fight");
        speed = PublicFunction.GetComponentByLocalPath<UILabel>(defendWnd, "Lift/BG/Speed/Speed");
    }

    void SetTowerWndObj()
    {
        // Tower window. It also binds limit, which GainTowerEmbattle and GainTravelEmbattle fill
        // with the table's restriction text; travel battles reuse this window for that reason.
        efp = new EmbattleFormationPos[]{ 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd, "Lift/Embattle_1"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd, "Lift/Embattle_2"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd, "Lift/Embattle_3"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd, "Lift/Embattle_4"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd, "Lift/Embattle_5"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(towerWnd, "Lift/Embattle_6") 
        };

        movePar = PublicFunction.GetComponentByLocalPath<Transform>(towerWnd, "Lift/MovePar").gameObject;
        combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(towerWnd, "Lift/CombatBtn").gameObject;
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(towerWnd, "Right/Scroll View/Items");
        close = PublicFunction.GetComponentByLocalPath<Transform>(towerWnd, "BG/Close").gameObject;
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(towerWnd, "BG/BG");
        fight = PublicFunction.GetComponentByLocalPath<UILabel>(towerWnd, "Lift/BG/Fight/Fight");
        speed = PublicFunction.GetComponentByLocalPath<UILabel>(towerWnd, "Lift/BG/Speed/Speed");
        limit = PublicFunction.GetComponentByLocalPath<UILabel>(towerWnd, "Right/Limit");
    }

    /// <summary>
    /// 家园挑战
    /// </summary>
    void SetHomeBattleWndObj()
    {
        // Home challenge window. It binds limit, and its Right/Arrow, Right/Spear and Right/Knight
        // labels are filled by ShowHomePrompt.
        efp = new EmbattleFormationPos[]{ 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(homeBattleWnd, "Lift/Embattle_1"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(homeBattleWnd, "Lift/Embattle_2"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(homeBattleWnd, "Lift/Embattle_3"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(homeBattleWnd, "Lift/Embattle_4"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(homeBattleWnd, "Lift/Embattle_5"), 
            PublicFunction.GetComponentByLocalPath<EmbattleFormationPos>(homeBattleWnd, "Lift/Embattle_6") 
        };

        movePar = PublicFunction.GetComponentByLocalPath<Transform>(homeBattleWnd, "Lift/MovePar").gameObject;
        combatBtn = PublicFunction.GetComponentByLocalPath<Transform>(homeBattleWnd, "Lift/CombatBtn").gameObject;
        wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(homeBattleWnd, "Right/Scroll View/Items");
        close = PublicFunction.GetComponentByLocalPath<Transform>(homeBattleWnd, "BG/Close").gameObject;
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(homeBattleWnd, "BG/BG");
        fight = PublicFunction.GetComponentByLocalPath<UILabel>(homeBattleWnd, "Lift/BG/Fight/Fight");
        speed = PublicFunction.GetComponentByLocalPath<UILabel>(homeBattleWnd, "Lift/BG/Speed/Speed");
        limit = PublicFunction.GetComponentByLocalPath<UILabel>(homeBattleWnd, "Right/Limit");
    }

    /// <summary>
    ///获取所有武将数据
    /// </summary>
    public void GainHeroEmbattle(Dictionary<ulong, RecruitHero> infos, EmbattleSceneWnd.OpenEmbattleData data, EmbattleProxy.EmbattleType embattleType = EmbattleProxy.EmbattleType.kMainFormId)
    {
        // The order of the steps matters. SetWndObj must bind efp before EmbattleHeroDic places
        // icons. heroSortList must exist before EmbattleHeroDic, because the main and carriage
        // cases read it. The sort runs after EmbattleHeroDic so that heroes already on the lineup
        // are known and move to the front.
        mData = data;
        // 新的阵型中
        if (embattleType == EmbattleProxy.EmbattleType.LegionCheckpoint
            || embattleType == EmbattleProxy.EmbattleType.LegionCheckpointBOSS
            || embattleType == EmbattleProxy.EmbattleType.WorldBoss
            || embattleType == EmbattleProxy.EmbattleType.HomeBattleForm)
        {
            // Legion checkpoint, legion boss, world boss and home battle use the attack window;
            // every other type gets the defend window.
            wndType = WndType.Attack;
        }
        else
        {
            wndType = WndType.defend;
        }
        SetWndObj();
        // The field must be set before EmbattleHeroDic runs. SetEmbattlePosData reads
        // embattleType, not the parameter, for world boss arrows and home troop costs, and the
        // combat handlers read it later.
        this.embattleType = embattleType;

        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Sets MaxSum and limitLab for the player's level. It runs before the counts are shown so
        // that sumLab has the right cap.
        JudgeData(playerPorxy.level);

        index = data.value1;
        heroSortList = new List<RecruitHero>(infos.Values);
        // Fills slots and counters for the mode and binds the combat button.
        EmbattleHeroDic(embattleType);

        // The comparison reads mineEmbattleHeros, which EmbattleHeroDic has just filled, so heroes
        // on the lineup sort first.
        heroSortList.Sort(SortHeroList);

        // Rebuilds the per-job lists from the sorted list and wires each slot's click and
        // EmbattleItemMove back to this component.
        ClassifyHeroType(heroSortList);
        SelectType(type);

        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(sceneID);

        // The totals are final here. Copying them into originalFight and originalSpeed makes them
        // the baseline that the next roll-up tween counts up from.
        ShowFight();

        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        ShowSpeed();
        originalFight = (int)totalForce;
        originalSpeed = totalSpeed;

        ShowNoIcon();
    }

    /// <summary>
    /// Comparison for List.Sort, where a negative result puts a first. During the hero guide, hero
    /// 10020004 comes first. Next come heroes whose Uid is on the lineup, higher MaxFight first
    /// among them. After that the keys are MaxFight, Star, Grade, Level and HeroID, all descending.
    /// Example: with neither on the lineup, a at 900 and b at 1200, b - a is 300 &gt; 0, so it
    /// returns 1 and b goes first.
    /// </summary>
    private int SortHeroList(RecruitHero a, RecruitHero b)
    {
        if (GuideProxy.inHeroGuide)
        {
            if (a.HeroDB.HeroID == 10020004 && b.HeroDB.HeroID != 10020004)
                return -1;
            if (b.HeroDB.HeroID == 10020004 && a.HeroDB.HeroID != 10020004)
                return 1;
        }

        //上阵中的武将排最前面, 与武将属性等级品质无关
        if (mineEmbattleHeros.Contains(a.Uid)
            && mineEmbattleHeros.Contains(b.Uid))
        {
            //都在上阵中的话 战力高的排前面
            return b.MaxFight - a.MaxFight;
        }
        else if (mineEmbattleHeros.Contains(a.Uid) && (!mineEmbattleHeros.Contains(b.Uid)))
            return -1;
        else if ((!mineEmbattleHeros.Contains(a.Uid)) && mineEmbattleHeros.Contains(b.Uid))
            return 1;

        //战斗力
        if (a.MaxFight != b.MaxFight)
        {
            return b.MaxFight - a.MaxFight > 0 ? 1 : -1;
        }
        //星级
        if (a.Star != b.Star)
        {
            return b.Star - a.Star > 0 ? 1 : -1;
        }
        // 品阶
        if (a.Grade != b.Grade)
        {
            return b.Grade - a.Grade > 0 ? 1 : -1;
        }
        // 等级
        if (a.Level != b.Level)
        {
            // The difference is cast to int so that, even if Level is an unsigned type, 30 minus
            // 45 wraps and casts back to -15, and the sign still tells which one is higher.
            return (int)(b.Level - a.Level) > 0 ? 1 : -1;
        }
        //ID 从大到小
        if (a.HeroDB.HeroID != b.HeroDB.HeroID)
        {
            return b.HeroDB.HeroID - a.HeroDB.HeroID > 0 ? 1 : -1;
        }

        // Only full ties reach here. List.Sort is not stable, so such heroes may come in any
        // order.
        return 0;
    }

    /// <summary>
    /// 设置界面数据
    /// </summary>
    public void Refresh()
    {
        // Reloads the lineup for the current mode without rebinding windows or rebuilding the hero
        // list. The totals are zeroed first because the loaders only add. EmbattleHeroDic also
        // rebinds the combat button for the mode.
        totalForce = 0;
        totalSpeed = 0;
        EmbattleHeroDic(embattleType);

        ShowFight();
        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        ShowSpeed();
        originalFight = (int)totalForce;
        originalSpeed = totalSpeed;

        // The friend list is rebuilt only when the main window is the one showing; in the other
        // windows there is no friend list to fill.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_FRIEND) && mainWnd.activeSelf)
        {
            SetFriendHero();
        }
        ShowNoIcon();
    }

    private void ShowSpeed()
    {
        // The speed row is hidden at 0 or below, but the label text is written either way.
        if (totalSpeed > 0)
        {
            speed.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            speed.transform.parent.gameObject.SetActive(false);
        }

        speed.text = string.Format("[b]{0}", totalSpeed);
    }

    private void ShowFight()
    {
        //战斗力隐藏问题
        if (totalForce > 0)
        {
            fight.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            fight.transform.parent.gameObject.SetActive(true);
        }

        fight.text = string.Format("[b]{0}[-]", totalForce);
    }

    /// <summary>
    /// 获取所有好友武将数据
    /// </summary>
    public void GainHeroFriendEmbattle(Dictionary<ulong, RecruitHero> infos, EmbattleSceneWnd.OpenEmbattleData data)
    {
        // Entry point for a lineup opened with the friend list, which takes its mode from
        // data.embattleType. value2 is the scene id. When the scene has StoryMonster entries,
        // isPlot turns on the plot layout. When the scene is not found, isPlot keeps its current
        // value, which starts as true.
        wndType = WndType.Main;
        SetWndObj();

        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(data.value2);
        if (sceneDB != null)
        {
            isPlot = sceneDB.StoryMonster.Count > 0;
        }
        mData = data;
        embattleType = data.embattleType;


        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        JudgeData(playerPorxy.level);

        // Chapter and scene are stored before EmbattleHeroDic. The PVE branch reads sceneID
        // through SetPlotEmbattleList, and ShowBattleWnd passes both to EnterPVE.
        chapterID = data.value1;
        sceneID = data.value2;

        heroSortList = new List<RecruitHero>(infos.Values);
        EmbattleHeroDic(embattleType);

        heroSortList.Sort(SortHeroList);

        ClassifyHeroType(heroSortList);
        SelectType(type);

        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        ShowFight();
        ShowSpeed();
        originalFight = (int)totalForce;
        originalSpeed = totalSpeed;

        // Friend heroes are only offered once UI_FRIEND is unlocked, the same condition under
        // which SetWndObj shows the main window that holds the friend list.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_FRIEND))
        {
            SetFriendHero();
        }
        ShowNoIcon();
    }

    /// <summary>
    /// 获取所有武将数据
    /// </summary>
    public void GainTowerEmbattle(Dictionary<ulong, RecruitHero> infos,
        EmbattleSceneWnd.OpenEmbattleData data,
        EmbattleProxy.EmbattleType embattleType = EmbattleProxy.EmbattleType.kMainFormId)
    {
        // The tower row is read by value2 before EmbattleHeroDic runs, because SetTowerEmbattleDic
        // uses tower.AvailableHeroNum to build its PlayerPrefs key.
        tower = SanGuo.DB.DBStore.instance.getTower(data.value2);
        mData = data;
        wndType = WndType.Tower;
        SetWndObj();
        this.embattleType = embattleType;

        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        JudgeData(playerPorxy.level);

        index = data.value1;
        heroSortList = new List<RecruitHero>(infos.Values);
        EmbattleHeroDic(embattleType);

        heroSortList.Sort(SortHeroList);

        ClassifyHeroType(heroSortList);
        SelectType(type);

        // Runs after JudgeData, so the tower's own seat count replaces the level-based cap.
        MaxSum = tower.AvailableHeroNum;
        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        ShowFight();
        ShowSpeed();
        originalFight = (int)totalForce;
        originalSpeed = totalSpeed;
        limit.text = string.Format("{0}{1}", Game.GetLanguageByKey("FormRestrict100014"), Game.GetLanguageByKey(tower.TeamLimitDesLanguage));

        ShowNoIcon();
    }

    /// <summary>
    /// 显示家园兵力提示
    /// </summary>
    private void ShowHomePrompt()
    {
        // Each label shows cap then current cost. The text is green ([65ff01]) while the cost is
        // within the cap and red ([fe0100]) once it goes over. Example: cap 300 with cost 120
        // shows "300/120" in green, and cost 350 turns it red. MSGUpBattle and MSGUnBattle call
        // this in every mode.
        UILabel arrow = PublicFunction.GetComponentByLocalPath<UILabel>(homeBattleWnd, "Right/Arrow/Limit");
        UILabel spear = PublicFunction.GetComponentByLocalPath<UILabel>(homeBattleWnd, "Right/Spear/Limit");
        UILabel knight = PublicFunction.GetComponentByLocalPath<UILabel>(homeBattleWnd, "Right/Knight/Limit");
        if (maxArrow >= curArrow)
        {
            arrow.text = string.Format("[b][65ff01]{0}/{1}", maxArrow, curArrow);
        }
        else
        {
            arrow.text = string.Format("[b][fe0100]{0}/{1}", maxArrow, curArrow);
        }
        if (maxKnight >= curknight)
        {
            knight.text = string.Format("[b][65ff01]{0}/{1}", maxKnight, curknight);
        }
        else
        {
            knight.text = string.Format("[b][fe0100]{0}/{1}", maxKnight, curknight);
        }

        if (maxSpear >= curSpear)
        {
            spear.text = string.Format("[b][65ff01]{0}/{1}", maxSpear, curSpear);
        }
        else
        {
            spear.text = string.Format("[b][fe0100]{0}/{1}", maxSpear, curSpear);
        }
    }

    /// <summary>
    /// True only when all three costs are at or under their caps. A cost equal to its cap passes.
    /// </summary>
    private bool TroopsSatisfyBool()
    {
        if (maxArrow < curArrow)
        {
            return false;
        }
        if (maxKnight < curknight)
        {
            return false;
        }
        if (maxSpear < curSpear)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 家园挑战界面布阵
    /// </summary>
    public void GainHomeBattleEmbattle(Dictionary<ulong, RecruitHero> infos,
        EmbattleSceneWnd.OpenEmbattleData data,
        EmbattleProxy.EmbattleType embattletype = EmbattleProxy.EmbattleType.kMainFormId)
    {
        // The caps come from HomeProxy, and the costs are zeroed before EmbattleHeroDic.
        // SetEmbattlePosData then adds each saved hero's CostPerSoldier, so the counts start from
        // this lineup alone.
        homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
        maxArrow = (int)homeProxy.bow;
        maxSpear = (int)homeProxy.gun;
        maxKnight = (int)homeProxy.dragoon;

        curArrow = 0;
        curSpear = 0;
        curknight = 0;

        // Read before EmbattleHeroDic, since SetEmbattlePosData needs
        // homeChallengeDB.CostPerSoldier while placing each saved hero.
        homeChallengeDB = SanGuo.DB.DBStore.instance.getHomeChallenge(data.value1);
        mData = data;
        wndType = WndType.HomeBattle;
        SetWndObj();
        // The parameter defaults to kMainFormId. Troop costing and the home combat handler only
        // apply when the caller passes HomeBattleForm.
        embattleType = embattletype;

        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        JudgeData(playerPorxy.level);

        index = data.value1;
        heroSortList = new List<RecruitHero>(infos.Values);
        EmbattleHeroDic(embattleType);

        heroSortList.Sort(SortHeroList);

        ClassifyHeroType(heroSortList);
        SelectType(type);

        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        ShowFight();
        ShowSpeed();
        originalFight = (int)totalForce;
        originalSpeed = totalSpeed;
        ShowNoIcon();

        // Shown last so that the counts include the lineup just loaded.
        ShowHomePrompt();
    }
    /// <summary>
    /// 游历战斗
    /// </summary>
    public void GainTravelEmbattle(Dictionary<ulong, RecruitHero> infos,
        EmbattleSceneWnd.OpenEmbattleData data,
        EmbattleProxy.EmbattleType embattleType = EmbattleProxy.EmbattleType.kMainFormId)
    {
        // Travel reuses the tower window, for its limit label. The monster row is read by value2
        // before EmbattleHeroDic, because SetTravelEmbattleDic builds its key from
        // travelMonster.AvailableHeroNum.
        travelMonster = SanGuo.DB.DBStore.instance.getTravelMonster(data.value2);
        mData = data;
        wndType = WndType.Tower;
        SetWndObj();
        this.embattleType = embattleType;

        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        JudgeData(playerPorxy.level);

        index = data.value1;
        heroSortList = new List<RecruitHero>(infos.Values);
        EmbattleHeroDic(embattleType);

        heroSortList.Sort(SortHeroList);

        ClassifyHeroType(heroSortList);
        SelectType(type);

        // Replaces the level-based cap with the travel row's seat count, as the tower path does.
        MaxSum = travelMonster.AvailableHeroNum;
        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        ShowFight();
        ShowSpeed();
        originalFight = (int)totalForce;
        originalSpeed = totalSpeed;
        limit.text = Game.GetLanguageByKey(travelMonster.TeamLimitDesLanguage);

        ShowNoIcon();
    }
    #region === 阵营战 ===
    /// <summary>
    /// The three camp fight formations. IsUpCampBattle checks a hero against the two formations
    /// other than the one being edited.
    /// </summary>
    List<EmbattleProxy.EmbattleType> campEmbattle = new List<EmbattleProxy.EmbattleType>() {
        EmbattleProxy.EmbattleType.kCampFightFormId1,
        EmbattleProxy.EmbattleType.kCampFightFormId2,
        EmbattleProxy.EmbattleType.kCampFightFormId3};

    /// <summary>
    /// Reads the lineup saved under the user id followed by the type's int, with no separator,
    /// which is the key SendSaveEmbattle writes. The value holds ids in slot order separated by
    /// commas. A missing key returns an empty string, and in that case no slot is filled.
    /// </summary>
    private void SetCampBattle(EmbattleProxy.EmbattleType type)
    {
        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string prefsKey = string.Format("{0}{1}", playerPorxy.playerBaseInfo.userID, (int)type);
        string datas = PlayerPrefs.GetString(prefsKey);
        sum = 0;
        allSum = 0;
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        mineEmbattleHeros = new List<ulong>() { 0, 0, 0, 0, 0, 0 };
        if (datas != string.Empty)
        {
            string[] strs = datas.Split(',');
            for (int i = 0; i < strs.Length; i++)
            {
                int heroID = 0;
                // TryParse leaves heroID at 0 for any entry it cannot read as an int, an id too
                // large for int included, and such entries are skipped.
                int.TryParse(strs[i], out heroID);
                // A hero is placed only if the other camp formations do not hold it and the player
                // still owns it. The slot is the entry's position in the saved string.
                if (heroID != 0 && IsUpCampBattle(heroID, type))
                {
                    if (heroProxy.HeroDataDic.ContainsKey((ulong)heroID))
                    {
                        allSum++;
                        sum++;
                        SetEmbattlePosData(i, heroProxy.GetRecruitHero((ulong)heroID));
                        totalForce += heroProxy.GetRecruitHero((ulong)heroID).MaxFight;
                        totalSpeed += heroProxy.GetRecruitHero((ulong)heroID).MaxSpeed;
                    }
                }
            }
        }
    }
    #endregion
    #region === 初始化武将 ===
    /// <summary>
    /// Loads the lineup for the mode and binds combatBtn. The main, carriage and league modes place
    /// heroes by their MainEmbattleBL flags. Trials and the arena types copy EmbattleProxy's stored
    /// lineups. Camp, legion, world boss, PVE and activity read PlayerPrefs. Home, tower and travel
    /// combine PlayerPrefs with blocked-hero lists. kTrialsFormId places heroes but leaves
    /// combatBtn's handler as it was.
    /// </summary>
    private void EmbattleHeroDic(EmbattleProxy.EmbattleType embattleType)
    {
        EmbattleProxy embattleProxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
        switch (embattleType)
        {
            case EmbattleProxy.EmbattleType.kMainFormId:
                SetMainEmbattleHeroDic(heroSortList);
                UIEventListener.Get(combatBtn).onClick = MSGSaveMain;
                break;
            case EmbattleProxy.EmbattleType.kTrialsFormId:
                // The stored lineup exposes id1 to id6, which SetEmbattleHeroDic places in slots 0
                // to 5.
                SetEmbattleHeroDic(embattleProxy.TrialsEmbattle.heros);
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId:
                SetEmbattleHeroDic(embattleProxy.ArenaEmbattle.heros);
                // The combat button's child Label is retitled by language key, and saving goes
                // through MSGSaveDefend.
                UILabel arenalabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel1.text = Game.GetLanguageByKey("WuShuang000035");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId1:
                SetEmbattleHeroDic(embattleProxy.MinedefendEmbattle1.heros);
                UILabel arenalabel11 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel11.text = Game.GetLanguageByKey("CampMineTitle00041");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId2:
                SetEmbattleHeroDic(embattleProxy.MinedefendEmbattle2.heros);
                UILabel arenalabel2 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel2.text = Game.GetLanguageByKey("CampMineTitle00041");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId3:
                SetEmbattleHeroDic(embattleProxy.MinedefendEmbattle3.heros);
                UILabel arenalabel3 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel3.text = Game.GetLanguageByKey("CampMineTitle00041");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId4:
                SetEmbattleHeroDic(embattleProxy.MinedefendEmbattle4.heros);
                UILabel arenalabel4 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel4.text = Game.GetLanguageByKey("CampMineTitle00041");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId5:
                SetEmbattleHeroDic(embattleProxy.MinedefendEmbattle5.heros);
                UILabel arenalabel5 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel5.text = Game.GetLanguageByKey("CampMineTitle00041");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            // Carriage modes reuse the main lineup and save it as kMainFormId. MSGSaveMain keeps
            // the window open only for CarriageAttack.
            case EmbattleProxy.EmbattleType.Carriage:
            case EmbattleProxy.EmbattleType.CarriageAttack:
                SetMainEmbattleHeroDic(heroSortList);
                UIEventListener.Get(combatBtn).onClick = MSGSaveMain;
                UILabel arenalabel21 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel21.text = Game.GetLanguageByKey("CampMineUI00000018");
                break;
            case EmbattleProxy.EmbattleType.LeagueFight:
                UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                label.text = Game.GetLanguageByKey("FormRestrict100002");
                SetMainEmbattleHeroDic(heroSortList);
                UIEventListener.Get(combatBtn).onClick = MSGSaveMain;
                break;
            // Camp formations come from PlayerPrefs, not from EmbattleProxy. MSGSaveDefend asks
            // for confirmation and then SendSaveEmbattle writes the same key back.
            case EmbattleProxy.EmbattleType.kCampFightFormId1:
                SetCampBattle(embattleType);
                UILabel arenalabel41 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel41.text = Game.GetLanguageByKey("WuShuang000035");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            case EmbattleProxy.EmbattleType.kCampFightFormId2:
                SetCampBattle(embattleType);
                UILabel arenalabel42 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel42.text = Game.GetLanguageByKey("WuShuang000035");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            case EmbattleProxy.EmbattleType.kCampFightFormId3:
                SetCampBattle(embattleType);
                UILabel arenalabel43 = PublicFunction.GetComponentByLocalPath<UILabel>(combatBtn.gameObject, "Label");
                arenalabel43.text = Game.GetLanguageByKey("WuShuang000035");
                UIEventListener.Get(combatBtn).onClick = MSGSaveDefend;
                break;
            #region 跨服军团副本和军团BOSS
            // Reads the lineup saved under the user id followed by 99. When nothing is saved,
            // SetEmbattleHeroPos falls back to the main lineup flags.
            case EmbattleProxy.EmbattleType.LegionCheckpoint:
                #region LegionCheckpoint
                //跨服军团副本战  Begin
                SetEmbattleHeroPos(99);
                //设置战斗按钮
                combatBtn.SetActive(true);
                // Three gates run in order. Every own hero placed must pass its job limit, and the
                // first failure shows the tip and stops. At least one own hero must be placed, and
                // friends do not count toward that. Finally the lineup must count as full, or the
                // player must confirm the prompt. clickLock then blocks a second entry.
                UIEventListener.Get(combatBtn).onClick = (GameObject go) =>
                {
                    bool canEmbattle = false;
                    for (int i = 0; i < mineEmbattleHeros.Count; i++)
                    {
                        if (mineEmbattleHeros[i] == 0)
                            continue;
                        canEmbattle = true;
                        if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
                        {
                            ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
                            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Back);
                            return;
                        }
                    }
                    if (!canEmbattle)
                    {
                        Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00103"));
                        return;
                    }
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Back);

                    if (ISEmbattleHeroMax())
                    {
                        if (!clickLock)
                        {
                            clickLock = true;
                            // The lineup is saved under the mode's key before the battle starts,
                            // so the next opening finds it. The six slot ids, zeros included, go
                            // to EnterLegionCommBattle in slot order.
                            SaveEmbattle((int)EmbattleProxy.EmbattleType.LegionCheckpoint, mineEmbattleHeros);

                            LegionCheckpointProxy lcpp = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                            BattleScene sc = Game.GetScenesManager().GetBattleScene();
                            sc.EnterLegionCommBattle((uint)lcpp.NowChoosId, mineEmbattleHeros.ToArray());

                        }
                    }
                    else
                    {
                        // Reached when ISEmbattleHeroMax is false: there are free seats, a hero
                        // could still fill one, and the prompt feature is unlocked. Confirming
                        // runs the same save-and-enter path.
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
                        {
                            if (!clickLock)
                            {
                                clickLock = true;
                                SaveEmbattle((int)EmbattleProxy.EmbattleType.LegionCheckpoint, mineEmbattleHeros);

                                LegionCheckpointProxy lcpp = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                                BattleScene sc = Game.GetScenesManager().GetBattleScene();
                                sc.EnterLegionCommBattle((uint)lcpp.NowChoosId, mineEmbattleHeros.ToArray());

                            }
                        });
                    }
                };
                #endregion
                break;
            // Same flow as the legion checkpoint, but under the key suffix 100 and entering
            // EnterLegionBossBattle.
            case EmbattleProxy.EmbattleType.LegionCheckpointBOSS:
                #region LegionCheckpointBOSS
                //跨服军团BOSS战  Begin
                SetEmbattleHeroPos(100);
                //设置战斗按钮
                combatBtn.SetActive(true);
                UIEventListener.Get(combatBtn).onClick = (GameObject go) =>
                {
                    bool canEmbattle = false;
                    for (int i = 0; i < mineEmbattleHeros.Count; i++)
                    {
                        if (mineEmbattleHeros[i] == 0)
                            continue;
                        canEmbattle = true;
                        if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
                        {
                            ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
                            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Back);
                            return;
                        }
                    }
                    if (!canEmbattle)
                    {
                        Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00103"));
                        return;
                    }
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Back);

                    if (ISEmbattleHeroMax())
                    {
                        if (!clickLock)
                        {
                            clickLock = true;
                            SaveEmbattle((int)EmbattleProxy.EmbattleType.LegionCheckpointBOSS, mineEmbattleHeros);

                            LegionCheckpointProxy lcpp = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                            BattleScene sc = Game.GetScenesManager().GetBattleScene();
                            sc.EnterLegionBossBattle((uint)lcpp.NowChoosId, mineEmbattleHeros.ToArray());

                        }
                    }
                    else
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
                        {
                            if (!clickLock)
                            {
                                clickLock = true;
                                SaveEmbattle((int)EmbattleProxy.EmbattleType.LegionCheckpointBOSS, mineEmbattleHeros);

                                LegionCheckpointProxy lcpp = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                                BattleScene sc = Game.GetScenesManager().GetBattleScene();
                                sc.EnterLegionBossBattle((uint)lcpp.NowChoosId, mineEmbattleHeros.ToArray());

                            }
                        });
                    }
                };
                //跨服军团BOSS战  End
                #endregion
                break;
            // The key suffix is the WorldBoss enum value plus mData.index, so each boss index
            // keeps its own saved lineup. The same sum is used when saving.
            case EmbattleProxy.EmbattleType.WorldBoss:
                #region WorldBoss
                //世界BOSS战  Begin
                SetEmbattleHeroPos((int)EmbattleProxy.EmbattleType.WorldBoss + mData.index);
                //设置战斗按钮
                combatBtn.SetActive(true);
                UIEventListener.Get(combatBtn).onClick = (GameObject go) =>
                {
                    bool canEmbattle = false;
                    for (int i = 0; i < mineEmbattleHeros.Count; i++)
                    {
                        if (mineEmbattleHeros[i] == 0)
                            continue;
                        canEmbattle = true;
                        if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
                        {
                            ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
                            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Back);
                            return;
                        }
                    }
                    if (!canEmbattle)
                    {
                        Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00103"));
                        return;
                    }
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Back);

                    if (ISEmbattleHeroMax())
                    {
                        if (!clickLock)
                        {
                            clickLock = true;
                            SaveEmbattle((int)EmbattleProxy.EmbattleType.WorldBoss + mData.index, mineEmbattleHeros);

                            LegionCheckpointProxy lcpp = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                            BattleScene sc = Game.GetScenesManager().GetBattleScene();

                            // The six ulong slot ids are narrowed to uint for EnterWorldBoss, and
                            // empty slots go in as 0.
                            List<uint> heros = new List<uint>();
                            for (int i = 0; i < mineEmbattleHeros.Count; i++)
                            {
                                heros.Add((uint)mineEmbattleHeros[i]);
                            }
                            sc.EnterWorldBoss(heros);
                        }
                    }
                    else
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
                        {
                            if (!clickLock)
                            {
                                clickLock = true;
                                SaveEmbattle((int)EmbattleProxy.EmbattleType.WorldBoss + mData.index, mineEmbattleHeros);

                                LegionCheckpointProxy lcpp = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                                BattleScene sc = Game.GetScenesManager().GetBattleScene();

                                List<uint> heros = new List<uint>();
                                for (int i = 0; i < mineEmbattleHeros.Count; i++)
                                {
                                    heros.Add((uint)mineEmbattleHeros[i]);
                                }
                                sc.EnterWorldBoss(heros);
                            }
                        });
                    }
                };
                //世界BOSS战  End
                #endregion
                break;
            // Plot scenes fill the monster slots first, then place the saved main lineup around
            // them. Other scenes load the main lineup from PlayerPrefs. Either way the button
            // leads to MSGBattle.
            case EmbattleProxy.EmbattleType.PVE:
                #region PVE
                //副本战斗  Begin
                if (isPlot)
                {
                    SetPlotEmbattleList();
                    SetPlotEmbattlePos((int)EmbattleProxy.EmbattleType.kMainFormId);
                }
                else
                {
                    SetEmbattleHeroPos((int)EmbattleProxy.EmbattleType.kMainFormId);
                }

                //设置战斗按钮
                combatBtn.SetActive(true);
                UIEventListener.Get(combatBtn).onClick = (GameObject go) =>
                {
                    MSGBattle();
                };
                //副本战斗  End
                #endregion
                break;
            // Loads the lineup saved under the activity id (value1). It then drops own and friend
            // heroes excluded by the activity's Limit list. The Gain methods sort and classify
            // afterwards, so excluded heroes never reach the list.
            case EmbattleProxy.EmbattleType.Activity:
                #region Activity
                //活动战斗  Begin
                SetActivityEmbattle();
                //设置战斗按钮
                combatBtn.SetActive(true);
                //筛选出对应活动用的武将
                SelectActrictHero(heroSortList, mData.value1);
                SelectActrictHero(friendHeroList, mData.value1);
                UIEventListener.Get(combatBtn).onClick = (GameObject go) =>
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Over);

                    bool canEmbattle = false;
                    for (int i = 0; i < mineEmbattleHeros.Count; i++)
                    {
                        if (mineEmbattleHeros[i] == 0)
                            continue;
                        canEmbattle = true;
                        if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
                        {
                            ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
                            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Back);
                            return;
                        }
                    }
                    if (!canEmbattle)
                    {
                        Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00103"));
                        return;
                    }

                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Back);

                    if (ISEmbattleHeroMax())
                    {
                        if (!clickLock)
                        {
                            clickLock = true;
                            // FriendFight returns true whenever embattleType is PVE or Activity.
                            // In that case ShowBattleWnd is not called from here.
                            if (!FriendFight())
                            {
                                ShowBattleWnd();
                            }
                        }
                    }
                    else
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
                        {
                            if (!clickLock)
                            {
                                clickLock = true;
                                if (!FriendFight())
                                {
                                    ShowBattleWnd();
                                }
                            }
                        });
                    }
                };
                //活动战斗  End
                #endregion
                break;
            // Home challenge lineup from PlayerPrefs or the main lineup. The handler builds a
            // six-entry uint list with zeros in empty slots, so that positions match the slots.
            case EmbattleProxy.EmbattleType.HomeBattleForm:
                #region HomeBattleForm
                //家园挑战之布阵
                SetHomeBattleEmbattleDic();
                //设置战斗按钮
                combatBtn.SetActive(true);
                UIEventListener.Get(combatBtn).onClick = (GameObject go) =>
                {
                    HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;

                    bool canEmbattle = false;
                    //出战成员
                    List<uint> mineEmbattleHerosHome = new List<uint>();
                    for (int i = 0; i < mineEmbattleHeros.Count; i++)
                    {
                        if (mineEmbattleHeros[i] == 0)
                        {
                            mineEmbattleHerosHome.Add((uint)mineEmbattleHeros[i]);
                            continue;
                        }
                        canEmbattle = true;
                        if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
                        {
                            ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
                            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Back);
                            return;
                        }
                        mineEmbattleHerosHome.Add((uint)mineEmbattleHeros[i]);
                    }
                    if (!canEmbattle)
                    {
                        Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00103"));
                        return;
                    }
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Back);

                    // Troop caps are checked before the full-lineup prompt. Any cost over its cap
                    // stops entry with HomeChallenge0021.
                    if (TroopsSatisfyBool())
                    {
                        if (ISEmbattleHeroMax())
                        {
                            if (!clickLock)
                            {
                                clickLock = true;
                                BattleScene sc = Game.GetScenesManager().GetBattleScene();
                                // value1 is the home challenge id that GainHomeBattleEmbattle also
                                // used to read homeChallengeDB.
                                sc.EnterHomeBattleFight((uint)mData.value1, mineEmbattleHerosHome);
                            }
                        }
                        else
                        {
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
                            {
                                if (!clickLock)
                                {
                                    clickLock = true;
                                    BattleScene sc = Game.GetScenesManager().GetBattleScene();
                                    sc.EnterHomeBattleFight((uint)mData.value1, mineEmbattleHerosHome);
                                }
                            });
                        }
                    }
                    else
                    {
                        Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG , Game.GetLanguageByKey("HomeChallenge0021"));
                        return;
                    }
                };
                break;
            #endregion
            // Tower lineup. Heroes in overdueTid, taken from GetStarProxy's hero list, are dropped
            // from the saved lineup and shown as blocked in the list.
            case EmbattleProxy.EmbattleType.TowerFormId:
                #region TowerFormId
                //闯天关靡布阵
                SetTowerEmbattleDic();
                //设置战斗按钮
                combatBtn.SetActive(true);
                UIEventListener.Get(combatBtn).onClick = (GameObject go) =>
                {
                    GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;

                    bool canEmbattle = false;
                    //出战成员
                    List<uint> mineEmbattleHerosTower = new List<uint>();
                    for (int i = 0; i < mineEmbattleHeros.Count; i++)
                    {
                        if (mineEmbattleHeros[i] == 0)
                        {
                            mineEmbattleHerosTower.Add((uint)mineEmbattleHeros[i]);
                            continue;
                        }
                        canEmbattle = true;
                        if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
                        {
                            ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
                            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Back);
                            return;
                        }
                        mineEmbattleHerosTower.Add((uint)mineEmbattleHeros[i]);
                    }
                    if (!canEmbattle)
                    {
                        Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00103"));
                        return;
                    }
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Back);

                    if (ISEmbattleHeroMax())
                    {
                        if (!clickLock)
                        {
                            clickLock = true;
                            BattleScene sc = Game.GetScenesManager().GetBattleScene();
                            // Passes the current layer from GetStarProxy together with value2,
                            // skill, the six-entry hero list and value1.
                            sc.EnterStarFight(getStarProxy.mGetStarBaseInfo.unCurLayer, (uint)mData.value2, (uint)skill, mineEmbattleHerosTower, (uint)mData.value1);
                        }
                    }
                    else
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
                        {
                            if (!clickLock)
                            {
                                clickLock = true;
                                BattleScene sc = Game.GetScenesManager().GetBattleScene();
                                sc.EnterStarFight(getStarProxy.mGetStarBaseInfo.unCurLayer, (uint)mData.value2, (uint)skill, mineEmbattleHerosTower, (uint)mData.value1);
                            }
                        });
                    }
                };
                //闯天关布阵  End
                #endregion
                break;
            // Travel lineup. Heroes in TravelProxy's die list with a nonzero Job are blocked, as
            // in the tower flow.
            case EmbattleProxy.EmbattleType.TravelForm:
                //游历布阵
                SetTravelEmbattleDic();
                //设置战斗按钮
                combatBtn.SetActive(true);
                UIEventListener.Get(combatBtn).onClick = (GameObject go) =>
                {
                    TravelProxy travelProxy = Facade.Instance.RetrieveProxy(TravelProxy.NAME) as TravelProxy;

                    bool canEmbattle = false;
                    //出战成员
                    List<uint> mineEmbattleHerosTower = new List<uint>();
                    for (int i = 0; i < mineEmbattleHeros.Count; i++)
                    {
                        if (mineEmbattleHeros[i] == 0)
                        {
                            mineEmbattleHerosTower.Add((uint)mineEmbattleHeros[i]);
                            continue;
                        }
                        canEmbattle = true;
                        if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
                        {
                            ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
                            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Back);
                            return;
                        }
                        mineEmbattleHerosTower.Add((uint)mineEmbattleHeros[i]);
                    }
                    if (!canEmbattle)
                    {
                        Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00103"));
                        return;
                    }
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Back);

                    if (ISEmbattleHeroMax())
                    {
                        if (!clickLock)
                        {
                            clickLock = true;
                            BattleScene sc = Game.GetScenesManager().GetBattleScene();
                            sc.EnterTravelFight((uint)mData.value2, mineEmbattleHerosTower, (uint)mData.value1);
                        }
                    }
                    else
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
                        {
                            if (!clickLock)
                            {
                                clickLock = true;
                                BattleScene sc = Game.GetScenesManager().GetBattleScene();
                                sc.EnterTravelFight((uint)mData.value2, mineEmbattleHerosTower, (uint)mData.value1);
                            }
                        });
                    }
                };

                //游历布阵  End
                break;
            #endregion
        }
    }
    #endregion

    /// <summary>
    /// 战斗按钮响应事件
    /// </summary>
    public void MSGBattle()
    {
        // Same checks as the legion handlers. The UI_TU_Over sound plays only after the job and
        // empty-lineup checks pass.
        bool canEmbattle = false;
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            if (mineEmbattleHeros[i] == 0)
                continue;
            canEmbattle = true;
            if (!embattleHeroCountMeet((int)mineEmbattleHeros[i]))
            {
                ShowEmbattleCountTips((int)mineEmbattleHeros[i]);
                Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Back);
                return;
            }
        }
        if (!canEmbattle)
        {
            Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00103"));
            return;
        }


        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Over);

        if (ISEmbattleHeroMax())
        {
            if (!clickLock)
            {
                clickLock = true;
                // FriendFight sends the hired friends for PVE and Activity and returns true for
                // them, so ShowBattleWnd runs here only for other types.
                if (!FriendFight())
                {
                    ShowBattleWnd();
                }
            }
        }
        else
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
            {
                if (!clickLock)
                {
                    clickLock = true;
                    if (!FriendFight())
                    {
                        ShowBattleWnd();
                    }
                }
            });
        }
    }

    /// <summary>
    /// 保存活动布阵别的活动不显示
    /// </summary>
    /// <param name="activityID"></param>
    private void SelectActrictHero(List<RecruitHero> info, int activityID)
    {
        // Each entry of the activity's Limit list names a group to exclude: 1 to 4 match
        // HeroDB.Country 1 to 4, 5 matches Male 1 and 6 matches Male 2. A hero is dropped on the
        // first match. Example: with Limit [1, 6], a hero with Country 2 and Male 2 matches entry
        // 6 and is removed. An empty Limit keeps everyone.
        SanGuo.DB.Activity activityDB = SanGuo.DB.DBStore.instance.getActivity(activityID);
        if (activityDB.Limit.Count != 0)
        {
            // The walk runs from the end, so RemoveAt only shifts entries that have already been
            // checked.
            for (int i = info.Count - 1; i >= 0; i--)
            {
                bool del = false;
                for (int j = 0; j < activityDB.Limit.Count; j++)
                {
                    switch (activityDB.Limit[j])
                    {
                        case 1://魏
                            if (info[i].HeroDB.Country == 1)
                            {
                                del = true;
                            }
                            break;
                        case 2://蜀
                            if (info[i].HeroDB.Country == 2)
                            {
                                del = true;
                            }
                            break;
                        case 3://吴
                            if (info[i].HeroDB.Country == 3)
                            {
                                del = true;
                            }
                            break;
                        case 4://其他
                            if (info[i].HeroDB.Country == 4)
                            {
                                del = true;
                            }
                            break;
                        case 5://男
                            if (info[i].HeroDB.Male == 1)
                            {
                                del = true;
                            }
                            break;
                        case 6://女
                            if (info[i].HeroDB.Male == 2)
                            {
                                del = true;
                            }
                            break;
                    }
                    if (del)
                    {
                        info.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Friend version. A friend whose heroid has no hero row is kept. Removal goes through the
    /// friendHeroList field, and both calls pass that same list as info, so i indexes the list
    /// being walked.
    /// </summary>
    private void SelectActrictHero(List<SanGuo.Protocol.NGTEmployHero> info, int activityID)
    {
        SanGuo.DB.Activity activityDB = SanGuo.DB.DBStore.instance.getActivity(activityID);
        if (activityDB.Limit.Count != 0)
        {
            for (int i = info.Count - 1; i >= 0; i--)
            {
                SanGuo.DB.Hero heroDB = SanGuo.DB.DBStore.instance.getHero((int)info[i].heroid);
                bool del = false;
                if (heroDB != null)
                {
                    for (int j = 0; j < activityDB.Limit.Count; j++)
                    {
                        switch (activityDB.Limit[j])
                        {
                            case 1://魏
                                if (heroDB.Country == 1)
                                {
                                    del = true;
                                }
                                break;
                            case 2://蜀
                                if (heroDB.Country == 2)
                                {
                                    del = true;
                                }
                                break;
                            case 3://吴
                                if (heroDB.Country == 3)
                                {
                                    del = true;
                                }
                                break;
                            case 4://其他
                                if (heroDB.Country == 4)
                                {
                                    del = true;
                                }
                                break;
                            case 5://男
                                if (heroDB.Male == 1)
                                {
                                    del = true;
                                }
                                break;
                            case 6://女
                                if (heroDB.Male == 2)
                                {
                                    del = true;
                                }
                                break;
                        }
                        if (del)
                        {
                            friendHeroList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// PVE: a non-plot lineup is saved locally as the main lineup; a plot lineup, whose plot slots
    /// are 0, is not. isRefresh asks for a refresh on return. The lineup is sent as kTempFormId,
    /// then the battle enters the chapter and scene. Activity: ActivityProxy keeps the lineup, and
    /// the six slots go to the battle with value1, value2 and value3.
    /// </summary>
    public void ShowBattleWnd()
    {
        if (embattleType == EmbattleProxy.EmbattleType.PVE)
        {
            if (isPlot)
            { }
            else
            {
                SaveEmbattle((int)EmbattleProxy.EmbattleType.kMainFormId, mineEmbattleHeros);
            }
            isRefresh = true;
            EmbattleProxy.SendNewSaveFrom(mineEmbattleHeros.ToArray(), (uint)skill, EmbattleProxy.EmbattleType.kTempFormId);
            BattleScene sc = Game.GetScenesManager().GetBattleScene();
            sc.EnterPVE((uint)chapterID, (uint)sceneID);
        }
        if (embattleType == EmbattleProxy.EmbattleType.Activity)
        {
            BattleScene sc = Game.GetScenesManager().GetBattleScene();
            ActivityProxy activityProxy = Facade.Instance.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
            activityProxy.SaveEmbattle(mData.value1, mineEmbattleHeros);
            List<uint> mineEmbattleHerosActivity;
            // Indexes 0 to 5 are read directly. mineEmbattleHeros is always rebuilt with six
            // entries, so all six exist.
            mineEmbattleHerosActivity = new List<uint>() { (uint)mineEmbattleHeros[0], (uint)mineEmbattleHeros[1], (uint)mineEmbattleHeros[2], (uint)mineEmbattleHeros[3], (uint)mineEmbattleHeros[4], (uint)mineEmbattleHeros[5] };
            sc.EnterAcitivityBattle((uint)mData.value1, (uint)mData.value2, mineEmbattleHerosActivity, mData.value3);
        }
    }

    /// <summary>
    /// 保存布阵
    /// </summary>
    /// <param name="typeID">1 主线 </param>
    /// <param name="fom"></param>
    /// <returns></returns>
    public void SaveEmbattle(int typeID, List<ulong> fom)
    {
        // Writes the slot ids as six comma-separated values under the user id followed by typeID,
        // which is the key that SetEmbattleHeroPos, SetPlotEmbattlePos and SetActivityEmbattle
        // read. Example: [5, 0, 0, 8, 0, 0] is stored as "5,0,0,8,0,0". fom needs at least six
        // entries, because string.Format throws a FormatException when the arguments run short.
        object[] objs = new object[fom.Count];
        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        for (int i = 0; i < fom.Count; i++)
        {
            objs[i] = fom[i];
        }
        string lineupText = string.Format("{0},{1},{2},{3},{4},{5}", objs);
        PlayerProxy playerPorxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string saveID = string.Format("{0}{1}", playerPorxy1.playerBaseInfo.userID, typeID);
        PlayerPrefs.SetString(saveID, lineupText);

    }

    #region 活动布阵武将
    /// <summary>
    /// ulong.Parse throws on a non-numeric entry, unlike the TryParse used for camp lineups. Ids
    /// the player no longer owns are logged and skipped, and each kept hero adds to the counts and
    /// totals.
    /// </summary>
    void SetActivityEmbattle()
    {
        sum = 0;
        allSum = 0;
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string saveID = string.Format("{0}{1}", playerPorxy.playerBaseInfo.userID, mData.value1);
        string datas = PlayerPrefs.GetString(saveID);
        if (datas != string.Empty)
        {
            string[] strs = datas.Split(',');
            for (int i = 0; i < strs.Length; i++)
            {
                if (ulong.Parse(strs[i]) != 0)
                {
                    if (heroproxy.GetRecruitHero(ulong.Parse(strs[i])) != null)
                    {
                        allSum++;
                        sum++;
                        SetEmbattlePosData(i, heroproxy.GetRecruitHero(ulong.Parse(strs[i])));
                        totalForce += heroproxy.GetRecruitHero(ulong.Parse(strs[i])).MaxFight;
                        totalSpeed += heroproxy.GetRecruitHero(ulong.Parse(strs[i])).MaxSpeed;
                    }
                    else
                    {
                        Debug.LogError("错误ID" + strs[i]);
                    }
                }
            }
        }
    }
    #endregion

    #region 服务器阵容

    /// <summary>
    /// 根据类型布阵(PVE 和活动用这个)
    /// </summary>
    private void SetEmbattleHeroPos(int TypeID)
    {

        // Loads a lineup by key suffix TypeID: the user id followed by TypeID. When nothing is
        // saved, it falls back to SetMainEmbattleHeroDic, which also resets the slot list. The
        // string's position decides the slot, so "0,12,0,0,0,0" fills only slot index 1.
        sum = 0;
        allSum = 0;
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        string saveID = string.Format("{0}{1}", playerPorxy.playerBaseInfo.userID, TypeID);

        string datas = PlayerPrefs.GetString(saveID);

        if (datas != string.Empty)
        {
            string[] strs = datas.Split(',');
            for (int i = 0; i < strs.Length; i++)
            {
                if (ulong.Parse(strs[i]) != 0)
                {
                    if (heroproxy.GetRecruitHero(ulong.Parse(strs[i])) != null)
                    {
                        sum++;
                        allSum++;

                        SetEmbattlePosData(i, heroproxy.GetRecruitHero(ulong.Parse(strs[i])));

                        totalForce += heroproxy.GetRecruitHero(ulong.Parse(strs[i])).MaxFight;
                        totalSpeed += heroproxy.GetRecruitHero(ulong.Parse(strs[i])).MaxSpeed;
                    }
                    else
                    {
                        Debug.LogError("错误ID" + strs[i]);
                    }
                }
            }
        }
        else
        {
            SetMainEmbattleHeroDic(heroSortList);
        }
    }
    #endregion #服务器阵容

    #region 剧情怪物
    /// <summary>
    /// 整理出可以上阵怪物
    /// </summary>
    void SetPlotEmbattleList()
    {
        // Each StoryMonster entry pairs a slot (id) with a monster base id (count). id indexes the
        // six-entry list directly, so it must be 0 to 5. Entries with count 0 are skipped.
        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(sceneID);
        if (sceneDB.StoryMonster.Count > 0)
        {
            for (int j = 0; j < sceneDB.StoryMonster.Count; j++)
            {
                if (sceneDB.StoryMonster[j].count != 0)
                {
                    plotEmbattleMoster[sceneDB.StoryMonster[j].id] = sceneDB.StoryMonster[j].count;
                }
            }
        }
    }

    /// <summary>
    /// 剧情特殊布阵
    /// </summary>
    private void SetPlotEmbattlePos(int TypeID)
    {
        // Tries the key for TypeID, then the main lineup key; the only caller passes kMainFormId
        // for both. A saved hero is placed only if it is owned, does not match a plot monster's
        // related hero, and its slot is not a monster slot. Monsters are drawn last, so the slots
        // that heroes skipped get filled.
        sum = 0;
        allSum = 0;
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        string saveID = string.Format("{0}{1}", playerPorxy.playerBaseInfo.userID, TypeID);
        string datas = PlayerPrefs.GetString(saveID);

        if (datas == string.Empty)
        {
            saveID = string.Format("{0}{1}", playerPorxy.playerBaseInfo.userID, (int)EmbattleProxy.EmbattleType.kMainFormId);
            datas = PlayerPrefs.GetString(saveID);
        }

        if (datas != string.Empty)
        {
            string[] strs = datas.Split(',');
            for (int i = 0; i < strs.Length; i++)
            {
                if (ulong.Parse(strs[i]) != 0)
                {
                    if (heroproxy.GetRecruitHero(ulong.Parse(strs[i])) != null)
                    {
                        if (ISPlotEmbattleLegal(int.Parse(strs[i])))
                        {
                            if (!IsPlotEmbattlePos(i))
                            {
                                sum++;
                                allSum++;
                                SetEmbattlePosData(i, heroproxy.GetRecruitHero(ulong.Parse(strs[i])));

                                totalForce += heroproxy.GetRecruitHero(ulong.Parse(strs[i])).MaxFight;
                                totalSpeed += heroproxy.GetRecruitHero(ulong.Parse(strs[i])).MaxSpeed;
                            }
                        }
                        else
                        {
                            Debug.LogError("错误ID" + strs[i]);
                        }
                    }
                    else
                    {
                        Debug.LogError("错误ID" + strs[i]);
                    }
                }
            }
        }
        else
        {
            // With nothing saved, the main lineup flags are used under the same plot rules.
            SetPlotMainEmbattleHeroDic(heroSortList);
        }
        ShowPlotEmbattleMonster();
    }

    /// <summary>
    /// 显示剧情怪物
    /// </summary>
    void ShowPlotEmbattleMonster()
    {
        // Monsters count in allSum but not in sum, so they use up some of the six slots without
        // counting toward MaxSum. The scene adds StoryMonsterpower[0] to force and [1] to speed as
        // one fixed bonus, not a per-monster value.
        if (plotEmbattleMoster.Count > 0)
        {
            for (int i = 0; i < plotEmbattleMoster.Count; i++)
            {
                if (plotEmbattleMoster[i] != 0)
                {
                    SanGuo.DB.MonsterBase monsterDB = SanGuo.DB.DBStore.instance.getMonsterBase(plotEmbattleMoster[i]);
                    if (monsterDB != null)
                    {
                        allSum++;
                        SetPlotEmbattlePosData(i, monsterDB);
                    }
                }
            }
        }
        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(sceneID);
        if (sceneDB != null)
        {
            if (sceneDB.StoryMonsterpower.Count > 0)
            {
                totalForce += sceneDB.StoryMonsterpower[0];
            }

            if (sceneDB.StoryMonsterpower.Count > 1)
            {
                totalSpeed += sceneDB.StoryMonsterpower[1];
            }
        }
    }

    /// <summary>
    /// 剧情怪物阵容是否为空
    /// </summary>
    bool IsPlotEmbattleEmpty(int heroID)
    {
        // True when some plot monster's RelateHero equals heroID, meaning that hero is already on
        // the field as a monster. TidEmpty and MainTidEmpty then refuse it.
        if (plotEmbattleMoster.Count > 0)
        {
            for (int i = 0; i < plotEmbattleMoster.Count; i++)
            {
                SanGuo.DB.MonsterBase monsterDB = SanGuo.DB.DBStore.instance.getMonsterBase(plotEmbattleMoster[i]);
                if (monsterDB != null)
                {
                    if (monsterDB.RelateHero == heroID)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when slot pos holds a plot monster. pos must be 0 to 5.
    /// </summary>
    bool IsPlotEmbattlePos(int pos)
    {
        if (plotEmbattleMoster.Count > 0)
        {
            if (plotEmbattleMoster[pos] != 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 可以出阵剧情武将
    /// </summary>
    bool ISPlotEmbattleLegal(int heroID)
    {
        // False when heroID equals the HeroID of the hero row related to any plot monster, so a
        // player's copy of that hero stays off the lineup.
        if (plotEmbattleMoster.Count > 0)
        {
            for (int i = 0; i < plotEmbattleMoster.Count; i++)
            {
                SanGuo.DB.MonsterBase monsterDB = SanGuo.DB.DBStore.instance.getMonsterBase(plotEmbattleMoster[i]);
                if (monsterDB != null)
                {
                    SanGuo.DB.Hero heroDB = SanGuo.DB.DBStore.instance.getHero(monsterDB.RelateHero);
                    if (heroDB != null)
                    {
                        //怪物武将英雄数据库ID等于玩家自己拥有的英雄数据，玩家的英雄不允许再上阵
                        if (heroDB.HeroID == heroID)
                        {
                            return false;
                        }
                    }
                }
            }
        }
        return true;
    }
    #endregion

    #region 己方武将
    /// <summary>
    /// 上到布阵站位上的武将（主界面）
    /// </summary>
    /// <param name="info"></param>
    private void SetMainEmbattleHeroDic(List<RecruitHero> info)
    {
        // Rebuilds the slots from each hero's MainEmbattleBL flag and MainEmbattlePos, which is
        // 1-based. Example: MainEmbattlePos 4 lands in slot index 3, which is efp[3], Embattle_4.
        // The slot list is reset first, so only flagged heroes stay.
        sum = 0;
        allSum = 0;
        mineEmbattleHeros = new List<ulong>() { 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < info.Count; i++)
        {
            if (info[i].MainEmbattleBL)
            {
                sum++;
                allSum++;
                SetEmbattlePosData(info[i].MainEmbattlePos - 1, info[i]);
                totalForce += info[i].MaxFight;
                totalSpeed += info[i].MaxSpeed;
            }
        }
    }

    /// <summary>
    /// 上到布阵站位上的武将（主界面）
    /// </summary>
    /// <param name="info"></param>
    private void SetPlotMainEmbattleHeroDic(List<RecruitHero> info)
    {
        // Same as SetMainEmbattleHeroDic, but skips heroes whose slot holds a plot monster and
        // heroes who match a monster's related hero.
        sum = 0;
        allSum = 0;
        mineEmbattleHeros = new List<ulong>() { 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < info.Count; i++)
        {
            if (info[i].MainEmbattleBL)
            {
                if (!IsPlotEmbattlePos(info[i].MainEmbattlePos - 1))
                {
                    if (ISPlotEmbattleLegal(info[i].HeroDB.HeroID))
                    {
                        sum++;
                        allSum++;
                        SetEmbattlePosData(info[i].MainEmbattlePos - 1, info[i]);
                        totalForce += info[i].MaxFight;
                        totalSpeed += info[i].MaxSpeed;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 家园挑战布阵武将数据
    /// </summary>
    private void SetHomeBattleEmbattleDic()
    {
        // Its key is "type_userID", with an underscore, unlike the plain concatenation
        // SaveEmbattle uses. overdueTid is cleared and nothing is added to it, so in home mode no
        // hero is blocked. Without a saved value, the heroes in HeroProxy.EmbattleHero take their
        // main positions.
        sum = 0;
        allSum = 0;
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;

        overdueTid.Clear();

        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        string embattleStr = string.Format("{0}_{1}", (int)embattleType, playerPorxy.playerBaseInfo.userID);

        string savedFormation = PlayerPrefs.GetString(embattleStr);
        if (savedFormation != string.Empty)
        {
            mineEmbattleHeros = CEmbattlePos(savedFormation);
        }
        else
        {
            for (int i = 0; i < heroproxy.EmbattleHero.Count; i++)
            {
                if (heroproxy.HeroDataDic.ContainsKey(heroproxy.EmbattleHero[i].Uid))
                {
                    if (!overdueTid.Contains(heroproxy.EmbattleHero[i].Uid))
                    {
                        mineEmbattleHeros[heroproxy.EmbattleHero[i].MainEmbattlePos - 1] = heroproxy.EmbattleHero[i].Uid;
                    }
                    else
                    {
                        mineEmbattleHeros[heroproxy.EmbattleHero[i].MainEmbattlePos - 1] = 0;
                    }
                }
            }
        }
        // The counting walk runs for both sources. In home mode each SetEmbattlePosData call also
        // adds that hero's troop cost.
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            if (mineEmbattleHeros[i] != 0)
            {
                sum++;
                allSum++;
                SetEmbattlePosData(i, heroproxy.GetRecruitHero(mineEmbattleHeros[i]));
                totalForce += heroproxy.GetRecruitHero(mineEmbattleHeros[i]).MaxFight;
                totalSpeed += heroproxy.GetRecruitHero(mineEmbattleHeros[i]).MaxSpeed;
            }
        }
    }
    /// <summary>
    /// 闯天关布阵武将数据
    /// </summary>
    private void SetTowerEmbattleDic()
    {
        // overdueTid collects the unHeroID of GetStarProxy's heroes whose hero row has a nonzero
        // Job. CEmbattlePos and the fallback keep those ids out of slots, and InitHeroItemData
        // marks them as blocked.
        sum = 0;
        allSum = 0;
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;

        overdueTid.Clear();
        for (int i = 0; i < getStarProxy.mGetStarBaseInfo.vecHeros.Count; i++)
        {
            if (SanGuo.DB.DBStore.instance.getHero((int)getStarProxy.mGetStarBaseInfo.vecHeros[i].unHeroID).Job != 0)
            {
                overdueTid.Add(getStarProxy.mGetStarBaseInfo.vecHeros[i].unHeroID);
            }
        }


        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Key is value1, seat count and user id joined with no separator. Example: 12, 5 and 777
        // give "125777", so each tower stage and seat count keeps its own lineup.
        string embattleStr = string.Format("{0}{1}{2}", mData.value1, tower.AvailableHeroNum, playerPorxy.playerBaseInfo.userID);

        string savedFormation = PlayerPrefs.GetString(embattleStr);
        if (savedFormation != string.Empty)
        {
            mineEmbattleHeros = CEmbattlePos(savedFormation);
        }
        else if (tower.AvailableHeroNum == 6)
        {
            for (int i = 0; i < heroproxy.EmbattleHero.Count; i++)
            {
                if (heroproxy.HeroDataDic.ContainsKey(heroproxy.EmbattleHero[i].Uid))
                {
                    if (!overdueTid.Contains(heroproxy.EmbattleHero[i].Uid))
                    {
                        mineEmbattleHeros[heroproxy.EmbattleHero[i].MainEmbattlePos - 1] = heroproxy.EmbattleHero[i].Uid;
                    }
                    else
                    {
                        mineEmbattleHeros[heroproxy.EmbattleHero[i].MainEmbattlePos - 1] = 0;
                    }
                }
            }
        }
        //总数量
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            if (mineEmbattleHeros[i] != 0)
            {
                sum++;
                allSum++;
                SetEmbattlePosData(i, heroproxy.GetRecruitHero(mineEmbattleHeros[i]));
                totalForce += heroproxy.GetRecruitHero(mineEmbattleHeros[i]).MaxFight;
                totalSpeed += heroproxy.GetRecruitHero(mineEmbattleHeros[i]).MaxSpeed;
            }
        }

    }

   private void SetTravelEmbattleDic()
    {
        // Same scheme as the tower. Blocked ids come from TravelProxy's die list, counting heroes
        // whose row has a nonzero Job, and the key has 140 appended after the user id.
        sum = 0;
        allSum = 0;
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        TravelProxy travelProxy = Facade.Instance.RetrieveProxy(TravelProxy.NAME) as TravelProxy;

        overdueTid.Clear();
        for (int i = 0; i < travelProxy.GetDieHeroList().Count; i++)
        {
            if (SanGuo.DB.DBStore.instance.getHero((int)travelProxy.GetDieHeroList()[i]).Job != 0)
            {
                overdueTid.Add((ulong)travelProxy.GetDieHeroList()[i]);
            }
        }
        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string embattleStr = string.Format("{0}{1}{2}{3}", mData.value1,travelMonster.AvailableHeroNum, playerPorxy.playerBaseInfo.userID, 140u);

        string savedFormation = PlayerPrefs.GetString(embattleStr);
        if (savedFormation != string.Empty)
        {
            mineEmbattleHeros = CEmbattlePos(savedFormation);
        }
        else if (travelMonster.AvailableHeroNum == 6)
        {
            for (int i = 0; i < heroproxy.EmbattleHero.Count; i++)
            {
                if (heroproxy.HeroDataDic.ContainsKey(heroproxy.EmbattleHero[i].Uid))
                {
                    if (!overdueTid.Contains(heroproxy.EmbattleHero[i].Uid))
                    {
                        mineEmbattleHeros[heroproxy.EmbattleHero[i].MainEmbattlePos - 1] = heroproxy.EmbattleHero[i].Uid;
                    }
                    else
                    {
                        mineEmbattleHeros[heroproxy.EmbattleHero[i].MainEmbattlePos - 1] = 0;
                    }
                }
            }
        }
        
        //总数量
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            if (mineEmbattleHeros[i] != 0)
            {
                sum++;
                allSum++;
                SetEmbattlePosData(i, heroproxy.GetRecruitHero(mineEmbattleHeros[i]));
                totalForce += heroproxy.GetRecruitHero(mineEmbattleHeros[i]).MaxFight;
                totalSpeed += heroproxy.GetRecruitHero(mineEmbattleHeros[i]).MaxSpeed;
            }
        }
    }

    /// <summary>
    /// 计算本地布阵武将
    /// </summary>
    /// <param name="a"></param>
    private List<ulong> CEmbattlePos(string savedFormation)
    {
        // Turns a saved string into a six-entry slot list. An entry whose id is no longer in
        // HeroDataDic or is in overdueTid becomes 0. ulong.Parse throws on non-numeric text, and a
        // string with more than six entries runs past the list.
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        List<ulong> emFom = new List<ulong>() { 0, 0, 0, 0, 0, 0 };
        bool postive = false;

        if (savedFormation != string.Empty)
        {
            string[] strs = savedFormation.Split(',');
            for (int i = 0; i < strs.Length; i++)
            {
                if (heroproxy.HeroDataDic.ContainsKey(ulong.Parse(strs[i])) && !overdueTid.Contains(ulong.Parse(strs[i])))
                {
                    emFom[i] = ulong.Parse(strs[i]);
                }
            }
        }
        return emFom;
    }
    #endregion

    #region 所有武将

    /// <summary>
    /// 获取阵营战布阵数据
    /// </summary>
    /// <param name="heros"></param>
    private void SetEmbattleHeroDic(SanGuo.Protocol.NGReqSaveCamp heros)
    {
        // Places stored lineup fields id1 to id6 into slots 0 to 5. A field that is 0 or names a
        // hero the player no longer has is skipped.
        sum = 0;
        allSum = 0;
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        mineEmbattleHeros = new List<ulong>() { 0, 0, 0, 0, 0, 0 };
        if (heros.id1 != 0 && heroproxy.GetRecruitHero(heros.id1) != null)
        {
            sum++;
            allSum++;
            SetEmbattlePosData(0, heroproxy.GetRecruitHero(heros.id1));
            totalForce += heroproxy.GetRecruitHero(heros.id1).MaxFight;
            totalSpeed += heroproxy.GetRecruitHero(heros.id1).MaxSpeed;
        }
        if (heros.id2 != 0 && heroproxy.GetRecruitHero(heros.id2) != null)
        {
            sum++;
            allSum++;
            SetEmbattlePosData(1, heroproxy.GetRecruitHero(heros.id2));
            totalForce += heroproxy.GetRecruitHero(heros.id2).MaxFight;
            totalSpeed += heroproxy.GetRecruitHero(heros.id2).MaxSpeed;
        }
        if (heros.id3 != 0 && heroproxy.GetRecruitHero(heros.id3) != null)
        {
            sum++;
            allSum++;
            SetEmbattlePosData(2, heroproxy.GetRecruitHero(heros.id3));
            totalForce += heroproxy.GetRecruitHero(heros.id3).MaxFight;
            totalSpeed += heroproxy.GetRecruitHero(heros.id3).MaxSpeed;
        }
        if (heros.id4 != 0 && heroproxy.GetRecruitHero(heros.id4) != null)
        {
            sum++;
            allSum++;
            SetEmbattlePosData(3, heroproxy.GetRecruitHero(heros.id4));
            totalForce += heroproxy.GetRecruitHero(heros.id4).MaxFight;
            totalSpeed += heroproxy.GetRecruitHero(heros.id4).MaxSpeed;
        }
        if (heros.id5 != 0 && heroproxy.GetRecruitHero(heros.id5) != null)
        {
            sum++;
            allSum++;
            SetEmbattlePosData(4, heroproxy.GetRecruitHero(heros.id5));
            totalForce += heroproxy.GetRecruitHero(heros.id5).MaxFight;
            totalSpeed += heroproxy.GetRecruitHero(heros.id5).MaxSpeed;
        }
        if (heros.id6 != 0 && heroproxy.GetRecruitHero(heros.id6) != null)
        {
            sum++;
            allSum++;
            SetEmbattlePosData(5, heroproxy.GetRecruitHero(heros.id6));
            totalForce += heroproxy.GetRecruitHero(heros.id6).MaxFight;
            totalSpeed += heroproxy.GetRecruitHero(heros.id6).MaxSpeed;
        }
    }
    #endregion

    #region 个性化UI
    /// <summary>
    /// 武将分类
    /// </summary>
    /// <param name="info"></param>
    private void ClassifyHeroType(List<RecruitHero> info)
    {
        // The lists are cleared so that reclassifying after a reload does not duplicate heroes.
        // Each slot gets this component as its EmbattleItemMove owner and MSGUnBattle as its
        // click. Heroes whose Job is outside 1 to 5 appear only under All.
        defenseList.Clear();
        atkList.Clear();
        snipeList.Clear();
        assistList.Clear();
        mAtkList.Clear();
        for (int i = 0; i < efp.Length; i++)
        {
            efp[i].GetComponent<EmbattleItemMove>().ebsWCom = this;
            UIEventListener.Get(efp[i].gameObject).onClick = MSGUnBattle;
        }
        for (int i = 0; i < info.Count; i++)
        {
            switch (info[i].HeroDB.Job)
            {
                case 4:
                    assistList.Add(info[i]);
                    break;
                case 2:
                    atkList.Add(info[i]);
                    break;
                case 1:
                    defenseList.Add(info[i]);
                    break;
                case 5:
                    mAtkList.Add(info[i]);
                    break;
                case 3:
                    snipeList.Add(info[i]);
                    break;
            }
        }
        ShowNoIcon();
    }

    /// <summary>
    /// While sum is below MaxSum, every empty slot (item == null) shows its placeholder. Once the
    /// cap is reached, all placeholders are hidden. Example: MaxSum 4 and sum 4 hide all six
    /// placeholders.
    /// </summary>
    private void ShowNoIcon()
    {
        if (sum < MaxSum)
        {
            for (int i = 0; i < efp.Length; i++)
            {
                if (efp[i].item == null)
                {
                    efp[i].noIcon.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < efp.Length; i++)
            {
                efp[i].noIcon.gameObject.SetActive(false);
            }
        }
    }

    int SortHero(HeroBaseInfo a, HeroBaseInfo b)
    {
        return (int)b.maxfighting - (int)a.maxfighting;
    }

    //选择武将类型
    //选择
    void SelectType(EmbattleHeroType type)
    {
        // The list handed to NewShowHeroItem must match the one InitHeroItemData indexes by the
        // same type field.
        switch (type)
        {
            case EmbattleHeroType.All:
                {
                    NewShowHeroItem(heroSortList);
                }
                break;
            case EmbattleHeroType.Defense:
                {
                    NewShowHeroItem(defenseList);
                }
                break;
            case EmbattleHeroType.Atk:
                {
                    NewShowHeroItem(atkList);
                }
                break;
            case EmbattleHeroType.Snipe:
                {
                    NewShowHeroItem(snipeList);
                }
                break;
            case EmbattleHeroType.Assist:
                {
                    NewShowHeroItem(assistList);
                }
                break;
            case EmbattleHeroType.MAtk:
                {
                    NewShowHeroItem(mAtkList);
                }
                break;
        }
    }

    /// <summary>
    /// 更新 武将列表
    /// </summary>
    /// <param name="hero">列表</param>
    private void NewShowHeroItem(List<RecruitHero> hero)
    {
        /// 一页个数
        EachTypeNum = wrap.EachPageNum;
        /// 顶点间距
        EachTypeSpacing = wrap.EachPageSpacing;
        // Each wrap row shows EachTypeNum heroes, so the row count rounds up. Example: 13 heroes
        // at 5 a row gives 13 % 5 = 3 and (13 + 2) / 5 = 3 rows. An empty list gives 0 rows, and
        // EachTypeNum must not be 0.
        num = hero.Count;

        // 最大页数
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }

        // Any count from 1 to EachTypeNum makes one row; the formula above already yields 1 for
        // these counts.
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        // 最左页码
        wrap.first = 0;
        wrap.updateItemCallback = InitHeroItemDataMain;

        wrap.Reset(false);
        // 拖动控制
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// Lays out one wrap row. The child named "Item" shows the first hero of the row, and
    /// EachTypeNum - 1 siblings named Item0, Item1 and so on, cloned as needed, sit EachTypeSpacing
    /// apart to its right. Existing siblings join itemObjs in child order, and new clones are
    /// appended after them.
    /// </summary>
    void InitHeroItemDataMain(GameObject item, int index)
    {
        List<bool> needs = new List<bool>();
        GameObject targetItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> itemObjs = new List<GameObject>();
        //每一个条目形成
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            needs.Add(false);
        }

        //生成
        Transform parent = targetItem.transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject go = parent.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (go.name.Contains("Item" + j))
                {
                    needs[j] = true;
                    itemObjs.Add(go);
                }
            }
        }
        for (int j = 0; j < needs.Count; j++)
        {
            if (!needs[j])
            {
                GameObject newItem = GameObject.Instantiate(targetItem);
                newItem.transform.parent = targetItem.transform.parent;
                newItem.transform.localPosition = new Vector3(targetItem.transform.localPosition.x + (j + 1) * EachTypeSpacing, targetItem.transform.localPosition.y, targetItem.transform.localPosition.z);
                newItem.transform.localScale = Vector3.one;
                newItem.name = "Item" + j;

                needs[j] = true;
                itemObjs.Add(newItem);
            }
        }
        // The row index becomes the first hero index. Example: row 2 at 5 a row starts at hero 10,
        // the siblings show 11 to 14, and with 13 heroes the siblings for 13 and 14 are hidden.
        index *= EachTypeNum;
        InitHeroItemData(targetItem, index);
        for (int i = 0; i < itemObjs.Count; i++)
        {
            if ((index + i + 1) >= num)
            {
                itemObjs[i].SetActive(false);
            }
            else
            {
                itemObjs[i].SetActive(true);
                InitHeroItemData(itemObjs[i], index + i + 1);
            }
        }
    }


    GameObject guideObj;
    /// <summary>
    /// Fills one list item for the hero at index in the list chosen by type. The item whose index
    /// equals mData.index is kept as guideObj for GuideUpBattle. The item's own UILabel shows the
    /// index.
    /// </summary>
    void InitHeroItemData(GameObject item, int index)
    {
        if (index == mData.index)
        {
            guideObj = item;
        }
        item.GetComponent<UILabel>().text = index.ToString();

        bool needs = false;
        GameObject lastbtn = null;
        Transform itemT = item.transform;
        // Placeholder only. Every EmbattleHeroType member has a case, so it is always replaced.
        RecruitHero info = new RecruitHero();
        switch (type)
        {
            case EmbattleHeroType.All:
                info = heroSortList[index];
                break;
            case EmbattleHeroType.Assist:
                info = assistList[index];
                break;
            case EmbattleHeroType.Atk:
                info = atkList[index];
                break;
            case EmbattleHeroType.Defense:
                info = defenseList[index];
                break;
            case EmbattleHeroType.MAtk:
                info = mAtkList[index];
                break;
            case EmbattleHeroType.Snipe:
                info = snipeList[index];
                break;
        }

        // Reuses a "BtnIcon" child when the item already has one from an earlier fill; otherwise a
        // new icon is requested.
        for (int i = 0; i < itemT.childCount; i++)
        {
            GameObject go = itemT.GetChild(i).gameObject;
            if (go.name.Contains("BtnIcon"))
            {
                lastbtn = Game.GetResourceManager().GetIconByKey(go, (int)info.SkinID, IconType.HeroIcon, 10);
                needs = true;
            }
        }
        if (!needs)
        {
            lastbtn = Game.GetResourceManager().GetIconByKey(lastbtn, (int)info.SkinID, IconType.HeroIcon, 10);
        }

        // The "Rest" mark is hidden first and later shown only for blocked heroes in the tower,
        // home and travel modes, so a recycled item does not carry the mark of the hero it showed
        // before.
        Transform top = PublicFunction.GetComponentByLocalPath<Transform>(item, "Rest");
        if (top != null)
        {
            top.gameObject.SetActive(false);
        }
        lastbtn.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        lastbtn.transform.parent = item.transform;
        lastbtn.transform.localPosition = Vector3.zero;
        lastbtn.transform.localScale = Vector3.one * 0.9f;
        lastbtn.name = "BtnIcon";
        lastbtn.GetComponent<BoxCollider>().enabled = false;
        lastbtn.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        lastbtn.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        lastbtn.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        lastbtn.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        lastbtn.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        lastbtn.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        lastbtn.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(info.NAMEID)));
        lastbtn.GetComponent<UIIconManager>().ActiveIconName(false);
        EmbattleProxy embattleProxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;

        // A hero already on the lineup gets the cover, a click that removes it, and its slot index
        // on the item, which UnMineEmbattleItem uses.
        if (mineEmbattleHeros.Contains(info.Uid))
        {
            UIEventListener.Get(item).onClick = MSGUnBattle;
            lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
            lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
            for (int i = 0; i < mineEmbattleHeros.Count; i++)
            {
                if (mineEmbattleHeros[i] == info.Uid)
                {
                    item.GetComponent<UI_EmbattleHeroItem>().pos = i;
                }
            }
        }
        else
        {
            // Modes with extra restrictions. Defend lineups 1 to 3 block heroes used in the other
            // two, tower, home and travel block overdueTid, and camp fights block heroes in the
            // other active camp formations. kArenaFormId4 and kArenaFormId5 are not listed, so
            // their heroes stay selectable.
            if (embattleType == EmbattleProxy.EmbattleType.kArenaFormId1
                || embattleType == EmbattleProxy.EmbattleType.kArenaFormId2
                || embattleType == EmbattleProxy.EmbattleType.kArenaFormId3
                || embattleType == EmbattleProxy.EmbattleType.TowerFormId
                || embattleType == EmbattleProxy.EmbattleType.TravelForm
                || embattleType == EmbattleProxy.EmbattleType.kCampFightFormId1
                || embattleType == EmbattleProxy.EmbattleType.kCampFightFormId2
                || embattleType == EmbattleProxy.EmbattleType.kCampFightFormId3
                || embattleType == EmbattleProxy.EmbattleType.HomeBattleForm)
            {
                #region 镜像阵型上的武将不能切换
                if (embattleType == EmbattleProxy.EmbattleType.kArenaFormId1)
                {
                    // otherEmbattle is asked with the HeroID. A hero in either of the other two
                    // lineups gets no click and a cover.
                    if (embattleProxy.otherEmbattle(EmbattleProxy.EmbattleType.kArenaFormId2, (ulong)info.HeroDB.HeroID) || embattleProxy.otherEmbattle(EmbattleProxy.EmbattleType.kArenaFormId3, (ulong)info.HeroDB.HeroID))
                    {
                        UIEventListener.Get(item).onClick = null;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                    else
                    {
                        UIEventListener.Get(item).onClick = MSGUpBattle;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                }
                if (embattleType == EmbattleProxy.EmbattleType.kArenaFormId2)
                {
                    if (embattleProxy.otherEmbattle(EmbattleProxy.EmbattleType.kArenaFormId1, (ulong)info.HeroDB.HeroID) || embattleProxy.otherEmbattle(EmbattleProxy.EmbattleType.kArenaFormId3, (ulong)info.HeroDB.HeroID))
                    {
                        UIEventListener.Get(item).onClick = null;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                    else
                    {
                        UIEventListener.Get(item).onClick = MSGUpBattle;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                }
                if (embattleType == EmbattleProxy.EmbattleType.kArenaFormId3)
                {
                    if (embattleProxy.otherEmbattle(EmbattleProxy.EmbattleType.kArenaFormId2, (ulong)info.HeroDB.HeroID) || embattleProxy.otherEmbattle(EmbattleProxy.EmbattleType.kArenaFormId1, (ulong)info.HeroDB.HeroID))
                    {
                        UIEventListener.Get(item).onClick = null;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                    else
                    {
                        UIEventListener.Get(item).onClick = MSGUpBattle;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                }
                if (embattleType == EmbattleProxy.EmbattleType.TowerFormId)
                {
                    // overdueTid is compared with HeroID here. In home mode it was cleared and
                    // left empty, so no home hero is blocked.
                    if (overdueTid.Contains((ulong)info.HeroDB.HeroID))
                    {
                        top.gameObject.SetActive(true);
                        UIEventListener.Get(item).onClick = null;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                    else
                    {
                        UIEventListener.Get(item).onClick = MSGUpBattle;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                }
                if (embattleType == EmbattleProxy.EmbattleType.HomeBattleForm)
                {
                    if (overdueTid.Contains((ulong)info.HeroDB.HeroID))
                    {
                        top.gameObject.SetActive(true);
                        UIEventListener.Get(item).onClick = null;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                    else
                    {
                        UIEventListener.Get(item).onClick = MSGUpBattle;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                }
                if (embattleType == EmbattleProxy.EmbattleType.TravelForm)
                {
                    if (overdueTid.Contains((ulong)info.HeroDB.HeroID))
                    {
                        top.gameObject.SetActive(true);
                        UIEventListener.Get(item).onClick = null;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                    else
                    {
                        UIEventListener.Get(item).onClick = MSGUpBattle;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                }
                if (embattleType == EmbattleProxy.EmbattleType.kCampFightFormId1
                   || embattleType == EmbattleProxy.EmbattleType.kCampFightFormId2
                   || embattleType == EmbattleProxy.EmbattleType.kCampFightFormId3)
                {
                    if (!IsUpCampBattle(info.HeroDB.HeroID, embattleType))
                    {
                        UIEventListener.Get(item).onClick = null;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                    else
                    {
                        UIEventListener.Get(item).onClick = MSGUpBattle;
                        lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
                        lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
                    }
                }

                #endregion
            }
            else
            {
                UIEventListener.Get(item).onClick = MSGUpBattle;
                lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
                lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);

            }
        }

        // The arrow is hidden first so that a recycled item does not keep the previous hero's
        // arrow. For a world boss it shows on heroes in the boss row's BuffHeroList or in
        // mData.value4.
        UISprite arrows = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Arrows");
        arrows.gameObject.SetActive(false);
        //世界BOSS
        if (embattleType == EmbattleProxy.EmbattleType.WorldBoss)
        {
            //武将buff提示箭头
            SanGuo.DB.WorldBoss worldBoss = SanGuo.DB.DBStore.instance.getWorldBoss(mData.index);
            if (worldBoss != null)
            {
                if (worldBoss.BuffHeroList.Count > 0)
                {
                    for (int i = 0; i < worldBoss.BuffHeroList.Count; i++)
                    {
                        if (worldBoss.BuffHeroList[i] == info.HeroDB.HeroID)
                        {
                            arrows.gameObject.SetActive(true);
                        }
                    }
                }
            }

            if (mData.value4.Count > 0)
            {
                for (int i = 0; i < mData.value4.Count; i++)
                {
                    if (mData.value4[i] == (uint)info.HeroDB.HeroID)
                    {
                        arrows.gameObject.SetActive(true);
                    }
                }
            }
        }

        // These fields are what MSGUpBattle, TidEmpty and MineUpEmbattle read back when the item
        // is clicked.
        item.GetComponent<UI_EmbattleHeroItem>().uid = info.Uid;
        item.GetComponent<UI_EmbattleHeroItem>().tid = info.HeroDB.HeroID;
        item.GetComponent<UI_EmbattleHeroItem>().heroType = EmbattleProxy.HeroType.Mine;
    }
    #endregion

    /// <summary>
    /// 移动阵型武将后面变小
    /// </summary>
    /// <param name="oright"></param>
    /// <param name="i"></param>
    /// <param name="info"></param>
    private void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info)
    {
        // Flight into a slot. A temporary icon starts at the clicked item's world position and
        // moves to slot i in oneTime * 0.3. The slot's real icon, just made by SetEmbattlePosData,
        // is hidden meanwhile. When the move completes, MoveOverItem shows the real icon again and
        // destroys the temporary one.
        heroNum = i;
        GameObject go = EmbattleHeroItem((int)info.SkinID);
        go.gameObject.SetActive(true);
        GameObject btn = null;
        Transform top = go.GetComponent<Transform>();
        bool needs = false;
        btn = Game.GetResourceManager().GetIconByKey(btn, (int)info.SkinID, IconType.HeroIcon, 10);
        btn.transform.parent = go.transform;
        btn.transform.localScale = Vector3.one;
        btn.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        btn.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        btn.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        btn.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        btn.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        btn.GetComponent<BoxCollider>().enabled = false;
        btn.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        go.GetComponent<UI_EmbattleHeroItem>().pos = i;
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        btn.transform.localPosition = new Vector3(0, 4, 0);

        go.transform.parent = movePar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = oright;

        // efp[i].item must exist here. MineUpEmbattle and FriendUpEmbattle call SetEmbattlePosData
        // or SetFriendEmbattlePosData first, and that creates it.
        efp[i].item.gameObject.SetActive(false);
        Hashtable hashtable = new Hashtable();
        hashtable.Add("position", base.transform.InverseTransformPoint(efp[i].transform.position));
        hashtable.Add("time", oneTime * 0.3f);
        hashtable.Add("islocal", true);
        hashtable.Add("oncomplete", "MoveOverItem");
        hashtable.Add("oncompletetarget", gameObject);
        hashtable.Add("oncompleteparams", go);
        iTween.MoveTo(go, hashtable);
        CommonDefine.Log("Oright>>>>" + oright + "Pos>>>>>>>>>>" + efp[i].transform.localPosition);
    }

    /// <summary>
    /// Friend version of the flight. The icon is built from the friend record's heroid and levels
    /// instead of a RecruitHero.
    /// </summary>
    private void SetMoveFriendEmbattlePos(Vector3 oright, int i, SanGuo.Protocol.NGTEmployHero info)
    {
        heroNum = i;
        GameObject go = EmbattleHeroItem((int)info.heroid);
        go.gameObject.SetActive(true);
        GameObject btn = null;
        Transform top = go.GetComponent<Transform>();
        bool needs = false;
        btn = Game.GetResourceManager().GetIconByKey(btn, (int)info.heroid, IconType.HeroIcon, 10);
        btn.transform.parent = go.transform;
        btn.transform.localScale = Vector3.one;
        btn.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
        btn.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
        btn.GetComponent<UIIconManager>().SetArmsIcon((int)info.uid, (int)info.armsLv);
        btn.GetComponent<UIIconManager>().SetNewHeroLv((int)info.herolv);
        btn.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroid, CampProxy.mLastSelfRank);
        btn.GetComponent<BoxCollider>().enabled = false;
        btn.GetComponent<UIIconManager>().SetStar(info.star, false);
        go.GetComponent<UI_EmbattleHeroItem>().pos = i;
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        btn.transform.localPosition = new Vector3(0, 4, 0);

        go.transform.parent = movePar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = oright;

        efp[i].item.gameObject.SetActive(false);
        Hashtable hashtable = new Hashtable();
        hashtable.Add("position", base.transform.InverseTransformPoint(efp[i].transform.position));
        hashtable.Add("time", oneTime * 0.3f);
        hashtable.Add("islocal", true);
        hashtable.Add("oncomplete", "MoveOverItem");
        hashtable.Add("oncompletetarget", gameObject);
        hashtable.Add("oncompleteparams", go);
        iTween.MoveTo(go, hashtable);
        CommonDefine.Log("Oright>>>>" + oright + "Pos>>>>>>>>>>" + efp[i].transform.localPosition);
    }

    /// <summary>
    /// 移动阵型武将后将武将恢复
    /// </summary>
    /// <param name="go"></param>
    private void MoveOverItem(GameObject go)
    {
        // pos on the temporary icon is its slot index. The slot's icon may have been destroyed
        // during the flight, in which case Unity's null comparison is true and nothing is shown.
        if (efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
        {
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
        }
        GameObject.Destroy(go);
    }

    /// <summary>
    /// Puts plot monster info into slot i. The slot is tagged Plot with the monster's RelateHero as
    /// both ids, and its collider is turned off so that the slot cannot be clicked or dragged.
    /// Level, evolution, awake, arms and star come from the scene tables keyed by slot index. Both
    /// id lists are zeroed at i, because a monster is neither an own hero nor a friend.
    /// </summary>
    private void SetPlotEmbattlePosData(int i, SanGuo.DB.MonsterBase info)
    {
        if (efp.Length <= i)
        {
            Debug.LogWarning(string.Format("efp.Length == {0} , i = {1}", efp.Length, i));
            return;
        }
        if (info == null)
        {
            Debug.LogWarning("info == null");
            return;
        }
        if (efp[i] == null)
        {
            Debug.LogWarning("efp[i] == null  // i = " + i);
            return;
        }
        efp[i].mtid = info.RelateHero;
        efp[i].muid = (ulong)info.RelateHero;
        efp[i].playerID = 0;
        efp[i].heroType = EmbattleProxy.HeroType.Plot;

        if (efp[i].item != null)
        {
            // DestroyImmediate removes the old icon at once; Destroy would keep it under the slot
            // until the end of the frame, next to the new one.
            GameObject.DestroyImmediate(efp[i].item);
        }

        GameObject go = EmbattleHeroItem(info.RelateHero);
        go.gameObject.SetActive(true);


        // The clone's own collider and drag component are removed, so clicks land on the slot
        // instead of the icon.
        UnityEngine.Object.Destroy(go.GetComponent<BoxCollider>());
        UnityEngine.Object.Destroy(go.GetComponent<UIDragScrollView>());
        GameObject btn = null;
        Transform top = go.GetComponent<Transform>();
        bool needs = false;


        // A child whose name contains "Btn" is reused as the icon if the template has one;
        // otherwise the lookup is called with null.
        for (int j = 0; j < top.childCount; j++)
        {
            GameObject child = top.GetChild(j).gameObject;
            if (child.name.Contains("Btn"))
            {
                btn = Game.GetResourceManager().GetIconByKey(child, info.RelateHero, IconType.HeroIcon, 10);
                needs = true;
            }
        }
        if (!needs)
        {
            btn = Game.GetResourceManager().GetIconByKey(btn, info.RelateHero, IconType.HeroIcon, 10);
        }

        btn.name = "Btn";
        btn.transform.parent = go.transform;
        btn.transform.localScale = Vector3.one;
        btn.GetComponent<UIIconManager>().SetNewHeroLv(PlotLevel(i));
        btn.GetComponent<UIIconManager>().ShowIconHeroFrameSpriteLevel(PlotEvolutionLv(i));
        btn.GetComponent<UIIconManager>().SetHeroAwake(PlotAwakeLv(i));
        btn.GetComponent<UIIconManager>().SetArmsIcon(info.RelateHero, PlotArmsLv(i));
        btn.GetComponent<BoxCollider>().enabled = false;
        btn.GetComponent<UIIconManager>().SetStar(PlotStar(i), false);
        btn.GetComponent<UIIconManager>().ShowPlot(true);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        btn.transform.localPosition = new Vector3(0, 4, 0);
        go.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        btn.GetComponent<UIIconManager>().ShowFriendIcon(false);
        efp[i].GetComponent<EmbattleItemMove>().uid = (ulong)info.RelateHero;
        efp[i].GetComponent<EmbattleItemMove>().tid = info.RelateHero;
        efp[i].GetComponent<EmbattleItemMove>().pos = efp[i].pos;
        efp[i].GetComponent<EmbattleItemMove>().playerID = 0;
        efp[i].GetComponent<EmbattleItemMove>().heroType = EmbattleProxy.HeroType.Plot;
        efp[i].GetComponent<BoxCollider>().enabled = false;
        go.transform.parent = efp[i].transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        efp[i].item = go;

        mineEmbattleHeros[i] = 0;
        friendEmbattleHeros[i] = 0;
    }

    /// <summary>
    /// Puts an own hero in slot i. It writes the slot's ids and type, rebuilds its icon, records
    /// info.Uid in mineEmbattleHeros[i] and clears friendEmbattleHeros[i]. An out-of-range slot or
    /// a null hero only logs a warning and returns before touching the lists.
    /// </summary>
    private void SetEmbattlePosData(int i, RecruitHero info)
    {
        if (efp.Length <= i)
        {
            Debug.LogWarning(string.Format("efp.Length == {0} , i = {1}", efp.Length, i));
            return;
        }
        if (info == null)
        {
            Debug.LogWarning("info == null");
            return;
        }
        if (efp[i] == null)
        {
            Debug.LogWarning("efp[i] == null  // i = " + i);
            return;
        }
        efp[i].mtid = (int)info.Uid;
        efp[i].muid = info.Uid;
        efp[i].playerID = 0;
        efp[i].heroType = EmbattleProxy.HeroType.Mine;

        if (efp[i].item != null)
        {
            GameObject.DestroyImmediate(efp[i].item);
        }

        GameObject go = EmbattleHeroItem((int)info.SkinID);
        go.gameObject.SetActive(true);


        UnityEngine.Object.Destroy(go.GetComponent<BoxCollider>());
        UnityEngine.Object.Destroy(go.GetComponent<UIDragScrollView>());
        GameObject btn = null;
        Transform top = go.GetComponent<Transform>();
        bool needs = false;


        for (int j = 0; j < top.childCount; j++)
        {
            GameObject child = top.GetChild(j).gameObject;
            if (child.name.Contains("Btn"))
            {
                btn = Game.GetResourceManager().GetIconByKey(child, (int)info.SkinID, IconType.HeroIcon, 10);
                needs = true;
            }
        }
        if (!needs)
        {
            btn = Game.GetResourceManager().GetIconByKey(btn, (int)info.SkinID, IconType.HeroIcon, 10);
        }

        btn.name = "Btn";
        btn.transform.parent = go.transform;
        btn.transform.localScale = Vector3.one;
        btn.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        btn.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        btn.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        btn.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        btn.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        btn.GetComponent<BoxCollider>().enabled = false;
        btn.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        btn.transform.localPosition = new Vector3(0, 4, 0);
        go.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        btn.GetComponent<UIIconManager>().ShowFriendIcon(false);
        efp[i].GetComponent<EmbattleItemMove>().uid = info.Uid;
        efp[i].GetComponent<EmbattleItemMove>().tid = (int)info.Uid;
        efp[i].GetComponent<EmbattleItemMove>().pos = efp[i].pos;
        efp[i].GetComponent<EmbattleItemMove>().playerID = 0;
        efp[i].GetComponent<EmbattleItemMove>().heroType = EmbattleProxy.HeroType.Mine;
        // Unlike plot slots, an own hero's slot stays clickable and draggable.
        efp[i].GetComponent<BoxCollider>().enabled = true;
        btn.GetComponent<UIIconManager>().ShowPlot(false);
        go.transform.parent = efp[i].transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        efp[i].item = go;

        // This list is what every save, battle entry, job count and "already on lineup" check
        // reads.
        mineEmbattleHeros[i] = info.Uid;
        friendEmbattleHeros[i] = 0;

        UISprite arrows = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Arrows");
        arrows.gameObject.SetActive(false);
        //世界BOSS
        if (embattleType == EmbattleProxy.EmbattleType.WorldBoss)
        {
            //武将buff提示箭头
            SanGuo.DB.WorldBoss worldBoss = SanGuo.DB.DBStore.instance.getWorldBoss(mData.index);
            if (worldBoss != null)
            {
                if (worldBoss.BuffHeroList.Count > 0)
                {
                    for (int j = 0; j < worldBoss.BuffHeroList.Count; j++)
                    {
                        if (worldBoss.BuffHeroList[j] == info.HeroDB.HeroID)
                        {
                            arrows.gameObject.SetActive(true);
                        }
                    }
                }
            }

            if (mData.value4.Count > 0)
            {
                for (int j = 0; j < mData.value4.Count; j++)
                {
                    if (mData.value4[j] == (uint)info.HeroDB.HeroID)
                    {
                        arrows.gameObject.SetActive(true);
                    }
                }
            }
        }

        // Home troop cost is added by ArmType: 1 to spear, 2 to knight, 3 to arrow. Example:
        // CostPerSoldier 50 and two ArmType 3 heroes give curArrow 100. Nothing here subtracts the
        // cost of a hero being replaced, which is why RefreshEmbattleHero saves the costs before
        // re-placing and restores them after.
        if (embattleType == EmbattleProxy.EmbattleType.HomeBattleForm)
        {
            if (info.HeroDB.ArmType == 1)
            {
                curSpear += homeChallengeDB.CostPerSoldier;
            }
            if (info.HeroDB.ArmType == 2)
            {
                curknight += homeChallengeDB.CostPerSoldier;
            }
            if (info.HeroDB.ArmType == 3)
            {
                curArrow += homeChallengeDB.CostPerSoldier;
            }

        }
    }

    /// <summary>
    /// Puts a friend hero in slot i. muid and tid take the heroid, playerID takes the friend's uid,
    /// and friendEmbattleHeros stores that uid, not a hero id. It has no range or null guards, so
    /// info must be a found friend record.
    /// </summary>
    private void SetFriendEmbattlePosData(int i, SanGuo.Protocol.NGTEmployHero info)
    {
        efp[i].mtid = (int)info.heroid;
        efp[i].muid = info.heroid;
        efp[i].heroType = EmbattleProxy.HeroType.Friend;
        efp[i].playerID = info.uid;

        if (efp[i].item != null)
        {
            GameObject.DestroyImmediate(efp[i].item);
        }

        GameObject go = EmbattleHeroItem((int)info.heroid);
        go.gameObject.SetActive(true);

        UnityEngine.Object.Destroy(go.GetComponent<BoxCollider>());
        UnityEngine.Object.Destroy(go.GetComponent<UIDragScrollView>());
        GameObject btn = null;
        Transform top = go.GetComponent<Transform>();
        bool needs = false;


        for (int j = 0; j < top.childCount; j++)
        {
            GameObject child = top.GetChild(j).gameObject;
            if (child.name.Contains("Btn"))
            {
                btn = Game.GetResourceManager().GetIconByKey(child, (int)info.heroid, IconType.HeroIcon, 10);
                needs = true;
            }
        }
        if (!needs)
        {
            btn = Game.GetResourceManager().GetIconByKey(btn, (int)info.heroid, IconType.HeroIcon, 10);
        }

        btn.name = "Btn";
        btn.transform.parent = go.transform;
        btn.transform.localScale = Vector3.one;
        btn.GetComponent<UIIconManager>().SetNewHeroLv((int)info.herolv);
        btn.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
        btn.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
        btn.GetComponent<UIIconManager>().SetArmsIcon((int)info.heroid, (int)info.armsLv);
        btn.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroid, CampProxy.mLastSelfRank);
        btn.GetComponent<BoxCollider>().enabled = false;
        btn.GetComponent<UIIconManager>().SetStar(info.star, false);
        btn.GetComponent<UIIconManager>().ShowFriendIcon(true);
        btn.GetComponent<UIIconManager>().ShowPlot(false);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        btn.transform.localPosition = new Vector3(0, 4, 0);
        go.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        efp[i].GetComponent<EmbattleItemMove>().uid = info.heroid;
        efp[i].GetComponent<EmbattleItemMove>().tid = (int)info.heroid;
        efp[i].GetComponent<EmbattleItemMove>().pos = efp[i].pos;
        efp[i].GetComponent<EmbattleItemMove>().heroType = EmbattleProxy.HeroType.Friend;
        efp[i].GetComponent<EmbattleItemMove>().playerID = info.uid;
        efp[i].GetComponent<BoxCollider>().enabled = true;
        go.transform.parent = efp[i].transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        efp[i].item = go;
        mineEmbattleHeros[i] = 0;
        friendEmbattleHeros[i] = info.uid;
    }

    /// <summary>
    /// Returns an active clone of heroItem's GameObject.
    /// </summary>
    private GameObject EmbattleHeroItem(int tid)
    {
        GameObject bg = null;
        bg = GameObject.Instantiate(heroItem.gameObject);
        bg.SetActive(true);
        return bg;
    }

    /// <summary>
    /// Rebuilds the friend list from FriendProxy's hires that are not marked use, filters it by the
    /// activity's limits in Activity mode, and shows the NoFriend label when none are left.
    /// </summary>
    public void SetFriendHero()
    {
        UILabel noFriend = PublicFunction.GetComponentByLocalPath<UILabel>(mainWnd, "BG/NoFriend");
        FriendProxy friendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        friendHeroList.Clear();
        if (friendProxy.FrEmployHero.Count > 0)
        {
            for (int i = 0; i < friendProxy.FrEmployHero.Count; i++)
            {
                if (!friendProxy.FrEmployHero[i].use)
                {
                    friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
                }
            }
        }
        if (embattleType == EmbattleProxy.EmbattleType.Activity)
        {
            SelectActrictHero(friendHeroList, mData.value1);
        }
        if (friendHeroList.Count > 0)
        {
            noFriend.gameObject.SetActive(false);
        }
        else
        {
            noFriend.gameObject.SetActive(true);
        }
        ShowFriendHero(friendHeroList);
    }

    /// <summary>
    /// Merges fresh hire data into friendHeroList by uid, replacing matches and appending new ones;
    /// an empty list gets nothing added here. A placed friend who is no longer found is cleared
    /// from its slot and from sum and allSum. One who is still found is re-placed unless an own
    /// hero in the lineup has the same heroid.
    /// </summary>
    public void RefreshFriendHero()
    {
        this.clickLock = false;
        FriendProxy friendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        if (friendProxy.FrEmployHero.Count > 0)
        {
            for (int i = 0; i < friendProxy.FrEmployHero.Count; i++)
            {
                if (!friendProxy.FrEmployHero[i].use)
                {
                    if (friendHeroList.Count > 0)
                    {
                        bool needs = false;
                        for (int j = 0; j < friendHeroList.Count; j++)
                        {
                            if (friendHeroList[j].uid == friendProxy.FrEmployHero[i].heroData.uid)
                            {
                                needs = true;
                                friendHeroList[j] = friendProxy.FrEmployHero[i].heroData;
                            }
                        }
                        if (!needs)
                        {
                            friendHeroList.Add(friendProxy.FrEmployHero[i].heroData);
                        }
                    }
                }
            }
        }

        for (int i = 0; i < friendEmbattleHeros.Count; i++)
        {
            if (friendEmbattleHeros[i] != 0)
            {
                if (GainFriendHero((uint)friendEmbattleHeros[i]) == null)
                {
                    friendEmbattleHeros[i] = 0;
                    efp[i].mtid = 0;
                    efp[i].muid = 0;
                    efp[i].heroType = EmbattleProxy.HeroType.Friend;
                    efp[i].playerID = 0;
                    sum--;
                    allSum--;

                    if (efp[i].item != null)
                    {
                        GameObject.DestroyImmediate(efp[i].item);
                    }
                }
                else
                {
                    if (!FriendRepeatHero((uint)friendEmbattleHeros[i]))
                    {
                        SetFriendEmbattlePosData(i, GainFriendHero((uint)friendEmbattleHeros[i]));
                    }
                }
            }
        }
        ShowFriendHero(friendHeroList);
    }

    /// <summary>
    /// Sorts the list it is given in place. Callers pass friendHeroList, so InitFriend's
    /// friendHeroList[index] lines up with the sorted display.
    /// </summary>
    void ShowFriendHero(List<SanGuo.Protocol.NGTEmployHero> friend)
    {
        friend.Sort(CommonDefine.SortFriendHeroList);
        PublicFunction.SetPUIWrapContent(friendWrap, false, friend.Count, (int)WndLayoutPosofFriendItem.MAXLAYOUT, null, InitFriend);
    }
    /// <summary>
    /// Fills one friend item. The name comes from FriendDic when the friend is known. A friend
    /// already placed gets a cover, a click that removes it, and its slot index. The item's
    /// playerID holds the friend's uid, which FriendUpEmbattle and UnFriendEmbattleItem use to find
    /// the record again.
    /// </summary>
    void InitFriend(GameObject item, int index)
    {
        FriendProxy friendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        SanGuo.Protocol.NGTEmployHero info = friendHeroList[index];
        GameObject lastbtn = null;

        for (int i = 0; i < item.transform.childCount; i++)
        {
            if (item.transform.GetChild(i).name.Contains("Btn"))
            {
                lastbtn = item.transform.GetChild(i).gameObject;
            }
        }

        lastbtn = Game.GetResourceManager().GetIconByKey(lastbtn, (int)info.heroid, IconType.HeroIcon, 10);
        lastbtn.transform.parent = item.transform;
        lastbtn.name = "Btn";
        lastbtn.transform.localPosition = new Vector3(0f, 17f, 0f);
        lastbtn.transform.localScale = Vector3.one * 0.9f;

        UILabel itemName = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        if (friendProxy.FriendDic.ContainsKey(info.uid))
        {
            itemName.text = string.Format("[b]{0}", friendProxy.FriendDic[info.uid].idnm.name);
        }

        if (friendEmbattleHeros.Contains((ulong)info.uid))
        {
            UIEventListener.Get(item).onClick = MSGUnBattle;
            lastbtn.GetComponent<UIIconManager>().EmbattleCover(true);
            lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
            for (int i = 0; i < mineEmbattleHeros.Count; i++)
            {
                if (friendEmbattleHeros[i] == info.uid)
                {
                    item.GetComponent<UI_EmbattleHeroItem>().pos = i;
                }
            }
        }
        else
        {
            UIEventListener.Get(item).onClick = MSGUpBattle;
            lastbtn.GetComponent<UIIconManager>().EmbattleCover(false);
            lastbtn.GetComponent<UIIconManager>().ShowIfBattle(false);
        }

        lastbtn.GetComponent<UIIconManager>().SetStar(info.star, false);
        lastbtn.GetComponent<UIIconManager>().SetNewHeroLv((int)info.herolv);
        lastbtn.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
        // The arms icon is set only once the UI_HERO_ARMS system is unlocked.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            lastbtn.GetComponent<UIIconManager>().SetArmsIcon((int)info.heroid, (int)info.armsLv);
        }
        lastbtn.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);

        lastbtn.GetComponent<BoxCollider>().enabled = false;
        item.GetComponent<UI_EmbattleHeroItem>().uid = info.heroid;
        item.GetComponent<UI_EmbattleHeroItem>().tid = (int)info.heroid;
        item.GetComponent<UI_EmbattleHeroItem>().playerID = info.uid;
        item.GetComponent<UI_EmbattleHeroItem>().heroType = EmbattleProxy.HeroType.Friend;
    }

    /// <summary>
    /// Walks FormDic in enumeration order and stops at the first row whose RoleLevel is above lv.
    /// MaxSum keeps the FormNum of the last row passed. Example: rows (1, 3), (10, 4), (20, 5) at
    /// level 15 give MaxSum 4 and stop at row 20. A level below the first row leaves MaxSum 0. This
    /// relies on the rows being enumerated in ascending RoleLevel.
    /// </summary>
    private void JudgeData(int lv)
    {
        EmbattleLabelData lebalData;
        lebalData = new EmbattleLabelData();
        MaxSum = 0;
        string lockText = string.Empty;
        foreach (KeyValuePair<int, SanGuo.DB.Form> pair in SanGuo.DB.DBStore.instance.FormDic())
        {
            // lockText describes the row being checked, so after the loop it holds the row that
            // stopped it, the next unlock; if no row stops it, it holds the last row. descStr
            // keeps it for MSGUpBattle.
            lockText = Game.GetLanguageByKey("FormLock000006", pair.Value.RoleLevel, pair.Value.FormNum);
            if (lv < pair.Value.RoleLevel)
            {
                break;
            }
            MaxSum = pair.Value.FormNum;
        }
        lebalData.fighting = (ulong)totalForce;

        descStr = lockText;

        if (MaxSum == 6)
        {
            lebalData.limitLab = "FormEro000003";
        }
        else
        {
            lebalData.limitLab = lockText;
        }
        lebalData.sum = sum;
        lebalData.maxSum = MaxSum;

        limitLab.text = Game.GetLanguageByKey(lockText);
    }

    /// <summary>
    /// Hides the slot icon of an own hero by uid; MSGCloseItem shows it again.
    /// </summary>
    public void MSGSelectItem(ulong uid)
    {
        if (mineEmbattleHeros.Contains(uid))
        {
            for (int i = 0; i < mineEmbattleHeros.Count; i++)
            {
                if (mineEmbattleHeros[i] == uid)
                {
                    efp[i].item.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Takes a move from slot fpos to slot tpos, both 1-based. The source slot flashes only when
    /// the target held a hero, that is, on a swap. The swap keeps sum and allSum unchanged. During
    /// guide sub-step 17 a completed move advances the guide.
    /// </summary>
    public void SetHeroEnterCamp(ulong fid, int fpos, ulong tid, int tpos, EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (tid != 0)
        {
            efp[fpos - 1].EffOne(oneTime);
        }
        efp[tpos - 1].EffOne(oneTime);

        RefreshEmbattleHero(fid, fpos, tid, tpos, fheroType, theroType);
        ShowNoIcon();
        wrap.RefreshList();
        friendWrap.RefreshList();

        GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        if (guideProxy != null)
        {
            if (guideProxy.topForceGuideStep != null)
            {
                if (guideProxy.topForceGuideStep.curSubGuideID == 17)
                {
                    GuideWnd guide = Facade.Instance.RetrieveMediator(GuideWnd.NAME) as GuideWnd;
                    if (guide != null)
                    {
                        guide.ToNextGuide(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The friend lookup searches friendEmbattleHeros, which holds the friend's uid, so uid must be
    /// that player uid for friends.
    /// </summary>
    public void MSGCloseItem(ulong uid, EmbattleProxy.HeroType heroType)
    {
        if (heroType == EmbattleProxy.HeroType.Mine)
        {
            if (mineEmbattleHeros.Contains(uid))
            {
                efp[mineEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
            }
        }
        else
        {
            if (friendEmbattleHeros.Contains(uid))
            {
                efp[friendEmbattleHeros.IndexOf(uid)].item.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 武将类型
    /// </summary>
    /// <param name="go"></param>
    private void MSGHeroType(GameObject go)
    {
        // Switches the list only when the pressed button names a different filter.
        if ((int)type != go.GetComponent<EmbattleHeroTypeBtn>().type)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Select);

            type = (EmbattleHeroType)go.GetComponent<EmbattleHeroTypeBtn>().type;
            SelectType(type);
        }
    }
    private void MSGCloseWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Back);

        Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
    }
    /// <summary>
    /// 保存布阵
    /// </summary>
    /// <param name="go"></param>
    private void MSGSaveDefend(GameObject go)
    {
        // clickLock becomes true when any own hero is placed; this method only ever sets it to
        // true. Camp formations need sum to reach the value in camp base row 233, then
        // confirmation, then SendSaveEmbattle. Other modes send the lineup at once when it counts
        // as full, and after confirmation otherwise.
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            if (mineEmbattleHeros[i] != 0)
            {
                clickLock = true;
            }
        }
        if (clickLock)
        {
            if (embattleType == EmbattleProxy.EmbattleType.kCampFightFormId1
                || embattleType == EmbattleProxy.EmbattleType.kCampFightFormId2
                || embattleType == EmbattleProxy.EmbattleType.kCampFightFormId3)
            {
                if (sum >= int.Parse(SanGuo.DB.DBStore.instance.getCampBase(233).Value))
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampTaskDes00024"), SendSaveEmbattle);
                }
                else
                {
                    Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("CampTaskDes00055"));
                }
            }
            else if (ISEmbattleHeroMax())
            {
                EmbattleProxy.SendNewSaveFrom(mineEmbattleHeros.ToArray(), (uint)skill, embattleType);
                Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
            }
            else
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Formation01003"), () =>
                {
                    EmbattleProxy.SendNewSaveFrom(mineEmbattleHeros.ToArray(), (uint)skill, embattleType);
                    Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
                });
            }
        }
        else
        {
            Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormationError001"));
        }

    }

    /// <summary>
    /// Saves the six slots under the user id followed by the mode's int, the key that SetCampBattle
    /// reads, then sends the lineup and closes the window.
    /// </summary>
    private void SendSaveEmbattle()
    {
        object[] objs = new object[mineEmbattleHeros.Count];
        PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            objs[i] = mineEmbattleHeros[i];
        }
        string lineupText = string.Format("{0},{1},{2},{3},{4},{5}", objs);

        PlayerProxy playerPorxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string saveID = string.Format("{0}{1}", playerPorxy1.playerBaseInfo.userID, (int)embattleType);
        PlayerPrefs.SetString(saveID, lineupText);

        EmbattleProxy.SendNewSaveFrom(mineEmbattleHeros.ToArray(), (uint)skill, embattleType);
        Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
    }

    /// <summary>
    /// clickLock is cleared first, so it ends up true exactly when an own hero is placed. The
    /// lineup is always sent as kMainFormId, also from the carriage and league modes. Only
    /// CarriageAttack keeps the window open afterwards.
    /// </summary>
    private void MSGSaveMain(GameObject go)
    {
        clickLock = false;
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            if (mineEmbattleHeros[i] != 0)
            {
                clickLock = true;
            }
        }
        if (clickLock)
        {
            EmbattleProxy.SendNewSaveFrom(mineEmbattleHeros.ToArray(), (uint)skill, EmbattleProxy.EmbattleType.kMainFormId);
            if (embattleType != EmbattleProxy.EmbattleType.CarriageAttack)
            {
                Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
            }
        }
        else
        {
            Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormationError001"));
        }
    }

    /// <summary>
    /// 点击武将头像上阵
    /// </summary>
    /// <param name="go"></param>
    private void MSGUpBattle(GameObject go)
    {
        // Refuses a hero when sum has reached MaxSum or allSum has reached 6, clamping both
        // counters back into range. The message is FormEro000003 when the cap is 6 or every slot
        // is filled, TowerTitle00021 in tower and travel modes, and the next unlock text
        // otherwise. Every filled slot then flashes.
        if (go == null)
        {
            return;
        }
        if (sum >= MaxSum || allSum >= 6)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_Equips_Compound_Unsuccess);
            sum = Math.Min(sum, MaxSum);
            allSum = Math.Min(allSum, 6);
            if (MaxSum == 6 || allSum == 6)
            {
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormEro000003"));
            }
            else if (embattleType == EmbattleProxy.EmbattleType.TowerFormId || embattleType == EmbattleProxy.EmbattleType.TravelForm )
            {
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("TowerTitle00021"));
            }
            else
            {
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey(descStr));
            }
            for (int i = 0; i < mineEmbattleHeros.Count; i++)
            {
                if (mineEmbattleHeros[i] != 0)
                {
                    efp[i].EffOne(twoTime);
                }
            }
            return;
        }
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TaskComplete);
        SanGuo.DB.Hero heroDB = SanGuo.DB.DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem>().tid);
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // The hero must pass its job limit and must not already be on the field as an own hero, a
        // friend or a plot monster. Otherwise it is refused with Friend00102 when already present,
        // or with the job limit tip.
        if (embattleHeroCountMeet(heroDB.HeroID) && TidEmpty(go))
        {
            // Jobs 1 and 2 take the first free slot from 0. Jobs 3 to 5 prefer slots 3 to 5, then
            // 0 to 2. Example: a Job 3 hero with slots 3 and 4 taken goes to slot 5. Other Job
            // values, or a lineup without a free slot, place nothing, but the click below is still
            // rebound.
            switch (heroDB.Job)
            {
                case 1:
                case 2:
                    for (int i = 0; i < 6; i++)
                    {
                        if (PosEmpty(i))
                        {
                            UpEmbattle(go, i);
                            break;
                        }
                    }
                    break;
                case 3:
                case 4:
                case 5:
                    bool need = false;
                    for (int i = 3; i < 6; i++)
                    {
                        if (PosEmpty(i))
                        {
                            need = true;
                            UpEmbattle(go, i);
                            break;
                        }
                    }

                    if (!need)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (PosEmpty(i))
                            {
                                UpEmbattle(go, i);
                                break;
                            }
                        }
                    }
                    break;
            }

            // The same list item now removes the hero when clicked again.
            UIEventListener.Get(go).onClick = MSGUnBattle;
        }
        else
        {
            if (!TidEmpty(go))
            {
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00102"));
            }
            else
            {
                ShowEmbattleCountTips(heroDB.HeroID);
            }
            return;
        }
        ShowNoIcon();
        ShowHomePrompt();
        wrap.RefreshList();
        friendWrap.RefreshList();
    }

    /// <summary>
    /// At most one friend may be placed: while any friend slot is filled, a second friend is
    /// refused with Friend00101.
    /// </summary>
    private void UpEmbattle(GameObject go, int i)
    {
        if (go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
        {
            MineUpEmbattle(go, i);
        }
        if (go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
        {
            if (ISFriendEmpty())
            {
                FriendUpEmbattle(go, i);
            }
            else
            {
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("Friend00101"));
            }
        }
    }

    /// <summary>
    /// Places the hero, starts its flight and adds it to the counts and totals. fightValue is the
    /// change from originalFight, which was the baseline when the last roll-up finished.
    /// </summary>
    private void MineUpEmbattle(GameObject go, int i)
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        SetEmbattlePosData(i, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
        SetMoveEmbattlePos(go.transform.position, i, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
        sum++;
        allSum++;
        totalForce += heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
        totalSpeed += heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxSpeed;

        int fightValue = (int)totalForce - originalFight;

        int speedValue = totalSpeed - originalSpeed;

        // A running roll-up is stopped before starting a new one. originalFight changes only when
        // a roll-up completes, so a stopped tween leaves the old baseline in place, and the new
        // delta measured from it still ends at the new total.
        Component[] componentGo = gameObject.GetComponents(typeof(iTween));

        if (componentGo.Length != 0)
        {
            iTween.StopByName(gameObject, "MoveMaxFightValue");
            iTween.StopByName(gameObject, "MoveMaxSpeedValue");
        }

        // Counts from 0 up to the delta, shown as baseline plus the current value. Example:
        // baseline 5000 and a hero with 1200 display 5000 rising to 6200, and FightMoveOver then
        // makes 6200 the baseline.
        iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightValue, "time", oneTime * 0.5f,
          "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
        iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedValue, "time", oneTime * 0.5f,
         "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        efp[i].EffOne(oneTime);
    }

    /// <summary>
    /// Friend version. power and speed from the friend record feed the totals, and nothing happens
    /// when the record is no longer in friendHeroList.
    /// </summary>
    private void FriendUpEmbattle(GameObject go, int i)
    {
        if (GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID) != null)
        {
            SetFriendEmbattlePosData(i, GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID));
            SetMoveFriendEmbattlePos(go.transform.position, i, GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID));
            sum++;
            allSum++;
            totalForce += GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID).power;
            totalSpeed += GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID).speed;

            int fightValue = (int)totalForce - originalFight;

            int speedValue = totalSpeed - originalSpeed;

            Component[] componentGo = gameObject.GetComponents(typeof(iTween));

            if (componentGo.Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
            }

            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightValue, "time", oneTime * 0.5f,
              "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedValue, "time", oneTime * 0.5f,
             "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
            efp[i].EffOne(oneTime);
        }
    }

    /// <summary>
    /// Shows the job limit tip for the mode's FormRestrict row. Main and both legion modes use row
    /// 1, trials row 2, the arena form row 11, and defend lineups 1 to 3 rows 21 to 23; other modes
    /// show nothing. The argument is looked up with getHero, and callers pass either a HeroID or an
    /// entry of mineEmbattleHeros.
    /// </summary>
    public void ShowEmbattleCountTips(int uid)
    {
        SanGuo.DB.Hero heroDB = SanGuo.DB.DBStore.instance.getHero(uid);
        switch (embattleType)
        {
            case EmbattleProxy.EmbattleType.kMainFormId:
                SanGuo.DB.FormRestrict formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(1);
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formRestrictDB.Langrage), heroCountMeet(heroDB.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(heroDB.Job))));
                break;
            case EmbattleProxy.EmbattleType.kTrialsFormId:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(2);
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formRestrictDB.Langrage), heroCountMeet(heroDB.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(heroDB.Job))));
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(11);
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formRestrictDB.Langrage), heroCountMeet(heroDB.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(heroDB.Job))));
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId1:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(21);
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formRestrictDB.Langrage), heroCountMeet(heroDB.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(heroDB.Job))));
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId2:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(22);
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formRestrictDB.Langrage), heroCountMeet(heroDB.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(heroDB.Job))));
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId3:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(23);
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formRestrictDB.Langrage), heroCountMeet(heroDB.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(heroDB.Job))));
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId4:
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId5:
                break;
            case EmbattleProxy.EmbattleType.LegionCheckpoint://跨服军团副本
            case EmbattleProxy.EmbattleType.LegionCheckpointBOSS://军团BOSS
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(1);
                Facade.Instance.SendNotification(WndMsg.SHOW_ERROR_MSG, Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formRestrictDB.Langrage), heroCountMeet(heroDB.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(heroDB.Job))));
                break;
        }
    }

    /// <summary>
    /// 引导时需要调用的
    /// </summary>
    public void GuideUpBattle()
    {
        // Clicks the item InitHeroItemData kept for mData.index. If no item was kept, guideObj is
        // null and MSGUpBattle returns at once.
        MSGUpBattle(guideObj);
    }

    /// <summary>
    /// Runs when a roll-up completes and makes the total passed in oncompleteparams the new
    /// baseline. Convert.ToInt32 rounds the boxed float.
    /// </summary>
    private void FightMoveOver(object value)
    {
        originalFight = Convert.ToInt32(value);
    }

    private void SpeedMoveOver(object value)
    {
        originalSpeed = Convert.ToInt32(value);
    }

    /// <summary>
    /// Shows baseline plus the current tween value, hiding the row at 0 or below, unlike ShowFight,
    /// which always shows it.
    /// </summary>
    private void MoveMaxFightValue(float a)
    {
        var value = (int)a;
        if (originalFight + value > 0)
        {
            fight.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            fight.transform.parent.gameObject.SetActive(false);
        }
        fight.text = string.Format("[b]{0}[-]", originalFight + value);
    }

    private void MoveMaxSpeedValue(float a)
    {
        var value = (int)a;
        if (originalSpeed + value > 0)
        {
            speed.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            speed.transform.parent.gameObject.SetActive(false);
        }

        speed.text = string.Format("[b]{0}", originalSpeed + value);
    }

    /// <summary>
    /// 总数字长度
    /// </summary>
    int NumberLength(int number)
    {
        // Counts decimal digits recursively: 4567 gives 4 and 0 gives 1. The sign is not counted,
        // so -45 gives 2.
        int length;
        length = 0;
        int quotient = number / 10;
        length++;
        if (quotient != 0)
        {
            length += NumberLength(quotient);
        }
        return length;
    }

    private void SetMoveEmbattleOver(Vector3 oright, RecruitHero info)
    {
        // Return flight. A temporary icon starts at the slot, fades every widget to alpha 0,
        // shrinks to 0.8, and moves to world x 0 at the same height over oneTime * 0.3, then
        // MoveOverItemOver destroys it. In home mode the hero's troop cost is subtracted,
        // mirroring the add in SetEmbattlePosData.
        GameObject go = EmbattleHeroItem((int)info.SkinID);
        go.gameObject.SetActive(true);
        GameObject btn = null;
        Transform top = go.GetComponent<Transform>();
        bool needs = false;
        btn = Game.GetResourceManager().GetIconByKey(btn, (int)info.SkinID, IconType.HeroIcon, 10);
        btn.transform.parent = go.transform;
        btn.transform.localScale = Vector3.one;
        btn.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        btn.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        btn.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        btn.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        btn.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        btn.GetComponent<BoxCollider>().enabled = false;
        btn.GetComponent<UIIconManager>().ShowFriendIcon(false);
        btn.GetComponent<UIIconManager>().SetStar((int)info.Star, false);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        btn.transform.localPosition = new Vector3(0, 4, 0);

        go.transform.parent = movePar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = oright;

        Transform[] tra = go.GetComponentsInChildren<Transform>();
        for (int i = 0; i < tra.Length; i++)
        {
            if (tra[i].GetComponent<UIWidget>() != null)
            {
                TweenAlpha.Begin(tra[i].gameObject, oneTime * 0.3f, 0, 0);
            }
        }
        TweenScale.Begin(go, oneTime * 0.3f, new Vector3(0.8f, 0.8f, 0.8f));

        Hashtable hashtable = new Hashtable();
        hashtable.Add("position", base.transform.InverseTransformPoint(new Vector3(0, oright.y, 0)));
        hashtable.Add("time", oneTime * 0.3f);
        hashtable.Add("islocal", true);
        hashtable.Add("oncomplete", "MoveOverItemOver");
        hashtable.Add("oncompletetarget", gameObject);
        hashtable.Add("oncompleteparams", go);
        iTween.MoveTo(go, hashtable);
        if (embattleType == EmbattleProxy.EmbattleType.HomeBattleForm)
        {
            if (info.HeroDB.ArmType == 1)
            {
                curSpear -= homeChallengeDB.CostPerSoldier;
            }
            if (info.HeroDB.ArmType == 2)
            {
                curknight -= homeChallengeDB.CostPerSoldier;
            }
            if (info.HeroDB.ArmType == 3)
            {
                curArrow -= homeChallengeDB.CostPerSoldier;
            }

        }

    }

    /// <summary>
    /// Friend version of the return flight. Friends carry no troop cost, so no count changes here.
    /// </summary>
    private void SetMoveFriendEmbattleOver(Vector3 oright, SanGuo.Protocol.NGTEmployHero info)
    {
        GameObject go = EmbattleHeroItem((int)info.heroid);
        go.gameObject.SetActive(true);
        GameObject btn = null;
        Transform top = go.GetComponent<Transform>();
        bool needs = false;
        btn = Game.GetResourceManager().GetIconByKey(btn, (int)info.heroid, IconType.HeroIcon, 10);
        btn.transform.parent = go.transform;
        btn.transform.localScale = Vector3.one;
        btn.GetComponent<UIIconManager>().SetNewHeroLv((int)info.herolv);
        btn.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
        btn.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
        btn.GetComponent<UIIconManager>().SetArmsIcon((int)info.uid, (int)info.armsLv);
        btn.GetComponent<UIIconManager>().ShowFriendIcon(true);
        btn.GetComponent<UIIconManager>().SetPlayerIcon((int)info.heroid, CampProxy.mLastSelfRank);      
        btn.GetComponent<BoxCollider>().enabled = false;
        btn.GetComponent<UIIconManager>().SetStar(info.star, false);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        btn.transform.localPosition = new Vector3(0, 4, 0);

        go.transform.parent = movePar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = oright;

        Transform[] tra = go.GetComponentsInChildren<Transform>();
        for (int i = 0; i < tra.Length; i++)
        {
            if (tra[i].GetComponent<UIWidget>() != null)
            {
                TweenAlpha.Begin(tra[i].gameObject, oneTime * 0.3f, 0, 0);
            }
        }
        TweenScale.Begin(go, oneTime * 0.3f, new Vector3(0.8f, 0.8f, 0.8f));

        Hashtable hashtable = new Hashtable();
        hashtable.Add("position", base.transform.InverseTransformPoint(new Vector3(0, oright.y, 0)));
        hashtable.Add("time", oneTime * 0.3f);
        hashtable.Add("islocal", true);
        hashtable.Add("oncomplete", "MoveOverItemOver");
        hashtable.Add("oncompletetarget", gameObject);
        hashtable.Add("oncompleteparams", go);
        iTween.MoveTo(go, hashtable);
    }

    private void MoveOverItemOver(GameObject go)
    {
        GameObject.Destroy(go);
    }

    int heroNum;
    /// <summary>
    /// During guide sub-steps 17 and 18 removal is ignored. go may be a slot, which is handled only
    /// when its muid is nonzero, or a list item; both handlers run if both components are present.
    /// </summary>
    private void MSGUnBattle(GameObject go)
    {
        GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        if (guideProxy != null)
        {
            if (guideProxy.topForceGuideStep != null)
            {
                //按钮点击指引
                if (guideProxy.topForceGuideStep.curSubGuideID == 17 || guideProxy.topForceGuideStep.curSubGuideID == 18)
                {
                    return;
                }
            }
        }
        int a = 0;
        if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0)
        {
            UnEmbattlePos(go);
        }
        if (go.GetComponent<UI_EmbattleHeroItem>() != null)
        {
            UnEmbattleItem(go);
        }
        ShowNoIcon();
        ShowHomePrompt();
        wrap.RefreshList();
        friendWrap.RefreshList();
    }

    private void UnEmbattleItem(GameObject go)
    {
        if (go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
        {
            UnMineEmbattleItem(go);
        }
        else if (go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
        {
            UnFriendEmbattleItem(go);
        }
    }

    /// <summary>
    /// pos on the list item is the slot index set by InitHeroItemData. The flight starts before the
    /// slot icon is destroyed, because it reads the slot's position.
    /// </summary>
    private void UnMineEmbattleItem(GameObject go)
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Select);

        SetMoveEmbattleOver(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].transform.position, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));

        UnityEngine.Object.DestroyImmediate(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item);
        efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item = null;
        mineEmbattleHeros[go.GetComponent<UI_EmbattleHeroItem>().pos] = 0;
        efp[go.GetComponent<UI_EmbattleHeroItem>().pos].muid = 0;
        efp[go.GetComponent<UI_EmbattleHeroItem>().pos].mtid = 0;
        efp[go.GetComponent<UI_EmbattleHeroItem>().pos].EffOne(oneTime);
        sum--;
        allSum--;
        // The hero is looked up by the item's uid again for the subtraction, so the totals drop by
        // the same MaxFight and MaxSpeed that MineUpEmbattle added.
        totalForce -= heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
        totalSpeed -= heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxSpeed;

        int fightValue = (int)totalForce - originalFight;

        int speedValue = totalSpeed - originalSpeed;

        Component[] componentGo = gameObject.GetComponents(typeof(iTween));

        if (componentGo.Length != 0)
        {
            iTween.StopByName(gameObject, "MoveMaxFightValue");
            iTween.StopByName(gameObject, "MoveMaxSpeedValue");
        }

        iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightValue, "time", oneTime * 0.5f,
          "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
        iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedValue, "time", oneTime * 0.5f,
         "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
    }

    /// <summary>
    /// Friend removal from the list item. It finds the record by the item's playerID and does
    /// nothing when the friend is no longer listed.
    /// </summary>
    private void UnFriendEmbattleItem(GameObject go)
    {
        if (GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID) != null)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Select);
            SetMoveFriendEmbattleOver(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].transform.position, GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID));

            UnityEngine.Object.DestroyImmediate(efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item);
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item = null;
            friendEmbattleHeros[go.GetComponent<UI_EmbattleHeroItem>().pos] = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].muid = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].mtid = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].playerID = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].EffOne(oneTime);
            sum--;
            allSum--;
            totalForce -= GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID).power;
            totalSpeed -= GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID).speed;

            int fightValue = (int)totalForce - originalFight;

            int speedValue = totalSpeed - originalSpeed;

            Component[] componentGo = gameObject.GetComponents(typeof(iTween));

            if (componentGo.Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
            }

            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightValue, "time", oneTime * 0.5f,
              "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedValue, "time", oneTime * 0.5f,
             "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        }
    }

    /// <summary>
    /// Plot slots match neither branch, so a plot monster cannot be removed.
    /// </summary>
    private void UnEmbattlePos(GameObject go)
    {
        if (go.GetComponent<EmbattleFormationPos>().heroType == EmbattleProxy.HeroType.Mine)
        {
            UnMineEmbattlePos(go);
        }
        else if (go.GetComponent<EmbattleFormationPos>().heroType == EmbattleProxy.HeroType.Friend)
        {
            UnFriendEmbattlePos(go);
        }
    }

    /// <summary>
    /// pos on EmbattleFormationPos is 1-based, hence pos - 1. muid is read for the flight and for
    /// the totals before it is set to 0, since a lookup after clearing would ask for id 0.
    /// </summary>
    private void UnMineEmbattlePos(GameObject go)
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Game.GetAudioManager().PlayUIAudio(700014);

        SetMoveEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, heroproxy.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid));
        UnityEngine.Object.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
        go.GetComponent<EmbattleFormationPos>().item = null;
        mineEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;

        totalForce -= heroproxy.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid).MaxFight;
        totalSpeed -= heroproxy.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid).MaxSpeed;

        go.GetComponent<EmbattleFormationPos>().muid = 0;
        go.GetComponent<EmbattleFormationPos>().mtid = 0;
        efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove>().uid = 0;
        efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove>().tid = 0;

        sum--;
        allSum--;
        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);

        int fightValue = (int)totalForce - originalFight;

        int speedValue = totalSpeed - originalSpeed;

        Component[] componentGo = gameObject.GetComponents(typeof(iTween));

        if (componentGo.Length != 0)
        {
            iTween.StopByName(gameObject, "MoveMaxFightValue");
            iTween.StopByName(gameObject, "MoveMaxSpeedValue");
        }

        iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightValue, "time", oneTime * 0.5f,
          "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
        iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedValue, "time", oneTime * 0.5f,
         "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
    }

    /// <summary>
    /// Friend slot removal. playerID is read for the flight and the totals before it is cleared.
    /// </summary>
    private void UnFriendEmbattlePos(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700014);

        if (GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID) != null)
        {
            SetMoveFriendEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID));
            UnityEngine.Object.DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);

            go.GetComponent<EmbattleFormationPos>().item = null;
            friendEmbattleHeros[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;

            totalForce -= GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID).power;
            totalSpeed -= GainFriendHero(go.GetComponent<EmbattleFormationPos>().playerID).speed;

            go.GetComponent<EmbattleFormationPos>().muid = 0;
            go.GetComponent<EmbattleFormationPos>().mtid = 0;
            go.GetComponent<EmbattleFormationPos>().playerID = 0;
            efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove>().uid = 0;
            efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove>().tid = 0;
            efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<EmbattleItemMove>().playerID = 0;

            sum--;
            allSum--;
            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);

            int fightValue = (int)totalForce - originalFight;

            int speedValue = totalSpeed - originalSpeed;

            Component[] componentGo = gameObject.GetComponents(typeof(iTween));

            if (componentGo.Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
                iTween.StopByName(gameObject, "MoveMaxSpeedValue");
            }

            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", fightValue, "time", oneTime * 0.5f,
              "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxSpeedValue", "from", 0, "to", speedValue, "time", oneTime * 0.5f,
             "onupdate", "MoveMaxSpeedValue", "oncomplete", "SpeedMoveOver", "oncompleteparams", totalSpeed));
        }
    }

    /// <summary>
    /// Moves the occupant of fpos to tpos and, on a swap, the occupant of tpos to fpos; both slot
    /// icons are rebuilt. Example: an own hero moved from slot 1 to an empty slot 4 gives efp[3]
    /// that hero and mineEmbattleHeros[3] its uid, while slot 1 and mineEmbattleHeros[0] are
    /// cleared. The troop costs are saved and restored because re-placing would add each moved
    /// hero's cost again.
    /// </summary>
    private void RefreshEmbattleHero(ulong fid, int fpos, ulong tid, int tpos, EmbattleProxy.HeroType fheroType, EmbattleProxy.HeroType theroType)
    {
        int oldArrow = curArrow;
        int oldSpear = curSpear;
        int oldKnight = curknight;
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (efp[fpos - 1].item != null)
        {
            UnityEngine.Object.DestroyImmediate(efp[fpos - 1].item);
            efp[fpos - 1].item = null;
        }
        if (efp[tpos - 1].item != null)
        {
            UnityEngine.Object.DestroyImmediate(efp[tpos - 1].item);
            efp[tpos - 1].item = null;
        }
        if (fid != 0)
        {
            if (fheroType == EmbattleProxy.HeroType.Mine)
            {
                SetEmbattlePosData(tpos - 1, heroproxy.GetRecruitHero(fid));
            }
            else
            {
                SetFriendEmbattlePosData(tpos - 1, this.GainFriendHero((uint)fid));
            }
        }
        if (tid != 0)
        {
            if (theroType == EmbattleProxy.HeroType.Mine)
            {
                SetEmbattlePosData(fpos - 1, heroproxy.GetRecruitHero(tid));
            }
            else
            {
                SetFriendEmbattlePosData(fpos - 1, this.GainFriendHero((uint)tid));
            }
        }
        else
        {
            efp[fpos - 1].mtid = 0;
            efp[fpos - 1].muid = 0;
            efp[fpos - 1].playerID = 0;
            efp[fpos - 1].GetComponent<EmbattleItemMove>().tid = 0;
            efp[fpos - 1].GetComponent<EmbattleItemMove>().uid = 0;
            efp[fpos - 1].GetComponent<EmbattleItemMove>().playerID = 0;
            // Clears only the list matching the moved hero's type. Placing into tpos already
            // zeroed the other list at that slot.
            if (fheroType == EmbattleProxy.HeroType.Mine)
            {
                mineEmbattleHeros[fpos - 1] = 0;
            }
            else
            {
                friendEmbattleHeros[fpos - 1] = 0;
            }

        }
        curArrow = oldArrow;
        curSpear = oldSpear;
        curknight = oldKnight;
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_TU_Select);
    }

    /// <summary>
    /// Starts the job count at 0.
    /// </summary>
    public int calculateEmbattleHeroCount(int type, int tid)
    {
        int count = 0;
        return CalculateEmbattleHeroTypeCount(type, count, tid);
    }

    /// <summary>
    /// 统计要布阵的这个种类英雄数量
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private int CalculateEmbattleHeroTypeCount(int type, int count, int tid)
    {
        // Counts placed heroes with Job equal to type, skipping any whose HeroID equals tid, so a
        // hero being checked is not counted against itself. Own entries are looked up with getHero
        // on the stored value, and friends through their heroid.
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            if (mineEmbattleHeros[i] != 0)
            {
                SanGuo.DB.Hero heroDB = SanGuo.DB.DBStore.instance.getHero((int)mineEmbattleHeros[i]);
                if (heroDB != null)
                {
                    if (heroDB.Job == type && heroDB.HeroID != tid)
                    {
                        count++;
                    }
                }
            }
            else if (friendEmbattleHeros[i] != 0)
            {
                SanGuo.Protocol.NGTEmployHero friendHero = GainFriendHero((uint)friendEmbattleHeros[i]);
                SanGuo.DB.Hero heroDB = friendHero != null ? SanGuo.DB.DBStore.instance.getHero((int)friendHero.heroid) : null;
                if (heroDB != null)
                {
                    if (heroDB.Job == type && heroDB.HeroID != tid)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// 检查出场武将种类阵型是否为空
    /// </summary>
    /// <param name="pos">站位</param>
    private bool PosEmpty(int pos)
    {
        // A slot is free only when it holds no own hero, friend or plot monster.
        if (mineEmbattleHeros[pos] != 0)
        {
            return false;
        }
        if (friendEmbattleHeros[pos] != 0)
        {
            return false;
        }
        if (plotEmbattleMoster[pos] != 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查武将是否在上阵中
    /// </summary>
    /// <param name="go">武将条目</param>
    private bool TidEmpty(GameObject go)
    {
        // True when the item's hero may be placed. An own hero goes through MainTidEmpty. A friend
        // is refused when it matches a plot monster, when its heroid is in the own list, or when
        // that friend is already placed. Items without the component give true.
        if (go.GetComponent<UI_EmbattleHeroItem>() != null)
        {
            if (go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Mine)
            {
                return MainTidEmpty((int)go.GetComponent<UI_EmbattleHeroItem>().uid);
            }
            else if (go.GetComponent<UI_EmbattleHeroItem>().heroType == EmbattleProxy.HeroType.Friend)
            {
                if (GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID) != null)
                {
                    if (IsPlotEmbattleEmpty((int)GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID).heroid))
                    {
                        return false;
                    }
                    if (mineEmbattleHeros.Contains(GainFriendHero(go.GetComponent<UI_EmbattleHeroItem>().playerID).heroid))
                    {
                        return false;
                    }
                }
                if (friendEmbattleHeros.Contains(go.GetComponent<UI_EmbattleHeroItem>().playerID))
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Refuses a hero that matches a plot monster, is already in the own list, or has the same
    /// heroid as a placed friend.
    /// </summary>
    private bool MainTidEmpty(int tid)
    {
        if (IsPlotEmbattleEmpty(tid))//剧情怪物阵容相同不能上阵
        {
            return false;
        }
        if (mineEmbattleHeros.Contains((ulong)tid))//自身武将阵容相同不能上阵
        {
            return false;
        }
        for (int i = 0; i < friendEmbattleHeros.Count; i++)
        {
            if (friendEmbattleHeros[i] != 0)
            {
                if (GainFriendHero((uint)friendEmbattleHeros[i]) != null)
                {
                    if ((long)GainFriendHero((uint)friendEmbattleHeros[i]).heroid == tid)//好友武将不能与己方与自己武将阵容相同不能上阵
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the Restrict entry of the mode's FormRestrict row whose id equals the hero's Job;
    /// when several match, the last one wins. Modes without a row, and jobs without an entry,
    /// return a new empty IDCount.
    /// </summary>
    public SanGuo.DB.IDCount heroCountMeet(int uid)
    {
        SanGuo.DB.IDCount limtID = new SanGuo.DB.IDCount();
        SanGuo.DB.Hero heroDB = SanGuo.DB.DBStore.instance.getHero(uid);
        switch (embattleType)
        {
            case EmbattleProxy.EmbattleType.kMainFormId:
            case EmbattleProxy.EmbattleType.LegionCheckpoint://跨服军团副本
            case EmbattleProxy.EmbattleType.LegionCheckpointBOSS://军团BOSS
                SanGuo.DB.FormRestrict formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(1);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        limtID = formRestrictDB.Restrict[i];
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kTrialsFormId:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(2);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        limtID = formRestrictDB.Restrict[i];
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(11);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        limtID = formRestrictDB.Restrict[i];
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId1:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(21);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        limtID = formRestrictDB.Restrict[i];
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId2:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(22);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        limtID = formRestrictDB.Restrict[i];
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId3:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(23);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        limtID = formRestrictDB.Restrict[i];
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId4:
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId5:
                break;
        }
        return limtID;
    }

    /// <summary>
    /// True unless the mode has a FormRestrict row whose entry for this Job has count no greater
    /// than the placed heroes of that Job, not counting this one. Example: a limit of 2 with two
    /// other Job 2 heroes placed gives 2 &gt; 2, false, and the hero is refused. PVE, activity,
    /// tower, travel, home, world boss and camp modes have no case, so they always return true.
    /// </summary>
    public bool embattleHeroCountMeet(int uid)
    {
        bool needs = true;
        SanGuo.DB.Hero heroDB = SanGuo.DB.DBStore.instance.getHero(uid);
        switch (embattleType)
        {
            case EmbattleProxy.EmbattleType.kMainFormId:
            case EmbattleProxy.EmbattleType.LegionCheckpoint://跨服军团副本
            case EmbattleProxy.EmbattleType.LegionCheckpointBOSS://军团BOSS
                SanGuo.DB.FormRestrict formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(1);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        if (formRestrictDB.Restrict[i].count > calculateEmbattleHeroCount(heroDB.Job, heroDB.HeroID))
                        {
                            needs = true;
                        }
                        else
                        {
                            needs = false;
                        }
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kTrialsFormId:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(2);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        if (formRestrictDB.Restrict[i].count > calculateEmbattleHeroCount(heroDB.Job, heroDB.HeroID))
                        {
                            needs = true;
                        }
                        else
                        {
                            needs = false;
                        }
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(11);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        if (formRestrictDB.Restrict[i].count > calculateEmbattleHeroCount(heroDB.Job, heroDB.HeroID))
                        {
                            needs = true;
                        }
                        else
                        {
                            needs = false;
                        }
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId1:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(21);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        if (formRestrictDB.Restrict[i].count > calculateEmbattleHeroCount(heroDB.Job, heroDB.HeroID))
                        {
                            needs = true;
                        }
                        else
                        {
                            needs = false;
                        }
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId2:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(22);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        if (formRestrictDB.Restrict[i].count > calculateEmbattleHeroCount(heroDB.Job, heroDB.HeroID))
                        {
                            needs = true;
                        }
                        else
                        {
                            needs = false;
                        }
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId3:
                formRestrictDB = SanGuo.DB.DBStore.instance.getFormRestrict(23);
                for (int i = 0; i < formRestrictDB.Restrict.Count; i++)
                {
                    if (formRestrictDB.Restrict[i].id == heroDB.Job)
                    {
                        if (formRestrictDB.Restrict[i].count > calculateEmbattleHeroCount(heroDB.Job, heroDB.HeroID))
                        {
                            needs = true;
                        }
                        else
                        {
                            needs = false;
                        }
                    }
                }
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId4:
                break;
            case EmbattleProxy.EmbattleType.kArenaFormId5:
                break;
        }
        return needs;
    }

    /// <summary>
    /// Linear search by friend player uid. It returns the first match, or null when that friend is
    /// no longer in friendHeroList.
    /// </summary>
    private SanGuo.Protocol.NGTEmployHero GainFriendHero(uint playerID)
    {
        for (int i = 0; i < friendHeroList.Count; i++)
        {
            if (friendHeroList[i].uid == playerID)
            {
                return friendHeroList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The scene tables pair a slot (id) with a value (count). Each lookup returns the value for
    /// pos, or 0 when the scene or the entry is missing. Example: StoryMonsterLv [(2, 40)] gives
    /// PlotLevel(2) = 40 and PlotLevel(3) = 0.
    /// </summary>
    private int PlotLevel(int pos)
    {
        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(sceneID);
        if (sceneDB != null)
        {
            if (sceneDB.StoryMonsterLv.Count > 0)
            {
                for (int i = 0; i < sceneDB.StoryMonsterLv.Count; i++)
                {
                    if (sceneDB.StoryMonsterLv[i].id == pos)
                    {
                        return sceneDB.StoryMonsterLv[i].count;
                    }
                }
            }
        }
        return 0;
    }
    private int PlotStar(int pos)
    {
        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(sceneID);
        if (sceneDB != null)
        {
            if (sceneDB.StoryMonsterStar.Count > 0)
            {
                for (int i = 0; i < sceneDB.StoryMonsterStar.Count; i++)
                {
                    if (sceneDB.StoryMonsterStar[i].id == pos)
                    {
                        return sceneDB.StoryMonsterStar[i].count;
                    }
                }
            }
        }
        return 0;
    }
    private int PlotEvolutionLv(int pos)
    {
        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(sceneID);
        if (sceneDB != null)
        {
            if (sceneDB.StoryMonsterEvolutionLv.Count > 0)
            {
                for (int i = 0; i < sceneDB.StoryMonsterEvolutionLv.Count; i++)
                {
                    if (sceneDB.StoryMonsterEvolutionLv[i].id == pos)
                    {
                        return sceneDB.StoryMonsterEvolutionLv[i].count;
                    }
                }
            }
        }
        return 0;
    }
    private int PlotAwakeLv(int pos)
    {
        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(sceneID);
        if (sceneDB != null)
        {
            if (sceneDB.StoryMonsterAwakeLv.Count > 0)
            {
                for (int i = 0; i < sceneDB.StoryMonsterAwakeLv.Count; i++)
                {
                    if (sceneDB.StoryMonsterAwakeLv[i].id == pos)
                    {
                        return sceneDB.StoryMonsterAwakeLv[i].count;
                    }
                }
            }
        }
        return 0;
    }
    private int PlotArmsLv(int pos)
    {
        SanGuo.DB.Scene sceneDB = SanGuo.DB.DBStore.instance.getScene(sceneID);
        if (sceneDB != null)
        {
            if (sceneDB.StoryMonsterArmLv.Count > 0)
            {
                for (int i = 0; i < sceneDB.StoryMonsterArmLv.Count; i++)
                {
                    if (sceneDB.StoryMonsterArmLv[i].id == pos)
                    {
                        return sceneDB.StoryMonsterArmLv[i].count;
                    }
                }
            }
        }
        return 0;
    }

    //友军出战
    private bool FriendFight()
    {

        // Collects each placed friend with its heroid, slot index as a byte, and player uid. PVE
        // and Activity send the employ request, with the matching FriendType when friends are
        // placed and with 0 when none are. Both return true either way. Other types send nothing
        // and return false.
        List<SanGuo.Protocol.MsgEmployForm> herosNetData = new List<SanGuo.Protocol.MsgEmployForm>();

        for (int i = 0; i < friendEmbattleHeros.Count; i++)
        {
            if (friendEmbattleHeros[i] != 0)
            {
                if (GainFriendHero((uint)friendEmbattleHeros[i]) != null)
                {
                    SanGuo.Protocol.MsgEmployForm temp = new SanGuo.Protocol.MsgEmployForm();
                    temp.heroID = GainFriendHero((uint)friendEmbattleHeros[i]).heroid;
                    temp.pos = (byte)i;
                    temp.uid = GainFriendHero((uint)friendEmbattleHeros[i]).uid;
                    herosNetData.Add(temp);
                }
            }
        }
        if (herosNetData.Count > 0)
        {
            if (embattleType == EmbattleProxy.EmbattleType.PVE)
            {
                FriendProxy.SendReqEmployForm(herosNetData, (byte)EmbattleProxy.FriendType.PVE);
                return true;
            }
            if (embattleType == EmbattleProxy.EmbattleType.Activity)
            {
                FriendProxy.SendReqEmployForm(herosNetData, (byte)EmbattleProxy.FriendType.Activity);
                return true;
            }
        }
        else
        {
            if (embattleType == EmbattleProxy.EmbattleType.PVE)
            {
                FriendProxy.SendReqEmployForm(herosNetData, 0);
                return true;
            }
            if (embattleType == EmbattleProxy.EmbattleType.Activity)
            {
                FriendProxy.SendReqEmployForm(herosNetData, 0);
                return true;
            }
        }
        return false;
    }

    //检查友军布阵是否为空
    private bool ISFriendEmpty()
    {
        // True when no slot holds a friend.
        if (friendEmbattleHeros.Count > 0)
        {
            for (int i = 0; i < friendEmbattleHeros.Count; i++)
            {
                if (friendEmbattleHeros[i] != 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// True when the friend's heroid equals any entry of the own lineup. RefreshFriendHero then
    /// leaves that friend's slot as it is.
    /// </summary>
    private bool FriendRepeatHero(uint uid)
    {
        for (int i = 0; i < mineEmbattleHeros.Count; i++)
        {
            if (mineEmbattleHeros[i] != 0)
            {
                if (GainFriendHero(uid) != null)
                {
                    if (GainFriendHero(uid).heroid == mineEmbattleHeros[i])
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 是否上阵 阵营战
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    private bool IsUpCampBattle(int uid, EmbattleProxy.EmbattleType type)
    {
        // A hero is refused when one of the other two camp formations has a status entry in
        // mTeamstatusDic, keyed by the formation's int, and otherEmbattle finds the hero in that
        // formation. Formations without a status entry are not checked.
        PlayerCampNewBattleProxy campProxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
        EmbattleProxy embattleproxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
        for (int i = 0; i < campEmbattle.Count; i++)
        {  
            if (campEmbattle[i] != type && campProxy.mTeamstatusDic.ContainsKey((uint)campEmbattle[i]) && embattleproxy.otherEmbattle(campEmbattle[i], (ulong)uid))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 上阵武将数量是否达到上限
    /// </summary>
    /// <returns></returns>
    private bool ISEmbattleHeroMax()
    {
        // True means the battle may start without the prompt: every seat is filled, no further
        // hero could be placed, or the prompt system is still locked. False leads to the
        // Formation01003 confirmation.
        if (allSum >= MaxSum)
        {
            return true;
        }
        if (!ISEmbattleHeroUp())
        {
            return true;
        }
        if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_EMBATTLE_PROMPT))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 有没武将可以上阵
    /// </summary>
    /// <returns></returns>
    private bool ISEmbattleHeroUp()
    {
        // False when the list holds no more heroes than are placed. Otherwise true as soon as some
        // listed hero not on the lineup passes its job limit and MainTidEmpty.
        if (heroSortList.Count <= sum)
        {
            return false;
        }
        for (int i = 0; i < heroSortList.Count; i++)
        {
            if (!mineEmbattleHeros.Contains(heroSortList[i].Uid))
            {
                if (embattleHeroCountMeet((int)heroSortList[i].Uid))
                {
                    if (MainTidEmpty((int)heroSortList[i].Uid))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}

/*
 * Drives the main-city screen: it fills the header labels from PlayerBaseInfo, shows, hides or
 * grays the entry buttons by player level and by what the proxies report, and lights the small
 * "Sprite" child dots that mark pending items. ReFresh is the central entry and calls a long chain
 * of handle methods whose order matters, since some of them read state that others set. Timed
 * buttons are kept by Invoke and InvokeRepeating callbacks plus countdown fields that Update
 * lowers, while Update also polls the server hour to re-request bun and recruit data. Clicks route
 * through ClickName, which either walks the scene agent to an NPC or opens a window chosen by the
 * clicked object's name. The statue, the doorplates and the bun effects tie the UI to objects
 * found in the 3D scene by path.
 */
using CALNEREN.Interfaces;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN;
using SanGuo.Protocol;
using UnityEngine.AI;
using SanGuo.DB;

public class MainSceneWndComponent : MonoBehaviour 
{
    /// <summary>
    /// The header labels below are written by ReFresh, and each value is prefixed with the NGUI
    /// bold tag "[b]" before it is shown.
    /// </summary>
    public UILabel level;
    public UILabel fightingPower;
    public UILabel name;
    public UILabel silver;
    public UILabel diamond;
    public UILabel power;
    public UILabel stamina;
    public UILabel vip;
    public UILabel cstTime;
    /// <summary>
    /// leftGrid, left1Grid and rightGrid hold the side button columns; every handler that shows or
    /// hides one of their buttons calls Reposition on the grid so the remaining buttons close the
    /// gap.
    /// </summary>
    public UIGrid leftGrid;
    public UIGrid left1Grid;
    public UIGrid rightGrid;
    public UISprite mainSceneHeadSpirte;
    public GameObject menuBtn;
    public UISprite menuSpr;
    public GameObject menuBtn2;
    public UISprite menuSpr2;
    public GameObject menuBackg2;
    //内政
    public GameObject interiorBtn;
    public UISprite menuSpr3;
    public GameObject appointBtn;
    public GameObject heroBtn;
    public GameObject teamPVEBtn;
    public GameObject travelBtn;
    public GameObject topMatchBtn;
    public GameObject worldBossBtn;
    public GameObject barbarianBreakoutBtn;
    public GameObject skillBtn;
    public GameObject emBattleBtn;
    public GameObject bagButton;
    public GameObject taskBtn;
    public GameObject artifactBtn;
    public GameObject mineBtn;
    public GameObject homeBtn;
    public GameObject mailBtn;
    public GameObject recruitBtn;
    public GameObject shopBtn;
    public GameObject magicBtn;
    public GameObject magicBtn_Magic;
    public GameObject magicBtn_TalentChooseCard;
    public GameObject magicBtn_TreasureDrawCard;
    /// <summary>
    /// Pop-up panel holding the magic box, talent card and treasure draw entries; each of the three
    /// open handlers and the close button deactivate it.
    /// </summary>
    public GameObject magicalBoxAndTalentChooseCard;
    public GameObject magic_One;
    public GameObject magic_Two;
    public GameObject talentChooseCard_Vouchers;
    public GameObject CloseMagicalBoxAndTalBtn;
    public GameObject starPavilionBtn;
    public UIButton testDataBtn;
    //展示玩家的信息
    public GameObject showRoleInfo;
    public GameObject tVIPBtn;
    public GameObject signBtn;
    public GameObject promotionsBtn;
    public GameObject dailyTaskBtn;
    public GameObject haoliBtn;
    public GameObject firstChargeBtn;
    public GameObject firstChargeDayBtn;
    public GameObject lotteryBtn;
    public GameObject loginLotteryBtn;
    public GameObject activeTableBtn;
    public GameObject ActiveGiftBtn;
    public GameObject shopSpecialBtn;
    public GameObject barbecueBtn;
    public GameObject fiveOpenBtn;
    public GameObject backRewardBtn;
    public GameObject activeShopBtn;
    public GameObject shareBtn;
    public GameObject aSevenTaskBtn;
    public GameObject wareFareBtn;
    public GameObject guildCallBtn;
    public GameObject topMatchBtn_top;
    public GameObject worldBossBtn_top;
    public GameObject barbarianBreakoutBtn_top;
    public GameObject campBattleBtn;
    public GameObject addPowerBtn;
    public GameObject addStaminaBtn;
    public GameObject addSilverBtn;
    public GameObject addDiamondBtn;
    public UITexture blurBGSprite1;
    public UITexture blurBGSprite2;

    public GameObject mainSceneDoorplate;

    /// <summary>
    /// Seconds left until the free recruit dot turns on. CheckHeroRecruitFree seeds it only while
    /// it is 0, and CheckrecruitFree lowers it by 0.5 every half second, so it counts real seconds.
    /// </summary>
    private float recruitCountDown;
    /// <summary>
    /// The VouchersID fields hold item IDs that the GetVouchersID methods re-read from the config
    /// tables on every call, and the matching Count fields hold the bag counts those methods last
    /// returned, which the voucher widgets display.
    /// </summary>
    private int VouchersID_One;
    private int VouchersID_OneCount;
    private int VouchersID_Ten;
    private int VouchersID_TenCount;
    private int VouchersID_RecruitOne;
    private int VouchersID_RecruitTen;
    private int VouchersID_RecruitOneCount;
    private int VouchersID_RecruitTenCount;
    private int VouchersID_FriendValue;
    private int VouchersID_Card;
    private int VouchersID_CardCount;
    /// <summary>
    /// Seven comma-separated day flags built by openWeekStrData. Update and isUnLockBtn rebuild it
    /// only while it is null or empty, so it is built once and reused afterwards.
    /// </summary>
    private string openWeekString;

    //chat
    public HRSceneChatWndComponent ChatWndComponent;

    /// <summary>
    /// Maps an update type to the button that owns its dot. NoticeSpriteUpdate and
    /// NoticeSpriteModulePrompt look the button up here and toggle its child named "Sprite". Types
    /// missing from the map, such as UI_GETSTAR and UI_TOPARENA, reach no button dot and only
    /// matter through battleType.
    /// </summary>
    private Dictionary<UpdateSytemType, GameObject> upSysDic = new Dictionary<UpdateSytemType, GameObject>();
    public UI_GuideHandTips uiGuideHandTips;
    public UI_GuideHandTips uiGuideTaskTips;
    public GameObject CurrencyPanel;
    public PUIWrapContent wrap;
    public GameObject iconGreenDot;

    /// <summary>
    /// Guild ID copied from leagueID in ReFresh; 0 makes handleGuildCallBtn hide the guild call
    /// button. The three time fields are read from guild config in Awake and compared with
    /// serverRemainTime in repeatGuildCall.
    /// </summary>
    private int mGuildID;
    private int mEndTime;
    private int mOpenTime;
    private int mForCastTime;
    /// <summary>
    /// While true, repeatGuildCall keeps updating the guild call button; cleared when the call
    /// window ends or the button is hidden by handleGuildCallBtn.
    /// </summary>
    private bool isGuildCountDown;
    private float guildCountDown;
    /// <summary>
    /// Both countdowns are lowered by Time.deltaTime in Update while positive, and the
    /// once-a-second repeat callbacks read them to write the countdown label.
    /// </summary>
    private float countDown_CampBattle;
    private float countDown_BarbarianBreakout;
    private PlayerBagProxy bagProxy;
    /// <summary>
    /// Item ID and required count for the friend recruit check, read in Awake;
    /// GetVouchersIDFriendNum compares the bag count against m_Friend.
    /// </summary>
    private int VochersID_Friend;
    private int m_Friend;
    private GameObject mPlayer;
    private GameObject heroModel;
    /// <summary>
    /// Server hour at which Update next re-requests bun and recruit state. Start sets it to the
    /// current hour, so the first Update fires at once and moves it to the next hour.
    /// </summary>
    private int nowtime;
    private GameObject magicBtn_MagicGreenDot;
    private GameObject magicBtn_TalentChooseCardDot;
    private GameObject magicBtn_TreasureDrawCardDot;
    public GameObject NewTranObj;
    private bool isHaveSendReq;
    /// <summary>
    /// These countdowns start at -1 and are set from proxy remaining times by the handle methods;
    /// the matching Check...Clos callbacks lower them by 1 each second and hide their button once
    /// they reach 0.
    /// </summary>
    private float sevenDayCountDowm = -1f;
    private float backRewardCountDown = -1f;
    private float aSevenDayCountDowm = -1f;
    /// <summary>
    /// Update types whose prompts together decide the single dot on menuBtn2;
    /// NoticeSpriteModulePrompt checks them as a group.
    /// </summary>
    private List<UpdateSytemType> battleType = new List<UpdateSytemType>() { UpdateSytemType.UP_PVP, UpdateSytemType.UI_ACTIVITY, UpdateSytemType.UI_TOPARENA, UpdateSytemType.UI_GETSTAR };
    private List<UpdateSytemType> socialType = new List<UpdateSytemType>() { UpdateSytemType.UP_GUILD };
    /// <summary>
    /// Open or closed state of the three pop-out menus (interior, menu 1, menu 2); the press
    /// handlers flip these and show or hide menuSpr3, menuSpr and menuSpr2 to match.
    /// </summary>
    private bool isShowInterior;
    private bool isShowMenu;
    private bool isShowMenu2;
    private bool isClickMenue2;
    private TalentChooseCardSceneComp mTalentChooseCardSceneComp;
    /// <summary>
    /// Labels over scene buildings. SetMajorDoorplateUIStatus matches each object's name against
    /// FunctionOpen.NpcKey, and UpdateHandle passes the array to MajorDoorplate every frame.
    /// </summary>
    public Transform[] doorplateUIs;
    /// <summary>
    /// Label tints for doorplates whose feature is unlocked or still locked by level.
    /// </summary>
    public Color m_openColor = Color.white;
    public Color m_closeColor = Color.gray;
    /// <summary>
    /// Found on the "MainScene" object by StartHandle; while it is null, UpdateHandle calls
    /// StartHandle again every frame.
    /// </summary>
    private MajorDoorplate majorDoorplate;
    public MainSceneNPCSpeaking[] NPCSpeakings;
    public Transform m_eatBunSpeakingT;
    public Transform m_StatueT;
    public float randomTime;
    /// <summary>
    /// Index into NPCSpeakings, advanced by one in npcSpeaking and wrapped to 0 at the array
    /// length.
    /// </summary>
    private int randomIndex;
    /// <summary>
    /// Lazy caches of scene objects under "MainSceneModel/Post/NPC13", filled in SetEatBunActive
    /// the first time each lookup succeeds.
    /// </summary>
    private GameObject System1;
    private GameObject System2;
    private GameObject System3;
    private GameObject Systembun;
    private Animation SystembunAnimation;

    /// <summary>
    /// Builds the button map and reads the guild and recruit config once, before Start and before
    /// any notification can call the dot methods.
    /// </summary>
    void Awake()
    {
        // Dictionary.Add throws on a repeated key, so each update type can appear only once in
        // this list.
        upSysDic.Add(UpdateSytemType.UP_PROMOTIONS, promotionsBtn);
        upSysDic.Add(UpdateSytemType.UI_FIRSTCHARGRDAY, firstChargeDayBtn);
        upSysDic.Add(UpdateSytemType.UP_MAIL, mailBtn);
        upSysDic.Add(UpdateSytemType.UP_DAILYTASK, dailyTaskBtn);
        upSysDic.Add(UpdateSytemType.UP_VIP, tVIPBtn.gameObject);
        upSysDic.Add(UpdateSytemType.UI_FIRSTCHARGR, firstChargeBtn);
        // The guild dot sits on the "NPC8" entry inside the menuSpr pop-out, not on a side button,
        // so it is found by child name under that menu.
        upSysDic.Add(UpdateSytemType.UP_GUILD, PublicFunction.FindChildByNameInTager(menuSpr.gameObject, "NPC8"));
        upSysDic.Add(UpdateSytemType.UI_WARE_FARE, wareFareBtn.gameObject);
        upSysDic.Add(UpdateSytemType.UI_BACKREWARD, backRewardBtn);
        upSysDic.Add(UpdateSytemType.UI_SEVENTASK, fiveOpenBtn);
        upSysDic.Add(UpdateSytemType.UP_RECRUIT, recruitBtn);
        upSysDic.Add(UpdateSytemType.UP_TASK, taskBtn);
        upSysDic.Add(UpdateSytemType.UP_HERO, heroBtn);
        upSysDic.Add(UpdateSytemType.UP_NEWEQUIP_BOX, magicBtn_Magic);
        upSysDic.Add(UpdateSytemType.UI_TalentChooseCard,magicBtn_TalentChooseCard);
        upSysDic.Add(UpdateSytemType.UI_TreasureDrawCard,magicBtn_TreasureDrawCard);
        upSysDic.Add(UpdateSytemType.UI_ACTIVERECRUIT, starPavilionBtn);
        // PvP and activity dots likewise sit on the "NPC2" and "NPC11" entries inside the menuSpr2
        // pop-out.
        upSysDic.Add(UpdateSytemType.UP_PVP, PublicFunction.FindChildByNameInTager(menuSpr2.gameObject, "NPC2"));
        upSysDic.Add(UpdateSytemType.UI_ACTIVITY, PublicFunction.FindChildByNameInTager(menuSpr2.gameObject, "NPC11"));
        upSysDic.Add(UpdateSytemType.UI_RELICS, artifactBtn);
        upSysDic.Add(UpdateSytemType.UI_APPOINT, appointBtn);
        upSysDic.Add(UpdateSytemType.UI_ASEVENTASK, aSevenTaskBtn);

        // TryParse leaves the field at 0 when the config value is not a number, while the
        // int.Parse below throws instead.
        int.TryParse(DBStore.instance.getGuildBase(54).Value, out mOpenTime);
        int.TryParse(DBStore.instance.getGuildBase(55).Value, out mEndTime);
        int.TryParse(DBStore.instance.getGuildBase(72).Value, out mForCastTime);
        RecruitBase VochersFriend = DBStore.instance.getRecruitBase(31);
        VochersID_Friend = int.Parse(VochersFriend.Value);
        RecruitBase m_FriendBase = DBStore.instance.getRecruitBase(33);
        int.TryParse(m_FriendBase.Value, out m_Friend);
    }

    /// <summary>
    /// Finds the SceneWorldBoss component by path from the scene root and runs its Init; does
    /// nothing when that object is not in the scene.
    /// </summary>
    public void AckWBossBaseInfo()
    { 
        SceneWorldBoss _wboss= PublicFunction.GetComponentByLocalPath<SceneWorldBoss>(null, "SceneWorldBoss");
        if(_wboss!=null)
        {
            _wboss.Init();
        }
    }
    /// <summary>
    /// Dresses the statue with the champion's model and name. It needs the
    /// "OtherBuild/Statue/Player" path in the scene, and it returns before changing anything when
    /// the peak arena lobby has no champion info yet.
    /// </summary>
    public void AckStatueBaseInfo()
    {
        Transform build = PublicFunction.GetComponentByLocalPath<Transform>(null, "OtherBuild");
        if(build != null)
        {
            Transform tStatue = PublicFunction.GetComponentByLocalPath<Transform>(build.gameObject, "Statue");
            if (tStatue != null)
            {
                // The "Player" child is dereferenced directly, so the statue object must contain
                // it.
                mPlayer = PublicFunction.GetComponentByLocalPath<Transform>(tStatue.gameObject, "Player").gameObject;
                var tProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                RoleShowInfo deFendShowInfo = null;
                PeakednessArenaProxy peakedProxy = Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
                if (peakedProxy.PeakednessLobbyData != null && peakedProxy.PeakednessLobbyData.GetChampionInfo != null)
                {
                    deFendShowInfo = peakedProxy.PeakednessLobbyData.GetChampionInfo;
                }
                else
                {
                    return;
                }

                // Clears any earlier model at once; the new one arrives later through
                // SetHeroModel, which clears again before attaching.
                PublicFunction.DestoryTargeAllChildren(mPlayer);
                // Fallback model key used when the avatar ID matches neither the avatar table nor
                // a hero entry.
                string heroModel = "Model1029";
                // The champion's avatarId is tried first as a role avatar and otherwise as a hero
                // ID, the same two-table lookup ReFresh uses for the head icon.
                if (DBStore.instance.RoleAvatarDic().ContainsKey((int)deFendShowInfo.avatarId))
                {
                    RoleAvatar avatarInfo = DBStore.instance.getRoleAvatar((int)deFendShowInfo.avatarId);
                    if (avatarInfo != null)
                    {
                        heroModel = avatarInfo.Model;
                    }
                }
                else
                {
                    SanGuo.DB.Hero basehero = DBStore.instance.getHero((int)deFendShowInfo.avatarId);
                    if (basehero != null)
                    {
                        heroModel = basehero.Model;
                    }
                }
                // The load is asynchronous; SetHeroModel receives the loaded asset and places it
                // under mPlayer.
                Game.GetResourceManager().LoadResByKey(heroModel, SetHeroModel);
                PublicFunction.GetComponentByLocalPath<UILabel>(m_StatueT.gameObject, "Name").text = string.Format("{0}", deFendShowInfo.roleName);
                // The click handler is assigned with =, so calling this method again replaces the
                // handler rather than stacking another one.
                UIEventListener.Get((PublicFunction.GetComponentByLocalPath<BoxCollider>(m_StatueT.gameObject, "BtnStatueSign")).gameObject).onClick = (_) =>
                {
                    MainSceneWnd pMainWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    pMainWnd.ShowTopMatchWnd(null);
                };

                tStatue.gameObject.SetActive(true);
                m_StatueT.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Callback for the statue model load. It instantiates the asset under mPlayer with zeroed
    /// local rotation and position and unit scale, removes its CapsuleCollider, poses it and
    /// removes its BodyEffect children. A null asset leaves mPlayer empty, because the children are
    /// destroyed before the null check.
    /// </summary>
    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (mPlayer == null)
        {
            return;
        }
        // Clearing here means that if two loads finish, the later model replaces the earlier one
        // instead of both being shown.
        PublicFunction.DestoryTargeAllChildren(mPlayer);
        if (obj != null)
        {
            GameObject tModel = UnityEngine.Object.Instantiate(obj) as GameObject;
            tModel.transform.parent = mPlayer.transform;
            tModel.transform.localEulerAngles = new Vector3(0.0f, 0f, 0f);
            tModel.transform.localScale = new Vector3(1f, 1f, 1f);
            tModel.transform.localPosition = new Vector3(0.0f, 0f, 0f);
            heroModel = tModel;
            if (heroModel.GetComponent<CapsuleCollider>() != null)
            {
                UnityEngine.Object.Destroy(heroModel.GetComponent<CapsuleCollider>());
            }
            // The model must have a "Mesh" child with an Animation that contains a "SpeIdle" clip;
            // the indexer below is used without a null check.
            Animation anim = PublicFunction.GetComponentByLocalPath<Animation>(heroModel.gameObject, "Mesh");
            // Starting at normalized time 0.01 and letting AnimationStateMachine stop the clip a
            // frame later leaves the statue frozen in the opening pose of SpeIdle.
            anim["SpeIdle"].normalizedTime = 0.01f;
            anim.Play("SpeIdle");
            IEnumerator i = AnimationStateMachine(anim);
            this.StartCoroutine(i);

            // Passing true includes inactive children, so every BodyEffect in the hierarchy is
            // destroyed at once, not at the end of the frame.
            BodyEffect[] effects = tModel.gameObject.GetComponentsInChildren<BodyEffect>(true);
            for (int n = 0; n < effects.Length; ++n)
            {
                BodyEffect e = effects[n];
                if (e != null && e.gameObject != null)
                {
                    DestroyImmediate(e.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// In a Unity coroutine, yielding a value that is not a yield instruction waits one frame, so
    /// this stops the animation on the frame after it starts.
    /// </summary>
    private System.Collections.IEnumerator AnimationStateMachine(Animation anim)
    {
        yield return 2;
        if (anim != null)
        {
            anim.Stop();
        }
    }

    /// <summary>
    /// Runs once after Awake; the order matters, because StartHandle looks up the doorplate scene
    /// before RunOnceStartHandle schedules the bun checks.
    /// </summary>
    void Start () 
    {
        CurrencyPanel.SetActive(false);
        VIPProxy tVIPProxy = ((VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME));
        // Reset to 0 on a static field, so the value is shared by every user of VIPProxy rather
        // than held per instance.
        VIPProxy.mRewardRecordType = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        tVIPProxy.SendReqActGiftRecord();
        if (haoliBtn != null)
        {
            haoliBtn.gameObject.SetActive(tVIPProxy.mHaveOpenAct);
        }
        // Both gift record channels of the chat component are initialised before the first frame.
        ChatWndComponent.InitActGiftRecord(0);
        ChatWndComponent.InitActGiftRecord(1);
        NewAddListener();
        // Seeds the hour poll in Update; see nowtime.
        nowtime = Game.GetTimeManager().serverDataTime().Hour;
        StartHandle();
        RunOnceStartHandle();
        UIEventListener.Get(showRoleInfo).onClick = OnClickRoleInfoBtn;
        TaskProxy tTaskProxy = ((TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy"));
        // Both branches reposition the grid; the only difference is that dailyTaskBtn is hidden
        // when daily tasks are not open.
        if (tTaskProxy.IsDailyTaskOpen())
        {
            leftGrid.Reposition();
        }
        else
        {
            dailyTaskBtn.gameObject.SetActive(false);
            leftGrid.Reposition();
        }
        if (cstTime != null)
        {
            cstTime.text = @"[b]" + Game.GetTimeManager().serverDataTime().ToString("HH:mm");
        }
        // Once team battle is unlocked by level, a pending one-time award opens the team PVE
        // rewards window on the top layer as soon as the main scene starts.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TEAMBATTLE))
        {
            TeamPVEProxy teamProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
            if (teamProxy.TeamChallenge.GetIsOneAward == true)
            {
                Game.GetUIManager().OpenWnd(TeamPVERewardsWnd.NAME, true, false, null, EUILayer.MaxLayer);
            }
        }
    }

    /// <summary>
    /// Doorplate and statue positions are refreshed in LateUpdate, after the other Update calls of
    /// the frame have run.
    /// </summary>
    void LateUpdate()
    {
        UpdateHandle();
    }

    /// <summary>
    /// Per-frame polling: the new-item marker, an hourly server request, the clock label, the
    /// combined magic dot and the two countdowns, plus a re-check of the barbarian schedule once
    /// its countdown is over.
    /// </summary>
    void Update()
    {
        // The new-item marker mirrors whether the bag proxy holds any entries in
        // mDicHasNewItemInBag.
        if(bagProxy != null && bagProxy.mDicHasNewItemInBag != null && NewTranObj != null)
        {
            NewTranObj.gameObject.SetActive(bagProxy.mDicHasNewItemInBag.Count > 0);
        }

        // Example: started at 14:20, nowtime is 14, so the first frame sends the requests and
        // moves it to 15; the next requests go out when the server hour reaches 15. An hour of 23
        // becomes 24 and wraps to 0.
        if (nowtime == Game.GetTimeManager().serverDataTime().Hour)
        {
            nowtime++;
            if(nowtime>=24)
            {
                nowtime = 0;
            }

            PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            playerProxy.SendReqGetBunState();
            HeroRecruitProxy proxy = (HeroRecruitProxy)Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME);
            // Recruit info is only requested when the proxy still has none.
            if (proxy.heroRecInfo == null)
            {
                HeroRecruitProxy.SendReqGetRecruitInfo();
            }
        }
        if (cstTime != null)
        {
            cstTime.text = @"[b]" + Game.GetTimeManager().serverDataTime().ToString("HH:mm");
        }
        // The three sub-button dots are cached the first time they are needed; the check covers
        // only two of the fields, and all three are set together.
        if (magicBtn_MagicGreenDot == null || magicBtn_TalentChooseCardDot == null)
        {
            magicBtn_MagicGreenDot = magicBtn_Magic.transform.Find("Sprite").gameObject;
            magicBtn_TalentChooseCardDot = magicBtn_TalentChooseCard.transform.Find("Sprite").gameObject;
            magicBtn_TreasureDrawCardDot = magicBtn_TreasureDrawCard.transform.Find("Sprite").gameObject;
        }
        // The magic button dot is only turned on here, when any of its three sub-button dots is
        // active.
        if(magicBtn_MagicGreenDot.activeSelf || magicBtn_TalentChooseCardDot.activeSelf || magicBtn_TreasureDrawCardDot.activeSelf)
        {
            magicBtn.transform.Find("Sprite").gameObject.SetActive(true);
        }

        if (countDown_CampBattle > 0)
        {
            countDown_CampBattle -= Time.deltaTime;
        }

        // Once the barbarian countdown is used up and its top button is hidden, the schedule is
        // queried again on every frame until a coming opening is found.
        if (countDown_BarbarianBreakout > 0)
        {
            countDown_BarbarianBreakout -= Time.deltaTime;
        }else if (!barbarianBreakoutBtn_top.activeSelf)
        {
            PlayerCampNewBattleProxy pcnbProxy = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
            if(String.IsNullOrEmpty(openWeekString))
            {
                openWeekString = openWeekStrData();
            }
            // Same schedule query as in isUnLockBtn: a level threshold, the day flags, a start
            // value, that value plus another config value, and a further config value, all from
            // the barbarian table.
            PlayerCampNewBattleProxy.NewBattleIsOpen isOpen = pcnbProxy.GetActIsOpenPublic(DBStore.instance.getBarbarianBase(15).Value[0], openWeekString,
                DBStore.instance.getBarbarianBase(22).Value[0],
                (DBStore.instance.getBarbarianBase(2).Value[0] + DBStore.instance.getBarbarianBase(22).Value[0]),
                DBStore.instance.getBarbarianBase(24).Value[0]);
            bool open = isOpen.isopen;
            int lesstime = isOpen.lesstime;
            int earlyopentime = isOpen.earlyopentime;
            // Only the not-yet-open case is handled here; it shows the top button, seeds the
            // countdown and starts the once-a-second label update if it is not already running.
            if (!open && earlyopentime > 0)
            {
                barbarianBreakoutBtn_top.SetActive(true);
                left1Grid.Reposition();
                countDown_BarbarianBreakout = earlyopentime;
                if (!IsInvoking("repeatBarbarianBreakoutCall"))
                {
                    InvokeRepeating("repeatBarbarianBreakoutCall", 0, 1);
                }
            }
        }
    }

    /// <summary>
    /// Main refresh with the player's base info: writes the header labels and head icon, then runs
    /// every button and dot handler. Statue and world boss setup are repeated on each call.
    /// </summary>
    public void ReFresh(PlayerBaseInfo info)
    {
        //为了处理打开主界面立即点击玩家头像信息界面，主界面被遮挡，主界面特效无法结束播放的问题
        if(TweenColbol == true)
        {
            PublicFunction.GetComponentByLocalPath<TweenColor>(gameObject, "MainSceneDoorplate").enabled = true;
        }
        
        level.text = @"[b]" + info.level;
        name.text = @"[b]" + info.name;
        RoleBase roleLv = DBStore.instance.getRoleBase(225);
        int lv = int.Parse(roleLv.Value);
        // Fighting power is shown only at or above the level from role config entry 225, and only
        // when guardPower is nonzero.
        if (info.level >= lv)
        {
            if (info.guardPower != 0)
            {
                fightingPower.gameObject.SetActive(true);
                fightingPower.text = @"[b]" + info.guardPower;
            }
            else
            {
                fightingPower.gameObject.SetActive(false);
            }
        }
        else
        {
            fightingPower.gameObject.SetActive(false);
        }

        // When isOrgimalName is set, the name label is overwritten with the localized text for
        // "LoginUI0019" in place of info.name.
        if (info.isOrgimalName == true)
        {
            name.text = @"[b]" + Game.GetLanguageByKey("LoginUI0019");
        }
        silver.text = @"[b]" + info.silver;
        diamond.text = @"[b]" + info.diamond;

        // Values above their maximum get the colour from key "colour100002" and switch back to
        // F9F3C9 before the slash. Example: power 130 with max 120 gives
        // "[b][colour]130[F9F3C9]/120", while 90 of 120 gives "[b]90/120".
        if (info.power > info.powerMax)
        {
            power.text = @"[b][" + Game.GetLanguageByKey("colour100002") + @"]" + info.power + @"[F9F3C9]/" + info.powerMax;
        }
        else
        {
            power.text = @"[b]" + info.power + "/" + info.powerMax;
        }
        if (info.stamina > info.staminaMax)
        {
            stamina.text = @"[b][" + Game.GetLanguageByKey("colour100002") + @"]" + info.stamina + @"[F9F3C9]/" + info.staminaMax;
        }
        else
        {
            stamina.text = @"[b]" + info.stamina + "/" + info.staminaMax;
        }
        vip.text = "V" + info.vipLevel;

        // The head icon comes from the avatar table when playerPicID is an avatar key, otherwise
        // from the hero table; the sprite is left unchanged when no atlas is found for the icon.
        if (mainSceneHeadSpirte != null)
        {
            if (DBStore.instance.RoleAvatarDic().ContainsKey((int)info.playerPicID))
            {
                RoleAvatar role = DBStore.instance.getRoleAvatar((int)info.playerPicID);
                if (role != null && Game.GetResourceManager().GetIconAtlasByKey(role.Icon) != null)
                {
                    UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(role.Icon);
                    if (atlas != null)
                    {
                        mainSceneHeadSpirte.atlas = atlas;
                        mainSceneHeadSpirte.spriteName = role.Icon;
                    }
                }
            }
            else
            {
                Hero hero = DBStore.instance.getHero((int)info.playerPicID);
                if (hero != null && Game.GetResourceManager().GetIconAtlasByKey(hero.Icon) != null)
                {
                    UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(hero.Icon);
                    if (atlas != null)
                    {
                        mainSceneHeadSpirte.atlas = atlas;
                        mainSceneHeadSpirte.spriteName = hero.Icon;
                    }
                }
            }
        }
        // mGuildID must be set before handleGuildCallBtn runs, because that method hides the guild
        // button when the ID is 0.
        mGuildID = info.leagueID;
        handleCampPicture(info.campID);
        // The guild call handler runs before the camp battle handler, because handleCampBattleBtn
        // hides the camp battle button whenever guildCallBtn is active.
        handleGuildCallBtn();
        handleCampBattleBtn(0);
        handlePromotionsBtn();
        handleLotteryBtn();
        handleASevenTaskBtn();
        handleLoginLotteryBtn();
        handleBackRewardBtn();
        handleActiveTableBtn();
        handleActiveGiftBtn();
        handleShopSpecialBtn();
        handleSevenTaskBtn();
        HandelFriendSpot();
        HandleAppointSpot();
        handlestarPavilionBtn();
        handleActiveShopBtn();
        // UI_GETSTAR has no entry in upSysDic, so this call only feeds the combined dot on
        // menuBtn2; HandelGetStarSpot itself lights the NPC10 dot.
        NoticeSpriteModulePrompt(UpdateSytemType.UI_GETSTAR, HandelGetStarSpot());
        HandlePVPBtn();
        isUnLockBtn();
        HandelRecruitBtn();
        HandelIconBtn();
        HandelTalentChooseCardBtn();
        HandleRelicsBtn();
        HandleTaskEffects();
        AckStatueBaseInfo();
        AckWBossBaseInfo();
        HandleMineSpot();
        HandleHomeSpot();
        // Unity refuses to start a coroutine on an inactive object, so the effect coroutine is
        // only started while both this object and its parent are active.
        if (transform.parent.gameObject.activeSelf && transform.gameObject.activeSelf)
        {
            StartCoroutine(handlefirstChargeBtnAndBarbecueEffects());
        }
    }

    /// <summary>
    /// The interior dot is only turned on here; the home dot follows
    /// MainSceneWnd.IsShowHomeGreenDot once the home feature's level is reached.
    /// </summary>
    private void HandleHomeSpot()
    {
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HOME)) {
            if (MainSceneWnd.IsShowHomeGreenDot)
            {
                interiorBtn.transform.Find("Sprite").gameObject.SetActive(true);
                homeBtn.transform.Find("Sprite").gameObject.SetActive(true);
            }
            else
            {
                homeBtn.transform.Find("Sprite").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same rule as HandleHomeSpot, but driven by CampResProxy.IsShowMine and applied at any player
    /// level.
    /// </summary>
    private void HandleMineSpot()
    {
        CampResProxy campResProxy = (CampResProxy)Facade.Instance.RetrieveProxy(CampResProxy.NAME);
        if (campResProxy.IsShowMine())
        {
            interiorBtn.transform.Find("Sprite").gameObject.SetActive(true);
            mineBtn.transform.Find("Sprite").gameObject.SetActive(true);
        }
        else{
         mineBtn.transform.Find("Sprite").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The task button effect plays while CheckDailyTaskUpdate_unFinish returns a positive count;
    /// mInitFlag on the PFixParticle under "Effects" is cleared at the same time, as the other
    /// effect toggles in this class do.
    /// </summary>
    private void HandleTaskEffects()
    {
        TaskProxy taskProxy = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy");
        int taskNum =taskProxy.CheckDailyTaskUpdate_unFinish();
        if (taskNum > 0)
        {
            taskBtn.transform.Find("Effects/SG_Eft_UI_TaskBtn").gameObject.SetActive(true);
            taskBtn.transform.Find("Effects").GetComponent<PFixParticle>().mInitFlag = false;
        }
        else
        {
            taskBtn.transform.Find("Effects/SG_Eft_UI_TaskBtn").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The PvP dot lights when the local prompt or the server arena tip flag is set; nothing
    /// changes when ShowMainPrompt has no PvP entry.
    /// </summary>
    private void HandlePVPBtn()
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (pproxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_PVP))
        {
            NoticeSpriteModulePrompt(UpdateSytemType.UP_PVP, pproxy.ShowMainPrompt[UpdateSytemType.UP_PVP] || pproxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_ARENA));
        }
    }

    /// <summary>
    /// Camp IDs 1 to 4 pick a camp-specific sprite for the NPC7 entry of menuSpr; any other ID, 0
    /// included, gets the plain sprite.
    /// </summary>
    private void handleCampPicture(int campID)
    {
        UISprite icon = menuSpr.transform.Find("NPC7").GetComponent<UISprite>();
        switch (campID)
        {
            case 1://魏
                icon.spriteName = "SG2_UI_Main_ZHY_wei";
                break;
            case 2://蜀
                icon.spriteName = "SG2_UI_Main_ZHY_shu";
                break;
            case 3://吴
                icon.spriteName = "SG2_UI_Main_ZHY_wu";
                break;
            case 4://群雄
                icon.spriteName = "SG2_UI_Main_ZHY_qun";
                break;
            default:
                icon.spriteName = "SG2_UI_Main_ZHY";
                break;
        }
    }
    /// <summary>
    /// A promotion count of 0 hides the button; otherwise it is shown and its dot follows the
    /// UP_PROMOTIONS prompt, passed to NoticeSpriteUpdate as 1 or 0.
    /// </summary>
    private void handlePromotionsBtn()
    {
        PromotionsProxy promotionsProxy = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);
        if (promotionsProxy.PromotionsNum == 0)
        {
            promotionsBtn.SetActive(false);
            rightGrid.Reposition();
        }
        else
        {
            PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            promotionsBtn.SetActive(true);
            rightGrid.Reposition();
            if (pproxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_PROMOTIONS))
            {
                NoticeSpriteUpdate(UpdateSytemType.UP_PROMOTIONS, pproxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] ? 1 : 0);
            }
        }
    }

    private void HandleRelicsBtn()
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if(pproxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UI_RELICS))
        {
            NoticeSpriteModulePrompt(UpdateSytemType.UI_RELICS, pproxy.ShowMainPrompt[UpdateSytemType.UI_RELICS]);
        }
    }

    /// <summary>
    /// Clears the talent card dot, then lights it again when the player meets the level in talent
    /// entry 1, holds the item named in talent entry 8, and the talent card window has not been
    /// opened yet. The static IsShowDot flag is set at the same time.
    /// </summary>
    private void HandelTalentChooseCardBtn()
    {
        magicBtn_TalentChooseCard.transform.Find("Sprite").gameObject.SetActive(false);
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        TalentBase tbbase = DBStore.instance.getTalentBase(8);
        int id_one = tbbase.Value1;
        int count = 0;
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = pproxy.playerBaseInfo.level;
        TalentBase tbbase_one = DBStore.instance.getTalentBase(1);
        if(level >= tbbase_one.Value1)
        {
            foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
            {
                // count is taken from GetItemCountByID rather than from the matched entry, so
                // several matching bag entries all yield the same total.
                if (item.clientInfo != null && item.clientInfo.ItemID == id_one)
                {
                    count = bagProxy.GetItemCountByID(id_one);
                    if(count != 0 && TalentChooseCardWnd.IsHaveOpenTalentChooseCard == false)
                    {
                        TalentChooseCardWnd.IsShowDot = true;
                        magicBtn_TalentChooseCard.transform.Find("Sprite").gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns on both active effects at once, then clears each button's particle flag 0.8 seconds
    /// later. The waits run one after the other, so the barbecue flag is cleared up to 1.6 seconds
    /// after the start.
    /// </summary>
    private IEnumerator handlefirstChargeBtnAndBarbecueEffects()
    {
        firstChargeBtn.transform.Find("Effects/SG_Eft_UI_MainCity_Active").gameObject.SetActive(true);
        barbecueBtn.transform.Find("Effects/SG_Eft_UI_MainCity_Active").gameObject.SetActive(true);
        if (firstChargeBtn.activeSelf)
        {
            yield return new WaitForSeconds(0.8f);
            firstChargeBtn.transform.Find("Effects").GetComponent<PFixParticle>().mInitFlag = false;
        }
            if (barbecueBtn.activeSelf)
        {
            yield return new WaitForSeconds(0.8f);
            barbecueBtn.transform.Find("Effects").GetComponent<PFixParticle>().mInitFlag = false;
        }
    }

    /// <summary>
    /// The avatar icon dot simply mirrors the static MainSceneWnd.IsShowGreenDot flag.
    /// </summary>
    public void HandelIconBtn()
    {
        if (MainSceneWnd.IsShowGreenDot == true)
        {
            iconGreenDot.SetActive(true);
        }
        else
        {
            iconGreenDot.SetActive(false);
        }
    }
#region 招募
    /// <summary>
    /// With recruit info present, the dot count comes from CheckRecruitUpdate, and a count of 0
    /// starts the free recruit countdown from last_time. Without recruit info, only the static
    /// HeroRecruitHaveSign flag decides the dot.
    /// </summary>
    public void HandelRecruitBtn()
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = pproxy.playerBaseInfo.level;
        FunctionOpen recruitData = DBStore.instance.getFunctionOpen(3);
        HeroRecruitProxy tRecruitProxy = (HeroRecruitProxy)Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME);
        if (tRecruitProxy.heroRecInfo != null)
        {
            int recruitNum = tRecruitProxy.CheckRecruitUpdate();
            NoticeSpriteUpdate(UpdateSytemType.UP_RECRUIT, recruitNum);
            if (recruitNum == 0)
            {
                CheckHeroRecruitFree((float)tRecruitProxy.heroRecInfo.last_time);
            }
        }
        else
        {
            if (HeroRecruitProxy.HeroRecruitHaveSign)
            {
                NoticeSpriteUpdate(UpdateSytemType.UP_RECRUIT, 1);
            }
            else
            {
                NoticeSpriteUpdate(UpdateSytemType.UP_RECRUIT, 0);
            }
        }
    }
#endregion
#region 
    /// <summary>
    /// The talent card voucher badge is hidden at 0 and otherwise shows the bag count.
    /// </summary>
    private void setCardVouchers()
    {
        if (VouchersID_CardCount == 0)
        {
            talentChooseCard_Vouchers.SetActive(false);
        }
        else
        {
            talentChooseCard_Vouchers.SetActive(true);
            talentChooseCard_Vouchers.transform.Find("Label").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_CardCount.ToString());
        }
    }

    /// <summary>
    /// Picks the voucher layout. Example: 2 single-draw and 0 ten-draw vouchers show magic_One with
    /// the single icon and "2"; 2 and 1 show magic_Two with both icons and both counts; 0 and 0
    /// hide both.
    /// </summary>
    private void setMagicVouchers()
    {
        if (VouchersID_OneCount == 0 && VouchersID_TenCount == 0)
        {
            magic_One.SetActive(false);
            magic_Two.SetActive(false);
        }
        else if (VouchersID_OneCount > 0 && VouchersID_TenCount > 0)
        {
            magic_One.SetActive(false);
            magic_Two.SetActive(true);
            magic_Two.transform.Find("vouchers_L").GetComponent<UISprite>().spriteName = ((DBStore)DBStore.instance).getItem(VouchersID_One).ItemIcon;
            magic_Two.transform.Find("vouchers_R").GetComponent<UISprite>().spriteName = ((DBStore)DBStore.instance).getItem(VouchersID_Ten).ItemIcon;
            magic_Two.transform.Find("Label_L").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_OneCount.ToString());
            magic_Two.transform.Find("Label_R").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_TenCount.ToString());
        }
        else
        {
            magic_One.SetActive(true);
            magic_Two.SetActive(false);
            if (VouchersID_OneCount > 0)
            {
                magic_One.transform.Find("vouchers").GetComponent<UISprite>().spriteName = ((DBStore)DBStore.instance).getItem(VouchersID_One).ItemIcon;
                magic_One.transform.Find("Label").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_OneCount.ToString());
            }
            else
            {
                magic_One.transform.Find("vouchers").GetComponent<UISprite>().spriteName = ((DBStore)DBStore.instance).getItem(VouchersID_Ten).ItemIcon;
                magic_One.transform.Find("Label").GetComponent<UILabel>().text = string.Format("[b]{0}", VouchersID_TenCount.ToString());
            }
        }
    }

    /// <summary>
    /// Re-reads voucher counts and then gives each entry button its normal or gray look by player
    /// level, toggles the top match, world boss and barbarian top buttons by their schedules, and
    /// schedules their hide times. repeatBarbarianBreakoutCall calls it again when the barbarian
    /// countdown ends.
    /// </summary>
    public void isUnLockBtn()
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = pproxy.playerBaseInfo.level;
        // Counts are refreshed first because setMagicVouchers and setCardVouchers below decide
        // visibility from them.
        VouchersID_OneCount = GetVouchersIDOneNum();
        VouchersID_TenCount = GetVouchersIDTenNum();
        VouchersID_CardCount = GetVouchersIDCardNum();
        setMagicVouchers();
        setCardVouchers();
        // The magic box sub-button and its voucher widgets use the level in role config entry 161;
        // below it they are drawn gray, and the new-equipment dot is only updated above it.
        RoleBase newEquipLevel = DBStore.instance.getRoleBase(161);
        RoleBase friendLevel = DBStore.instance.getRoleBase(206);
        //召唤
        if (level >= int.Parse(newEquipLevel.Value))
        {
            magicBtn_Magic.GetComponent<UISprite>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            magicBtn_Magic.transform.Find("TitleSprite/Label").GetComponent<UILabel>().gradientTop = new Color32(247, 234, 164, 255);
            magicBtn_Magic.transform.Find("TitleSprite/Label").GetComponent<UILabel>().gradientBottom = new Color32(252, 177, 16, 255);
            //设置新装备信箱红点显示
            PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            if (playerProxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_NEWEQUIP_BOX))
            {
                NoticeSpriteModulePrompt(UpdateSytemType.UP_NEWEQUIP_BOX, playerProxy.ShowMainPrompt[UpdateSytemType.UP_NEWEQUIP_BOX]);
            }

            //魔盒抽一次
            magic_Two.transform.Find("vouchers_L").GetComponent<UISprite>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            //魔盒抽十次
            magic_Two.transform.Find("vouchers_R").GetComponent<UISprite>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            //魔盒抽一次
            magic_One.transform.Find("vouchers").GetComponent<UISprite>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);

            magic_Two.transform.Find("Label_L").GetComponent<UILabel>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            magic_Two.transform.Find("Label_R").GetComponent<UILabel>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            magic_One.transform.Find("Label").GetComponent<UILabel>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
        }
        else
        {
            UISprite tmagicBtn_MagicSprite = magicBtn_Magic.GetComponent<UISprite>();
            UILabel magicBtn_MagicLabel = magicBtn_Magic.transform.Find("TitleSprite/Label").GetComponent<UILabel>(); 

            setGrayPictureAndLabel(tmagicBtn_MagicSprite, magicBtn_MagicLabel);

            //魔盒抽一次
            UISprite tmagic_OneSprite = magic_One.transform.Find("vouchers").GetComponent<UISprite>(); 
            UILabel magic_OneLabel = magic_One.transform.Find("Label").GetComponent<UILabel>(); 
            setGrayVouchers(tmagic_OneSprite, magic_OneLabel);

            //魔盒抽一次
            UISprite magic_TwoSprite_L = magic_Two.transform.Find("vouchers_L").GetComponent<UISprite>(); 
            UILabel magic_TwoLabel_L = magic_Two.transform.Find("Label_L").GetComponent<UILabel>(); 
            setGrayVouchers(magic_TwoSprite_L, magic_TwoLabel_L);

            //魔盒抽十次
            UISprite magic_TwoSprite_R = magic_Two.transform.Find("vouchers_R").GetComponent<UISprite>();  
            UILabel magic_TwoLabel_R = magic_Two.transform.Find("Label_R").GetComponent<UILabel>(); 
            setGrayVouchers(magic_TwoSprite_R, magic_TwoLabel_R);
        }


        // The treasure draw card button unlocks at the first value of travel config entry 1.
        TravelBase teamNagicOpen = DBStore.instance.getTravelBase(1);
        if (level >= teamNagicOpen.Value[0])
        {
            magicBtn_TreasureDrawCard.GetComponent<UISprite>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            magicBtn_TreasureDrawCard.transform.Find("TitleSprite/Label").GetComponent<UILabel>().gradientTop = new Color32(247, 234, 164, 255);
            magicBtn_TreasureDrawCard.transform.Find("TitleSprite/Label").GetComponent<UILabel>().gradientBottom = new Color32(252, 177, 16, 255);
        }
        else
        {
            UISprite magicBtn_TreasureDrawCardSprite = magicBtn_TreasureDrawCard.GetComponent<UISprite>();  
            UILabel magicBtn_TreasureDrawCardLabel = magicBtn_TreasureDrawCard.transform.Find("TitleSprite/Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(magicBtn_TreasureDrawCardSprite, magicBtn_TreasureDrawCardLabel);
        }

        // The talent card button and its voucher badge unlock at Value1 of talent entry 1, the
        // same level HandelTalentChooseCardBtn checks.
        TalentBase talentBaseData = DBStore.instance.getTalentBase(1);
        if(level >= talentBaseData.Value1)
        {
            magicBtn_TalentChooseCard.GetComponent<UISprite>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            magicBtn_TalentChooseCard.transform.Find("TitleSprite/Label").GetComponent<UILabel>().gradientTop = new Color32(247, 234, 164, 255);
            magicBtn_TalentChooseCard.transform.Find("TitleSprite/Label").GetComponent<UILabel>().gradientBottom = new Color32(252, 177, 16, 255);

            talentChooseCard_Vouchers.transform.Find("Sprite").GetComponent<UISprite>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
            talentChooseCard_Vouchers.transform.Find("Label").GetComponent<UILabel>().color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
        }
        else
        {
            UISprite magicBtn_TalentChooseCardSprite = magicBtn_TalentChooseCard.GetComponent<UISprite>();
            UILabel magicBtn_TalentChooseCardLabel = magicBtn_TalentChooseCard.transform.Find("TitleSprite/Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(magicBtn_TalentChooseCardSprite, magicBtn_TalentChooseCardLabel);
            UISprite talentChooseCard_VouchersSprite = talentChooseCard_Vouchers.transform.Find("Sprite").GetComponent<UISprite>();
            UILabel talentChooseCard_VouchersLabel = talentChooseCard_Vouchers.transform.Find("Label").GetComponent<UILabel>();
            setGrayVouchers(talentChooseCard_VouchersSprite, talentChooseCard_VouchersLabel);
        }

        //魔盒开启
        FunctionOpen magicBoxBaseData = DBStore.instance.getFunctionOpen(15);
        // Side buttons such as magic, recruit and shop use the plain normal or gray look, since
        // they carry no TweenColor.
        if(level >= magicBoxBaseData.OpenLevel)
        {
            UISprite magicBtnSprite_BG = magicBtn.transform.Find("Background").GetComponent<UISprite>();
            UILabel magicBtnLabel = magicBtn.transform.Find("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(magicBtnSprite_BG, magicBtnLabel);
        }
        else
        {
            UISprite magicBtnSprite_BG = magicBtn.transform.Find("Background").GetComponent<UISprite>();
            UILabel magicBtnLabel = magicBtn.transform.Find("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(magicBtnSprite_BG, magicBtnLabel);
        }
        //招贤馆开启
        FunctionOpen holeBaseData = DBStore.instance.getFunctionOpen(3);
        if (level >= holeBaseData.OpenLevel)
        {
            UISprite recruitBtnSprite_BG = recruitBtn.transform.Find("Background").GetComponent<UISprite>();
            UILabel recruitBtnLabel = recruitBtn.transform.Find("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(recruitBtnSprite_BG, recruitBtnLabel);
        }
        else
        {
            UISprite recruitBtnSprite_BG = recruitBtn.transform.Find("Background").GetComponent<UISprite>();
            UILabel recruitBtnLabel = recruitBtn.transform.Find("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(recruitBtnSprite_BG, recruitBtnLabel);
        }

        //好友开启
        if (level >= int.Parse(friendLevel.Value))
        {
            // Entries inside the pop-out menus use the tween variants. Opening a menu replays each
            // child's TweenColor, which would otherwise paint over the gray, so the tween
            // endpoints are set to match the look.
            UISprite menuSpriteSprite = menuSpr.transform.Find("好友").GetComponent<UISprite>();
            UILabel menuSpriteLabel = menuSpr.transform.Find("好友/Label").GetComponent<UILabel>();
            TweenColor menuSpriteTweenColor = menuSpr.transform.Find("好友").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpriteSprite, menuSpriteLabel, menuSpriteTweenColor);
        }
        else
        {
            UISprite menuSpriteSprite = menuSpr.transform.Find("好友").GetComponent<UISprite>();
            UILabel menuSpriteLabel = menuSpr.transform.Find("好友/Label").GetComponent<UILabel>();
            TweenColor menuSpriteTweenColor = menuSpr.transform.Find("好友").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpriteSprite, menuSpriteLabel, menuSpriteTweenColor);
        }
        //宝物开启
        if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
        {
            UISprite artifactBtnSprite = artifactBtn.GetComponent<UISprite>();
            UILabel artifactBtnLabel = artifactBtn.transform.Find("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(artifactBtnSprite, artifactBtnLabel);
        }
        else
        {
            UISprite artifactBtnSprite = artifactBtn.GetComponent<UISprite>();
            UILabel artifactBtnLabel = artifactBtn.transform.Find("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(artifactBtnSprite, artifactBtnLabel);
        }

        // Mine, home, relics and appoint use CommonDefine.PlayerLevelSatisfy instead of a
        // FunctionOpen lookup.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_MINE))
        {
            UISprite tSprite = mineBtn.GetComponent<UISprite>();
            UILabel tLabel = mineBtn.transform.Find("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(tSprite, tLabel);
        }
        else
        {
            UISprite tSprite = mineBtn.GetComponent<UISprite>();
            UILabel tLabel = mineBtn.transform.Find("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(tSprite, tLabel);
        }

        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HOME))
        {
            UISprite tSprite = homeBtn.GetComponent<UISprite>();
            UILabel tLabel = homeBtn.transform.Find("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(tSprite, tLabel);
        }
        else
        {
            UISprite tSprite = homeBtn.GetComponent<UISprite>();
            UILabel tLabel = homeBtn.transform.Find("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(tSprite, tLabel);
        }

        //任命
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
        {
            UISprite appointBtnSprite = appointBtn.GetComponent<UISprite>();
            UILabel appointBtnLabel = appointBtn.transform.Find("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(appointBtnSprite, appointBtnLabel);
        }
        else
        {
            UISprite appointBtnSprite = appointBtn.GetComponent<UISprite>();
            UILabel appointBtnLabel = appointBtn.transform.Find("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(appointBtnSprite, appointBtnLabel);
        }

        //商店开启
        FunctionOpen shopBaseData = DBStore.instance.getFunctionOpen(4);
        if (level >= shopBaseData.OpenLevel)
        {
            UISprite shopBtnSprite_BG = shopBtn.transform.Find("Background").GetComponent<UISprite>();
            UILabel shopBtnLabel = shopBtn.transform.Find("Label").GetComponent<UILabel>();
            setNormalPictureAndLabel(shopBtnSprite_BG, shopBtnLabel);
        }
        else
        {
            UISprite shopBtnSprite_BG = shopBtn.transform.Find("Background").GetComponent<UISprite>();
            UILabel shopBtnLabel = shopBtn.transform.Find("Label").GetComponent<UILabel>();
            setGrayPictureAndLabel(shopBtnSprite_BG, shopBtnLabel);
        }

        //兵器谱开启
        FunctionOpen weaponsBookBaseData = DBStore.instance.getFunctionOpen(9);
        if (level >= weaponsBookBaseData.OpenLevel)
        {
            UISprite menuSpr_wepSprite = menuSpr.transform.Find("NPC12").GetComponent<UISprite>();
            UILabel menuSpr_wepLabel = menuSpr.transform.Find("NPC12/Label").GetComponent<UILabel>();
            TweenColor menuSpr_wepTween = menuSpr.transform.Find("NPC12").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpr_wepSprite, menuSpr_wepLabel, menuSpr_wepTween);
        }
        else
        {
            UISprite menuSpr_wepSprite = menuSpr.transform.Find("NPC12").GetComponent<UISprite>();
            UILabel menuSpr_wepLabel = menuSpr.transform.Find("NPC12/Label").GetComponent<UILabel>();
            TweenColor menuSpr_wepTween = menuSpr.transform.Find("NPC12").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpr_wepSprite, menuSpr_wepLabel, menuSpr_wepTween);
        }

        //排行榜开启
        FunctionOpen leaderBoardBaseData = DBStore.instance.getFunctionOpen(8);
        if (level >= leaderBoardBaseData.OpenLevel)
        {
            UISprite menuSpr_leaSprite = menuSpr.transform.Find("NPC7").GetComponent<UISprite>();
            UILabel menuSpr_leaLabel = menuSpr.transform.Find("NPC7/Label").GetComponent<UILabel>();
            TweenColor menuSpr_leaTween = menuSpr.transform.Find("NPC7").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpr_leaSprite, menuSpr_leaLabel, menuSpr_leaTween);
        }
        else
        {
            UISprite menuSpr_leaSprite = menuSpr.transform.Find("NPC7").GetComponent<UISprite>();
            UILabel menuSpr_leaLabel = menuSpr.transform.Find("NPC7/Label").GetComponent<UILabel>();
            TweenColor menuSpr_leaTween = menuSpr.transform.Find("NPC7").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpr_leaSprite, menuSpr_leaLabel, menuSpr_leaTween);
        }

        //联盟开启
        FunctionOpen unionBaseData = DBStore.instance.getFunctionOpen(7);
        if (level >= unionBaseData.OpenLevel)
        {
            UISprite menuSpr_uniSprite = menuSpr.transform.Find("NPC8").GetComponent<UISprite>();
            UILabel menuSpr_uniLabel = menuSpr.transform.Find("NPC8/Label").GetComponent<UILabel>();
            TweenColor menuSpr_uniTween = menuSpr.transform.Find("NPC8").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpr_uniSprite, menuSpr_uniLabel, menuSpr_uniTween);
        }
        else
        {
            UISprite menuSpr_uniSprite = menuSpr.transform.Find("NPC8").GetComponent<UISprite>();
            UILabel menuSpr_uniLabel = menuSpr.transform.Find("NPC8/Label").GetComponent<UILabel>();
            TweenColor menuSpr_uniTween = menuSpr.transform.Find("NPC8").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpr_uniSprite, menuSpr_uniLabel, menuSpr_uniTween);
        }

        //竞技场开启
        FunctionOpen arenaBaseData = DBStore.instance.getFunctionOpen(6);
        if (level >= arenaBaseData.OpenLevel)
        {
            UISprite menuSpr2_arenSprite = menuSpr2.transform.Find("NPC2").GetComponent<UISprite>();
            UILabel menuSpr2_arenLabel = menuSpr2.transform.Find("NPC2/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_arenTween = menuSpr2.transform.Find("NPC2").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpr2_arenSprite, menuSpr2_arenLabel, menuSpr2_arenTween);
        }
        else
        {
            UISprite menuSpr2_arenSprite = menuSpr2.transform.Find("NPC2").GetComponent<UISprite>();
            UILabel menuSpr2_arenLabel = menuSpr2.transform.Find("NPC2/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_arenTween = menuSpr2.transform.Find("NPC2").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpr2_arenSprite, menuSpr2_arenLabel, menuSpr2_arenTween);
        }

        //活动开启
        FunctionOpen activityBaseData = DBStore.instance.getFunctionOpen(10);
        if (level >= activityBaseData.OpenLevel)
        {
            UISprite menuSpr2_actSprite = menuSpr2.transform.Find("NPC11").GetComponent<UISprite>();
            UILabel menuSpr2_actLabel = menuSpr2.transform.Find("NPC11/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_actTween = menuSpr2.transform.Find("NPC11").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpr2_actSprite, menuSpr2_actLabel, menuSpr2_actTween);
        }
        else
        {
            UISprite menuSpr2_actSprite = menuSpr2.transform.Find("NPC11").GetComponent<UISprite>();
            UILabel menuSpr2_actLabel = menuSpr2.transform.Find("NPC11/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_actTween = menuSpr2.transform.Find("NPC11").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpr2_actSprite, menuSpr2_actLabel, menuSpr2_actTween);
        }

        //天王榜开启
        FunctionOpen ttbBaseData = DBStore.instance.getFunctionOpen(5);
        if (level >= ttbBaseData.OpenLevel)
        {
            UISprite menuSpr2_ttbSprite = menuSpr2.transform.Find("NPC4").GetComponent<UISprite>();
            UILabel menuSpr2_ttbLabel = menuSpr2.transform.Find("NPC4/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_ttbTween = menuSpr2.transform.Find("NPC4").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpr2_ttbSprite, menuSpr2_ttbLabel, menuSpr2_ttbTween);
        }
        else
        {
            UISprite menuSpr2_ttbSprite = menuSpr2.transform.Find("NPC4").GetComponent<UISprite>();
            UILabel menuSpr2_ttbLabel = menuSpr2.transform.Find("NPC4/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_ttbTween = menuSpr2.transform.Find("NPC4").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpr2_ttbSprite, menuSpr2_ttbLabel, menuSpr2_ttbTween);
        }

        //战神镇开启
        FunctionOpen zsBaseData = DBStore.instance.getFunctionOpen(11);
        if (level >= zsBaseData.OpenLevel)
        {
            UISprite menuSpr2_zsSprite = menuSpr2.transform.Find("NPC3").GetComponent<UISprite>();
            UILabel menuSpr2_zsLabel = menuSpr2.transform.Find("NPC3/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_zsTween = menuSpr2.transform.Find("NPC3").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpr2_zsSprite, menuSpr2_zsLabel, menuSpr2_zsTween);
        }
        else
        {
            UISprite menuSpr2_zsSprite = menuSpr2.transform.Find("NPC3").GetComponent<UISprite>();
            UILabel menuSpr2_zsLabel = menuSpr2.transform.Find("NPC3/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_zsTween = menuSpr2.transform.Find("NPC3").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpr2_zsSprite, menuSpr2_zsLabel, menuSpr2_zsTween);
        }

        //功勋殿开启
        FunctionOpen medalHallBaseData = DBStore.instance.getFunctionOpen(13);
        if(level >= medalHallBaseData.OpenLevel)
        {
            UISprite menuSpr2_mhSprite = menuSpr2.transform.Find("NPC10").GetComponent<UISprite>();
            UILabel menuSpr2_mhLabel = menuSpr2.transform.Find("NPC10/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_mhTween = menuSpr2.transform.Find("NPC10").GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(menuSpr2_mhSprite, menuSpr2_mhLabel, menuSpr2_mhTween);
        }
        else
        {
            UISprite menuSpr2_mhSprite = menuSpr2.transform.Find("NPC10").GetComponent<UISprite>();
            UILabel menuSpr2_mhLabel = menuSpr2.transform.Find("NPC10/Label").GetComponent<UILabel>();
            TweenColor menuSpr2_mhTween = menuSpr2.transform.Find("NPC10").GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(menuSpr2_mhSprite, menuSpr2_mhLabel, menuSpr2_mhTween);
        }

        //乱军坐开启
        FunctionOpen lczBaseData = DBStore.instance.getFunctionOpen(21);
        if(level >= lczBaseData.OpenLevel)
        {
            UISprite teamPVEBtnSprite = teamPVEBtn.GetComponent<UISprite>();
            UILabel teamPVEBtnLabel = teamPVEBtn.transform.Find("Label").GetComponent<UILabel>();
            TweenColor teamPVEBtnTweenColor = teamPVEBtn.GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(teamPVEBtnSprite, teamPVEBtnLabel, teamPVEBtnTweenColor);
        }
        else
        {
            UISprite teamPVEBtnSprite = teamPVEBtn.GetComponent<UISprite>();
            UILabel teamPVEBtnLabel = teamPVEBtn.transform.Find("Label").GetComponent<UILabel>();
            TweenColor teamPVEBtnTweenColor = teamPVEBtn.GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(teamPVEBtnSprite, teamPVEBtnLabel, teamPVEBtnTweenColor);
        }

        FunctionOpen travelBaseData = DBStore.instance.getFunctionOpen(22);
        if (level >= travelBaseData.OpenLevel)
        {
            UISprite travelBtnSprite = travelBtn.GetComponent<UISprite>();
            UILabel travelBtnLabel = travelBtn.transform.Find("Label").GetComponent<UILabel>();
            TweenColor travelBtnTweenColor = travelBtn.GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(travelBtnSprite, travelBtnLabel, travelBtnTweenColor);
        }
        else
        {
            UISprite travelBtnSprite = travelBtn.GetComponent<UISprite>();
            UILabel travelBtnLabel = travelBtn.transform.Find("Label").GetComponent<UILabel>();
            TweenColor travelBtnTweenColor = travelBtn.GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(travelBtnSprite, travelBtnLabel, travelBtnTweenColor);
        }

        //巅峰对决
        Parameters toppStart = DBStore.instance.getParameters(56);
        // Top match unlocks at the first value of parameter 56. Once unlocked, its top button and
        // effect show only in the signup, race1, trenu and eighth lobby states.
        if(level >= toppStart.Value[0])
        {
            PeakednessArenaProxy peakProxy = (PeakednessArenaProxy)Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME);
            if (peakProxy.PeakednessLobbyData.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup
                || peakProxy.PeakednessLobbyData.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1
                || peakProxy.PeakednessLobbyData.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenu
                || peakProxy.PeakednessLobbyData.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.eighth)
            {
                topMatchBtn_top.SetActive(true);
                left1Grid.Reposition();
                topMatchBtn.transform.Find("Effects/SG_Eft_UI_dianfengduijue").gameObject.SetActive(true);
                topMatchBtn.transform.Find("Effects").GetComponent<PFixParticle>().mInitFlag = false;
            }
            else
            {
                topMatchBtn_top.SetActive(false);
                left1Grid.Reposition();
                topMatchBtn.transform.Find("Effects/SG_Eft_UI_dianfengduijue").gameObject.SetActive(false);
            }
        }
        else
        {
            topMatchBtn_top.SetActive(false);
            left1Grid.Reposition();
        }

        //乱世栖凰
        WorldBossBase wb_base = DBStore.instance.getWorldBossBase(14);
        // The world boss button unlocks at the first value of world boss entry 14. When the boss
        // is open, the schedule query runs with every day flagged and no extra value, and only its
        // lesstime is used.
        if (level >= wb_base.Value[0])
        {
            UISprite wbBtnSprite = worldBossBtn.GetComponent<UISprite>();
            UILabel wbBtnLabel = worldBossBtn.transform.Find("Label").GetComponent<UILabel>();
            TweenColor wbBtnTweenColor = worldBossBtn.GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(wbBtnSprite, wbBtnLabel, wbBtnTweenColor);
            WorldBossProxy wbossProxy = (WorldBossProxy)Facade.Instance.RetrieveProxy(WorldBossProxy.NAME);
            if(wbossProxy.GetWorldBossIsOpen() == true)
            {
                PlayerCampNewBattleProxy pcnbProxy = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
                string openWeekWorld = "1,1,1,1,1,1,1";
                List<int> wbossPublic = DBStore.instance.getWorldBossBase(1).Value;
                PlayerCampNewBattleProxy.NewBattleIsOpen isOpenWorld = pcnbProxy.GetActIsOpenPublic(DBStore.instance.getBarbarianBase(15).Value[0], openWeekWorld,
                    wbossPublic[0], 
                    wbossPublic[1],
                    0);
                int lesstime = isOpenWorld.lesstime;
                worldBossBtn_top.SetActive(true);
                left1Grid.Reposition();
                // Invoke takes seconds, so the top button hides lesstime seconds from now; each
                // call of this method schedules another hide.
                Invoke("closeWorldBossBtn", lesstime);
                worldBossBtn.transform.Find("Effects/SG_Eft_UI_dianfengduijue").gameObject.SetActive(true);
                worldBossBtn.transform.Find("Effects").GetComponent<PFixParticle>().mInitFlag = false;
            }
            else
            {
                worldBossBtn_top.SetActive(false);
                left1Grid.Reposition();
                worldBossBtn.transform.Find("Effects/SG_Eft_UI_dianfengduijue").gameObject.SetActive(false);
            }
        }
        else
        {
            UISprite wbBtnSprite = worldBossBtn.GetComponent<UISprite>();
            UILabel wbBtnLabel = worldBossBtn.transform.Find("Label").GetComponent<UILabel>();
            TweenColor wbBtnTweenColor = worldBossBtn.GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(wbBtnSprite, wbBtnLabel, wbBtnTweenColor);
            worldBossBtn_top.SetActive(false);
            left1Grid.Reposition();
        }

        PlayerCampNewBattleProxy pcnbProxynew = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
        if (String.IsNullOrEmpty(openWeekString))
        {
            openWeekString = openWeekStrData();
        }
        // Three barbarian cases: open shows the top button and schedules its hide after lesstime;
        // not yet open but with a positive earlyopentime shows it with a countdown; anything else
        // hides it.
        PlayerCampNewBattleProxy.NewBattleIsOpen isOpenBarbarian = pcnbProxynew.GetActIsOpenPublic(DBStore.instance.getBarbarianBase(15).Value[0], openWeekString,
            DBStore.instance.getBarbarianBase(22).Value[0],
            (DBStore.instance.getBarbarianBase(2).Value[0] + DBStore.instance.getBarbarianBase(22).Value[0]),
            DBStore.instance.getBarbarianBase(24).Value[0]);
        bool openBa = isOpenBarbarian.isopen;
        int lesstimeBar = isOpenBarbarian.lesstime;
        int earlyopentimeBar = isOpenBarbarian.earlyopentime;
        if (openBa)
        {
            barbarianBreakoutBtn_top.SetActive(true);
            left1Grid.Reposition();
            Invoke("closeBarbarianBreakoutBtn", lesstimeBar);
        }
        else if (earlyopentimeBar > 0)
        {
            barbarianBreakoutBtn_top.SetActive(true);
            left1Grid.Reposition();
            countDown_BarbarianBreakout = earlyopentimeBar;
            // The IsInvoking guard keeps repeated calls from starting a second once-a-second label
            // update.
            if (!IsInvoking("repeatBarbarianBreakoutCall"))
            {
                InvokeRepeating("repeatBarbarianBreakoutCall", 0, 1);
            }
        }
        else
        {
            barbarianBreakoutBtn_top.SetActive(false);
            left1Grid.Reposition();
        }

        InvadeProxy invadProxy = (InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
        BarbarianBase mInvadeBase = DBStore.instance.getBarbarianBase(15);
        // The barbarian entry button itself unlocks at the first value of barbarian entry 15, the
        // same threshold passed to the schedule queries.
        if(level >= mInvadeBase.Value[0])
        {
            UISprite bobBtnSprite = barbarianBreakoutBtn.GetComponent<UISprite>();
            UILabel bobBtnLabel = barbarianBreakoutBtn.transform.Find("Label").GetComponent<UILabel>();
            TweenColor bobBtnTweenColor = barbarianBreakoutBtn.GetComponent<TweenColor>();
            setTweenAndNormalPictureAndLabel(bobBtnSprite, bobBtnLabel, bobBtnTweenColor);
        }
        else
        {
            UISprite bobBtnSprite = barbarianBreakoutBtn.GetComponent<UISprite>();
            UILabel bobBtnLabel = barbarianBreakoutBtn.transform.Find("Label").GetComponent<UILabel>();
            TweenColor bobBtnTweenColor = barbarianBreakoutBtn.GetComponent<TweenColor>();
            setTweenAndGrayPictureAndLabel(bobBtnSprite, bobBtnLabel, bobBtnTweenColor);
        }
    }

    /// <summary>
    /// Runs once a second while the barbarian countdown is active. It shows the remaining whole
    /// seconds in red; at 0 or below it stops itself, shows the localized "GuildBattleTitle00069"
    /// text in green and calls isUnLockBtn, which finds the event open and schedules the hide.
    /// </summary>
    private void repeatBarbarianBreakoutCall()
    {
        UILabel countDownLabel = barbarianBreakoutBtn_top.transform.Find("Sliver").GetComponent<UILabel>();
        if (countDown_BarbarianBreakout > 0)
        {
            countDownLabel.text = @"[b][ff2500]" + PublicFunction.TransTimeSecondIntToString((int)countDown_BarbarianBreakout);
        }
        else
        {
            CancelInvoke("repeatBarbarianBreakoutCall");
            countDownLabel.text = @"[b][c5f52f]" + Game.GetLanguageByKey("GuildBattleTitle00069");
            isUnLockBtn();
        }
    }

    /// <summary>
    /// Invoke target scheduled by isUnLockBtn when the world boss is open.
    /// </summary>
    private void closeWorldBossBtn()
    {
        worldBossBtn_top.SetActive(false);
        left1Grid.Reposition();
    }

    /// <summary>
    /// Invoke target scheduled by isUnLockBtn when the barbarian event is open.
    /// </summary>
    private void closeBarbarianBreakoutBtn()
    {
        barbarianBreakoutBtn_top.SetActive(false);
        left1Grid.Reposition();
    }
    
	/// <summary>
	/// Turns the day numbers in barbarian entry 21 into seven flags for days 0 to 6. Example: a
	/// list of [1, 3] gives "0,1,0,1,0,0,0". A number outside 0 to 6 sets no flag.
	/// </summary>
	private string openWeekStrData()
    {
        string openWeekString = string.Empty;
        var barbarianweekBase = DBStore.instance.getBarbarianBase(21);
        int isOpenDay = 0;
        for (int i = 0; i < 7; i++)
        {
            isOpenDay = 0;
            for (int j = 0; j < barbarianweekBase.Value.Count; j++)
            {
                if (i == barbarianweekBase.Value[j])//判断是为星期几  0=》7
                {
                    isOpenDay = 1;
                }
            }
            // A comma follows each flag except the seventh, so the string never ends with a
            // separator.
            if (i + 1 < 7)
            {
                openWeekString += isOpenDay + ",";
            }
            else
            {
                openWeekString += isOpenDay;
            }
        }
        return openWeekString;
    }

    /// <summary>
    /// Re-reads the voucher ID from recruit entry 20 on each call and returns its bag count, or 0
    /// when no bag entry has that ID; it also stores the ID in VouchersID_RecruitOne.
    /// </summary>
    private int GetVouchersIDRecruitOneNum()
    {
        int count = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        RecruitBase hrbase_one = DBStore.instance.getRecruitBase(20);
        VouchersID_RecruitOne = int.Parse(hrbase_one.Value);
        foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
        {
            if(item.clientInfo != null && item.clientInfo.ItemID == VouchersID_RecruitOne)
            {
                count = bagProxy.GetItemCountByID(VouchersID_RecruitOne);
            }
        }
        return count;
    }

    /// <summary>
    /// Returns 1 when the bag holds at least m_Friend of the friend voucher, else 0. With m_Friend
    /// 10, a count of 9 gives 0 and a count of 10 gives 1.
    /// </summary>
    private int GetVouchersIDFriendNum()
    {
        int hasEnough = 0;
        int count = bagProxy.GetItemCountByID(VochersID_Friend);
        if (count >= m_Friend)
        {
            hasEnough = 1;
        }
        return hasEnough;
    }

    /// <summary>
    /// Same pattern as the single recruit count, with the voucher ID from recruit entry 30.
    /// </summary>
    private int GetVouchersIDRecruitTenNum()
    {
        int count = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        RecruitBase hrbase_two = DBStore.instance.getRecruitBase(30);
        VouchersID_RecruitTen = int.Parse(hrbase_two.Value);
        foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
        {
            if (item.clientInfo != null && item.clientInfo.ItemID == VouchersID_RecruitTen)
            {
                count = bagProxy.GetItemCountByID(VouchersID_RecruitTen);
            }
        }
        return count;
    }

    /// <summary>
    /// Single magic voucher count, using the item ID from role config entry 222.
    /// </summary>
    private int GetVouchersIDOneNum()
    {
        int count = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        RoleBase newEquipBase_one = DBStore.instance.getRoleBase(222);
        VouchersID_One = int.Parse(newEquipBase_one.Value);
        foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
        {
            if (item.clientInfo != null && item.clientInfo.ItemID == VouchersID_One)
            {
                count = bagProxy.GetItemCountByID(VouchersID_One);
            }
        }
        return count;
    }

    /// <summary>
    /// Talent card voucher count, using the item ID in Value1 of talent entry 8.
    /// </summary>
    private int GetVouchersIDCardNum()
    {
        int count = 0;
        bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        TalentBase newEquipBase_one = DBStore.instance.getTalentBase(8);
        VouchersID_Card = newEquipBase_one.Value1;
        foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
        {
            if (item.clientInfo != null && item.clientInfo.ItemID == VouchersID_Card)
            {
                count = bagProxy.GetItemCountByID(VouchersID_Card);
            }
        }
        return count;
    }

    /// <summary>
    /// Unlike the other counters, this reads the count straight from serverInfo of the first
    /// matching entry and also searches hero fragment items. The local bagProxy shadows the field
    /// of the same name.
    /// </summary>
    private int GetVouchersIDTenNum()
    {
        int count = 0;
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        RoleBase newEquipBase_ten = DBStore.instance.getRoleBase(178);
        VouchersID_Ten = int.Parse(newEquipBase_ten.Value);
        foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
        {
            if (item.serverInfo.tid == VouchersID_Ten)
            {
                count = (int)item.serverInfo.count;
                return count;
            }
        }
        foreach (PlayerBagProxy.HeroPackItem item in bagProxy.heroFragmentItems.Values)
        {
            if (item.serverInfo.tid == VouchersID_Ten)
            {
                count = (int)item.serverInfo.count;
                return count;
            }
        }
        return count;
    }

    /// <summary>
    /// Normal look for tweened entries: white sprite and warm label gradient, with the TweenColor
    /// running from transparent white to opaque white.
    /// </summary>
    private void setTweenAndNormalPictureAndLabel(UISprite spr, UILabel label, TweenColor tween)
    {
        setNormalPictureAndLabel(spr, label);
        tween.from = new Color(255f / 255f, 255f / 255f, 255f / 255f, 0f / 255f);
        tween.to = new Color(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
    }

    /// <summary>
    /// Gray look for tweened entries: the TweenColor runs from transparent gray (120,120,120) to
    /// opaque gray, so the fade-in ends on the locked tint.
    /// </summary>
    private void setTweenAndGrayPictureAndLabel(UISprite spr, UILabel label, TweenColor tween)
    {
        setGrayPictureAndLabel(spr, label);
        tween.from = new Color32(120, 120, 120, 0);
        tween.to = new Color32(120, 120, 120, 255);
    }

    private void setNormalPictureAndLabel(UISprite spr, UILabel label)
    {
        spr.color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
        label.gradientTop = new Color32(248, 225, 189, 255);
        label.gradientBottom = new Color32(255, 180, 122, 255);
    }

    /// <summary>
    /// Vouchers are tinted through label.color, while buttons use a label gradient.
    /// </summary>
    private void setGrayVouchers(UISprite spr, UILabel label)
    {
        spr.color = new Color32(120, 120, 120, 255);
        label.color = new Color32(188, 174, 174, 255);
    }
    private void setGrayPictureAndLabel(UISprite spr, UILabel label)
    {
        spr.color = new Color32(120, 120, 120, 255);
        label.gradientTop = new Color32(158, 140, 112, 255);
        label.gradientBottom = new Color32(112, 93, 79, 255);
    }
#endregion
    /// <summary>
    /// The active shop button follows entry 40001 of PromotionISOpenDic and is hidden when that key
    /// is absent.
    /// </summary>
    public void handleActiveShopBtn()
    {
        PromotionsProxy pProxy = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);
        if(pProxy.PromotionISOpenDic.ContainsKey(40001))
        {
            activeShopBtn.SetActive(pProxy.PromotionISOpenDic[40001]);
            rightGrid.Reposition();
        }
        else
        {
            activeShopBtn.SetActive(false);
            rightGrid.Reposition();
        }
        
    }

    /// <summary>
    /// The star pavilion button follows entry 7001 in the same way.
    /// </summary>
    public void handlestarPavilionBtn()
    {
        PromotionsProxy pProxy = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);
        if (pProxy.PromotionISOpenDic.ContainsKey(7001))
        {
            starPavilionBtn.SetActive(pProxy.PromotionISOpenDic[7001]);
            rightGrid.Reposition();
        }
        else
        {
            starPavilionBtn.SetActive(false);
            rightGrid.Reposition();
        }
    }

    /// <summary>
    /// A remaining time of exactly 0 hides the seven-day task button; any other value shows it,
    /// sets its dot from GetHotDot and starts the once-a-second countdown unless it is already
    /// running.
    /// </summary>
    public void handleSevenTaskBtn()
    {
        TaskProxy pProxy = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy");
        sevenDayCountDowm = (float)pProxy.mSevenLessTimeOver();
        if (sevenDayCountDowm == 0)
        {
            fiveOpenBtn.SetActive(false);
            rightGrid.Reposition();
        }
        else
        {
            fiveOpenBtn.SetActive(true);
            rightGrid.Reposition();
            NoticeSpriteUpdate(UpdateSytemType.UI_SEVENTASK, pProxy.GetHotDot(true, 0, false, 0));
            if (!IsInvoking("CheckSevenTaskClos"))
            {
                InvokeRepeating("CheckSevenTaskClos", 0f, 1f);
            }
        }
    }

    /// <summary>
    /// Lowers the seven-day countdown by one second per call; at 0 or below it hides the button,
    /// stops itself and clamps the value to 0.
    /// </summary>
    void CheckSevenTaskClos()
    {
        sevenDayCountDowm--;
        if (sevenDayCountDowm <= 0)
        {
            fiveOpenBtn.SetActive(false);
            CancelInvoke("CheckSevenTaskClos");
            sevenDayCountDowm = 0;
        }
    }

    /// <summary>
    /// Same show-and-count-down rule as the seven-day task, driven by
    /// LegionCheckpointProxy.mLessTimeOver; no dot is set.
    /// </summary>
    void handleBackRewardBtn()
    {
        LegionCheckpointProxy pProxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
        backRewardCountDown = (float)pProxy.mLessTimeOver();
        if (backRewardCountDown == 0)
        {
            backRewardBtn.SetActive(false);
            rightGrid.Reposition();
        }
        else
        {
            backRewardBtn.SetActive(true);
            rightGrid.Reposition();
            if (!IsInvoking("CheckbackRewardClos"))
            {
                InvokeRepeating("CheckbackRewardClos", 0f, 1f);
            }
        }
    }

    /// <summary>
    /// Once-a-second tick for the back reward button, as CheckSevenTaskClos.
    /// </summary>
    void CheckbackRewardClos()
    {
        backRewardCountDown--;
        if (backRewardCountDown <= 0)
        {
            backRewardBtn.SetActive(false);
            CancelInvoke("CheckbackRewardClos");
            backRewardCountDown = 0;
        }
    }

    /// <summary>
    /// The plain lottery button shows only when entry 6001 is present and the login lottery is not
    /// open, so the two lottery buttons are not shown together.
    /// </summary>
    public void handleLotteryBtn()
    {
        PromotionsProxy pProxy = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);
        LotteryProxy tProxy = (LotteryProxy)Facade.Instance.RetrieveProxy(LotteryProxy.NAME);
        if (pProxy.PromotionISOpenDic.ContainsKey(6001) && !tProxy.loginLotteryOpen)
        {
            lotteryBtn.SetActive(pProxy.PromotionISOpenDic[6001]);
            rightGrid.Reposition();
        }
        else
        {
            lotteryBtn.SetActive(false);
            rightGrid.Reposition();
        }
    }
    /// <summary>
    /// The second seven-day task button follows aSevenLessTimeOver and GetAHotDot in the same way
    /// as the first.
    /// </summary>
    public void handleASevenTaskBtn()
    {
        TaskProxy pProxy = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy");
        aSevenDayCountDowm = (float)pProxy.aSevenLessTimeOver();
        if (aSevenDayCountDowm == 0)
        {
            aSevenTaskBtn.SetActive(false);
            rightGrid.Reposition();
        }
        else
        {
            aSevenTaskBtn.SetActive(true);
            rightGrid.Reposition();
            NoticeSpriteUpdate(UpdateSytemType.UI_ASEVENTASK, pProxy.GetAHotDot());
            if (!IsInvoking("CheckASevenTaskClos"))
            {
                InvokeRepeating("CheckASevenTaskClos", 0f, 1f);
            }
        }
    }

    void CheckASevenTaskClos()
    {
        aSevenDayCountDowm--;
        if (aSevenDayCountDowm <= 0)
        {
            aSevenTaskBtn.SetActive(false);
            CancelInvoke("CheckASevenTaskClos");
            aSevenDayCountDowm = 0;
        }
    }

    /// <summary>
    /// The login lottery button follows loginLotteryOpen, and its effect follows showCanEffect.
    /// </summary>
    public void handleLoginLotteryBtn()
    {
        LotteryProxy tProxy = (LotteryProxy)Facade.Instance.RetrieveProxy(LotteryProxy.NAME);
        loginLotteryBtn.SetActive(tProxy.loginLotteryOpen);
        if(tProxy.showCanEffect == true)
        {
            loginLotteryBtn.transform.Find("Effects/SG_Eft_UI_MainCity_Active").gameObject.SetActive(true);
            loginLotteryBtn.transform.Find("Effects").GetComponent<PFixParticle>().mInitFlag = false;
        }
        else
        {
            loginLotteryBtn.transform.Find("Effects/SG_Eft_UI_MainCity_Active").gameObject.SetActive(false);
        }
        rightGrid.Reposition();
    }

    /// <summary>
    /// 开启累计奖励
    /// </summary>
    public void handleActiveTableBtn()
    {
        // Entry 10001 of PromotionISOpenDic decides this button, hidden when absent.
        PromotionsProxy pProxy = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);
        if (pProxy.PromotionISOpenDic.ContainsKey(10001))
        {
            activeTableBtn.SetActive(pProxy.PromotionISOpenDic[10001]);
            rightGrid.Reposition();
        }
        else
        {
            activeTableBtn.SetActive(false);
            rightGrid.Reposition();
        }
    }

    /// <summary>
    /// Players meeting both the VIP level in special config entry 3 and the player level in entry 1
    /// always see the special shop. Otherwise it shows only while the mall reports it open and
    /// hides again after GetSpecialShopLessTime seconds.
    /// </summary>
    private void handleShopSpecialBtn()
    {
        MallProxy mallProxy = (MallProxy)Facade.Instance.RetrieveProxy(MallProxy.NAME);
        int lessTime = mallProxy.GetSpecialShopLessTime();
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (pproxy.playerBaseInfo.vipLevel >= ((DBStore)DBStore.instance).getSpeBase(3).Value && pproxy.playerBaseInfo.level >= ((DBStore)DBStore.instance).getSpeBase(1).Value)
        {
            shopSpecialBtn.SetActive(true);
        }
        else if (mallProxy.GetSpecialShopIsOpen())
        {
            shopSpecialBtn.SetActive(true);
            Invoke("handleShopSpecial", lessTime);
        }
        else
        {
            shopSpecialBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Invoke target for hiding the special shop button when its time runs out.
    /// </summary>
    private void handleShopSpecial()
    {
        shopSpecialBtn.SetActive(false);
    }

    /// <summary>
    /// Below the level in function entry 20 the gift button is hidden without a grid reposition;
    /// above it, it shows unless nowOnlineRewardD is 0.
    /// </summary>
    public void handleActiveGiftBtn()
    {
        VIPProxy tProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
        PlayerProxy tplayerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        FunctionOpen mFunOpen = DBStore.instance.getFunctionOpen(20);
        if (tplayerProxy.playerBaseInfo.level >= mFunOpen.OpenLevel)
        {
            if (tProxy.nowOnlineRewardD == 0)
            {
                ActiveGiftBtn.SetActive(false);
                leftGrid.Reposition();
            }
            else
            {
                ActiveGiftBtn.SetActive(true);
                leftGrid.Reposition();
            }

        }
        else
        {
            ActiveGiftBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Invoke target scheduled when the camp battle is open.
    /// </summary>
    void closeCampBattleBtn()
    {
        campBattleBtn.SetActive(false);
        left1Grid.Reposition();
    }


    /// <summary>
    /// While the guild call button is visible the camp battle button stays hidden. Otherwise it
    /// uses the same three-case rule as the barbarian event: open with a scheduled hide, upcoming
    /// with a countdown, or hidden.
    /// </summary>
    public void handleCampBattleBtn(uint time)
    {
        if(guildCallBtn.activeSelf == false)
        {
            PlayerCampNewBattleProxy pcnbProxy = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
            bool open = pcnbProxy.GetNewBattleIsOpen().isopen;
            int lesstime = pcnbProxy.GetNewBattleIsOpen().lesstime;
            int earlyopentime = pcnbProxy.GetNewBattleIsOpen().earlyopentime;
            if (open)
            {
                campBattleBtn.SetActive(true);
                left1Grid.Reposition();
                Invoke("closeCampBattleBtn", lesstime);
            }
            else if (earlyopentime > 0)
            {
                campBattleBtn.SetActive(true);
                left1Grid.Reposition();
                countDown_CampBattle = earlyopentime;
                if (!IsInvoking("repeatCampBattleCall"))
                {
                    InvokeRepeating("repeatCampBattleCall", 0, 1);
                }
            }
            else
            {
                campBattleBtn.SetActive(false);
                left1Grid.Reposition();
            }
        }
        else
        {
            campBattleBtn.SetActive(false);
            left1Grid.Reposition();
        }
    }

    /// <summary>
    /// Once-a-second label update for the camp battle countdown. At 0 it stops, shows the start
    /// text and re-runs handleCampBattleBtn, which then sees the battle open.
    /// </summary>
    private void repeatCampBattleCall()
    {
        UILabel countDownLabel = campBattleBtn.transform.Find("Sliver").GetComponent<UILabel>();
        if (countDown_CampBattle > 0)
        {
            countDownLabel.text = @"[b][ff2500]" + PublicFunction.TransTimeSecondIntToString((int)countDown_CampBattle);
        }
        else
        {
            CancelInvoke("repeatCampBattleCall");
            countDownLabel.text = @"[b][c5f52f]" + Game.GetLanguageByKey("GuildBattleTitle00069");
            handleCampBattleBtn(0);
        }
    }

    /// <summary>
    /// The guild call button is considered only for players in a guild and only on days whose flag
    /// is 1 in guild entry 53. dayFlags is indexed by DayOfWeek, where Sunday is 0, so the value
    /// needs at least seven entries; "0,1,1,1,1,1,0" enables Monday to Friday.
    /// </summary>
    public void handleGuildCallBtn(uint time = 0)
    {
        if (mGuildID != 0)
        {
            GuildBase callTime = DBStore.instance.getGuildBase(53);
            string[] dayFlags = callTime.Value.Split(',');
            DateTime dt = Game.GetTimeManager().serverDataTime();
            int week = 0;
            int.TryParse(dayFlags[(int)dt.DayOfWeek], out week);
            if (week == 1)
            {
                // Inside an enabled day, the button shows and the once-a-second updater starts
                // only while serverRemainTime is below mEndTime.
                if (Game.GetTimeManager().serverRemainTime() < mEndTime)
                {
                    isGuildCountDown = true;
                    guildCallBtn.SetActive(true);
                    left1Grid.Reposition();
                    InvokeRepeating("repeatGuildCall", 0, 1);
                }
                else
                {
                    isGuildCountDown = false;
                    guildCallBtn.SetActive(false);
                    left1Grid.Reposition();
                }
            }
            else
            {
                isGuildCountDown = false;
                guildCallBtn.SetActive(false);
                left1Grid.Reposition();
            }
        }
        else
        {
            isGuildCountDown = false;
            guildCallBtn.SetActive(false);
            left1Grid.Reposition();
        }
    }

    /// <summary>
    /// Four phases of serverRemainTime against the guild thresholds: below mForCastTime the button
    /// hides; from mForCastTime up to mOpenTime it counts down mOpenTime minus the current value;
    /// from mOpenTime up to mEndTime it shows the start text; at mEndTime or later it hides and
    /// stops. Hiding hands the slot back to handleCampBattleBtn.
    /// </summary>
    private void repeatGuildCall()
    {
        if (isGuildCountDown)
        {
            if(Game.GetTimeManager().serverRemainTime()<mForCastTime)
            {
                guildCallBtn.SetActive(false);
                left1Grid.Reposition();
                handleCampBattleBtn(0);
            }else if (Game.GetTimeManager().serverRemainTime() >= mForCastTime && Game.GetTimeManager().serverRemainTime() < mOpenTime)
            {
                // Example: with mOpenTime 3600 and a current value of 3000, the label shows 600
                // seconds.
                guildCountDown = mOpenTime - Game.GetTimeManager().serverRemainTime();
                guildCallBtn.SetActive(true);
                left1Grid.Reposition();
                UILabel countDownLabel = guildCallBtn.GetComponentInChildren<UILabel>();
                if (countDownLabel != null)
                {
                    countDownLabel.text = @"[b][ff2500]" + PublicFunction.TransTimeSecondIntToString((int)guildCountDown);
                }
            }
            else if (Game.GetTimeManager().serverRemainTime() >= mOpenTime && Game.GetTimeManager().serverRemainTime() < mEndTime)
            {
                guildCallBtn.SetActive(true);
                left1Grid.Reposition();
                UILabel countDownLabel = guildCallBtn.GetComponentInChildren<UILabel>();
                if (countDownLabel != null)
                {
                    countDownLabel.text = @"[b][c5f52f]" + Game.GetLanguageByKey("GuildBattleTitle00069");
                }
            }
            else
            {
                guildCallBtn.SetActive(false);
                left1Grid.Reposition();
                handleCampBattleBtn(0);
                isGuildCountDown = false;
                CancelInvoke("repeatGuildCall");
            }
        }
    }
#region 招募发送
    /// <summary>
    /// Seeds the free recruit countdown only when none is running, so repeated calls from
    /// HandelRecruitBtn do not restart it, and starts the half-second tick once.
    /// </summary>
    public void CheckHeroRecruitFree(float time)
    {
        if (recruitCountDown == 0)
        {
            recruitCountDown = time;
        }
        if (!IsInvoking("CheckrecruitFree"))
        {
            InvokeRepeating("CheckrecruitFree", 0f, 0.5f);
        }
    }

    /// <summary>
    /// Each half-second tick removes 0.5; at 0 or below the recruit dot is forced on and the tick
    /// stops.
    /// </summary>
    void CheckrecruitFree()
    {
        recruitCountDown -= 0.5f;
        if (recruitCountDown <= 0)
        {
            NoticeSpriteUpdate(UpdateSytemType.UP_RECRUIT, 1);
            CancelInvoke("CheckrecruitFree");
            recruitCountDown = 0;
        }
    }
    #endregion
    /// <summary>
    /// Sets a button's dot from a count. A nonzero count lights it, and for mail also shows the
    /// button. A zero count clears it, except that recruit keeps the dot while vouchers or enough
    /// friend items are held and the recruit window has not been opened, and mail keeps dot and
    /// button while the MODULE_TIPS_MALL server flag is set.
    /// </summary>
    public void NoticeSpriteUpdate(UpdateSytemType type, int count)
    {
        GameObject nSys;
        upSysDic.TryGetValue(type, out nSys);
        if (nSys != null)
        {
            GameObject nSprite = PublicFunction.FindChildByNameInTager(nSys, "Sprite");
            if (count != 0)
            {
                if (nSprite != null)
                {
                    nSprite.SetActive(true);
                    if (type == UpdateSytemType.UP_MAIL)
                    {
                        nSys.SetActive(true);
                        leftGrid.Reposition();
                    }
                }
            }
            else if (count == 0)
            {
                if (nSprite != null)
                {
                    if (type == UpdateSytemType.UP_RECRUIT)
                    {
                        VouchersID_RecruitOneCount = GetVouchersIDRecruitOneNum();
                        VouchersID_RecruitTenCount = GetVouchersIDRecruitTenNum();
                        VouchersID_FriendValue = GetVouchersIDFriendNum();

                        // Each of the three checks yields 0 when nothing is held, so the dot
                        // clears only when all three are 0.
                        if (VouchersID_RecruitOneCount == 0 && VouchersID_RecruitTenCount == 0 && VouchersID_FriendValue == 0)
                        {
                            nSprite.SetActive(false);
                        }
                        else
                        {
                            // HeroRecruitWnd.IsHaveOpenHeroRecruit suppresses the dot once the
                            // recruit window has been opened; the static IsShowDot flag is raised
                            // together with the dot.
                            if (HeroRecruitWnd.IsHaveOpenHeroRecruit == false)
                            {
                                nSprite.SetActive(true);
                                HeroRecruitWnd.IsShowDot = true;
                            }
                            else
                            {
                                nSprite.SetActive(false);
                            }
                        }
                    }
                    else if (type == UpdateSytemType.UP_MAIL)
                    {
                        PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

                        if (proxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_MALL))
                        {
                            nSprite.SetActive(true);

                            if (type == UpdateSytemType.UP_MAIL)
                            {
                                nSys.SetActive(true);
                                leftGrid.Reposition();
                            }
                        }
                        else
                        {
                            // With no mail tip, the mail button itself is hidden as well as its
                            // dot.
                            nSprite.SetActive(false);
                            nSys.SetActive(false);
                            leftGrid.Reposition();
                        }
                    }
                    else
                    {
                        nSprite.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// <see cref="ServerSytemType"/>
    /// </summary>
    /// <param name="type">传UpdateSytemType</param>
    public void NoticeSpriteModulePrompt(UpdateSytemType type, bool bl)
    {
        // Sets a button's dot from a flag. The new-equipment box also stays lit while any magic
        // vouchers are held or the MODULE_TIPS_TREASURE flag is set, unless the magical box window
        // has been opened. Battle types then update the combined menuBtn2 dot.
        GameObject nSys;
        upSysDic.TryGetValue(type, out nSys);
        if (nSys != null)
        {
            GameObject nSprite = PublicFunction.FindChildByNameInTager(nSys, "Sprite");
            if (nSprite != null)
            {
                if(type == UpdateSytemType.UP_NEWEQUIP_BOX)
                {
                    PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
                    VouchersID_OneCount = GetVouchersIDOneNum();
                    VouchersID_TenCount = GetVouchersIDTenNum();
                    // The dot clears only when both voucher counts are 0, the flag is false and
                    // the server treasure tip is off; any one of them keeps it lit.
                    if (VouchersID_OneCount == 0 && VouchersID_TenCount == 0 && bl == false && pproxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_TREASURE) == false)
                    {
                        nSprite.SetActive(false);
                    }
                    else
                    {
                        if (MagicalBoxWnd.IsHaveOpenMagicalBox == false)
                        {
                            MagicalBoxWnd.IsShowDot = true;
                            nSprite.SetActive(true);
                        }
                        else
                        {
                            nSprite.SetActive(false);
                        }
                    }
                }
                else
                {
                    nSprite.SetActive(bl);
                }
            }
        }
        // A true flag lights the menuBtn2 dot at once. A false flag lights it if any other battle
        // type's prompt is still true or the get-star check passes, and clears it only when none
        // apply.
        if (battleType.Contains(type))
        {
            GameObject nSprite = PublicFunction.FindChildByNameInTager(menuBtn2, "Sprite");
            if (bl)
            {
                nSprite.SetActive(true);
            }
            else
            {
                PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
                for (int i = 0; i < battleType.Count; i++)
                {
                    if (pproxy.ShowMainPrompt.ContainsKey(battleType[i]))
                    {
                        if (pproxy.ShowMainPrompt[battleType[i]])
                        {
                            nSprite.SetActive(true);
                            return;
                        }
                    }
                }
                // HandelGetStarSpot also lights the NPC10 dot when it returns true.
                if (HandelGetStarSpot())
                {
                    nSprite.SetActive(true);
                    return;
                }
                nSprite.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Blocked with a hint until all initial player data has loaded. The experience shop info is
    /// requested first when the player meets the level in exchange entry 1, then the player info
    /// window opens.
    /// </summary>
    public void OnClickRoleInfoBtn(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        ExchangeBase openData = DBStore.instance.getExchangeBase(1);
        int level = 0;
        int.TryParse(openData.Value, out level);
        if (pproxy.playerBaseInfo.level >= level)
        {
            SnowManProxy.SendReqExpShopInfo();
        }
        Game.GetUIManager().OpenWnd(PlayerInfoWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Static, so the flag is shared by every instance and outlives this component; once
    /// SetTweenCol sets it, every later ReFresh re-enables the doorplate tween.
    /// </summary>
    public static bool TweenColbol = false;

    public void SetTweenCol()
    {
        PublicFunction.GetComponentByLocalPath<TweenColor>(gameObject, "MainSceneDoorplate").enabled = true;
        TweenColbol = true;
    }

    /// <summary>
    /// Bound to onPress, so bol is true on press and false on release; returning on false makes the
    /// menu toggle once per press instead of twice.
    /// </summary>
    public void OnClickMenuBtn2(GameObject obj, bool bol)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        if (bol == false)
        {
            return;
        }
        if (isShowMenu2)
        {
            // While the guide hand tip is active, a press does not close the open menu.
            if (uiGuideHandTips.gameObject.activeSelf)
            {
                return;
            }
            isShowMenu2 = false;
            menuSpr2.gameObject.SetActive(false);
        }
        else
        {
            isShowMenu2 = true;
            // Tweens are reset before the menu is activated and played afterwards, so each opening
            // replays the scale and colour animation from the start. Every child is expected to
            // carry both a TweenScale and a TweenColor.
            for (int i = 0; i < menuSpr2.transform.childCount; i++)
            {
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenColor>().ResetToBeginning();
            }
            menuSpr2.gameObject.SetActive(true);
            for (int i = 0; i < menuSpr2.transform.childCount; i++)
            {
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenScale>().PlayForward();
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenColor>().PlayForward();
            }
        }
    }

    /// <summary>
    /// Guide-only variant: it opens menu 2 if closed and does nothing if already open, with no
    /// data-loaded check.
    /// </summary>
    public void GuideClickMenuBtn2(GameObject obj)
    {
        if (isShowMenu2 == false)
        {
            isShowMenu2 = true;
            for (int i = 0; i < menuSpr2.transform.childCount; i++)
            {
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenColor>().ResetToBeginning();
            }
            menuSpr2.gameObject.SetActive(true);
            for (int i = 0; i < menuSpr2.transform.childCount; i++)
            {
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenScale>().PlayForward();
                menuSpr2.transform.GetChild(i).gameObject.GetComponent<TweenColor>().PlayForward();
            }
        }
    }

    /// <summary>
    /// The barbecue button walks the agent to the NPC whose key equals the button's object name.
    /// </summary>
    public void OnClickbarbecueBtn(GameObject obj)
    {
        SetAgentLocomotion(obj.name);
    }
    
    /// <summary>
    /// Same press-toggle pattern as OnClickMenuBtn2, for the interior menu, without the guide
    /// check.
    /// </summary>
    public void OnClickInteriorBtn(GameObject obj, bool bol)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        if (bol == false)
        {
            return;
        }
        if (isShowInterior)
        {
            isShowInterior = false;
            menuSpr3.gameObject.SetActive(false);
        }
        else
        {
            isShowInterior = true;
            for (int i = 0; i < menuSpr3.transform.childCount; i++)
            {
                menuSpr3.transform.GetChild(i).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                menuSpr3.transform.GetChild(i).gameObject.GetComponent<TweenColor>().ResetToBeginning();
            }
            menuSpr3.gameObject.SetActive(true);
            for (int i = 0; i < menuSpr3.transform.childCount; i++)
            {
                menuSpr3.transform.GetChild(i).gameObject.GetComponent<TweenScale>().PlayForward();
                menuSpr3.transform.GetChild(i).gameObject.GetComponent<TweenColor>().PlayForward();
            }
        }
    }

    /// <summary>
    /// Same press-toggle pattern for menu 1; ClickName calls it with true to close the menu before
    /// walking the agent.
    /// </summary>
    public void OnClickMenuBtn(GameObject obj, bool bol)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        if (bol == false)
        {
            return;
        }
        if (isShowMenu)
        {
            isShowMenu = false;
            menuSpr.gameObject.SetActive(false);
        }
        else
        {
            isShowMenu = true;
            for (int i = 0; i < menuSpr.transform.childCount; i++)
            {
                menuSpr.transform.GetChild(i).gameObject.GetComponent<TweenScale>().ResetToBeginning();
                menuSpr.transform.GetChild(i).gameObject.GetComponent<TweenColor>().ResetToBeginning();
            }
            menuSpr.gameObject.SetActive(true);
            for (int i = 0; i < menuSpr.transform.childCount; i++)
            {
                menuSpr.transform.GetChild(i).gameObject.GetComponent<TweenScale>().PlayForward();
                menuSpr.transform.GetChild(i).gameObject.GetComponent<TweenColor>().PlayForward();
            }
        }
    }

    /// <summary>
    /// 开启tween
    /// </summary>
    /// <param name="obj">target</param>
    /// <param name="from">from</param>
    /// <param name="to">to</param>
    /// <param name="time">time</param>
    private void TweenPosition(GameObject obj, Vector3 from, Vector3 to, float time)
    {
        // Any existing TweenPosition is destroyed and replaced, so the new tween always starts
        // from default settings.
        TweenPosition tp;
        if (obj.GetComponent<TweenPosition>() == null)
        {
            tp = obj.AddComponent<TweenPosition>();
        }
        else
        {
            Destroy(obj.GetComponent<TweenPosition>());
            tp = obj.AddComponent<TweenPosition>();
        }
        // Both ends have slope 1 between (0,0) and (1,1), which makes the curve a straight line,
        // so the motion runs at constant speed.
        Keyframe[] k = new Keyframe[2];
        k[0] = new Keyframe(0f, 0f);
        k[0].inTangent = 0f;
        k[0].outTangent = 1f;
        k[1] = new Keyframe(1f, 1f);
        k[1].inTangent = 1f;
        k[1].outTangent = 0f;
        tp.animationCurve = new AnimationCurve(k);
        tp.from = from;
        tp.to = to;
        tp.duration = time;
        tp.ignoreTimeScale = false;
    }

    /// <summary>
    /// Wires the buttons. The three menus and their pop-out panels use onPress so the handlers can
    /// ignore releases; the panels share the handler so a press on them closes them too. Named
    /// buttons route to ClickName.
    /// </summary>
    private void NewAddListener()
    {
        UIEventListener.Get(barbecueBtn).onClick = OnClickbarbecueBtn;
        //内政
        UIEventListener.Get(interiorBtn).onPress = OnClickInteriorBtn;
        UIEventListener.Get(menuSpr3.gameObject).onPress = OnClickInteriorBtn;

        UIEventListener.Get(menuBtn).onPress = OnClickMenuBtn;
        UIEventListener.Get(menuSpr.gameObject).onPress = OnClickMenuBtn;
        UIEventListener.Get(menuBtn2).onPress = OnClickMenuBtn2;
        UIEventListener.Get(menuSpr2.gameObject).onPress = OnClickMenuBtn2;
        UIEventListener.Get(mailBtn.gameObject).onClick = ClickName;
        UIEventListener.Get(recruitBtn.gameObject).onClick = ClickName;
        UIEventListener.Get(shopBtn.gameObject).onClick = ClickName;
        UIEventListener.Get(magicBtn.gameObject).onClick = ClickName;

        // The currency handler is attached to the parent of addSilverBtn, so a click anywhere on
        // that group toggles the currency panel.
        UIEventListener.Get(addSilverBtn.transform.parent.gameObject).onClick = OnClickShowCurrency;
        UIEventListener.Get(CurrencyPanel.transform.Find("Bg/bg").gameObject).onClick = OnCloseCurrencyPanel;
        UIEventListener.Get(CloseMagicalBoxAndTalBtn).onClick = OnCloseMagicalBoxAndTal;
        UIEventListener.Get(magicBtn_Magic).onClick = OnOpenMagicBox;
        UIEventListener.Get(magicBtn_TalentChooseCard).onClick = OnOpenTalentChooseCard;
        UIEventListener.Get(magicBtn_TreasureDrawCard).onClick = OnOpenreasureDrawCard;
        
        for (int i = 0; i < menuSpr.transform.childCount; i++)
        {
            if(menuSpr.transform.GetChild(i) != null)
            {
                UIEventListener.Get(menuSpr.transform.GetChild(i).gameObject).onClick = ClickName;
            }
        }
        // Only menuSpr2 children whose names exist as NPC keys get ClickName; every menuSpr child
        // gets it regardless.
        for (int i = 0; i < menuSpr2.transform.childCount; i++)
        {
            if (menuSpr2.transform.GetChild(i) != null && GetisInNPCDic(menuSpr2.transform.GetChild(i).name))
            {
                UIEventListener.Get(menuSpr2.transform.GetChild(i).gameObject).onClick = ClickName;
            }
        }
    }

    /// <summary>
    /// Linear search of the NPC table for a matching NpcKey.
    /// </summary>
    private bool GetisInNPCDic(string npcKey)
    {
        foreach (NPC mpc in ((DBStore)DBStore.instance).NPCDic().Values)
        {
            if (mpc.NpcKey.Equals(npcKey)) 
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Opens the treasure draw window and closes the pop-up when the player reaches the first value
    /// of treasure entry 7; otherwise sends a hint that includes that level.
    /// </summary>
    public void OnOpenreasureDrawCard (GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        TreasureBase tuvelLevel = DBStore.instance.getTreasureBase(7);
        if (pproxy.level >= tuvelLevel.Value[0])
        {
            Game.GetUIManager().OpenWnd(TreasureDrawCardWnd.NAME, false, false, null, EUILayer.MaxLayer);
            magicalBoxAndTalentChooseCard.SetActive(false);
        }
        else
        {
            ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, string.Format("{0} {1} {2}", Game.GetLanguageByKey("Treasure0009"), tuvelLevel.Value[0], Game.GetLanguageByKey("IngameUI0034")));
        }
    }

    /// <summary>
    /// At the level in talent entry 1, the scene switch is queued for the end of the loading
    /// fade-in: it enters the talent card scene, closes the other windows and the main scene
    /// window. Below it, a hint with the required level is sent.
    /// </summary>
    public void OnOpenTalentChooseCard(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        TalentBase azbase = DBStore.instance.getTalentBase(1);
        if(pproxy.level >= azbase.Value1)
        {
            ((INotifier)Facade.Instance).SendNotification(Notifacation.UI_SCENE_LOADING_PANEL_FADE_IN_END, new TopLoadingWnd.SceneLoadingFadeInEnd(() =>
            {
                TalentChooseCardScene nScene = Game.GetScenesManager().GetTalentChooseCardScene();
                nScene.EnterScene(TalentChooseCardScene.NAME);
                Game.GetUIManager().CloseAllWndExceptTop();
                magicalBoxAndTalentChooseCard.SetActive(false);
                Game.GetUIManager().CloseWnd(MainSceneWnd.NAME, false);
            }));
        }
        else
        {
            ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, string.Format("{0} {1} {2}", Game.GetLanguageByKey("HarberdShow001"), azbase.Value1, Game.GetLanguageByKey("IngameUI0034")));
        }
    }

    /// <summary>
    /// Blocked with a level hint when any FunctionOpen entry keyed "NPC6" needs a higher level.
    /// Otherwise the magical box scene is entered after the fade-in, while the treasure tip is
    /// cleared at once rather than in the callback.
    /// </summary>
    public void OnOpenMagicBox(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        Dictionary<int,FunctionOpen> openData = DBStore.instance.FunctionOpenDic();
        foreach (FunctionOpen fopen in openData.Values)
        {
            string nnpc6 = fopen.NpcKey;
            string ocnpc6 = AgentLocomotion.EnumNPCChoose.NPC6.ToString();
            if (nnpc6.Equals(ocnpc6))
            {
                if (pproxy.level < fopen.OpenLevel)
                {
                    ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, string.Format("{0} {1} {2}", Game.GetLanguageByKey(fopen.Name), fopen.OpenLevel, Game.GetLanguageByKey("IngameUI0034")));
                    return;
                }
            }
        }

        ((INotifier)Facade.Instance).SendNotification(Notifacation.UI_SCENE_LOADING_PANEL_FADE_IN_END, new TopLoadingWnd.SceneLoadingFadeInEnd(() =>
        {
           MagicalBoxScene mScene = Game.GetScenesManager().GetMagicalBoxScene();
           mScene.EnterScene(MagicalBoxScene.NAME);
           Game.GetUIManager().CloseAllWndExceptTop();
           magicalBoxAndTalentChooseCard.SetActive(false);
        }));
        pproxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_TREASURE);
    }

    /// <summary>
    /// Closes the magic box pop-up with the UI click sound.
    /// </summary>
    public void OnCloseMagicalBoxAndTal(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        magicalBoxAndTalentChooseCard.SetActive(false);
    }

    /// <summary>
    /// Toggles the currency panel and rebuilds its list each time it opens.
    /// </summary>
    public void OnClickShowCurrency(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (CurrencyPanel.activeSelf == true)
        {
            CurrencyPanel.SetActive(false);
        }
        else
        {
            CurrencyPanel.SetActive(true);
            ShowCurrencyList();
        }
    }

    /// <summary>
    /// Shop entries for the currency list, rebuilt from the config table each time the panel opens;
    /// InitItem reads it by index.
    /// </summary>
    private List<Shopturn> shopData = new List<Shopturn>();
    private void ShowCurrencyList()
    {
        shopData = new List<Shopturn>(((DBStore)DBStore.instance).ShopturnDic().Values);
        shopData.Sort(SortCurrencyByShop);
        PublicFunction.SetPUIWrapContent(wrap, false, shopData.Count, 7, null, InitItem, 0f);
    }

    /// <summary>
    /// Orders by OpenLv, then by ShopID. Example: levels 10 and 20 return -10, putting the first
    /// entry ahead; at equal levels, IDs 3 and 1 return 2, putting ID 1 first.
    /// </summary>
    int SortCurrencyByShop(Shopturn a, Shopturn b)
    {
        if(a.OpenLv == b.OpenLv)
        {
            return a.ShopID - b.ShopID;
        }
        return a.OpenLv - b.OpenLv;
    }

    /// <summary>
    /// Fills one currency row by ShopID with an icon and the matching PlayerBaseInfo amount. IDs
    /// outside 1 to 7 leave the row's sprite and label untouched.
    /// </summary>
    void InitItem(GameObject item, int index)
    {
        UISprite Sprite = item.transform.Find("IconSprite").gameObject.GetComponent<UISprite>();

        UILabel Num = item.transform.Find("Count").gameObject.GetComponent<UILabel>();

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        switch (shopData[index].ShopID)
        {
            case 1:
                Sprite.spriteName = "Icon_2";
                Num.text = playerProxy.playerBaseInfo.silver.ToString();
                break;
            case 2:
                Sprite.spriteName = "Icon_8";
                Num.text = playerProxy.playerBaseInfo.jade.ToString();
                break;
            case 3:
                Sprite.spriteName = "Icon_6";
                Num.text = playerProxy.playerBaseInfo.honour.ToString();
                break;
            case 4:
                Sprite.spriteName = "Icon_12";
                Num.text = playerProxy.playerBaseInfo.gong.ToString();
                break;
            case 5:
                Sprite.spriteName = "Icon_5";
                Num.text = playerProxy.playerBaseInfo.exploit.ToString();
                break;
            case 6:
                Sprite.spriteName = "Icon_11";
                Num.text = playerProxy.playerBaseInfo.nationContribute.ToString();
                break;
            case 7:
                Sprite.spriteName = "Icon_19";
                Num.text = playerProxy.playerBaseInfo.dwHeroCoin.ToString();
                break;
        }
    }

    public void OnCloseCurrencyPanel(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        CurrencyPanel.SetActive(false);
    }

    float MathAbs(float abs)
    {
       return Math.Abs(abs);
    }

    /// <summary>
    /// Distance in the x-z plane only; taking max minus min gives the absolute difference. Example:
    /// (0,5,0) and (3,0,4) give 5, since y is ignored.
    /// </summary>
    private double GetDistance(Vector3 p1, Vector3 p2)
    {
       return Math.Sqrt((Math.Pow((Math.Max(p1.x, p2.x) - Math.Min(p1.x, p2.x)), 2)) + (Math.Pow((Math.Max(p1.z, p2.z) - Math.Min(p1.z, p2.z)), 2)));
    }

    /// <summary>
    /// For names that are NPC keys in MainSceneNPCWay, a FunctionOpen level check may stop the
    /// click with a hint. Otherwise open menus are closed and the agent is sent via
    /// SetAgentLocomotion, which ends the method when it returns true. The switch below then
    /// handles button names that open windows directly.
    /// </summary>
    public void ClickName(GameObject clickBtn)
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = pproxy.playerBaseInfo.level;
        if (clickBtn == null)
        {
            return;
        }
        foreach (string key in CameraWay.MainSceneNPCWay.Keys)
        {
            if (clickBtn.name.Equals(key))
            {
                Dictionary<int, FunctionOpen> openData = DBStore.instance.FunctionOpenDic();
                foreach (FunctionOpen fopen in openData.Values)
                {
                    // Every FunctionOpen entry with this key is checked, and the first one above
                    // the player's level blocks the click.
                    if (fopen.NpcKey.Equals(key))
                    {
                        if (level < fopen.OpenLevel)
                        {
                            ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, Game.GetLanguageByKey(fopen.Name) + fopen.OpenLevel + Game.GetLanguageByKey("IngameUI0034"));
                            return;
                        }
                        else
                        {
                            if (isShowMenu == true)
                            {
                                OnClickMenuBtn(null, true);
                            }
                            if (isShowMenu2 == true)
                            {
                                isClickMenue2 = false;
                                OnClickMenuBtn2(null, true);
                            }
                        }
                    }
                }
                // A true result means the agent is already at the NPC, or there is no camera way;
                // a false result means walking started, and the code falls through to the name
                // switch.
                if (SetAgentLocomotion(key))
                {
                    return;
                }
            }
        }
        switch (clickBtn.name)
        {
            // Mail clears the proxy's received flag and re-requests mail IDs before opening the
            // window, then clears the server mail tip.
            case "procedure_need_postMan":
                Game.GetAudioManager().PlayUIAudio(1001);
                MailProxy mailProxy = (MailProxy)Facade.Instance.RetrieveProxy(MailProxy.NAME);
                if(mailProxy != null)
                {
                    mailProxy.isRecvData = false;
                    mailProxy.SendReqMailIDs();
                }
                Game.GetUIManager().OpenWnd(PlayerMailWnd.NAME, true, true, null, EUILayer.MaxLayer);
                pproxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_MAIL);
                break;
            case "procedure_need_battle":
                if (isShowMenu2 == true)
                {
                    isClickMenue2 = false;
                    OnClickMenuBtn2(null, true);
                }
                Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
                ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
                break;
            // The tower entry resets the shown floor to 0 before MainSceneWnd opens the get-star
            // window, then clears the get-star server tip.
            case "procedure_need_Tower":
                if (isShowMenu2 == true)
                {
                    isClickMenue2 = false;
                    OnClickMenuBtn2(null, true);
                }
                GetStarProxy starProxy = (GetStarProxy)Facade.Instance.RetrieveProxy(GetStarProxy.NAME);
                starProxy.mGetStarNowFloorShow = 0;
                MainSceneWnd pMainWnd = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
                pMainWnd.OpenGetStar(null);
                pproxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_GETSTAR);
                break;
            // The friend entry opens the window only when FriendProxy reports it open; otherwise a
            // hint cites the level from role entry 206.
            case "好友":
                Game.GetAudioManager().PlayUIAudio(1001);
                FriendProxy fproxy = (FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
                if(fproxy.IsOpen() == true)
                {
                    if (isShowMenu == true)
                    {
                        OnClickMenuBtn(null, true);
                    }
                    FriendProxy.SendReqFriendData();
                    Game.GetUIManager().OpenWnd(FriendWnd.NAME, true, true, null, EUILayer.MaxLayer);
                }
                else
                {
                    RoleBase roleLv = DBStore.instance.getRoleBase(206);
                    ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), roleLv.Value, Game.GetLanguageByKey("IngameUI0003")));
                }
                break;
            // Relics open after a data request when the level rule passes; the hint below cites
            // the level from camp entry 150.
            case "RelicsBtn":
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                    RelicsProxy.SendReqRelicsInfo();
                    Game.GetUIManager().OpenWnd(RelicsWnd.NAME, true, false, null, EUILayer.MaxLayer);
                }
                else
                {
                    ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
                        int.Parse(DBStore.instance.getCampBase(150).Value), Game.GetLanguageByKey("RelicsUI016")));
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sends the scene agent toward the NPC keyed npcKey. It returns true when there is no camera
    /// way, or when the agent is within 3 units and the NPC window opens at once. Otherwise it sets
    /// a jittered target, shows the path label and returns false. npcKey must be a key of
    /// MainSceneNPCWay.
    /// </summary>
    public bool SetAgentLocomotion(string npcKey)
    {
        CameraWay tCameraWay = CameraWay.pCameraWay;
        if (tCameraWay == null)
        {
            return true;
        }
        AgentLocomotion nal = tCameraWay.NPC.GetComponent<AgentLocomotion>();
        // The agent's parent is activated first, so a hidden agent is shown before it is moved.
        nal.transform.parent.gameObject.SetActive(true);
        if (GetDistance(nal.transform.localPosition, CameraWay.MainSceneNPCWay[npcKey]) <= 3)
        {
            nal.GetComponent<NavMeshAgent>().isStopped = true;
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("点击" + npcKey + ",开始寻路");
            }
            // NowChooseNPC is set by matching the enum member's name against npcKey; a key with no
            // matching member leaves it unchanged.
            foreach (AgentLocomotion.EnumNPCChoose eNC in Enum.GetValues(typeof(AgentLocomotion.EnumNPCChoose)))
            {
                if (eNC.ToString() == npcKey)
                {
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("设置目标NPC：" + eNC);
                    }
                    nal.NowChooseNPC = eNC;
                }
            }
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelFindway").gameObject.SetActive(false);
            nal.OpenNPCWnd();
            
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("已经在当前点");
            }
            return true;
        }
        // Following is turned off and the stopping distance set to 0 before the new target, so the
        // agent halts and then walks right up to the target.
        nal.StartFollow = false;

        nal.agent.stoppingDistance = 0;
        nal.GetComponent<NavMeshAgent>().Stop();

        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("点击" + npcKey + ",开始寻路");
        }
        foreach (AgentLocomotion.EnumNPCChoose eNC in Enum.GetValues(typeof(AgentLocomotion.EnumNPCChoose)))
        {
            if (eNC.ToString() == npcKey)
            {
                if (PublicFunction.ShowLogSign)
                {
                    Debug.Log("设置目标NPC：" + eNC);
                }
                nal.NowChooseNPC = eNC;
            }
        }
        // Each axis of the target is offset by a random amount between -0.5 and 0.5, so repeated
        // clicks do not send the agent to exactly the same point.
        nal.Settarget(CameraWay.MainSceneNPCWay[npcKey] + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)));
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelFindway").gameObject.SetActive(true);
        return false;
    }

    /// <summary>
    /// The appoint dot is on exactly when HeroOfficeProxy.IsShowAppoint is true.
    /// </summary>
    void HandleAppointSpot()
    {
        int pro = 0;
        HeroOfficeProxy heroOffpro = (HeroOfficeProxy)Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME);
        if (heroOffpro.IsShowAppoint())
        {
            pro = 1;
        }
        this.NoticeSpriteUpdate(UpdateSytemType.UI_APPOINT, pro);
    }

    /// <summary>
    /// Updates the menu 1 dots. The menu button lights for any guild prompt, unread friend notice,
    /// grain or resource opening, or pending friend application. The friend and NPC7 entries follow
    /// their subsets, each also lit by its server tip flag. The guild entry dot goes through
    /// NoticeSpriteModulePrompt.
    /// </summary>
    public void HandelFriendSpot()
    {
        FriendProxy fproxy = (FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        GameObject menuBtnSprite = PublicFunction.FindChildByNameInTager(menuBtn, "Sprite");
        GameObject menuSprHYSprite = PublicFunction.FindChildByNameInTager(PublicFunction.FindChildByNameInTager(menuSpr.gameObject, "好友"), "Sprite");
        GameObject menuSprGZSprite = PublicFunction.FindChildByNameInTager(PublicFunction.FindChildByNameInTager(menuSpr.gameObject, "NPC7"), "Sprite");
        GameObject menuSprGDSprite = PublicFunction.FindChildByNameInTager(PublicFunction.FindChildByNameInTager(menuSpr.gameObject, "NPC8"), "Sprite");

        GuildProxy gProxy = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
        CampGrainProxy cgProxy = (CampGrainProxy)Facade.Instance.RetrieveProxy(CampGrainProxy.NAME);
        if (menuBtnSprite != null)
        {
            if (gProxy.GuildPrompt() || fproxy.notReadNtyCount != 0 || cgProxy.IsOpenGrain()
                || cgProxy.IsOpenRes() || fproxy.ApplyDic.Count > 0)
            {
                menuBtnSprite.SetActive(true);
            }
            else
            {
                menuBtnSprite.SetActive(false);
            }
        }
        NoticeSpriteModulePrompt(UpdateSytemType.UP_GUILD, gProxy.GuildPrompt());
        if (menuSprHYSprite != null)
        {
            menuSprHYSprite.SetActive(fproxy.notReadNtyCount != 0 || fproxy.ApplyDic.Count > 0 || pproxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_FRIEND));
        }
        if (menuSprGZSprite != null)
        {
            menuSprGZSprite.SetActive(cgProxy.IsOpenGrain() || cgProxy.IsOpenRes() || pproxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_GRAIN));
        }
    }

    /// <summary>
    /// Returns true when a get-star gift or sweep is available or the server tip is set, and lights
    /// the NPC10 dot in that case. A false result leaves the dot as it was.
    /// </summary>
    public bool HandelGetStarSpot()
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        GetStarProxy starproxy = (GetStarProxy)Facade.Instance.RetrieveProxy(GetStarProxy.NAME);
        if (starproxy.CanGetGiftGetStar() || starproxy.CanSweepGetStar() || pproxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_GETSTAR))
        {
            GameObject getStarmenuSprNomenuBtnSprite = PublicFunction.FindChildByNameInTager(PublicFunction.FindChildByNameInTager(menuSpr2.gameObject, "NPC10"), "Sprite");
            getStarmenuSprNomenuBtnSprite.SetActive(true);
            return true;
        }
        else
        {
            return false;
        }
    }

    #region 内城
    /// <summary>
    /// 执行一次的刷新选项
    /// </summary>
    private void RunOnceStartHandle()
    {
        // checkBun first runs 300 seconds after Start and then every 300 seconds until it cancels
        // itself.
        InvokeRepeating("checkBun", 300, 300);
    }
    /// <summary>
    /// 加载时执行的
    /// </summary>
    private void StartHandle()
    {
        // Does nothing until an object named "MainScene" exists; UpdateHandle keeps calling this
        // every frame until majorDoorplate is found.
        GameObject hall = GameObject.Find("MainScene");
        if (hall != null)
        {
            majorDoorplate = hall.GetComponent<MajorDoorplate>();
            for (int i = 0; i < doorplateUIs.Length; i++)
            {
                doorplateUIs[i].gameObject.SetActive(true);
                if (doorplateUIs[i].gameObject.name == "procedure_need_SpecialShop")
                {
                    if (doorplateUIs[i].gameObject.GetComponent<UISpecialShop>() != null)
                    {
                        doorplateUIs[i].gameObject.GetComponent<UISpecialShop>().Initdata();
                    }
                }
            }
            SetMajorDoorplateUIStatus();
            SetSnowManState();
            SetBunState();
        }
    }

    /// <summary>
    /// For each FunctionOpen entry, finds the first doorplate whose name equals its NpcKey; at or
    /// above the open level the label is tinted open and the doorplate shown, below it tinted
    /// closed and hidden. The arena doorplate also opens the arena NPCs. Doorplates matching no
    /// entry keep the state StartHandle gave them.
    /// </summary>
    public void SetMajorDoorplateUIStatus()
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        int level = pproxy.level;
        Dictionary<int, FunctionOpen> openData = DBStore.instance.FunctionOpenDic();
        foreach (FunctionOpen fopen in openData.Values)
        {
            for (int i = 0; i < doorplateUIs.Length; i++)
            {
                // The special shop doorplate re-runs Initdata on every pass of the inner loop that
                // reaches it.
                if (doorplateUIs[i].gameObject.name == "procedure_need_SpecialShop")
                {
                    if (doorplateUIs[i].gameObject.GetComponent<UISpecialShop>() != null)
                    {
                        doorplateUIs[i].gameObject.GetComponent<UISpecialShop>().Initdata();
                    }
                }
                if (fopen.NpcKey.Equals(doorplateUIs[i].name))
                {
                    UILabel doorplate_label = doorplateUIs[i].Find("Label").GetComponent<UILabel>();
                    if (doorplate_label != null)
                    {
                        if (level >= fopen.OpenLevel)
                        {
                            doorplate_label.color = m_openColor;
                            if (majorDoorplate != null)
                            {
                                if (doorplateUIs[i].name.Equals("procedure_need_arena"))
                                {
                                    majorDoorplate.OpenArenaNPCMen();
                                }
                            }
                            doorplateUIs[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            doorplate_label.color = m_closeColor;
                            doorplateUIs[i].gameObject.SetActive(false);
                        }
                    }

                    break;
                }
            }
        }
    }

    public void SetSnowManState()
    {
        MajorPostManHandle mmHandle = MajorPostManHandle.GetMajorPostManHandle();
        if (mmHandle != null)
        {
            mmHandle.SnowManState(SnowManProxy.haveAns);
        }
    }

    /// <summary>
    /// Shows the bun effects and barbecue button only during the morning or afternoon window from
    /// role entries 139 and 140, and only while that half's bun state is 0. Each value needs two
    /// comma-separated times with a colon, and only the hours are used: "10:30,13:00" gives begin
    /// 10 and end 13, covering hours 10 to 12.
    /// </summary>
    public void SetBunState()
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (pproxy.bunState != null)
        {
            int nowHour = Game.GetTimeManager().serverDataTime().Hour;
            string amTime = DBStore.instance.getRoleBase(139).Value;
            string pmTime = DBStore.instance.getRoleBase(140).Value;
            string[] amTimes = amTime.Split(new char[] { ',' });
            string[] pmTimes = pmTime.Split(new char[] { ',' });
            string[] ambsTime = amTimes[0].Split(new char[] { ':' });
            string[] amesTime = amTimes[1].Split(new char[] { ':' });
            string[] pmbsTime = pmTimes[0].Split(new char[] { ':' });
            string[] pmesTime = pmTimes[1].Split(new char[] { ':' });
            int ambeginTime = int.Parse(ambsTime[0]);
            int amendTime = int.Parse(amesTime[0]);
            int pmbeginTime = int.Parse(pmbsTime[0]);
            int pmendTime = int.Parse(pmesTime[0]);
            // Hours before the morning start, between the two windows and after the afternoon end
            // all hide the bun effects.
            if (nowHour >= 0 && nowHour < ambeginTime)
            {
                SetEatBunActive(false);
                barbecueBtn.SetActive(false);
            }
            else if (nowHour >= ambeginTime && nowHour < amendTime)
            {
                SetEatBunActive(pproxy.bunState.bunStateAM == 0);
                barbecueBtn.SetActive(pproxy.bunState.bunStateAM == 0);
            }
            else if (nowHour >= amendTime && nowHour < pmbeginTime)
            {
                SetEatBunActive(false);
                barbecueBtn.SetActive(false);
            }
            else if (nowHour >= pmbeginTime && nowHour < pmendTime)
            {
                SetEatBunActive(pproxy.bunState.bunStatePM == 0);
                barbecueBtn.SetActive(pproxy.bunState.bunStatePM == 0);
            }
            else
            {
                SetEatBunActive(false);
                barbecueBtn.SetActive(false);
            }
        }
        else
        {
            SetEatBunActive(false);
            barbecueBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Called from LateUpdate: moves the doorplates, the bun speech and the statue label each frame
    /// once majorDoorplate is known; until then it retries StartHandle.
    /// </summary>
    private void UpdateHandle()
    {
        if (majorDoorplate != null)
        {
            majorDoorplate.ShowDoorplateUpdate(doorplateUIs);
            if (m_eatBunSpeakingT.gameObject.activeSelf)
            {
                majorDoorplate.ShowEatBunSpeaking(m_eatBunSpeakingT);
            }
            if (m_StatueT.gameObject.activeSelf)
            {
                majorDoorplate.ShowStatue(m_StatueT);
            }
        }
        else
        {
            StartHandle();
        }
    }

    /// <summary>
    /// Shows the next NPC speech bubble in turn; the index is advanced before use, so starting from
    /// 0 the first call shows NPCSpeakings[1].
    /// </summary>
    private void npcSpeaking()
    {
        if (majorDoorplate != null)
        {
            randomIndex += 1;
            if (randomIndex == NPCSpeakings.Length)
            {
                randomIndex = 0;
            }
            NPCSpeakings[randomIndex].ShowSpeaking();
            majorDoorplate.ShowArmsNPCSpeaking(NPCSpeakings[randomIndex].gameObject.transform, randomIndex);
        }
    }

    public void OpenChat()
    {
        ChatWndComponent.OpenChat();
    }

    /// <summary>
    /// After the bun is collected, the effects and button are hidden, the state re-requested and a
    /// hint built from "AdditionalWord18" with the value 120 is sent.
    /// </summary>
    public void FinishGetBun()
    {
        SetEatBunActive(false);
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        if (pproxy.bunState != null)
        {
            pproxy.SendReqGetBunState();
        }
        ((INotifier)Facade.Instance).SendNotification(Notifacation.SYSTEM_CHAT_HINT, string.Format(Game.GetLanguageByKey("AdditionalWord18"), 120));
        barbecueBtn.SetActive(false);
        leftGrid.Reposition();
    }
    #endregion

    #region 饭袋子

    /// <summary>
    /// m_eatBunSpeakingT itself is always activated, and only its "EatBun" child follows ac. The
    /// scene effect lookups are cached on first success, and the NPC13 animation switches between
    /// "SpeIdle" and "Idle" and keeps that clip as its default.
    /// </summary>
    public void SetEatBunActive(bool ac)
    {
       m_eatBunSpeakingT.gameObject.SetActive(true);
       PublicFunction.GetComponentByLocalPath<Transform>(m_eatBunSpeakingT.gameObject, "EatBun").gameObject.SetActive(ac);
       if (System1 == null)
       {
           System1 = GameObject.Find("MainSceneModel/Post/NPC13/MainSceneEffect03/Particle System1");
       }
       if (System2 == null)
       {
           System2 = GameObject.Find("MainSceneModel/Post/NPC13/MainSceneEffect03/Particle System2");
       }
       if (System3 == null)
       {
           System3 = GameObject.Find("MainSceneModel/Post/NPC13/MainSceneEffect03/Particle System3");
       }
       if (Systembun == null)
       {
           Systembun = GameObject.Find("MainSceneModel/Post/NPC13");
       }
       // The component lookup runs twice per call until SystembunAnimation is cached.
       if (SystembunAnimation == null && PublicFunction.GetComponentByLocalPath<NCPAction>(null, "MainSceneModel/Post/NPC13") != null)
       {
           SystembunAnimation = PublicFunction.GetComponentByLocalPath<NCPAction>(null, "MainSceneModel/Post/NPC13").anim;
       }
       if (ac)
       {
           if (SystembunAnimation != null)
           {
               SystembunAnimation.Play("SpeIdle");
           }
           if (SystembunAnimation != null)
           {
               SystembunAnimation.clip = SystembunAnimation.GetClip("SpeIdle");
           }
       }
       else
       {
           if (SystembunAnimation != null)
           {
               SystembunAnimation.Play("Idle");
           }
           if (SystembunAnimation != null)
           {
               SystembunAnimation.clip = SystembunAnimation.GetClip("Idle");
           }
       }

    }

    /// <summary>
    /// Within the fixed hours 12 to 15 and 18 to 22 nothing changes. Outside them the bun effects
    /// and button are hidden, the state is re-requested and this repeating check cancels itself;
    /// these hours are fixed here, while SetBunState reads its windows from the role table.
    /// </summary>
    private void checkBun()
    {
        PlayerProxy pproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

        if (pproxy.bunState != null)
        {
            int nowHour = Game.GetTimeManager().serverDataTime().Hour;
            if ((nowHour >= 12 && nowHour < 16) || (nowHour >= 18 && nowHour < 23))
            {
            }
            else
            {
                if (pproxy.bunState != null)
                {
                    SetEatBunActive(false);
                    barbecueBtn.SetActive(false);
                    pproxy.SendReqGetBunState();
                    CancelInvoke("checkBun");
                }
            }
        }
    }
    #endregion
}

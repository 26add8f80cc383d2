/*
 * Runs a travel tower screen. Start asks the resource manager for the 3D "Travel" scene prefab,
 * gathers the proxies, sends every BoxCollider click under this object to DealClickUIButton, and
 * requests basic info and stage award status from TravelProxy. Two flags control the main refresh:
 * Update sets SceneLoadingEnd once the "Travel" object exists, and AckTravelBasicInfo sets
 * PorxyLoadingEnd. Whichever comes second triggers InitDataSceneMoldelMain(1). The public Ack
 * methods redraw buttons, labels, the gift, rank and report lists and the three enemy slots from
 * data already held on TravelProxy. Moving to the next level plays a tween on "Self", then chains
 * fade notifications into either a local refresh or a scene reload.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using Object = UnityEngine.Object;

/// <summary>
/// The public Ack methods take no parameters and read their data from TravelProxy fields. Each one
/// assumes Start has already run and filled the proxy, panel and wrap fields.
/// </summary>
public class HRSceneTravelWndComponent : MonoBehaviour
{
    /// <summary>
    /// Update copies this into TravelScene.SceneNameMain when GoNextPoint fires.
    /// GoNextLevelLoadingEnd compares the current scene name with it to choose between an in-place
    /// refresh and a full scene reload.
    /// </summary>
    public string SceneName = "scene4_fight01";
    /// <summary>
    /// Start sets this to false whatever value the inspector holds.
    /// </summary>
    public bool DebugSign = false;
    /// <summary>
    /// Update polls this inspector toggle and clears it in the same frame it is seen, so each
    /// toggle triggers AckTravelNextLevel once.
    /// </summary>
    public bool GoNextPoint = false;
    public HRSceneChatWndComponent ChatWndComponent;
    /// <summary>
    /// Set by Update once the "Travel" object is found and the player-side models have been
    /// requested; never cleared.
    /// </summary>
    bool SceneLoadingEnd = false;
    /// <summary>
    /// Set by AckTravelBasicInfo once the first basic info reply has arrived; never cleared.
    /// </summary>
    bool PorxyLoadingEnd = false;
    /// <summary>
    /// These three proxies are looked up in Start; every method that runs after Start expects them
    /// to be non-null.
    /// </summary>
    TravelProxy mTravelProxy;
    PlayerProxy mPlayerProxy;
    TreasureProxy mTreasureProxy;
    /// <summary>
    /// Null until LoadTravel has instantiated the prefab under the name "Travel". Update keeps
    /// polling for it, and sign-1 init, AckTravelNextLevel and GoNextLevelLoadingEnd look up "Self"
    /// and "Other" under it.
    /// </summary>
    Transform mTravelScene;
    Transform mPanelListShow;
    Transform mGiftShow;
    Transform mRankShow;
    Transform mReportShow;
    /// <summary>
    /// Holds the "Mesh" transforms of the player-side models. SetSelfModel fills it as loads
    /// complete, so its order follows load completion rather than slot order. Run, Idle and SpeIdle
    /// are played on every entry.
    /// </summary>
    List<Transform> mSelfAnimationList = new List<Transform>();
    /// <summary>
    /// Wrap lists for the gift, rank and report panels, drawn by InitItemData1, InitItemData2 and
    /// InitItemData3 respectively.
    /// </summary>
    PUIWrapContent giftwrap;
    PUIWrapContent rankwrap;
    PUIWrapContent reportwrap;
    /// <summary>
    /// Tower level whose report summary is being viewed. BtnLeft3 starts it at the current level,
    /// and the add and subtract buttons keep it between 1 and TravelBase row 4's Value[0].
    /// </summary>
    uint mNowLookTowerlevel;
    /// <summary>
    /// Server-time value at which the travel resets. It stays 0 until sign-1 init computes it, and
    /// while it is 0 oneOneRun leaves the label alone.
    /// </summary>
    double ResetTime;
    UILabel mResetTimeLabel;
    /// <summary>
    /// Reused for every stage award claim; RecyclingListRef clears and refills it before each
    /// request.
    /// </summary>
    ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
    /// <summary>
    /// Slot objects Self/1..3 inside the travel scene. Sign-0 init loads the avatar model into
    /// Self1 and two other heroes into Self2 and Self3.
    /// </summary>
    GameObject Self1;
    GameObject Self2;
    GameObject Self3;

    /// <summary>
    /// Load callback for the "Travel" resource. It puts the instance at the scene root with an
    /// identity local transform and names it "Travel" so that Update can find it. The hiding of
    /// "ShieldActorMat" and of the SceneTravelBlack objects runs even when obj is null.
    /// </summary>
    void LoadTravel(string id, Object obj, System.Object userData = null)
    {
        if (null != obj)
        {
            GameObject _targeBtn = Instantiate(obj) as GameObject;
            float _prefabScale = _targeBtn.transform.localScale.x;

            _targeBtn.transform.parent = null;
            _targeBtn.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            _targeBtn.transform.localScale = new Vector3(1f, 1f, 1f);
            _targeBtn.transform.localPosition = new Vector3(0f, 0f, 0f);
            // This name must match the path Update looks up; if it does not, mTravelScene stays
            // null and no init ever runs.
            _targeBtn.name = "Travel";
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(null, "ShieldActorMat")!=null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(null, "ShieldActorMat").gameObject.SetActive(false);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene") != null)
        {
            // Passing true also collects inactive SceneTravelBlack objects, so each one under
            // "Scene" ends up disabled.
            SceneTravelBlack[] lsb = PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene").gameObject.GetComponentsInChildren<SceneTravelBlack>(true);

            foreach (SceneTravelBlack lb in lsb)
            {
                lb.gameObject.SetActive(false);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        Game.GetResourceManager().LoadResByKey("Travel", LoadTravel);
        mTravelProxy = Facade.Instance.RetrieveProxy(TravelProxy.NAME) as TravelProxy;
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        mTreasureProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        DebugSign = false;
        // Including inactive children means buttons on hidden panels (gift, rank, report) are
        // wired now, before they are ever shown.
        BoxCollider[] _listCollider = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider _collider in _listCollider)
        {
            UIEventListener.Get(_collider.gameObject).onClick = DealClickUIButton;
        }
        mPanelListShow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelListShow");
        mGiftShow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "GiftShow");
        mRankShow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "RankShow");
        mReportShow = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ReportShow");
        // Each wrap list sits at "PanelShow/Items" inside its own panel, so this needs mGiftShow,
        // mRankShow and mReportShow from the lines above; a missing panel throws here.
        giftwrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mGiftShow.gameObject, "PanelShow/Items");
        rankwrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mRankShow.gameObject, "PanelShow/Items");
        reportwrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(mReportShow.gameObject, "PanelShow/Items");
        mResetTimeLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Bottom/ResetTimeLabel");
        // The reply is handled by AckTravelBasicInfo, which sets PorxyLoadingEnd; the stage award
        // reply is handled by AckTravelStageAwardStatus.
        mTravelProxy.ReqTravelBasicInfo();
        mTravelProxy.ReqTravelStageAwardStatus();
        // Looked up by method name with no initial delay and repeated every second, so renaming
        // oneOneRun stops the countdown.
        InvokeRepeating("oneOneRun", 0, 1);
        Game.GetAudioManager().PlayBackgroundMusic(302);
    }

    // Update is called once per frame
    void Update()
    {
        // Debug path: sets the scene name used after the move, then runs the same move sequence a
        // server reply would.
        if (GoNextPoint)
        {
            GoNextPoint = false;
            TravelScene _pScene = Game.GetScenesManager().GetTravelScene();
            TravelScene.SceneNameMain = SceneName;
            AckTravelNextLevel();
        }

        // The lookup repeats each frame until the prefab exists. After that it stops, so init runs
        // once per component.
        if (null == mTravelScene)
        {
            mTravelScene = PublicFunction.GetComponentByLocalPath<Transform>(null, "Travel");
            if (null != mTravelScene)
            {
                // Sign 0 requests the player models, then InitDataAllReady runs sign 1 only if
                // basic info has already arrived. If the reply comes after this point,
                // AckTravelBasicInfo triggers sign 1 instead. Either order gives one sign-1 pass
                // once both are ready.
                if (SceneLoadingEnd == false)
                {
                    InitDataSceneMoldelMain(0);
                    SceneLoadingEnd = true;
                    InitDataAllReady();
                }
            }
        }
    }

    /// <summary>
    /// Called once a second. While server time is at or before ResetTime, it shows a localized
    /// prefix plus the remaining time. For example, with ResetTime 3661 seconds ahead, 3661 is
    /// passed to the formatter. Once the reset time has passed, the label text is cleared.
    /// </summary>
    void oneOneRun()
    {
        if (ResetTime > 0 && mResetTimeLabel != null)
        {
            if (Game.GetTimeManager().serverTime <= ResetTime)
            {
                mResetTimeLabel.text = string.Format("[b]{0} {1}", Game.GetLanguageByKey("Travel001"), PublicFunction.TransTimeSecondIntToStringWithDay(ResetTime - Game.GetTimeManager().serverTime));
            }
            else
            {
                mResetTimeLabel.text = null;
            }
        }
    }

    /// <summary>
    /// Both flags must be true. The first of the two events to arrive does nothing here, and the
    /// second one runs the refresh.
    /// </summary>
    void InitDataAllReady()
    {
        if (SceneLoadingEnd == true && PorxyLoadingEnd == true)
        {
            InitDataSceneMoldelMain(1);
        }
    }

    /// <summary>
    /// Sign 0 builds the player-side models into Self/1..3. Sign 1 computes ResetTime and redraws
    /// the buttons, labels and enemy slots from mNGAckTravelBasicInfo. Any other value does
    /// nothing. Both branches read mTravelScene, so they depend on the "Travel" prefab having
    /// loaded.
    /// </summary>
    void InitDataSceneMoldelMain(int sign)
    {
        if (0 == sign)
        {
            Self1 = PublicFunction.GetComponentByLocalPath<Transform>(mTravelScene.gameObject, "Self/1").gameObject;
            Self2 = PublicFunction.GetComponentByLocalPath<Transform>(mTravelScene.gameObject, "Self/2").gameObject;
            Self3 = PublicFunction.GetComponentByLocalPath<Transform>(mTravelScene.gameObject, "Self/3").gameObject;
            mSelfAnimationList.Clear();
            // The avatar picture id is tried first as a Hero id and then as a RoleAvatar id. If
            // neither table has it, Self1 gets no model.
            Hero _pHeroDB = DBStore.instance.getHero((int)mPlayerProxy.playerBaseInfo.playerPicID);
            if (null != _pHeroDB)
            {
                Game.GetResourceManager().LoadResByKey(_pHeroDB.Model, SetSelfModel, Self1);
            }
            else
            {
                RoleAvatar _pprharedb = DBStore.instance.getRoleAvatar((int)mPlayerProxy.playerBaseInfo.playerPicID);
                if (null != _pprharedb)
                {
                    Game.GetResourceManager().LoadResByKey(_pprharedb.Model, SetSelfModel, Self1);
                }
            }
            HeroProxy _heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // The list follows the dictionary's enumeration order, and indexes 0 to 2 are read, so
            // at least three heroes are needed. The avatar hero is skipped among the first three.
            // For example, if the avatar matches list[1], Self2 gets list[0] and Self3 gets
            // list[2]. If it matches none of the first two, list[0] and list[1] are used.
            List<RecruitHero> _heroList = new List<RecruitHero>(_heroProxy.HeroDataDic.Values);
            if (_heroList[0].HeroDB.HeroID == mPlayerProxy.playerBaseInfo.playerPicID)
            {
                Game.GetResourceManager().LoadResByKey(_heroList[1].HeroDB.Model, SetSelfModel, Self2);
                Game.GetResourceManager().LoadResByKey(_heroList[2].HeroDB.Model, SetSelfModel, Self3);
            }
            else if (_heroList[1].HeroDB.HeroID == mPlayerProxy.playerBaseInfo.playerPicID)
            {
                Game.GetResourceManager().LoadResByKey(_heroList[0].HeroDB.Model, SetSelfModel, Self2);
                Game.GetResourceManager().LoadResByKey(_heroList[2].HeroDB.Model, SetSelfModel, Self3);
            }
            else
            {
                Game.GetResourceManager().LoadResByKey(_heroList[0].HeroDB.Model, SetSelfModel, Self2);
                Game.GetResourceManager().LoadResByKey(_heroList[1].HeroDB.Model, SetSelfModel, Self3);
            }
        }
        if (1 == sign)
        {
            // TravelBase row 2 supplies Value[0], wrapped in a one-element list, and Value[1] for
            // CommonDefine.DataTimeInDelayedS. If the result already lies in the past, it is
            // recomputed from server time plus 86400 seconds (one day), so the countdown targets
            // the next occurrence.
            TravelBase _travelBase = DBStore.instance.getTravelBase(2);
            List<int> _plist = new List<int>();
            _plist.Add(_travelBase.Value[0]);
            ResetTime = CommonDefine.DataTimeInDelayedS(Game.GetTimeManager().serverTime, _plist, _travelBase.Value[1]);
            if (Game.GetTimeManager().serverTime > ResetTime)
            {
                ResetTime = CommonDefine.DataTimeInDelayedS(Game.GetTimeManager().serverTime + 86400d, _plist, _travelBase.Value[1]);
            }
            // Becomes true when any monster entry has count 0, which is the same condition that
            // shows that enemy's slot further down.
            bool _isnull = false;
            mTravelProxy.mNGAckTravelBasicInfo.monster.ForEach(x =>
            {
                if (x.count == 0) { _isnull = true; }
            });
            UILabel _toplableSpr = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/Top/TopLabel");
            if (null != _toplableSpr)
            {
                // TopLabel shows once towerlevel reaches TravelBase row 4's Value[0], the same
                // value that caps report browsing.
                _toplableSpr.gameObject.SetActive((mTravelProxy.mNGAckTravelBasicInfo.towerlevel >= DBStore.instance.getTravelBase(4).Value[0]));
            }
            // The outcome depends on gotaward and on whether any count-0 monster remains. For
            // example, with gotaward 0 and every count non-zero, BtnOutGift and BtnDown2 show
            // while BtnLeft4 and BtnOutGo hide. With gotaward 1, below the top level and no
            // count-0 monster, only BtnOutGo and BtnLeft4 show.
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/BtnOutGift").gameObject.SetActive((mTravelProxy.mNGAckTravelBasicInfo.gotaward == 0) && (_isnull == false));
            // Reads the activeSelf value set on the line above, so BtnLeft4 is shown exactly when
            // BtnOutGift is hidden; these two lines must stay in this order.
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/TopLeft/BtnLeft4").gameObject.SetActive(!PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/BtnOutGift").gameObject.activeSelf);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/BtnOutGo").gameObject.SetActive((_toplableSpr.gameObject.activeSelf != true) && (mTravelProxy.mNGAckTravelBasicInfo.gotaward == 1) && (_isnull == false));
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Bottom/BtnDown2").gameObject.SetActive(mTravelProxy.mNGAckTravelBasicInfo.gotaward == 0);
            UILabel _nowLevelName = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/TopRight/Label");
            if (null != _nowLevelName)
            {
                // Shows the localized group name for the current tower level; a level with no
                // TravelGroupShow row would throw here.
                _nowLevelName.text = Game.GetLanguageByKey( DBStore.instance.getTravelGroupShow((int)mTravelProxy.mNGAckTravelBasicInfo.towerlevel).NameLang);
            }
            UILabel _nowNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "MainPanel/TopRight/LabelNum");
            if (null != _nowNum)
            {
                _nowNum.text = string.Format("[b]{0}", mTravelProxy.mNGAckTravelBasicInfo.towerlevel);
            }
            // Scene slots Other/1..3 are hidden before being refilled. "Model10000" is the name
            // SetHeroModelshadow gives to shadows, so a slot filled on an earlier pass is detected
            // by it and passed to DestoryTargeAllChildren before reuse.
            List<GameObject> _npcList = new List<GameObject>();
            _npcList.Add(PublicFunction.GetComponentByLocalPath<Transform>(mTravelScene.gameObject, "Other/1").gameObject);
            _npcList.Add(PublicFunction.GetComponentByLocalPath<Transform>(mTravelScene.gameObject, "Other/2").gameObject);
            _npcList.Add(PublicFunction.GetComponentByLocalPath<Transform>(mTravelScene.gameObject, "Other/3").gameObject);
            _npcList.ForEach(x =>
            {
                x.SetActive(false);
                if (PublicFunction.GetComponentByLocalPath<Transform>(x.gameObject, "Model10000") != null)
                {
                    PublicFunction.DestoryTargeAllChildren(x, PublicFunction.GetComponentByLocalPath<Transform>(x.gameObject, "Model10000").gameObject);
                }
            });
            // The UI panels MainPanel/1..3 pair with the scene slots by list index. The BtnNPC
            // handler reads these 1-based names back as monster[index-1].
            List<GameObject> ltThree = new List<GameObject>();
            ltThree.Add(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/1").gameObject);
            ltThree.Add(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/2").gameObject);
            ltThree.Add(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/3").gameObject);
            ltThree.ForEach(x => x.SetActive(false));
            // Monster i maps to slot i, so the slot lists cover at most three monsters. A slot
            // shows only when its monster id is in the TravelMonster table and its count is 0;
            // other slots stay hidden from the reset above.
            for (int i = 0; i < mTravelProxy.mNGAckTravelBasicInfo.monster.Count; i++)
            {
                if (((DBStore)DBStore.instance).TravelMonsterDic().ContainsKey((int)mTravelProxy.mNGAckTravelBasicInfo.monster[i].id) && (mTravelProxy.mNGAckTravelBasicInfo.monster[i].count == 0))
                {
                    _npcList[i].SetActive(true);
                    ltThree[i].SetActive(true);
                    Game.GetResourceManager().LoadResByKey(((DBStore)DBStore.instance).TravelMonsterDic()[(int)mTravelProxy.mNGAckTravelBasicInfo.monster[i].id].Model, SetOtherModel, _npcList[i]);
                    SetNPCData((int)mTravelProxy.mNGAckTravelBasicInfo.monster[i].id, ltThree[i]);
                }
            }
        }
    }

    /// <summary>
    /// Load callback for a player-side model, with the target slot passed as userData. It places
    /// the instance at the slot's origin with unit scale and records its "Mesh" child for
    /// animation. It then requests a shadow for the same slot.
    /// </summary>
    void SetSelfModel(string id, Object obj, System.Object userData = null)
    {
        if (null != obj && null != userData)
        {
            GameObject _targeBtn = Instantiate(obj) as GameObject;
            float _prefabScale = _targeBtn.transform.localScale.x;

            _targeBtn.transform.parent = ((GameObject)userData).transform;
            _targeBtn.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            _targeBtn.transform.localScale = new Vector3(1f, 1f, 1f);
            _targeBtn.transform.localPosition = new Vector3(0f, 0f, 0f);
            mSelfAnimationList.Add(PublicFunction.GetComponentByLocalPath<Transform>(_targeBtn.gameObject, "Mesh"));
            Game.GetResourceManager().LoadResByKey("ActorShadow", SetHeroModelshadow, (GameObject)userData);
        }
    }

    /// <summary>
    /// For a MonoBehaviour, `null != this` uses Unity's overloaded comparison, which treats a
    /// destroyed component as null. A load that completes after this window is gone therefore does
    /// nothing.
    /// </summary>
    void SetHeroModelshadow(string id, Object obj, System.Object userData = null)
    {
        if (null != obj && null != userData && null != this)
        {
            GameObject _targeBtn = Instantiate(obj) as GameObject;

            if (null == _targeBtn)
            {
                return;
            }

            // The cast to GameObject makes this comparison use Unity's null check, so a slot
            // destroyed while loading causes a return before reparenting.
            if (null == (GameObject)userData)
            {
                return;
            }

            _targeBtn.transform.parent = ((GameObject)userData).transform;
            _targeBtn.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            _targeBtn.transform.localScale = new Vector3(1f, 1f, 1f);
            _targeBtn.transform.localPosition = new Vector3(0f, 0.01f, 0f);
            // Sign-1 init looks for this exact name to find and clear slots that already hold a
            // model; renaming it stops that cleanup.
            _targeBtn.name = "Model10000";
        }
    }

    /// <summary>
    /// Same placement as SetSelfModel but for enemy slots. The model is not added to
    /// mSelfAnimationList, so enemies are not switched between Run and Idle.
    /// </summary>
    void SetOtherModel(string id, Object obj, System.Object userData = null)
    {
        if (null != obj && null != userData)
        {
            GameObject _targeBtn = Instantiate(obj) as GameObject;
            float _prefabScale = _targeBtn.transform.localScale.x;

            _targeBtn.transform.parent = ((GameObject)userData).transform;
            _targeBtn.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            _targeBtn.transform.localScale = new Vector3(1f, 1f, 1f);
            _targeBtn.transform.localPosition = new Vector3(0f, 0f, 0f);
            Game.GetResourceManager().LoadResByKey("ActorShadow", SetHeroModelshadow, (GameObject)userData);
        }
    }

    /// <summary>
    /// Fills the Name, Name1 and Power labels of one UI panel from the TravelMonster row. "[b]" is
    /// NGUI markup for bold text.
    /// </summary>
    void SetNPCData(int id, GameObject obj)
    {
        TravelMonster _travelMonsterData = DBStore.instance.getTravelMonster(id);

        UILabel _nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name");
        UILabel _jobNameLabe = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Name1");
        UILabel _powerLabe = PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Power");
        _nameLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey(_travelMonsterData.NameLanguageId));
        _jobNameLabe.text = string.Format("[b]{0}", Game.GetLanguageByKey(_travelMonsterData.TypeName));
        _powerLabe.text = string.Format("[b]{0}", _travelMonsterData.Power);
    }

    /// <summary>
    /// Entry point for the basic info reply. It marks the proxy side ready and runs sign 1 only if
    /// the scene has also loaded.
    /// </summary>
    public void AckTravelBasicInfo()
    {
        PorxyLoadingEnd = true;
        InitDataAllReady();
    }

    public void AckTravelGetGround()
    {
    }

    public void AckTravelCommitGround()
    {
    }

    /// <summary>
    /// A reset only redraws the sign-1 state; the player-side models loaded by sign 0 are left as
    /// they are.
    /// </summary>
    public void AckTravelReset()
    {
        InitDataSceneMoldelMain(1);
    }

    /// <summary>
    /// Copies the level rewards into RecyclingProxy as RecycleItems and opens the bag tip window to
    /// show them. It then asks for fresh stage award status and redraws the main view. An empty
    /// reward list only logs a warning and changes nothing.
    /// </summary>
    public void AckTravelGetLevelAward()
    {
        if (mTravelProxy.mTravelGetLevelAwardList.Count <= 0)
        {
            Debug.LogWarning("数据异常，没有发现奖励");
            return;
        }
        RecyclingProxy _pRecyclingProxy = (RecyclingProxy)(Facade.Instance.RetrieveProxy(RecyclingProxy.NAME));

        // Cleared first so rewards from an earlier claim do not appear again in the tip window.
        _pRecyclingProxy.mRecyclingGoodsList.Clear();

        _pRecyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
        for (int i = 0; i < mTravelProxy.mTravelGetLevelAwardList.Count; i++)
        {
            HeroBaseInfo.RecycleItem lls = new HeroBaseInfo.RecycleItem();
            lls.tid = mTravelProxy.mTravelGetLevelAwardList[i].id;
            lls.count = mTravelProxy.mTravelGetLevelAwardList[i].count;
            _pRecyclingProxy.mRecyclingGoodsList.Add(lls);
        }
        PlayerBagProxy.CampResSign = false;
        Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
        mTravelProxy.ReqTravelStageAwardStatus();
        InitDataSceneMoldelMain(1);
    }

    /// <summary>
    /// The marker sprite on BtnLeft4 shows while mTravelHasStageAwardDic holds at least one
    /// claimable stage.
    /// </summary>
    public void AckTravelStageAwardStatus()
    {
        UISprite _towerAwardSpr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/TopLeft/BtnLeft4/BtnLeft4Spr");
        if (null != _towerAwardSpr)
        {
            _towerAwardSpr.gameObject.SetActive((this.mTravelProxy.mTravelHasStageAwardDic.Count > 0));
        }
    }

    /// <summary>
    /// The gift rows are redrawn first so the claimed stage switches buttons, then the BtnLeft4
    /// marker is updated from the same dictionary.
    /// </summary>
    public void AckTravelGetStageAward()
    {
        giftwrap.RefreshList();
        UISprite _towerAwardSpr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MainPanel/TopLeft/BtnLeft4/BtnLeft4Spr");
        if (null != _towerAwardSpr)
        {
            _towerAwardSpr.gameObject.SetActive((this.mTravelProxy.mTravelHasStageAwardDic.Count > 0));
        }
    }

    /// <summary>
    /// Starts the move to the next level. It hides BtnOutGo, the enemy slots and the three info
    /// panels, switches the player models to Run, and enables the "Self" tween. GoNextLevel runs
    /// when the tween finishes.
    /// </summary>
    public void AckTravelNextLevel()
    {
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/BtnOutGo").gameObject.SetActive(false);

        TweenPosition _targetPosition = PublicFunction.GetComponentByLocalPath<TweenPosition>(mTravelScene.gameObject, "Self");
        if (_targetPosition == null)
        {
            Debug.LogError("TweenPosition == null");
            return;
        }
        PublicFunction.GetComponentByLocalPath<Transform>(mTravelScene.gameObject, "Other").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainPanel/3").gameObject.SetActive(false);
        EventDelegate _onComplete = new EventDelegate();
        _onComplete.target =this;
        // NGUI resolves this callback by method name, so renaming GoNextLevel breaks the chain.
        // oneShot removes it after firing, so repeated moves do not stack callbacks.
        _onComplete.methodName = "GoNextLevel";
        _onComplete.oneShot = true;
        _targetPosition.onFinished.Add(_onComplete);
        mSelfAnimationList.ForEach(x =>
        {
            x.GetComponent<Animation>().Play("Run");
        });
        _targetPosition.enabled = true;
    }

    /// <summary>
    /// Shows the rank panel and draws the player's own MyRank row from PlayerProxy data. If the
    /// player's userID is in mTravelRoleRankDic, the row gets the player's position in
    /// mTravelRankList. Otherwise it gets -1, which DoInitItemData2 shows as localized text. It
    /// then binds the full ranking list to the wrap.
    /// </summary>
    public void AckTravelRank()
    {
        mRankShow.gameObject.SetActive(true);
        ShowInfoWithFormsList myData = new ShowInfoWithFormsList();
        myData.showInfo = new RoleShowInfo();
        myData.showInfo.roleId = mPlayerProxy.playerBaseInfo.userID;
        myData.showInfo.roleName = mPlayerProxy.playerBaseInfo.name;
        myData.showInfo.avatarId = mPlayerProxy.playerBaseInfo.playerPicID;
        // If the id is in the dictionary but missing from the list, the loop finds nothing and
        // MyRank keeps its previous contents.
        if (mTravelProxy.mTravelRoleRankDic.ContainsKey(mPlayerProxy.playerBaseInfo.userID))
        {
            for (int i = 0; i < mTravelProxy.mTravelRankList.Count; i++)
            {
                if (mTravelProxy.mTravelRankList[i].showInfo.roleId == mPlayerProxy.playerBaseInfo.userID)
                {
                    DoInitItemData2(PublicFunction.GetComponentByLocalPath<Transform>(mRankShow.gameObject, "PanelBg/MyRank").gameObject, i, myData);
                    break;
                }
            }
        }
        else
        {
            DoInitItemData2(PublicFunction.GetComponentByLocalPath<Transform>(mRankShow.gameObject, "PanelBg/MyRank").gameObject, -1, myData);
        }
        PublicFunction.SetPUIWrapContent(rankwrap
                                        , false
                                        , mTravelProxy.mTravelRankList.Count
                                        , 4
                                        , this.DealClickUIButton
                                        , InitItemData2
                                        , 0f);
    }

    /// <summary>
    /// Redraws only while the report panel is open. For example, with a top level of 50 and level 1
    /// in view, the add button shows and the subtract button hides.
    /// </summary>
    public void AckTravelReportSummary()
    {
        if (mReportShow.gameObject.activeSelf)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(mReportShow.gameObject, "PanelBg/BG/BtnLeft3add").gameObject.SetActive(mNowLookTowerlevel < DBStore.instance.getTravelBase(4).Value[0]);
            PublicFunction.GetComponentByLocalPath<Transform>(mReportShow.gameObject, "PanelBg/BG/BtnLeft3app").gameObject.SetActive(mNowLookTowerlevel > 1);
            PublicFunction.GetComponentByLocalPath<UILabel>(mReportShow.gameObject, "PanelBg/BG/Tower").text = string.Format("[b]{0} {1}", mNowLookTowerlevel, Game.GetLanguageByKey(DBStore.instance.getTravelGroupShow((int)mNowLookTowerlevel).NameLang));
            PublicFunction.SetPUIWrapContent(reportwrap
                                      , false
                                      , mTravelProxy.mTravelReportSummaryList.Count
                                      , 3
                                      , this.DealClickUIButton
                                      , InitItemData3
                                      , 0f);
        }
    }

    public void AckTravelReport()
    {
    }

    /// <summary>
    /// Draws one stage-award row. Icon1..3 are hidden first, then one is shown for each award, so a
    /// stage has at most three awards. The row state has three cases: a claimable stage shows
    /// BtnGetGift; a stage below the current level, or the current level once gotaward is 1, shows
    /// HasGift; any other stage shows GiftLabel. For example, at towerlevel 5 with gotaward 0,
    /// TowerId 4 shows HasGift and TowerId 5 shows the label.
    /// </summary>
    void InitItemData1(GameObject item, int index)
    {
        TravelStageAward _itemData = mTravelProxy.mTravelStageAwardList[index];
        UISprite _getGiftBtn = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BtnGetGift");
        UISprite _hasGiftBtn = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "HasGift");
        UILabel _nlables = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "GiftLabel");
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3").gameObject.SetActive(false);
        UILabel _nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        _nameLabel.text = string.Format(Game.GetLanguageByKey("TowerTitle00029"), _itemData.TowerId);
        for (int i = 0; i < _itemData.Award.Count; i++)
        {
            UISprite _itemIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, string.Format("Icon{0}", (i + 1)));
            _itemIcon.gameObject.SetActive(true);
            // UIDragScrollView on each icon lets drags that start on an icon still scroll the wrap
            // list.
            SetPic(_itemIcon.gameObject, _itemData.Award[i].id, 20, _itemData.Award[i].count, IconType.ItemIcon).AddComponent<UIDragScrollView>();
        }
        if (mTravelProxy.mTravelHasStageAwardDic.ContainsKey((uint)_itemData.TowerId))
        {
            _hasGiftBtn.gameObject.SetActive(false);
            _getGiftBtn.gameObject.SetActive(true);
            _nlables.gameObject.SetActive(false);
        }
        else
        {
            if ((_itemData.TowerId == mTravelProxy.mNGAckTravelBasicInfo.towerlevel) && (mTravelProxy.mNGAckTravelBasicInfo.gotaward == 1))
            {
                _hasGiftBtn.gameObject.SetActive(true);
                _getGiftBtn.gameObject.SetActive(false);
                _nlables.gameObject.SetActive(false);
            }
            else if (_itemData.TowerId < mTravelProxy.mNGAckTravelBasicInfo.towerlevel)
            {
                _hasGiftBtn.gameObject.SetActive(true);
                _getGiftBtn.gameObject.SetActive(false);
                _nlables.gameObject.SetActive(false);
            }
            else
            {
                _hasGiftBtn.gameObject.SetActive(false);
                _getGiftBtn.gameObject.SetActive(false);
                _nlables.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Wrap callback: looks up the ranking entry for this row index and draws it with the shared
    /// row logic.
    /// </summary>
    void InitItemData2(GameObject item, int index)
    {
        ShowInfoWithFormsList data = mTravelProxy.mTravelRankList[index];
        DoInitItemData2(item, index, data);
    }

    /// <summary>
    /// Draws one rank row; index -1 marks the unranked MyRank row. The layer count comes from
    /// mTravelRoleRankDic when the role is in it. Otherwise it falls back to the player's own info:
    /// towerlevel if gotaward is 1, else towerlevel minus 1. For example, towerlevel 7 with
    /// gotaward 0 shows 6.
    /// </summary>
    void DoInitItemData2(GameObject item, int index, ShowInfoWithFormsList data)
    {
        UILabel _rankLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "rankLabel");
        UILabel _nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "nameLabel");
        UISprite _iconSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        UISprite _iconSpr2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "rankSprite");
        UILabel _layerLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "layerLabel");
        if (mTravelProxy.mTravelRoleRankDic.ContainsKey(data.showInfo.roleId))
        {
            _layerLabel.text = string.Format("[b]{0}", mTravelProxy.mTravelRoleRankDic[data.showInfo.roleId].count);
        }
        else
        {
            if (mTravelProxy.mNGAckTravelBasicInfo.gotaward == 1)
            {
                _layerLabel.text = string.Format("[b]{0}", mTravelProxy.mNGAckTravelBasicInfo.towerlevel);
            }
            else
            {
                _layerLabel.text = string.Format("[b]{0}", mTravelProxy.mNGAckTravelBasicInfo.towerlevel - 1);
            }
        }
        // For index -1 this first writes "0", which the index == -1 branch below overwrites with
        // localized text.
        _rankLabel.text = string.Format("[b]{0}", index + 1);
        _nameLabel.text = string.Format("[b]{0}", data.showInfo.roleName);
        SetPic(_iconSpr.gameObject, (int)data.showInfo.avatarId, 20, 0, IconType.HeroIcon);
        if (index == -1)
        {
            _rankLabel.text = Game.GetLanguageByKey("CampWar00000009");
            _rankLabel.gameObject.SetActive(true);
            _iconSpr2.gameObject.SetActive(false);
        }
        else
        {
            // Indexes 0 to 2 (ranks 1 to 3) use sprites nb1..nb3 instead of the number label.
            if (index <= 2)
            {
                _rankLabel.gameObject.SetActive(false);
                _iconSpr2.gameObject.SetActive(true);
                _iconSpr2.spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", index + 1);
            }
            else
            {
                _rankLabel.gameObject.SetActive(true);
                _iconSpr2.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Draws one report summary row from mTravelReportSummaryList. If power or round is 0, the row
    /// shows "Null" and hides the two record buttons and the value labels. Both name labels then
    /// get the same localized placeholder.
    /// </summary>
    void InitItemData3(GameObject item, int index)
    {
        TravelReportSummary _data = mTravelProxy.mTravelReportSummaryList[index];
        UILabel _nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "MonsterName");
        UILabel _powernameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name1");
        UILabel _roundnameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name2");
        UILabel _powerLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Power");
        UILabel _numLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Num");
        Transform _seeBtn1 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "SeeRecord1");
        Transform _seeBtn2 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "SeeRecord2");
        Transform _nullInLabel = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Null");
        _nameLabel.text = Game.GetLanguageByKey(((DBStore)DBStore.instance).getTravelMonster((int)_data.mid).NameLanguageId);
        _powernameLabel.text = string.Format("[b]{0}", _data.powername);
        _roundnameLabel.text = string.Format("[b]{0}", _data.roundname);
        _powerLabel.text = string.Format("[b]{0}", _data.power);
        _numLabel.text = string.Format("[b]{0}", _data.round);
        if ((_data.power == 0) || (_data.round == 0))
        {
            _nullInLabel.gameObject.SetActive(true);
            _seeBtn1.gameObject.SetActive(false);
            _seeBtn2.gameObject.SetActive(false);
            _powerLabel.gameObject.SetActive(false);
            _numLabel.gameObject.SetActive(false);
            _powernameLabel.text = Game.GetLanguageByKey("TowerTitle00009");
            _roundnameLabel.text = Game.GetLanguageByKey("TowerTitle00009");
        }
        else
        {
            _nullInLabel.gameObject.SetActive(false);
            _seeBtn1.gameObject.SetActive(true);
            _seeBtn2.gameObject.SetActive(true);
            _powerLabel.gameObject.SetActive(true);
            _numLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the daily gift panel with a pop-in effect and fills its "First" group with the award
    /// for the current tower level.
    /// </summary>
    void SetDayGift()
    {
        mPanelListShow.gameObject.SetActive(true);
        GameObject obj = PublicFunction.GetComponentByLocalPath<Transform>(mPanelListShow.gameObject, "SpriteBG").gameObject;
        // The curve starts at 0 with slope 2 and ends at 1 with slope 0, so the scale rises
        // quickly and eases into full size over 0.2 seconds.
        Keyframe[] ks = new Keyframe[2];
        ks[0] = new Keyframe(0f, 0f);
        ks[0].inTangent = 2f;
        ks[0].outTangent = 2f;
        ks[1] = new Keyframe(1f, 1f);
        ks[1].inTangent = 0f;
        ks[1].outTangent = 0f;
        obj.transform.localScale = Vector3.zero;
        TweenScale tw = obj.AddComponent<TweenScale>();
        tw.animationCurve = new AnimationCurve(ks);
        tw.from = Vector3.zero;
        tw.to = Vector3.one;
        tw.duration = 0.2f;
        tw.delay = 0.0f;
        tw.ignoreTimeScale = false;
        // The TweenScale component is destroyed once its duration has elapsed, so each new open
        // adds a fresh tween instead of stacking old ones.
        Destroy(tw, tw.duration);
        TravelAward _awardNow = DBStore.instance.getTravelAward((int)mTravelProxy.mNGAckTravelBasicInfo.towerlevel);
        SetDayGiftLess(_awardNow.Award, PublicFunction.GetComponentByLocalPath<Transform>(mPanelListShow.gameObject, "SpriteBG/First").gameObject);
    }

    /// <summary>
    /// Hides Icon1..6 and then shows one icon per entry, with entry i using Icon(i+1). A list of
    /// more than six entries would find no matching icon.
    /// </summary>
    void SetDayGiftLess(List<IDCount> list, GameObject obj)
    {
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon1").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon2").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon3").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon4").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon5").gameObject.SetActive(false);
        PublicFunction.GetComponentByLocalPath<Transform>(obj.gameObject, "Icon6").gameObject.SetActive(false);
        for (int i = 0; i < list.Count; i++)
        {
            UISprite _itemIcon = PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, string.Format("Icon{0}", (i + 1)));
            _itemIcon.gameObject.SetActive(true);
            SetPic(_itemIcon.gameObject, list[i].id, 20, list[i].count, IconType.ItemIcon);
        }
    }

    /// <summary>
    /// Called from the Self tween's onFinished. It switches the player models to SpeIdle and sends
    /// a fade notification carrying GoNextLevelLoadingEnd as the callback.
    /// </summary>
    public void GoNextLevel()
    {
        mSelfAnimationList.ForEach(x =>
        {
            x.GetComponent<Animation>().Play("SpeIdle");
        });
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(GoNextLevelLoadingEnd));
    }

    /// <summary>
    /// If the active scene already matches SceneNameMain, it refreshes in place. Self is moved back
    /// to the tween's start position so the next move starts from the same point, Other is reshown,
    /// the models go back to Idle, sign 1 redraws, and a second notification follows. Otherwise it
    /// requests another fade whose callback reloads the travel scene.
    /// </summary>
    public void GoNextLevelLoadingEnd()
    {
        TravelScene _pScene = Game.GetScenesManager().GetTravelScene();

        if (Game.GetScenesManager().CurrentSceneName == TravelScene.SceneNameMain)
        {
            TweenPosition _targetPosition = PublicFunction.GetComponentByLocalPath<TweenPosition>(mTravelScene.gameObject, "Self");
            PublicFunction.GetComponentByLocalPath<Transform>(mTravelScene.gameObject, "Other").gameObject.SetActive(true);
            if (_targetPosition == null)
            {
                Debug.LogError("TweenPosition == null");
                return;
            }
            _targetPosition.transform.localPosition = _targetPosition.from;
            mSelfAnimationList.ForEach(x =>
            {
                x.GetComponent<Animation>().Play("Idle");
            });
            InitDataSceneMoldelMain(1);
            Facade.Instance.SendNotification(1245187);
        }
        else
        {
            Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(ToTravelSceneFadeInSceneLoadingEnd));
        }
    }

    /// <summary>
    /// Closes the travel window and re-enters the travel scene under SceneNameMain.
    /// </summary>
    public void ToTravelSceneFadeInSceneLoadingEnd()
    {
        TravelScene _pScene = Game.GetScenesManager().GetTravelScene();
        Game.GetUIManager().CloseWnd(PlayerTravelWnd.NAME, false);
        _pScene.SetScene(TravelScene.SceneNameMain);
        _pScene.EnterScene(TravelScene.NAME);
    }

    /// <summary>
    /// Places an icon under objs. An existing child named "BtnIcon", or "BtnHeroIcon" for hero
    /// icons, is passed to GetIconByKey for reuse; if several match, the last one in child order
    /// wins. The result is renamed because DealClickUIButton dispatches by name, so hero icons
    /// reach the BtnHeroIcon branch and all others reach BtnIcon. A count badge is set only when
    /// count is above 0.
    /// </summary>
    GameObject SetPic(GameObject objs, int id, int depth, int count, IconType type = IconType.ItemIcon)
    {
        bool haveChildin = false;
        GameObject item = null;
        Transform tan = objs.transform;
        for (int i = 0; i < tan.childCount; i++)
        {
            GameObject child = tan.GetChild(i).gameObject;
            if (type == IconType.HeroIcon && child.name == "BtnHeroIcon")
            {
                item = Game.GetResourceManager().GetIconByKey(child, id, type, depth, IconSize.Fine);
                haveChildin = true;
            }
            if (child.name == "BtnIcon")
            {
                item = Game.GetResourceManager().GetIconByKey(child, id, type, depth, IconSize.Fine);
                haveChildin = true;
            }
        }

        if (!haveChildin)
        {
            // Here item is still null, so GetIconByKey receives no existing object to reuse.
            item = Game.GetResourceManager().GetIconByKey(item, id, type, depth, IconSize.Fine);
        }

        item.transform.parent = objs.transform;
        item.transform.localPosition = new Vector3(0f, 0f, 0f);
        item.transform.localScale = Vector3.one;

        if (type == IconType.HeroIcon)
        {
            item.name = "BtnHeroIcon";
        }
        else
        {
            item.name = "BtnIcon";
        }

        item.GetComponent<BoxCollider>().enabled = true;
        if (count > 0)
            item.GetComponent<UIIconManager>().SetIconCount(count);

        UIEventListener.Get(item.gameObject).onClick = DealClickUIButton;

        return item;
    }

    /// <summary>
    /// Builds the collect animation data for a stage award claim, one entry per award. Each entry
    /// takes its world position from the icon object at the same index and a 0.85 scale. obj holds
    /// Icon1..3 of the clicked row, matched to awards by index.
    /// </summary>
    void RecyclingListRef(TravelStageAward recycleSoulList, List<GameObject> obj)
    {
        this.itemCoinCollect.collects.Clear();
        for (int i = 0; i < recycleSoulList.Award.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo itemCoinCollectInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
            itemCoinCollectInfo.tid = (uint)recycleSoulList.Award[i].id;
            itemCoinCollectInfo.pos = obj[i].transform.position;
            itemCoinCollectInfo.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            itemCoinCollectInfo.type = 0;
            itemCoinCollectInfo.count = recycleSoulList.Award[i].count;
            this.itemCoinCollect.collects.Add(itemCoinCollectInfo);
        }
        this.itemCoinCollect.useItemPos = true;
        this.itemCoinCollect.playItemScale = false;
        this.itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
    }

    /// <summary>
    /// One handler for every wired click, chosen by the clicked object's name. Start, SetPic and
    /// the wrap lists all route here, so each handled name must belong to one kind of button only.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnBack"))
        {
            //返回
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            // The fade callback FadeInSceneLoadingEnd does the actual return to the main scene.
            Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            VIPProxy _vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            // UIIconManager.tid is the item id used to open the tip window.
            int index = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            _vipProxy.OpenTipById(index);
        }
        else if (clickBtn.name.Equals("BtnHeroIcon"))
        {
            int index =0;
            // Rank rows are named by their list index on the icon's grandparent, which is then
            // used to index mTravelRankList. The MyRank row has a non-numeric name and returns
            // before that index is used.
            int.TryParse(clickBtn.transform.parent.parent.name,out index);
            if (clickBtn.transform.parent.parent.name == "MyRank")
            {
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
            ChatProxy _chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
            _chatProxy.SendReqChatInfo(mTravelProxy.mTravelRankList[index].dwUserId);
        }
        else if (clickBtn.name.Equals("BtnNPC"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // The panel names 1..3 are 1-based, while the monster list is 0-based, hence index-1
            // below.
            int index = int.Parse(clickBtn.transform.parent.name);
            EmbattleSceneWnd.OpenEmbattleData _openData = new EmbattleSceneWnd.OpenEmbattleData();
            _openData.embattleType = EmbattleProxy.EmbattleType.TravelForm;
            _openData.value1 = index;
            _openData.value2 = (int)mTravelProxy.mNGAckTravelBasicInfo.monster[index-1].id;
            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, _openData, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnLeft1"))
        {
            CampProxy _campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Travel, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnLeft2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            mTravelProxy.ReqTravelRank();
        }
        else if (clickBtn.name.Equals("BtnLeft3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            mReportShow.gameObject.SetActive(true);
            // Report browsing starts at the current tower level; the reply is drawn by
            // AckTravelReportSummary.
            mNowLookTowerlevel = mTravelProxy.mNGAckTravelBasicInfo.towerlevel;
            mTravelProxy.ReqTravelReportSummary(mNowLookTowerlevel);
        }
        else if (clickBtn.name.Equals("BtnLeft3add"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // The level is clamped after the step. For example, with a top level of 30, pressing
            // add at 30 gives 31, which is clamped back to 30.
            mNowLookTowerlevel++;
            if (mNowLookTowerlevel >= DBStore.instance.getTravelBase(4).Value[0])
            {
                mNowLookTowerlevel = (uint)DBStore.instance.getTravelBase(4).Value[0];
            }
            mTravelProxy.ReqTravelReportSummary(mNowLookTowerlevel);
        }
        else if (clickBtn.name.Equals("BtnLeft3app"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // The level is unsigned, so stepping down from 1 gives 0, which this check resets to
            // 1.
            mNowLookTowerlevel--;
            if (mNowLookTowerlevel <= 1)
            {
                mNowLookTowerlevel = 1;
            }
            mTravelProxy.ReqTravelReportSummary(mNowLookTowerlevel);
        }
        else if (clickBtn.name.Equals("SeeRecord1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // Report rows are named by their index in mTravelReportSummaryList; the two buttons
            // differ only in the last argument, 1 or 2.
            int _dataId = int.Parse(clickBtn.transform.parent.name);
            mTravelProxy.ReqTravelReport(mNowLookTowerlevel, mTravelProxy.mTravelReportSummaryList[_dataId].mid, 1);
        }
        else if (clickBtn.name.Equals("SeeRecord2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            int _dataId = int.Parse(clickBtn.transform.parent.name);
            mTravelProxy.ReqTravelReport(mNowLookTowerlevel, mTravelProxy.mTravelReportSummaryList[_dataId].mid, 2);
        }
        else if (clickBtn.name.Equals("BtnLeft4"))
        {
            // With no stage awards at all, it plays a different sound and shows a localized
            // message instead of opening the panel.
            if (mTravelProxy.mTravelStageAwardList.Count <= 0)
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xDC02"));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                mGiftShow.gameObject.SetActive(true);
                // The first claimable stage found is passed with true and its index, and the
                // method returns. If none is claimable, the list is set up with false and 0.
                for (int i = 0; i < mTravelProxy.mTravelStageAwardList.Count; i++)
                {
                    if (mTravelProxy.mTravelHasStageAwardDic.ContainsKey((uint)mTravelProxy.mTravelStageAwardList[i].TowerId))
                    {
                        PublicFunction.SetPUIWrapContent(giftwrap
                                                        , true
                                                        , mTravelProxy.mTravelStageAwardList.Count
                                                        , 4
                                                        , this.DealClickUIButton
                                                        , InitItemData1
                                                        , i);
                            return;
                    }
                }
                PublicFunction.SetPUIWrapContent(giftwrap
                                        , false
                                        , mTravelProxy.mTravelStageAwardList.Count
                                        , 4
                                        , this.DealClickUIButton
                                        , InitItemData1
                                        , 0f);
            }
        }
        else if (clickBtn.name.Equals("BtnGetGift"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // A full treasure bag stops the claim before any request is sent.
            if (mTreasureProxy.GetIsFullInTreasureBag())
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Treasure0020"));
                return;
            }
            int _index = 0;
            // The row's name holds its index in mTravelStageAwardList. If the name is not a
            // number, TryParse leaves 0 and the first award is used.
            int.TryParse(clickBtn.transform.parent.name, out _index);
            TravelStageAward _itemData = mTravelProxy.mTravelStageAwardList[_index];
            List<GameObject> _shoeObject = new List<GameObject>();
            _shoeObject.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon1").gameObject);
            _shoeObject.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon2").gameObject);
            _shoeObject.Add(PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon3").gameObject);
            // itemCoinCollect must be refilled before the request because it is sent along with
            // the request.
            RecyclingListRef(_itemData, _shoeObject);
            mTravelProxy.ReqTravelGetStageAward((uint)mTravelProxy.mTravelStageAwardList[_index].TowerId, itemCoinCollect);
        }
        else if (clickBtn.name.Equals("BtnCloseGift"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            mGiftShow.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnCloseRank"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            mRankShow.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnCloseReport"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            mReportShow.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnCloseListShow"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            mPanelListShow.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnDown2"))
        {
            // A reset is offered only when some monster has count 1; confirming runs
            // SendAckTravelReset. Otherwise it plays a different sound and shows a localized
            // message.
            for (int i = 0; i < mTravelProxy.mNGAckTravelBasicInfo.monster.Count; i++)
            {
                if (mTravelProxy.mNGAckTravelBasicInfo.monster[i].count == 1)
                {
                    Game.GetAudioManager().PlayUIAudio(1001, 0);
                    ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TowerTitle00020"), SendAckTravelReset);
                    return;
                }
            }

            Game.GetAudioManager().PlayUIAudio(1002, 0);
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TowerTitle00025"));
        }
        else if (clickBtn.name.Equals("BtnDown3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            SetDayGift();
        }
        else if (clickBtn.name.Equals("BtnOutGift"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // The same full-bag check as the stage award claim, applied before requesting the
            // level award.
            if (mTreasureProxy.GetIsFullInTreasureBag())
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Treasure0020"));
                return;
            }
            mTravelProxy.ReqTravelGetLevelrAward();
        }
        else if (clickBtn.name.Equals("BtnOutGo"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            mTravelProxy.ReqTravelNextLevel();
        }
        else if (clickBtn.name.Equals("Chat Button"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            ChatWndComponent.OpenChat1(1);
        }
        else if (clickBtn.name.Equals("BtnBag"))
        {
            // The bag and hero windows stay blocked until PlayerProxy.allInitDataLoaded is true,
            // and show a loading message until then.
            if (!PlayerProxy.allInitDataLoaded)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("LoginGameDataLoading"));
                return;
            }
            Game.GetAudioManager().PlayUIAudio(700023, 0);
            PlayerBagProxy _pBagProxy = (PlayerBagProxy)(Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME));
            if (null != _pBagProxy)
            {
                // isRecvData is reset before sending the bag request and before opening the bag
                // window.
                _pBagProxy.isRecvData = false;
                _pBagProxy.SendReqBagItems();
            }
            Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("BtnHero"))
        {
            if (!PlayerProxy.allInitDataLoaded)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("LoginGameDataLoading"));
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            HeroProxy _heroProxy = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            if (null != _heroProxy)
            {
                _heroProxy.SendReqHeroList();
            }
            Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    /// <summary>
    /// Confirm callback for the reset dialog; the reply arrives at AckTravelReset.
    /// </summary>
    void SendAckTravelReset()
    {
        mTravelProxy.ReqTravelReset();
    }

    /// <summary>
    /// Fade callback for BtnBack. It closes the travel window, switches to the main scene and opens
    /// its window. The background music id comes from RoleBase row 120's Value, parsed as an int,
    /// so a non-numeric value throws.
    /// </summary>
    void FadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseWnd(PlayerTravelWnd.NAME, false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        int _mainMusicId = int.Parse(DBStore.instance.getRoleBase(120).Value);
        Game.GetAudioManager().PlayBackgroundMusic(_mainMusicId);
    }
}

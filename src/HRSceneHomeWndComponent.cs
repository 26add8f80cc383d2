/*
 * Drives the home-base screen: it shows the player's stamina, currencies, stockpiled resources and
 * troops, lays out one button per building, tracks upgrade countdowns, and turns button clicks
 * into requests on the home proxy. Start wires every collider under the window to two name-based
 * dispatchers and then calls InitData, which caches proxies, config tables and widgets before
 * asking the server for the base data. The Ack and Nty methods are entry points that run after
 * proxy data changes; each refreshes the affected building button, the upgrade-queue slots and,
 * when it is open, the build panel. A one-second repeating tick, started by AckFamilyInfo,
 * rewrites every countdown label registered in the two timer dictionaries from each building's end
 * time and the server clock.
 */
using System.Collections.Generic;
using UnityEngine;

using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Linq;
using System;

/// <summary>
/// Lives on the home window root; widgets are found by fixed child paths, so renaming objects in
/// the prefab breaks the lookups in InitData and the click dispatch.
/// </summary>
public class HRSceneHomeWndComponent : MonoBehaviour {
    public HRSceneChatWndComponent ChatWndComponent;
    /// <summary>
    /// Full size of the scrollable base content, used by SetPanelMoveVector3 to keep the view
    /// inside it.
    /// </summary>
    public Vector2 mMaxVector2 ;
    /// <summary>
    /// 复制到最上面
    /// </summary>
    private UIScrollView mPanelMove;
    /// <summary>
    /// 建造类面板
    /// </summary>
    private UIHomeBuildType mPanelBuild;
    /// <summary>
    /// 建造BUFFFY
    /// </summary>
    private Transform mPanelBuff;
    /// <summary>
    /// 快捷显示
    /// </summary>
    private Transform ShowNumOut;
    /// <summary>
    /// PlayerUIProxy
    /// </summary>
    public PlayerProxy mPlayerProxy;
    /// <summary>
    /// mHomeProxy 
    /// </summary>
    public HomeProxy mHomeProxy;
    public HeroProxy mHeroProxy;
    private MainSceneWnd mMainSceneWnd;

    public bool DebugSign = true;
    /// <summary>
    /// db
    /// </summary>
    private Dictionary<int, HomeBuildingType> HomeBuildingTypeDic;
    private Dictionary<int, HomeBuildingSlot> HomeBuildingSlotDic;
    private Dictionary<int, HomeBase> HomeBaseDic;
    /// <summary>
    /// 文本体力
    /// </summary>
    private UILabel mUILabelPower;
    /// <summary>
    /// 银币
    /// </summary>
    private UILabel mUILabelSliver;
    /// <summary>
    /// 钻石
    /// </summary>
    private UILabel mUILabelDiamond;
    /// <summary>
    /// 木材
    /// </summary>
    private UILabel mUILabelWood;
    /// <summary>
    /// 石材
    /// </summary>
    private UILabel mUILabelStone;
    /// <summary>
    /// 材料
    /// </summary>
    private UILabel mUILabelIron;
    /// <summary>
    /// 粮食
    /// </summary>
    private UILabel mUILabelFood;
    /// <summary>
    /// 枪
    /// </summary>
    private UILabel mUILabelGun;
    /// <summary>
    /// 弓
    /// </summary>
    private UILabel mUILabelBow;
    /// <summary>
    /// 龙骑
    /// </summary>
    private UILabel mUILabelDragoon;

    /// <summary>
    /// The three upgrade-queue slot widgets, addressed as indices 0, 1 and 2 by InitRanksData.
    /// </summary>
    private GameObject mObjRanks1;
    private GameObject mObjRanks2;
    private GameObject mObjRanks3;
    #region 我写的工具全部放这里
    /// <summary>
    /// key == uint buildid , List-UILabel time 如果是0 为完成
    /// </summary>
    public Dictionary<uint, List<UILabel>> mLessTimeDic = new Dictionary<uint, List<UILabel>>();
    /// <summary>
    /// Keyed by the queue slot's time label, so each slot keeps one entry that is overwritten when
    /// another building takes the slot.
    /// </summary>
    public Dictionary<UILabel, uint> mRanssLessTimeDic = new Dictionary<UILabel, uint>();
    /// <summary>
    /// 现在打开的id
    /// </summary>
    private uint NowClickBuildid ;
    /// <summary>
    /// Hero ids shown by the bonus list; InitDataBackBuff indexes it, so it must be set before the
    /// wrap content is filled.
    /// </summary>
    private List<int> mHeroBuffShowList = new List<int>();
    #endregion

    void Start () {
        // Passing true also collects colliders on inactive children, so panels hidden at startup
        // (build and bonus panels) are wired too.
        BoxCollider[] arrBtn = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var item in arrBtn)
        {
            UIEventListener mUIEventListener = UIEventListener.Get(item.gameObject);
            mUIEventListener.onClick = DealClickUIButton;
            mUIEventListener.onPress = DealPressUIButton;
        }
        // Runs after the listeners are attached, so any handlers it triggers see a fully wired
        // window.
        InitData();
    }
    void Update () {
    }


    //----------------------------------player Ack
    /// <summary>
    /// Ack
    /// </summary>
    public void AckFamilyInfo()
    {
        // Starts the countdown tick with no delay and one-second repeats.
        InvokeRepeating("SecondRun", 0, 1);

        DoRanks();
        // Every child of the scroll content except the background "Texture" is a building button
        // named by its numeric id.
        for (int i = 0; i < mPanelMove.transform.childCount; i++)
        {
            GameObject child = mPanelMove.transform.GetChild(i).gameObject;
            if (child.name != "Texture")
            {
                uint buildid = 0;
                // A name that does not parse leaves buildid at 0, which is treated like an unknown
                // id and hides the button.
                uint.TryParse(child.name, out buildid);
                if (buildid != 0 && mHomeProxy.mHomeDataDic.ContainsKey(buildid))
                {
                    InitBuildData(child.transform, mHomeProxy.mHomeDataDic[buildid]);
                }
                else child.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Ack升级
    /// </summary>
    public void AckFamilyLevelup()
    {
        // Runs after the server accepts an upgrade; the building id comes from the proxy, not from
        // the click.
        Game.GetAudioManager().PlayUIAudio(700029);
        uint buildid = mHomeProxy.FamilyLevelupId;
        DoInitDataOne(buildid);
        // Level 0 after a level-up means construction of a new building has begun, so the panel is
        // closed instead of refreshed.
        if (mHomeProxy.mHomeDataDic[buildid].level == 0)
        {
            mPanelBuild.CloseBuildType();
        }
        else if (buildid == NowClickBuildid && mPanelBuild.gameObject.activeSelf)
        {
            mPanelBuild.InitData(this, buildid);
        }
    }

    /// <summary>
    /// Ack加速花费为0
    /// </summary>
    public void AckFamilySpeed()
    {
        uint buildid = mHomeProxy.FamilySpeedId;
        // The old labels are dropped first so InitBuildData re-registers them only if the building
        // still has a running timer.
        mLessTimeDic.Remove(buildid);
        DoInitDataOne(buildid);
        if (buildid == NowClickBuildid && mPanelBuild.gameObject.activeSelf)
        {
            mPanelBuild.InitData(this, buildid);
        }
        // Speeding up spends currency, so the top bar is redrawn, and every building is refreshed
        // because finishing one may meet another's requirements.
        GSNtyUpdateRoleInfo();
        foreach (var item in mHomeProxy.mHomeDataDic.Values)
        {
            DoInitDataOne(item.id);
        }
    }

    /// <summary>
    /// Ack终止升级
    /// </summary>
    public void AckFamilyCancelUp()
    {
        uint buildid = mHomeProxy.FamilyCancelUpId;
        // Removing the labels stops the tick from rewriting them after the upgrade is cancelled.
        mLessTimeDic.Remove(buildid);
        DoInitDataOne(buildid);
        if (buildid == NowClickBuildid && mPanelBuild.gameObject.activeSelf)
        {
            mPanelBuild.InitData(this, buildid);
        }
    }

    /// <summary>
    /// Ack购买一个栏位
    /// </summary>
    public void AckFamilyBuyCDQ()
    {
        // Buying a queue slot only changes the slot count, so only the slot widgets are redrawn.
        DoRanks();
    }

    /// <summary>
    /// 总领帐 030 040 057 031 
    /// </summary>
    public void AckFamilyAppoint()
    {
        uint buildid = mHomeProxy.FamilyAppointId;
        if (buildid == NowClickBuildid && mPanelBuild.gameObject.activeSelf)
        {
            mPanelBuild.InitData(this, buildid);
        }
        // An appointment changes hero counts, which feed the upgrade-indicator check on every
        // building button.
        foreach (var item in mHomeProxy.mHomeDataDic.Values)
        {
            DoInitDataOne(item.id);
        }
    }

    public void GSNtyUpdateRoleInfo()
    {
        // Stamina above its cap is wrapped in a color looked up by language key; otherwise it is
        // plain "power/max".
        if (mPlayerProxy.playerBaseInfo.power > mPlayerProxy.playerBaseInfo.powerMax)
        {
            mUILabelPower.text = string.Format("[b][{0}]{1}[F9F3C9]/{2}", Game.GetLanguageByKey("colour100002"), mPlayerProxy.playerBaseInfo.power, mPlayerProxy.playerBaseInfo.powerMax);
        }
        else mUILabelPower.text = string.Format("[b]{0}/{1}", mPlayerProxy.playerBaseInfo.power, mPlayerProxy.playerBaseInfo.powerMax);
        mUILabelSliver.text = string.Format("[b]{0}", mPlayerProxy.playerBaseInfo.silver.ToString());
        mUILabelDiamond.text = string.Format("[b]{0}", mPlayerProxy.playerBaseInfo.diamond.ToString());
        // 木
        SetLineString(mUILabelWood, mHomeProxy.wood, HomeProxy.ResourcesId.wood);
        // 石
        SetLineString(mUILabelStone, mHomeProxy.stone, HomeProxy.ResourcesId.stone);
        // 铁
        SetLineString(mUILabelIron, mHomeProxy.iron, HomeProxy.ResourcesId.iron);
        // 粮食
        SetLineString(mUILabelFood, mHomeProxy.food, HomeProxy.ResourcesId.food);
        // 枪
        mUILabelGun.text = string.Format("[b]{0}", SetTenThousand(mHomeProxy.gun));
        // 弓
        mUILabelBow.text = string.Format("[b]{0}", SetTenThousand(mHomeProxy.bow));
        // 龙骑
        mUILabelDragoon.text = string.Format("[b]{0}", SetTenThousand(mHomeProxy.dragoon));

        // 快捷
        ShowNumOut.gameObject.GetComponentByLocalPath<UILabel>("Wood").text = string.Format("[b]{0:N0} / {1:N0}", (int)mHomeProxy.wood, (int)GetResourceMax(HomeProxy.ResourcesId.wood));
        ShowNumOut.gameObject.GetComponentByLocalPath<UILabel>("Iron").text = string.Format("[b]{0:N0} / {1:N0}", (int)mHomeProxy.iron, (int)GetResourceMax(HomeProxy.ResourcesId.iron));
        ShowNumOut.gameObject.GetComponentByLocalPath<UILabel>("Stone").text = string.Format("[b]{0:N0} / {1:N0}", (int)mHomeProxy.stone, (int)GetResourceMax(HomeProxy.ResourcesId.stone));
        ShowNumOut.gameObject.GetComponentByLocalPath<UILabel>("Food").text = string.Format("[b]{0:N0} / {1:N0}", (int)mHomeProxy.food, (int)GetResourceMax(HomeProxy.ResourcesId.food));
        ShowNumOut.gameObject.GetComponentByLocalPath<UILabel>("Bow").text = string.Format("[b]{0:N0}", (int)mHomeProxy.bow);
        ShowNumOut.gameObject.GetComponentByLocalPath<UILabel>("Gun").text = string.Format("[b]{0:N0}", (int)mHomeProxy.gun);
        ShowNumOut.gameObject.GetComponentByLocalPath<UILabel>("Dragoon").text = string.Format("[b]{0:N0}", (int)mHomeProxy.dragoon);
    }

    private void SetLineString(UILabel obj, long now, HomeProxy.ResourcesId type)
    {
        // The cap comes from the warehouse building for the given resource type.
        long max = GetResourceMax(type);
        // The bar sprite is a sibling named "Line" under the label's parent.
        UISprite line = obj.transform.parent.gameObject.GetComponentByLocalPath<UISprite>("Line");
        float lostTen;
        // A zero cap would divide by zero, so the bar is drawn empty.
        if (max == 0) lostTen = 0;
        else lostTen = (float)now / (float)max;
        // At or above the cap the bar switches sprite and is held at full width; e.g. now 350, max
        // 1000 gives 0.35 and a 49-pixel-wide bar out of 140.
        if (lostTen >= 1)
        {
            line.spriteName = "SG2_UI_Fight_Blood1";
            lostTen = 1;
        }
        else
        {
            line.spriteName = "SG2_UI_Fight_Blood";
        }
        line.SetDimensions((int)(140 * (lostTen)), 20);
        obj.text = string.Format("[b]{0}/{1}", SetTenThousand(now), SetTenThousand(max));
    }

    /// <summary>
    /// 获取资源上限
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private long GetResourceMax(HomeProxy.ResourcesId type)
    {
        return mHomeProxy.GetResourceMax(HomeProxy.BuildEnum.Warehouse, type);
    }

    /// <summary>
    /// Shortens a count: below 100000 it is printed as is, above 100000000 it becomes millions with
    /// "m", and between it becomes thousands with "k". Division truncates, so 123456 shows "123k",
    /// 150000000 shows "150m", and exactly 100000000 shows "100000k".
    /// </summary>
    private string SetTenThousand(long lon)
    {
        if (lon < 100000)
        {
            return lon.ToString();
        }
        else if (lon > 100000000)
        {
            return string.Format("{0}{1}", lon / 1000000, "m");
        }
        else
        {
            return string.Format("{0}{1}", lon / 1000, "k");
        }
    }

    
    /// <summary>
    /// Nty任务自然结束
    /// </summary>
    public void NtyFamilyBuild()
    {
        // The finished build is read from the proxy; it may be null, in which case only the full
        // refresh below runs.
        var buildData = mHomeProxy.mNtyFamilyBuildDate;
        if (buildData != null)
        {
            if (mHomeProxy.mHomeDataDic.ContainsKey(buildData.buildid))
            {
                DoInitDataOne(buildData.buildid);
                if (buildData.buildid == NowClickBuildid && mPanelBuild.gameObject.activeSelf)
                {
                    mPanelBuild.InitData(this, buildData.buildid);
                }
                // One last tick draws the final time before the labels are unregistered.
                DoSecondRun(buildData.buildid);
                mLessTimeDic.Remove(buildData.buildid);
            }
        }
        // Every building is refreshed because a finished build can unlock others or change queue
        // slots.
        foreach (var item in mHomeProxy.mHomeDataDic.Values)
        {
           
            DoInitDataOne(item.id);
        }
        GSNtyUpdateRoleInfo();
    }

    public void InitData()
    {
        // Proxies and the mediator come from the shared facade; the rest of the window reads them,
        // so they are fetched first.
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        mHomeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
        mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
        HomeBuildingTypeDic = SanGuo.DB.DBStore.instance.HomeBuildingTypeDic();
        HomeBuildingSlotDic = SanGuo.DB.DBStore.instance.HomeBuildingSlotDic();
        HomeBaseDic = SanGuo.DB.DBStore.instance.HomeBaseDic();

        mPanelMove = gameObject.GetComponentByLocalPath<UIScrollView>("PanelMove");
        ShowNumOut = gameObject.GetComponentByLocalPath<Transform>("PanelBg/TopRight/Show");
        // NPC objects are moved to the "Hud" layer, the whole hierarchy under "NPC" included.
        Transform[] mTransform = gameObject.GetComponentByLocalPath<Transform>("NPC").GetComponentsInChildren<Transform>();
        foreach (Transform item in mTransform)
        {
            item.gameObject.layer = LayerMask.NameToLayer("Hud");
        }
        // Sizes the scroll panel's clip region to the UI root so the base fills the screen.
        mPanelMove.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, Game.GetUIRootSize().x, Game.GetUIRootSize().y);
        

        mUILabelPower = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/Power/Power");
        mUILabelSliver = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/Sliver/Sliver");
        mUILabelDiamond = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/Diamond/Diamond");

        mUILabelWood = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/UIGrid/BtnWood/Num");
        mUILabelIron = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/UIGrid/BtnIron/Num");
        mUILabelStone = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/UIGrid/BtnStone/Num");
        mUILabelFood = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/UIGrid/BtnFood/Num");
        mUILabelGun = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/UIGrid/BtnGun/Num");
        mUILabelBow = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/UIGrid/BtnBow/Num");
        mUILabelDragoon = gameObject.GetComponentByLocalPath<UILabel>("PanelBg/TopRight/UIGrid/BtnDragoon/Num");


        mObjRanks1 = gameObject.GetComponentByLocalPath<Transform>("PanelBg/TopLeft/Ranks1").gameObject;
        mObjRanks2 = gameObject.GetComponentByLocalPath<Transform>("PanelBg/TopLeft/Ranks2").gameObject;
        mObjRanks3 = gameObject.GetComponentByLocalPath<Transform>("PanelBg/TopLeft/Ranks3").gameObject;
        
        mPanelBuild = gameObject.GetComponentByLocalPath<UIHomeBuildType>("PanelBuild");
        // Both overlay panels start hidden and are opened by clicks.
        mPanelBuild.gameObject.SetActive(false);
        mPanelBuff = gameObject.GetComponentByLocalPath<Transform>("PanelBuff");
        mPanelBuff.gameObject.SetActive(false);

        // Needs the labels and proxies above already assigned, so it must stay after them.
        GSNtyUpdateRoleInfo();

        Game.GetAudioManager().PlayBackgroundMusic(302);
        // Hides the quick-view resource panel until a resource button is pressed.
        OpenPressUI(false);
        // Requested last, once every widget used to show the reply is cached.
        mHomeProxy.ReqFamilyInfo();
    }
    /// <summary>
    /// 1秒一次所有建造BTN
    /// </summary>
    private void SecondRun()
    {
        // Only buildings still present in the home data are ticked; DoSecondRun does not change
        // mLessTimeDic, so iterating its keys here is allowed.
        foreach (var key in mLessTimeDic.Keys)
        {
            if(mHomeProxy.mHomeDataDic.ContainsKey(key))
            DoSecondRun(key);
        }
    }

    public void DoSecondRun(uint key)
    {
        // Does nothing unless the building has registered labels, so a tick for an idle building
        // leaves all labels untouched.
        if (mLessTimeDic.ContainsKey(key) == false ||mLessTimeDic[key].Count<=0) return;
        if (mPanelBuild != null && mPanelBuild.mLessTimeUILabel != null)
        {
            // Also refreshes the build panel's countdown for the building currently shown,
            // whichever key triggered this call.
            SetTimeLabel(NowClickBuildid, mPanelBuild.mLessTimeUILabel);
        }
        // Every queue slot label is refreshed on each call, so slots stay current while any
        // building ticks.
        foreach (var lab in mRanssLessTimeDic.Keys)
        {
            SetTimeLabel(mRanssLessTimeDic[lab], lab);
        }
        mLessTimeDic[key].ForEach(x => SetTimeLabel(key, x));
    }
    private void SetTimeLabel(uint key,UILabel lab)
    {
        if (mHomeProxy.mHomeDataDic.ContainsKey(key))
        {
            // Remaining seconds are end time minus server time; a negative result leaves the last
            // text in place instead of showing a negative time.
            int timeSecond = (int)(mHomeProxy.mHomeDataDic[key].endtimes - Game.GetTimeManager().serverTime);
            if (timeSecond >= 0)
            {
                lab.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(timeSecond));
            }
        }
    }
    /// <summary>
    /// 只能在有该GameObj有该ID 的情况下使用
    /// </summary>
    /// <param name="id"></param>
    public void DoInitDataOne(uint id)
    {
        // Queue slots are redrawn first because the building's state may have moved in or out of
        // the queue.
        DoRanks();
        if (mHomeProxy.mHomeDataDic.ContainsKey(id))
        {
            // The button is found by a child path equal to the id, which is why the id must exist
            // as a child object.
            InitBuildData(mPanelMove.gameObject.GetComponentByLocalPath<Transform>(id.ToString()), mHomeProxy.mHomeDataDic[id]);
        }
    }



    /// <summary>
    /// 左上角的统帅升级面板
    /// </summary>
    private void DoRanks()
    {
        // The third slot only appears once at least two slots are owned.
        mObjRanks3.gameObject.SetActive(mHomeProxy.GetHomeData.cdqcnt > 1);
        // With one or two slots owned, the slot right after the last owned one is shown as
        // buyable; with 1 that is the second slot while the third stays hidden.
        if (mHomeProxy.GetHomeData.cdqcnt == 1 || mHomeProxy.GetHomeData.cdqcnt == 2)
        {
            //Ranks3是可选栏位。
            InitRanksData((int)mHomeProxy.GetHomeData.cdqcnt, 3);
        }
        // Owned slots with a queued building at that index show as busy, the rest as idle.
        // Example: two slots and one queued upgrade give slot 1 busy, slot 2 idle, slot 3 buyable.
        for (int i = 0; i < mHomeProxy.GetHomeData.cdqcnt; i++)
        {
            if (i < mHomeProxy.mHomeRanksList.Count)
            {
                InitRanksData(i, 2);
            }
            else
            {
                InitRanksData(i, 1);
            }
        }        
    }
    /// <summary>
    /// 初始化建筑按钮
    /// </summary>
    /// <param name="tran"></param>
    /// <param name="data"></param>
    private void InitBuildData(Transform tran, TFamilyBuild data)
    {
        // Buttons start hidden when unknown ids are found, so a known building is always made
        // visible here.
        tran.gameObject.SetActive(true);
        // Static slot config keyed by building id supplies the name, type and maximum level.
        HomeBuildingSlot msgData = HomeBuildingSlotDic[(int)data.id];
        UILabel UILabName = tran.gameObject.GetComponentByLocalPath<UILabel>("Name");
        UISprite upsSprite = tran.gameObject.GetComponentByLocalPath<UISprite>("Name/Case");
        UISprite BtnSprite = tran.gameObject.GetComponentByLocalPath<UISprite>("BtnSprite");
        UISprite SpriteBc = tran.gameObject.GetComponentByLocalPath<UISprite>("SpriteBc");

        Transform Ex = tran.gameObject.GetComponentByLocalPath<Transform>("Ex");
        TweenColor mTweenC = BtnSprite.GetComponent<TweenColor>();
        UILabName.text = string.Format("[b]{0}",Game.GetLanguageByKey(msgData.NameLanguage));
        // Level 0 is an unbuilt plot: the click sprite is made nearly transparent and the plot
        // marker shows only while no build is running.
        if (data.level == 0)
        {
            BtnSprite.color = new Color(0, 0, 0, 0.01f);
            SpriteBc.gameObject.SetActive(data.endtimes == 0);
            Ex.gameObject.SetActive(false);
            bool IsLow = false;
            // Requirements for the next build come from the level table for this type at level 0.
            HomeBuildingLevel mBuildingSlotDic = DBStore.instance.getHomeBuildingLevelbyBuildTypeIdAndBuildLevel(msgData.BuildingTypeId, (int)data.level);
            for (int i = 0; i < mBuildingSlotDic.RequiredBuildLv.Count; i++)
            {
                // Each requirement pairs a building id with a minimum level; the first building
                // below its minimum marks the plot as locked and ends the scan.
                if (mBuildingSlotDic.RequiredBuildLv[i].count > mHomeProxy.mHomeDataDic[(uint)mBuildingSlotDic.RequiredBuildLv[i].id].level)
                {
                    IsLow = true;
                    break;
                }
            }
            // Locked plots are darkened, buildable ones drawn at full color.
            if (IsLow) SpriteBc.color = new Color(0, 0, 0, 0.4f);
            else SpriteBc.color = new Color(1, 1, 1, 1);
            upsSprite.gameObject.SetActive(false);
        }
        else
        {
            // A built building takes the tween's target color as its resting color.
            BtnSprite.color = mTweenC.to;
            // The extra marker shows only when no timer is running.
            Ex.gameObject.SetActive(data.endtimes == 0);
            SpriteBc.gameObject.SetActive(false);
            // The upgrade indicator appears only when all four hold: below max level, fewer than
            // three heroes assigned here, not every hero already assigned somewhere, and the
            // building type's BuildType is 1.
            upsSprite.gameObject.SetActive(
                msgData.MaxLevel > data.level
                && mHomeProxy.GetHeroListForId(data.id).Count < 3
                && mHomeProxy.mHeroWithHomeDic.Count < mHeroProxy.HeroDataDic.Count
                && HomeBuildingTypeDic[msgData.BuildingTypeId].BuildType == 1);
            // Single-level buildings show only their name; others append the current level.
            if (msgData.MaxLevel > 1)
            {
                UILabName.text = string.Format("{0} Lv.{1}", UILabName.text, data.level);
            }
        }

        UILabel LessTime = tran.gameObject.GetComponentByLocalPath<UILabel>("LessTime");
        // Any non-zero end time shows the countdown label; only a positive one starts the tween
        // and registers the label with the tick.
        LessTime.gameObject.SetActive(data.endtimes != 0);
        if (data.endtimes > 0)
        {
            mTweenC.enabled = true;
            if (mLessTimeDic.ContainsKey(data.id) == false)
            {
                mLessTimeDic[data.id] = new List<UILabel>();
            }
            mLessTimeDic[data.id].Add(LessTime);
            // Draws the time at once instead of waiting up to a second for the tick.
            DoSecondRun(data.id);
        }
        else mTweenC.enabled = false;
    }
    /// <summary>
    /// 有3个Ranks直接全部设置一下把。
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type">1= Idle,2= Doing ,3= Add</param>
    private void InitRanksData(int id, uint type)
    {
        Transform trans;
        // Index 0, 1 and 2 map to the three slot widgets in order.
        if (id == 0) trans = mObjRanks1.transform;
        else if (id == 1) trans = mObjRanks2.transform;
        else if (id == 2) trans = mObjRanks3.transform;
        else { trans = null; Debug.LogError("id Error" + id); }
        // Exactly one of the three child states is shown, chosen by type.
        trans.gameObject.GetComponentByLocalPath<Transform>("Idle").gameObject.SetActive(type == 1);
        trans.gameObject.GetComponentByLocalPath<Transform>("Doing").gameObject.SetActive(type == 2);
        trans.gameObject.GetComponentByLocalPath<Transform>("Add").gameObject.SetActive(type == 3);
        if (type == 2)
        {
            // A busy slot reads its building from the queue list at the same index, so the caller
            // must only pass type 2 when that index exists.
            TFamilyBuild food = mHomeProxy.mHomeRanksList[id];
            HomeBuildingSlot mBuildingSlotDic = HomeBuildingSlotDic[(int)food.id];
            UILabel ILocalPath = trans.gameObject.GetComponentByLocalPath<UILabel>("Doing/Name");
            ILocalPath.text = string.Format("[b]{0}", Game.GetLanguageByKey(mBuildingSlotDic.NameLanguage));
            // The shown level is the target level, current plus one; a plot being built from level
            // 0 shows only its name.
            if (mBuildingSlotDic.MaxLevel > 1 && food.level > 0)
            {
                ILocalPath.text = string.Format("{0} Lv.{1}", ILocalPath.text, food.level + 1);
            }
            UILabel Time = trans.gameObject.GetComponentByLocalPath<UILabel>("Doing/Time");
            // Starts at a formatted zero; the tick overwrites it once the label is registered
            // below.
            Time.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(0));
            if (food.endtimes > 0)
            {
                // Keying by label means a slot keeps one entry, re-pointed to whichever building
                // now occupies it.
                mRanssLessTimeDic[Time] = food.id;
                DoSecondRun(food.id);
            }
            else
            {
                if (mRanssLessTimeDic.ContainsKey(Time)) mRanssLessTimeDic.Remove(Time);
            }
        }
    }
    /// <summary>
    /// 处理长按事件
    /// </summary>
    /// <param name="clickBtn"></param>
    /// <param name="bol"></param>
    private void DealPressUIButton(GameObject clickBtn, bool bol)
    {
        if (clickBtn.name.Equals("BtnWood"))
        {
            OpenPressUI(bol);
        }
        else if (clickBtn.name.Equals("BtnIron"))
        {
            OpenPressUI(bol);
        }
        else if (clickBtn.name.Equals("BtnStone"))
        {
            OpenPressUI(bol);
        }
        else if (clickBtn.name.Equals("BtnFood"))
        {
            OpenPressUI(bol);
        }
        else if (clickBtn.name.Equals("BtnGun"))
        {
            OpenPressUI(bol);
        }
        else if (clickBtn.name.Equals("BtnBow"))
        {
            OpenPressUI(bol);
        }
        else if (clickBtn.name.Equals("BtnDragoon"))
        {
            OpenPressUI(bol);
        }
    }
    /// <summary>
    /// 开关快捷长按按钮
    /// </summary>
    /// <param name="bol"></param>
    private void OpenPressUI(bool bol)
    {
        ShowNumOut.gameObject.SetActive(bol);
    }

    /// <summary>
    /// Dispatches by the clicked object's name, so several buttons on different panels share this
    /// one handler.
    /// </summary>
    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerHomeWnd.NAME);
            // Restores the main scene's music, whose id is stored as text in the role config.
            int musicId = int.Parse(DBStore.instance.getRoleBase(120).Value);
            Game.GetAudioManager().PlayBackgroundMusic(musicId);
        }
        else if (clickBtn.name.Equals("Chat Button"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            ChatWndComponent.OpenChat();
        }
        else if (clickBtn.name.Equals("BtnLeft1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Home);
        }
        else if (clickBtn.name.Equals("Power"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            mMainSceneWnd.OnClickAddPowerBtn(clickBtn);
        }
        else if (clickBtn.name.Equals("Sliver"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            mMainSceneWnd.OnClickAddSilverBtn(clickBtn);
        }
        else if (clickBtn.name.Equals("Diamond"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            mMainSceneWnd.OnClickAddDiamondBtn(clickBtn);
        }
        else if (clickBtn.name.Equals("BtnBattle"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(HomeChallengeWnd.NAME, true, true, false);
        }
        //一下为PanelBuild的点击事件
        else if (clickBtn.name.Equals("ClosePanelBuild"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mPanelBuild.CloseBuildType();
        }
        //面板快捷按钮
        else if (clickBtn.name.Equals("BtnSprite"))
        {
            // A building button's parent is named by its id; the id must also exist in the slot
            // table before the panel opens.
            int buildid = int.Parse(clickBtn.transform.parent.name);
            if (HomeBuildingSlotDic.ContainsKey(buildid))
            {
                OnClickBtnSprite((uint)buildid);
            }
        }
        else if (clickBtn.name.Equals("BtnAdd"))
        {
            // Cycles forward through building ids: at or past the config value keyed 22 it wraps
            // to the one keyed 21, otherwise it steps to the next id.
            if (NowClickBuildid >= uint.Parse(HomeBaseDic[22].Value))
            {
                OnClickBtnSprite(uint.Parse(HomeBaseDic[21].Value));
            }
            else OnClickBtnSprite(NowClickBuildid + 1);
        }
        else if (clickBtn.name.Equals("BtnApp"))
        {
            // The reverse cycle: at or below the value keyed 21 it wraps to the one keyed 22,
            // otherwise it steps back one id.
            if (NowClickBuildid <= uint.Parse(HomeBaseDic[21].Value))
            {
                OnClickBtnSprite(uint.Parse(HomeBaseDic[22].Value));
            }
            else OnClickBtnSprite(NowClickBuildid - 1);
        }
        else if (clickBtn.name.Equals("BtnHeroShow"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            OnClickBtnHeroShow(NowClickBuildid);
        }
        else if (clickBtn.name.Equals("ClosePanelBuff"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            mPanelBuff.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnHero1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Each hero button removes the hero at its index if one is assigned; otherwise it
            // opens the window to assign one to this building.
            if (mHomeProxy.GetHeroListForId(NowClickBuildid).Count >= 1)
            {
                mHomeProxy.ReqFamilyAppointDown(NowClickBuildid, mHomeProxy.GetHeroListForId(NowClickBuildid)[0]);
            }
            else
            {
                Game.GetUIManager().OpenWnd(HomeCommissionedWnd.NAME, true, false, NowClickBuildid);
            }
        }
        else if (clickBtn.name.Equals("BtnHero2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (mHomeProxy.GetHeroListForId(NowClickBuildid).Count >= 2)
            {
                mHomeProxy.ReqFamilyAppointDown(NowClickBuildid, mHomeProxy.GetHeroListForId(NowClickBuildid)[1]);
            }
            else
            {
                Game.GetUIManager().OpenWnd(HomeCommissionedWnd.NAME, true, false, NowClickBuildid);
            }
        }
        else if (clickBtn.name.Equals("BtnHero3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (mHomeProxy.GetHeroListForId(NowClickBuildid).Count >= 3)
            {
                mHomeProxy.ReqFamilyAppointDown(NowClickBuildid, mHomeProxy.GetHeroListForId(NowClickBuildid)[2]);
            }
            else
            {
                Game.GetUIManager().OpenWnd(HomeCommissionedWnd.NAME, true, false, NowClickBuildid);
            }
        }
        else if (clickBtn.name.Equals("BtnUpLv"))
        {
            // When every owned slot is busy, a message is sent instead of the request.
            if (mHomeProxy.GetHomeData.cdqcnt <= mHomeProxy.mHomeRanksList.Count)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("HomeChallenge0018"));
            }
            else mHomeProxy.ReqFamilyLevelup(NowClickBuildid);
        }
        //升级队列有人建一号。
        else if (clickBtn.name.Equals("BtnUpLvIng"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            DoBtnUpLvIng(NowClickBuildid);
        }
        else if (clickBtn.name.Equals("BtnGo1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (mHomeProxy.mHomeRanksList.Count >= 1)
            {
                DoBtnUpLvIng(mHomeProxy.mHomeRanksList[0].id);
            }
            else Debug.LogError("Count Error" + mHomeProxy.mHomeRanksList.Count);
        }
        else if (clickBtn.name.Equals("BtnGo2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (mHomeProxy.mHomeRanksList.Count >= 2)
            {
                DoBtnUpLvIng(mHomeProxy.mHomeRanksList[1].id);
            }
            else Debug.LogError("Count Error" + mHomeProxy.mHomeRanksList.Count);
        }
        else if (clickBtn.name.Equals("BtnGo3"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (mHomeProxy.mHomeRanksList.Count >= 3)
            {
                DoBtnUpLvIng(mHomeProxy.mHomeRanksList[2].id);
            }
            else Debug.LogError("Count Error" + mHomeProxy.mHomeRanksList.Count);
        }
        else if (clickBtn.name.Equals("BtnNoUpLvIng"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The dialog shows the config value keyed 20 divided by 1000 and truncated; cancelling
            // happens only on confirm, for the building shown at click time.
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("HomeChallenge0023"), (int)(int.Parse(HomeBaseDic[20].Value) / 1000f)), () => { mHomeProxy.ReqFamilyCancelUp(NowClickBuildid); });
        }
        //三个栏位按钮。
        else if (clickBtn.name.Equals("BtnAdd1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // The price of the next slot is looked up by owned count plus one; with no such entry
            // no more slots can be bought and the click does nothing.
            if (DBStore.instance.HomeWorkingSlotDic().ContainsKey((int)mHomeProxy.GetHomeData.cdqcnt + 1))
            {
                int price = DBStore.instance.HomeWorkingSlotDic()[((int)mHomeProxy.GetHomeData.cdqcnt + 1)].Price;
                ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("HomeChallenge0024"), price), () => { mHomeProxy.ReqFamilyBuyCDQ(); });
            }
        }
    }

    private void DoBtnUpLvIng(uint id)
    {
        // Remaining seconds decide whether speeding up is still possible.
        int second = (int)(mHomeProxy.mHomeDataDic[id].endtimes - Game.GetTimeManager().serverTime);
        if (second <= 0)
        {
            Debug.LogError("已经完成");
        }
        else
        {
            // Cost is the remaining time split into blocks of the config value keyed 16, rounded
            // up, times the config value keyed 3. Example: 250 seconds with blocks of 100 gives
            // 2.5, rounded to 3 blocks, so three times the unit price.
            float xiaoshi = second / float.Parse(HomeBaseDic[16].Value);
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("HomeChallenge0019"), (uint)Math.Ceiling(xiaoshi) * uint.Parse(HomeBaseDic[3].Value)),
            () =>
            {
                //必须重新判断！
                if (mHomeProxy.mHomeDataDic[id].endtimes < Game.GetTimeManager().serverTime)
                {
                    Debug.Log("已经完成");
                    return;
                }
                mHomeProxy.ReqFamilySpeed(id);
            });
        }
    }
    /// <summary>
    /// 打开建造面板。
    /// </summary>
    /// <param name="buildid"></param>
    public void OnClickBtnSprite(uint buildid)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Must be stored before the panel builds, since the panel's buttons and the countdown
        // refresh read this id.
        NowClickBuildid = buildid;
        mPanelBuild.InitData(this, buildid);
    }
    /// <summary>
    /// 点击展示BUFF
    /// </summary>
    /// <param name="buildid"></param>
    private void OnClickBtnHeroShow(uint buildid)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        mPanelBuff.gameObject.SetActive(true);
        PUIWrapContent mPanelBuffShow = mPanelBuff.gameObject.GetComponentByLocalPath<PUIWrapContent>("PanelBuffShow/Items");
        // The tip shows the building type's work-rate bonus divided by 1000 and truncated to an
        // integer.
        mPanelBuff.gameObject.GetComponentByLocalPath<UILabel>("PanelBuffShow/STR/Tips").text = string.Format(Game.GetLanguageByKey("HomeChallenge0026"), (int)(HomeBuildingTypeDic[HomeBuildingSlotDic[(int)buildid].BuildingTypeId].SpeWorkRate / 1000f));
        // The list is stored in the field so InitDataBackBuff can read it while the wrap content
        // fills rows.
        mHeroBuffShowList = HomeBuildingTypeDic[HomeBuildingSlotDic[(int)buildid].BuildingTypeId].SpeHeroList;
        // The item count is taken from the list just stored, so every index passed back is within
        // range.
        PublicFunction.SetPUIWrapContent(mPanelBuffShow, false, mHeroBuffShowList.Count, 2, DealClickUIButton, InitDataBackBuff);
    }
    private void InitDataBackBuff(GameObject obj, int index)
    {
        // Called once per visible row with that row's index into the hero list.
        PublicFunction.SetPic(obj.GetComponentByLocalPath<Transform>("Icon").gameObject, mHeroBuffShowList[index], 20, 0, 0, IconType.PlayerIcon);
        obj.GetComponentByLocalPath<UILabel>("Name").text = Game.GetLanguageByKey(DBStore.instance.getHero(mHeroBuffShowList[index]).NameID);
    }

    /// <summary>
    /// 获取建筑位置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Vector3 GetBuildVector3FormId(uint id)
    {
        // Returns the world position of the building's plot sprite, or the origin when the lookup
        // yields null.
        Transform tran = mPanelMove.gameObject.GetComponentByLocalPath<Transform>(id + "/SpriteBc");
        if (tran != null)
        {
            return tran.position;
        }
        return Vector3.zero;
    }
    /// <summary>
    /// 移动到ID位置
    /// </summary>
    public void SetPanelMoveVector3(uint id)
    {
        // The building's local position is passed as a Vector2, so its z is dropped.
        SetPanelMoveVector3(mPanelMove.gameObject.GetComponentByLocalPath<Transform>(id.ToString()).localPosition);
    }
    /// <summary>
    /// 写入Vector3
    /// </summary>
    public void SetPanelMoveVector3(Vector2 vec)
    {
        UIPanel up = mPanelMove.GetComponent<UIPanel>();
        // Per-axis bounds are plus and minus half the content size minus the view size. Example:
        // content width 3000 and view 1280 give limits of -860 and 860, so x = 1000 is clamped to
        // 860.
        Vector2 maxMove = new Vector2(-(mMaxVector2.x - up.GetViewSize().x) / 2, -(mMaxVector2.y - up.GetViewSize().y) / 2);
        Vector2 minMove = new Vector2((mMaxVector2.x - up.GetViewSize().x) / 2, (mMaxVector2.y - up.GetViewSize().y) / 2);
        if (vec.x < maxMove.x)
        {
            vec = new Vector3(maxMove.x, vec.y);
        }
        if (vec.x > minMove.x)
        {
            vec = new Vector3(minMove.x, vec.y);
        }
        if (vec.y < maxMove.y)
        {
            vec = new Vector3(vec.x, maxMove.y);
        }
        if (vec.y > minMove.y)
        {
            vec = new Vector3(vec.x, minMove.y);
        }
        // The content moves opposite to the target while the clip offset moves with it, which
        // keeps the clip region over the content.
        mPanelMove.transform.localPosition = new Vector3(-vec.x, -vec.y, 0);
        up.clipOffset = new Vector2(vec.x, vec.y);
    }
}

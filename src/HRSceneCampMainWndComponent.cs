/*
 * Drives the faction hub window. On Start it caches the grain, camp and player proxies, requests
 * rank and camp data, routes every child collider to one click dispatcher, sets the flag sprite
 * and faction name, fills the activity list and starts a once-per-second countdown tick. Activity
 * cards come from CampProxy.mActIdList, and each card's GameObject is renamed to its list index so
 * the click handler can parse that name back into an index. Lock overlays ("An") and red points
 * are worked out from activity score, from grain, resource and new-battle state, and from
 * per-activity level thresholds in camp base config. Activities that switch scenes send a fade-in
 * notification whose callback enters the target scene, and a flag lets only one such switch start
 * per component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;


/// <summary>
/// 阵营UI组件脚本
/// </summary>
/// 
public class HRSceneCampMainWndComponent : MonoBehaviour
{
    /// <summary>
    /// Source of the grain activity's open state and remaining seconds. Both InitItemData and the
    /// oneSecondRun tick read it.
    /// </summary>
    private CampGrainProxy mCampGrainProxy;
    private int id;
    private PUIWrapContent wrap;
    private GameObject heroModel1;

    private CampProxy proxy;//阵营数据更新 
    /// <summary>
    /// Player data holder. Start and InitData both take playerBaseInfo from it into the info field.
    /// </summary>
    private PlayerProxy proxy1;

    public PUIWrapContent CampShow;

    protected GameObject Rank;
    protected GameObject Rank1;
    protected GameObject Rank2;

    /// <summary>
    /// Countdown label that oneSecondRun updates. It is null whenever no card needs a live
    /// countdown. InitItemData binds it, and oneSecondRun drops it once the time runs out.
    /// </summary>
    private UILabel pLessTime;

    public bool DebugSign = true;

    /// <summary>
    /// Replaced in Start and InitData by the PlayerProxy's playerBaseInfo. Its campID picks the
    /// flag, its level decides level locks, and its mainRoleID picks office sprites. The fresh
    /// instance only fills the gap before Start runs.
    /// </summary>
    private PlayerBaseInfo info = new PlayerBaseInfo();

    /// <summary>
    /// NGRoleScore  排名服务器属性变量
    /// </summary>
    List<NGRoleScore> list1 = new List<NGRoleScore>();

    /// <summary>
    /// 每周积分显示 1 简单 2 较难 3 困难
    /// </summary>
    protected int mCampBtnType = 1;

    /// <summary>
    /// One-shot guard shared by OpenCampRes, OpenCampGrain and OpenCampThrough. It is set before
    /// the fade-in is requested and is never cleared in this class, so repeated clicks cannot queue
    /// a second scene switch.
    /// </summary>
    private bool clickCampItemOpen = false;

    /// <summary>
    /// Public switch read only by the "An" click branch. When it is false, clicking a locked card
    /// shows a tip instead of opening the card's activity.
    /// </summary>
    public bool OpenActD;

    void Start()
    {
        SetMainSceneAndModelState(false);

        mCampGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Both rank requests go out before any UI is filled. Start does not read their results.
        proxy.SendRoleRank(1);
        proxy.SendRoleRank(0);
        info = proxy1.playerBaseInfo;

        // The true argument includes inactive children. Every object with a BoxCollider ends up in
        // DealClickUIButton, which tells buttons apart only by GameObject name, so a new button
        // needs a distinct name and a branch there.
        BoxCollider[] bcs = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider bc in bcs)
        {
            UIEventListener eventListener = UIEventListener.Get(bc.gameObject);
            eventListener.onClick = DealClickUIButton;
        }

        // Only campID values 1 to 4 change the flag. Any other value leaves the sprite set in the
        // prefab.
        if (info.campID == 1)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Flag").spriteName = "SG2_UI_BCamp_Flag4";
        }
        else if (info.campID == 2)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Flag").spriteName = "SG2_UI_BCamp_Flag1";

        }
        else if (info.campID == 3)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Flag").spriteName = "SG2_UI_BCamp_Flag2";

        }
        else if (info.campID == 4)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Flag").spriteName = "SG2_UI_BCamp_Flag3";
        }

        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Anchor/Tips").text = string.Format("{0}", proxy.GetRoleCampName(info.campID));

        // The camp data request is asynchronous. InitData just below uses whatever mActIdList
        // already holds.
        proxy.SendGetCampDatas();

        InitData();
        
        // Starts the countdown tick right away and then repeats it every second. Each tick is
        // cheap when pLessTime is null.
        InvokeRepeating("oneSecondRun", 0f, 1f);
    }

    private void SetMainSceneAndModelState(bool show)
    {        
    }

    /// <summary>
    /// Refreshes the grain countdown label. When remaining time drops to zero or below, it clears
    /// the text and forgets the label, so later ticks do nothing until InitItemData binds a label
    /// again.
    /// </summary>
    private void oneSecondRun()
    {

        if (pLessTime != null && mCampGrainProxy != null)
        {
            if (mCampGrainProxy.GetGrainLessTime() > 0)
            {
                pLessTime.text = string.Format(Game.GetLanguageByKey("CampGrainUI00000048"), PublicFunction.TransTimeSecondIntToString(mCampGrainProxy.GetGrainLessTime()));
            }
            else
            {
                // Clearing the text before dropping the reference keeps the card from showing a
                // stale last value.
                pLessTime.text = null;
                pLessTime = null;
            }
        }
    }

    private void InitDataRank2()
    {
    }

    /// <summary>
    /// Fills one office row for index 0 to 5. Rows map to CampOfficeRightDic keys in reverse order,
    /// so index 0 reads key 6 and index 5 reads key 1. Only index 0 gets the distinct background.
    /// </summary>
    private void InitItemDataShow(GameObject item, int index)
    {
        UILabel TiP = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "TiP");
        UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BG");
        UISprite Hand = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Hand");
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
        UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        UILabel Text1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text1");
        UILabel Text2 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text2");
        
        ShowNameAndTip(Name, TiP, index);
        // Example: index 2 reads CampOfficeRightDic()[4], so Text shows that office's name and
        // Text1 shows its ThroughOnceMoreNum. An index above 5 would ask for a key below 1.
        Text.text = string.Format(Game.GetLanguageByKey("CampUI00000005"), Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[6 - index].OfficeName));
        if (index == 0)
        {
            BG.spriteName = "SG_UI_BCAMP_tq_jzBAR";
        }
        else
        {
            BG.spriteName = "SG_UI_BVIP_BK";
        }

        Text1.text = string.Format(Game.GetLanguageByKey("CampUI00000006"), DBStore.instance.CampOfficeRightDic()[6 - index].ThroughOnceMoreNum);
        Text2.text = string.Format("[b]", "");

        ShowHandSprName(Hand, index);


        Hand.MakePixelPerfect();
    }

    /// <summary>
    /// Picks the office portrait for rows 0 to 5. Each row has two variants: the plain name when
    /// mainRoleID equals 10000001, and the name with an "n" suffix otherwise. Other indexes leave
    /// the sprite as it was.
    /// </summary>
    private void ShowHandSprName(UISprite Hand, int index)
    {
        if (index == 0)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_junzhu_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_junzhu_TQn";
            }
        }
        else if (index == 1)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_chengxiang_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_chengxiang_TQn";
            }
        }
        else if (index == 2)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_taiwei_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_taiwei_TQn";
            }
        }
        else if (index == 3)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_jiangjun_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_jiangjun_TQn";
            }
        }
        else if (index == 4)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_dudu_TQ";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_dudu_TQn";
            }
        }
        else if (index == 5)
        {
            if (info.mainRoleID == 10000001)
            {
                Hand.spriteName = "SG_UI_BCAMP_taiwei_YQSW";
            }
            else
            {
                Hand.spriteName = "SG_UI_BCAMP_taiwei_YQSWn";
            }
        }
    }

    /// <summary>
    /// Sets the row title and tip from fixed language keys. Titles run from MainUI00006 down to
    /// MainUI00001 as index goes from 0 to 5. Indexes outside 0 to 5 leave both labels untouched.
    /// </summary>
    private void ShowNameAndTip(UILabel Name, UILabel TiP, int index)
    {
        if (index == 0)
        {
            Name.text = Game.GetLanguageByKey("MainUI00006");
            TiP.text = Game.GetLanguageByKey("CampUI00000004");
        }
        else if (index == 1)
        {
            Name.text = Game.GetLanguageByKey("MainUI00005");
            TiP.text = Game.GetLanguageByKey("CampUI00000034");
        }
        else if (index == 2)
        {
            Name.text = Game.GetLanguageByKey("MainUI00004");
            TiP.text = Game.GetLanguageByKey("CampUI00000035");
        }
        else if (index == 3)
        {
            Name.text = Game.GetLanguageByKey("MainUI00003");
            TiP.text = Game.GetLanguageByKey("CampUI00000036");
        }
        else if (index == 4)
        {
            Name.text = Game.GetLanguageByKey("MainUI00002");
            TiP.text = Game.GetLanguageByKey("CampUI00000037");
        }
        else if (index == 5)
        {
            Name.text = Game.GetLanguageByKey("MainUI00001");
            TiP.text = Game.GetLanguageByKey("CampUI00000038");
        }
    }

    /// <summary>
    /// 设置英雄模型
    /// </summary>
    /// <param name="id"></param>
    /// <param name="prefab"></param>
    /// <param name="userData"></param>
    private void SetHeroModel(string id, UnityEngine.Object prefab, object userData = null)
    {
        // Clears every child of heroModel1 first, so at most one model sits under it. A null prefab
        // just leaves it empty.
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        if (prefab != null)
        {
            GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;

            float scale = go.transform.localScale.x;
            int HeroGoods = 150000;
            // The size is float math. A prefab with localScale.x 1 gives 80 × 1 × 150000 / 100000
            // × 1.5 = 180, and a scale of 0.5 gives 90.
            float size = 80f * scale * HeroGoods / 100000 * 1.5f;
            go.transform.parent = heroModel1.transform;
            go.transform.localRotation = new Quaternion(0, 180, 0, 0);
            go.transform.localScale = new Vector3(size, size, size);
            go.transform.localPosition = new Vector3(0f, 0, 0f);
        }
    }

    /// <summary>
    /// 拖拽容器作用，用来获得带拖拽容器时实际索引
    /// </summary>
    private void WhenDragFinish1(GameObject obj)
    {
        // Converts the wrap item's 0-based index into the 1-based level that InitDataSoHard
        // expects.
        int wrapIndex = wrap.GetIndex(obj);
        InitDataSoHard(wrapIndex + 1);
    }

    //  攻打等级更换排行数据
    private void InitDataSoHard(int lv)
    {
    }

    /// <summary>
    /// Fetches the proxies again so it also works when called from outside before Start (the
    /// activity notice held while the window opened). It then prepares mActIdList and points the
    /// wrap content at it.
    /// </summary>
    public void InitData()
    {
        mCampGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;

        proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        id = proxy.mActId - 2;
        // Removes only the first entry with campId 2, then stops. The removal changes the
        // CampProxy's shared list in place, so other readers of mActIdList see it too.
        for (int i = 0; i < proxy.mActIdList.Count; i++)
        {
            if (proxy.mActIdList[i].campId == 2)
            {
                proxy.mActIdList.Remove(proxy.mActIdList[i]);
                break;
            }
        }
        // maxNum is taken after the removal, so the wrap content never asks for an index beyond
        // the trimmed list.
        CampShow.maxNum = proxy.mActIdList.Count;
        CampShow.first = 0;

        // Scrolling reuses items through InitItemData. Clicks on wrap items go through the same
        // dispatcher as the colliders wired in Start.
        CampShow.updateItemCallback = InitItemData;
        CampShow.clickCallback = DealClickUIButton;

        // Seeds the four prefab children named "0" to "3" directly. InitItemData renames each one
        // to its index, which here keeps the names as they were.
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "0").gameObject, 0);
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "1").gameObject, 1);
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "2").gameObject, 2);
        InitItemData(PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "3").gameObject, 3);
    }

    /// <summary>
    /// Refreshes only the child currently named "0". Because InitItemData renames items to their
    /// data index, that is the item last filled with entry 0. Nothing happens when no such child
    /// exists.
    /// </summary>
    public void RefreshCampThroughItem()
    {
        Transform trans = PublicFunction.GetComponentByLocalPath<Transform>(CampShow.gameObject, "0");
        if (trans != null && trans.gameObject != null)
        {
            InitItemData(trans.gameObject, 0);
        }
    }

    /// <summary>
    /// 条目初始化
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void InitItemData(GameObject item, int index)
    {
        // The rename has to happen before the early return. DealClickUIButton parses the parent's
        // name to find the entry, so a stale name would open the wrong activity.
        item.name = index.ToString();

        // With no proxy, an empty list or an index past the list end, the item keeps whatever it
        // showed before, apart from its new name.
        if (proxy == null || proxy.mActIdList.Count == 0 || index >= proxy.mActIdList.Count) return;

        // This local info is the activity entry and hides the player info field. The level checks
        // below use this.info to reach the player. The index must be below mActIdList.Count.
        NGCampInfo info = proxy.mActIdList[index];
        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "SpriteBG1/Label");
        UILabel mLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "SpriteBG1/Label1");
        UISprite mSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG1");
        GameObject An = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "An").gameObject;
        UISprite RedPoint = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG1/Light");

        UILabel mLabel2 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "SpriteBG1/LessTime");
        // Items are recycled, so the countdown text is cleared before each refill.
        mLabel2.text = null;

        // The red point starts hidden and is turned on only by the checks below. Later checks can
        // hide it again.
        RedPoint.gameObject.SetActive(false);
        ChangeText1(info.campId, mLabel, mLabel1, mSprite);
        if (info.campId == 4)
        {
            if (mCampGrainProxy.IsOpenGrain())
            {
                RedPoint.gameObject.SetActive(true);
            }

            // Binding pLessTime and ticking at once shows the countdown without waiting a second.
            // Only one label is tracked, so the last grain card filled wins.
            if (mCampGrainProxy.GetGrainLessTime() > 0)
            {
                pLessTime = mLabel2;
                oneSecondRun();
            }
        }
        if (info.campId == 3 && mCampGrainProxy.IsOpenRes())
        {
            RedPoint.gameObject.SetActive(true);
        }
        // A zero score locks the card and disables its Choose1 collider. The new-battle card
        // (campId 5) is the only exception.
        if (info.score == 0 && info.campId != 5)
        {
            PublicFunction.GetComponentByLocalPath<BoxCollider>(item.gameObject, "Choose1").enabled = false;
            RedPoint.gameObject.SetActive(false);
            An.SetActive(true);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<BoxCollider>(item.gameObject, "Choose1").enabled = true;
            An.SetActive(false);
        }
        // The grain card also locks when IsOpenGrainInTime(0) is false, even if its score is
        // nonzero.
        if (info.campId == 4)
        {
            if (!mCampGrainProxy.IsOpenGrainInTime(0))
            {
                An.SetActive(true);
            }
        }

        if (info.campId == 5)
        {
            PlayerCampNewBattleProxy newBatlleproxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
            bool isOpen = newBatlleproxy.GetNewBattleIsOpen().isopen;
            if (!isOpen)
            {
                An.SetActive(true);
            }
        }

        // This check runs after the zero-score reset, so for campId 1 the CampThroughProxy result
        // decides the red point in every case.
        if (info.campId == 1)
        {
            CampThroughProxy proxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
            if (proxy.ShowCampThroughHit())
            {
                RedPoint.gameObject.SetActive(true);
            }
            else
            {
                RedPoint.gameObject.SetActive(false);
            }
        }

        // Level thresholds come from camp base config: campId 1 uses key 72, 2 uses 73, 3 uses 75,
        // 4 uses 76 and 5 uses 74. DealClickUIButton repeats the same mapping twice, so all three
        // places must change together. int.Parse throws if a config Value is not an integer.
        if (info.campId == 1)
        {
            if (this.info.level < int.Parse(DBStore.instance.getCampBase(72).Value))
            {
                An.SetActive(true);
            }
        }
        else if (info.campId == 2)
        {
            if (this.info.level < int.Parse(DBStore.instance.getCampBase(73).Value))
            {
                An.SetActive(true);
            }
        }
        else if (info.campId == 3)
        {
            if (this.info.level < int.Parse(DBStore.instance.getCampBase(75).Value))
            {
                An.SetActive(true);
            }
        }
        else if (info.campId == 4)
        {
            if (this.info.level < int.Parse(DBStore.instance.getCampBase(76).Value))
            {
                An.SetActive(true);
            }
        }
        else if (info.campId == 5)
        {
            if (this.info.level < int.Parse(DBStore.instance.getCampBase(74).Value))
            {
                An.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 更换美术字样
    /// </summary>
    /// <param name="id"></param>
    /// <param name="mLabel"></param>
    private void ChangeText1(int id, UILabel mLabel, UILabel mLabel1, UISprite mSprite)
    {
        // Sets the two card captions for activity ids 1 to 5. Ids 1 and 2 share the same top
        // caption. An unknown id logs a warning and leaves the previous captions, which matters
        // for recycled items.
        if (id == 1)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000007"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampUI00000003"));
        }
        else if (id == 2)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000007"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampTurntableUI00000001"));
        }
        else if (id == 3)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000008"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampChooseUI00000007"));
        }
        else if (id == 4)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000009"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampChooseUI00000008"));
        }
        else if (id == 5)
        {
            mLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000010"));
            mLabel1.text = string.Format("[b][i]{0}", Game.GetLanguageByKey("CampChooseUI00000009"));
        }
        else
        {
            Debug.LogWarning("id异常 ：" + id);
        }
    }

    public void OpenBtn1(int id, bool bol)
    {
    }

    public void OpenBtn2()
    {
    }

    /// <summary>
    /// Builds the office summary label in three coloured parts: previous office name,
    /// nationContribute, and current office name. Argument {3} inserts the line breaks. When
    /// mSelfRank has no entry in CampOfficeRightDic, mLastSelfRank's name is used in both places.
    /// mLastSelfRank must always be a valid key.
    /// </summary>
    public void RefreshGolds()
    {
        UILabel mCampChoose_rightNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Text2");
        if (DBStore.instance.CampOfficeRightDic().ContainsKey(CampProxy.mSelfRank))
        {
            mCampChoose_rightNum.text = string.Format("[b][448300]{0}[-]{3}[4f392c]{1}[-] {3}[00618a]{2}[-]",
                Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[CampProxy.mLastSelfRank].OfficeName),
            info.nationContribute, Game.GetLanguageByKey(
                DBStore.instance.CampOfficeRightDic()[CampProxy.mSelfRank].OfficeName), "\n");
        }
        else
        {
            mCampChoose_rightNum.text = string.Format("[b][448300]{0}[-]{3}[4f392c]{1}[-] {3}[00618a]{2}[-]",
                Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[CampProxy.mLastSelfRank].OfficeName),
            info.nationContribute, Game.GetLanguageByKey(
                DBStore.instance.CampOfficeRightDic()[CampProxy.mLastSelfRank].OfficeName), "\n");

        }
    }


    /// <summary>
    /// 简单难度 较难难度 的条目
    /// </summary>
    private void InitItem1Data(GameObject item, int index)
    {

        // Fills one weekly ranking row from list1[index]. mCampBtnType picks the data set: 1 reads
        // mWeekDicInfo1 with office-based rank sprites, and 2 reads mWeekDicInfo2 with trophy or
        // number ranks and a visible score.
        UILabel Order = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label1");
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label2");
        UILabel TempScore = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label3");
        UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Label3/bg");
        UILabel UnionName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label4");
        UILabel Label5 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label5");
        UISprite SprRank = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SprRank");
        UILabel TexRank = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "TexRank");
        UILabel SprRankLab = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "SprRank/Label");
        SprRankLab.text = null;
        UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        Order.text = string.Format("[b][D30900]{0}", index + 1);

        // Type 1 hides the score background and score text and shows the office sprite instead of
        // a rank number.
        if (mCampBtnType == 1)
        {
            //赋值
            BG.enabled = false;

            TexRank.text = string.Empty;
            SprRank.enabled = true;

            ShowSprRankByOffice(SprRank, SprRankLab, index);

            // Direct dictionary indexing throws if the roleId is missing. Only
            // SetIconByWeekDicInfo guards with ContainsKey.
            Name.text = string.Format("[b][513B2D]{0}", proxy.mWeekDicInfo1[list1[index].roleId].roleName);
            SprRank.MakePixelPerfect();

            TempScore.text = null;

            SetIconByWeekDicInfo(proxy.mWeekDicInfo1, Label5, Icon, index);

            if (proxy.mWeekDicInfo1[list1[index].roleId].leagueName != string.Empty)
            {
                UnionName.text = string.Format("[b][8D7871]{1}[513B2D]{0}", proxy.mWeekDicInfo1[list1[index].roleId].leagueName, Game.GetLanguageByKey("IngameUI0018"));
            }
            else
            {
                UnionName.text = string.Format("[b][8D7871]{1}[513B2D]{0}", Game.GetLanguageByKey("CampUI00000016"), Game.GetLanguageByKey("IngameUI0018"));
            }
        }
        else if (mCampBtnType == 2)
        {
            BG.enabled = true;

            if (proxy.mWeekDicInfo2[list1[index].roleId].leagueName != string.Empty)
            {
                UnionName.text = string.Format("[b][8D7871]{1}[513B2D]{0}", proxy.mWeekDicInfo2[list1[index].roleId].leagueName, Game.GetLanguageByKey("IngameUI0018"));
            }
            else
            {
                UnionName.text = string.Format("[b][8D7871]{1}[513B2D]{0}", Game.GetLanguageByKey("CampUI00000016"), Game.GetLanguageByKey("IngameUI0018"));
            }

            Name.text = string.Format("[b][513B2D]{0}", proxy.mWeekDicInfo2[list1[index].roleId].roleName);

            // The top three get trophy sprites SG_UI_BPVP_1 to SG_UI_BPVP_3, built from index + 1.
            // Lower ranks show the number as text and hide the sprite.
            if (index == 0 || index == 1 || index == 2)
            {
                //积分前三名 奖杯排名 无数字
                TexRank.text = string.Empty;
                SprRank.enabled = true;
                SprRank.spriteName = "SG_UI_BPVP_" + (index + 1);
                SprRank.MakePixelPerfect();
            }
            else
            {
                //蛋壳排名 显示数字
                TexRank.text = string.Format("[b]{0}", index + 1);
                SprRank.enabled = false;
            }

            TempScore.text = string.Format("[b]{0}", list1[index].score);

            SetIconByWeekDicInfo(proxy.mWeekDicInfo2, Label5, Icon, index);
        }
        // This final assignment decides what Order shows. CampOfficeRankDic is looked up by
        // 1-based rank and gives an Office key, which CampOfficeRightDic turns into a name. For
        // example, index 0 reads rank 1's office.
        Order.text = string.Format("[b][D30900]{0}", Game.GetLanguageByKey(DBStore.instance.CampOfficeRightDic()[DBStore.instance.CampOfficeRankDic()[index + 1].Office].OfficeName));
    }

    /// <summary>
    /// Fills power, avatar and hero level only when the role exists in the given dictionary.
    /// Otherwise it logs the roleId and leaves the row's icon and power text as they were.
    /// </summary>
    private void SetIconByWeekDicInfo(Dictionary<uint, RoleShowInfo> info, UILabel Label5, UISprite Icon, int index)
    {
        if (info.ContainsKey(list1[index].roleId))
        {
            Label5.text = string.Format("[b]{0}", info[list1[index].roleId].mainFormPower);
            InitIcon((int)info[list1[index].roleId].avatarId, Icon.gameObject, info[list1[index].roleId].campTitle)
                .GetComponent<UIIconManager>().SetNewHeroLv(info[list1[index].roleId].level);
            // The icon is shrunk to 0.7. The Icon widget's own sprite is turned off, while the
            // hero icon built under it by InitIcon stays visible.
            Icon.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            Icon.enabled = false;
        }
        else
        {
            Debug.LogWarning(list1[index].roleId);
        }
    }

    /// <summary>
    /// Maps the 1-based rank's Office value (6 down to 2) to label keys MainUI00011 down to
    /// MainUI00007. All of them use the same sprite. Any other Office value leaves the sprite
    /// unchanged, and the label stays as the caller cleared it.
    /// </summary>
    private void ShowSprRankByOffice(UISprite SprRank, UILabel SprRankLab, int index)
    {
        if (DBStore.instance.CampOfficeRankDic()[index + 1].Office == 6)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00011");
        }
        else if (DBStore.instance.CampOfficeRankDic()[index + 1].Office == 5)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00010");
        }
        else if (DBStore.instance.CampOfficeRankDic()[index + 1].Office == 4)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00009");
        }
        else if (DBStore.instance.CampOfficeRankDic()[index + 1].Office == 3)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00008");
        }
        else if (DBStore.instance.CampOfficeRankDic()[index + 1].Office == 2)
        {
            SprRank.spriteName = "SG_UI_BCAMP_junzhu";
            SprRankLab.text = Game.GetLanguageByKey("MainUI00007");
        }
    }

    /// <summary>
    /// Reuses an existing child named "BtnIcon" under mIcon when there is one, so refreshing a
    /// recycled row does not stack extra icons. Otherwise it asks the resource manager for a new
    /// icon.
    /// </summary>
    private GameObject InitIcon(int idd, GameObject mIcon, int tld)
    {
        bool hasBtnIcon = false;
        GameObject heroIcon = null;
        Transform tFrom = mIcon.transform;
        // The loop does not stop at the first match. If several children are named "BtnIcon", the
        // last one returned is the one used.
        for (int i = 0; i < tFrom.childCount; i++)
        {
            GameObject tempBtn = tFrom.GetChild(i).gameObject;
            if (tempBtn.name == "BtnIcon")
            {
                heroIcon = Game.GetResourceManager().GetIconByKey(tempBtn, idd,
                    IconType.HeroIcon, 8, IconSize.Fine);
                hasBtnIcon = true;
            }
        }
        if (!hasBtnIcon)
        {
            heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, idd,
                IconType.HeroIcon, 8, IconSize.Fine);
        }

        // The collider is disabled so clicks on the avatar do not reach DealClickUIButton.
        heroIcon.GetComponent<BoxCollider>().enabled = false;
        heroIcon.transform.parent = mIcon.transform;
        heroIcon.transform.localPosition = Vector3.zero; //new avatar
        heroIcon.transform.localScale = Vector3.one;
        // Renaming to "BtnIcon" is what lets the next call find and reuse this object.
        heroIcon.name = "BtnIcon";
        heroIcon.SetActive(true);

        heroIcon.GetComponent<UIIconManager>().SetPlayerIcon(idd, tld);
        return heroIcon.gameObject;
    }

    /// <summary>
    /// Opens the turntable window only while CampProxy.mCloseTimeout is positive. Otherwise it
    /// shows the Des0xC504 tip.
    /// </summary>
    public void OpenWndPlayerCampTurntableWnd()
    {
        if (CampProxy.mCloseTimeout > 0)
            Game.GetUIManager().OpenWnd(PlayerCampTurntableWnd.NAME, true, true, null, EUILayer.MaxLayer);
        else
            Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, Game.GetLanguageByKey("Des0xC504"));
    }

    /// <summary>
    /// Single click router for colliders and wrap items. It tells buttons apart only by GameObject
    /// name. For card buttons it recovers the activity index from the parent's name, which
    /// InitItemData set.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        GameObject mClickBtn = clickBtn;

        if (mClickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME,false);
            SetMainSceneAndModelState(true);
        }
        else if (mClickBtn.name.Equals("BtnShop"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
            // The shop window opens first. Then isRecvData is cleared and mTypeSign is set to 6
            // before SendShopDatasItems goes out.
            MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
            if (proxy != null)
            {
                proxy.isRecvData = false;
                PlayerShopWnd.mTypeSign = 6;
                proxy.SendShopDatasItems();

            }
        }
        else if (mClickBtn.name.Equals("No") || mClickBtn.name.Equals("ChBtn1") || mClickBtn.name.Equals("ChBtn2") ||
              mClickBtn.name.Equals("ChBtn3") || mClickBtn.name.Equals("ChBtn4")
              || mClickBtn.name.Equals("No1") || mClickBtn.name.Equals("Btn1"))
        {

        }
        else if (mClickBtn.name.Equals("BtnShowTip"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Requests fresh camp data. OpenBtn2 does nothing in this class.
            proxy.SendGetCampDatas();
            OpenBtn2();
        }
        else if (mClickBtn.name.Equals("Btn2"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Closes this window before sending the camp data request and opening PlayerCampWnd.
            // mBianType is set before the request goes out.
            Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME,false);
            SetMainSceneAndModelState(true);
            proxy.mBianType = true;
            proxy.SendGetCampDatas();
            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
        else if (mClickBtn.name.Equals("Choose1"))
        {
            int selectIndex = 0;
            // If the parent name does not parse, selectIndex stays 0 and the first entry is used.
            int.TryParse(clickBtn.transform.parent.gameObject.name, out selectIndex);
            NGCampInfo info = proxy.mActIdList[selectIndex];
            // A zero-score card (except campId 5) only plays the 1002 sound. Any other card plays
            // 1001 and then checks its level threshold.
            if (info.score == 0 && info.campId != 5)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                if (info.campId == 1)
                {
                    if (this.info.level >= int.Parse(DBStore.instance.getCampBase(72).Value))
                    {
                        OpenCampThrough();
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(72).Value)));
                    }
                }
                else if (info.campId == 2)
                {
                    if (this.info.level >= int.Parse(DBStore.instance.getCampBase(73).Value))
                    {
                        proxy.SendTurnItems();
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(73).Value)));
                    }
                }
                else if (info.campId == 3)
                {
                    if (this.info.level >= int.Parse(DBStore.instance.getCampBase(75).Value))
                    {
                        // CampResWnd.mIsInBattle is reset to 0 before the resource scene switch
                        // starts.
                        CampResWnd.mIsInBattle = 0;
                        OpenCampRes();
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(75).Value)));
                    }
                }
                else if (info.campId == 4)
                {
                  
                    if (this.info.level >= int.Parse(DBStore.instance.getCampBase(76).Value))
                    {
                        OpenCampGrain();
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(76).Value)));
                    }
                }
                else if (info.campId == 5)
                {
                    if (this.info.level >= int.Parse(DBStore.instance.getCampBase(74).Value))
                    {
                        PlayerCampNewBattleProxy newBatlleproxy = Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME) as PlayerCampNewBattleProxy;
                        // The new-battle window opens first and then this window closes. No
                        // fade-in or guard flag is involved.
                        Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false,false,null,EUILayer.MaxLayer);
                        Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME,false);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(74).Value)));
                    }
                }
            }

        }
        else if (mClickBtn.name.Equals("An"))
        {
            // Handles clicks on the lock overlay. It first shows the required level if the player
            // is below it. Otherwise it picks an action from the card's background sprite name,
            // not from campId.
            Game.GetAudioManager().PlayUIAudio(1002);
            int selectIndex = 0;
            int.TryParse(clickBtn.transform.parent.gameObject.name, out selectIndex);
            NGCampInfo info = proxy.mActIdList[selectIndex];
            if (info.campId == 1)
            {
                if (this.info.level < int.Parse(DBStore.instance.getCampBase(72).Value))
                {
                    Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(72).Value)));
                    return;
                }
            }
            else if (info.campId == 2)
            {
                if (this.info.level < int.Parse(DBStore.instance.getCampBase(73).Value))
                {
                    Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(73).Value)));
                    return;
                }
            }
            else if (info.campId == 3)
            {
                if (this.info.level < int.Parse(DBStore.instance.getCampBase(75).Value))
                {
                    Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(75).Value)));
                    return;
                }
            }
            else if (info.campId == 4)
            {
                if (this.info.level < int.Parse(DBStore.instance.getCampBase(76).Value))
                {
                    Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(76).Value)));
                    return;
                }
            }
            else if (info.campId == 5)
            {
                if (this.info.level < int.Parse(DBStore.instance.getCampBase(74).Value))
                {
                    Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(74).Value)));
                    return;
                }
            }

            // The sprite names compared here come from the prefab or other code, since ChangeText1
            // never sets mSprite. Cards whose sprite matches none of the names do nothing.
            UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(clickBtn.transform.parent.gameObject, "SpriteBG1");
            if (BG.spriteName == "SG2_UI_BCamp_Card2")
            {
                if (OpenActD)
                {
                    OpenCampGrain();
                }
                else
                {
                    Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, Game.GetLanguageByKey("CampUI00000009"));
                }
            }
            else if (BG.spriteName == "SG2_UI_BCamp_Card4")
            {
                if (this.info.level >= int.Parse(DBStore.instance.getCampBase(74).Value))
                {
                    if (OpenActD)
                    {
                        Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false,false,null,EUILayer.MaxLayer);
                        Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME,false);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, Game.GetLanguageByKey("CampUI00000010"));
                    }
                }
                else
                {
                    Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, string.Format(Game.GetLanguageByKey("OpenLevel10001"), int.Parse(DBStore.instance.getCampBase(74).Value)));
                }
            }
            else if (BG.spriteName == "SG2_UI_BCamp_Card1")
            {
                if (OpenActD)
                {
                    OpenCampRes();
                }
                else
                {
                    Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, Game.GetLanguageByKey("CampUI00000008"));
                }
            }
            else if (BG.spriteName == "SG_UI_BCAMP_DZP")
            {

                // The SG_UI_BCAMP_DZP card only shows the same tip that
                // OpenWndPlayerCampTurntableWnd shows when closed.
                Facade.Instance.SendNotification(MessageDef.MSG_SHOW_TIPSINFO, Game.GetLanguageByKey("Des0xC504"));
            }
        }
    }

    private void CloseShow()
    {
    }

    private void OpenShow()
    {
        // The coroutine yields once, so it resumes on the next frame and then ends.
        StartCoroutine(OpenShow1());
    }

    private IEnumerator OpenShow1()
    {
        yield return 1;
    }

    #region TopLoadingWnd 回调方法

    /// <summary>
    /// 界面加载完成后回调
    /// </summary>
    public void ToCampResSceneFadeInSceneLoadingEnd()
    {
        // Runs as the fade-in callback once the loading screen is up, and enters the resource
        // scene.
        CampResScene toScene = Game.GetScenesManager().GetCampResScene();
        toScene.EnterScene(CampResScene.NAME);
    }

    public void OpenCampRes()
    {
        // Once any scene switch has started, later calls return at once.
        if (clickCampItemOpen)
        {
            return;
        }
        this.clickCampItemOpen = true;
        // Sends a delegate instead of changing scenes directly. The scene change happens only when
        // TopLoadingWnd calls back after its fade-in.
        Facade.Instance.SendNotification(MessageDef.MSG_FADE_IN, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampResSceneFadeInSceneLoadingEnd));
    }

    /// <summary>
    /// 界面加载完成后回调
    /// </summary>
    public void ToCampGrainSceneFadeInSceneLoadingEnd()
    {
        CampGrainScene toScene = Game.GetScenesManager().GetCampGrainScene();
        toScene.EnterScene(CampGrainScene.NAME);
    }

    public void OpenCampGrain()
    {
        if (clickCampItemOpen == true)
        {
            return;
        }
        this.clickCampItemOpen = true;
        Facade.Instance.SendNotification(MessageDef.MSG_FADE_IN, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampGrainSceneFadeInSceneLoadingEnd));
    }


    public void OpenCampThrough()
    {
        if (clickCampItemOpen)
        {
            return;
        }
        this.clickCampItemOpen = true;
        Facade.Instance.SendNotification(MessageDef.MSG_FADE_IN, new TopLoadingWnd.SceneLoadingFadeInEnd(ToCampThroughFadeInSceneLoadingEnd));
    }

    /// <summary>
    /// 界面加载完成后回调
    /// </summary>
    public void ToCampThroughFadeInSceneLoadingEnd()
    {
        // The new window opens after CloseAllWndExceptTop. Opening it first would let that call
        // close it again.
        CampThroughScene toScene = Game.GetScenesManager().GetCampThroughScene();
        toScene.EnterScene(CampThroughScene.NAME);
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetUIManager().OpenWnd(NewCampThroughWnd.NAME,true,true,null,EUILayer.MaxLayer);
    }

    #endregion
}

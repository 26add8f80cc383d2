/*
 * Runs the lineup window for an event stage, holding six formation slots and a scrolling list of
 * recruited heroes. GainHeroEmbattle restores the lineup saved in PlayerPrefs for this player and
 * activity, filters and sorts the heroes by the activity's limits, and splits them by job. It then
 * fills the list and reads the slot cap for the player's level. SaveEmbatle is the shared state:
 * six entries indexed by slot, each a hero uid or 0, read by list cells, cap checks and the battle
 * request. MSGUpBattle places heroes, MSGUnBattle removes them and SetHeroEnterCamp moves them
 * between slots, each keeping sum, totalForce, slot cards and labels in step. MSGCloseWnd and
 * MSGCombat recheck the per-job caps before opening the stage info or entering the battle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

public class UI_ActivityEmbattleWnd : MonoBehaviour
{
    //上阵武将信息
    List<RecruitHero> heroSortList = new List<RecruitHero>();
    float oneTime = 1.0f;
    float twoTime = 2.0f;

	IDictionary<ulong,UI_HeroItem> heroItemDic = new Dictionary<ulong,UI_HeroItem>();

    //各类型武将信息
    List<RecruitHero> defenseList = new List<RecruitHero>();
    List<RecruitHero> atkList = new List<RecruitHero>();
    List<RecruitHero> snipeList = new List<RecruitHero>();
    List<RecruitHero> assistList = new List<RecruitHero>();
    List<RecruitHero> mAtkList = new List<RecruitHero>();

    IDictionary<ulong, RecruitHero> heroSortDic = new Dictionary<ulong, RecruitHero>();

    public UI_ActivityWndComponent actWndComp;
    public UI_EmbattleHeroItem heroItem;

    //按钮
    public GameObject close;

    //按钮移动parent
    public GameObject movePar;

    //头像种类
    public EmbattleHeroTypeBtn allTypeBtn;
    public EmbattleHeroTypeBtn defenseTypeBtn;
    public EmbattleHeroTypeBtn atkTypeBtn;
    public EmbattleHeroTypeBtn snipeTypeBtn;
    public EmbattleHeroTypeBtn assistTypeBtn;
    public EmbattleHeroTypeBtn matkTypeBtn;

    //遍历
    public PUIWrapContent wrap;
    /// <summary>
    /// Hero count of the list currently shown; InitHeroItemDataMain hides every cell whose list
    /// index reaches it.
    /// </summary>
    public int num;
    //每一种类个数
    protected int EachTypeNum;
    //每个之间间隔
    protected int EachTypeSpacing;

    public UILabel sumLab;
    public UILabel fight;
    public UILabel limitLab;

    /// <summary>
    /// Formation slots indexed 0 to 5. MSGUnBattle and RefreshEmbattleHero turn a 1-based pos into
    /// efp[pos - 1], so the array must be ordered so that efp[k].pos is k + 1. The card placed in a
    /// slot is destroyed by this class whenever that slot is cleared or refilled.
    /// </summary>
    public EmbattleFormationPos[] efp;

    public GameObject combatBtn;

    /// <summary>
    /// Lineup size cap; 6 until JudgeData replaces it with the FormNum unlocked at the player's
    /// level, which is 0 when no entry is unlocked.
    /// </summary>
    int MaxSum = 6;
    //保存上阵武将的武将ID
    List<uint> SaveEmbatle = new List<uint>();
    ulong[] embattleTid = new ulong[6];
    //保存当前武将的uID
    ulong currentID;
    //当前上阵数
    int sum;
    //总战力
    float totalForce;

    /// <summary>
    /// Current filter; it keeps its value between GainHeroEmbattle calls, starting at All, and
    /// InitHeroItemData picks the list to index from it, so it must be set before the list is
    /// rebuilt.
    /// </summary>
    EmbattleHeroType type;
    /// <summary>
    /// Compared with each cell's list index in InitHeroItemData; nothing in this class assigns it,
    /// so it stays 0 and guideObj becomes the cell showing the first hero of the current list.
    /// </summary>
    int index;

    int activityID;
    int actFightID;

    /// <summary>
    /// Total power when the window was filled; the animated power label always counts from this
    /// baseline rather than from the last value shown.
    /// </summary>
    int originalFight;

    /// <summary>
    /// Passed unchanged to EnterAcitivityBattle.
    /// </summary>
    int star;

    //首位武将
    GameObject guideObj;

    int heroNum;
    RecruitHero itemInfo;
    /// <summary>
    /// Set by the first accepted MSGCombat and never cleared in this class, so later combat clicks
    /// on the same component do not start a second battle.
    /// </summary>
    bool isActive;

    /// <summary>
    /// Start is called before the first frame update
    /// </summary>
    void Start()
    {
        // Only the close, filter and combat buttons are wired here; slot clicks are wired in
        // ClassifyHeroType and list cell clicks in InitHeroItemData each time the lineup is
        // rebuilt. All six filter buttons share MSGHeroType, which reads the clicked button's own
        // type value.
        UIEventListener.Get(close).onClick = MSGCloseWnd;
        UIEventListener.Get(allTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(defenseTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(atkTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(snipeTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(assistTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(matkTypeBtn.gameObject).onClick = MSGHeroType;

        UIEventListener.Get(combatBtn).onClick = MSGCombat;
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {

    }

    /// <summary>
    /// 获得上阵武将信息
    /// </summary>
    /// <param name="activityID">Activity ID.</param>
    /// <param name="actFightID">Activity fight ID.</param>
    /// <param name="star">Star.</param>
    public void GainHeroEmbattle(int activityID,int actFightID,int star)
    {
        this.star = star;
        // Resets the lineup to six empty slots before restoring, so nothing from an earlier
        // activity carries over.
        SaveEmbatle = new List<uint>() { 0, 0, 0, 0, 0, 0 };
        embattleTid = new ulong[6];
        //添加首次默认武将上阵数据----
        PlayerProxy mPP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The save key is the user id followed directly by the activity id as text, e.g. user 1234
        // and activity 56 give "123456"; the value is read as comma-separated numbers, one per
        // slot in order.
        string key = string.Format("{0}{1}",mPP.playerBaseInfo.userID,activityID);
        string heroData = PlayerPrefs.GetString(key);
        HeroProxy mHP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        PlayerProxy mPPX = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        bool isSelect = false;
        // An empty or missing entry leaves every slot at 0. Each part goes through ulong.Parse and
        // uint.Parse, so it must be a plain number within uint range, and at most six parts fit
        // the six-entry arrays.
        if (heroData != string.Empty)
        {
            string[] heroDatabuff = heroData.Split(',');
            for (int i = 0; i < heroDatabuff.Length; ++i)
            {
                embattleTid[i] = ulong.Parse(heroDatabuff[i]);
                SaveEmbatle[i] = uint.Parse(heroDatabuff[i]);
            }
        }
        // Slot cards from a previous fill are destroyed immediately so the restore below builds
        // fresh ones.
        for (int i = 0; i < efp.Length; ++i)
        {
            if (efp[i].item != null)
                DestroyImmediate(efp[i].item);
            efp[i].muid = 0;
            efp[i].mtid = 0;
            efp[i].GetComponent<ActivityEmbattleItemMove>().uid = 0;
            efp[i].GetComponent<ActivityEmbattleItemMove>().tid = 0;
        }
        this.activityID = activityID;
        this.actFightID = actFightID;

        // Order matters from here: filtering and sorting produce heroSortList, ClassifyHeroType
        // restores the saved slots and sets sum and totalForce, SelectType builds the list cells
        // that read SaveEmbatle, and JudgeData sets MaxSum before the count label is written.
        List<RecruitHero> heroList = new List<RecruitHero>(mHP.HeroDataDic.Values);

        SelectActrictHero(heroList, activityID);

        heroSortList.Sort(CommonDefine.SortHeroList);

        ClassifyHeroType(heroSortList);

        SelectType(type);

        JudgeData(mPP.level);

        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        fight.text = string.Format("[b]{0}[-]", totalForce);

        // Later power changes are shown as this baseline plus the difference.
        originalFight = (int)totalForce;
    }

    /// <summary>
    /// 限制上阵武将
    /// </summary>
    void SelectActrictHero(List<RecruitHero> info, int activityID)
    {
        // Rebuilds heroSortList from scratch. With limits set, a hero is kept when it matches any
        // one of them: codes 1 to 4 compare HeroDB.Country with the code, and 5 and 6 compare
        // HeroDB.Male with 1 and 2; other codes match nothing. With no limits every hero is kept.
        Activity mActivity = DBStore.instance.getActivity(activityID);
        heroSortList.Clear();
        if (mActivity.Limit.Count != 0)
        {
            for (int i = 0; i < info.Count; ++i)
            {
                // isAdd ends the inner loop at the first match, so a hero matching several limits
                // is added once; with limits {1, 5} a hero with Country 1 and Male 1 is added at j
                // = 0 and the Male check never runs.
                bool isAdd = false;
                for (int j = 0; j < mActivity.Limit.Count; ++j)
                {
                    switch(mActivity.Limit[j])
                    {
                        case 1:
                            if (info[i].HeroDB.Country == 1)
                            {
                                heroSortList.Add(info[i]);
                                isAdd = true;
                            }
                            break;
                        case 2:
                            if (info[i].HeroDB.Country == 2)
                            {
                                heroSortList.Add(info[i]);
                                isAdd = true;
                            }
                            break;
                        case 3:
                            if (info[i].HeroDB.Country == 3)
                            {
                                heroSortList.Add(info[i]);
                                isAdd = true;
                            }
                            break;
                        case 4:
                            if (info[i].HeroDB.Country == 4)
                            {
                                heroSortList.Add(info[i]);
                                isAdd = true;
                            }
                            break;
                        case 5:
                            if (info[i].HeroDB.Male == 1)
                            {
                                heroSortList.Add(info[i]);
                                isAdd = true;
                            }
                            break;
                        case 6:
                            if (info[i].HeroDB.Male == 2)
                            {
                                heroSortList.Add(info[i]);
                                isAdd = true;
                            }
                            break;
                    }
                    if (isAdd == true)
                        break;
                }
            }
        }
        else
        {
            for (int i = 0; i < info.Count; ++i)
            {
                heroSortList.Add(info[i]);
            }
        }
    }
    /// <summary>
    /// 分类上阵武将
    /// </summary>
    void ClassifyHeroType(List<RecruitHero> info)
    {
        // Clears all derived lists and resets sum and totalForce, so the restore below is the only
        // source of the starting count and power.
        defenseList.Clear();
        atkList.Clear();
        snipeList.Clear();
        assistList.Clear();
        mAtkList.Clear();
        heroSortDic.Clear();

        totalForce = 0;
        sum = 0;

        // Each slot gets a reference back to this window and MSGUnBattle as its click handler.
        for (int i = 0; i < efp.Length; ++i)
        {
            efp[i].GetComponent<ActivityEmbattleItemMove>().ebsWCom = this;
            UIEventListener.Get(efp[i].gameObject).onClick = MSGUnBattle;
        }

		ActivityProxy mAP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (ActivityProxy.NAME) as ActivityProxy;
		HeroProxy mHP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;

        // hasSavedSlot turns true when any saved slot is non-zero; only then are slots restored.
        bool hasSavedSlot = false;
        for (int i = 0; i < SaveEmbatle.Count; ++i)
        {
            if (SaveEmbatle[i] != 0)
                hasSavedSlot = true;
        }
        if (!hasSavedSlot)
        {
            PlayerProxy mPP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        }
        else
        {
            for (int i = 0; i < SaveEmbatle.Count; ++i)
            {
                // A saved uid is restored only if the player still owns that hero and its Uid is
                // non-zero; otherwise no slot card is built and sum and totalForce skip it.
                if (SaveEmbatle[i] != 0 && mHP.HeroDataDic.ContainsKey(SaveEmbatle[i]) &&
                    mHP.GetRecruitHero((ulong)SaveEmbatle[i]).Uid != 0)
                {
                    ++sum;
                    SetEmbattlePosData(i, mHP.GetRecruitHero((ulong)SaveEmbatle[i]));
                    totalForce += mHP.GetRecruitHero((ulong)SaveEmbatle[i]).MaxFight;
                }
            }
        }

        // Puts each hero in the list for its job; heroSortDic is keyed by Uid and keeps the first
        // hero seen for a repeated Uid.
        for (int i = 0; i < info.Count; ++i)
        {
            switch (info[i].HeroDB.Job)
            {
                case (int)(CommonDefine.HeroJob.Assist):
                    assistList.Add(info[i]);
                    break;
                case (int)(CommonDefine.HeroJob.Atk):
                    atkList.Add(info[i]);
                    break;
                case (int)(CommonDefine.HeroJob.Defense):
                    defenseList.Add(info[i]);
                    break;
                case (int)(CommonDefine.HeroJob.MAtk):
                    mAtkList.Add(info[i]);
                    break;
                case (int)(CommonDefine.HeroJob.Snipe):
                    snipeList.Add(info[i]);
                    break;
            }

            if (!heroSortDic.ContainsKey(info[i].Uid))
                heroSortDic.Add(info[i].Uid, info[i]);
        }

        ShowNoIcon();
    }

    /// <summary>
    /// Shows the no icon.
    /// </summary>
    void ShowNoIcon()
    {
        // While the lineup has room, turns on the empty-slot placeholder for each slot with no
        // card and leaves the placeholders of occupied slots as they are; once sum reaches MaxSum,
        // every placeholder is hidden.
        if (sum < MaxSum)
        {
            for (int i = 0; i < efp.Length; ++i)
            {
                if (efp[i].item == null)
                {
                    efp[i].noIcon.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < efp.Length; ++i)
            {
                efp[i].noIcon.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sorts the hero.
    /// </summary>
    /// <returns>The hero.</returns>
    /// <param name="a">The first hero.</param>
    /// <param name="b">The second hero.</param>
    int SortHero(HeroBaseInfo a, HeroBaseInfo b)
    {
        // Descending by maxfighting after truncation to int: a = 500 and b = 800 give 300, so b
        // sorts first.
        return (int)(b.maxfighting) - (int)(a.maxfighting);
    }

    /// <summary>
    /// 选择Card类型
    /// </summary>
    /// <param name="type">Type.</param>
    void SelectType(EmbattleHeroType type)
    {
        // Highlights only the chosen type's button and shows the matching list; a value outside
        // the enum changes nothing.
        switch (type)
        {
            case EmbattleHeroType.All:
                allTypeBtn.EmbattleBtnSp(true);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(heroSortList);
                break;
            case EmbattleHeroType.Defense:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(true);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(defenseList);
                break;
            case EmbattleHeroType.Atk:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(true);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(atkList);
                break;
            case EmbattleHeroType.Snipe:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(true);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(snipeList);
                break;
            case EmbattleHeroType.Assist:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(true);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(assistList);
                break;
            case EmbattleHeroType.MAtk:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(true);
                NewShowHeroItem(mAtkList);
                break;
        }
    }
    /// <summary>
    /// 遍历创建武将头像
    /// </summary>
    /// <param name="hero">Hero.</param>
    void NewShowHeroItem(List<RecruitHero> hero)
    {
        // Each wrap row holds EachTypeNum cells spaced EachTypeSpacing apart, both read from the
        // wrap.
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        num = hero.Count;

        // maxNum is the row count rounded up: 13 heroes at 5 per row give 13 % 5 = 3, so (13 + 2)
        // / 5 = 3 rows; 10 heroes give 2 and 0 heroes give 0 rows.
        if (num % EachTypeNum == 0)
            wrap.maxNum = num / EachTypeNum;
        else
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;//余不足1个

        // Any count from 1 to one full row means a single row; the rounding above already gives 1
        // for these counts.
        if (num <= EachTypeNum && num > 0)
            wrap.maxNum = 1;

        // Starts from the first row and routes row filling to InitHeroItemDataMain before the wrap
        // is reset.
        wrap.first = 0;
        wrap.updateItemCallback = InitHeroItemDataMain;
        wrap.Reset(false);

        // With four rows or fewer the scroll view is disabled so a short list cannot be dragged;
        // longer lists scroll.
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// 配置武将信息主方法
    /// </summary>
    /// <param name="item">Item.</param>
    /// <param name="index">Index.</param>
    void InitHeroItemDataMain(GameObject item, int index)
    {
        // Each row has a template child named Item that shows the row's first hero; isInit tracks
        // the EachTypeNum - 1 extra cells, named Item0, Item1 and so on.
        List<bool> isInit = new List<bool>();
        GameObject itemOrigin = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> InitItem = new List<GameObject>();

        for (int i = 0; i < EachTypeNum - 1; ++i)
        {
            isInit.Add(false);
        }

        // Finds extra cells that already exist among the template's siblings by name, so a reused
        // row does not get duplicates.
        Transform trans = itemOrigin.transform.parent;
        for (int j = 0; j < trans.childCount; j++)
        {
            GameObject child = trans.GetChild(j).gameObject;
            for (int k = 0; k < EachTypeNum; ++k)
            {
                if (child.name.Contains("Item" + k) == true)
                {
                    isInit[k] = true;
                    InitItem.Add(child);
                }
            }
        }

        // Creates each missing extra cell as a copy of the template shifted right by (i + 1) *
        // EachTypeSpacing: with spacing 120, Item0 sits 120 right of the template and Item2 360
        // right.
        for (int i = 0; i < isInit.Count; ++i)
        {
            if (isInit[i] == false)
            {
                GameObject ItemChild = Instantiate(itemOrigin);
                ItemChild.transform.parent = itemOrigin.transform.parent;
                ItemChild.transform.localPosition = new Vector3(itemOrigin.transform.localPosition.x + (i + 1) * EachTypeSpacing, itemOrigin.transform.localPosition.y, itemOrigin.transform.localPosition.z);
                ItemChild.transform.localScale = Vector3.one;
                ItemChild.name = "Item" + i;
                isInit[i] = true;
                InitItem.Add(ItemChild);
            }
        }

        // Turns the row index into the list index of the row's first hero: row 2 at 5 per row
        // starts at 10.
        index = index * EachTypeNum;

        // The template always takes the row's first hero; extra cell i takes index + 1 + i and is
        // hidden past the end. With 13 heroes, row 2 shows 10, 11 and 12 and hides the cells for
        // 13 and 14.
        InitHeroItemData(itemOrigin, index);
        for (int i = 0; i < InitItem.Count; ++i)
        {
            if (index + i + 1 >= num)
                InitItem[i].SetActive(false);
            else
            {
                InitItem[i].SetActive(true);
                InitHeroItemData(InitItem[i], index + 1 + i);
            }
        }
    }

    /// <summary>
    /// 配置武将信息
    /// </summary>
    /// <param name="item">Item.</param>
    /// <param name="index">Index.</param>
    void InitHeroItemData(GameObject item, int index)
    {
        // The cell's label holds its list index.
        item.GetComponent<UILabel>().text = index.ToString();

        bool isFind = false;
        GameObject heroHeadItem = null;
        Transform tran = item.transform;
        RecruitHero heroInfo = new RecruitHero();

        // Picks the hero from the list for the current type, so index must be valid for that list.
        switch (type)
        {
            case EmbattleHeroType.All:
                heroInfo = heroSortList[index];
                break;
            case EmbattleHeroType.Assist:
                heroInfo = assistList[index];
                break;
            case EmbattleHeroType.Atk:
                heroInfo = atkList[index];
                break;
            case EmbattleHeroType.Defense:
                heroInfo = defenseList[index];
                break;
            case EmbattleHeroType.MAtk:
                heroInfo = mAtkList[index];
                break;
            case EmbattleHeroType.Snipe:
                heroInfo = snipeList[index];
                break;
        }

        // Reuses an existing BtnIcon child when the cell has one; otherwise GetIconByKey gets null
        // and the new icon is parented and renamed BtnIcon below, so later refreshes reuse it.
        for (int i = 0; i < tran.childCount; ++i)
        {
            GameObject child = tran.GetChild(i).gameObject;
            if (child.name.Contains("BtnIcon") == true)
            {
                heroHeadItem = Game.GetResourceManager().GetIconByKey(child, (int)heroInfo.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                isFind = true;
            }
        }
        if (isFind == false)
        {
            heroHeadItem = Game.GetResourceManager().GetIconByKey(heroHeadItem, (int)heroInfo.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        heroHeadItem.transform.parent = item.transform;
        heroHeadItem.transform.localPosition = Vector3.zero;
        heroHeadItem.transform.localScale = Vector3.one;
        heroHeadItem.name = "BtnIcon";
        heroHeadItem.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroInfo.EvolutionID);
        heroHeadItem.GetComponent<UIIconManager>().SetHeroAwake(heroInfo.HeroTalentData.AwakeLevel);
        heroHeadItem.GetComponent<UIIconManager>().SetArmsIcon((int)heroInfo.Uid, heroInfo.GetHeroArms.GetLevel);
        heroHeadItem.GetComponent<UIIconManager>().SetPlayerIcon((int)heroInfo.SkinID,CampProxy.mLastSelfRank);
        // The icon's own collider is off; the click handler is set on the cell itself below.
        heroHeadItem.GetComponent<BoxCollider>().enabled = false;
        heroHeadItem.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        heroHeadItem.GetComponent<UIIconManager>().SetNewHeroLv((int)heroInfo.Level);
        heroHeadItem.GetComponent<UIIconManager>().SetStar((int)heroInfo.Star,false);
        heroHeadItem.GetComponent<UIIconManager>().ActiveIconName(true);
        heroHeadItem.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(heroInfo.NAMEID)));

        // uid identifies the recruited hero for slot bookkeeping; tid is the hero record id that
        // MSGUpBattle uses to look up the job.
        item.GetComponent<UI_EmbattleHeroItem>().uid = heroInfo.Uid;
        item.GetComponent<UI_EmbattleHeroItem>().tid = heroInfo.HeroDB.HeroID;

        // Placed heroes get the cover and MSGUnBattle, with pos set to the 1-based slot number
        // (slot index 2 gives pos 3), which MSGUnBattle turns back into efp[pos - 1]; all others
        // get MSGUpBattle.
        if (SaveEmbatle.Contains((uint)heroInfo.Uid))
        {
            UIEventListener.Get(item).onClick = MSGUnBattle;
            heroHeadItem.GetComponent<UIIconManager>().EmbattleCover(true);
            heroHeadItem.GetComponent<UIIconManager>().ShowIfBattle(true);
            for (int j = 0; j < SaveEmbatle.Count; ++j)
            {
                if (SaveEmbatle[j] == (uint)heroInfo.Uid)
                {
                    item.GetComponent<UI_EmbattleHeroItem>().pos = j + 1;
                }
            }
        }
        else
        {
            UIEventListener.Get(item).onClick = MSGUpBattle;
            heroHeadItem.GetComponent<UIIconManager>().EmbattleCover(false);
            heroHeadItem.GetComponent<UIIconManager>().ShowIfBattle(false);
        }

        // Remembers the cell that GuideUpBattle will place.
        if (index == this.index)
        {
            guideObj = item;
        }
    }

    /// <summary>
    /// 设置可Down集合的下阵武将
    /// </summary>
    /// <param name="oright">Start position.</param>
    /// <param name="i">Slot index.</param>
    /// <param name="info">Info.</param>
    void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info)
    {
        // Builds a temporary copy of the hero card at the list cell's world position and flies it
        // to slot i over 0.3 s. SetEmbattlePosData must run first: the real slot card is hidden
        // while the copy flies and shown again by MoveOverItem.
        heroNum = i;
        itemInfo = info;

        GameObject item = EmbattleHeroItem((int)info.SkinID);
        item.gameObject.SetActive(true);
        GameObject heroHeadItem = null;
        Transform tran = item.GetComponent<Transform>();
        bool isFind = false;
        heroHeadItem = Game.GetResourceManager().GetIconByKey(heroHeadItem, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        heroHeadItem.transform.parent = item.transform;
        heroHeadItem.transform.localScale = Vector3.one;
        heroHeadItem.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        heroHeadItem.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        heroHeadItem.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        heroHeadItem.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        heroHeadItem.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID,CampProxy.mLastSelfRank);
        heroHeadItem.GetComponent<UIIconManager>().SetStar((int)info.Star,false);
        heroHeadItem.GetComponent<BoxCollider>().enabled = false;
        // pos here is the 0-based slot index, unlike the 1-based pos on list cells; MoveOverItem
        // reads it as an efp index.
        item.GetComponent<UI_EmbattleHeroItem>().pos = i;
        heroHeadItem.GetComponent<UIIconManager>().ActiveIconName(true);
        item.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        item.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        heroHeadItem.transform.localPosition = new Vector3(0, 4, 0);
        heroHeadItem.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(info.NAMEID)));

        item.transform.parent = movePar.transform;
        item.transform.localScale = Vector3.one;
        item.transform.position = oright;

        efp[i].item.gameObject.SetActive(false);

        Hashtable args = new Hashtable();
        // The target is the slot's world position converted into this window's local space;
        // islocal makes iTween apply it as a local position of the moving copy.
        args.Add("position", transform.InverseTransformPoint(efp[i].transform.position));
        args.Add("time", 0.3f);
        args.Add("islocal", true);
        // When the move ends, iTween calls MoveOverItem on this object with the copy as its
        // argument.
        args.Add("oncomplete", "MoveOverItem");
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncompleteparams",item);
        iTween.MoveTo(item, args);
        CommonDefine.Log("Oright>>>>" +oright +"Pos>>>>>>>>>>"+efp[i].transform.localPosition);
    }
    /// <summary>
    /// Moves the over item.
    /// </summary>
    /// <param name="go">Go.</param>
    void MoveOverItem(GameObject go)
    {
        // Shows the slot's real card again if it still exists, then destroys the flying copy; the
        // null check covers a slot emptied while the copy was in flight.
        if (efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
        {
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
        }
        Destroy(go);
    }
    /// <summary>
    /// 设置阵型位置强武将信息
    /// </summary>
    /// <param name="i">The index.</param>
    /// <param name="info">Info.</param>
    void SetEmbattlePosData(int i, RecruitHero info)
    {
        // mtid and muid both receive the hero uid.
        efp [i].mtid = (int)info.Uid;
        efp [i].muid = info.Uid;
        // Any previous card is destroyed immediately so a slot holds a single card.
        if (efp [i].item != null)
        {
            DestroyImmediate (efp [i].item);
        }
        GameObject item = EmbattleHeroItem ((int)info.SkinID);
        item.gameObject.SetActive (true);
        // The slot card loses its collider and drag-scroll component, removed at the end of the
        // frame, so clicks go to the slot itself and its MSGUnBattle handler.
        Destroy (item.GetComponent<BoxCollider> ());
        Destroy (item.GetComponent<UIDragScrollView> ());
        GameObject heroHeadItem = null;
        Transform tran = item.GetComponent<Transform> ();
        bool isFind = false;
        // Reuses a child whose name contains Btn if the fresh copy has one, otherwise creates the
        // icon; either way it is renamed Btn.
        for (int i1 = 0; i1 < tran.childCount; ++i1) {
            GameObject child = tran.GetChild (i1).gameObject;
            if (child.name.Contains ("Btn") == true) {
                heroHeadItem = Game.GetResourceManager ().GetIconByKey (child, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                isFind = true;
            }
        }
        if (isFind == false) {
            heroHeadItem = Game.GetResourceManager ().GetIconByKey (heroHeadItem, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        heroHeadItem.name = "Btn";
        heroHeadItem.transform.parent = item.transform;
        heroHeadItem.transform.localScale = Vector3.one;
        heroHeadItem.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID,CampProxy.mLastSelfRank);
        heroHeadItem.GetComponent<UIIconManager> ().SetNewHeroLv ((int)info.Level);
        heroHeadItem.GetComponent<UIIconManager> ().ShowIconHeroFrameSprite((int)info.EvolutionID);
        heroHeadItem.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        heroHeadItem.GetComponent<UIIconManager> ().SetArmsIcon ((int)info.Uid, info.GetHeroArms.GetLevel);
        heroHeadItem.GetComponent<BoxCollider>().enabled = false;
        heroHeadItem.GetComponent<UIIconManager>().ActiveIconName(false);
        heroHeadItem.GetComponent<UIIconManager>().SetStar((int)info.Star,false);
        item.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        item.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        heroHeadItem.transform.localPosition = new Vector3(0, 4, 0);
        heroHeadItem.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(info.NAMEID)));

        // The slot's ActivityEmbattleItemMove is kept in step with muid: MSGUnBattle and
        // RefreshEmbattleHero zero both when a slot empties.
        efp [i].GetComponent<ActivityEmbattleItemMove> ().uid = info.Uid;
        efp [i].GetComponent<ActivityEmbattleItemMove> ().tid = (int)info.Uid;
        efp [i].GetComponent<ActivityEmbattleItemMove> ().pos = efp [i].pos;
        item.transform.parent = efp [i].transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;

        // The slot holds this card until it is cleared or replaced.
        efp [i].item = item;
    }
    /// <summary>
    /// 配置武将头像信息
    /// </summary>
    /// <returns>The hero item.</returns>
    /// <param name="tid">Tid.</param>
    GameObject EmbattleHeroItem(int tid)
    {
        // Returns an active clone of the heroItem template; callers parent and fill it.
        GameObject item = null;//需要加载资源
        item = Instantiate(heroItem.gameObject);
        item.SetActive(true);

        return item;
    }

    /// <summary>
    /// Judges the data.
    /// </summary>
    /// <param name="lv">Lv.</param>
    void JudgeData(int lv)
    {
        EmbattleLabelData Buffer = new EmbattleLabelData();
        // Walks FormDic in its enumeration order, keeping the last entry whose RoleLevel does not
        // exceed lv and stopping at the first that does, so it relies on ascending RoleLevel.
        // Entries (1, 3 slots), (10, 4) and (20, 5) with lv 15 give MaxSum 4 and the level-10
        // description; if the first entry is already above lv, MaxSum is 0 and the key empty.
        MaxSum = 0;
        string langKey = string.Empty;
        foreach(KeyValuePair<int, Form> kvp in DBStore.instance.FormDic())
        {
            if (lv < kvp.Value.RoleLevel)
            {
                break;
            }
            MaxSum = kvp.Value.FormNum;
            langKey = kvp.Value.FormLockDescID;
        }
        Buffer.fighting = (ulong)totalForce;
        Buffer.limitLab = langKey;
        Buffer.sum = sum;
        Buffer.maxSum = MaxSum;

        // The limit label shows the description of the last unlocked entry.
        limitLab.text = Game.GetLanguageByKey(langKey);
    }

    /// <summary>
    /// MS gs elect item./// </summary>
    /// <param name="uid">UID.</param>
    public void MSGSelectItem(ulong uid)
    {
        // Hides the slot card of the hero with this uid; MSGCloseItem below shows it again by the
        // same lookup.
        for (int i = 0; i < SaveEmbatle.Count; ++i)
        {
            if (SaveEmbatle[i] == uid)
            {
                efp[i].item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Heroes the enter camp.
    /// </summary>
    public void SetHeroEnterCamp(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
		// Positions are 1-based. fid moves to tpos and tid, when non-zero, moves back to fpos, so
		// both slots flash in a swap and only the target in a plain move; sum and totalForce are
		// not changed here.
		HeroProxy mHP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;

		if (tid != 0)
            efp[fpos - 1].EffOne(oneTime);

        efp[tpos - 1].EffOne(oneTime);

        RefreshEmbattleHero(fid, fpos, ftid, tid, tpos, ttid);
        ShowNoIcon();
        wrap.RefreshList();
    }

    /// <summary>
    /// MS gc lose item./// </summary>
    /// <param name="uid">UID.</param>
    public void MSGCloseItem(ulong uid)
    {
        for (int i = 0; i < SaveEmbatle.Count; ++i)
        {
            if (SaveEmbatle[i] == uid)
            {
                efp[i].item.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 武将类型选择
    /// </summary>
    /// <param name="go">Go.</param>
    void MSGHeroType(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        // The button's type number is cast straight to EmbattleHeroType, so button values must
        // match the enum numbers, including Assist 5 and MAtk 4.
        type = (EmbattleHeroType)go.GetComponent<EmbattleHeroTypeBtn>().type;
        SelectType(type);
    }

    /// <summary>
    /// 武将上阵
    /// </summary>
    /// <param name="go">Go.</param>
    void MSGUpBattle(GameObject go)
    {
        int flyValue = 0;
        // A full lineup rejects the click with a message, and sum is also set to MaxSum.
        if (sum >= MaxSum)
        {
            sum = MaxSum;
            Game.GetAudioManager().PlayUIAudio(1002, 0.0f);
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("FormEro000003"));
            return;
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(700013, 0.0f);
        }

        // The job and cap come from the hero record looked up by the cell's tid; the recruited
        // hero placed comes from the cell's uid.
        Hero hero = DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem>().tid);
		HeroProxy mHP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;

        // When the job cap is reached, the click only shows the cap message and the lineup stays
        // unchanged.
        if (embattleHeroCountMeet(hero.HeroID))
        {
            switch (hero.Job)
            {
                case (int)CommonDefine.HeroJob.Defense:
                case (int)CommonDefine.HeroJob.Atk:
                    // Defense and attack heroes take the first empty slot from 0 to 5.
                    for (int i = 0; i < 6; ++i)
                    {
                        if (SaveEmbatle[i] == 0)
                        {
                            SetEmbattlePosData(i, mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            SetMoveEmbattlePos(go.transform.position, i, mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            sum++;
                            totalForce += mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                            flyValue = (int)(totalForce - originalFight);

                            // Restarts the power animation from the baseline: with originalFight
                            // 10000 and a new total of 12500, the label counts from 10000 to 12500
                            // over 0.5 s through MoveMaxFightValue; a running one is stopped first
                            // so two tweens do not drive the label at once.
                            Component[] components = gameObject.GetComponents(typeof(iTween));
                            if (components.Length != 0)
                            {
                                iTween.StopByName(gameObject, "MoveMaxFightValue");
                            }
                            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", flyValue, "time", 0.5f, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));

                            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
                            efp[i].EffOne(oneTime);
                            // The cell's pos becomes the 1-based slot number and the uid goes into
                            // SaveEmbatle, which MSGUnBattle and the cap checks read.
                            go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                            SaveEmbatle[i] = (uint)go.GetComponent<UI_EmbattleHeroItem>().uid;
                            break;
                        }
                    }
                    break;
                case (int)CommonDefine.HeroJob.MAtk:
                case (int)CommonDefine.HeroJob.Snipe:
                case (int)CommonDefine.HeroJob.Assist:

                    // Magic attack, snipe and assist heroes prefer slots 3 to 5 and fall back to 0
                    // to 2: with 3 and 4 filled they go to 5; with 3 to 5 full and slot 1 empty
                    // they go to 1.
                    bool isSearch1 = false;

                    for (int i = 3; i < 6; ++i)
                    {
                        if (SaveEmbatle[i] == 0)
                        {
                            isSearch1 = true;
                            SetEmbattlePosData(i, mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            SetMoveEmbattlePos(go.transform.position, i, mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            sum++;
                            totalForce += mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                            flyValue = (int)(totalForce - originalFight);

                            Component[] components = gameObject.GetComponents(typeof(iTween));
                            if (components.Length != 0)
                            {
                                iTween.StopByName(gameObject, "MoveMaxFightValue");
                            }
                            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", flyValue, "time", 0.5f, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
                            go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                            efp[i].EffOne(oneTime);
                            SaveEmbatle[i] = (uint)go.GetComponent<UI_EmbattleHeroItem>().uid;
                            break;
                        }
                    }

                    if (!isSearch1)
                    {
                        for (int i = 0; i < 3; ++i)
                        {
                            if (SaveEmbatle[i] == 0)
                            {
                                SetEmbattlePosData(i, mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                                SetMoveEmbattlePos(go.transform.position, i, mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                                sum++;
                                totalForce += mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                                flyValue = (int)(totalForce - originalFight);

                                Component[] components = gameObject.GetComponents(typeof(iTween));
                                if (components.Length != 0)
                                {
                                    iTween.StopByName(gameObject, "MoveMaxFightValue");
                                }
                                iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", flyValue, "time", 0.5f, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                                sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
                                efp[i].EffOne(oneTime);
                                SaveEmbatle[i] = (uint)go.GetComponent<UI_EmbattleHeroItem>().uid;
                                go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                                break;
                            }
                        }
                    }
                    break;
            }
            // The cell switches to removal on its next click.
            UIEventListener.Get(go).onClick = MSGUnBattle;
        }
        else
        {
            ShowEmbattleCountTips(hero.HeroID);
            return;
        }

        // Placeholders and list cells are refreshed so the new hero shows as placed.
        ShowNoIcon();
        wrap.RefreshList();
    }

    public void GuideUpBattle()
    {
        // Places the hero in guideObj exactly as a click on that cell would; guideObj must have
        // been set by a list fill.
        MSGUpBattle(guideObj);
    }

    /// <summary>
    /// 移动动画
    /// </summary>
    /// <param name="oright">Start position.</param>
    /// <param name="info">Info.</param>
    void SetMoveEmbattleOver(Vector3 oright, RecruitHero info)
    {
        // Builds a temporary card at the slot, fades its widgets to 0 and shrinks it to 0.8 while
        // moving it over 0.3 s, then MoveOverItemOver destroys it. It only animates; the caller
        // clears the slot data.
        GameObject item = EmbattleHeroItem((int)info.SkinID);
        item.gameObject.SetActive(true);
        GameObject heroHeadItem = null;
        Transform tran = item.GetComponent<Transform>();
        bool isFind = false;
        heroHeadItem = Game.GetResourceManager().GetIconByKey(heroHeadItem, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        heroHeadItem.transform.parent = item.transform;
        heroHeadItem.transform.localScale = Vector3.one;
        heroHeadItem.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID,CampProxy.mLastSelfRank);
        heroHeadItem.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        heroHeadItem.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        heroHeadItem.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        heroHeadItem.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        heroHeadItem.GetComponent<UIIconManager>().SetStar((int)info.Star,false);
        heroHeadItem.GetComponent<BoxCollider>().enabled = false;
        item.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_WJBar";
        item.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();

        heroHeadItem.transform.localPosition = Vector3.zero;
        item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(true);
        item.GetComponent<UI_EmbattleHeroItem>().name.text = string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(info.NAMEID));
        item.transform.parent = movePar.transform;
        item.transform.localScale = Vector3.one;
        item.transform.position = oright;

        //缩小动画
        Transform[] tranObj = item.GetComponentsInChildren<Transform>();
        for (int i = 0; i < tranObj.Length; ++i)
        {
            if (tranObj[i].GetComponent<UIWidget>() != null)
                TweenAlpha.Begin(tranObj[i].gameObject, 0.3f, 0, 0);
        }
        TweenScale.Begin(item, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
        //向解锁按钮移动动画

        Hashtable args = new Hashtable();
        // The target keeps the start's world y with x and z at 0, converted into this window's
        // local space.
        args.Add("position", transform.InverseTransformPoint(new Vector3(0, oright.y, 0)));
        args.Add("time", 0.3f);
        args.Add("islocal", true);
        args.Add("oncomplete", "MoveOverItemOver");
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncompleteparams", item);
        iTween.MoveTo(item, args);
    }
    void MoveOverItemOver(GameObject go)
    {
        Destroy(go);
    }
    /// <summary>
    /// 武将下阵
    /// </summary>
    /// <param name="go">Go.</param>
    void MSGUnBattle(GameObject go)
    {
        // Handles two callers: a formation slot, found by EmbattleFormationPos with a non-zero
        // muid, and the list cell of a placed hero, found by UI_EmbattleHeroItem and its 1-based
        // pos. Both clear the slot at pos - 1, subtract the hero's MaxFight, decrement sum and
        // restart the power animation; a slot with muid 0 skips the first path.
        int flyValue = 0;
        HeroProxy mHP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;

        if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0)
        {
            Game.GetAudioManager().PlayUIAudio(700014, 0.0f);
            // The departing card starts at the slot, and the hero is looked up while muid still
            // holds its uid.
            SetMoveEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, mHP.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid));
            DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
            go.GetComponent<EmbattleFormationPos>().item = null;
            // uid is kept because muid is zeroed a few lines below.
            ulong uid = go.GetComponent<EmbattleFormationPos>().muid;
            totalForce -= mHP.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid).MaxFight;
            SaveEmbatle[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
            go.GetComponent<EmbattleFormationPos>().muid = 0;
            go.GetComponent<EmbattleFormationPos>().mtid = 0;

            efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<ActivityEmbattleItemMove>().uid = 0;
            efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<ActivityEmbattleItemMove>().tid = 0;
            sum--;
            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
            // Counts again from originalFight: removing 2500 from 12500 with baseline 10000 gives
            // flyValue 0, so the label shows 10000.
            flyValue = (int)(totalForce - originalFight);
            Component[] components = this.gameObject.GetComponents(typeof(iTween));
            if (components.Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", flyValue, "time", 0.5f, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));

            if (heroItemDic.ContainsKey(uid))
            {
                heroItemDic[uid].ifBattle.gameObject.SetActive(false);
                heroItemDic[uid].ifBattleLa.gameObject.SetActive(false);
                heroItemDic[uid].checkSp.gameObject.SetActive(false);
                heroItemDic[uid].pos = 0;
                UIEventListener.Get(heroItemDic[uid].gameObject).onClick = MSGUpBattle;
            }
        }
        if (go.GetComponent<UI_EmbattleHeroItem>() != null)
        {
            // For a cell, pos - 1 is the slot index recorded when the hero was placed.
            SetMoveEmbattleOver(efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].transform.position, mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
            DestroyImmediate(efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].item);
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].item = null;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].muid = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].mtid = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].GetComponent<ActivityEmbattleItemMove>().uid = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].GetComponent<ActivityEmbattleItemMove>().tid = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].EffOne(oneTime);
            SaveEmbatle[go.GetComponent<UI_EmbattleHeroItem>().pos - 1] = 0;
            sum--;
            totalForce -= mHP.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
            flyValue = (int)(totalForce - originalFight);

            Component[] components = gameObject.GetComponents(typeof(iTween));
            if (components.Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", flyValue, "time", 0.5f, "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);

            if (heroItemDic.ContainsKey(go.GetComponent<UI_EmbattleHeroItem>().uid))
            {
                heroItemDic[go.GetComponent<UI_EmbattleHeroItem>().uid].ifBattle.gameObject.SetActive(false);
                heroItemDic[go.GetComponent<UI_EmbattleHeroItem>().uid].ifBattleLa.gameObject.SetActive(false);
                heroItemDic[go.GetComponent<UI_EmbattleHeroItem>().uid].checkSp.gameObject.SetActive(false);
                heroItemDic[go.GetComponent<UI_EmbattleHeroItem>().uid].pos = 0;
                UIEventListener.Get(go).onClick = MSGUpBattle;
            }
        }
        ShowNoIcon();
        wrap.RefreshList();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go">Go.</param>
    void MSGCloseWnd(GameObject go)
    {
        // Leaving is refused while any placed hero breaks its job cap; the first failing slot
        // shows its cap message.
        for(int i = 0; i < SaveEmbatle.Count; ++i)
        {
            if (SaveEmbatle[i] != 0 && !embattleHeroCountMeet((int)SaveEmbatle[i]))
            {
                ShowEmbattleCountTips((int)SaveEmbatle[i]);
                Game.GetAudioManager().PlayUIAudio(1002, 0.0f);
                return;
            }
        }
        
        Game.GetAudioManager().PlayUIAudio(700007, 0.0f);
        
        List<uint> formationsTid = new List<uint>() { 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < SaveEmbatle.Count; ++i)
        {
            if (SaveEmbatle[i] != 0)
                formationsTid[i] = SaveEmbatle[i];
        }
		ActivityProxy mAP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (ActivityProxy.NAME) as ActivityProxy;
		// On success, the stage info window opens through actWndComp for the same activity and
		// stage.
		actWndComp.OpenFightIntroduceWnd(activityID, actFightID);
    }

    /// <summary>
    /// 提交上阵武将阵型数据
    /// </summary>
    /// <param name="go">Go.</param>
    void MSGCombat(GameObject go)
    {
        // Same cap check as MSGCloseWnd; a failing slot stops the battle request.
        for (int i = 0; i < SaveEmbatle.Count; ++i)
        {
            if (SaveEmbatle[i] != 0 && !embattleHeroCountMeet((int)SaveEmbatle[i]))
            {
                ShowEmbattleCountTips((int)SaveEmbatle[i]);
                Game.GetAudioManager().PlayUIAudio(1002, 0.0f);
                return;
            }
        }
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);

        // formationsTid keeps slot positions: index i holds slot i's uid or 0, e.g. heroes only in
        // slots 0 and 4 give {a, 0, 0, 0, b, 0}.
        List<uint> formationsTid = new List<uint>() { 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < SaveEmbatle.Count; ++i)
        {
            if (SaveEmbatle[i] != 0)
                formationsTid[i] = SaveEmbatle[i];
        }

        PVEProxy loginProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Marks the activity battle module on PVEProxy before the battle is entered.
        loginProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE;

        BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
		ActivityProxy mAP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (ActivityProxy.NAME) as ActivityProxy;

        // isActive keeps repeated clicks from entering the battle twice.
        if (!isActive)
        {
            isActive = true;
            battleScene.EnterAcitivityBattle((uint)activityID, (uint)actFightID, formationsTid, star);
        }
    }

    /// <summary>
    /// 刷新位置数据
    /// </summary>
    /// <param name="fpos">Fpos.</param>
    /// <param name="tpos">Tpos.</param>
    /// <param name="ftid">Ftid.</param>
    void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
		// Applies a move between 1-based positions fpos and tpos: both slot cards are destroyed,
		// fid is rebuilt in tpos, and tid, when present, in fpos; otherwise fpos is emptied. A in
		// 2 and B in 5 moved from 2 to 5 gives B in 2 and A in 5; with 5 empty, A moves to 5 and 2
		// clears.
		HeroProxy mHP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		if (efp[fpos - 1].item != null)
        {
            DestroyImmediate(efp[fpos - 1].item);
            efp[fpos - 1].item = null;
        }

        if (efp[tpos - 1].item != null)
        {
            DestroyImmediate(efp[tpos - 1].item);
            efp[tpos - 1].item = null;
        }

        if (fid != 0)
        {
            SetEmbattlePosData(tpos - 1, mHP.GetRecruitHero(fid));
            SaveEmbatle[tpos - 1] = (uint)fid;
        }

        if (tid != 0)
        {
            SetEmbattlePosData(fpos - 1, mHP.GetRecruitHero(tid));
            SaveEmbatle[fpos - 1] = (uint)tid;
        }
        else
        {
            efp[fpos - 1].mtid = 0;
            efp[fpos - 1].muid = 0;
            efp[fpos - 1].GetComponent<ActivityEmbattleItemMove>().tid = 0;
            efp[fpos - 1].GetComponent<ActivityEmbattleItemMove>().uid = 0;
            SaveEmbatle[fpos - 1] = 0;
        }
    }

    //战力变动动态显示
    void MoveMaxFightValue(float value)
    {
        // Called by iTween on each step with the tweened value; the label shows originalFight plus
        // that value, truncated to int.
        int valueInt = (int)value;
        fight.text = string.Format("[b]{0}[-]", originalFight + valueInt);
    }

    int NumberLength(int value)
    {
        // Counts decimal digits by recursing on value / 10: 12345 gives 5, 0 gives 1, and -123
        // gives 3 because integer division truncates toward zero.
        int length = 0;
        int quotient = value / 10;
        length++;
        if (quotient != 0)
        {
            length += NumberLength(quotient);
        }
        return length;
    }

    /// <summary>
    /// 根据职业限制上阵武将
    /// </summary>
    /// <param name="uid">Uid.</param>
    public bool embattleHeroCountMeet(int uid)
    {
        // Looks up the hero record by the given id and the cap list of restriction 1. For an entry
        // with the hero's job, the hero passes while the cap exceeds the count of other placed
        // heroes of that job: cap 2 with two others placed gives 2 > 2, false. A job with no entry
        // always passes; with several matching entries the last decides.
        bool isOk = true;
        Hero mHero = DBStore.instance.getHero(uid);
        FormRestrict mFormRestrict = DBStore.instance.getFormRestrict(1);
        for (int i = 0; i < mFormRestrict.Restrict.Count; ++i)
        {
            if (mFormRestrict.Restrict[i].id == mHero.Job)
            {
                if (mFormRestrict.Restrict[i].count > calculateEmbattleHeroCount(mHero.Job, mHero.HeroID))
                    isOk = true;
                else
                    isOk = false;
            }
        }
        return isOk;
    }
    /// <summary>
    /// 计算当前职业上阵的武将个数
    /// </summary>
    /// <returns>The embattle hero type count.</returns>
    /// <param name="type">Type.</param>
    public int calculateEmbattleHeroCount(int type, int tid)
    {
        // Starts the count at 0 and delegates.
        int count = 0;
        return CalculateEmbattleHeroTypeCount(type, count, tid);
    }
    int CalculateEmbattleHeroTypeCount(int type, int count, int tid)
    {
		HeroProxy mHP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		// Counts non-empty slots whose recruited hero exists and has job type, skipping a slot
		// whose stored value equals tid.
		for (int i = 0; i < SaveEmbatle.Count; ++i)
        {
			if (SaveEmbatle [i] != 0 && mHP.GetRecruitHero ((ulong)SaveEmbatle [i]) != null
                && mHP.GetRecruitHero((ulong)SaveEmbatle[i]).HeroDB.Job == type && SaveEmbatle[i] != tid)
                count++;
        }
        return count;
    }
    /// <summary>
    /// 提示给玩家说明限制
    /// </summary>
    public void ShowEmbattleCountTips(int uid)
    {
        // Message arguments: the restriction's localized name, the job's cap from heroCountMeet,
        // and the localized job name.
        Hero mHero = DBStore.instance.getHero(uid);
        FormRestrict mFormRestrict = DBStore.instance.getFormRestrict(1);
        CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("FormRestrict100001",new object[]{Game.GetLanguageByKey(mFormRestrict.Langrage),heroCountMeet(mHero.HeroID).count,Game.GetLanguageByKey(CommonDefine.SetJobTips(mHero.Job))}));
    }
    public IDCount heroCountMeet(int uid)
    {
        // Returns the cap entry for the hero's job, or a new default IDCount when the restriction
        // has none; with several matches the last wins.
        IDCount heroIdCount = new IDCount();
        Hero mHero = DBStore.instance.getHero(uid);
        FormRestrict mFormRestrict = DBStore.instance.getFormRestrict(1);
        for (int i = 0; i < mFormRestrict.Restrict.Count; ++i)
        {
            if (mFormRestrict.Restrict[i].id == mHero.Job)
            {
                heroIdCount = mFormRestrict.Restrict[i];
            }
        }
        return heroIdCount;
    }
    enum EmbattleHeroType
    {
        /// <summary>
        /// The numbers are fixed by the filter buttons' type values; renumbering changes which list
        /// a button opens.
        /// </summary>
        All = 0,
        Defense = 1,
        Atk = 2,
        Snipe = 3,
        Assist = 5,
        MAtk = 4,
    }
}

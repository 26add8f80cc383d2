/*
 * Builds a role-filtered, recycled grid of owned heroes followed by heroes still being collected,
 * reading both sets from the HeroProxy. ShowIHHero and ShowFragmentHero sort the data and split it
 * into per-job lists. SelectType then picks one owned list and one fragment list and stores their
 * sizes in Long1 and Long2, and TestsWrapVod sizes the PUIWrapContent from those sizes. As the
 * wrap recycles rows, CloneItem maps each row to a combined index in which owned heroes come first
 * and fragments begin on a fresh row. InitItemDataT splits that index and shifts fragment rows
 * vertically, keeping the applied shift in a UILabel so the next reuse can undo it.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class UI_AllHeroWnd : MonoBehaviour
{
    public UI_FragmentHeroItem fragmentHeroItem;
    public UI_IllustratedHandbookHeroItem IHHeroItem;
    public GameObject fragmentHeroPar;
    public UIGrid fragmentHeroGrid;
    public UIGrid IMHeroGrid;
    public UIScrollView heroScrollview;
    public HeroSceneWndComponent heroWnd;
    public GameObject close;
    /// <summary>
    /// Fragment detail window: MSGFragmentIcon fills it, RefreshAllHeroData hides it and Refresh
    /// refreshes it.
    /// </summary>
    public UI_HeroFragmentData heroFragmentWnd;


    public EmbattleHeroTypeBtn allTypeBtn;
    public EmbattleHeroTypeBtn defenseTypeBtn;
    public EmbattleHeroTypeBtn atkTypeBtn;
    public EmbattleHeroTypeBtn assistTypeBtn;
    public EmbattleHeroTypeBtn matkTypeBtn;

    /// <summary>
    /// The current filter. InitListOnBranch1 and InitListOnBranch2 read it to choose which per-job
    /// list a slot index refers to, so it must match the lists that Long1 and Long2 were counted
    /// from.
    /// </summary>
    private AllHeroType typeId;

    /// <summary>
    /// An index into the currently selected owned list. InitListOnBranch2 stores the slot drawn at
    /// this index in guideHeroObj, for use by GuideHero.
    /// </summary>
    private int guideHeroIndex;
    private GameObject guideHeroObj;


    private Dictionary<ulong, UI_IllustratedHandbookHeroItem> IHHeroItemDic = new Dictionary<ulong, UI_IllustratedHandbookHeroItem>();
    private Dictionary<GameObject, Coroutine> cloneRoutines = new Dictionary<GameObject, Coroutine>();

    /// <summary>
    /// Owned heroes split by HeroDB.Job, refilled by ClassifyHeroType on every load. A hero whose
    /// job is outside 1 to 5 appears only in heroSortList.
    /// </summary>
    private List<RecruitHero> defenseHeroList = new List<RecruitHero>();//引用
    private List<RecruitHero> atkHeroList = new List<RecruitHero>();//引用
    private List<RecruitHero> snipeHeroList = new List<RecruitHero>();//引用
    private List<RecruitHero> assistHeroList = new List<RecruitHero>();//引用
    private List<RecruitHero> mAtkHeroList = new List<RecruitHero>();//引用

    /// <summary>
    /// All owned heroes in CommonDefine.SortHeroList order. ShowIHHero replaces this with a new
    /// list instance on each load.
    /// </summary>
    private List<RecruitHero> heroSortList = new List<RecruitHero>();//引用

    private Dictionary<uint, UI_FragmentHeroItem> fragmentItemList = new Dictionary<uint, UI_FragmentHeroItem>();

    /// <summary>
    /// Heroes not yet recruited, split by job in ShowFragmentHero, each list kept in
    /// HeroItemDataCompareFunc order.
    /// </summary>
    private List<DRecruitHero> defenseFragmentList = new List<DRecruitHero>();//引用
    private List<DRecruitHero> atkFragmentList = new List<DRecruitHero>();//引用
    private List<DRecruitHero> snipeFragmentList = new List<DRecruitHero>();//引用
    private List<DRecruitHero> assistFragmentList = new List<DRecruitHero>();//引用
    private List<DRecruitHero> mAtkFragmentList = new List<DRecruitHero>();//引用

    /// <summary>
    /// Every non-recruited entry regardless of job, used by the All filter.
    /// </summary>
    private List<DRecruitHero> fragmentSortList = new List<DRecruitHero>();//引用

    /// <summary>
    /// MSGHeroType compares these values with EmbattleHeroTypeBtn.type and casts that field to this
    /// enum, so each button's type must hold one of these numbers.
    /// </summary>
    private enum AllHeroType
    {
        All = 0,
        Defense = 1,//防御
        Atk = 2,//物攻
        Snipe = 3,//狙击
        Assist = 5,//辅助
        MAtk = 4,//法术
    }

    /// <summary>
    /// Slots per wrap row and the horizontal spacing between them, copied from TestsWrap in
    /// TestsWrapVod before Reset(true) can trigger CloneItem. EachTypeNumT is used as a divisor, so
    /// it must be positive.
    /// </summary>
    protected int EachTypeNumT;
    protected int EachTypeSpacingT;
    /// <summary>
    /// Long1 is the size of the owned list and Long2 the size of the fragment list chosen by the
    /// last SelectType. Every index mapping in CloneItem and InitItemDataT depends on these two
    /// values.
    /// </summary>
    public int Long1 = 0;
    public int Long2 = 0;
    /// <summary>
    /// Vertical shifts for fragment rows: TipsT is applied once per row, plus EachTipsT for each
    /// fragment that precedes the row.
    /// </summary>
    public float TipsT = 0.0f;
    public int EachTipsT;

    /// <summary>
    /// The recycling row container. Each row holds an Item child, which has an Icon slot, and a
    /// Background child. The text of the Item's UILabel stores the row's current vertical shift.
    /// </summary>
    public PUIWrapContent TestsWrap;
    void Start()
    {
        // All five buttons share MSGHeroType, which acts on the button's own type field rather
        // than on which field the button is assigned to.
        UIEventListener.Get(allTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(defenseTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(atkTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(assistTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(matkTypeBtn.gameObject).onClick = MSGHeroType;
    }

    void Update()
    {
    }

    /// <summary>
    /// Entry point when the window opens. The index is stored before SelectType builds the rows,
    /// because InitListOnBranch2 compares each owned slot against it.
    /// </summary>
    public void SetAllHeroData(int index)
    {
        guideHeroIndex = index;

        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;  //HeroProxyData
        ShowIHHero(heroProxy.HeroDataDic);
        ShowFragmentHero(heroProxy.DRecruitHeroDic);
        // Resets the filter to All. This sets Long1 and Long2 and rebuilds the wrap through
        // NewShowHeroItem.
        SelectType(AllHeroType.All);
    }

    /// <summary>
    /// 升级卡牌时刷新
    /// </summary>
    public void RefreshAllHeroData()
    {

        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;  //HeroProxyData
        ShowIHHero(heroProxy.HeroDataDic);
        ShowFragmentHero(heroProxy.DRecruitHeroDic);
        // Reapplies the current filter so the counts and rows match the reloaded data.
        SelectType(typeId);
        FragmentPos();
        heroFragmentWnd.gameObject.SetActive(false);
    }

    public void RefreshHeroList()
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;  //HeroProxyData
        ShowIHHero(heroProxy.HeroDataDic);
        ShowFragmentHero(heroProxy.DRecruitHeroDic);
        // Reapplies the current filter so Long1, Long2 and the row count match the reloaded data.
        SelectType(typeId);
    }

    /// <summary>
    /// fragment heropos
    /// </summary>
    void FragmentPos()
    {
        int row = IHHeroItemDic.Count / 6;
        if(row == 0)
        {
            if (IHHeroItemDic.Count % 6 != 0)
            {
                row += 1;
            }
        }
        else
        {
            if (IHHeroItemDic.Count % 6 != 0)
            {
                row += 1;
            }
        }

        float y = 0;

        if (row == 0)
        {
            y = 160;
        }
        else
        {
            y = 200 - row * 145;
        }
    }

    void SelectType(AllHeroType type)
    {
        // Stored before the rows are rebuilt, because the slot fill methods read it to pick their
        // list.
        typeId = type;
        switch (type)
        {
            case AllHeroType.All:
                allTypeBtn.TypeBtnSp(true);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(false);

                NewShowHeroItem(heroSortList, fragmentSortList);
                break;
            case AllHeroType.Assist:

                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(true);
                matkTypeBtn.TypeBtnSp(false);

                NewShowHeroItem(assistHeroList, assistFragmentList);
                break;
            case AllHeroType.Atk:

                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(true);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(false);

                NewShowHeroItem(atkHeroList, atkFragmentList);
                break;
            case AllHeroType.Defense:

                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(true);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(false);

                NewShowHeroItem(defenseHeroList, defenseFragmentList);
                break;
            case AllHeroType.MAtk:

                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(true);

                NewShowHeroItem(mAtkHeroList, mAtkFragmentList);
                break;
            // Snipe has no button of its own, so all five buttons are shown unselected.
            case AllHeroType.Snipe:

                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(false);

                NewShowHeroItem(snipeHeroList, snipeFragmentList);
                break;
        }
    }


    /// <summary>
    /// Shows the IH hero.IHHandbook Hero
    /// </summary>
    /// <param name="info">Info.</param>
    void ShowIHHero(Dictionary<ulong, RecruitHero> info)
    {
        // Clearing empties the previous list object before a fresh list, built from the dictionary
        // values, replaces it.
        heroSortList.Clear();

        heroSortList = new List<RecruitHero>(info.Values);
        heroSortList.Sort(CommonDefine.SortHeroList);

        // The split runs after sorting, so each per-job list keeps the sorted order.
        ClassifyHeroType(heroSortList);
    }

    void ShowFragmentHero(Dictionary<uint, DRecruitHero> info)
    {
        List<DRecruitHero> sortHeroList = new List<DRecruitHero>(info.Values);
        // Sorted before filtering, so every fragment list inherits this order.
        sortHeroList.Sort(HeroItemDataCompareFunc);

        defenseFragmentList.Clear();
        mAtkFragmentList.Clear();
        snipeFragmentList.Clear();
        assistFragmentList.Clear();
        atkFragmentList.Clear();
        fragmentSortList.Clear();

        for (int i = 0; i < sortHeroList.Count; i++)
        {
            // Recruited entries are skipped, so only heroes still being collected reach the
            // fragment lists.
            if (sortHeroList[i].IsRecruit)
            {
                continue;
            }

            // Job codes map to lists as 1 defense, 2 atk, 3 snipe, 4 assist and 5 mAtk. Entries
            // with any other code still reach fragmentSortList below.
            switch (sortHeroList[i].HeroDB.Job)
            {
                case 1:
                    defenseFragmentList.Add(sortHeroList[i]);
                    break;
                case 5:
                    mAtkFragmentList.Add(sortHeroList[i]);
                    break;
                case 3:
                    snipeFragmentList.Add(sortHeroList[i]);
                    break;
                case 4:
                    assistFragmentList.Add(sortHeroList[i]);
                    break;
                case 2:
                    atkFragmentList.Add(sortHeroList[i]);
                    break;
            }

            fragmentSortList.Add(sortHeroList[i]);
        }
    }

    /// <summary>
    /// Entries whose ISRecruit is true come first; otherwise entries are ordered by
    /// ItemDB.ItemSequence from high to low. Example: two non-recruited entries with sequences 10
    /// and 20, with a being the 10, return 20 - 10 = 10, so the 20 is placed first.
    /// </summary>
    int HeroItemDataCompareFunc(DRecruitHero a, DRecruitHero b)
    {
        if (a.ISRecruit != b.ISRecruit)
        {
            if (a.ISRecruit)
            {
                return -1;
            }
            if (b.ISRecruit)
            {
                return 1;
            }
            return b.ItemDB.ItemSequence - a.ItemDB.ItemSequence;
        }
        return b.ItemDB.ItemSequence - a.ItemDB.ItemSequence;
    }

    /// <summary>
    /// Clears and refills the per-job owned lists from an already sorted list, keeping that order
    /// within each job.
    /// </summary>
    void ClassifyHeroType(List<RecruitHero> info)
    {
        defenseHeroList.Clear();
        atkHeroList.Clear();
        snipeHeroList.Clear();
        assistHeroList.Clear();
        mAtkHeroList.Clear();
        for (int i = 0; i < info.Count; i++)
        {
            switch (info[i].HeroDB.Job)
            {
                case 4:
                    assistHeroList.Add(info[i]);
                    break;
                case 2:
                    atkHeroList.Add(info[i]);
                    break;
                case 1:
                    defenseHeroList.Add(info[i]);
                    break;
                case 5:
                    mAtkHeroList.Add(info[i]);
                    break;
                case 3:
                    snipeHeroList.Add(info[i]);
                    break;
            }
        }
    }

    /// <summary>
    /// Only records the two section sizes, and rebuilds the wrap only while the window is active.
    /// When inactive, the wrap keeps its old row count until the next rebuild.
    /// </summary>
    void NewShowHeroItem(List<RecruitHero> heroInfo, List<DRecruitHero> fragmentInfo)
    {
        Long1 = heroInfo.Count;
        Long2 = fragmentInfo.Count;
        if(this.gameObject.activeSelf)
        {
            TestsWrapVod();
        }
    }

    void MSGHeroType(GameObject go)
    {
		// Choosing the filter that is already selected does nothing: no sound plays and nothing is
		// rebuilt.
		if (go.GetComponent<EmbattleHeroTypeBtn>().type != (int)typeId)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
			SelectType((AllHeroType)go.GetComponent<EmbattleHeroTypeBtn>().type);
            FragmentPos();
        }
    }

    /// <summary>
    /// Does nothing while the window is inactive. It reloads the data and reapplies the current
    /// filter, so Long1, Long2 and maxNum match the reloaded data.
    /// </summary>
    public void Refresh()
    {
        if (this.gameObject.activeSelf)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;  //HeroProxyData
            ShowIHHero(heroProxy.HeroDataDic);
            ShowFragmentHero(heroProxy.DRecruitHeroDic);
            SelectType(typeId);

            // Uses the same scroll rule as TestsWrapVod. Scrolling is turned off for these exact
            // pairs of an empty section and a row total, and turned on in every other case.
            if (Long1 == 0 && TestsWrap.maxNum == 4)
            {
                TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
            }
            else if (Long2 == 0 && TestsWrap.maxNum == 3)
            {
                TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
            }
            else
            {
                TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
            }
            heroFragmentWnd.Refresh();
        }
    }

    void MSGFragmentIcon(GameObject go)
    {
        // Passes the tapped fragment's data to the fragment detail window.
        heroFragmentWnd.SetHeroFragMentData(go.GetComponent<UI_FragmentHeroItem>().mData);
    }

    /// <summary>
    /// Opens the hero screen before closing this window, the reverse of the order used in
    /// MSGClickHeroIcon.
    /// </summary>
    void MSGHeroIcon(GameObject go)
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;  //HeroProxyData
        HeroSceneWnd.HeroWndData data = new HeroSceneWnd.HeroWndData();
        data.index = go.GetComponent<UI_IllustratedHandbookHeroItem>().uid;
        data.type = HeroSceneWnd.HeroWndType.Hero;
        Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, false, false, data);
        Game.GetUIManager().CloseWnd(AllHeroWnd.NAME, false);
    }

    /// <summary>
    /// Handles taps on any slot. The heroIcon flag, set by the slot fill methods, separates owned
    /// slots (which use uid) from fragment slots (which use mData.Uid cast to int). Both paths
    /// close this window before opening the hero screen.
    /// </summary>
    void MSGClickHeroIcon(GameObject go)
    {
        if (go.GetComponent<UI_FragmentHeroItem>().heroIcon)
        {
            HeroSceneWnd.HeroWndData data = new HeroSceneWnd.HeroWndData();
            data.index = go.GetComponent<UI_FragmentHeroItem>().uid;
            data.type = HeroSceneWnd.HeroWndType.Hero;
            Game.GetUIManager().CloseWnd(AllHeroWnd.NAME, false);
            Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, false, false, data);
        }
        else
        {
            HeroSceneWnd.HeroWndData data = new HeroSceneWnd.HeroWndData();
            data.index = (int)(go.GetComponent<UI_FragmentHeroItem>().mData.Uid);
            data.type = HeroSceneWnd.HeroWndType.Hero;
            Game.GetUIManager().CloseWnd(AllHeroWnd.NAME, false);
            Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, false, false, data);
        }
    }

    /// <summary>
    /// The row count is the owned rows rounded up, with a minimum of one, plus the fragment rows
    /// rounded up. Example with 5 slots, Long1 = 7 and Long2 = 3: 7 % 5 = 2, so the owned part
    /// gives (7 + 3) / 5 = 2 rows, and the 3 fragments fit in one row, so maxNum = 3.
    /// </summary>
    void TestsWrapVod()
    {
        EachTypeNumT = TestsWrap.EachPageNum;
        EachTypeSpacingT = TestsWrap.EachPageSpacing;
        int rowCount = 0;
        if (Long1 <= EachTypeNumT && Long1 > 0)
        {
            rowCount += 1;
        }
        else if (Long1 % EachTypeNumT == 0)
        {
            rowCount += Long1 / EachTypeNumT;
        }
        else
        {
            rowCount += (Long1 + (EachTypeNumT - (Long1 % EachTypeNumT))) / EachTypeNumT;
        }

        // An empty owned section still takes one row. CloneItem draws that row empty and steps
        // past it when Long1 is 0.
        if (rowCount == 0)
        {
            rowCount += 1;
        }
        if (Long2 <= EachTypeNumT && Long2 > 0)
        {
            rowCount += 1;
        }
        else if (Long2 % EachTypeNumT == 0)
        {
            rowCount += Long2 / EachTypeNumT;
        }
        else
        {
            rowCount += (Long2 + (EachTypeNumT - (Long2 % EachTypeNumT))) / EachTypeNumT;
        }
        TestsWrap.maxNum = rowCount;
        // The callbacks are set before Reset(true) so that the rows it lays out are filled through
        // InitItemDataMainTest.
        TestsWrap.first = 0;
        TestsWrap.updateItemCallback = InitItemDataMainTest;
        TestsWrap.clickCallback = MSGClickHeroIcon;
        TestsWrap.Reset(true);

        // Turns scrolling off only for these exact pairs of an empty section and a total row
        // count; Refresh applies the same rule.
        if (Long1 == 0 && TestsWrap.maxNum == 4)
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else if (Long2 == 0 && TestsWrap.maxNum == 3)
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }

    }
    void ScrollViewMoveOver(GameObject item, int index)
    {
        if (Long1 == 0 && TestsWrap.maxNum == 4)
        {
            
            DestroyImmediate(TestsWrap.transform.parent.GetComponent<PSpringPosition>());
            DestroyImmediate(TestsWrap.transform.parent.GetComponent<SpringPanel>());
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else if (Long2 == 0 && TestsWrap.maxNum == 3)
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Starts the row fill only while the window is active, because Unity cannot start a coroutine
    /// on an inactive object.
    /// </summary>
    void InitItemDataMainTest(GameObject item, int index)
    {
        if(this.gameObject.activeSelf)
            PublicFunction.RestartCoroutine(this, cloneRoutines, item, CloneItem(item, index));
    }

    /// <summary>
    /// Fills one recycled row, where index is the wrap row number. The row first gets its full set
    /// of slots: the Icon template plus EachTypeNumT - 1 clones to its right. The row number is
    /// then turned into the combined index of the row's first slot, and each slot is filled or
    /// hidden.
    /// </summary>
    IEnumerator CloneItem(GameObject item, int index)
    {
        if (this.gameObject.activeSelf)
        {
            item.name = index.ToString();
            // One flag per extra slot, marking which clones already exist on this reused row.
            List<bool> intlist = new List<bool>();
            
            GameObject items = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/Icon").gameObject;
            GameObject mainitems = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
            GameObject Background = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Background").gameObject;

            List<GameObject> objlist = new List<GameObject>();
            for (int i = 0; i < EachTypeNumT - 1; i++)
            {
                intlist.Add(false);
            }

            Transform tran = items.transform.parent;
            // Clones left from an earlier use of this row are found by name and reused instead of
            // being created again.
            for (int i = 0; i < tran.childCount; i++)
            {
                GameObject test = tran.GetChild(i).gameObject;
                for (int j = 0; j < EachTypeNumT; j++)
                {
                    if (test.name == "Item" + j)
                    {
                        intlist[j] = true;
                        objlist.Add(test);
                    }
                }

            }

            for (int i = 0; i < intlist.Count; i++)
            {
                if (!intlist[i])
                {
                    GameObject clone = Instantiate(items);
                    clone.transform.parent = items.transform.parent;
                    // Clone i sits i + 1 spacings to the right of the template. With a spacing of
                    // 120, Item0 is at +120 and Item2 at +360.
                    clone.transform.localPosition = new Vector3(items.transform.localPosition.x + ((i + 1) * EachTypeSpacingT), items.transform.localPosition.y, items.transform.localPosition.z);
                    clone.transform.localScale = Vector3.one;
                    clone.name = "Item" + i;
                    intlist[i] = true;
                    objlist.Add(clone);
                    // Every collider under the clone sends taps to MSGClickHeroIcon.
                    BoxCollider[] mColliders = clone.gameObject.GetComponentsInChildren<BoxCollider>();
                    foreach (BoxCollider mCollider in mColliders)
                    {
                        UIEventListener mClickTemple = UIEventListener.Get(mCollider.gameObject);
                        mClickTemple.onClick = MSGClickHeroIcon;
                    }
                    // Yields after wiring clicks, so the remaining clones are made in later
                    // frames and a new row can briefly be incomplete.
                    yield return 0.1f;
                }
            }

            // The combined index of the row's first slot. For example, row 2 with 5 slots starts
            // at 10.
            index = index * EachTypeNumT;
            int inc = 0;

            int.TryParse(item.GetComponent<UILabel>().text, out inc);
            // True when the row starts inside the owned section, that is, when index is at most
            // Long1 - 1.
            if (index - Long1 + 1 <= 0)
            {
                if (Long1 == 0)
                {
                    if (index == 0)
                    {
                        Background.SetActive(true);
                    }
                    mainitems.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                    mainitems.SetActive(false);
                    mainitems.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
                    Background.transform.localPosition = new Vector3(0, -100 + TestsWrap.itemSize.y, 0);
                }
                else
                {
                    // Owned row: extra slot i shows index + i + 1 only while that value is below
                    // Long1, so an owned row never takes fragments. With 5 slots and Long1 = 7,
                    // row 1 shows heroes 5 and 6 and hides the other three slots.
                    mainitems.SetActive(true);
                    InitItemDataT(items, index);
                    for (int i = 0; i < objlist.Count; i++)
                    {
                        if (index + i + 1 >= Long1)
                        {
                            objlist[i].SetActive(false);
                        }
                        else
                        {
                            objlist[i].SetActive(true);
                            InitItemDataT(objlist[i], index + i + 1);
                        }
                    }
                }
            }
            else if (index == 0 && Long1 == 0)
            {
                Background.SetActive(true);
                mainitems.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                mainitems.SetActive(false);
                mainitems.transform.localPosition = new Vector3(0, TestsWrap.itemSize.y, 0);
                Background.transform.localPosition = new Vector3(0, -100 + TestsWrap.itemSize.y, 0);
            }
            else
            {
                // Fragment row. With no owned heroes, the empty row 0 is stepped over, so row 1
                // starts at fragment 0.
                if (Long1 == 0)
                {
                    index -= EachTypeNumT;
                }
                // When the last owned row is only partly filled, its gap is subtracted so the
                // first fragment gets combined index Long1. With 5 slots and Long1 = 7 the gap is
                // 5 - 2 = 3, so row 2 starts at 10 - 3 = 7, which InitItemDataT turns into
                // fragment 0. Slots at or beyond Long1 + Long2 are hidden.
                if (Long1 % EachTypeNumT != 0)
                {
                    mainitems.SetActive(true);
                    InitItemDataT(items, index - (EachTypeNumT - Long1 % EachTypeNumT));
                    for (int i = 0; i < objlist.Count; i++)
                    {
                        if (index - (EachTypeNumT - Long1 % EachTypeNumT) + i + 1 >= Long2 + Long1)
                        {
                            objlist[i].SetActive(false);
                        }
                        else
                        {
                            objlist[i].SetActive(true);
                            InitItemDataT(objlist[i], index - (EachTypeNumT - Long1 % EachTypeNumT) + i + 1);
                        }
                    }
                }
                else
                {
                    // The owned rows are full, so row r starts at r * EachTypeNumT with no gap.
                    // With Long1 = 10 and 5 slots, row 2 starts at 10, which is fragment 0.
                    mainitems.SetActive(true);
                    InitItemDataT(items, index);
                    for (int i = 0; i < objlist.Count; i++)
                    {
                        if (index + i + 1 >= Long2 + Long1)
                        {
                            objlist[i].SetActive(false);
                        }
                        else
                        {
                            objlist[i].SetActive(true);
                            InitItemDataT(objlist[i], index + i + 1);
                        }
                    }
                }
            }
            // With no fragments, Background is always hidden, overriding whatever InitItemDataT
            // set.
            if (Long2 == 0)
            {
                Background.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Fills one slot from a combined index. The slot's parent is the row's Item, whose label keeps
    /// the last applied shift; the slot's grandparent is the row, which holds Background.
    /// </summary>
    void InitItemDataT(GameObject item, int index)
    {

        item.transform.parent.GetComponent<UILabel>().color = Color.white;
        GameObject test = PublicFunction.GetComponentByLocalPath<Transform>(item.transform.parent.parent.gameObject, "Background").gameObject;

        // Background is shown only for the slot holding the last owned hero, index Long1 - 1.
        // Every filled slot in a row sets this, so the last filled slot decides the result.
        if (index == Long1 - 1)
        {
            test.gameObject.SetActive(true);
        }
        else
        {
            test.gameObject.SetActive(false);
        }

        // Fragment slot: the combined index becomes a fragment index, so 7 with Long1 = 7 becomes
        // 0.
        if (index >= Long1)
        {
            index -= Long1;
            // Only the first slot of a fragment row moves the row, because fragment rows begin at
            // multiples of EachTypeNumT. The stored shift is undone first. The row then moves by
            // itemSize.y when Long1 is 0, by -TipsT, and by -index * EachTipsT, and the amount
            // that reverses this is saved in the label. Example: with TipsT = 40, EachTipsT = 2
            // and fragment index 5, the row moves down 50 and the label holds 50.
            if (index % EachTypeNumT == 0)
            {
                int inc = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out inc);

                item.transform.parent.localPosition += new Vector3(0, inc, 0);
                test.transform.localPosition += new Vector3(0, inc, 0);
                item.transform.parent.GetComponent<UILabel>().text = "0";
                int inc1 = 0;

                if (Long1 == 0)
                {
                    item.transform.parent.localPosition += new Vector3(0, TestsWrap.itemSize.y, 0);

                    test.transform.localPosition += new Vector3(0, TestsWrap.itemSize.y, 0);
                    inc1 -= (int)TestsWrap.itemSize.y;
                }
                item.transform.parent.localPosition += new Vector3(0, -TipsT, 0);

                test.transform.localPosition += new Vector3(0, -TipsT, 0);
                inc1 += (int)TipsT;
                item.transform.parent.localPosition += new Vector3(0, -(index * EachTipsT), 0);
                test.transform.localPosition += new Vector3(0, -(index * EachTipsT), 0);
                inc1 += (index * EachTipsT);
                item.transform.parent.GetComponent<UILabel>().text = inc1.ToString();
            }
            InitListOnBranch1(item, index);
        }
        else
        {   
            // A recycled row that last showed fragments is moved back to its grid place by the
            // stored shift, and its label is reset to 0.
            if (index % EachTypeNumT == 0)
            {
                int inc = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out inc);
                item.transform.parent.localPosition += new Vector3(0, inc, 0);
                test.transform.localPosition += new Vector3(0, inc, 0);
                item.transform.parent.GetComponent<UILabel>().text = "0";

            }
            InitListOnBranch2(item, index);
        }
        // The slot's own label keeps the list index it now shows, whether fragment or owned.
        item.GetComponent<UILabel>().text = index.ToString();
    }
    /// <summary>
    /// 初始化碎片部分
    /// </summary>
    void InitListOnBranch1(GameObject item, int index)
    {
        // The index is already relative to the selected fragment list, so slots beyond that list's
        // size are hidden.
        if (index + 1 > Long2)
        {
            item.SetActive(false);
            return;
        }
        else
        {
            item.SetActive(true);
        }
        UI_FragmentHeroItem UIItem = item.GetComponent<UI_FragmentHeroItem>();
        // Marks the slot as a fragment so that MSGClickHeroIcon reads mData.Uid.
        UIItem.heroIcon = false;

        GameObject hero = null;
        bool isFind = false;

        DRecruitHero mData = new DRecruitHero();
        // Long2 was counted from the list chosen by the same typeId, so the index stays within the
        // list picked here.
        switch (typeId)
        {
            case AllHeroType.All:
                mData = fragmentSortList[index];
                break;
            case AllHeroType.Assist:
                mData = assistFragmentList[index];
                break;
            case AllHeroType.Atk:
                mData = atkFragmentList[index];
                break;
            case AllHeroType.Defense:
                mData = defenseFragmentList[index];
                break;
            case AllHeroType.MAtk:
                mData = mAtkFragmentList[index];
                break;
            case AllHeroType.Snipe:
                mData = snipeFragmentList[index];
                break;
        }
        Transform tr = UIItem.Heroicon;
        // An icon already on this slot, named BtnIcon, is passed to GetIconByKey for reuse;
        // otherwise null is passed.
        for (int i = 0; i < tr.childCount; i++)
        {
            GameObject go = tr.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                hero = Game.GetResourceManager().GetIconByKey(go, mData.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
                isFind = true;
                // The icon's own collider is turned off. Taps are handled by the slot colliders
                // wired in CloneItem.
                hero.GetComponent<BoxCollider>().enabled = false;
            }
        }

        if (!isFind)
        {
            hero = Game.GetResourceManager().GetIconByKey(hero, mData.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
            hero.GetComponent<BoxCollider>().enabled = false;
        }
        hero.transform.parent = UIItem.Heroicon.transform;
        hero.transform.localPosition = Vector3.zero;
        hero.name = "BtnIcon";
        hero.transform.localScale = Vector3.one;
        UIIconManager iconSp = hero.GetComponent<UIIconManager>();

        iconSp.IconGray(true);
        iconSp.SetIconJob(mData.HeroDB.Job);
        iconSp.SetStar(mData.HeroDB.StartStar, false);
        iconSp.ShowIconHeroFrameSprite(mData.HeroDB.EvolutionId);
        iconSp.SetHeroAwake(0);

        // The arms icon appears only once the player's level unlocks UI_HERO_ARMS. Fragment heroes
        // use arms level 1.
        if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            iconSp.SetArmsIcon(mData.HeroDB.HeroID,1);
        }

        iconSp.ActiveIconName(false);

        UIItem.mData = mData;
        UIItem.sum.text = string.Format("[b]{0}/{1}[-][-]", mData.HeroDebris.count, mData.ItemDB.CombineCount);

        UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(UIItem.sumSlider.gameObject, "Max");
        // Reaching the combine count turns the icon from gray to colored and shows the Max sprite.
        // Example: 30 of 50 sets the slider to 0.6 and keeps the icon gray, while 50 of 50 sets it
        // to 1.0 and colors it.
        if (mData.ItemDB.CombineCount <= mData.HeroDebris.count)
        {
            iconSp.ShowIconMaxEff(true, 0.5f);
            iconSp.IconGray(false);
            sprite.gameObject.SetActive(true);
        }
        else
        {
            iconSp.ShowIconMaxEff(false);
            iconSp.IconGray(true);
            sprite.gameObject.SetActive(false);
        }

        UIItem.sumSlider.value = (float)mData.HeroDebris.count / mData.ItemDB.CombineCount;
        UIItem.sumSlider.gameObject.SetActive(true);
        UIItem.sum.gameObject.SetActive(true);
        UIItem.ifUpgrade.gameObject.SetActive(false);
        UIItem.nameSp.MakePixelPerfect();
        UIItem.nameSp.alpha = 0.5f;
        UIItem.nameLabel.text = Game.GetLanguageByKey(mData.HeroDB.NameID);
        UIItem.nameLabel.color = new Color32(144, 129, 91, 255);
        UIItem.nameLabel.gameObject.SetActive(true);
        UIItem.Heroicon.localPosition = new Vector3(0, 13, 0);

        iconSp.ShowIfBattle(false);
        iconSp.heroQuantity.gameObject.SetActive(false);
        iconSp.newLv.gameObject.SetActive(false);
        iconSp.lvBG.gameObject.SetActive(false);
        iconSp.ShowUpgradeSp(false);
        item.transform.parent.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// 初始化两个英雄
    /// </summary>
    void InitListOnBranch2(GameObject item, int index)
    {
        // Owned slot: setting heroIcon to true makes MSGClickHeroIcon use the uid set below.
        UI_FragmentHeroItem UIItem = item.GetComponent<UI_FragmentHeroItem>();
        UIItem.heroIcon = true;

        GameObject hero = null;
        bool isFind = false;
        RecruitHero mData = new RecruitHero();

        switch (typeId)
        {
            case AllHeroType.All:
                mData = heroSortList[index];
                break;
            case AllHeroType.Assist:
                mData = assistHeroList[index];
                break;
            case AllHeroType.Atk:
                mData = atkHeroList[index];
                break;
            case AllHeroType.Defense:
                mData = defenseHeroList[index];
                break;
            case AllHeroType.MAtk:
                mData = mAtkHeroList[index];
                break;
            case AllHeroType.Snipe:
                mData = snipeHeroList[index];
                break;
        }

        Transform tr = UIItem.Heroicon;
        for (int i = 0; i < tr.childCount; i++)
        {
            GameObject go = tr.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                // Owned heroes take their icon from SkinID, whereas fragment heroes use
                // HeroDB.HeroID.
                hero = Game.GetResourceManager().GetIconByKey(go, (int)mData.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                isFind = true;
                hero.GetComponent<BoxCollider>().enabled = false;
            }
        }

        if (!isFind)
        {
            hero = Game.GetResourceManager().GetIconByKey(hero, (int)mData.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
            hero.GetComponent<BoxCollider>().enabled = false;
        }
        // A TweenColor left on a reused icon is removed so it cannot keep altering the icon's
        // color.
        TweenColor tweenColor = hero.GetComponent<UIIconManager>().icon.GetComponent<TweenColor>();
        if (tweenColor != null)
        {
            Destroy(tweenColor);
        }
        hero.transform.parent = UIItem.Heroicon.transform;
        hero.transform.localPosition = Vector3.zero;
        hero.name = "BtnIcon";
        hero.transform.localScale = Vector3.one;
        UIIconManager iconSp = hero.GetComponent<UIIconManager>();

        // The icon ends up colored, because the gray set here is cleared by IconGray(false)
        // further down.
        iconSp.IconGray(true);
        iconSp.SetIconJob(mData.HeroDB.Job);
        iconSp.SetStar((int)mData.Star, false);
        UIItem.hData = mData;
        iconSp.SetNewHeroLv((int)mData.Level);
        iconSp.ShowIconHeroFrameSprite((int)mData.EvolutionID);

        iconSp.SetHeroAwake(mData.HeroTalentData.AwakeLevel);

        iconSp.ShowIfBattle(false);
        iconSp.ShowUpgradeSp(mData.IsShowHeroPrompt());

        iconSp.IconGray(false);
        iconSp.SetPlayerIcon((int)mData.SkinID, CampProxy.mLastSelfRank);

        if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            iconSp.SetArmsIcon((int)mData.Uid, mData.GetHeroArms.GetLevel);
        }

        UIItem.sumSlider.gameObject.SetActive(false);
        UIItem.sum.gameObject.SetActive(false);
        UIItem.uid = (int)mData.Uid;
        UIItem.nameSp.alpha = 1;

        iconSp.ActiveIconName(false);
        UIItem.nameLabel.gameObject.SetActive(true);
        UIItem.nameLabel.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(mData.NAMEID));
        UIItem.nameLabel.color = new Color32(144, 129, 91, 255);
        UIItem.Heroicon.localPosition = new Vector3(0, 13, 0);
        UIItem.nameSp.MakePixelPerfect();
        item.transform.parent.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);

        // The index is relative to the list of the current filter, so the remembered slot depends
        // on typeId. Only a row that has actually been filled can set guideHeroObj.
        if (index == guideHeroIndex)
        {
            guideHeroObj = item;
        }
    }

    /// <summary>
    /// Simulates a tap on the remembered tutorial slot. This requires that the row showing
    /// guideHeroIndex has already been filled.
    /// </summary>
    public void GuideHero()
    {
        MSGClickHeroIcon(guideHeroObj);
    }

    bool IfUpgrade(RecruitHero info)
    {
        bool ifup = false;
        if (info.HeroUpStarBl)
        {
            ifup = true;
        }
        return ifup;
    }
}

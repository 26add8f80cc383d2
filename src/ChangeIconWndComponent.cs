/*
 * Builds the avatar picker: a paged grid whose rows first show recruited hero portraits and then
 * rank portraits from the avatar table, each section under its own header. ShowIconList gathers
 * and sorts both lists, stores their sizes in Long2 and Long1, and sizes the wrap through
 * TestsWrapVod. The wrap then calls InitItemDataMainTest for each visible row; it clones cell
 * slots as needed and maps each cell to a flat index, which InitItemDataT splits into a hero index
 * or a rank index. Each row holds EachPageNum cells, and the last hero row is padded so rank
 * portraits always start on a new row. Vertical shifts are kept as numbers in UILabel texts, so a
 * reused row can undo its old shift before applying a new one.
 */
using UnityEngine;
using System;

using System.Collections.Generic;
using CALNEREN.Patterns;

using SanGuo.DB;

public class ChangeIconWndComponent : MonoBehaviour
{
    /// <summary>
    /// Set in ShowIconList and read by InitListOnBranch1 for the VIP level, so ShowIconList must
    /// run before any row is filled.
    /// </summary>
    PlayerProxy playerProxy;
    
    public PUIWrapContent wrap;
    public int num;
    public float line;
    private int officeNum = 0;
    private int heroNum = 0;
    /// <summary>
    /// Every RoleAvatar row from the database table, sorted by VIP level and then by ID; emptied
    /// when the picker is not in change-icon mode.
    /// </summary>
    private List<RoleAvatar> officeNames = new List<RoleAvatar>();
    /// <summary>
    /// True when the picker is used to change the portrait. In that mode heroes are filtered to 3
    /// stars or more; when false, the rank section is dropped and heroes are ordered by power.
    /// </summary>
    private bool mChangeIcon = true;
    private List<GameObject> itemList = new List<GameObject>();
    protected int EachTypeNum = 0;
    protected int EachTypeSpacing = 0;

    // for test wrap
    public int Long2;
    /// <summary>
    /// Long1 is the rank count and Long2 is the hero count; all row and cell index maths below
    /// works from these two values.
    /// </summary>
    public int Long1;
    /// <summary>
    /// Vertical gap inserted before the rank section; EachTipsT adds a further gap per rank cell
    /// index at the start of each rank row.
    /// </summary>
    public float TipsT;
    public int EachTipsT;
    protected int EachTypeNumT = 0;
    protected int EachTypeSpacingT = 0;
    public PUIWrapContent TestsWrap;
    /// <summary>
    /// Holds one copy of the main role ID per rank avatar; only its Count is used, as Long1.
    /// </summary>
    protected List<ulong> mListData1 = new List<ulong>();
    /// <summary>
    /// Hero IDs for the hero section, in display order.
    /// </summary>
    protected List<ulong> mListData2 = new List<ulong>();
    /// <summary>
    /// Rebuilds both lists and resets the wrap. Call it each time the picker opens: the lists are
    /// cleared first, and the mode flag decides the filtering.
    /// </summary>
    public void ShowIconList(bool changeIcon = true)
    {
        mListData1.Clear();
        mListData2.Clear();

        mChangeIcon = changeIcon;
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        GameObject go = PublicFunction.FindChildByNameInTager(this.gameObject, "blackBg");
        if (go != null)
        {
            UIEventListener.Get(go).onClick = OnClickWnd;
        }
        HeroProxy TempProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        GetOfficeIcon();
        foreach (ulong iconid in TempProxy.PlayerHeadIcon)
        {
            // The player's own main role never appears among the hero portraits.
            if (iconid.Equals((ulong)playerProxy.playerBaseInfo.mainRoleID))
                continue;

            // IDs with no recruited hero are skipped.
            if (TempProxy.GetRecruitHero(iconid) == null)
                continue;
            if (changeIcon)
            {
                // In change-icon mode only heroes with server info and at least 3 stars qualify;
                // otherwise every recruited hero is listed.
                if (TempProxy.GetRecruitHero(iconid).ServerInfo != null && TempProxy.GetRecruitHero(iconid).Star >= 3)
                    mListData2.Add(iconid);
            }
            else
                mListData2.Add(iconid);
        }

        mListData2.Sort(SortHero);
        officeNames.Sort(SortVip);

        // List.Sort is not stable, so this power sort replaces the star order rather than only
        // breaking ties within it.
        if (!mChangeIcon)
            mListData2.Sort(HeroPower);

        // Fills mListData1 to the same length as officeNames; the stored values are never read.
        for (int i = 0; i < officeNames.Count; i++)
        {
            mListData1.Insert(0, (ulong)playerProxy.playerBaseInfo.mainRoleID);
        }

        // Outside change-icon mode the rank section is dropped, so Long1 becomes 0 and only heroes
        // are laid out.
        if (!mChangeIcon)
        {
            officeNames.Clear();
            mListData1.Clear();
        }
        Long2 = mListData2.Count;
        Long1 = mListData1.Count;
        TestsWrapVod();
    }

    /// <summary>
    /// Clicking the dark backdrop plays the click sound and hides the picker.
    /// </summary>
    private void OnClickWnd(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_STANDARD_CLICK);
        this.gameObject.SetActive(false);
    }

    private void GetOfficeIcon()
    {
        officeNames.Clear();
        foreach (RoleAvatar icon in DBStore.instance.RoleAvatarDic().Values)
        {
            officeNames.Add(icon);
        }
    }

    /// <summary>
    /// Sorts by StartStar from the hero table in descending order, so heroes with more base stars
    /// come first; IDs are cast to int for the lookup.
    /// </summary>
    private int SortHero(ulong a, ulong b)
    {
        Hero heroA = DBStore.instance.getHero((int)a);
        Hero heroB = DBStore.instance.getHero((int)b);

        return heroB.StartStar - heroA.StartStar;
    }

    /// <summary>
    /// Sorts by VIP requirement in ascending order, with ties broken by ascending AvatarID.
    /// </summary>
    private int SortVip(RoleAvatar a, RoleAvatar b)
    {

        if (a.VIPLevel.CompareTo(b.VIPLevel) == 0)
        {

            return a.AvatarID.CompareTo(b.AvatarID);

        }
        return a.VIPLevel.CompareTo(b.VIPLevel);
    }

    /// <summary>
    /// Sorts by the recruited hero's MaxFight in descending order; the proxy is fetched again on
    /// every comparison.
    /// </summary>
    private int HeroPower(ulong a, ulong b)
    {

            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

            return heroProxy.GetRecruitHero(b).MaxFight.CompareTo(heroProxy.GetRecruitHero(a).MaxFight);

    }

    /// <summary>
    /// Counts the rows the wrap needs. Hero rows are rounded up, with at least one row even when
    /// there are no heroes; rank rows are rounded up and added. Example with EachPageNum 5, 7
    /// heroes and 12 avatars: (7+3)/5 = 2 plus (12+3)/5 = 3 gives maxNum 5. EachPageNum must be
    /// non-zero.
    /// </summary>
    private void TestsWrapVod()
    {
        TestsWrap = wrap;
        EachTypeNumT = TestsWrap.EachPageNum;
        EachTypeSpacingT = TestsWrap.EachPageSpacing;
        int rowCount = 0;
        if (Long2 <= EachTypeNumT && Long2 > 0)
        {
            rowCount++;
        }
        else if (Long2 % EachTypeNumT == 0)
        {
            rowCount += (Long2 / EachTypeNumT);
        }
        else
        {
            rowCount += ((Long2 + (EachTypeNumT - Long2 % EachTypeNumT)) / EachTypeNumT);
        }
        // Reached when Long2 is 0: row 0 is kept for the empty-hero message that
        // InitItemDataMainTest draws.
        if (rowCount == 0)
        {
            rowCount++;
        }
        if (Long1 <= EachTypeNumT && Long1 > 0)
        {
            rowCount++;
        }
        else if (Long1 % EachTypeNumT == 0)
        {
            rowCount += (Long1 / EachTypeNumT);
        }
        else
        {
            rowCount += ((Long1 + (EachTypeNumT - Long1 % EachTypeNumT)) / EachTypeNumT);
        }
        TestsWrap.maxNum = rowCount;
        TestsWrap.first = 0.4f;
        TestsWrap.updateItemCallback = InitItemDataMainTest;
        TestsWrap.Reset();
        if (TestsWrap.maxNum <= 2)
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = (false);
        }
        else
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = (true);
        }
    }

    /// <summary>
    /// Wrap callback for one row, where index is the row number. It gives the row EachPageNum cell
    /// slots (the original Icon plus clones Item0 to Item(n-2)), turns the row number into the flat
    /// index of its first cell, then fills or hides each slot.
    /// </summary>
    private void InitItemDataMainTest(GameObject item, int index)
    {
        item.name = index.ToString();
        List<bool> includes = new List<bool>();
        GameObject firstIcon = item.gameObject.GetComponentByLocalPath<Transform>("Item/Icon").gameObject;
        GameObject itemStrip = item.gameObject.GetComponentByLocalPath<Transform>("Item").gameObject;
        GameObject background = item.gameObject.GetComponentByLocalPath<Transform>("Background").gameObject;
        UILabel label = background.gameObject.GetComponentByLocalPath<UILabel>("LabelTOP");
        List<GameObject> tempListT = new List<GameObject>();
        // includes[i] records whether clone Item{i} exists; clones only fill slots 1 to n-1
        // because slot 0 is the original Icon.
        for (int i = 0; i < EachTypeNumT - 1; i++)
        {
            includes.Add(false);
        }
        Transform pare = firstIcon.transform.parent;
        // Scans the existing children of Item so that a reused row does not get duplicate clones.
        for (int i = 0; i < pare.childCount; i++)
        {
            GameObject childT = pare.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNumT; j++)
            {
                if (childT.name == "Item" + j)
                {
                    includes[j] = true;
                    tempListT.Add(childT);
                }
            }
        }
        for (int i = 0; i < includes.Count; i++)
        {
            if (!includes[i])
            {
                GameObject objT = UnityEngine.GameObject.Instantiate(firstIcon) as GameObject;
                objT.transform.parent = firstIcon.transform.parent;
                // Clone i sits (i+1) spacing steps to the right of the Icon; with a spacing of
                // 120, Item0 is at +120 and Item3 is at +480.
                objT.transform.localPosition = new Vector3(firstIcon.transform.localPosition.x + (i + 1) * EachTypeSpacingT, firstIcon.transform.localPosition.y, firstIcon.transform.localPosition.z);
                objT.transform.localScale = Vector3.one;
                objT.name = "Item" + i;
                includes[i] = true;
                tempListT.Add(objT);
                // UIEventListener.Get adds a listener component to each collider of the clone if
                // the collider has none.
                BoxCollider[] colliders = objT.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (BoxCollider collider in colliders)
                {
                    UIEventListener Listener = UIEventListener.Get(collider.gameObject);
                }
            }
        }

        // From here on, index is the flat position of the row's first cell: row 2 with 5 per row
        // gives 10.
        index = index * EachTypeNumT;
        int lastItemPosition = 0;
        int.TryParse(item.GetComponent<UILabel>().text, out lastItemPosition);
        // True when the row starts inside the hero section, that is, when index < Long2.
        if (index - Long2 + 1 <= 0)
        {
            if (Long2 == 0)
            {
                itemStrip.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                itemStrip.SetActive(false);
                itemStrip.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
            }
            else
            {
                itemStrip.SetActive(true);
                InitItemDataT(firstIcon, index);
                for (int i = 0; i < tempListT.Count; i++)
                {
                    // Cells past the last hero are hidden. Example with 7 heroes and 5 per row:
                    // row 1 (index 5) shows heroes 5 and 6 and hides the last three clones.
                    if (index + i + 1 >= Long2)
                    {
                        tempListT[i].SetActive(false);
                    }
                    else
                    {
                        tempListT[i].SetActive(true);
                        InitItemDataT(tempListT[i], index + i + 1);
                    }
                }
            }
        }
        else if (index == 0 && Long2 == 0)
        {
            // Row 0 with no heroes shows the section header with the empty message and hides the
            // cell strip; the Item label records -itemSize.y to match the upward shift written
            // into its position.
            background.SetActive(true);
            label.text = Game.GetLanguageByKey("Des0xB70b");
            itemStrip.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
            itemStrip.SetActive(false);
            itemStrip.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
        }
        else
        {
            // With no heroes, row 0 is the placeholder, so rank rows start one row later and that
            // row is taken back out of the index.
            if (Long2 == 0)
            {
                index = index - EachTypeNumT;
            }

            // The last hero row was padded with EachPageNum - Long2%EachPageNum empty slots, which
            // are subtracted to get the combined hero-and-rank index. Example: 7 heroes at 5 per
            // row gives a padding of 3, so row 2 (index 10) starts at 10-3 = 7, the first rank
            // avatar.
            if (Long2 % EachTypeNumT != 0)
            {
                itemStrip.SetActive(true);
                InitItemDataT(firstIcon, (index - (EachTypeNumT - Long2 % EachTypeNumT)));
                for (int i = 0; i < tempListT.Count; i++)
                {
                    if (index - (EachTypeNumT - Long2 % EachTypeNumT) + i + 1 >= Long1 + Long2)
                    {
                        tempListT[i].SetActive(false);
                    }
                    else
                    {
                        tempListT[i].SetActive(true);
                        InitItemDataT(tempListT[i], (index - (EachTypeNumT - Long2 % EachTypeNumT) + i + 1));
                    }
                }
            }
            else
            {
                itemStrip.SetActive(true);
                InitItemDataT(firstIcon, index);
                for (int i = 0; i < tempListT.Count; i++)
                {
                    if (index + i + 1 >= Long1 + Long2)
                    {
                        tempListT[i].SetActive(false);
                    }
                    else
                    {
                        tempListT[i].SetActive(true);
                        InitItemDataT(tempListT[i], index + i + 1);
                    }
                }
            }
        }
        // Applies a -TipsT vertical offset to the row's parent after every row update.
        item.transform.parent.localPosition = new Vector3(0, -TipsT);
    }

    /// <summary>
    /// Fills one cell from its combined index: below Long2 it is a hero index, otherwise
    /// index-Long2 is a rank index. The first cell of a row also repositions that row's Item strip
    /// and section header; firstIcon is always filled first, so this happens once per row.
    /// </summary>
    private void InitItemDataT(GameObject item, int index)
    {
        GameObject background = item.transform.parent.parent.gameObject.GetComponentByLocalPath<Transform>("Background").gameObject;
        UILabel label = background.gameObject.GetComponentByLocalPath<UILabel>("LabelTOP");
        if (index >= Long2)
        {
            index = index - Long2;
            // First cell of a rank row; the rank header is shown only on the first rank row.
            if (index % EachTypeNumT == 0)
            {
                background.SetActive(index == 0);
                label.text = Game.GetLanguageByKey("IngameUI0035");
                int lastItemPosition = 0;
                // The Item label holds the downward shift applied last time. Adding it back
                // returns the strip to its base position before the new shift, so reused rows do
                // not pile up offsets.
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out lastItemPosition);
                item.transform.parent.localPosition += new Vector3(0, lastItemPosition);
                item.transform.parent.GetComponent<UILabel>().text = "0";
                int newShift = 0;
                // With no heroes, the strip moves up by one item height and that amount is
                // subtracted from the recorded shift.
                if (Long2 == 0)
                {
                    item.transform.parent.localPosition += new Vector3(0, (int)TestsWrap.itemSize.y);
                    newShift -= (int)TestsWrap.itemSize.y;
                }
                item.transform.parent.localPosition += new Vector3(0, -(int)TipsT);
                newShift += (int)TipsT;
                // Each rank row is pushed further down by EachTipsT per preceding rank cell.
                // Example with TipsT 40, EachTipsT 2, rank index 5 and heroes present: the shift
                // is 40+10 = 50, the label becomes "50" and the header sits at y 80-50 = 30.
                item.transform.parent.localPosition += new Vector3(0, -index * EachTipsT);
                newShift += index * EachTipsT;
                item.transform.parent.GetComponent<UILabel>().text = newShift.ToString();
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out lastItemPosition);
                background.transform.localPosition = new Vector3(0, 80 - lastItemPosition);
            }

            InitListOnBranch1(item, index);

        }
        else
        {
            // First cell of a hero row: the hero header shows only on row 0, any earlier shift is
            // undone, and the header sits at y 80.
            if (index % EachTypeNumT == 0)
            {
                background.SetActive(index == 0);
                label.text = Game.GetLanguageByKey("IngameUI0036");
                int lastItemPosition = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out lastItemPosition);
                item.transform.parent.localPosition += new Vector3(0, lastItemPosition);
                item.transform.parent.GetComponent<UILabel>().text = "0";
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out lastItemPosition);
                background.transform.localPosition = new Vector3(0, 80 - lastItemPosition);
            }
            InitListOnBranch2(item, index);
        }
        // Stores the section-local index (the rank index after the subtraction above) on the
        // cell's label.
        item.GetComponent<UILabel>().text = index.ToString();
    }

    private void InitListOnBranch2(GameObject item, int index)
    {
        // Hero cells pass the hero ID with false for the rank flag, an empty icon name, a false
        // lock flag and no avatar row.
        ulong iconID = mListData2[index];
        item.GetComponent<ChangeIconItem>().InitItemData(iconID, this.gameObject, index,
                false,
                string.Empty,
                mChangeIcon, false, null);
    }

    private void InitListOnBranch1(GameObject item, int index)
    {
        // Rank cells pass the AvatarID, the avatar's Icon and its RoleAvatar row, and are locked
        // when the player's vipLevel is below the avatar's VIPLevel.
        UInt64 iconID = (UInt64)officeNames[index].AvatarID;
        item.GetComponent<ChangeIconItem>().InitItemData(iconID, this.gameObject, index,
                        true,
                        officeNames[index].Icon,
                        mChangeIcon, playerProxy.playerBaseInfo.vipLevel < officeNames[index].VIPLevel, officeNames[index]);
    }
}

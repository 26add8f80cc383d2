/*
 * Shows the recycled goods held by the recycling proxy as a paged grid of item icons. InitData
 * merges entries that share a tid by summing their counts, sorts them with higher ItemColor first,
 * and sizes the wrap content in rows of EachTypeNum cells. It then registers InitItemDataMain as
 * the per-row callback and DealClickUIButton as the click handler. For each row, InitItemDataMain
 * makes sure the cells exist, cloning them from the "Item" template, and InitItemData fills each
 * cell with an icon and a count. mListData refers to the proxy's own list, so the merge and the
 * sort change that list in place.
 */
using UnityEngine;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo.DB;

public class HRSceneRecyclingTipWndComponent : MonoBehaviour
{
	/// <summary>
	/// Wrap content that renders one row per call to InitItemDataMain; InitData reads its
	/// EachPageNum and EachPageSpacing.
	/// </summary>
	public PUIWrapContent wrap;
	/// <summary>
	/// Number of entries left after merging; cells whose list index is numm or more are hidden.
	/// </summary>
	public int numm = 0;
	/// <summary>
	/// Cells per row, copied from wrap.EachPageNum; EachTypeSpacing is the horizontal gap between
	/// cells in a row.
	/// </summary>
	protected int EachTypeNum = 0;
	protected int EachTypeSpacing = 0;
    
	/// <summary>
	/// Assigned in InitData to the proxy's list itself, not a copy.
	/// </summary>
	private List<HeroBaseInfo.RecycleItem> mListData = new List<HeroBaseInfo.RecycleItem>();

	void Start () 
	{
		InitData();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	/// <summary>
	/// The parameters are declared as (b, a), so the result compares the second argument's colour
	/// with the first's, and Sort puts higher colours first. A tid is looked up in the item table,
	/// then the hero table, and gets 0 if found in neither. Example: first colour 3, second colour
	/// 5 gives 5.CompareTo(3) = 1, so the colour-3 entry sorts after the colour-5 one.
	/// </summary>
	private int CompareList(HeroBaseInfo.RecycleItem b, HeroBaseInfo.RecycleItem a)
    {
        Dictionary<int,Item> mitemdic = new Dictionary<int,Item>();
        Dictionary<int,Hero> mheroDic = new Dictionary<int, Hero>();
        mitemdic = DBStore.instance.ItemDic();
        mheroDic = DBStore.instance.HeroDic();
        int Acolor = 0;
        int Bcolor = 0;
        if (mitemdic.ContainsKey(a.tid) && mitemdic[a.tid] != null)
        { Acolor = mitemdic[a.tid].ItemColor; }
        else if (mheroDic.ContainsKey(a.tid) && mheroDic[a.tid] != null)
        { Acolor = mheroDic[a.tid].ItemColor; }

        if (mitemdic.ContainsKey(b.tid) && mitemdic[b.tid] != null)
        { Bcolor = mitemdic[b.tid].ItemColor; }
        else if (mheroDic.ContainsKey(b.tid) && mheroDic[b.tid] != null)
        { Bcolor = mheroDic[b.tid].ItemColor; }

        return Acolor.CompareTo(Bcolor);
    }
	public void InitData()
    {
        UILabel Tips = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Tips");

        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

            // Walks backwards so that removing index nIndex leaves the indices still to be visited
            // unchanged. Each entry whose tid also appears elsewhere adds its count to that other
            // entry and is removed. Example: [7(2), 9(1), 7(3)] becomes [7(5), 9(1)].
            for (int nIndex = mRecyclingProxy.mRecyclingGoodsList.Count - 1; nIndex >= 0; nIndex--)
            {
                for (int nIndex1 = 0; nIndex1 < mRecyclingProxy.mRecyclingGoodsList.Count; ++nIndex1)
                {
                    if (nIndex1 != nIndex)
                    {
                        if (mRecyclingProxy.mRecyclingGoodsList[nIndex1].tid == mRecyclingProxy.mRecyclingGoodsList[nIndex].tid)
                        {
                            mRecyclingProxy.mRecyclingGoodsList[nIndex1].count += mRecyclingProxy.mRecyclingGoodsList[nIndex].count;
                            mRecyclingProxy.mRecyclingGoodsList.Remove(mRecyclingProxy.mRecyclingGoodsList[nIndex]);
                            break;
                        }
                    }
                }
            }
            // List.Sort is not stable, so entries of equal colour may come out in any order.
            mRecyclingProxy.mRecyclingGoodsList.Sort(CompareList);
            mListData = mRecyclingProxy.mRecyclingGoodsList;
            Tips.text = mRecyclingProxy.mRecyclingGoodsTips;

        numm = mListData.Count;
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        // Rounds up to whole rows. Example: numm 7 and EachTypeNum 3 give 7 % 3 = 1, then (7 + 2)
        // / 3 = 3 rows.
        if (numm % EachTypeNum == 0)
        {
            wrap.maxNum = numm / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (numm + (EachTypeNum - numm % EachTypeNum)) / EachTypeNum;
        }
        Debug.Log("maxNum =" + wrap.maxNum);
        if (numm <= EachTypeNum && numm > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0;
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        wrap.Reset(false);
        // With one row or none there is nothing to scroll, so the parent scroll view is turned
        // off.
        if (wrap.maxNum <= 1)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // Passing true includes inactive children, so colliders under hidden objects also get the
        // click handler.
        BoxCollider[] box = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider tmpCollider in box)
        {
            UIEventListener lisener = UIEventListener.Get(tmpCollider.gameObject);
            lisener.onClick = DealClickUIButton;
        }
    }

	/// <summary>
	/// Receives the row index and turns it into list indices. The template "Item" shows entry
	/// index*EachTypeNum, and each sibling "Item"+n shows the entries after it. Missing siblings
	/// are cloned from the template and placed (n+1)*EachTypeSpacing to its right, so later calls
	/// for the same row object find them already there. Example: EachTypeNum 3, row 2: the template
	/// gets entry 6 and the cells get 7 and 8; with numm 7, both of those cells are hidden.
	/// </summary>
	private void InitItemDataMain(GameObject item, int index) //顶层克隆
    {
        List<bool> Pd = new List<bool>();
        GameObject copyItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> scenelist = new List<GameObject>();
        for (int i = 0; i < (EachTypeNum - 1); i++)
        {
            Pd.Add(false);
        }
        Transform mtemp = copyItem.transform.parent;
        for (int i = 0; i < mtemp.childCount; i++)
        {
            GameObject child = mtemp.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (child.name == "Item" + j)
                {
                    Pd[j] = true;
                    scenelist.Add(child);
                }
            }
        }
        for (int nIndex = 0; nIndex < Pd.Count; ++nIndex)
        {
            if (!Pd[nIndex])
            {
                // Each clone is named "Item"+nIndex right after it is created, so the sibling scan
                // above finds it on the next call and does not clone it again.
                GameObject go = GameObject.Instantiate(copyItem) as GameObject;////这里贴图的时候就会产生克隆
                go.transform.parent = copyItem.transform.parent;
                go.transform.localPosition = new Vector3(copyItem.transform.localPosition.x + (nIndex + 1) * EachTypeSpacing, copyItem.transform.localPosition.y, copyItem.transform.localPosition.z);
                go.transform.localScale = Vector3.one;
                go.name = "Item" + nIndex;
                Pd[nIndex] = true;
                scenelist.Add(go);
                //监听点击事件
                BoxCollider[] box = go.gameObject.GetComponentsInChildren<BoxCollider>();
                // Clones are created after InitData's collider pass, so they need their own click
                // listeners.
                foreach (BoxCollider tmpCollider in box)
                {
                    UIEventListener lisener = UIEventListener.Get(tmpCollider.gameObject);
                    lisener.onClick = DealClickUIButton;
                }
            }
        }
        index *= EachTypeNum;
        InitItemData(copyItem, index);
        for (int i = 0; i < scenelist.Count; ++i)
        {
            if (index + i + 1 >= numm)
            {
                scenelist[i].SetActive(false);
                continue;
            }
            scenelist[i].SetActive(true);
            InitItemData(scenelist[i], index + i + 1);
        }
    }
    
    /// <summary>
    /// Writes the list index into the cell's label and shows entry mListData[index]. A "BtnIcon"
    /// child under "Icon" is reused if it exists; otherwise GetIconByKey is called with null. The
    /// icon is reparented, reset and named "BtnIcon", so later refreshes reuse it and
    /// DealClickUIButton recognises clicks on it.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        HeroBaseInfo.RecycleItem info = mListData[index];
        int tid = info.tid;
        GameObject icongo = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;
        bool IsIconName = false;
        GameObject temp = null;
        Transform ChildTranform = icongo.transform;
        for (int i = 0; i < ChildTranform.childCount; ++i)
        {
            GameObject child = ChildTranform.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                temp = Game.GetResourceManager().GetIconByKey(child, tid, IconType.ItemIcon, 8, IconSize.Fine);
                IsIconName = true;
            }
        }
        if (!IsIconName)
        {
             temp = Game.GetResourceManager().GetIconByKey(temp, tid, IconType.ItemIcon, 8, IconSize.Fine);
        }
        // The collider is enabled so that clicking the icon opens its tip.
        temp.GetComponent<BoxCollider>().enabled = true;
        temp.transform.parent = icongo.transform;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        temp.name = "BtnIcon";   
        
            
            
            // The count is set only for a positive count.
            if (info.count > 0)
            {
                temp.GetComponent<UIIconManager>().SetIconCount(info.count);
            }
        
        // Adds a drag forwarder if the icon has none, so dragging on an icon scrolls the parent
        // scroll view.
        UIDragScrollView drsv=temp.GetComponent<UIDragScrollView>();
        if (drsv == null)
        {
            drsv = temp.AddComponent<UIDragScrollView>();
        }
        drsv.scrollView = wrap.transform.parent.GetComponent<UIScrollView>();
        UIEventListener lisener = UIEventListener.Get(temp.gameObject);
        lisener.onClick = DealClickUIButton;
    }

	/// <summary>
	/// Dispatches on the clicked object's name: "CloseBtn" closes this window, and "BtnIcon" opens
	/// the tip for that icon's tid.
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(PlayerRecyclingTIPWnd.NAME,false);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            // The tid comes from the icon's UIIconManager, not from mListData.
            int tid = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            proxy.OpenTipById(tid);
        }
    }
}

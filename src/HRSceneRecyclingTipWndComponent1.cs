/*
 * Lists the recycling proxy's goods, one entry per wrap row. The entries appear in the proxy's own
 * order, with no merging or sorting. Each row's "Item" shows an icon with its count and name, and
 * a line of text chosen by the entry type. Icons do not react to clicks; the only click handled is
 * CloseBtn, which closes the window. Update counts mlesstime down from the 3 seconds set in Start.
 */
using UnityEngine;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo.DB;

public class HRSceneRecyclingTipWndComponent1 : MonoBehaviour
{
    /// <summary>
    /// Seconds left in the countdown that Start sets to 3 and Update decreases by the frame time.
    /// </summary>
    float mlesstime;
	public PUIWrapContent wrap;
	public int numm = 0;
	protected int EachTypeNum = 0;
	protected int EachTypeSpacing = 0;
    
	private List<HeroBaseInfo.RecycleItem> mListData = new List<HeroBaseInfo.RecycleItem>();

	void Start () 
	{
		InitData();
        mlesstime = 3f;
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (mlesstime > 0)
        {
            mlesstime -= Time.deltaTime;
            if (mlesstime <= 0)
            {
            }
        }
	}
    
	/// <summary>
	/// Sorts higher ItemColor first, checking items before heroes. It uses the Dictionary indexer,
	/// so each tid must be a key in the item table, and also in the hero table when the item entry
	/// is null; otherwise it throws KeyNotFoundException.
	/// </summary>
	private int CompareList(HeroBaseInfo.RecycleItem b, HeroBaseInfo.RecycleItem a)
    {
        Dictionary<int, Item> mitemdic = new Dictionary<int, Item>();
        Dictionary<int, Hero> mheroDic = new Dictionary<int, Hero>();
        mitemdic = DBStore.instance.ItemDic();
        mheroDic = DBStore.instance.HeroDic();
        int Acolor = 0;
        int Bcolor = 0;
        if (mitemdic[a.tid] != null)
        { Acolor = mitemdic[a.tid].ItemColor; }
        else if (mheroDic[a.tid] != null)
        { Acolor = mheroDic[a.tid].ItemColor; }

        if (mitemdic[b.tid] != null)
        { Bcolor = mitemdic[b.tid].ItemColor; }
        else if (mheroDic[b.tid] != null)
        { Bcolor = mheroDic[b.tid].ItemColor; }

        return Acolor.CompareTo(Bcolor);
    }
	public void InitData()
    {
        UILabel Tips = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Tips");

        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;

        // The proxy list is shown as it is, with no merging of equal tids.
        mListData = mRecyclingProxy.mRecyclingGoodsList;
        Tips.text = mRecyclingProxy.mRecyclingGoodsTips;

        numm = mListData.Count;

        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        // A zero EachPageNum would break the modulo and the division, so in that case each entry
        // counts as one row. Example: numm 5 and EachTypeNum 2 give (5 + 1) / 2 = 3.
        if (EachTypeNum != 0)
        {
            if (numm % EachTypeNum == 0)
            {
                wrap.maxNum = numm / EachTypeNum;
            }
            else
            {
                wrap.maxNum = (numm + (EachTypeNum - numm % EachTypeNum)) / EachTypeNum;
            }
        }
        else
        {
            wrap.maxNum = numm;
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
        if (wrap.maxNum <= 1)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // The true argument includes inactive children, so colliders on hidden objects also get
        // the close handler.
        BoxCollider[] box = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider tmpCollider in box)
        {
            UIEventListener lisener = UIEventListener.Get(tmpCollider.gameObject);
            lisener.onClick = DealClickUIButton;
        }
    }

	/// <summary>
	/// The row index is used directly as the list index, so each row shows exactly one entry in its
	/// "Item" child.
	/// </summary>
	private void InitItemDataMain(GameObject item, int index) //顶层克隆
    {
        List<bool> Pd = new List<bool>();
        GameObject copyItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        InitItemData(copyItem, index);
    }

    /// <summary>
    /// Fills one row with the entry's icon, its count and its name. It reuses an existing "BtnIcon"
    /// under "Icon" if there is one, as the first component does.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        HeroBaseInfo.RecycleItem info = mListData[index];
        int tid = info.tid;
        GameObject icongo = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;
        UILabel intro = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        // Gem entries get one description key and every other type gets the other.
        if (info.type == HeroBaseInfo.RecycleItemType.Gem)
        {
            intro.text = Game.GetLanguageByKey("Code1000021");
        }
        else
        {
            intro.text = Game.GetLanguageByKey("Code1000022");

        }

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
        // The icon's collider is turned off here, so icons in this window take no clicks.
        temp.GetComponent<BoxCollider>().enabled = false;
        temp.transform.parent = icongo.transform;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        temp.name = "BtnIcon";   



        // The count is set even when it is zero or less.
        temp.GetComponent<UIIconManager>().SetIconCount(info.count);
        temp.GetComponent<UIIconManager>().ActiveIconName(true);
        Item itemData;
        // The name label is set only for tids found in the item table; other entries keep whatever
        // name the icon already had.
        if (DBStore.instance.ItemDic().TryGetValue(info.tid, out itemData))
        {
            temp.GetComponent<UIIconManager>().SetIconName(Game.GetLanguageByKey(itemData.ItemName));
        }
    }

	/// <summary>
	/// Only "CloseBtn" is handled; clicks on any other collider do nothing.
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(PlayerRecyclingTIPWnd1.NAME,false);
        }
    }
}

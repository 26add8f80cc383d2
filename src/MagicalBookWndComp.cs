/*
 * Builds the artifact catalogue. InitData takes every artifact from ArtifactProxy whose Show value
 * is non-zero, sorts them by descending ItemSequence, shows the first one in the detail panel and
 * sets up the PUIWrapContent grid. The grid calls InitItemDataMain for each row; that method
 * clones sibling cells so a row holds EachTypeNum entries and binds each cell through
 * InitItemData. A click runs OnClickPackItem, which updates the detail panel, stores the selected
 * ID and refreshes the grid. A black band covers the grid until Update sees the tracked row reach
 * its resting height.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo;
using CALNEREN.Patterns;
using System;



public class MagicalBookWndComp : MonoBehaviour { 

    public GameObject m_close;
    public GameObject m_BgClose;

    public ArtifactInheritItemWnd m_itemDetail;
    private List<ArtifactProxy.EquipBase> itemData = new List<ArtifactProxy.EquipBase>();
    /// <summary>
    /// LKlastSelectedItemID holds a list index after a click, not an item ID. lastSelectedItemID
    /// holds the item ID that InitItemData compares against to decide which cell shows the checked
    /// frame.
    /// </summary>
    private int LKlastSelectedItemID = 0;
    private int lastSelectedItemID = 0;
    public UISprite BlackBand;
    public PUIWrapContent wrap;
    /// <summary>
    /// Number of visible artifacts, set by BuildItemByWrap; InitItemDataMain hides any cell whose
    /// data index reaches it.
    /// </summary>
    public int num;
    protected int EachTypeNum;
    protected int EachTypeSpacing;
    public bool AddPanelBoxPosEffectBol = false;
    protected Transform mMainFlyObj = null;
    /// <summary>
    /// Black-band timer: 99 means idle, InitData sets it to 0, and Update counts it up to 0.3
    /// seconds before it starts watching the tracked row, then sets it back to 99.
    /// </summary>
    private float tm = 99;
    void Update() {
        if (BlackBand.gameObject.activeSelf) {
            if (tm >= 0.3 && tm < 10) {
                if (mMainFlyObj != null) {
                    // The threshold depends on the last row index: with wrap.to at 2 the band
                    // hides once the row's local y is at or below 196 - 240 = -44.
                    if (mMainFlyObj.transform.localPosition.y <= 0 + 196 - wrap.to * 120) {
                        BlackBand.gameObject.SetActive(false);
                        tm = 99;
                    }
                }
            } else if (tm < 10) {
                tm += Time.deltaTime;
            }
        }
    }

	public void InitData(){
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
		itemData.Clear();
		itemData.AddRange (proxy.AllArtifactDic.Values);
        // Walks backwards so that RemoveAt does not shift entries that have not been checked yet.
        for (int i = itemData.Count - 1; i >= 0; i--) {
            if (itemData[i].Artifact.Show == 0)
            {
                itemData.RemoveAt(i);
            }
        }
        itemData.Sort(SortArtifact);
        AddPanelBoxPosEffectBol = false;
        // Shows the band and restarts its timer, and clears AddPanelBoxPosEffectBol so the rows
        // built next play their entry effect again.
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        if (itemData != null && itemData.Count > 0)
        {
                m_itemDetail.gameObject.SetActive(true);
                int lastIndex = -1;
                int i = 0;
                foreach (ArtifactProxy.EquipBase m in itemData)
                {
                    if (m.ItemID == lastSelectedItemID)
                    {
                        lastIndex = i;
                    }
                    i++;
                }
                // Must run before any cell is bound, because it sets num, EachTypeNum and
                // EachTypeSpacing, which the row callbacks read.
                BuildItemByWrap();
                //当有道具数据的时候 
                if (itemData.Count > 0)
                {
                    m_itemDetail.h = 138;
                    if (lastIndex != -1)
                    {
                        lastSelectedItemID = itemData[lastIndex].ItemID;
                    }
                }
                // Uses the Star of the last key in the star table's enumeration order as the
                // maximum passed to the detail panel.
                List<int> artifactStarIDList = new List<int>(DBStore.instance.ArtifactStarDic().Keys);
                ArtifactStar artifactMaxStar = DBStore.instance.getArtifactStar(artifactStarIDList[artifactStarIDList.Count - 1]);
                m_itemDetail.h = 138;
                // After a rebuild the detail panel always shows the first item in sorted order,
                // the one with the highest ItemSequence.
                m_itemDetail.SetArtifact(itemData[0], 0.75f, false, true, true, 10, artifactMaxStar.Star);
                for (int starIndex = 0; starIndex < m_itemDetail.starS.Length; starIndex++)
                {
                    m_itemDetail.starS[starIndex].gameObject.SetActive(false);
                }
                LKlastSelectedItemID = 0;
                // Resets the selection to the first item so that RefreshList draws the checked
                // frame on it.
                lastSelectedItemID = itemData[0].ItemID;
                wrap.RefreshList(); 

            }                                                             
	}

    /// <summary>
    /// Orders by descending ItemSequence because the CompareTo result is negated: sequences 7 and 3
    /// give CompareTo(7, 3) &gt; 0, negated to &lt; 0, so 7 comes first. An item with no table row
    /// compares equal to everything.
    /// </summary>
    private int SortArtifact(ArtifactProxy.EquipBase a, ArtifactProxy.EquipBase b)
    {
        var aitem = DBStore.instance.getItem(a.ItemID);
        var bitem = DBStore.instance.getItem(b.ItemID);

        if (aitem != null && bitem != null)
        {
            if (aitem.ItemSequence == bitem.ItemSequence) return 0;
            else
            {
                return -aitem.ItemSequence.CompareTo(bitem.ItemSequence);
            }
        }
        return 0;
    }
	
	public void OnClickPackItem( GameObject obj ) 
	{
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_OPENING);
        GuildStoItem item = obj.GetComponent<GuildStoItem>();
        if (item != null)
        {
            // The cell's m_index is used directly as an index into itemData, so it must match the
            // sorted order built in InitData.
            int lastSelectIndex = item.m_index;
            m_itemDetail.h = 138;
            List<int> artifactStarIDList = new List<int>(DBStore.instance.ArtifactStarDic().Keys);
            ArtifactStar artifactMaxStar = DBStore.instance.getArtifactStar(artifactStarIDList[artifactStarIDList.Count - 1]);

            m_itemDetail.SetArtifact(itemData[lastSelectIndex], 0.75f, false, true, true, 10, artifactMaxStar.Star); 

            // Hides every star in the detail panel after SetArtifact, the same as InitData does.
            for (int starIndex = 0; starIndex < m_itemDetail.starS.Length; starIndex++)
            {
                m_itemDetail.starS[starIndex].gameObject.SetActive(false);
            }
            
            LKlastSelectedItemID = lastSelectIndex;
            lastSelectedItemID = (int) item.ItemID;


            // Redraws the cells so the checked frame moves to the newly selected ID.
            wrap.RefreshList(); 

		}
	} 

    /// <summary>
    /// Row callback from the wrap: index is a row number, not a data index. Until the tracked row
    /// is reached, each row plays PlayerShopWnd's entry effect, and row 4 also passes MoveFin.
    /// </summary>
    private void InitItemDataMain(GameObject item, int index)
    {
        if (AddPanelBoxPosEffectBol == false)
        {
            if (index == 4)
            {
                PlayerShopWnd.AddPanelBoxPosEffect(item, MoveFin, gameObject);
            }
            else
            {
                PlayerShopWnd.AddPanelBoxPosEffect(item);
            }
        }
        // The row whose index equals wrap.to becomes the object Update watches, and from then on
        // no new entry effects are added.
        if (index == wrap.to)
        {
            mMainFlyObj = item.transform;
            AddPanelBoxPosEffectBol = true;
        }
        List<bool> isFinidNumlist = new List<bool>();
        GameObject realitem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject  ;
        List<GameObject> siblings = new List<GameObject>();
        // Tracks the sibling cells named Item0, Item1 and so on that the row should contain next
        // to its "Item" cell.
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            isFinidNumlist.Add(false);
        }
        Transform row = realitem.transform.parent;
        for (int i = 0; i < row.childCount; i++)
        {
            GameObject child = row.GetChild(i).gameObject;
            for (int k = 0; k < EachTypeNum; k++)
            {
                if (child.name == "Item" + k)
                {
                    isFinidNumlist[k] = true;
                    siblings.Add(child);
                }
            }
        } 

        for (int k = 0; k < isFinidNumlist.Count; k++)
        {
            if (isFinidNumlist[k] == false)
            {
                GameObject newItem = GameObject.Instantiate(realitem) as GameObject;
                newItem.transform.parent = realitem.transform.parent;
                // Each clone sits to the right of "Item" on the same line: with EachTypeSpacing
                // 120, Item0 is at +120 and Item1 at +240.
                newItem.transform.localPosition = new Vector3(realitem.transform.localPosition.x + (k + 1) * EachTypeSpacing, realitem.transform.localPosition.y, realitem.transform.localPosition.z);
                newItem.transform.localScale = Vector3.one;
                newItem.name = "Item" + k;
                isFinidNumlist[k] = true;
                siblings.Add(newItem);
            }
        }

        // Turns the row number into its first data index: with EachTypeNum 5, row 2 starts at 10,
        // and its siblings take 11 to 14. If num is 12, the siblings for 12 to 14 are hidden.
        index = index * EachTypeNum;
        InitItemData(realitem, index); 
        for (int i = 0; i < siblings.Count; i++)
        {
            if (index + i + 1 >= num)
            {
                siblings[i].SetActive(false);
            }
            else
            {
                siblings[i].SetActive(true);
                InitItemData(siblings[i], index + 1 + i);
            }
        }
    }


    private void InitItemData(GameObject item, int index)
    {
        // The cell's label is set to its data index.
        item.GetComponent<UILabel>().text = index.ToString();
        // Binds the cell to its artifact ID with count 1, its data index and scale 0.7, and routes
        // clicks to OnClickPackItem.
        item.GetComponent<GuildStoItem>().Init((uint)itemData[index].ItemID, 1, index , 0.7f);
        UIEventListener.Get(item).onClick = OnClickPackItem;
        // Artifacts with ISSynthesis false have their icons greyed, using the item's colour from
        // the item table.
        if (!itemData[index].ISSynthesis)
        {
            UIIconManager iconMg = item.GetComponentInChildren<UIIconManager>();
            if (iconMg != null)
            {
                Item clientItem = DBStore.instance.getItem(itemData[index].ItemID);
                if (clientItem != null)
                {
                    iconMg.AllIconGray(!itemData[index].ISSynthesis, clientItem.ItemColor);
                }
            }
        }
        // Only the cell whose ID matches lastSelectedItemID shows the checked frame, so a refresh
        // clears the frame from every other cell.
        if (lastSelectedItemID == itemData[index].ItemID)
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);
            item.GetComponentInChildren<UIIconManager>().checkedFrame.color = new Color(1, 1, 1);
        }
        else
        {
			item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
            item.GetComponentInChildren<UIIconManager>().checkedFrame.color = new Color(1, 1, 1);
        }
    }

    private void BuildItemByWrap()
    {
        num = itemData.Count;
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;

        // Row count is the ceiling of num / EachTypeNum: with num 12 and 5 per row, 12 % 5 = 2, so
        // (12 + 3) / 5 = 3 rows.
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        // Gives exactly one row for 1 to EachTypeNum items, which the formula above already
        // yields.
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }

        wrap.first = 0;
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = OnClickPackItem;

        // Scrolling is turned off when the rows fit, that is at 5 rows or fewer.
        if (wrap.maxNum <= 5)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        wrap.Reset(true);
    }

    /// <summary>
    /// Passed with row 4's entry effect, and applies the same scroll rule as BuildItemByWrap again.
    /// </summary>
    private void MoveFin()
    {
        if (wrap.maxNum <= 5)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
}

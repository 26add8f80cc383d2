/*
 * Fills a tip window for the id held in VIPProxy.mMainShowId. On Start, InitData hooks every
 * BoxCollider under the object to DealClickUIButton, then walks the direct children and writes the
 * name, count, description and icon for that id from the item table or the coin table. It then
 * configures the PUIWrapContent paging for a handful of fixed ids and points the wrap's row
 * callback at InitItemDataMain. That callback clones item slots across a row and passes each slot
 * to InitItemData with a flat list index. The fields numm, EachTypeNum, EachTypeSpacing and
 * mListData carry the paging state from InitData to the row callbacks, and closing the window
 * clears mMainShowId and mMainShowIdNum.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

public class HRSceneTipWndComponent:MonoBehaviour {

    /// <summary>
    /// Paged list whose maxNum, first and callbacks are set near the end of InitData; its parent
    /// must carry a UIScrollView, and its grandparent is moved according to the page count.
    /// </summary>
    public PUIWrapContent wrap;

    /// <summary>
    /// Entry count taken from mListData when paging is set up; InitItemDataMain hides any slot
    /// whose flat index reaches this value.
    /// </summary>
    public int numm;

    /// <summary>
    /// Slots per row, copied from wrap.EachPageNum; it is both the divisor for the page count and
    /// the stride from a row index to a flat list index.
    /// </summary>
    protected int EachTypeNum = 0;

    /// <summary>
    /// Horizontal gap between cloned slots in a row, copied from wrap.EachPageSpacing.
    /// </summary>
    protected int EachTypeSpacing = 0;

    /// <summary>
    /// Entries shown in the paged rows; InitItemData reads tid and count from the entry at the flat
    /// index.
    /// </summary>
    private List<HeroBaseInfo.RecycleItem> mListData = new List<HeroBaseInfo.RecycleItem>();

	void Start () {
        // The whole window is filled once, when the component starts.
        InitData();
    }
	
	void Update () {
		
	}

    public void InitData()
    {
        // Passing true includes inactive children, so hidden buttons get the handler as well;
        // every handler goes to DealClickUIButton, which reacts only to "CloseBtn".
        BoxCollider[] tList = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider boxCollider in tList)
        {
            UIEventListener listen = UIEventListener.Get(boxCollider.gameObject);
            listen.onClick = DealClickUIButton;
        }
        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (vipProxy.mMainShowId == 10001)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero mHero = heroProxy.GetRecruitHero((ulong)HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].ID);
        }
        else if (vipProxy.mMainShowId == 10002)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero mHero = heroProxy.GetRecruitHero((ulong)HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].ID);
        }
        // Item table keyed by id and reused for every lookup below; the fixed ids in the switch
        // index it directly without ContainsKey, so those entries must exist or the indexer throws
        // KeyNotFoundException.
        Dictionary<int, Item> itemlsit = DBStore.instance.ItemDic();
        Transform root = transform;
        // Only direct children of this transform are examined, matched by exact name; children
        // with any other name are left untouched.
        for (int i = 0; i < root.childCount; i++)
        {
            GameObject go = root.GetChild(i).gameObject;
            if (go.name == "Name")
            {
                // "[b]" is NGUI bold markup; the listed ids take their name from fixed item
                // entries, and any other id is looked up in the item table first and then in the
                // coin table.
                switch (vipProxy.mMainShowId)
                {
                    case 10001:
                        go.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemlsit[40000085].ItemName));
                        break;
                    case 10002:
                        go.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemlsit[40000023].ItemName));
                        break;
                    case 10003:
                        go.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemlsit[40000087].ItemName));
                        break;
                    case 10004:
                        go.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemlsit[40000024].ItemName));
                        break;
                    case 10005:
                        go.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemlsit[40000089].ItemName));
                        break;
                    default:
                        // The item table wins when both tables hold the id; if neither does, the
                        // label keeps its previous text, but the colouring below is still applied.
                        if (itemlsit.ContainsKey(vipProxy.mMainShowId))
                        {
                            go.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(itemlsit[vipProxy.mMainShowId].ItemName));
                        }
                        else if (DBStore.instance.CoinDic().ContainsKey(vipProxy.mMainShowId))
                        {
                            go.GetComponent<UILabel>().text = string.Format("[b]{0}", Game.GetLanguageByKey(DBStore.instance.CoinDic()[vipProxy.mMainShowId].CoinName));
                        }
                        PlayerShopWnd.AddColourWithLabel(go.GetComponent<UILabel>(), vipProxy.mMainShowId);
                        break;
                }
            }
            else if (go.name == "NumLabel")
            {
                // Coin ids and this one listed id get an empty count label.
                if (DBStore.instance.CoinDic().ContainsKey(vipProxy.mMainShowId) || vipProxy.mMainShowId == 91000002)
                {
                    go.GetComponent<UILabel>().text = string.Format("");
                }
                else if (vipProxy.mMainShowIdNum > 0)
                {
                    // A nonzero mMainShowIdNum set by the caller takes priority over the bag
                    // lookup; it fills the {0} placeholder of the localized format, behind an NGUI
                    // colour prefix.
                    go.GetComponent<UILabel>().text = string.Format("[4f392b]" + Game.GetLanguageByKey("ItemRecycle0000017"), vipProxy.mMainShowIdNum);
                }
                else
                {
                    // Fallback to the owned count: packItems and then heroFragmentItems are
                    // searched by tid; the first match in each wins, a fragment match overwrites a
                    // pack match, and the count stays 0 if neither holds the id.
                    uint mNum = 0;
                    PlayerBagProxy mBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                    foreach (PlayerBagProxy.PackItem pack in mBagProxy.packItems.Values)
                    {
                        if (pack.serverInfo.tid == vipProxy.mMainShowId)
                        {
                            mNum = pack.serverInfo.count;
                            break;
                        }
                    }
                    foreach (PlayerBagProxy.HeroPackItem heroPackItem in mBagProxy.heroFragmentItems.Values)
                    {
                        if (heroPackItem.serverInfo.tid == vipProxy.mMainShowId)
                        {
                            mNum = heroPackItem.serverInfo.count;
                            break;
                        }
                    }
                    // The owned count is shown only when the item's Prop is 0; otherwise the label
                    // is cleared, and ids missing from the item table leave it unchanged.
                    if (itemlsit.ContainsKey(vipProxy.mMainShowId))
                    {
                        if (itemlsit[vipProxy.mMainShowId].Prop == 0)
                        {
                            go.GetComponent<UILabel>().text = string.Format("[4f392b]{0} {1}", Game.GetLanguageByKey("BagUIName00000013"), mNum);
                        }
                        else
                        {
                            go.GetComponent<UILabel>().text = null;
                        }
                    }
                }
                // This runs after every branch above, so artifact items end with an empty count
                // label even when mMainShowIdNum was set.
                if (DBStore.instance.ItemDic().ContainsKey(vipProxy.mMainShowId) && DBStore.instance.ItemDic()[vipProxy.mMainShowId].ItemType == (int)PlayerBagProxy.BagItemType.ARTIFACT)
                {
                    go.GetComponent<UILabel>().text = null;
                }
            }
            else if (go.name == "Text")
            {
                // The description layout depends on the item's ItemType; coins get a plain
                // description and ids in neither table leave the label as is.
                if (itemlsit.ContainsKey(vipProxy.mMainShowId))
                {
                    if (itemlsit[vipProxy.mMainShowId].ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)
                    {
                        // Hero fragments read "need CombineCount to make hero X", using the
                        // localized name of the CombineResult hero; if that hero is missing from
                        // HeroDic, the label is not touched.
                        int mNum = DBStore.instance.getItem(vipProxy.mMainShowId).CombineCount;
                        int mHeroId = DBStore.instance.getItem(vipProxy.mMainShowId).CombineResult;
                        if (DBStore.instance.HeroDic().ContainsKey(mHeroId))
                        {
                            string mName = DBStore.instance.getHero(mHeroId).NameID;
                            string mNameWord = Game.GetLanguageByKey(mName);
                            go.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("BagUIName00000018"), mNum, mNameWord);
                        }
                    }
                    else if (itemlsit[vipProxy.mMainShowId].ItemType == (int)PlayerBagProxy.BagItemType.GEM)
                    {
                        SanGuo.DB.Gem meGem = DBStore.instance.getGem(itemlsit[vipProxy.mMainShowId].ItemID);
                        if (null != meGem)
                        {
                            // The gem's effect values are formatted into its own Des text, and
                            // that result then fills the placeholder of the item's ItemDes.
                            object[] effects = meGem.Effect.ToArray();
                            go.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey(itemlsit[vipProxy.mMainShowId].ItemDes), Game.GetLanguageByKey(meGem.Des, effects));
                        }
                        UILabel mDes = go.gameObject.GetComponentByLocalPath<UILabel>("Text");
                        // The nested "Text" label sits 20 units below the main label's printed
                        // height, so this must follow the assignment above for printedSize to
                        // reflect the new text; for example, a printed height of 48 puts it at y =
                        // -68.
                        mDes.transform.localPosition = new Vector3(0, -go.GetComponent<UILabel>().printedSize.y - 20f, 0);
                        mDes.text = Game.GetLanguageByKey(itemlsit[vipProxy.mMainShowId].ItemDes1);
                    }
                    else if (itemlsit[vipProxy.mMainShowId].ItemType == (int)PlayerBagProxy.BagItemType.HORSE_EQUIP)
                    {
                        MountsEquip mountsEquip = DBStore.instance.getMountsEquip(itemlsit[vipProxy.mMainShowId].ItemID);
                        if (mountsEquip != null)
                        {
                            MountsEquip equip = DBStore.instance.getMountsEquip(itemlsit[vipProxy.mMainShowId].ItemID);
                            if (equip != null && equip.Prop.Count > 0)
                            {
                                // Only the first property of the mount equipment is shown, as
                                // "localized property name +count".
                                string proName = CommonDefine.PropertyType(equip.Prop[0].id).name;
                                go.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey(itemlsit[vipProxy.mMainShowId].ItemDes), (Game.GetLanguageByKey(proName) + " +" + equip.Prop[0].count.ToString()));
                            }
                        }
                        UILabel mDes = go.gameObject.GetComponentByLocalPath<UILabel>("Text");
                        mDes.transform.localPosition = new Vector3(0, -go.GetComponent<UILabel>().printedSize.y - 20f, 0);
                        mDes.text = Game.GetLanguageByKey(itemlsit[vipProxy.mMainShowId].ItemDes1);
                    }
                    else
                    {
                        // For all other item types, ItemEffectValue fills the {0} placeholder of
                        // the localized description, in bold.
                        go.GetComponent<UILabel>().text = string.Format("[b]" + Game.GetLanguageByKey(itemlsit[vipProxy.mMainShowId].ItemDes), itemlsit[vipProxy.mMainShowId].ItemEffectValue);
                        UILabel mDes = go.gameObject.GetComponentByLocalPath<UILabel>("Text");
                        mDes.transform.localPosition = new Vector3(0, -go.GetComponent<UILabel>().printedSize.y - 20f, 0);
                        mDes.text = Game.GetLanguageByKey(itemlsit[vipProxy.mMainShowId].ItemDes1);
                    }
                }
                else if (DBStore.instance.CoinDic().ContainsKey(vipProxy.mMainShowId))
                {
                    // Coins take their description with no format arguments and get no secondary
                    // line.
                    go.GetComponent<UILabel>().text = string.Format("[b]" + Game.GetLanguageByKey(DBStore.instance.CoinDic()[vipProxy.mMainShowId].ItemDes));
                }
            }
            else if (go.name == "Icon")
            {
                // An existing child named "BtnIcon" is passed to GetIconByKey for reuse; with
                // none, null is passed. If several children have that name, each is passed and the
                // last result is kept.
                bool mFound = false;
                GameObject mBtnGo = null;
                Transform iconRoot = go.transform;
                int mID = vipProxy.mMainShowId;
                for (int j = 0; j < iconRoot.childCount; j++)
                {
                    GameObject child = iconRoot.GetChild(j).gameObject;
                    if (child.name == "BtnIcon")
                    {
                        if (itemlsit.ContainsKey(vipProxy.mMainShowId))
                        {
                            mBtnGo = Game.GetResourceManager().GetIconByKey(child, mID, IconType.ItemIcon, 10, IconSize.Thick);
                        }
                        else if (DBStore.instance.CoinDic().ContainsKey(vipProxy.mMainShowId))
                        {
                            mBtnGo = Game.GetResourceManager().GetIconByKey(child, mID, IconType.CoinIcon, 10, IconSize.Thick);
                        }
                        mFound = true;
                    }
                }
                if (!mFound)
                {
                    if (itemlsit.ContainsKey(vipProxy.mMainShowId))
                    {
                        mBtnGo = Game.GetResourceManager().GetIconByKey(mBtnGo, mID, IconType.ItemIcon, 10, IconSize.Thick);
                    }
                    else if (DBStore.instance.CoinDic().ContainsKey(vipProxy.mMainShowId))
                    {
                        mBtnGo = Game.GetResourceManager().GetIconByKey(mBtnGo, mID, IconType.CoinIcon, 10, IconSize.Thick);
                    }
                }
                // When the id is in neither table, mBtnGo stays null; the id is logged and
                // continue moves on to the next child of the root.
                if (mBtnGo == null)
                {
                    Debug.Log("Icon 异常，id = " + mID);
                    continue;
                }
                // The icon is reparented under Icon, its transform is reset and it is renamed
                // "BtnIcon" so the search above matches it on a later call; its collider is
                // disabled so the icon does not take clicks.
                mBtnGo.transform.parent = go.transform;
                mBtnGo.transform.localPosition = Vector3.zero;
                mBtnGo.transform.localScale = Vector3.one;
                mBtnGo.name = "BtnIcon";
                mBtnGo.GetComponent<BoxCollider>().enabled = false;
            }
        }
        // Paging is configured only for these fixed ids; any other id leaves wrap.maxNum and the
        // callbacks as they already were.
        if (vipProxy.mMainShowId == 10001)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero mHero = heroProxy.GetRecruitHero((ulong)HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].ID);
            wrap.maxNum = 0;
        }
        else if (vipProxy.mMainShowId == 10002)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero mHero = heroProxy.GetRecruitHero((ulong)HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].ID);
            wrap.maxNum = 0;
        }
        else if (vipProxy.mMainShowId == 10003)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero mHero = heroProxy.GetRecruitHero((ulong)HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].ID);
            numm = mListData.Count;
            EachTypeNum = wrap.EachPageNum;
            EachTypeSpacing = wrap.EachPageSpacing;
            // Ceiling division to a page count: numm 7 with EachTypeNum 3 gives 7 % 3 = 1, then (7
            // + 2) / 3 = 3 pages, while numm 6 gives exactly 2; an EachTypeNum of 0 throws
            // DivideByZeroException.
            if (numm % EachTypeNum == 0)
            {
                wrap.maxNum = numm / EachTypeNum;
            }
            else
            {
                wrap.maxNum = (numm + (EachTypeNum - (numm % EachTypeNum))) / EachTypeNum;
            }
            // Any count from 1 to EachTypeNum is one page, which matches the ceiling result; a
            // count of 0 leaves maxNum at 0.
            if (numm <= EachTypeNum && numm > 0)
            {
                wrap.maxNum = 1;
            }
            // The list starts from its first row, and Reset is called only after the callbacks are
            // assigned, so the rebuild uses them.
            wrap.first = 0;
            wrap.updateItemCallback = InitItemDataMain;
            wrap.clickCallback = DealClickUIButton;
            wrap.Reset(false);
        }
        else if (vipProxy.mMainShowId == 10004)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero mHero = heroProxy.GetRecruitHero((ulong)HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].ID);
            numm = mListData.Count;
            EachTypeNum = wrap.EachPageNum;
            EachTypeSpacing = wrap.EachPageSpacing;
            // For this id the callbacks are wired, but maxNum is forced to 0, whatever mListData
            // holds.
            wrap.maxNum = 0;
            wrap.first = 0;
            wrap.updateItemCallback = InitItemDataMain;
            wrap.clickCallback = DealClickUIButton;
            wrap.Reset(false);
        }
        else if (vipProxy.mMainShowId == 10005)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero mHero = heroProxy.GetRecruitHero((ulong)HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].ID);
            numm = mListData.Count;
            EachTypeNum = wrap.EachPageNum;
            EachTypeSpacing = wrap.EachPageSpacing;
            if (numm % EachTypeNum == 0)
            {
                wrap.maxNum = numm / EachTypeNum;
            }
            else
            {
                wrap.maxNum = (numm + (EachTypeNum - (numm % EachTypeNum))) / EachTypeNum;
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
        }
        // With one page or fewer, scrolling is switched off and the list container sits at y -72;
        // with more pages, scrolling is on and it sits at y -55.
        if(wrap.maxNum<=1)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
            wrap.transform.parent.parent.localPosition = new Vector3(0, -72, 0);
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
            wrap.transform.parent.parent.localPosition = new Vector3(0, -55, 0);
        }
    }

    /// <summary>
    /// Row callback from the wrap. Each row holds the template child "Item", which shows the row's
    /// first entry, plus clones named "Item0", "Item1" and so on that show the following entries,
    /// for EachTypeNum slots in all.
    /// </summary>
    private void InitItemDataMain(GameObject item, int index)
    {
        // One flag per clone slot, EachTypeNum - 1 of them, marking which clones already exist in
        // the row.
        List<bool> mInstantiateList = new List<bool>();
        GameObject mOriItem = item.gameObject.GetComponentByLocalPath<Transform>("Item").gameObject;
        List<GameObject> mGameObjectList = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            mInstantiateList.Add(false);
        }
        Transform row = mOriItem.transform.parent;
        // Existing clones are found by name among the template's siblings, so a row that the wrap
        // reuses does not receive duplicate clones.
        for (int i = 0; i < row.childCount; i++)
        {
            GameObject go = row.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (go.name == "Item" + j)
                {
                    mInstantiateList[j] = true;
                    mGameObjectList.Add(go);
                }
            }
        }
        for (int i = 0; i < mInstantiateList.Count; i++)
        {
            if (mInstantiateList[i] == false)
            {
                // Missing clones are copied from the template and shifted (i + 1) *
                // EachTypeSpacing to the right; with a spacing of 120, Item0 sits at x + 120 and
                // Item1 at x + 240.
                GameObject go = GameObject.Instantiate(mOriItem) as GameObject;
                go.transform.parent = mOriItem.transform.parent;
                go.transform.localPosition = new Vector3(mOriItem.transform.localPosition.x + ((i + 1) * EachTypeSpacing), mOriItem.transform.localPosition.y, mOriItem.transform.localPosition.z);
                go.transform.localScale = Vector3.one;
                go.name = "Item" + i;

                mInstantiateList[i] = true;
                mGameObjectList.Add(go);
                BoxCollider[] boxCollider = go.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (BoxCollider box in boxCollider)
                {
                    // New clones are wired to DealClickUIButton, like the colliders in InitData.
                    UIEventListener listen = UIEventListener.Get(box.gameObject);
                    listen.onClick = DealClickUIButton;
                }
            }
        }
        // The row index becomes the flat index of the row's first entry; with EachTypeNum 3, row 2
        // starts at 6, so the template shows entry 6 and the clones show 7 and 8.
        index = index * EachTypeNum;
        // The template is filled with no bounds check, so the row's first index must be below the
        // number of entries in mListData.
        InitItemData(mOriItem, index);
        for (int i = 0; i < mGameObjectList.Count; i++)
        {
            // Clone i shows entry index + i + 1 and is hidden once that passes the end; with numm
            // 7 and row 2, the template shows 6 and both clones are hidden.
            if (index + i + 1 >= numm)
            {
                mGameObjectList[i].SetActive(false);
            }
            else
            {
                mGameObjectList[i].SetActive(true);
                InitItemData(mGameObjectList[i], index + i + 1);
            }
        }

    }
    /// <summary>
    /// Fills one slot: its own UILabel gets the flat index, the "Num" child gets the entry's count,
    /// and the "Icon" child gets the item icon for the entry's tid.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        HeroBaseInfo.RecycleItem mRecycleItem = mListData[index];
        UILabel tLabel = item.gameObject.GetComponentByLocalPath<UILabel>("Num");
        tLabel.text = mRecycleItem.count.ToString();
        int tid = mRecycleItem.tid;
        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        // One fixed mMainShowId replaces the entry's tid with a fixed item id; each of the other
        // listed ids keeps the entry's own tid.
        if (vipProxy.mMainShowId == 10001)
        {
            tid = 40000085;
        }
        else if (vipProxy.mMainShowId == 10002)
        {
            tid = mRecycleItem.tid;
        }
        else if (vipProxy.mMainShowId == 10003)
        {
            tid = mRecycleItem.tid;
        }
        else if (vipProxy.mMainShowId == 10004)
        {
            tid = mRecycleItem.tid;
        }
        else if (vipProxy.mMainShowId == 10005)
        {
            tid = mRecycleItem.tid;
        }
        GameObject Icon = item.gameObject.GetComponentByLocalPath<Transform>("Icon").gameObject;
        bool mFound = false;
        GameObject mBtnGo = null;
        Transform iconRoot = Icon.transform;
        // This reuses an existing "BtnIcon" child in the same way as InitData; the result is then
        // used without a null check, so GetIconByKey must return an object for this tid.
        for (int i = 0; i < iconRoot.childCount; i++)
        {
            GameObject go = iconRoot.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                mBtnGo = Game.GetResourceManager().GetIconByKey(go, tid, IconType.ItemIcon, 8, IconSize.Thick);
                mFound = true;
            }
        }
        if (!mFound)
        {
            mBtnGo = Game.GetResourceManager().GetIconByKey(mBtnGo, tid, IconType.ItemIcon, 8, IconSize.Thick);
        }
        // The collider is disabled so clicks on a slot icon do nothing; the object is then
        // reparented, reset and named so that the search above finds it on the next fill.
        mBtnGo.GetComponent<BoxCollider>().enabled = false;

        mBtnGo.transform.parent = Icon.transform;
        mBtnGo.transform.localPosition = Vector3.zero;
        mBtnGo.transform.localScale = Vector3.one;
        mBtnGo.name = "BtnIcon";
    }

    /// <summary>
    /// Shared handler for every wired collider; only an object named "CloseBtn" triggers an action,
    /// and any other click is ignored.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            // A UI sound plays and the PlayerTIPWnd window closes before the shared state is
            // cleared.
            Game.GetAudioManager().PlayUIAudio(700007, 0f);
            Game.GetUIManager().CloseWnd(PlayerTIPWnd.NAME, false);
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            // Both values are cleared so the next opening does not reuse this id; with
            // mMainShowIdNum at 0, the count label falls back to the bag lookup.
            vipProxy.mMainShowId = 0;
            vipProxy.mMainShowIdNum = 0;
            return;
        }
    }
}

/*
 * Plays a treasure-box opening and then lays out up to 32 recycled items in a grid. Start either
 * skips the animation when CampResSign is set and fills the grid at once, or waits for WhenStar.
 * WhenStar starts a timer that Update advances until it swaps the box sprites and calls InitData.
 * InitData takes the item list and one-shot label texts from RecyclingProxy, clones one template
 * cell per item, sizes the grid and sends clicks on every BoxCollider to DealClickUIButton. On
 * close, the shown items go out in an ItemCoinCollect notification, and PlayerBagProxy's static
 * callback is passed on and then cleared.
 */
using SanGuo.DB;
using System.Collections.Generic;
using UnityEngine;

public class HRSceneBagTipWndComponent : MonoBehaviour
{
    /// <summary>
    /// Animation clock in seconds: 0 means idle; WhenStar sets it to 1.5, and Update adds frame
    /// time until it passes 2.2, then resets it to 0.
    /// </summary>
    private float fot = 0;
    /// <summary>
    /// 宝箱部分
    /// </summary>
    public UISprite boxspr1;
    public UISprite boxspr2;
    public UISprite boxspr3;
    public UISprite boxspr4;
    /// <summary>
    /// Shown rows; entry m pairs with objlist[m] because InitData creates both in one loop.
    /// </summary>
    private List<HeroBaseInfo.RecycleItem> mListData = new List<HeroBaseInfo.RecycleItem>();

    private List<GameObject> objlist = new List<GameObject>();
    /// <summary>
    /// 动态加载分配部分
    /// </summary>
    public PUIWrapContent wrap;
    /// <summary>
    /// 界面显示物品个数
    /// </summary>
    public int numm = 0;

    

    protected int EachTypeNum;
    protected int EachTypeSpacing;

    ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
    // Use this for initialization
    void Start()
    {
        Game.GetAudioManager().PlayUIAudio(700017);
        // Fast path: there is no animation, boxes 2 and 4 and the list appear at once, and the
        // static flag is cleared so it applies to this popup only.
        if (PlayerBagProxy.CampResSign == true)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "SpriteBG1").gameObject.SetActive(false);
            boxspr1.gameObject.SetActive(false);
            boxspr2.gameObject.SetActive(true);
            boxspr3.gameObject.SetActive(false);
            boxspr4.gameObject.SetActive(true);
            wrap.transform.parent.parent.gameObject.SetActive(true);
            InitData();
            fot = 0;
            PlayerBagProxy.CampResSign = false;
        }
        // Alternate layout at x = -180, with 120-pixel cells and 5 per line. If CampResSign was
        // also set, this overrides the layout InitData just applied; otherwise InitData runs later
        // from Update and replaces these grid settings.
        if (PlayerBagProxy.CampResSignShow == true)
        {
            boxspr4.gameObject.SetActive(false);
            Transform PanelShow = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow");
            boxspr2.transform.localPosition = new Vector3(-180, boxspr2.transform.localPosition.y, boxspr2.transform.localPosition.z);
            PanelShow.localPosition = new Vector3(-180, PanelShow.localPosition.y, PanelShow.localPosition.z);
            PlayerBagProxy.CampResSignShow = false;
            wrap.GetComponent<UIGrid>().cellHeight = 120;
            wrap.GetComponent<UIGrid>().cellWidth = 120;


            wrap.GetComponent<UIGrid>().maxPerLine = 5;
            wrap.GetComponent<UIGrid>().Reposition();
        }

    }
    void Update()
    {
        // After WhenStar: below 2.0 (about half a second) only the closed box shows; from 2.0 to
        // 2.2 the open boxes swap in; past 2.2 the list is filled once and fot returns to 0, which
        // stops this block.
        if (fot > 0)
        {
            fot += Time.deltaTime;
            if (fot < 2.0f)
            {
                boxspr1.gameObject.SetActive(true);
                boxspr2.gameObject.SetActive(false);
            }
            else if (fot < 2.2)
            {
                boxspr1.gameObject.SetActive(false);
                boxspr2.gameObject.SetActive(true);
                boxspr3.gameObject.SetActive(true);
                boxspr4.gameObject.SetActive(true);
            }
            else
            {
                boxspr1.gameObject.SetActive(false);
                boxspr2.gameObject.SetActive(true);
                boxspr3.gameObject.SetActive(true);
                boxspr4.gameObject.SetActive(true);
                wrap.transform.parent.parent.gameObject.SetActive(true);
                InitData();
                fot = 0;

            }
        }

    }

    /// <summary>
    /// Starts the box rotation and the timer; the list appears after roughly 0.7 seconds of frame
    /// time.
    /// </summary>
    public void WhenStar()
    {
        boxspr1.GetComponent<TweenRotation>().enabled = true;
        fot = 1.5f;

    }
    private int CompareList(HeroBaseInfo.RecycleItem b, HeroBaseInfo.RecycleItem a)
    {
        Dictionary<int, Item> itemlDic = new Dictionary<int, Item>();
        Dictionary<int, Hero> heroDic = new Dictionary<int, Hero>();

        itemlDic = DBStore.instance.ItemDic();
        heroDic = DBStore.instance.HeroDic();
        int bColor = 0;
        int aColor = 0;

        if (itemlDic.ContainsKey(a.tid) && itemlDic[a.tid] != null)
        {
            bColor = itemlDic[a.tid].ItemColor;

        }
        else if (heroDic.ContainsKey(a.tid) && heroDic[a.tid] != null)
        {
            bColor = heroDic[a.tid].ItemColor;
        }


        if (itemlDic.ContainsKey(b.tid) && itemlDic[b.tid] != null)
        {
            aColor = itemlDic[b.tid].ItemColor;
        }

        else if (heroDic.ContainsKey(b.tid) && heroDic[b.tid] != null)
        {
            aColor = heroDic[b.tid].ItemColor;
        }

        return bColor.CompareTo(aColor);
    }
    /// <summary>
    /// Fills the grid from RecyclingProxy's goods list, then sizes the grid and wires clicks; the
    /// tip and close-button texts come from the same proxy.
    /// </summary>
    public void InitData()
    {
        UILabel tips = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Tips");
        UILabel buttonInfo = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelShow/CloseBtn/Label");
        RecyclingProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        mListData = proxy.mRecyclingGoodsList;

        tips.text = proxy.mRecyclingGoodsTips;
        tips.gameObject.SetActive(proxy.showRecyclingGoodsTips);
        if (proxy.mRecyclingGoodsLabelText != null)
        {
            buttonInfo.text = proxy.mRecyclingGoodsLabelText;
        }
        else
        {
            buttonInfo.text = Game.GetLanguageByKey("CampMineUI00000018");
        }
        // These are one-shot values: they are cleared after use, so a later popup without new
        // values shows no tip and the default label.
        proxy.mRecyclingGoodsLabelText = null;
        proxy.mRecyclingGoodsTips = null;
        proxy.showRecyclingGoodsTips = false;

        numm = mListData.Count;
        objlist.Clear();
        GameObject templetitem = PublicFunction.GetComponentByLocalPath<Transform>(wrap.transform.parent.gameObject, "Item").gameObject;
        // Example: 40 entries give numm = 32, so entries 32 to 39 get no cell and are not sent on
        // close.
        if (numm >= 32)
        {
            numm = 32;
        }

        for (int i = 0; i < numm; i++)
        {
            GameObject go = GameObject.Instantiate(templetitem) as GameObject;
            go.transform.parent = wrap.transform;
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localScale = Vector3.one;
            go.name = "" + i;
            go.SetActive(true);
            objlist.Add(go);
            InitItemDataMain(go, i);
        }
        // Up to 18 cells use 140-pixel cells, 6 per line (18 fills 3 rows); more use 120-pixel
        // cells, 8 per line (32 fills 4 rows).
        if (numm <= 18)
        {
            wrap.GetComponent<UIGrid>().cellHeight = 140;
            wrap.GetComponent<UIGrid>().cellWidth = 140;
            wrap.GetComponent<UIGrid>().maxPerLine = 6;
        }
        else
        {
            wrap.GetComponent<UIGrid>().cellHeight = 120;
            wrap.GetComponent<UIGrid>().cellWidth = 120;
            wrap.GetComponent<UIGrid>().maxPerLine = 8;
        }
        wrap.GetComponent<UIGrid>().Reposition();
        // Runs after every cell exists and includes inactive children, so the close button and
        // each BtnIcon get DealClickUIButton as their click handler.
        BoxCollider[] boxs = base.gameObject.GetComponentsInChildren<BoxCollider>(true);

        foreach (BoxCollider box in boxs)
        {
            UIEventListener uiEvent = UIEventListener.Get(box.gameObject);
            uiEvent.onClick = DealClickUIButton;
        }
    }
    /// <summary>
    /// 初始显示
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void InitItemDataMain(GameObject item, int index)
    {
        List<bool> tt = new List<bool>();
        GameObject shuxin = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;

        InitItemData(shuxin, index);

    }

    /// <summary>
    /// 单个item
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString() + "";
        HeroBaseInfo.RecycleItem cellItem = mListData[index];

        int tid = cellItem.tid;
        GameObject parentIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;

        bool sign = false;
        GameObject icon = null;
        Transform contl = parentIcon.transform;

        // If Icon already has a child named BtnIcon, it is passed to GetIconByKey; otherwise null
        // is passed.
        for (int i = 0; i < contl.childCount;i++ )
        {
            GameObject contls = contl.GetChild(i).gameObject;
            if(contls.name == "BtnIcon")
            {
                icon = Game.GetResourceManager().GetIconByKey(contls, tid, IconType.ItemIcon, 8, IconSize.Fine);
                sign = true;
            }
        }
        if(!sign)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, tid, IconType.ItemIcon, 8, IconSize.Fine);
        }
        // Enabling the collider and naming the object BtnIcon lets InitData's listener pass pick
        // it up and lets DealClickUIButton recognize the click.
        icon.GetComponent<BoxCollider>().enabled = true;
        icon.transform.parent = parentIcon.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        icon.name = "BtnIcon";
        icon.GetComponent<UIIconManager>().SetIconCount(cellItem.count);
        // The name stays hidden; it is set only for tids found in the item table.
        icon.GetComponent<UIIconManager>().ActiveIconName(false);
        if (DBStore.instance.ItemDic().ContainsKey(cellItem.tid))
        {
            icon.GetComponent<UIIconManager>().SetIconName(Game.GetLanguageByKey(DBStore.instance.ItemDic()[cellItem.tid].ItemName));
        }

    }

    /// <summary>
    /// Dispatches by object name only: CloseBtn or BtnIcon; clicks on other colliders do nothing.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().CloseWnd(PlayerBagTipWnd.NAME);
            // One collect entry per shown cell: tid and count come from mListData[m], and the
            // start position is objlist[m]'s world position.
            for (int m = 0; m < numm; m++)
            {
                ErrorCodeWnd.ItemCoinCollectInfo itemCoinInfo = new ErrorCodeWnd.ItemCoinCollectInfo();

                itemCoinInfo.tid = (uint)mListData[m].tid;
                itemCoinInfo.type = 0;
                itemCoinInfo.pos = objlist[m].transform.position;
                itemCoinInfo.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                itemCoinInfo.count = mListData[m].count;
                itemCoinCollect.collects.Add(itemCoinInfo);
            }
            // The static callback is handed to the collect request and then cleared, so it is used
            // at most once per assignment.
            itemCoinCollect.playEndCallBack = PlayerBagProxy.mCallback;
            itemCoinCollect.useItemPos = true;
            itemCoinCollect.playItemScale = false;
            itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
            CALNEREN.Patterns.Facade.Instance.SendNotification(1114119, itemCoinCollect);
            PlayerBagProxy.mCallback = null;
            Game.GetAudioManager().PlayUIAudio(700009);
        }

        if (clickBtn.name.Equals("BtnIcon"))
        {
            int tid = clickBtn.GetComponent<UIIconManager>().tid;
            VIPProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (proxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                proxy.OpenTipById(tid);
            }
        }
    }

}

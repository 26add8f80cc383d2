/*
 * Fills the daily shop panel for one event day. Init looks up the bundle for the day's purchase
 * count, shows both prices with the currency icon, rebuilds the reward icon grid and sets the buy
 * button's state. A button click records the spend and sends the buy request. It also sets
 * ShowFly, so the next Init plays the pop tweens. showGetReward starts the fly-to-bag animation
 * from the grid icons' positions, and its end callback asks the owning window to refresh, which
 * calls Init again.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class SevenTaskShopComp : MonoBehaviour
{
    public UIGrid m_grid;
    public UILabel m_showPrice;
    public UILabel m_price;
    public UISprite m_priceSpr1;
    public UISprite m_priceSpr2;
    public GameObject m_item;
    public GameObject m_get;
    /// <summary>
    /// Day shown by the panel, set by Init and reused by the buy request and by showGetReward to
    /// find the bought bundle.
    /// </summary>
    private uint mday;

    private SevenTaskWndComponent taskComp;
    /// <summary>
    /// Charged amount (Price[1]) of the shown bundle, passed to SetDiamondUse when the button is
    /// clicked.
    /// </summary>
    private int buyCost;
    /// <summary>
    /// Set true only by onClickGet and cleared at the end of Init, so the tweens play only on the
    /// first Init after a click.
    /// </summary>
    private bool ShowFly = false;

    /// <summary>
    /// bugcount is the number of purchases already made for the day, and the bundle shown is index
    /// bugcount+1. A count of 2 means both bundles are bought: the count drops to 1 so bundle 2
    /// stays on screen, with covered icons and a disabled button.
    /// </summary>
    public void Init(int day, int bugcount,SevenTaskWndComponent taskcomp)
    {
        bool getall = false;
        if (bugcount == 2)
        {
            getall = true;
            bugcount = bugcount - 1;
            ShowFly = false;
        }

        // The panel colour tween plays only when exactly one purchase exists and a click came
        // before this call, that is, right after the first bundle was bought.
        if (bugcount == 1 && ShowFly)
        {
            UITweener tween = base.gameObject.GetComponent<TweenColor>();
            tween.PlayForward();
        }

        taskComp = taskcomp;
        mday = (uint)day;
        SevenDayShop seven = DBStore.instance.getSevenDayShopbyDayAndIndex(day,bugcount+1);

        if (seven != null)
        {
            // Element 0 of Price holds the coin id (read below) and element 1 the amount.
            // ShowPrice[1] is the displayed price and Price[1] the amount charged.
            int nowShowPrice = seven.ShowPrice[1];
            int nowPrice = seven.Price[1];
            m_showPrice.text = "[b]" + nowShowPrice.ToString();
            m_price.text = "[b]" + nowPrice.ToString();

            buyCost = nowPrice;

            int CoinId = seven.Price[0];

            SanGuo.DB.Coin coin = DBStore.instance.getCoin(CoinId);

            if (coin!=null)
            {
                m_priceSpr1.spriteName = coin.CoinIcon;
                m_priceSpr2.spriteName = coin.CoinIcon;
            }
        }

        List<Transform> IconBoxList = m_grid.GetChildList();


        // DestroyImmediate removes the old icons at once, so Reposition lays out only the new
        // children and showGetReward's index lookups match the new items.
        foreach(Transform tran in IconBoxList)
        {
            DestroyImmediate(tran.gameObject);
        }

        for (int i = 0; seven != null && i < seven.Item.Count; i++)
        {
            GameObject itemobj = Instantiate(m_item);

            itemobj.transform.parent = m_grid.transform;
            itemobj.transform.position = Vector3.zero;
            itemobj.transform.localScale = Vector3.one;
            // The grid is later read back by index in showGetReward to find each item's start
            // position for the fly animation.
            itemobj.name = i.ToString();

            // Two scale tweens make a 0.5 s pop: 0 to 1.2 over 0.3 s, then after a 0.3 s delay 1.2
            // to 1 over 0.2 s. ignoreTimeScale keeps them running when the time scale is 0.
            if (bugcount == 1 && ShowFly)
            {
                TweenScale s1 = itemobj.AddComponent<TweenScale>();
                s1.from = new Vector3(0, 0, 0);
                s1.to = new Vector3(1.2f, 1.2f, 1.2f);
                s1.duration = 0.3f;
                s1.delay = 0.0f;
                s1.ignoreTimeScale = true;

                TweenScale s2 = itemobj.AddComponent<TweenScale>();
                s2.from = new Vector3(1.2f, 1.2f, 1.2f);
                s2.to = new Vector3(1f, 1f, 1f);
                s2.duration = 0.2f;
                s2.delay = 0.3f;
                s2.ignoreTimeScale = true;
            }


            ShowIcon(itemobj,seven.Item[i].id,IconType.ItemIcon,getall,seven.Item[i].count);
        }
        m_grid.Reposition();


        // The colour goes back to white on every call because the VIP branch below tints it black,
        // and without this reset the tint would stay after the player reaches the level.
        m_get.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);

        if (getall)
        {
            //领取奖励
            m_get.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("Global00048");
            m_get.GetComponent<BoxCollider>().enabled = false;
            m_get.GetComponent<UISprite>().enabled = true;
        }
        else
        {
            // Assigning onClick replaces the previous handler, so repeated Init calls do not stack
            // purchases.
            m_get.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("VipUI00000011");
            m_get.GetComponent<BoxCollider>().enabled = true;
            m_get.GetComponent<UISprite>().enabled = true;
            UIEventListener.Get(m_get).onClick = onClickGet;
        }



        // This check runs after the getall branch and overrides its label, collider and colour
        // whenever the player's VIP level is below the bundle's requirement.
        if(seven != null && seven.RequiredVipLevel > 0)
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

            if(playerProxy.playerBaseInfo.vipLevel<seven.RequiredVipLevel)
            {
                //权限不足
                m_get.GetComponentInChildren<UILabel>().text = string.Format(Game.GetLanguageByKey("LingKai1015026"), seven.RequiredVipLevel);
                m_get.GetComponent<BoxCollider>().enabled = false;
                m_get.GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 1f);

            }
        }

        ShowFly = false;


    }

    /// <summary>
    /// Reuses an existing child named "IconPrefab(Clone)" by handing it to GetIconByKey and
    /// destroys every other child; otherwise it requests a new icon. The icon is parented at 0.8
    /// scale, and its cover shows when isGet is true.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, bool isGet,int count)
    {
        GameObject go = null;
        Transform trans = iconPar.transform;
        bool flagHasIcon = false;
        for (int j = trans.childCount - 1; j >= 0; j--)
        {
            GameObject tempGo = trans.GetChild(j).gameObject;
            if (tempGo.name == "IconPrefab(Clone)")
            {
                go = Game.GetResourceManager().GetIconByKey(tempGo, heroId, iconType, 10, IconSize.Fine);
                flagHasIcon = true;
            }
            else
            {
                NGUITools.Destroy(tempGo);
            }
        }
        if (!flagHasIcon)
            go = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10,IconSize.Fine);
        if (go != null)
        {
            
            BoxCollider box= go.GetComponent<BoxCollider>();
            if(box!=null)
            {
                box.enabled = true;
            }
           


            UIEventListener.Get(go).onClick = OnClickRewardIcon;
            Transform goTrans = go.transform;
            goTrans.parent = iconPar.transform;
            goTrans.localPosition = Vector3.zero;
            goTrans.localRotation = Quaternion.identity;
            goTrans.localScale = new Vector3(0.8f,0.8f,0.8f);
            // The name is set explicitly so the reuse check above matches the icon on the next
            // call.
            go.name = "IconPrefab(Clone)";
            UIIconManager comp = go.GetComponent<UIIconManager>();
            if (comp != null)
            {
                comp.SetIconCount(count);
                (comp.cover).gameObject.SetActive(isGet);
            }
        }
    }

    /// <summary>
    /// Uses the day's purchase count, capped at 2, as the bundle index, so it picks the bundle just
    /// bought: a count of 1 gives bundle 1. Each item found in the item table gets a collect entry
    /// that starts at the grid child with the same index, at the icons' 0.8 scale.
    /// </summary>
    public void showGetReward()
    {
        ErrorCodeWnd.ItemCoinCollect e = new ErrorCodeWnd.ItemCoinCollect();
        e.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();

        e.useItemPos = true;
        e.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
        e.playEndCallBack = PlayEndCallBackForTask;

        TaskProxy task = Facade.Instance.RetrieveProxy(TaskProxy.NAME) as TaskProxy;



        int getCount = 0;
        // There is no break, so if the day appears more than once the last entry's count wins.
        foreach (NGTBuyDay day in task.sevenBaseInfo.haveBuyDay)
        {
            if (day.taskID == mday)
            {
                getCount = day.count;
                if (getCount >= 2)
                {
                    getCount = 2;
                }
            }
        }

        SevenDayShop seven = DBStore.instance.getSevenDayShopbyDayAndIndex((int)mday, getCount);

        if (seven != null)
        {
            for (int i = 0; i < seven.Item.Count; i++)
            {
                // Items missing from the item table are skipped, so the collect list can be
                // shorter than the grid.
                Item item = DBStore.instance.getItem(seven.Item[i].id);
                if (item != null)
                {

                    ErrorCodeWnd.ItemCoinCollectInfo c = new ErrorCodeWnd.ItemCoinCollectInfo();
                    c.type = 0;
                    c.tid = (uint)seven.Item[i].id;
                    c.count = seven.Item[i].count;
                    c.pos = m_grid.GetChild(i).transform.position;
                    c.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    e.collects.Add(c);
                }
            }
        }

        // The window refresh runs from playEndCallBack only after the animation ends, not when the
        // notification is sent.
        Facade.Instance.SendNotification(ErrorCodeWnd.ITEMCOINCOLLCET, e);
    }

    void PlayEndCallBackForTask()
    {
        if (taskComp != null)
        {
            taskComp.RefreshShopState();

        }
    }

    /// <summary>
    /// Records the spend with buyCost and the day, then sends the buy request. It does not refresh
    /// the panel itself; the next Init call is what consumes ShowFly.
    /// </summary>
    private void onClickGet(GameObject obj)
    {
        //购买sevendayshop

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.SEVEN_GIFT_BUY, 1, buyCost, (int)mday);

        ShowFly = true;

        TaskProxy task = Facade.Instance.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
        task.SendReqBuySevenDayShop(mday);
    }

    /// <summary>
    /// Opens the item tip only when the clicked icon has a UIIconManager with a non-zero tid; the
    /// click sound plays either way.
    /// </summary>
    private void OnClickRewardIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (go.GetComponent<UIIconManager>() != null &&
            go.GetComponent<UIIconManager>().tid != 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                vipProxy.OpenTipById(go.GetComponent<UIIconManager>().tid);
            }
        }
    }
}

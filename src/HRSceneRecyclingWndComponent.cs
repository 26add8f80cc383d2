/*
 * Drives a recycling window with four tabs chosen by RecyclingType. Tabs 1 to 3 are handled here
 * and draw their rows with HeroIcon, HeroDebrisIcon and ItemIcon; tab 4 hands the content to the
 * HRSceneFuseWndComponent1 child. Start and each tab switch load the tab's entries into the static
 * mListRecycling and call InitPropsList, which sizes the PUIWrapContent rows that InitItemDataMain
 * and InitItemData fill, then ChooseInitDatas redraws the six BtnGift slots from that tab's
 * selection list. Every click goes through DealClickUIButton, which dispatches by GameObject name
 * to selection, quantity editing, tab switching and sending through RecyclingProxy. The public
 * result handlers then run in a fixed chain: an iTween shake, the fade in Update, the reward fly
 * handed to RecyclingProxy.SetFlyGift, and the count-up in the parameterless OnClickRecyclingBack,
 * which also prunes recycled entries from the list.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Collections;
using System;
using System.Linq;



/// <summary>
/// Component on the window root. Child objects are found through
/// PublicFunction.GetComponentByLocalPath using paths relative to this GameObject, such as
/// PanelBg/Gold/Gold or PanelBg/WindegetBg/BtnType4, so renaming or moving those prefab children
/// breaks the lookups.
/// </summary>
public class HRSceneRecyclingWndComponent : MonoBehaviour
{

    /// <summary>
    /// 黑带子
    /// </summary>
    public GameObject mBigBlackBand;

    /// <summary>
    /// 图标
    /// </summary>
    public List<UISprite> Icon00;

    /// <summary>
    /// 文本
    /// </summary>
    public List<UILabel> Icon11;
    /// <summary>
    /// 红色圈
    /// </summary>
    public List<GameObject> Icon22;

    /// <summary>
    /// 炼化背景
    /// </summary>
    public UISprite BigBGR;


    /// <summary>
    /// Entries shown in the scroll list for the current tab. The field is static, so it outlives a
    /// window instance; Start clears the list object it held before pointing it at a fresh list,
    /// and tab switches and RefreshGolds replace it with RecyclingProxy.GetRecyclingListData for
    /// the tab. Each cell stores its index into this list, so the list must not be reordered
    /// between drawing a row and handling a click on it.
    /// </summary>
    public static List<SanGuo.DB.Shopitem> mListRecycling = new List<SanGuo.DB.Shopitem>();

    /// <summary>
    /// Static index, reset to -1 by Start each time the window opens; the BtnIcon detail handler in
    /// DealClickUIButton uses it as an index into mListRecycling.
    /// </summary>
    public static int NowHeroId = 0;
    /// <summary>
    ///  滚动条
    /// </summary>
    public UIScrollBar mScrollBar;

    #region 数据
    /// <summary>
    /// 黄
    /// </summary>
    UILabel mLabelGold;

    /// <summary>
    /// 介绍
    /// </summary>
    UILabel mLabelText;

    /// <summary>
    /// 战斗
    /// </summary>
    HRSceneFuseWndComponent1 mHRSceneFuseWndComponent1;

    /// <summary>
    /// Particle object under the gift area; ChooseInitDatas keeps it active only while the current
    /// tab's selection list holds at least one entry, and turns it off whenever mListRecycling is
    /// empty.
    /// </summary>
    GameObject lizi;

    /// <summary>
    /// Per-tab lists loaded once in Start for tabs 1 to 3; mListRecycling1 becomes the first view
    /// list, and mListRecycling2 is merged with fresh data when the tab 2 button is clicked.
    /// </summary>
    private List<SanGuo.DB.Shopitem> mListRecycling1 = new List<SanGuo.DB.Shopitem>();
    private List<SanGuo.DB.Shopitem> mListRecycling2 = new List<SanGuo.DB.Shopitem>();
    private List<SanGuo.DB.Shopitem> mListRecycling3 = new List<SanGuo.DB.Shopitem>();
    /// <summary>
    /// Selections for tab 2 (mListChooseRecycling), tab 3 (mListChooseRecycling1) and tab 1
    /// (mListChooseRecycling99). Each holds at most six copies of list entries; Show is the BtnGift
    /// slot 0..5 the copy occupies and Count is the amount to recycle. They are not cleared on a
    /// tab switch, so a selection is still there when the player returns to that tab.
    /// </summary>
    private List<SanGuo.DB.Shopitem> mListChooseRecycling = new List<SanGuo.DB.Shopitem>();
    private List<SanGuo.DB.Shopitem> mListChooseRecycling1 = new List<SanGuo.DB.Shopitem>();
    private List<SanGuo.DB.Shopitem> mListChooseRecycling99 = new List<SanGuo.DB.Shopitem>();

    /// <summary>
    /// 1精华,2神魂,3复制品,4碎片
    /// </summary>
    protected int RecyclingType = 1;

    /// <summary>
    /// Item and hero tables from DBStore, filled in Start and indexed by ShopItemID (or ID) for
    /// names, icons and ItemColor. Looking up a key that is not in a table throws
    /// KeyNotFoundException, so every listed entry must exist in the matching table.
    /// </summary>
    private Dictionary<int, SanGuo.DB.Item> mShopXml = new Dictionary<int, SanGuo.DB.Item>();
    private Dictionary<int, SanGuo.DB.Hero> mHeroXml = new Dictionary<int, SanGuo.DB.Hero>();

    #endregion

    #region 炼化数据
    /// <summary>
    /// 炼化按钮点击后是否炼化成功
    /// </summary>
    bool RecyclingOverSign = false;

    /// <summary>
    /// 炼化背景
    /// </summary>
    public UISprite UISpriteLight;

    /// <summary>
    /// 礼物背景
    /// </summary>
    public UISprite UISpriteGiftMain;

    /// <summary>
    /// 英雄列表
    /// </summary>
    public PUIWrapContent wrap;

    /// <summary>
    /// Running total of ShopID × Count over the selected entries on tabs 2 and 3, printed in
    /// LabelHunyu. ChooseInitDatas zeroes it and then sums. For example, entries with ShopID 5 ×
    /// Count 3 and ShopID 2 × Count 10 give 15 + 20 = 35.
    /// </summary>
    private int numdet = 0;

    /// <summary>
    /// 礼物
    /// </summary>
    protected UISprite mSprBtnIconNoD;

    /// <summary>
    /// Scroll position in rows. It is captured at the start of every DealClickUIButton call from
    /// the panel clip offset and used after a recycle to put the list back at the row the player
    /// was viewing.
    /// </summary>
    public float mNowTipes = 0;



    #endregion

    /// <summary>
    /// Entry count as last laid out. InitPropsList sets it to mListRecycling.Count, the recycle
    /// completion lowers it by one per removed entry, and InitItemDataMain hides any cell whose
    /// index reaches it.
    /// </summary>
    public int num;

    /// <summary>
    /// Cells per row, copied from wrap.EachPageNum in InitPropsList; it stays 0 until that runs,
    /// and the row maths divides by it, so InitPropsList must run before the wrap draws rows.
    /// </summary>
    protected int EachTypeNum;

    /// <summary>
    /// Horizontal distance between cells of a row, copied from wrap.EachPageSpacing;
    /// InitItemDataMain places the k-th clone (k + 1) spacings to the right of the Item cell.
    /// </summary>
    protected int EachTypeSpacing;

    /// <summary>
    /// Tab highlight marker, moved to the local position of the tab button that was last clicked
    /// successfully.
    /// </summary>
    public GameObject BtnTypeCase;


    /// <summary>
    /// Shows the selection total on tabs 2 and 3, or fixed localized text on tab 1; it is cleared
    /// when tab 4 is chosen.
    /// </summary>
    public UILabel LabelHunyu;

    /// <summary>
    /// Currency sprite next to LabelHunyu; MovemIcon shifts it right by the digit count of numdet
    /// so it keeps its distance from the number, and it is hidden when the total is zero or on tab
    /// 1.
    /// </summary>
    public UISprite SpriteHunyu;

    /// <summary>
    /// Parent of the six selection slots BtnGift0..BtnGift5; each slot has children
    /// LabelNum&lt;k&gt; and Ad&lt;k&gt;, and its UIButton tweenTarget's first child holds the
    /// icon.
    /// </summary>
    public GameObject ChooseObj;

    private List<int> itemlist;

    /// <summary>
    /// Fade factor for the animation after a recycle. It starts at 1 and Update lowers it by 2 per
    /// second, so the fade lasts about half a second before it is reset to 1.
    /// </summary>
    private float tat = 1f;

    // Use this for initialization
    void Start()
    {
        DebugSign = false;
        // Route clicks from every collider under PanelBg, PanelBuy and PanelShow, including
        // inactive ones (the true argument), to DealClickUIButton, which dispatches on the clicked
        // object's name.
        BoxCollider[] boxCon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg").gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var box in boxCon)
        {
            var clickBtn = UIEventListener.Get(box.gameObject);
            clickBtn.onClick = DealClickUIButton;
        }
        boxCon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy").gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var box in boxCon)
        {
            var clickBtn = UIEventListener.Get(box.gameObject);
            clickBtn.onClick = DealClickUIButton;
        }
        boxCon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow").gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var box in boxCon)
        {
            var clickBtn = UIEventListener.Get(box.gameObject);
            clickBtn.onClick = DealClickUIButton;
        }
        // Tables must be loaded before InitPropsList or the BtnType4 click below, since drawing
        // cells and slots indexes them.
        mShopXml = DBStore.instance.ItemDic();
        mHeroXml = DBStore.instance.HeroDic();
        num = 20;
        NowHeroId = -1;
        // Empties whatever list object the static field held from an earlier window before it is
        // pointed at this window's data.
        mListRecycling.Clear();
        PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo mPlayerBaseInfo = mPlayerProxy.playerBaseInfo;
        mLabelGold = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Gold/Gold");
        mLabelText = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/Text");
        mHRSceneFuseWndComponent1 = PublicFunction.GetComponentByLocalPath<HRSceneFuseWndComponent1>(this.gameObject, "PlayerFuseWnd");
        lizi = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/GiftNoClick/ReadyAnim").gameObject;
        // Shows current jade and stores it as the baseline for the count-up in
        // OnClickRecyclingBack; fight is the value FightMove counts from.
        mLabelGold.text = string.Format("[b]{0}", mPlayerBaseInfo.jade.ToString());
        oldGolds = mPlayerBaseInfo.jade;
        fight = oldGolds;

        PlayerBagProxy mPlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

        // Finds the first bag entry with tid 40000023 and keeps its count as the tab 3 baseline;
        // if the bag has no such entry, oldGolds1 stays 0.
        foreach (var packItem in mPlayerBagProxy.packItems.Values)
        {
            if (packItem.serverInfo.tid == 40000023)
            {
                oldGolds1 = (int)packItem.serverInfo.count;
                break;
            }
        }
        fight1 = oldGolds1;
        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        // Snapshot of the three tab lists; the view starts on tab 1 with mListRecycling1.
        mListRecycling1 = mRecyclingProxy.GetRecyclingListData(1);
        mListRecycling2 = mRecyclingProxy.GetRecyclingListData(2);
        mListRecycling3 = mRecyclingProxy.GetRecyclingListData(3);
        mListRecycling = mListRecycling1;
        RecyclingType = 1;
        // With JumpBagSign set, the window opens on tab 4 by simulating a click on BtnType4, and
        // closing later returns to the bag window. Otherwise tab 1 is laid out with a full reset
        // (true).
        if (RecyclingProxy.JumpBagSign)
        {
            DealClickUIButton(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/BtnType4").gameObject);
        }
        else
        {
            InitPropsList(true);
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // RecyclingOverSign is set by the shake-complete handlers. While tat stays above 0, each
        // frame fades the slot icons and labels to alpha tat - 0.2, hides the red rings, lights
        // the central icon white, and grows and fades UISpriteLight.
        if (RecyclingOverSign)
        {
            if (tat > 0)
            {
                for (int i = 0; i < Icon00.Count; i++)
                {
                    // With tat at 1 the alpha is 0.8; it reaches 0 once tat has fallen to 0.2,
                    // roughly 0.4 seconds into the fade.
                    Icon00[i].color = new Color(1f, 1f, 1f, tat - 0.2f);
                }
                for (int i = 0; i < Icon11.Count; i++)
                {
                    Icon11[i].color = new Color(1f, 1f, 1f, tat - 0.2f);
                }
                for (int i = 0; i < Icon22.Count; i++)
                {
                    Icon22[i].SetActive(false);
                }
                mSprBtnIconNoD.color = new Color(1f, 1f, 1f);
                // All steps scale with Time.deltaTime. Over the roughly 0.5 s fade the light grows
                // by about 1.75 in x and y and loses about 0.75 alpha, whatever the frame rate.
                tat -= 2f * Time.deltaTime;
                UISpriteLight.transform.localScale += new Vector3(3.5f, 3.5f, 0) * Time.deltaTime;
                UISpriteLight.color -= new Color(0, 0, 0, 1.5f) * Time.deltaTime;
            }
            else
            {
                // tat and the flag are reset before the reward data is handed over, so the next
                // recycle starts its fade from 1 again.
                tat = 1f;
                RecyclingOverSign = false;
                OnClickRecyclingBack1();
            }
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void RefreshGolds()
    {
        // Public refresh. Tabs 1 and 2 show jade right away, while tab 3's bag count is set by
        // InitPropsList. The fuse child refreshes too, then the current tab's list is fetched
        // again and laid out without a scroll reset (false).
        PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo mPlayerBaseInfo = mPlayerProxy.playerBaseInfo;
        if (RecyclingType == 1 || RecyclingType == 2)
        {
            mLabelGold.text = string.Format("[b]{0}", mPlayerBaseInfo.jade.ToString());
        }
        mHRSceneFuseWndComponent1.RefreshGolds();
        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        mListRecycling = mRecyclingProxy.GetRecyclingListData(RecyclingType);
        InitPropsList(false);
    }

    /// <summary>
    /// Lays out the current tab. It re-binds click listeners, builds the large central icon and
    /// currency labels for the tab, sizes the wrap list to the row count and resets it, then
    /// redraws the six slots. resetPosition goes to wrap.Reset: Start passes true, tab switches and refreshes
    /// pass false.
    /// </summary>
    private void InitPropsList(bool resetPosition)
    {
        //PanelBg
        mScrollBar.alpha = 0f;
        // Re-binding here also covers colliders created since Start, such as cells cloned by
        // InitItemDataMain and icons built below. Assigning onClick with = rather than += keeps
        // one handler per object however often this runs.
        BoxCollider[] boxCon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg").gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var box in boxCon)
        {
            var clickBtn = UIEventListener.Get(box.gameObject);
            clickBtn.onClick = DealClickUIButton;
        }
        boxCon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy").gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var box in boxCon)
        {
            var clickBtn = UIEventListener.Get(box.gameObject);
            clickBtn.onClick = DealClickUIButton;
        }
        boxCon = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow").gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var box in boxCon)
        {
            var clickBtn = UIEventListener.Get(box.gameObject);
            clickBtn.onClick = DealClickUIButton;
        }
        UISprite Pichl = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg1/Pic");
        UISprite Pic = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/Gold");
        PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo mPlayerBaseInfo = mPlayerProxy.playerBaseInfo;
        // Tabs 2 and 3 share the central icon set-up and differ only in the gem key (40000090 for
        // tab 2, 40000023 for tab 3), the hint text and the currency sprite name.
        if (RecyclingType == 2 || RecyclingType == 3)//1精华,2神魂,3复制品
        {
            bool SignBtnIconNoD = false;
            GameObject mBtnNo = null;
            Transform tran = this.UISpriteGiftMain.transform;
            // Reuses the icon from an earlier layout: the child named BtnIconNoD is passed to
            // GetIconByKey when present, otherwise null is passed. The result is renamed
            // BtnIconNoD below, so the next layout finds it again.
            for (int i = 0; i < tran.childCount; i++)
            {
                GameObject mgameObject = tran.GetChild(i).gameObject;
                if (mgameObject.name == "BtnIconNoD")
                {
                    if (RecyclingType == 3)
                    {
                        mBtnNo = Game.GetResourceManager().GetIconByKey(mgameObject, 40000023, IconType.GemIcon, 8, IconSize.Thick);
                    }
                    else
                    {
                        mBtnNo = Game.GetResourceManager().GetIconByKey(mgameObject, 40000090, IconType.GemIcon, 8, IconSize.Thick);
                    }

                    SignBtnIconNoD = true;
                }
            }
            if (!SignBtnIconNoD)
            {
                if (RecyclingType == 3)
                {
                    mBtnNo = Game.GetResourceManager().GetIconByKey(mBtnNo, 40000023, IconType.GemIcon, 8, IconSize.Thick);
                }
                else
                {
                    mBtnNo = Game.GetResourceManager().GetIconByKey(mBtnNo, 40000090, IconType.GemIcon, 8, IconSize.Thick);
                }
            }
            mBtnNo.transform.parent = this.UISpriteGiftMain.transform;
            mBtnNo.transform.localPosition = Vector3.zero;
            mBtnNo.transform.localScale = Vector3.one;
            mBtnNo.name = "BtnIconNoD";
            mBtnNo.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            // mSprBtnIconNoD is the sprite the shake and fade animations work on. It starts black
            // here and turns white when a shake finishes or during the fade.
            mSprBtnIconNoD = mBtnNo.GetComponent<UIIconManager>().icon;
            mSprBtnIconNoD.color = new Color(0f, 0f, 0f);
            // UISpriteGiftMain itself stops drawing; only the icon parented to it shows, while the
            // object stays active for its position and children.
            UISpriteGiftMain.enabled = false;
            // A click on the central icon reaches DealClickUIButton under the name BtnIconNoD,
            // which on tab 1 opens the recycling tips window.
            var mClickBtn = UIEventListener.Get(mBtnNo);
            mClickBtn.onClick = DealClickUIButton;
            if (RecyclingType == 2)
            {
                // Tab 2 uses jade as its currency label and the Icon_8 sprite on both currency
                // pictures; tab 3 switches them to Icon_14.
                mLabelText.text = Game.GetLanguageByKey("ItemRecycle0000023");
                Pichl.spriteName = "Icon_8";
                Pic.spriteName = "Icon_8";
                mLabelGold.text = string.Format("[b]{0}", mPlayerBaseInfo.jade.ToString());//金币 
            }
            else if (RecyclingType == 3)
            {
                mLabelText.text = Game.GetLanguageByKey("ItemRecycle0000024");
                Pichl.spriteName = "Icon_14";
                Pic.spriteName = "Icon_14";
                // Tab 3 shows the bag count of tid 40000023, or 0 when the bag has no entry with
                // that tid.
                mLabelGold.text = string.Format("[b]{0}", 0.ToString());
                PlayerBagProxy mPlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                foreach (var packItem in mPlayerBagProxy.packItems.Values)
                {
                    if (packItem.serverInfo.tid == 40000023)
                    {
                        mLabelGold.text = string.Format("[b]{0}", packItem.serverInfo.count.ToString());
                        break;
                    }
                }
            }
            Pichl.enabled = true;
            Pic.enabled = true;
        }
        else if (RecyclingType == 1)
        {
            // Tab 1 uses the same jade label and Icon_8 sprite as tab 2, and builds its central
            // icon from key 40000087 with the same reuse-by-name steps.
            Pichl.spriteName = "Icon_8";
            Pic.spriteName = "Icon_8";
            mLabelGold.text = string.Format("[b]{0}", mPlayerBaseInfo.jade.ToString());
            bool SignBtnIconNoD = false;
            GameObject mBtnNo = null;
            Transform tran = this.UISpriteGiftMain.transform;
            for (int i = 0; i < tran.childCount; i++)
            {
                GameObject mgameObject = tran.GetChild(i).gameObject;
                if (mgameObject.name == "BtnIconNoD")
                {
                    mBtnNo = Game.GetResourceManager().GetIconByKey(mgameObject, 40000087, IconType.GemIcon, 8, IconSize.Thick);
                    SignBtnIconNoD = true;
                }
            }
            if (!SignBtnIconNoD)
            {
                mBtnNo = Game.GetResourceManager().GetIconByKey(mBtnNo, 40000087, IconType.GemIcon, 8, IconSize.Thick);
            }
            mBtnNo.transform.parent = this.UISpriteGiftMain.transform;
            mBtnNo.transform.localPosition = Vector3.zero;
            mBtnNo.transform.localScale = Vector3.one;
            mBtnNo.name = "BtnIconNoD";
            mBtnNo.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            mSprBtnIconNoD = mBtnNo.GetComponent<UIIconManager>().icon;
            mSprBtnIconNoD.color = new Color(0f, 0f, 0f);
            UISpriteGiftMain.enabled = false;
            var mClickBtn = UIEventListener.Get(mBtnNo);
            mClickBtn.onClick = DealClickUIButton;
            mLabelText.text = Game.GetLanguageByKey("ItemRecycle0000022");
        }
        // When entries exist, the gift area and total label show. When none exist, tab 1 shows the
        // Code1000015 text, and tabs 2 and 3 still draw and total any selection kept from before.
        if (mListRecycling.Count > 0)
        {
            this.UISpriteGiftMain.gameObject.SetActive(true);
            this.LabelHunyu.gameObject.SetActive(true);
        }
        else
        {
            if (RecyclingType == 1)
            {
                this.UISpriteGiftMain.gameObject.SetActive(true);
                LabelHunyu.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("Code1000015")));
            }
            else
            {
                this.UISpriteGiftMain.gameObject.SetActive(true);
                UISprite Pic1 = null;

                if (RecyclingType == 2)
                {
                    // Slots here are matched by list position a (BtnGift0 for the first selected
                    // entry), whereas ChooseInitDatas matches each entry by its Show value.
                    for (int a = 0; a < mListChooseRecycling.Count; a++)
                    {
                        SanGuo.DB.Shopitem mHeroDB = mListChooseRecycling[a];
                        numdet += mHeroDB.ShopID * mHeroDB.Count;
                        Transform tran = ChooseObj.transform;
                        for (int i = 0; i < tran.childCount; i++)
                        {
                            GameObject mgameObject = tran.GetChild(i).gameObject;
                            for (int k = 0; k < EachTypeNum; k++)
                            {
                                if (mgameObject.name == "BtnGift" + a)
                                {
                                    Pic1 = mgameObject.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).GetComponent<UISprite>();
                                    Pic1.gameObject.SetActive(true);
                                    bool Pic1Sign = false;
                                    GameObject Pic1Tex = null;
                                    Transform picTransform = Pic1.transform;
                                    for (int e = 0; e < picTransform.childCount; e++)
                                    {
                                        GameObject Pic1gameObject = picTransform.GetChild(e).gameObject;
                                        if (Pic1gameObject.name == "BtnIcon")
                                        {
                                            Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                            Pic1Sign = true;
                                        }
                                    }
                                    if (!Pic1Sign)
                                    {
                                        Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                    }
                                    Pic1Tex.transform.parent = Pic1.transform;
                                    Pic1Tex.transform.localPosition = Vector3.zero;
                                    Pic1Tex.transform.localScale = Vector3.one;
                                    Pic1Tex.name = "BtnIcon";
                                    Pic1Tex.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                                    Pic1Tex.GetComponent<BoxCollider>().enabled = false;
                                    Pic1.enabled = false;
                                    //ItemIcon
                                    var mClickBtn = UIEventListener.Get(Pic1Tex);
                                    mClickBtn.onClick = DealClickUIButton;

                                    // The atlas changes only when the resource manager has one for
                                    // this icon name; the sprite name is set either way.
                                    if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon) != null)
                                    {
                                        Pic1.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon);
                                    }

                                    Pic1.spriteName = mShopXml[mHeroDB.ShopItemID].ItemIcon;
                                }
                                else if (mgameObject.name == "LabelNum" + a)
                                {
                                    mgameObject.GetComponent<UILabel>().text = string.Format("[b]{0}", mHeroDB.Count.ToString());
                                }
                            }
                        }
                    }
                }
                else if (RecyclingType == 3)
                {
                    for (int a = 0; a < mListChooseRecycling1.Count; a++)
                    {
                        SanGuo.DB.Shopitem mHeroDB = mListChooseRecycling1[a];
                        numdet += mHeroDB.ShopID * mHeroDB.Count;
                        Transform tran = ChooseObj.transform;
                        for (int i = 0; i < tran.childCount; i++)
                        {
                            GameObject mgameObject = tran.GetChild(i).gameObject;
                            for (int k = 0; k < EachTypeNum; k++)
                            {
                                if (mgameObject.name == "BtnGift" + a)
                                {
                                    Pic1 = mgameObject.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).GetComponent<UISprite>();
                                    Pic1.gameObject.SetActive(true);
                                    bool Pic1Sign = false;
                                    GameObject Pic1Tex = null;
                                    Transform picTransform = Pic1.transform;
                                    for (int e = 0; e < picTransform.childCount; e++)
                                    {
                                        GameObject Pic1gameObject = picTransform.GetChild(e).gameObject;
                                        if (Pic1gameObject.name == "BtnIcon")
                                        {
                                            Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                            Pic1Sign = true;
                                        }
                                    }
                                    if (!Pic1Sign)
                                    {
                                        Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                    }
                                    Pic1Tex.transform.parent = Pic1.transform;
                                    Pic1Tex.transform.localPosition = Vector3.zero;
                                    Pic1Tex.transform.localScale = Vector3.one;
                                    Pic1Tex.name = "BtnIcon";
                                    Pic1Tex.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                                    Pic1Tex.GetComponent<BoxCollider>().enabled = false;
                                    Pic1.enabled = false;
                                    //ItemIcon
                                    var mClickBtn = UIEventListener.Get(Pic1Tex);
                                    mClickBtn.onClick = DealClickUIButton;

                                    if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon) != null)
                                    {
                                        Pic1.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon);
                                    }
                                    Pic1.spriteName = mShopXml[mHeroDB.ShopItemID].ItemIcon;
                                }
                                else if (mgameObject.name == "LabelNum" + a)
                                {
                                    mgameObject.GetComponent<UILabel>().text = string.Format("[b]{0}", mHeroDB.Count.ToString());
                                }
                            }
                        }
                    }
                }
                // A nonzero total is printed and the sprite shifted 7 units per digit step from x
                // 30; for example 35 has two digits, so x = 30 + 7 = 37. A zero total hides both.
                if (numdet > 0)
                {
                    LabelHunyu.text = string.Format(string.Format("[b][FFF9C5]{0}", numdet));
                    this.SpriteHunyu.enabled = true;
                    MovemIcon(numdet, this.SpriteHunyu.gameObject, 7, 30);
                }
                else
                {
                    this.SpriteHunyu.enabled = false;
                    this.LabelHunyu.text = null;
                }
                // Keeps the gift area at its normal scale after any scaling effect.
                this.UISpriteGiftMain.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }

        // num sets both the row count and which cells are hidden. Rows are num divided by
        // EachTypeNum, rounded up: with 13 entries and 5 per row, 13 % 5 = 3, so (13 + 2) / 5 = 3
        // rows; 10 entries give exactly 2; 0 entries give 0.
        num = mListRecycling.Count;
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        // Any non-empty list that fits in one row gets exactly one row.
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0;
        // The wrap calls InitItemDataMain with a row number for each row it shows and routes
        // clicks on its items to DealClickUIButton.
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        // Four rows or fewer fit in view, so dragging is turned off. ChooseInitDatas applies the
        // same threshold, and the wrap.first clamp after a recycle assumes four visible rows.
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // Resetting before ChooseInitDatas means the slots are drawn against the freshly laid out
        // list; ChooseInitDatas then calls wrap.RefreshList.
        wrap.Reset(resetPosition);
        ChooseInitDatas();
    }

    /// <summary>
    /// Draws one wrap row. The row prefab's Item child shows entry index × EachTypeNum, and sibling
    /// clones Item0, Item1 and so on show the entries after it. Clones are made on first use,
    /// positioned and given the click listener, then reused by name. For example, with 5 per row,
    /// 13 entries and row 2, Item shows entry 10, Item0 and Item1 show 11 and 12, and Item2 and
    /// Item3 are hidden because 13 and 14 reach num.
    /// </summary>
    private void InitItemDataMain(GameObject item, int index)
    {
        List<bool> ItemSign = new List<bool>();

        GameObject mCopyLanLie = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> mDaoCopyPanel = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            ItemSign.Add(false);
        }
        Transform tran = mCopyLanLie.transform.parent;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject mgameObject = tran.GetChild(i).gameObject;//Copy
            for (int k = 0; k < EachTypeNum; k++)
            {
                if (mgameObject.name == "Item" + k)
                {
                    ItemSign[k] = true;
                    mDaoCopyPanel.Add(mgameObject);
                }
            }
        }
        for (int i = 0; i < ItemSign.Count; i++)
        {
            if (!ItemSign[i])
            {
                GameObject mZhuCopyPanel = UnityEngine.Object.Instantiate(mCopyLanLie);
                mZhuCopyPanel.transform.parent = mCopyLanLie.transform.parent;
                // Each clone sits (i + 1) spacings right of Item, so Item0 is the second cell of
                // the row.
                mZhuCopyPanel.transform.localPosition = new Vector3(mCopyLanLie.transform.localPosition.x + (i + 1) * EachTypeSpacing, mCopyLanLie.transform.localPosition.y, mCopyLanLie.transform.localPosition.z);
                mZhuCopyPanel.transform.localScale = Vector3.one;
                mZhuCopyPanel.name = "Item" + i;
                ItemSign[i] = true;
                mDaoCopyPanel.Add(mZhuCopyPanel);
                BoxCollider[] boxCon = mZhuCopyPanel.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (var box in boxCon)
                {
                    var clickBtn = UIEventListener.Get(box.gameObject);
                    clickBtn.onClick = DealClickUIButton;
                }

            }
        }
        // Turns the row number into the index of the row's first entry.
        index *= EachTypeNum;
        InitItemData(mCopyLanLie, index);
        for (int i = 0; i < mDaoCopyPanel.Count; i++)
        {
            if (index + i + 1 >= num)
            {
                mDaoCopyPanel[i].SetActive(false);
            }
            else
            {
                mDaoCopyPanel[i].SetActive(true);
                InitItemData(mDaoCopyPanel[i], index + i + 1);
            }
        }
    }

    /// <summary>
    /// Fills one cell for mListRecycling[index]. The index is written into the cell's own UILabel,
    /// and DealClickUIButton parses it back from the clicked object's parent (Buy) or grandparent
    /// (BtnIcon) to find the entry, so that label and that hierarchy must stay as they are.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        SanGuo.DB.Shopitem mHeroDB = mListRecycling[index];
        UISprite mNameKuang = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Shang");

        // On tab 1, entries whose PayValue list is non-empty get the SG_UI_BRecycle_Battle frame.
        // The same test rejects them on Buy and skips them in BtnRefineryAdd.
        if (RecyclingType == 1)
        {
            HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero hero1 = mHeroProxy.GetRecruitHero((ulong)mHeroDB.ID);
            if (mHeroDB.PayValue.Count > 0)
            {
                mNameKuang.enabled = true;
                mNameKuang.spriteName = "SG_UI_BRecycle_Battle";
                mNameKuang.MakePixelPerfect();
            }
            else
            {
                mNameKuang.enabled = false;
            }
        }
        else
        {
            mNameKuang.enabled = false;
        }
        UILabel mLabelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Name");
        UILabel mLabelNameJia1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Name/Grade");
        UILabel mLabelNum = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Gold");
        UISprite mLabelNameJia = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Pic");
        UILabel mNumberInput = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Buy/Num");
        // BuyAn marks a cell whose entry is already selected. It is hidden first and turned back
        // on below when a selected entry has the same ID.
        GameObject BuyAn = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "BuyAn").gameObject;
        BuyAn.SetActive(false);
        if (RecyclingType == 1)
        {
            //**********************
            mLabelName.transform.localPosition = new Vector3(mLabelName.transform.localPosition.x, 26f, mLabelName.transform.localPosition.z);
            mLabelNum.transform.localPosition = new Vector3(mLabelName.transform.localPosition.x, -28f, mLabelName.transform.localPosition.z);
            //**********************
            mLabelName.text = string.Format("[b]{0}", Game.GetLanguageByKey(mHeroXml[mHeroDB.ShopItemID].NameID));
            PlayerShopWnd.AddColourWithLabel(mLabelName, mHeroDB.ShopItemID);
            HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero hero = mHeroProxy.GetRecruitHero((ulong)mHeroDB.ID);
            // A positive grade appears as +N in a separate label placed at the name's printed
            // width, so it follows the name text.
            if (hero.Grade > 0)
            {
                mLabelNameJia1.text = string.Format("{1}+{0}", hero.Grade, "[b][ff6d85]");
                mLabelNameJia1.transform.localPosition = new Vector3(mLabelName.printedSize.x, 0f, 0f);
            }
            else
            {
                mLabelNameJia1.text = string.Format("");
            }

            // Tab 1 shows the entry Count after the Arena00000021 text; no remaining count is
            // shown in the Num label for heroes.
            mLabelNum.text = string.Format("{1} {0}", mHeroDB.Count, "[b]" + Game.GetLanguageByKey("Arena00000021"));
            mLabelNum.transform.localPosition = new Vector3(-42f, mLabelNum.transform.localPosition.y, mLabelNum.transform.localPosition.z);
            mLabelNameJia.spriteName = "Icon_8";
            mLabelNameJia.SetDimensions(30, 30);
            mLabelNameJia.enabled = false;
            mNumberInput.text = null;

            for (int i = 0; i < mListChooseRecycling99.Count; i++)
            {
                if (mListChooseRecycling99[i].ID == mHeroDB.ID)
                {
                    BuyAn.SetActive(true);
                    mNumberInput.text = null;
                }
            }

        }
        else if (RecyclingType == 2)
        {
            //**********************
            mLabelName.transform.localPosition = new Vector3(mLabelName.transform.localPosition.x, 30f, mLabelName.transform.localPosition.z);
            mLabelNum.transform.localPosition = new Vector3(mLabelName.transform.localPosition.x, -32f, mLabelName.transform.localPosition.z);
            //**********************
            mLabelNameJia1.text = string.Format("");
            mLabelName.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[mHeroDB.ShopItemID].ItemName));
            PlayerShopWnd.AddColourWithLabel(mLabelName, mHeroDB.ShopItemID);
            // Tabs 2 and 3 show ShopID, the per-unit figure that ChooseInitDatas multiplies by
            // Count for the total, and shift the currency sprite by its digit count from x -29.
            mLabelNum.text = string.Format(Game.GetLanguageByKey("LingKai1015025"), mHeroDB.ShopID.ToString());
            mLabelNum.transform.localPosition = new Vector3(-42f, mLabelNum.transform.localPosition.y, mLabelNum.transform.localPosition.z);
            MovemIcon(mHeroDB.ShopID, mLabelNameJia.gameObject, 11, -29);

            mLabelNameJia.spriteName = "Icon_8";
            mLabelNameJia.SetDimensions(30, 30);
            mLabelNameJia.enabled = true;
            // The full amount held is shown by default. When the entry is selected, the held
            // amount minus the chosen amount is shown; for example, 12 held and 5 chosen shows 7.
            mNumberInput.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("ItemRecycle0000001")), mHeroDB.Count);

            for (int i = 0; i < mListChooseRecycling.Count; i++)
            {
                if (mListChooseRecycling[i].ID == mHeroDB.ID)
                {
                    BuyAn.SetActive(true);
                    mNumberInput.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("ItemRecycle0000002")), (mHeroDB.Count - mListChooseRecycling[i].Count));
                }
            }

        }
        else if (RecyclingType == 3)
        {
            //**********************
            mLabelName.transform.localPosition = new Vector3(mLabelName.transform.localPosition.x, 30f, mLabelName.transform.localPosition.z);
            mLabelNum.transform.localPosition = new Vector3(mLabelName.transform.localPosition.x, -32f, mLabelName.transform.localPosition.z);
            //**********************
            mLabelNameJia1.text = string.Format("");
            mLabelName.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[mHeroDB.ShopItemID].ItemName));
            PlayerShopWnd.AddColourWithLabel(mLabelName, mHeroDB.ShopItemID);
            mLabelNum.text = string.Format(Game.GetLanguageByKey("LingKai1015025"), mHeroDB.ShopID.ToString());
            mLabelNum.transform.localPosition = new Vector3(-42f, mLabelNum.transform.localPosition.y, mLabelNum.transform.localPosition.z);
            MovemIcon(mHeroDB.ShopID, mLabelNameJia.gameObject, 11, -29);

            mLabelNameJia.spriteName = "Icon_14";
            mLabelNameJia.SetDimensions(30, 30);
            mLabelNameJia.enabled = true;
            mNumberInput.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("ItemRecycle0000001")), mHeroDB.Count);

            for (int i = 0; i < mListChooseRecycling1.Count; i++)
            {
                if (mListChooseRecycling1[i].ID == mHeroDB.ID)
                {
                    BuyAn.SetActive(true);
                    mNumberInput.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("ItemRecycle0000002")), (mHeroDB.Count - mListChooseRecycling1[i].Count));
                }
            }

        }
        // The cell icon under Buy/Icon is reused the same way as the other icons: the child named
        // BtnIcon is passed to GetIconByKey and the result is renamed BtnIcon. Its kind follows
        // the tab: HeroIcon for 1, HeroDebrisIcon for 2, ItemIcon otherwise.
        UISprite mBg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Buy/Icon");
        bool mBgSign = false;
        GameObject mIcon = null;
        Transform tran = mBg.transform;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject mgameObject = tran.GetChild(i).gameObject;
            if (mgameObject.name == "BtnIcon")
            {
                if (RecyclingType == 1)
                {
                    mIcon = Game.GetResourceManager().GetIconByKey(mgameObject, mHeroDB.ShopItemID, IconType.HeroIcon, 8, IconSize.Thick);
                }
                else if (RecyclingType == 2)
                {
                    mIcon = Game.GetResourceManager().GetIconByKey(mgameObject, mHeroDB.ShopItemID, IconType.HeroDebrisIcon, 8, IconSize.Thick);
                }
                else
                {
                    mIcon = Game.GetResourceManager().GetIconByKey(mgameObject, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                }
                mBgSign = true;
                // The icon's own collider is disabled here, so a tap on the icon does not arrive
                // in DealClickUIButton as BtnIcon.
                mIcon.GetComponent<BoxCollider>().enabled = false;
            }
        }
        if (!mBgSign)
        {
            if (RecyclingType == 1)
            {
                mIcon = Game.GetResourceManager().GetIconByKey(mIcon, mHeroDB.ShopItemID, IconType.HeroIcon, 8, IconSize.Thick);
                mIcon.GetComponent<BoxCollider>().enabled = false;
            }
            else if (RecyclingType == 2)
            {
                mIcon = Game.GetResourceManager().GetIconByKey(mIcon, mHeroDB.ShopItemID, IconType.HeroDebrisIcon, 8, IconSize.Thick);
            }
            else
            {
                mIcon = Game.GetResourceManager().GetIconByKey(mIcon, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
            }
        }
        mIcon.transform.parent = mBg.transform;
        mIcon.transform.localPosition = Vector3.zero;
        mIcon.transform.localScale = Vector3.one;
        mIcon.name = "BtnIcon";
        mIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        // Heroes also show their star count, read from the recruited hero record for the entry ID.
        if (RecyclingType == 1)
        {
            HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero hero = mHeroProxy.GetRecruitHero((ulong)mHeroDB.ID);
            mIcon.GetComponent<UIIconManager>().SetStar((int)hero.Star);
        }
        mBg.enabled = false;
        var mClickBtn = UIEventListener.Get(mIcon);
        mClickBtn.onClick = DealClickUIButton;
    }

    /// <summary>
    /// Redraws the six BtnGift slots from the current tab's selection and recomputes numdet. Every
    /// slot is cleared first: tween off, white, scale 1, content hidden, count blank, Ad&lt;k&gt;
    /// shown. Then each selected entry fills the slot named BtnGift&lt;Show&gt;. It ends with
    /// wrap.RefreshList so the BuyAn marks and remaining counts in the cells match the selection.
    /// </summary>
    private void ChooseInitDatas()
    {

        Transform tran = ChooseObj.transform;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject mgameObject = tran.GetChild(i).gameObject;
            // Six is the fixed slot count; the selection caps in DealClickUIButton and the
            // free-slot search in AddInRecyclingList use the same limit.
            for (int k = 0; k < 6; k++)
            {
                if (mgameObject.name == "BtnGift" + k)
                {
                    mgameObject.GetComponent<TweenColor>().enabled = false;
                    mgameObject.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
                    mgameObject.transform.localScale = Vector3.one;
                    mgameObject.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).gameObject.SetActive(false);
                    PublicFunction.GetComponentByLocalPath<UILabel>(mgameObject.gameObject, "LabelNum" + k).text = null;
                    PublicFunction.GetComponentByLocalPath<Transform>(mgameObject.gameObject, "Ad" + k).gameObject.SetActive(true);
                }
            }
        }
        // numdet must be zeroed here because the tab 2 and tab 3 loops below add to it.
        numdet = 0;
        if (mListRecycling.Count > 0)
        {
            this.UISpriteGiftMain.gameObject.SetActive(true);
            if (RecyclingType == 1)
            {
                if (mListChooseRecycling99.Count > 0)
                {
                    lizi.SetActive(true);
                }
                else
                {
                    lizi.SetActive(false);
                }
                UISprite Pic1 = null;
                for (int a = 0; a < mListChooseRecycling99.Count; a++)
                {
                    SanGuo.DB.Shopitem mHeroDB = mListChooseRecycling99[a];
                    Transform chooseTransform = ChooseObj.transform;
                    for (int i = 0; i < chooseTransform.childCount; i++)
                    {
                        GameObject mgameObject = chooseTransform.GetChild(i).gameObject;
                        for (int k = 0; k < EachTypeNum; k++)
                        {
                            // Show is the slot AddInRecyclingList gave the entry, so removing one
                            // selection leaves the others in their slots instead of shifting them.
                            if (mgameObject.name == "BtnGift" + mHeroDB.Show)
                            {
                                HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                                RecruitHero hero = mHeroProxy.GetRecruitHero((ulong)mHeroDB.ID);
                                Pic1 = mgameObject.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).GetComponent<UISprite>();
                                Pic1.gameObject.SetActive(true);
                                bool Pic1Sign = false;
                                GameObject Pic1Tex = null;
                                Transform picTransform = Pic1.transform;
                                for (int e = 0; e < picTransform.childCount; e++)
                                {
                                    GameObject Pic1gameObject = picTransform.GetChild(e).gameObject;
                                    if (Pic1gameObject.name == "BtnIcon")
                                    {
                                        // Hero slots draw the icon from the hero's SkinID rather
                                        // than the entry's ShopItemID, then add the name, stars,
                                        // level and grade.
                                        Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, (int)hero.SkinID, IconType.HeroIcon, 8, IconSize.Thick);
                                        Pic1Sign = true;
                                    }
                                }
                                if (!Pic1Sign)
                                {
                                    Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, (int)hero.SkinID, IconType.HeroIcon, 8, IconSize.Thick);
                                }
                                Pic1Tex.transform.parent = Pic1.transform;
                                Pic1Tex.transform.localPosition = Vector3.zero;
                                Pic1Tex.transform.localScale = Vector3.one;
                                Pic1Tex.name = "BtnIcon";
                                Pic1Tex.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                                Pic1Tex.GetComponent<BoxCollider>().enabled = false;
                                Pic1.enabled = false;
                                //ItemIcon
                                var mClickBtn = UIEventListener.Get(Pic1Tex);
                                mClickBtn.onClick = DealClickUIButton;

                                Pic1Tex.GetComponent<UIIconManager>().ActiveIconName(true);
                                Pic1Tex.GetComponent<UIIconManager>().SetIconName(Game.GetLanguageByKey(DBStore.instance.HeroDic()[(int)hero.SkinID].NameID));
                                Pic1Tex.GetComponent<UIIconManager>().SetStar((int)hero.Star);
                                Pic1Tex.GetComponent<UIIconManager>().SetNewHeroLv((int)hero.Level);
                                PlayerShopWnd.AddColourWithLabel(Pic1Tex.GetComponent<UIIconManager>().iconName, mHeroDB.ID);
                                Pic1Tex.GetComponent<UIIconManager>().iconName.color = new Color(1f, 1f, 1f);
                                if (hero.Grade > 0)
                                {
                                    // A positive grade is appended after the name in the same
                                    // label; a hero with grade 2 reads as the name followed by +2.
                                    Pic1Tex.GetComponent<UIIconManager>().iconName.text = string.Format("[b]{1}[ff6d85]+{0}", hero.Grade, Pic1Tex.GetComponent<UIIconManager>().iconName.text);
                                }
                                PublicFunction.GetComponentByLocalPath<UILabel>(mgameObject.gameObject, "LabelNum" + mHeroDB.Show).text = null;
                            }
                        }
                    }
                }
                // Tab 1 has no numeric total; LabelHunyu shows fixed text and the currency sprite
                // is hidden.
                LabelHunyu.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("Code1000015")));
                SpriteHunyu.enabled = false;
                this.UISpriteGiftMain.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (RecyclingType == 2)
            {
                if (mListChooseRecycling.Count > 0)
                {
                    lizi.SetActive(true);
                }
                else
                {
                    lizi.SetActive(false);
                }
                UISprite Pic1 = null;
                for (int a = 0; a < mListChooseRecycling.Count; a++)
                {
                    SanGuo.DB.Shopitem mHeroDB = mListChooseRecycling[a];
                    // Each entry adds ShopID × Count, where Count is the amount chosen in the
                    // quantity popup, not the amount held.
                    numdet += mHeroDB.ShopID * mHeroDB.Count;
                    Transform chooseTransform = ChooseObj.transform;
                    for (int i = 0; i < chooseTransform.childCount; i++)
                    {
                        GameObject mgameObject = chooseTransform.GetChild(i).gameObject;
                        for (int k = 0; k < EachTypeNum; k++)
                        {
                            if (mgameObject.name == "BtnGift" + mHeroDB.Show)
                            {
                                Pic1 = mgameObject.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).GetComponent<UISprite>();
                                Pic1.gameObject.SetActive(true);
                                bool Pic1Sign = false;
                                GameObject Pic1Tex = null;
                                Transform picTransform = Pic1.transform;
                                for (int e = 0; e < picTransform.childCount; e++)
                                {
                                    GameObject Pic1gameObject = picTransform.GetChild(e).gameObject;
                                    if (Pic1gameObject.name == "BtnIcon")
                                    {
                                        Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.HeroDebrisIcon, 8, IconSize.Thick);
                                        Pic1Sign = true;
                                    }
                                }
                                if (!Pic1Sign)
                                {
                                    Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.HeroDebrisIcon, 8, IconSize.Thick);
                                }
                                Pic1Tex.transform.parent = Pic1.transform;
                                Pic1Tex.transform.localPosition = Vector3.zero;
                                Pic1Tex.transform.localScale = Vector3.one;
                                Pic1Tex.name = "BtnIcon";
                                Pic1Tex.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                                Pic1Tex.GetComponent<BoxCollider>().enabled = false;
                                Pic1.enabled = false;
                                //ItemIcon
                                var mClickBtn = UIEventListener.Get(Pic1Tex);
                                mClickBtn.onClick = DealClickUIButton;

                                Pic1Tex.GetComponent<UIIconManager>().ActiveIconName(true);
                                // The slot's count label shows the chosen amount for tabs 2 and 3;
                                // hero slots leave it blank.
                                PublicFunction.GetComponentByLocalPath<UILabel>(mgameObject.gameObject, "LabelNum" + mHeroDB.Show).text = string.Format("[b]{0}", mHeroDB.Count.ToString());
                            }
                        }
                    }
                }
                if (numdet > 0)
                {
                    LabelHunyu.text = string.Format(string.Format("[b][FFF9C5]{0}", numdet));
                    this.SpriteHunyu.enabled = true;
                    MovemIcon(numdet, this.SpriteHunyu.gameObject, 7, 30);
                }
                else
                {
                    this.LabelHunyu.text = null;
                    this.SpriteHunyu.enabled = false;
                }
                this.UISpriteGiftMain.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (RecyclingType == 3)
            {
                if (mListChooseRecycling1.Count > 0)
                {
                    lizi.SetActive(true);
                }
                else
                {
                    lizi.SetActive(false);
                }
                UISprite Pic1 = null;
                for (int a = 0; a < mListChooseRecycling1.Count; a++)
                {
                    SanGuo.DB.Shopitem mHeroDB = mListChooseRecycling1[a];
                    numdet += mHeroDB.ShopID * mHeroDB.Count;
                    Transform chooseTransform = ChooseObj.transform;
                    for (int i = 0; i < chooseTransform.childCount; i++)
                    {
                        GameObject mgameObject = chooseTransform.GetChild(i).gameObject;
                        for (int k = 0; k < EachTypeNum; k++)
                        {
                            if (mgameObject.name == "BtnGift" + mHeroDB.Show)
                            {
                                Pic1 = mgameObject.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).GetComponent<UISprite>();
                                Pic1.gameObject.SetActive(true);
                                bool Pic1Sign = false;
                                GameObject Pic1Tex = null;
                                Transform picTransform = Pic1.transform;
                                for (int e = 0; e < picTransform.childCount; e++)
                                {
                                    GameObject Pic1gameObject = picTransform.GetChild(e).gameObject;
                                    if (Pic1gameObject.name == "BtnIcon")
                                    {
                                        Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                        Pic1Sign = true;
                                    }
                                }
                                if (!Pic1Sign)
                                {
                                    Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                }
                                Pic1Tex.transform.parent = Pic1.transform;
                                Pic1Tex.transform.localPosition = Vector3.zero;
                                Pic1Tex.transform.localScale = Vector3.one;
                                Pic1Tex.name = "BtnIcon";
                                Pic1Tex.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                                Pic1Tex.GetComponent<BoxCollider>().enabled = false;
                                Pic1.enabled = false;
                                //ItemIcon
                                var mClickBtn = UIEventListener.Get(Pic1Tex);
                                mClickBtn.onClick = DealClickUIButton;

                                // Tab 3 slots also switch the slot sprite to the item's atlas and
                                // icon, and label the icon with the item name.
                                if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon) != null)
                                {
                                    Pic1.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon);
                                }
                                Pic1.spriteName = mShopXml[mHeroDB.ShopItemID].ItemIcon;
                                Pic1Tex.GetComponent<UIIconManager>().ActiveIconName(true);
                                Pic1Tex.GetComponent<UIIconManager>().SetIconName(Game.GetLanguageByKey(mShopXml[mHeroDB.ShopItemID].ItemName));
                                PublicFunction.GetComponentByLocalPath<UILabel>(mgameObject.gameObject, "LabelNum" + mHeroDB.Show).text = string.Format("[b]{0}", mHeroDB.Count.ToString());

                            }
                        }
                    }
                }
                if (numdet > 0)
                {
                    LabelHunyu.text = string.Format(string.Format("[b][FFF9C5]{0}", numdet));
                    this.SpriteHunyu.enabled = true;
                    MovemIcon(numdet, this.SpriteHunyu.gameObject, 7, 30);
                }
                else
                {
                    this.LabelHunyu.text = null;
                    this.SpriteHunyu.enabled = false;
                }

                this.UISpriteGiftMain.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            // Redraws the visible cells so their BuyAn marks and remaining counts reflect the
            // selection just drawn, then reapplies the four-row scroll threshold.
            wrap.RefreshList();
            if (wrap.maxNum <= 4)
            {
                wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
            }
            else
            {
                wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
            }
        }
        else
        {
            // With no entries left the particles are turned off; tabs 2 and 3 still draw and total
            // any selection kept from before.
            lizi.SetActive(false);
            if (RecyclingType == 1)
            {
                LabelHunyu.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("Code1000015")));
                this.UISpriteGiftMain.gameObject.SetActive(true);
            }
            else
            {
                this.UISpriteGiftMain.gameObject.SetActive(true);
                UISprite Pic1 = null;
                if (RecyclingType == 2)
                {
                    for (int a = 0; a < mListChooseRecycling.Count; a++)
                    {
                        SanGuo.DB.Shopitem mHeroDB = mListChooseRecycling[a];
                        numdet += mHeroDB.ShopID * mHeroDB.Count;
                        Transform chooseTransform = ChooseObj.transform;
                        for (int i = 0; i < chooseTransform.childCount; i++)
                        {
                            GameObject mgameObject = chooseTransform.GetChild(i).gameObject;
                            for (int k = 0; k < EachTypeNum; k++)
                            {
                                if (mgameObject.name == "BtnGift" + mHeroDB.Show)
                                {
                                    Pic1 = mgameObject.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).GetComponent<UISprite>();
                                    Pic1.gameObject.SetActive(true);
                                    bool Pic1Sign = false;
                                    GameObject Pic1Tex = null;
                                    Transform picTransform = Pic1.transform;
                                    for (int e = 0; e < picTransform.childCount; e++)
                                    {
                                        GameObject Pic1gameObject = picTransform.GetChild(e).gameObject;
                                        if (Pic1gameObject.name == "BtnIcon")
                                        {
                                            Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                            Pic1Sign = true;
                                        }
                                    }
                                    if (!Pic1Sign)
                                    {
                                        Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                    }
                                    Pic1Tex.transform.parent = Pic1.transform;
                                    Pic1Tex.transform.localPosition = Vector3.zero;
                                    Pic1Tex.transform.localScale = Vector3.one;
                                    Pic1Tex.name = "BtnIcon";
                                    Pic1Tex.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                                    Pic1Tex.GetComponent<BoxCollider>().enabled = false;
                                    Pic1.enabled = false;
                                    //ItemIcon
                                    var mClickBtn = UIEventListener.Get(Pic1Tex);
                                    mClickBtn.onClick = DealClickUIButton;
                                    if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon) != null)
                                    {
                                        Pic1.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon);
                                    }
                                    Pic1.spriteName = mShopXml[mHeroDB.ShopItemID].ItemIcon;
                                    PublicFunction.GetComponentByLocalPath<UILabel>(mgameObject.gameObject, "LabelNum" + mHeroDB.Show).text = string.Format("[b]{0}", mHeroDB.Count.ToString());
                                }
                            }
                        }
                    }
                }
                else if (RecyclingType == 3)
                {
                    for (int a = 0; a < mListChooseRecycling1.Count; a++)
                    {
                        SanGuo.DB.Shopitem mHeroDB = mListChooseRecycling1[a];
                        numdet += mHeroDB.ShopID * mHeroDB.Count;
                        Transform chooseTransform = ChooseObj.transform;
                        for (int i = 0; i < chooseTransform.childCount; i++)
                        {
                            GameObject mgameObject = chooseTransform.GetChild(i).gameObject;
                            for (int k = 0; k < EachTypeNum; k++)
                            {
                                if (mgameObject.name == "BtnGift" + mHeroDB.Show)
                                {
                                    Pic1 = mgameObject.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).GetComponent<UISprite>();
                                    Pic1.gameObject.SetActive(true);
                                    bool Pic1Sign = false;
                                    GameObject Pic1Tex = null;
                                    Transform picTransform = Pic1.transform;
                                    for (int e = 0; e < picTransform.childCount; e++)
                                    {
                                        GameObject Pic1gameObject = picTransform.GetChild(e).gameObject;
                                        if (Pic1gameObject.name == "BtnIcon")
                                        {
                                            Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                            Pic1Sign = true;
                                        }
                                    }
                                    if (!Pic1Sign)
                                    {
                                        Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.ItemIcon, 8, IconSize.Thick);
                                    }
                                    Pic1Tex.transform.parent = Pic1.transform;
                                    Pic1Tex.transform.localPosition = Vector3.zero;
                                    Pic1Tex.transform.localScale = Vector3.one;
                                    Pic1Tex.name = "BtnIcon";
                                    Pic1Tex.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                                    Pic1Tex.GetComponent<BoxCollider>().enabled = false;
                                    Pic1.enabled = false;
                                    //ItemIcon
                                    var mClickBtn = UIEventListener.Get(Pic1Tex);
                                    mClickBtn.onClick = DealClickUIButton;
                                    if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon) != null)
                                    {
                                        Pic1.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[mHeroDB.ShopItemID].ItemIcon);
                                    }
                                    Pic1.spriteName = mShopXml[mHeroDB.ShopItemID].ItemIcon;
                                    PublicFunction.GetComponentByLocalPath<UILabel>(mgameObject.gameObject, "LabelNum" + mHeroDB.Show).text = string.Format("[b]{0}", mHeroDB.Count.ToString());
                                }
                            }
                        }
                    }
                }
                if (numdet > 0)
                {
                    LabelHunyu.text = string.Format(string.Format("[b][FFF9C5]{0}", numdet));
                    this.SpriteHunyu.enabled = true;
                    MovemIcon(numdet, this.SpriteHunyu.gameObject, 7, 30);
                }
                else
                {
                    this.LabelHunyu.text = null;
                    this.SpriteHunyu.enabled = false;
                }
                this.UISpriteGiftMain.transform.localScale = new Vector3(1f, 1f, 1f);

            }
            wrap.RefreshList();
        }
    }

    //UI所需数据
    public GameObject mObjRecyclingFly;
    /// <summary>
    /// Working amount and its upper bound in the tab 2 quantity popup. They are set when a filled
    /// slot is clicked, changed by the Add and App buttons, and written to the selected entry on
    /// Yes.
    /// </summary>
    private int ChooseUseNum = 0; //单个英雄替换数量
    private int ChooseUseNumMax = 0; //单个英雄替换数量Max
    /// <summary>
    /// Working amount and upper bound for the tab 3 quantity popup, used the same way as the tab 2
    /// pair.
    /// </summary>
    private int ChooseUseNum1 = 0; //单个英雄替换数量
    private int ChooseUseNumMax1 = 0; //单个英雄替换数量Max
    /// <summary>
    /// Slot index 0..5 of the selection being edited in the quantity popup; Yes and addvo look the
    /// entry up by this slot.
    /// </summary>
    private int chooseSize = 0;//当前英雄  
    /// <summary>
    /// Currency totals as of the last recycle; OnClickRecyclingBack counts up by the difference
    /// between these and the current totals.
    /// </summary>
    private int oldGolds = 0;//老金币
    private int oldGolds1 = 0;//老复制品
    /// <summary>
    /// Values FightMove adds its tween value to; ModifyFight sets them to the final total when the
    /// tween ends.
    /// </summary>
    private int fight = 0;//老金币
    private int fight1 = 0;//老复制品
    public bool DebugSign = true;
    /// <summary>
    /// Index into mListRecycling of the entry that SendRecyclingWithTest copies into the tab 1
    /// selection.
    /// </summary>
    private int SendRecyclingWithTestSign;
    /// <summary>
    /// Fills the quantity popup mObjRecyclingFly for the selection in slot key with its name,
    /// chosen/held text, reward preview and icon. It also sets the buttons: minus (App5, App) need
    /// a stored Count of at least 1, and plus (Add5, Add) need a Count below the amount held.
    /// </summary>
    private void ShowChooseTem(int key)
    {
        SanGuo.DB.Shopitem mHeroDB = null;

        if (RecyclingType == 2)
        {
            // Only tabs 2 and 3 look up a selection; callers reach this method only from the slot
            // and quantity handlers of those tabs.
            mHeroDB = GeyInRecyclingList(mListChooseRecycling, key);
        }
        else if (RecyclingType == 3)
        {
            mHeroDB = GeyInRecyclingList(mListChooseRecycling1, key);
        }
        GameObject mAdd5Btn = PublicFunction.GetComponentByLocalPath<Transform>(mObjRecyclingFly.gameObject, "App5").gameObject;
        GameObject mAddBtn = PublicFunction.GetComponentByLocalPath<Transform>(mObjRecyclingFly.gameObject, "App").gameObject;
        GameObject mDeleteBtn = PublicFunction.GetComponentByLocalPath<Transform>(mObjRecyclingFly.gameObject, "Add5").gameObject;
        GameObject mListenerBtn = PublicFunction.GetComponentByLocalPath<Transform>(mObjRecyclingFly.gameObject, "Add").gameObject;
        UILabel mFlyLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText1");
        mFlyLabel1.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[mHeroDB.ShopItemID].ItemName));
        PlayerShopWnd.AddColourWithLabel(mFlyLabel1, mHeroDB.ShopItemID);
        UILabel mFlyLabel2 = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText2");

        int maxCount = 0;
        // The held amount is the Count of the list entry with the same ID, or 0 when that ID is no
        // longer listed.
        for (int i = 0; i < mListRecycling.Count; i++)
        {
            if (mListRecycling[i].ID == mHeroDB.ID)
            {
                maxCount = mListRecycling[i].Count;
            }
        }

        // These use the stored Count; after each plus or minus press addvo sets them again from
        // the working amount.
        if (mHeroDB.Count < 1)
        {
            RecyclingProxy.SetAddAndAppBtn(mAdd5Btn, false);
            RecyclingProxy.SetAddAndAppBtn(mAddBtn, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(mAdd5Btn, true);
            RecyclingProxy.SetAddAndAppBtn(mAddBtn, true);
        }

        if (mHeroDB.Count >= maxCount)
        {
            RecyclingProxy.SetAddAndAppBtn(mDeleteBtn, false);
            RecyclingProxy.SetAddAndAppBtn(mListenerBtn, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(mDeleteBtn, true);
            RecyclingProxy.SetAddAndAppBtn(mListenerBtn, true);
        }

        UILabel mFlyLabel3 = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText3");
        UISprite mFlyUIIcon = PublicFunction.GetComponentByLocalPath<UISprite>(mObjRecyclingFly.gameObject, "mIcon");
        UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");

        if (RecyclingType == 2)
        {
            // The preview is ShopID × working amount, for example ShopID 4 with 6 chosen shows 24;
            // the sprite shifts by that number's digit count from x -5.
            mFlyLabel3.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("ItemRecycle0000005")), mHeroDB.ShopID * ChooseUseNum);
            MovemIcon(mHeroDB.ShopID * ChooseUseNum, mFlyUIIcon.gameObject, 15, -5);
            mFlyUIIcon.spriteName = "Icon_8";
            mFlyUIIcon.MakePixelPerfect();
            mFlyLabel2.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("ItemRecycle0000004")), ChooseUseNum, maxCount);
            mOnText.text = string.Format("[b]{0}", ChooseUseNum.ToString());
        }
        else if (RecyclingType == 3)
        {
            mFlyLabel3.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("ItemRecycle0000005")), mHeroDB.ShopID * ChooseUseNum1);
            MovemIcon(mHeroDB.ShopID * ChooseUseNum1, mFlyUIIcon.gameObject, 15, -5);
            mFlyUIIcon.spriteName = "Icon_14";
            mFlyUIIcon.MakePixelPerfect();
            mFlyLabel2.text = string.Format(string.Format("[b]{0}", Game.GetLanguageByKey("ItemRecycle0000004")), ChooseUseNum1, maxCount);
            mOnText.text = string.Format("[b]{0}", ChooseUseNum1.ToString());
        }
        // The popup icon passes 25 where cells pass 8, and is reused by the name BtnIcon like the
        // other icons.
        UISprite Pic1 = PublicFunction.GetComponentByLocalPath<UISprite>(mObjRecyclingFly.gameObject, "Icon");
        Pic1.gameObject.SetActive(true);
        bool Pic1Sign = false;
        GameObject Pic1Tex = null;
        Transform picTransform = Pic1.transform;
        for (int e = 0; e < picTransform.childCount; e++)
        {
            GameObject Pic1gameObject = picTransform.GetChild(e).gameObject;
            if (Pic1gameObject.name == "BtnIcon")
            {
                if (RecyclingType == 1)
                {
                    Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.HeroIcon, 25, IconSize.Thick);
                }
                else if (RecyclingType == 2)
                {
                    Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.HeroDebrisIcon, 25, IconSize.Thick);
                }
                else
                {
                    Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1gameObject, mHeroDB.ShopItemID, IconType.ItemIcon, 25, IconSize.Thick);
                }
                Pic1Sign = true;
            }
        }
        if (!Pic1Sign)
        {
            if (RecyclingType == 1)
            {
                Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.HeroIcon, 25, IconSize.Thick);
            }
            else if (RecyclingType == 2)
            {
                Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.HeroDebrisIcon, 25, IconSize.Thick);
            }
            else
            {
                Pic1Tex = Game.GetResourceManager().GetIconByKey(Pic1Tex, mHeroDB.ShopItemID, IconType.ItemIcon, 25, IconSize.Thick);
            }
        }


        Pic1Tex.transform.parent = Pic1.transform;
        Pic1Tex.transform.localPosition = Vector3.zero;
        Pic1Tex.transform.localScale = Vector3.one;
        Pic1Tex.name = "BtnIcon";
        Pic1Tex.GetComponent<BoxCollider>().enabled = false;
        Pic1.enabled = false;
        //ItemIcon
        var mClickBtn = UIEventListener.Get(Pic1Tex);
        mClickBtn.onClick = DealClickUIButton;

    }

    /// <summary>
    /// Places Pic horizontally from Old by the digit count of num, keeping y and z. The step is 0
    /// for one digit, 1 for two, up to 4 for five digits, then 6 and 7 for six and seven digits; at
    /// 10,000,000 or more Pic is left where it is. Example: num 250 with app 7 and Old 30 gives x =
    /// 30 + 2 × 7 = 44.
    /// </summary>
    private void MovemIcon(int num, GameObject Pic, int app, int Old)//主内容，主物体，间隔
    {
        if (num < 10)
        {
            Pic.transform.localPosition = new Vector3(Old + app * 0, Pic.transform.localPosition.y, Pic.transform.localPosition.z);
        }
        else if (num < 100)
        {
            Pic.transform.localPosition = new Vector3(Old + app * 1, Pic.transform.localPosition.y, Pic.transform.localPosition.z);
        }
        else if (num < 1000)
        {
            Pic.transform.localPosition = new Vector3(Old + app * 2, Pic.transform.localPosition.y, Pic.transform.localPosition.z);
        }
        else if (num < 10000)
        {
            Pic.transform.localPosition = new Vector3(Old + app * 3, Pic.transform.localPosition.y, Pic.transform.localPosition.z);
        }
        else if (num < 100000)
        {
            Pic.transform.localPosition = new Vector3(Old + app * 4, Pic.transform.localPosition.y, Pic.transform.localPosition.z);
        }
        else if (num < 1000000)
        {
            Pic.transform.localPosition = new Vector3(Old + app * 6, Pic.transform.localPosition.y, Pic.transform.localPosition.z);
        }
        else if (num < 10000000)
        {
            Pic.transform.localPosition = new Vector3(Old + app * 7, Pic.transform.localPosition.y, Pic.transform.localPosition.z);
        }
    }

    /// <summary>
    /// 神魂点击
    /// </summary>
    private void OnClickRecyclingBack1()
    {
        // Runs when the Update fade ends. It returns the central icon to black and UISpriteLight
        // to full alpha at zero scale for the next recycle, hands itemCoinCollect to
        // RecyclingProxy.SetFlyGift, then empties its collects so they do not carry into the next
        // recycle.
        mSprBtnIconNoD.color = new Color(0f, 0f, 0f);
        UISpriteLight.color = new Color(1f, 1f, 1f, 1f);
        UISpriteLight.transform.localScale = new Vector3(0f, 0f, 1f);
        RecyclingProxy proxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        if (proxy != null)
        {
            proxy.SetFlyGift(itemCoinCollect);
        }
        itemCoinCollect.collects.Clear();
    }

    /// <summary>
    /// 精华炼化
    /// </summary>
    public void AckEquipRecycle()
    {

        // Public handler for an equipment recycle result. It shows the success notice and queues
        // one collect entry (tid 17, type 1) at the central icon with OnClickRecyclingBack2 as the
        // end callback, then shakes the icon. iTween calls OnFinishRecyclingShake1 by its name on
        // this GameObject, so renaming that method breaks the chain.
        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000006"));//"恭喜你炼化成功"
        ErrorCodeWnd.ItemCoinCollectInfo value = new ErrorCodeWnd.ItemCoinCollectInfo();
        // Cleared first so that only this one entry flies.
        itemCoinCollect.collects.Clear();
        value.tid = 17; //物品类型
        value.type = 1; //资源类型
        value.pos = UISpriteGiftMain.transform.position;
        value.localScale = new Vector3(0.8f, 0.8f, 1f);
        value.count = 0;
        itemCoinCollect.collects.Add(value);
        itemCoinCollect.useItemPos = true;
        itemCoinCollect.playItemScale = false;
        itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
        itemCoinCollect.playEndCallBack = OnClickRecyclingBack2;

        // Shake by 5 units in x and y, local space, for 0.8 s after a 0.1 s delay, playing once.
        Hashtable args = new Hashtable();
        args.Add("amount", new Vector3(5, 5, 0));
        args.Add("time", 0.8f);
        args.Add("delay", 0.1f);
        args.Add("islocal", true);
        args.Add("oncomplete", "OnFinishRecyclingShake1");
        args.Add("oncompletetarget", this.gameObject);
        // mSprBtnIconNoD is set only after InitPropsList has built a central icon for tabs 1 to 3,
        // so each use here is guarded.
        if (mSprBtnIconNoD != null)
        {
            args.Add("oncompleteparams", this.mSprBtnIconNoD.transform.parent.gameObject);
        }
        args.Add("looptype", iTween.LoopType.none);
        if (mSprBtnIconNoD != null)
        {
            iTween.ShakePosition(this.mSprBtnIconNoD.transform.gameObject, args);
        }

        if (mSprBtnIconNoD != null)
        {
            mSprBtnIconNoD.color = new Color(0f, 0f, 0f);
        }
        // BigBGR rotates during the shake, and the completion handler stops it.
        BigBGR.GetComponent<TweenRotation>().enabled = true;
    }

    /// <summary>
    /// 震动完成函数
    /// </summary>
    void OnFinishRecyclingShake1(GameObject go)
    {
        // Stops the rotation, lights the icon white and sets RecyclingOverSign, so Update runs the
        // fade and then calls OnClickRecyclingBack1.
        BigBGR.GetComponent<TweenRotation>().enabled = false;
        if (mSprBtnIconNoD != null)
        {
            mSprBtnIconNoD.color = new Color(1f, 1f, 1f);
        }
        RecyclingOverSign = true;
    }


    /// <summary>
    /// 精华炼化后显示数据结果
    /// </summary>
    private void OnClickRecyclingBack2()
    {
        // End callback of the equipment path. It restarts the fuse child with InitDataStart(0) and
        // turns proxy.equipRecycle.vecItemRecycle into IdCount pairs for the gift window; with no
        // pairs it only logs. Finally it restores full alpha on the slot icons and labels.
        mHRSceneFuseWndComponent1.InitDataStart(0);

        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        RecyclingProxy proxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        List<IdCount> mIdCountLists = new List<IdCount>();

        for (int i = 0; i < proxy.equipRecycle.vecItemRecycle.Count; i++)
        {
            IdCount idCount = new IdCount();

            idCount.id = proxy.equipRecycle.vecItemRecycle[i].dwId;
            idCount.count = proxy.equipRecycle.vecItemRecycle[i].dwCount;
            mIdCountLists.Add(idCount);
        }
        if (mIdCountLists.Count > 0)
        {
            playerBagProxy.OpenShowGiftWnd(mIdCountLists, false, false, null, null, Game.GetLanguageByKey("Artifact00071"));//"炼化消耗品"
        }
        else
        {
            Debug.Log("炼化成功，没有返回消耗品");
        }
        for (int i = 0; i < Icon00.Count; i++)
        {
            Icon00[i].color = new Color(1f, 1f, 1f, 1f);
        }
        for (int i = 0; i < Icon11.Count; i++)
        {
            Icon11[i].color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Reward fly description built by the result handlers and passed to RecyclingProxy.SetFlyGift;
    /// its collects list is emptied after each handoff.
    /// </summary>
    private ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();

    /// <summary>
    /// 神魂精华点击
    /// </summary>
    public void OnClickRecyclingBack(int id)
    {
        // Public result handler for tabs 1 to 3. With id 1 it keeps any collects already queued
        // and only sets the fly options. Any other id replaces them with one entry at the central
        // icon: tid 40000023, type 0 on tab 3, otherwise tid 8, type 1. Both set the parameterless
        // OnClickRecyclingBack as the end callback and shake the icon; iTween calls
        // OnFinishRecyclingShake by name.
        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000006"));//"恭喜你炼化成功"
        if (id == 1)//神魂
        {
            itemCoinCollect.useItemPos = false;
            itemCoinCollect.playItemScale = true;
            itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
            itemCoinCollect.playEndCallBack = OnClickRecyclingBack; 
        }
        else//精华
        {
            ErrorCodeWnd.ItemCoinCollectInfo value = new ErrorCodeWnd.ItemCoinCollectInfo();
            itemCoinCollect.collects.Clear();
            if (RecyclingType == 3)
            {
                value.tid = 40000023;
                value.type = 0;
            }
            else
            {
                value.tid = 8;   //货币类型
                value.type = 1;   //资源类型
            }
            value.pos = UISpriteGiftMain.transform.position;
            value.localScale = new Vector3(0.8f, 0.8f, 1f);
            value.count = 0;
            itemCoinCollect.collects.Add(value);
            itemCoinCollect.useItemPos = true;
            itemCoinCollect.playItemScale = false;
            itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
            itemCoinCollect.playEndCallBack = OnClickRecyclingBack;
        }
        Hashtable args = new Hashtable();
        args.Add("amount", new Vector3(5, 5, 0));
        args.Add("time", 0.8f);
        args.Add("delay", 0.1f);
        args.Add("islocal", true);
        args.Add("oncomplete", "OnFinishRecyclingShake");
        args.Add("oncompletetarget", this.gameObject);
        // This path reads mSprBtnIconNoD without a guard, so InitPropsList must already have built
        // the central icon.
        args.Add("oncompleteparams", this.mSprBtnIconNoD.transform.parent.gameObject);
        args.Add("looptype", iTween.LoopType.none);
        iTween.ShakePosition(this.mSprBtnIconNoD.transform.gameObject, args);

        mSprBtnIconNoD.color = new Color(0f, 0f, 0f);
        BigBGR.GetComponent<TweenRotation>().enabled = true;

        // Restores full alpha in case an earlier fade left the slot icons and labels faded.
        for (int i = 0; i < Icon00.Count; i++)
        {
            Icon00[i].color = new Color(1f, 1f, 1f, 1f);
        }
        for (int i = 0; i < Icon11.Count; i++)
        {
            Icon11[i].color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// 震动完成函数
    /// </summary>
    void OnFinishRecyclingShake(GameObject go)
    {
        // Same steps as OnFinishRecyclingShake1: stop the rotation, light the icon and start the
        // Update fade, which leads to OnClickRecyclingBack1.
        BigBGR.GetComponent<TweenRotation>().enabled = false;
        mSprBtnIconNoD.color = new Color(1f, 1f, 1f);
        RecyclingOverSign = true;
    }

    /// <summary>
    /// 个人炼化背包增减
    /// </summary>
    /// <param name="recycleSoulList"></param>
    private void RecyclingListRef(List<HeroBaseInfo.RecycleItem> recycleSoulList)
    {
        // Appends one collect entry per item, copying tid and count and flipping the type flag:
        // type 0 becomes 1 and any other becomes 0. Entries are added to whatever collects already
        // holds, which the id 1 path of OnClickRecyclingBack(int) keeps.
        for (int i = 0; i < recycleSoulList.Count; i++)
        {
            ErrorCodeWnd.ItemCoinCollectInfo value = new ErrorCodeWnd.ItemCoinCollectInfo();
            value.tid = (uint)recycleSoulList[i].tid;
            if ((int)recycleSoulList[i].type == 0)
            {
                value.type = 1;
            }
            else
            {
                value.type = 0;
            }
            value.count = recycleSoulList[i].count;
            itemCoinCollect.collects.Add(value);
        }
    }

    /// <summary>
    /// 个人炼化背包增减
    /// </summary>
    /// <param name="recycleList"></param>
    private void RemoveAndAddRecyclingList(List<HeroBaseInfo.RecycleItem> recycleList)
    {
        // Copies each item into RecyclingProxy.mRecyclingGoodsList; items of type 0 are stored
        // under tid 40000085 instead of their own tid, while count and type are kept.
        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        for (int i = 0; i < recycleList.Count; i++)
        {
            HeroBaseInfo.RecycleItem recycleItem = new HeroBaseInfo.RecycleItem();
            recycleItem.tid = recycleList[i].tid;
            recycleItem.count = recycleList[i].count;
            recycleItem.type = recycleList[i].type;
            if ((int)recycleItem.type == 0)
            {
                recycleItem.tid = 40000085;
            }
            mRecyclingProxy.mRecyclingGoodsList.Add(recycleItem);
        }
    }

    /// <summary>
    /// 金币精华飘动
    /// </summary>
    private void FightMove(float value)
    {
        // iTween onupdate target for the count-up. It shows the stored total plus the current
        // tween value, using fight1 on tab 3 and fight otherwise; with fight 100 and a tween from
        // 0 to 60 the label runs from 100 to 160.
        if (RecyclingType == 3)//复制品
        {
            mLabelGold.text = string.Format("[b]{0}", fight1 + (int)value);
        }
        else
        {
            mLabelGold.text = string.Format("[b]{0}", fight + (int)value);
        }
    }
    /// <summary>
    /// iTween oncomplete target. It stores the final total passed as oncompleteparams, so the next
    /// count-up starts from it.
    /// </summary>
    private void ModifyFight(object value)
    {
        if (RecyclingType == 3)//复制品
        {
            fight1 = System.Convert.ToInt32(value);
        }
        else
        {
            fight = System.Convert.ToInt32(value);
        }
    }


    /// <summary>
    /// 溶解按钮
    /// </summary>
    public void OnClickRecyclingBack()
    {
        // End callback of the reward fly. It animates the currency label up to the new total,
        // hides mBigBlackBand, subtracts each selected Count from the listed entry with the same
        // ID, removes entries that reach zero, clears the selection and lays the list out again at
        // the saved row. Finally it restores full alpha on the slot icons and labels.
        PlayerProxy playerVo = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        var mCseveInfo = playerVo.playerBaseInfo;
        if (RecyclingType == 3)//复制品
        {
            int jadeSign = 0;
            PlayerBagProxy mPlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

            foreach (var packItem in mPlayerBagProxy.packItems.Values)
            {
                if (packItem.serverInfo.tid == 40000023)
                {
                    jadeSign = (int)packItem.serverInfo.count;
                    break;
                }
            }
            // The difference since the last recycle drives a 0.5 s count-up; for example, 40
            // before and 55 now tweens 0 to 15. oldGolds1 moves to the new total at once, while
            // fight1 changes only when the tween ends.
            int gain = jadeSign - oldGolds1;
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", gain, "time", 0.5f, "onupdate", "FightMove", "oncomplete", "ModifyFight", "oncompleteparams", jadeSign));
            oldGolds1 = jadeSign;
        }
        else
        {
            int gain = mCseveInfo.jade - oldGolds;
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", gain, "time", 0.5f, "onupdate", "FightMove", "oncomplete", "ModifyFight", "oncompleteparams", mCseveInfo.jade));
            oldGolds = mCseveInfo.jade;
        }
        // The band shown when the request was sent is hidden once the result animation has
        // finished.
        mBigBlackBand.SetActive(false);
        if (RecyclingType == 1)
        {
            if (mListChooseRecycling99.Count >= 1)
            {
                for (int i = 0; i < mListChooseRecycling99.Count; i++)
                {
                    // Walks backward so removing an entry does not skip the one after it.
                    for (int a = mListRecycling.Count - 1; a >= 0; a--)
                    {
                        if (mListRecycling[a].ID == mListChooseRecycling99[i].ID)
                        {
                            // Subtracts the chosen amount, for example 12 held minus 5 chosen
                            // leaves 7. An entry at 0 or below is removed and num drops by one.
                            mListRecycling[a].Count -= mListChooseRecycling99[i].Count;
                            if (mListRecycling[a].Count <= 0)
                            {
                                mListRecycling.Remove(mListRecycling[a]);
                                num--;
                                // Recomputes the rows as InitPropsList does. If the row count
                                // fell, wrap.spriteEnd moves by one itemSize.y per lost row, for
                                // example by one itemSize.y when 3 rows become 2.
                                int oldMaxNum = wrap.maxNum;
                                if (num % EachTypeNum == 0)
                                {
                                    wrap.maxNum = num / EachTypeNum;
                                }
                                else
                                {
                                    wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
                                }
                                if (num <= EachTypeNum && num > 0)
                                {
                                    wrap.maxNum = 1;
                                }
                                if (oldMaxNum > wrap.maxNum)
                                {
                                    wrap.spriteEnd.transform.localPosition += new Vector3(0f, wrap.itemSize.y * (oldMaxNum - wrap.maxNum), 0);
                                }
                                // With five entries or fewer left, the wrap is sprung to position
                                // 0.
                                if (num <= 5)
                                {
                                    wrap.SpringList(0);
                                }
                            }
                        }
                    }
                }
                // The selection is cleared before ChooseInitDatas so the slots empty out.
                mListChooseRecycling99.Clear();
                ChooseInitDatas();
                // Restores the row the player was viewing, but no further than four rows before
                // the end: with 6 rows and mNowTipes 3, first becomes 6 - 4 = 2.
                if (wrap.maxNum - 4 < mNowTipes)
                {
                    wrap.first = wrap.maxNum - 4;
                }
                else
                {
                    wrap.first = mNowTipes;
                }
                wrap.Reset(false);

            }
        }
        else if (RecyclingType == 2)
        {
            mSprBtnIconNoD.color = new Color(0f, 0f, 0f);
            if (mListChooseRecycling.Count >= 1)
            {
                for (int i = 0; i < mListChooseRecycling.Count; i++)
                {
                    for (int a = mListRecycling.Count - 1; a >= 0; a--)
                    {
                        if (mListRecycling[a].ID == mListChooseRecycling[i].ID)
                        {
                            mListRecycling[a].Count -= mListChooseRecycling[i].Count;
                            if (mListRecycling[a].Count <= 0)
                            {
                                mListRecycling.Remove(mListRecycling[a]);
                                num--;
                                int oldMaxNum = wrap.maxNum;
                                if (num % EachTypeNum == 0)
                                {
                                    wrap.maxNum = num / EachTypeNum;
                                }
                                else
                                {
                                    wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
                                }
                                if (num <= EachTypeNum && num > 0)
                                {
                                    wrap.maxNum = 1;
                                }
                                if (oldMaxNum > wrap.maxNum)
                                {
                                    wrap.spriteEnd.transform.localPosition += new Vector3(0f, wrap.itemSize.y * (oldMaxNum - wrap.maxNum), 0);
                                }
                                if (num <= 5)
                                {
                                    wrap.SpringList(0);
                                }
                            }
                        }
                    }
                }
                mListChooseRecycling.Clear();
                ChooseInitDatas();
                if (wrap.maxNum - 4 < mNowTipes)
                {
                    wrap.first = wrap.maxNum - 4;
                }
                else
                {
                    wrap.first = mNowTipes;
                }
                wrap.Reset(false);

            }
            else
            {
                // Tabs 2 and 3 report an empty selection with ItemRecycle0000008; tab 1 with
                // nothing selected skips the list update.
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000008"));//"没有选择溶解道具"
            }
        }
        else if (RecyclingType == 3)
        {
            mSprBtnIconNoD.color = new Color(0f, 0f, 0f);
            if (mListChooseRecycling1.Count >= 1)
            {
                for (int i = 0; i < mListChooseRecycling1.Count; i++)
                {
                    for (int a = mListRecycling.Count - 1; a >= 0; a--)
                    {
                        if (mListRecycling[a].ID == mListChooseRecycling1[i].ID)
                        {
                            mListRecycling[a].Count -= mListChooseRecycling1[i].Count;
                            if (mListRecycling[a].Count <= 0)
                            {
                                mListRecycling.Remove(mListRecycling[a]);
                                num--;
                                int oldMaxNum = wrap.maxNum;
                                if (num % EachTypeNum == 0)
                                {
                                    wrap.maxNum = num / EachTypeNum;
                                }
                                else
                                {
                                    wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
                                }
                                if (num <= EachTypeNum && num > 0)
                                {
                                    wrap.maxNum = 1;
                                }
                                if (oldMaxNum > wrap.maxNum)
                                {
                                    wrap.spriteEnd.transform.localPosition += new Vector3(0f, wrap.itemSize.y * (oldMaxNum - wrap.maxNum), 0);
                                }
                                if (num <= 5)
                                {
                                    wrap.SpringList(0);
                                }
                            }
                        }
                    }
                }
                mListChooseRecycling1.Clear();
                ChooseInitDatas();
                if (wrap.maxNum - 4 < mNowTipes)
                {
                    wrap.first = wrap.maxNum - 4;
                }
                else
                {
                    wrap.first = mNowTipes;
                }
                wrap.Reset(false);
            }
            else
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000008"));//"没有选择溶解道具"
            }
        }
        for (int i = 0; i < Icon00.Count; i++)
        {
            Icon00[i].color = new Color(1f, 1f, 1f, 1f);
        }
        for (int i = 0; i < Icon11.Count; i++)
        {
            Icon11[i].color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Sends the tab 1 request. If any selected hero has MainEmbattleBL set, the whole batch is
    /// refused with ItemRecycle0000010. Otherwise each selection is packed as ID and Count, sent
    /// with SendRecyclingDatas, and mBigBlackBand is shown. It is also the callback of the
    /// confirmation dialog opened by BtnRefinery.
    /// </summary>
    private void OpenSendSlcik()
    {
        for (int i = 0; i < mListChooseRecycling99.Count; i++)
        {
            HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            RecruitHero hero = mHeroProxy.GetRecruitHero((ulong)mListChooseRecycling99[i].ID);
            if (hero.MainEmbattleBL)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000010"));//"主将不可炼化"
                return;
            }
        }
        List<NGAckShopItems> mListRecycling = new List<NGAckShopItems>();
        for (int i = 0; i < mListChooseRecycling99.Count; i++)
        {
            NGAckShopItems shopItem = new NGAckShopItems();
            // IDs and counts are cast to uint for the message.
            shopItem.unItemID = (uint)mListChooseRecycling99[i].ID;
            shopItem.nBuyCount = (uint)mListChooseRecycling99[i].Count;
            mListRecycling.Add(shopItem);
        }
        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        if (mRecyclingProxy != null)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_YES);
            mRecyclingProxy.SendRecyclingDatas(mListRecycling);
            mBigBlackBand.SetActive(true);
        }
    }
    /// <summary>
    /// Packs the tab 2 selection the same way and sends it with SendGetDayRecyclingDatas; used as
    /// the confirmation callback from BtnRefinery.
    /// </summary>
    private void OpenSendSlcik1()
    {
        List<NGAckShopItems> mListRecycling = new List<NGAckShopItems>();
        for (int i = 0; i < mListChooseRecycling.Count; i++)
        {
            NGAckShopItems shopItem = new NGAckShopItems();
            shopItem.unItemID = (uint)mListChooseRecycling[i].ID;
            shopItem.nBuyCount = (uint)mListChooseRecycling[i].Count;
            mListRecycling.Add(shopItem);
        }
        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        if (mRecyclingProxy != null)
        {
            mRecyclingProxy.SendGetDayRecyclingDatas(mListRecycling);
            mBigBlackBand.SetActive(true);
        }
    }
    /// <summary>
    /// Packs the tab 3 selection the same way and sends it with SendGetDayRecyclingDatas; used as
    /// the confirmation callback from BtnRefinery.
    /// </summary>
    private void OpenSendSlcik2()
    {
        List<NGAckShopItems> mListRecycling = new List<NGAckShopItems>();
        for (int i = 0; i < mListChooseRecycling1.Count; i++)
        {
            NGAckShopItems shopItem = new NGAckShopItems();
            shopItem.unItemID = (uint)mListChooseRecycling1[i].ID;
            shopItem.nBuyCount = (uint)mListChooseRecycling1[i].Count;
            mListRecycling.Add(shopItem);
        }
        RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        if (mRecyclingProxy != null)
        {
            mRecyclingProxy.SendGetDayRecyclingDatas(mListRecycling);
            mBigBlackBand.SetActive(true);
        }
    }

    /// <summary>
    /// Refreshes the quantity popup after a plus or minus press. It redraws through ShowChooseTem,
    /// then overrides the button states using the working amount indd rather than the stored Count.
    /// With 8 held, indd 8 disables plus (Add5, Add) and indd 0 disables minus (App5, App).
    /// </summary>
    void addvo(List<SanGuo.DB.Shopitem> lis, int indd)
    {

        ShowChooseTem(chooseSize);
        GameObject mAdd5Btn = PublicFunction.GetComponentByLocalPath<Transform>(mObjRecyclingFly.gameObject, "App5").gameObject;
        GameObject mAddBtn = PublicFunction.GetComponentByLocalPath<Transform>(mObjRecyclingFly.gameObject, "App").gameObject;
        GameObject mDeleteBtn = PublicFunction.GetComponentByLocalPath<Transform>(mObjRecyclingFly.gameObject, "Add5").gameObject;
        GameObject mListenerBtn = PublicFunction.GetComponentByLocalPath<Transform>(mObjRecyclingFly.gameObject, "Add").gameObject;
        SanGuo.DB.Shopitem mHeroDB = null;
        mHeroDB = GeyInRecyclingList(lis, chooseSize);
        int maxCount = 0;
        for (int i = 0; i < mListRecycling.Count; i++)
        {
            if (mListRecycling[i].ID == mHeroDB.ID)
            {
                maxCount = mListRecycling[i].Count;
            }
        }

        if (indd < 1)
        {
            RecyclingProxy.SetAddAndAppBtn(mAdd5Btn, false);
            RecyclingProxy.SetAddAndAppBtn(mAddBtn, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(mAdd5Btn, true);
            RecyclingProxy.SetAddAndAppBtn(mAddBtn, true);
        }

        if (indd >= maxCount)
        {
            RecyclingProxy.SetAddAndAppBtn(mDeleteBtn, false);
            RecyclingProxy.SetAddAndAppBtn(mListenerBtn, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(mDeleteBtn, true);
            RecyclingProxy.SetAddAndAppBtn(mListenerBtn, true);
        }
    }


    #region 其他方法


    /// <summary>
    /// Returns the selection whose Show equals id, the last one if several match. When none matches
    /// it returns a new Shopitem that is not in the list, so writing to it, as Yes does, leaves the
    /// selection unchanged.
    /// </summary>
    SanGuo.DB.Shopitem GeyInRecyclingList(List<SanGuo.DB.Shopitem> list, int id)
    {
        SanGuo.DB.Shopitem match = new SanGuo.DB.Shopitem();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Show == id)
            {
                match = list[i];
            }
        }
        return match;
    }
    /// <summary>
    /// Removes the first selection whose Show equals id and stops; nothing changes when none
    /// matches.
    /// </summary>
    void ReMoveInRecyclingList(ref List<SanGuo.DB.Shopitem> list, int id)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Show == id)
            {
                list.Remove(list[i]);
                break;
            }
        }
    }

    /// <summary>
    /// Returns the lowest slot 0..5 not used by any selection's Show; Show values 0, 1 and 3 give
    /// 2. When all six are used it returns 0, so callers check Count &lt; 6 before adding.
    /// </summary>
    int AddInRecyclingList(List<SanGuo.DB.Shopitem> list)
    {
        int freeSlot = 0;
        bool slot0Used = false;
        bool slot1Used = false;
        bool slot2Used = false;
        bool slot3Used = false;
        bool slot4Used = false;
        bool slot5Used = false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Show == 0)
            {
                slot0Used = true;
            }
            if (list[i].Show == 1)
            {
                slot1Used = true;
            }
            if (list[i].Show == 2)
            {
                slot2Used = true;
            }
            if (list[i].Show == 3)
            {
                slot3Used = true;
            }
            if (list[i].Show == 4)
            {
                slot4Used = true;
            }
            if (list[i].Show == 5)
            {
                slot5Used = true;
            }
        }
        if (!slot0Used)
        {
            freeSlot = 0;
        }
        else if (!slot1Used)
        {
            freeSlot = 1;
        }
        else if (!slot2Used)
        {
            freeSlot = 2;
        }
        else if (!slot3Used)
        {
            freeSlot = 3;
        }
        else if (!slot4Used)
        {
            freeSlot = 4;
        }
        else if (!slot5Used)
        {
            freeSlot = 5;
        }
        return freeSlot;
    }

    /// <summary>
    /// Adds a copy of mListRecycling[SendRecyclingWithTestSign] to the tab 1 selection in the next
    /// free slot, with the full held Count, and redraws the slots.
    /// </summary>
    void SendRecyclingWithTest()
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
        SanGuo.DB.Shopitem mSanGuoBagMessage = new SanGuo.DB.Shopitem();
        mSanGuoBagMessage.ID = mListRecycling[SendRecyclingWithTestSign].ID;
        mSanGuoBagMessage.ShopID = mListRecycling[SendRecyclingWithTestSign].ShopID;
        mSanGuoBagMessage.ShopItemID = mListRecycling[SendRecyclingWithTestSign].ShopItemID;
        mSanGuoBagMessage.Count = mListRecycling[SendRecyclingWithTestSign].Count;
        mSanGuoBagMessage.Show = AddInRecyclingList(mListChooseRecycling99);
        mListChooseRecycling99.Add(mSanGuoBagMessage);
        ChooseInitDatas();
    }
    #endregion
    /// <summary>
    /// Single click handler for every collider in the window and for wrap items, dispatching on the
    /// clicked GameObject's name. BtnGift&lt;k&gt; names are checked after the main chain. The
    /// selection buttons, the quantity popup buttons (Add, Add5, App, App5, Yes, No), the tab
    /// buttons and the recycle buttons all end by redrawing through ChooseInitDatas or
    /// InitPropsList.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        // Records the current scroll row first; a clip offset y of -300 with itemSize.y 100 gives
        // 3.
        mNowTipes = -wrap.transform.parent.GetComponent<UIPanel>().clipOffset.y / wrap.itemSize.y;
        if (clickBtn.name.Equals("CloseBtn"))//关闭窗口
        {
            // When the window was opened from the bag, closing returns to the bag window in its
            // ARTIFACT_ITEMS state and clears the flag.
            if (RecyclingProxy.JumpBagSign)
            {
                RecyclingProxy.JumpBagSign = false;
                PackageWndComponent.buttonState = PackageWndComponent.ButtonState.ARTIFACT_ITEMS;
                Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true);
            }
            Game.GetAudioManager().PlayUIAudio(AudioConst.EUIAudioEvent_CloseWnd);//关闭音效
            Game.GetUIManager().CloseWnd(PlayerRecyclingWnd.NAME);
        }
        else if (clickBtn.name.Equals("BtnIcon"))//详细信息
        {
            int clickIndex = 0;
            // The entry index comes from the cell's UILabel two levels above the icon, as written
            // by InitItemData.
            int.TryParse(((clickBtn.transform.parent.parent.GetComponent<UILabel>()).text), out clickIndex);
            VIPProxy mVIPProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (RecyclingType == 1)
            {
                int tipItemId = 0;
                for (int i = 0; i < itemlist.Count + 1; i++)
                {
                    if (i > 0)
                    {
                        switch (itemlist[i])
                        {
                            case 1:
                                tipItemId = 10001;
                                break;
                            case 2:
                                tipItemId = 10002;
                                break;
                            case 3:
                                tipItemId = 10003;
                                break;
                            case 4:
                                tipItemId = 10004;
                                break;
                            case 5:
                                tipItemId = 10005;

                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        tipItemId = mHeroXml[mListRecycling[NowHeroId].ShopItemID].Frag;
                    }
                }
                if (mVIPProxy != null)
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
                    mVIPProxy.OpenTipById(tipItemId);
                }
            }
        }
        else if (clickBtn.name.Equals("Buy"))//选择
        {
            int clickIndex = 0;
            // The cell label one level up holds the entry index written by InitItemData; if
            // parsing fails the index stays 0.
            int.TryParse(((clickBtn.transform.parent.GetComponent<UILabel>()).text), out clickIndex);
            if (RecyclingType == 1)
            {
                HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                RecruitHero hero = mHeroProxy.GetRecruitHero((ulong)mListRecycling[clickIndex].ID);
                // At most six selections per tab. Tab 1 also rejects entries with a non-empty
                // PayValue, the ones InitItemData marks with the battle frame.
                if (mListChooseRecycling99.Count < 6)
                {
                    if (mListRecycling[clickIndex].PayValue.Count > 0)
                    {
                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000010"));//"主将不可炼化"
                        return;
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
                        // A copy is selected rather than the list entry, so editing its Count
                        // leaves the held amount alone. Count starts at the full held amount and
                        // Show takes the next free slot.
                        SanGuo.DB.Shopitem mSanGuoBagMessage = new SanGuo.DB.Shopitem();
                        mSanGuoBagMessage.ID = mListRecycling[clickIndex].ID;
                        mSanGuoBagMessage.ShopID = mListRecycling[clickIndex].ShopID;
                        mSanGuoBagMessage.ShopItemID = mListRecycling[clickIndex].ShopItemID;
                        mSanGuoBagMessage.Count = mListRecycling[clickIndex].Count;
                        mSanGuoBagMessage.Show = AddInRecyclingList(mListChooseRecycling99);
                        mListChooseRecycling99.Add(mSanGuoBagMessage);
                        ChooseInitDatas();
                    }
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000009"));//"一次性只能选择六个炼化道具"
                }
            }
            else if (RecyclingType == 2)
            {
                if (mListChooseRecycling.Count < 6)
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
                    SanGuo.DB.Shopitem mSanGuoBagMessage = new SanGuo.DB.Shopitem();
                    mSanGuoBagMessage.ID = mListRecycling[clickIndex].ID;
                    mSanGuoBagMessage.ShopID = mListRecycling[clickIndex].ShopID;
                    mSanGuoBagMessage.ShopItemID = mListRecycling[clickIndex].ShopItemID;
                    mSanGuoBagMessage.Count = mListRecycling[clickIndex].Count;
                    mSanGuoBagMessage.Show = AddInRecyclingList(mListChooseRecycling);
                    mListChooseRecycling.Add(mSanGuoBagMessage);
                    ChooseInitDatas();
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000009"));//"一次性只能选择六个炼化道具"
                }
            }
            else if (RecyclingType == 3)
            {
                if (mListChooseRecycling1.Count < 6)
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
                    SanGuo.DB.Shopitem mSanGuoBagMessage = new SanGuo.DB.Shopitem();
                    mSanGuoBagMessage.ID = mListRecycling[clickIndex].ID;
                    mSanGuoBagMessage.ShopID = mListRecycling[clickIndex].ShopID;
                    mSanGuoBagMessage.ShopItemID = mListRecycling[clickIndex].ShopItemID;
                    mSanGuoBagMessage.Count = mListRecycling[clickIndex].Count;
                    mSanGuoBagMessage.Show = AddInRecyclingList(mListChooseRecycling1);
                    mListChooseRecycling1.Add(mSanGuoBagMessage);
                    ChooseInitDatas();
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000009"));//"一次性只能选择六个炼化道具"
                }
            }
        }
        else if (clickBtn.name.Equals("No"))
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.EUIAudioEvent_CloseWnd);
            // The popup is hidden by moving it to y 5000 and shown by moving it to the origin,
            // rather than by deactivating it.
            mObjRecyclingFly.transform.localPosition = new Vector3(0f, 5000f, 0f);
        }
        else if (clickBtn.name.Equals("Yes"))
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            mObjRecyclingFly.transform.localPosition = new Vector3(0f, 5000f, 0f);
            if (RecyclingType == 2)
            {
                // Writes the working amount to the slot's selection; an amount of 0 or less
                // removes the selection.
                GeyInRecyclingList(mListChooseRecycling, chooseSize).Count = ChooseUseNum;
                if (GeyInRecyclingList(mListChooseRecycling, chooseSize).Count <= 0)
                {
                    ReMoveInRecyclingList(ref mListChooseRecycling, chooseSize);
                }
            }
            else if (RecyclingType == 3)
            {
                GeyInRecyclingList(mListChooseRecycling1, chooseSize).Count = ChooseUseNum1;
                if (GeyInRecyclingList(mListChooseRecycling1, chooseSize).Count <= 0)
                {
                    ReMoveInRecyclingList(ref mListChooseRecycling1, chooseSize);
                }
            }
            ChooseInitDatas();
        }
        else if (clickBtn.name.Equals("Add"))//加
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            if (RecyclingType == 2)
            {
                // Increments, clamps to the held amount, updates the popup text, and lets addvo
                // reset the buttons.
                int maxNum = ChooseUseNumMax;
                ChooseUseNum++;
                if (ChooseUseNum >= maxNum)
                {
                    ChooseUseNum = maxNum;
                }
                UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");
                mOnText.text = string.Format("[b]{0}", ChooseUseNum.ToString());
                addvo(mListChooseRecycling, ChooseUseNum);
            }
            else if (RecyclingType == 3)
            {
                int maxNum = ChooseUseNumMax1;
                ChooseUseNum1++;
                if (ChooseUseNum1 >= maxNum)
                {
                    ChooseUseNum1 = maxNum;
                }
                UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");
                mOnText.text = string.Format("[b]{0}", ChooseUseNum1.ToString());
                addvo(mListChooseRecycling1, ChooseUseNum1);
            }
        }
        else if (clickBtn.name.Equals("Add5"))//加5
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            if (RecyclingType == 2)
            {
                int maxNum = ChooseUseNumMax;
                ChooseUseNum += 5;
                ChooseUseNum = maxNum;
                if (ChooseUseNum >= maxNum)
                {
                    ChooseUseNum = maxNum;
                }
                UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");
                mOnText.text = string.Format("[b]{0}", ChooseUseNum.ToString());
                addvo(mListChooseRecycling, ChooseUseNum);
            }
            else if (RecyclingType == 3)
            {
                int maxNum = ChooseUseNumMax1;
                ChooseUseNum1 += 5;
                ChooseUseNum1 = maxNum;
                if (ChooseUseNum1 >= maxNum)
                {
                    ChooseUseNum1 = maxNum;
                }
                UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");
                mOnText.text = string.Format("[b]{0}", ChooseUseNum1.ToString());
                addvo(mListChooseRecycling1, ChooseUseNum1);
            }
        }
        else if (clickBtn.name.Equals("App"))//减
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            if (RecyclingType == 2)
            {
                // Decrements with a floor of 0; pressing Yes at 0 then removes the selection.
                ChooseUseNum--;
                if (ChooseUseNum <= 0)
                {
                    ChooseUseNum = 0;
                }
                UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");
                mOnText.text = string.Format("[b]{0}", ChooseUseNum.ToString());
                addvo(mListChooseRecycling, ChooseUseNum);
            }
            else if (RecyclingType == 3)
            {
                ChooseUseNum1--;
                if (ChooseUseNum1 <= 0)
                {
                    ChooseUseNum1 = 0;
                }
                UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");
                mOnText.text = string.Format("[b]{0}", ChooseUseNum1.ToString());
                addvo(mListChooseRecycling1, ChooseUseNum1);
            }
        }
        else if (clickBtn.name.Equals("App5"))//减5
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            if (RecyclingType == 2)
            {
                ChooseUseNum -= 5;
                ChooseUseNum = 0;
                if (ChooseUseNum <= 0)
                {
                    ChooseUseNum = 0;
                }
                UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");
                mOnText.text = string.Format("[b]{0}", ChooseUseNum.ToString());
                addvo(mListChooseRecycling, ChooseUseNum);
            }
            else if (RecyclingType == 3)
            {
                ChooseUseNum1 -= 5;
                ChooseUseNum1 = 0;
                if (ChooseUseNum1 <= 0)
                {
                    ChooseUseNum1 = 0;
                }
                UILabel mOnText = PublicFunction.GetComponentByLocalPath<UILabel>(mObjRecyclingFly.gameObject, "mBuyText");
                mOnText.text = string.Format("[b]{0}", ChooseUseNum1.ToString());
                addvo(mListChooseRecycling1, ChooseUseNum1);
            }
        }
        else if (clickBtn.name.Equals("BtnGotoShop"))//go to shop
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true);
            MallProxy mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
            if (mMallProxy != null)
            {
                // isRecvData is cleared and PlayerShopWnd.mTypeSign set to 2 before
                // SendShopDatasItems requests the shop data again.
                mMallProxy.isRecvData = false; //重新请求商店返回奇遇商店信息
                PlayerShopWnd.mTypeSign = 2;
                mMallProxy.SendShopDatasItems();
            }
        }
        else if (clickBtn.name.Equals("BtnIconNoD"))//精华炼化
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            // On tab 1 the central icon acts only when something is selected. It resets
            // RecyclingProxy.mRecyclingGoodsList, sets the tips text and opens
            // PlayerRecyclingTIPWnd.
            if (RecyclingType == 1 && mListChooseRecycling99.Count > 0)
            {
                RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                mRecyclingProxy.mRecyclingGoodsList.Clear();
                mRecyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("Code1000016");
                for (int i = 0; i < mListChooseRecycling99.Count; i++)
                {
                    HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    RecruitHero hero = mHeroProxy.GetRecruitHero((ulong)mListChooseRecycling99[i].ID);
                }
                Game.GetUIManager().OpenWnd(PlayerRecyclingTIPWnd.NAME, true, false);
            }
        }
        else if (clickBtn.name.Equals("BtnType1"))//精华
        {
            // Clicking the active tab does nothing. Otherwise all four tab sprites turn white and
            // the clicked one is set to RGB 79, 57, 44 out of 255. The marker moves, the list is
            // fetched and laid out without a reset, and the six slot objects are shown for tabs 1
            // to 3.
            if (RecyclingType == 1)
            {
                return;
            }
            // The fuse child is hidden; only tab 4 shows it.
            mHRSceneFuseWndComponent1.gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType1/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType2/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType3/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType4/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(clickBtn.gameObject, "spr").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            RecyclingType = 1;
            BtnTypeCase.transform.localPosition = clickBtn.transform.localPosition;
            RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            mListRecycling = mRecyclingProxy.GetRecyclingListData(1);

            InitPropsList(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift0").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift1").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift2").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift3").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift4").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift5").gameObject.SetActive(RecyclingType != 4);
        }
        else if (clickBtn.name.Equals("BtnType2"))//神魂
        {
            if (RecyclingType == 2)
            {
                return;
            }
            mHRSceneFuseWndComponent1.gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType1/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType2/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType3/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType4/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(clickBtn.gameObject, "spr").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            RecyclingType = 2;
            BtnTypeCase.transform.localPosition = clickBtn.transform.localPosition;
            RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            List<SanGuo.DB.Shopitem> mList12 = mRecyclingProxy.GetRecyclingListData(2);
            // Merges fresh tab 2 data into mListRecycling2. A matching ID gets the fresh Count
            // (old + (new - old) = new, so 3 + (7 - 3) = 7) and is dropped from the fresh list;
            // whatever remains is appended. Iterating backward keeps the removals from skipping
            // entries.
            for (int i = mList12.Count - 1; i >= 0; i--)
            {
                for (int a = 0; a < mListRecycling2.Count; a++)
                {
                    if (mListRecycling2[a].ID == mList12[i].ID)
                    {
                        mListRecycling2[a].Count += mList12[i].Count - mListRecycling2[a].Count;
                        mList12.Remove(mList12[i]);
                        break;
                    }
                }
            }
            for (int i = mList12.Count - 1; i >= 0; i--)
            {
                mListRecycling2.Add(mList12[i]);
            }
            // The view itself uses a newly fetched list rather than mListRecycling2.
            mListRecycling = mRecyclingProxy.GetRecyclingListData(2);
            InitPropsList(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift0").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift1").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift2").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift3").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift4").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift5").gameObject.SetActive(RecyclingType != 4);
        }
        else if (clickBtn.name.Equals("BtnType3"))//复制品
        {
            if (RecyclingType == 3)
            {
                return;
            }
            mHRSceneFuseWndComponent1.gameObject.SetActive(false);
            PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo mPlayerBaseInfo = mPlayerProxy.playerBaseInfo;
            // Tabs 3 and 4 depend on player level. If the value of role base 151 is above the
            // player's level, a notice with that value is shown and the tab stays as it was.
            if (int.Parse(DBStore.instance.getRoleBase(151).Value) > mPlayerBaseInfo.level)
            {
                Facade.Instance.SendNotification(1114117, string.Format(Game.GetLanguageByKey("ItemRecycle0000026"), DBStore.instance.getRoleBase(151).Value));
                return;
            }
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType1/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType2/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType3/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType4/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(clickBtn.gameObject, "spr").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            RecyclingType = 3;
            BtnTypeCase.transform.localPosition = clickBtn.transform.localPosition;
            RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            mListRecycling = mRecyclingProxy.GetRecyclingListData(3);

            InitPropsList(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift0").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift1").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift2").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift3").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift4").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift5").gameObject.SetActive(RecyclingType != 4);
        }
        else if (clickBtn.name.Equals("BtnType4"))//碎片
        {
            if (RecyclingType == 4)
            {
                return;
            }
            mLabelText.text = null;
            LabelHunyu.text = null;
            SpriteHunyu.enabled = false;

            PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo mPlayerBaseInfo = mPlayerProxy.playerBaseInfo;
            if (int.Parse(DBStore.instance.getRoleBase(151).Value) > mPlayerBaseInfo.level)
            {
                Facade.Instance.SendNotification(1114117, string.Format(Game.GetLanguageByKey("ItemRecycle0000026"), DBStore.instance.getRoleBase(151).Value));
                return;
            }

            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType1/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType2/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType3/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/WindegetBg/BtnType4/spr").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UISprite>(clickBtn.gameObject, "spr").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
            RecyclingType = 4;
            BtnTypeCase.transform.localPosition = clickBtn.transform.localPosition;

            // Tab 4 hands the content to the fuse child through InitDataStart and hides the six
            // selection slots; InitPropsList does not run for it.
            mHRSceneFuseWndComponent1.gameObject.SetActive(true);
            mHRSceneFuseWndComponent1.InitDataStart();

            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift0").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift1").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift2").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift3").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift4").gameObject.SetActive(RecyclingType != 4);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg1/BtnGift5").gameObject.SetActive(RecyclingType != 4);
        }
        else if (clickBtn.name.Equals("BtnRefineryAdd"))//一键添加
        {
            // One-tap fill. It walks the list in order and adds copies of entries not yet selected
            // until six are chosen. Tab 1 skips entries with a non-empty PayValue and shows
            // ItemRecycle0000025 if nothing could be chosen.
            if (mListRecycling.Count > 0)
            {
                if (RecyclingType == 1)
                {
                    for (int i = 0; i < mListRecycling.Count; i++)
                    {
                        if (mListChooseRecycling99.Count < 6)
                        {
                            HeroProxy mHeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                            RecruitHero hero = mHeroProxy.GetRecruitHero((ulong)mListRecycling[i].ID);
                            if (mListRecycling[i].PayValue.Count <= 0)
                            {
                                SanGuo.DB.Shopitem mSanGuoBagMessage = new SanGuo.DB.Shopitem();
                                mSanGuoBagMessage.ID = mListRecycling[i].ID;
                                mSanGuoBagMessage.ShopID = mListRecycling[i].ShopID;
                                mSanGuoBagMessage.ShopItemID = mListRecycling[i].ShopItemID;
                                mSanGuoBagMessage.Count = mListRecycling[i].Count;
                                bool alreadyChosen = false;
                                for (int j = 0; j < mListChooseRecycling99.Count; j++)
                                {
                                    if (mListChooseRecycling99[j].ID == mListRecycling[i].ID)
                                    {
                                        alreadyChosen = true;
                                    }
                                }
                                // Show is computed before the duplicate check, but the copy is
                                // added only when its ID is new, so slots stay unique.
                                mSanGuoBagMessage.Show = AddInRecyclingList(mListChooseRecycling99);
                                if (!alreadyChosen)
                                {
                                    mListChooseRecycling99.Add(mSanGuoBagMessage);
                                }
                            }
                        }
                    }
                    if (mListChooseRecycling99.Count <= 0)
                    {
                        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000025"));//"主将与进阶英雄不可炼化"

                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
                    }
                }
                else if (RecyclingType == 2)
                {
                    for (int i = 0; i < mListRecycling.Count; i++)
                    {
                        if (mListChooseRecycling.Count < 6)
                        {
                            SanGuo.DB.Shopitem mSanGuoBagMessage = new SanGuo.DB.Shopitem();
                            mSanGuoBagMessage.ID = mListRecycling[i].ID;
                            mSanGuoBagMessage.ShopID = mListRecycling[i].ShopID;
                            mSanGuoBagMessage.ShopItemID = mListRecycling[i].ShopItemID;
                            mSanGuoBagMessage.Count = mListRecycling[i].Count;
                            bool alreadyChosen = false;
                            for (int j = 0; j < mListChooseRecycling.Count; j++)
                            {
                                if (mListChooseRecycling[j].ID == mListRecycling[i].ID)
                                {
                                    alreadyChosen = true;
                                }
                            }
                            mSanGuoBagMessage.Show = AddInRecyclingList(mListChooseRecycling);
                            if (!alreadyChosen)
                            {
                                mListChooseRecycling.Add(mSanGuoBagMessage);
                            }
                        }
                    }
                    if (mListChooseRecycling.Count <= 0)
                    {
                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
                    }
                }
                else if (RecyclingType == 3)
                {
                    for (int i = 0; i < mListRecycling.Count; i++)
                    {
                        if (mListChooseRecycling1.Count < 6)
                        {
                            SanGuo.DB.Shopitem mSanGuoBagMessage = new SanGuo.DB.Shopitem();
                            mSanGuoBagMessage.ID = mListRecycling[i].ID;
                            mSanGuoBagMessage.ShopID = mListRecycling[i].ShopID;
                            mSanGuoBagMessage.ShopItemID = mListRecycling[i].ShopItemID;
                            mSanGuoBagMessage.Count = mListRecycling[i].Count;
                            bool alreadyChosen = false;
                            for (int j = 0; j < mListChooseRecycling1.Count; j++)
                            {
                                if (mListChooseRecycling1[j].ID == mListRecycling[i].ID)
                                {
                                    alreadyChosen = true;
                                }
                            }
                            mSanGuoBagMessage.Show = AddInRecyclingList(mListChooseRecycling1);
                            if (!alreadyChosen)
                            {
                                mListChooseRecycling1.Add(mSanGuoBagMessage);
                            }
                        }
                    }
                    if (mListChooseRecycling1.Count <= 0)
                    {
                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
                    }
                }
                // The slots and cells are redrawn once after the whole fill, not after each
                // addition.
                ChooseInitDatas();
            }

        }
        else if (clickBtn.name.Equals("BtnRefinery"))//炼化
        {
            // Tab 1 needs at least one selection. If any selected entry's ItemColor is 3 or more,
            // sending waits for the confirmation dialog with OpenSendSlcik as its callback;
            // otherwise it sends at once.
            if (RecyclingType == 1)
            {
                if (mListChooseRecycling99.Count >= 1)
                {
                    for (int i = 0; i < mListChooseRecycling99.Count; i++)
                    {
                        if (mHeroXml[mListChooseRecycling99[i].ID].ItemColor >= 3)
                        {
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("ItemRecycle0000018"), new ErrorCodeWnd.Callback(OpenSendSlcik));//"是否炼化优良品质以上的将领"
                            return;
                        }
                    }
                    OpenSendSlcik();
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_YES);
                }
                else
                {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000021"));
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                }
            }
            else if (RecyclingType == 2)
            {
                // Tabs 2 and 3 follow the same rule with their own confirmation texts and
                // callbacks. Without a confirmation they pack and send inline, the same way
                // OpenSendSlcik1 and OpenSendSlcik2 do.
                if (mListChooseRecycling.Count >= 1)
                {
                    for (int i = 0; i < mListChooseRecycling.Count; i++)
                    {
                        if (mShopXml[mListChooseRecycling[i].ID].ItemColor >= 3)
                        {
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("ItemRecycle0000019"), new ErrorCodeWnd.Callback(OpenSendSlcik1));
                            return;
                        }
                    }
                    List<NGAckShopItems> mListRecycling = new List<NGAckShopItems>();
                    for (int i = 0; i < mListChooseRecycling.Count; i++)
                    {
                        NGAckShopItems shopItem = new NGAckShopItems();
                        shopItem.unItemID = (uint)mListChooseRecycling[i].ID;
                        shopItem.nBuyCount = (uint)mListChooseRecycling[i].Count;
                        mListRecycling.Add(shopItem);
                    }
                    RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                    if (mRecyclingProxy != null)
                    {
                        mRecyclingProxy.SendGetDayRecyclingDatas(mListRecycling);
                        mBigBlackBand.SetActive(true);
                    }
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_YES);
                }
                else
                {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000008"));//"没有选择溶解道具"
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                }
            }
            else if (RecyclingType == 3)
            {
                if (mListChooseRecycling1.Count >= 1)
                {
                    for (int i = 0; i < mListChooseRecycling1.Count; i++)
                    {
                        if (mShopXml[mListChooseRecycling1[i].ID].ItemColor >= 3)
                        {
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("ItemRecycle0000020"), new ErrorCodeWnd.Callback(OpenSendSlcik2));
                            return;
                        }
                    }
                    List<NGAckShopItems> mListRecycling = new List<NGAckShopItems>();
                    for (int i = 0; i < mListChooseRecycling1.Count; i++)
                    {
                        NGAckShopItems shopItem = new NGAckShopItems();
                        shopItem.unItemID = (uint)mListChooseRecycling1[i].ID;
                        shopItem.nBuyCount = (uint)mListChooseRecycling1[i].Count;
                        mListRecycling.Add(shopItem);
                    }
                    RecyclingProxy mRecyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
                    if (mRecyclingProxy != null)
                    {
                        mRecyclingProxy.SendGetDayRecyclingDatas(mListRecycling);
                        mBigBlackBand.SetActive(true);
                    }
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_YES);
                }
                else
                {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ItemRecycle0000008"));//"没有选择溶解道具"
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UI_PACKAGE_SORT);
                }

            }
        }
        // Slot clicks are checked for every name after the chain above. A slot acts only when
        // filled, that is when its content child is active: tab 1 removes the selection, and tabs
        // 2 and 3 open the quantity popup.
        for (int i = 0; i < 6; i++)
        {
            if (clickBtn.name.Equals("BtnGift" + i))//重置
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.UI_CHOOSE);
                if (RecyclingType == 1)
                {
                    if (clickBtn.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).gameObject.activeSelf)
                    {
                        ReMoveInRecyclingList(ref mListChooseRecycling99, i);
                        ChooseInitDatas();
                    }
                }
                else if (RecyclingType == 2)
                {
                    if (clickBtn.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).gameObject.activeSelf)
                    {
                        mObjRecyclingFly.transform.localPosition = new Vector3(0f, 0f, 0f);
                        // Sets the edit state: chooseSize is the slot, the max is the amount held
                        // for that ID, and the working amount starts at the currently chosen
                        // Count.
                        chooseSize = i;
                        for (int a = 0; a < mListRecycling.Count; a++)
                        {
                            if (mListRecycling[a].ID == GeyInRecyclingList(mListChooseRecycling, chooseSize).ID)
                            {
                                ChooseUseNumMax = mListRecycling[a].Count;
                            }
                        }
                        ChooseUseNum = GeyInRecyclingList(mListChooseRecycling, chooseSize).Count;
                        ShowChooseTem(chooseSize);
                    }
                }
                else if (RecyclingType == 3)
                {
                    if (clickBtn.GetComponent<UIButton>().tweenTarget.transform.GetChild(0).gameObject.activeSelf)
                    {
                        mObjRecyclingFly.transform.localPosition = new Vector3(0f, 0f, 0f);
                        chooseSize = i;
                        for (int a = 0; a < mListRecycling.Count; a++)
                        {
                            if (mListRecycling[a].ID == GeyInRecyclingList(mListChooseRecycling1, chooseSize).ID)
                            {
                                ChooseUseNumMax1 = mListRecycling[a].Count;
                            }
                        }
                        ChooseUseNum1 = GeyInRecyclingList(mListChooseRecycling1, chooseSize).Count;
                        ShowChooseTem(chooseSize);
                    }
                }
            }
        }

    }



}

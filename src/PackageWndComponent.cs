/*
 * Drives a tabbed bag window in which each tab is a ButtonState that picks a data source: pack
 * items filtered by ItemSave, hero fragments, artifacts or treasures. A tab switch builds a sorted
 * list, sizes a PUIWrapContent to the number of rows and hands it row callbacks that clone cell
 * templates, bind icons and mark the selected cell. Artifact and treasure selections fill a detail
 * panel at the top of the window, while pack and hero selections are pushed to a
 * PackLeftWndComponent. The selection is held both as a list index (LKlastSelectedItemID) and as
 * an item tid (lastSelectedItemID). The static buttonState outlives the window, so a reopen
 * returns to the last tab, and InitProxy must supply the bag proxy before any pack or hero list is
 * built.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo;
/// <summary>
/// MonoBehaviour on the bag window root; the inspector supplies tab buttons, left panel, wrap list
/// and black band, while children such as ArtifactObject, TreasureObject, None and Btns/&lt;n&gt;
/// are found by path at runtime.
/// </summary>
public class PackageWndComponent : MonoBehaviour {
    
	/// <summary>
	/// Tab identifiers whose integer values double as tab object names: Start looks up
	/// Btns/&lt;value&gt; and OnClickChangeSprite parses the clicked object's name, so reordering
	/// members changes both lookups. Values run NULL 0, PACK_ITEMS 1 up to TREASURE_ITEMS 7; NULL
	/// means no tab is open.
	/// </summary>
	public enum ButtonState {NULL = 0,PACK_ITEMS  ,EQUIP_ITEMS,GEM_ITEMS,HORSE_ITEMS,HERO_ITEMS,ARTIFACT_ITEMS,TREASURE_ITEMS}

    /// <summary>
    /// These five tabs all route to OnClickChangeSprite, which reads the tab from the object's name
    /// rather than from which field holds it.
    /// </summary>
    public UIButton equipBtn;
    public UIButton packTtemBtn;
    public UIButton babyBtn;
    public UIButton horseBtn;
    public UIButton heroBtn;

    /// <summary>
    /// Artifact and treasure tabs have their own handlers and can be hidden by the level gates in
    /// Start.
    /// </summary>
    public UIButton ArtifactBtn;
    public UIButton TreasureBtn;

    /// <summary>
    /// Both close buttons share OnClickReturnBtn.
    /// </summary>
    public UIButton closeBtn;
    public UIButton closeBtn1;



    /// <summary>
    /// Tab currently drawn with the selected sprite; starts as the pack tab and moves whenever a
    /// different tab is clicked.
    /// </summary>
    UIButton lastClickBtn;

    /// <summary>
    /// Expected to carry a PackLeftWndComponent, which shows details for the selected pack or hero
    /// item.
    /// </summary>
    public GameObject leftWnd;
    /// <summary>
    /// Sorted, filtered snapshots backing the wrap for each tab; the row callbacks index into
    /// whichever list the current tab uses, so these must be rebuilt before the wrap is reset.
    /// </summary>
    BetterList<PlayerBagProxy.PackItem> packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
    BetterList<PlayerBagProxy.HeroPackItem> heroItemDatas = new BetterList<PlayerBagProxy.HeroPackItem>();
    BetterList<ArtifactProxy.EquipBase> ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
    List<TreasureProxy.TreasureData> TreasureDatas = new List<TreasureProxy.TreasureData>();
    PlayerBagProxy proxy;
    ArtifactProxy mArtifactProxy; 
    TreasureProxy mTreasureProxy;
    /// <summary>
    /// Black band countdown: 0 means idle, Update sets it to 1 once the fly-in row settles, adds
    /// frame time and hides the band when it passes 1.2.
    /// </summary>
    float setblack = 0;

    /// <summary>
    /// Detail roots for the artifact and treasure tabs; every user fetches them by path again when
    /// null.
    /// </summary>
    GameObject mArtifactObject = null;
    GameObject mTreasureObject = null;
    /// <summary>
    /// Index of the selected cell within the current list, parsed back from the cell label on
    /// click; artifact and treasure cells and RefreshList select by this index.
    /// </summary>
    int LKlastSelectedItemID = 0; 
    /// <summary>
    /// Static so it survives the window closing; Start and ShowItems() read it to restore the last
    /// tab and OnClickReturnBtn puts it back to NULL.
    /// </summary>
    public static PackageWndComponent.ButtonState buttonState = 0;
    /// <summary>
    /// tid of the selected entry (the treasure UID on the treasure tab); pack and hero cells
    /// compare against it to draw the checked frame and to find the previous selection after a
    /// rebuild.
    /// </summary>
    uint lastSelectedItemID = 0;
    /// <summary>
    /// Baselines for RefreshGolds, copied from the player info in Start.
    /// </summary>
    int mpower = 0;
    int mstamina = 0;

    /// <summary>
    /// Runs once when the window starts: caches proxies and baselines, requests the hero list,
    /// hooks tab handlers, applies level gates to the artifact and treasure tabs and highlights the
    /// tab restored from buttonState.
    /// </summary>
    void Start ()
    {
        // Power and stamina are captured now so RefreshGolds reports only gains made while the
        // window is open.
        PlayerProxy plproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo Grade = plproxy.playerBaseInfo;
        mArtifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        mTreasureProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        mpower = Grade.power;
        mstamina = Grade.stamina;
        // Cells per wrap row; the Build methods read it again before each rebuild, so this value
        // only covers callbacks that run before the first build.
        EachTypeNum = wrap.EachPageNum;

        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        heroProxy.SendReqHeroList();

        // Tabs use += so other click listeners on those objects stay attached, while the close
        // buttons use = and replace whatever handler was there.
        UIEventListener.Get(equipBtn.gameObject).onClick += OnClickChangeSprite;//each button add Event lisener
        UIEventListener.Get(packTtemBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(babyBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(horseBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(heroBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(ArtifactBtn.gameObject).onClick += OnClickArtifactBtn;
        UIEventListener.Get(TreasureBtn.gameObject).onClick += OnClickTreasureBtn;
        UIEventListener.Get(closeBtn.gameObject).onClick = OnClickReturnBtn;  
        UIEventListener.Get(closeBtn1.gameObject).onClick = OnClickReturnBtn;


        // At open only the detail root that matches the restored static tab is visible; both stay
        // hidden for every other tab.
        mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
        mArtifactObject.gameObject.SetActive(PackageWndComponent.buttonState== ButtonState.ARTIFACT_ITEMS);
        mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;
        mTreasureObject.gameObject.SetActive(PackageWndComponent.buttonState == ButtonState.TREASURE_ITEMS);
        // Starting assumption for the highlight block: the pack tab holds the selected look until
        // another tab is picked.
        lastClickBtn = packTtemBtn;

        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Level gate from role base entry 161, parsed as an int. Below it the artifact tab is
        // hidden and the tabs slide along one slot: treasure takes hero's place, hero takes
        // equip's, equip takes baby's and baby takes the hidden artifact tab's. Each line reads a
        // position before a later line overwrites it, so this order must be kept.
        if (proxy.playerBaseInfo.level < int.Parse(DBStore.instance.getRoleBase(161).Value))
        {
            ArtifactBtn.gameObject.SetActive(false);
            TreasureBtn.transform.localPosition=heroBtn.transform.localPosition;
            heroBtn.transform.localPosition = equipBtn.transform.localPosition;
            equipBtn.transform.localPosition = babyBtn.transform.localPosition;
            babyBtn.transform.localPosition=ArtifactBtn.transform.localPosition;
            
        }
        // Second gate on the first value of treasure base entry 7; below it only the treasure tab
        // is hidden and nothing is moved.
        if (proxy.playerBaseInfo.level < DBStore.instance.getTreasureBase(7).Value[0])
        { 
            TreasureBtn.gameObject.SetActive(false);
        }
        
        // Resets all labels to the unselected style, then finds the tab for buttonState by name,
        // e.g. ARTIFACT_ITEMS looks up Btns/6.
        setUISpriteColor();
        UIButton Clickbtn = PublicFunction.GetComponentByLocalPath<UIButton>(gameObject, "Btns/" + (int)buttonState);
        UILabel Clicklabel = Clickbtn.GetComponentInChildren<UILabel>();
        if (Clickbtn != null)
        {
            // If the restored tab is the pack tab, which lastClickBtn already points at, only its
            // label is restyled. Otherwise the selected sprite, 148 wide, moves onto the restored
            // tab, the pack tab drops to the unselected sprite at 144 wide, and lastClickBtn
            // follows.
            if (Clickbtn == lastClickBtn)
            {
                PublicFunction.GetComponentByLocalPath<UILabel>(packTtemBtn.gameObject, "Label").color=new Color( 0.988f, 0.863f, 0.431f);
                PublicFunction.GetComponentByLocalPath<UILabel>(packTtemBtn.gameObject, "Label").fontSize = 24;
            }
            else
            {
                Clickbtn.normalSprite = "SG2_UI_Bfriend_tap2";
                Clickbtn.tweenTarget.GetComponent<UISprite>().SetDimensions(148, 68);
                lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
                lastClickBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(144, 68);

                PublicFunction.GetComponentByLocalPath<UILabel>(Clickbtn.gameObject,"Label").color = new Color(0.988f, 0.863f, 0.431f);
                PublicFunction.GetComponentByLocalPath<UILabel>(Clickbtn.gameObject, "Label").fontSize =24;
                lastClickBtn = Clickbtn;
            }
        }
       
    }

    /// <summary>
    /// Count of entries, or of padded slots on the equipment tab, that the row callbacks may fill;
    /// any cell whose data index reaches it is hidden.
    /// </summary>
    public int num = 0;
    /// <summary>
    /// Scrolling row list: maxNum is the row count, updateItemCallback fills one row and
    /// clickCallback handles cell clicks.
    /// </summary>
    public PUIWrapContent wrap;
    /// <summary>
    /// EachTypeNum is cells per row and EachTypeSpacing the x gap between cloned cells; both are
    /// copied from the wrap before each build.
    /// </summary>
    protected int EachTypeNum = 0;
    protected int EachTypeSpacing = 0;

    /// <summary>
    /// Fly-in timer where 99 means idle and each tab rebuild sets 0; Update only acts while it is
    /// below 10.
    /// </summary>
    float tm=99;
    /// <summary>
    /// Hides the black band once the row fly-in ends. Example: after a tab switch tm grows from 0
    /// to 0.3 over a few frames; after that, once mMainFlyObj's local y equals 198 - wrap.to * 108
    /// (for wrap.to 3 that is -126), setblack becomes 1 and tm goes idle. setblack then gains frame
    /// time and the band is hidden when it passes 1.2, about 0.2 s later.
    /// </summary>
    void Update()
    {
        // This countdown runs whether or not the band is still active, and resets to 0 when it
        // fires.
        if (setblack >= 1)
        {
            setblack += Time.deltaTime;
            if (setblack > 1.2)
            {
                setblack = 0;
                BlackBand.gameObject.SetActive(false);
            }
        }
        if (BlackBand.gameObject.activeSelf)
        {
            // Once tm reaches 0.3 it stops growing, so from then on each frame only checks the
            // fly-in position until it matches.
            if (tm >= 0.3 && tm < 10)
            {
                if (mMainFlyObj != null)
                {
                    // Exact float equality: the band stays up until the row lands on exactly this
                    // y.
                    if (mMainFlyObj.transform.localPosition.y == 198 - wrap.to * 108)
                    {
                        setblack = 1;
                        tm = 99;
                    }
                }

            }
            else if (tm < 10)
            {
                tm += Time.deltaTime;
            }
        }
    }
    /// <summary>
    /// Shown by every tab rebuild and hidden by Update after the fly-in.
    /// </summary>
    public UISprite BlackBand;
    /// <summary>
    /// False until the row at wrap.to has been built; while false, every built row is given the
    /// fly-in effect.
    /// </summary>
    public bool AddPanelBoxPosEffectBol = false;
    /// <summary>
    /// Row at wrap.to, whose local position Update watches to end the black band.
    /// </summary>
    protected Transform mMainFlyObj = null;
  

    /// <summary>
    /// Puts all seven tab labels in the unselected style (dark colour, size 22); callers then
    /// restyle the clicked tab in the highlight colour at size 24.
    /// </summary>
    void setUISpriteColor()
    {
        Color colo = new Color(0.30980393f, 0.22352941f, 0.17254902f);
        PublicFunction.GetComponentByLocalPath<UILabel>(equipBtn.gameObject, "Label").color = colo;
        PublicFunction.GetComponentByLocalPath<UILabel>(packTtemBtn.gameObject ,"Label").color = colo;
        PublicFunction.GetComponentByLocalPath<UILabel>(babyBtn.gameObject ,"Label").color = colo;
        PublicFunction.GetComponentByLocalPath<UILabel>(horseBtn.gameObject ,"Label").color = colo;
        PublicFunction.GetComponentByLocalPath<UILabel>(heroBtn.gameObject ,"Label").color = colo;
        PublicFunction.GetComponentByLocalPath<UILabel>(ArtifactBtn.gameObject, "Label").color = colo;
        PublicFunction.GetComponentByLocalPath<UILabel>(TreasureBtn.gameObject, "Label").color = colo;

        PublicFunction.GetComponentByLocalPath<UILabel>(equipBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(packTtemBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(babyBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(horseBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(heroBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(ArtifactBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(TreasureBtn.gameObject, "Label").fontSize = 22;
    }

    //搞完宝物搞的 BG那一部分按鈕
    void DealClickUIButton(GameObject clickBtn)
    {
        // Sells the artifact at LKlastSelectedItemID. A strengthened one (level above 1) or one
        // with stars gets one confirmation text, one whose item colour is 2 or higher gets
        // another, and only the rest sell at once; both confirmations call ClickBtnSell on accept.
        if (clickBtn.name.Equals("BtnSell"))//出售
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            ArtifactProxy.EquipBase data = ArtifactDatas[LKlastSelectedItemID];
            if (data.Strengthen.Level > 1 || data.ServerEquipInfo.dwStar>0)   
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00061"), ClickBtnSell                          );
            }
            else if (DBStore.instance.ItemDic()[data.ItemID].ItemColor >= 2)
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00062"), ClickBtnSell);
            }
            else
            {
                ClickBtnSell();
            }
        }
        else if (clickBtn.name.Equals("BtnMerge"))//合成
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            // The merge button's mode comes from its label text: the Artifact00042 string opens
            // the fuse window with choose type 1, any other text opens the recycling window with
            // JumpBagSign set. Both paths first close the bag through OnClickReturnBtn, which also
            // resets the static tab.
            if (PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Label").text == Game.GetLanguageByKey("Artifact00042"))
             {
                 PlayerFuseWnd.NoJumpBag = false;
                 OnClickReturnBtn(null);
                 HRSceneFuseWndComponent.pBagChooseType = 1;
                 Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true, false, null,  EUILayer.MaxLayer);
             }
             else
             {
                 RecyclingProxy.JumpBagSign = true;
                 OnClickReturnBtn(null);
                 Game.GetUIManager().OpenWnd(PlayerRecyclingWnd.NAME, true, false, null,  EUILayer.MaxLayer);
             }
        }
        else if (clickBtn.name.Equals("BtnFusion"))//升级
        {
            // Upgrade closes the bag and opens the fuse window with choose type 5.
            Game.GetAudioManager().PlayUIAudio(700039);
            PlayerFuseWnd.NoJumpBag = false;
            OnClickReturnBtn(null);
            HRSceneFuseWndComponent.pBagChooseType = 5;
            Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true, false, null,  EUILayer.MaxLayer);
        }
    }

    /// <summary>
    /// Places an item icon under parent for the detail panels. An existing BtnIcon child is handed
    /// to GetIconByKey to reuse, otherwise null is passed; if several children share that name, the
    /// last one found is used. The result is moved to the parent's origin with zero rotation and
    /// unit scale and renamed BtnIcon so the next call finds it again. Its collider is disabled so
    /// the detail icon takes no clicks. ph is passed as the depth argument.
    /// </summary>
    GameObject SetPic(GameObject parent, int id, int ph, IconType icon)
    {
        bool hasIconFolder = false;
        GameObject iconObject=null;
        Transform trans = parent.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject go = trans.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                iconObject = Game.GetResourceManager().GetIconByKey(go, id, icon, ph, IconSize.Fine);
                hasIconFolder = true;
            }
        }
        if (!hasIconFolder)
        {
            iconObject= Game.GetResourceManager().GetIconByKey(iconObject, id, icon, ph, IconSize.Fine);
        }
        iconObject.transform.parent = parent.transform;
        iconObject.transform.localPosition = Vector3.zero;
        iconObject.transform.localEulerAngles = Vector3.zero;
        iconObject.transform.localScale = Vector3.one;
        iconObject.name = "BtnIcon";
        iconObject.GetComponent<BoxCollider>().enabled = false;
        return iconObject;
    }

    //神兵 出售
    void ClickBtnSell()
    {
        ArtifactProxy.EquipBase data = ArtifactDatas[LKlastSelectedItemID];
        List<ulong> qwEquipid = new List<ulong>();
        qwEquipid.Add(data.ServerEquipInfo.qwEquipId);
        PlayerBagProxy.SendReqEquipSell(qwEquipid);
    }


    //搞神兵 顶上的
    void SetArtifactTopNode(ArtifactProxy.EquipBase data)
    {
        BoxCollider[] bcs = mArtifactObject.gameObject.GetComponentsInChildren<BoxCollider>(true);
        for (int i = 0; i < bcs.Length; ++i)
        {
            UIEventListener listener = UIEventListener.Get(bcs[i].gameObject);
            listener.onClick = DealClickUIButton;      
        }

        GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(mArtifactObject.gameObject, "PanelBG/TopNode").gameObject;
        PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Count").text = string.Format(Game.GetLanguageByKey("EquipUI000053"), data.Strengthen.Level);

        
        // Selling depends on the item table listing recycle rewards. With rewards the sell sprite
        // is white and the first reward's count is shown. Without them the sprite is black and,
        // below, the collider is turned off and NoSell shown in place of Sell.
        if (DBStore.instance.ItemDic()[data.ItemID].RecycleItem.Count > 0)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(go.gameObject, "BtnSell").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Sell/Sell").text = string.Format("[b]{0}", DBStore.instance.ItemDic()[data.ItemID].RecycleItem[0].count.ToString());
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(go.gameObject, "BtnSell").color = new Color(0f, 0f, 0f);
        }


        // Shows the bag's artifact count against the limit from role base entry 171.
        PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Max").text = string.Format(Game.GetLanguageByKey("Artifact00055"),mArtifactProxy .BagArtufactDic.Count,DBStore.instance .getRoleBase (171).Value);
		
       PublicFunction.GetComponentByLocalPath<BoxCollider>(go.gameObject, "BtnSell").enabled =(DBStore.instance .ItemDic() [data.ItemID].RecycleItem.Count>0);
       PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Sell").gameObject.SetActive((DBStore.instance.ItemDic()[data.ItemID].RecycleItem.Count > 0));
       PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "NoSell").gameObject.SetActive((DBStore.instance.ItemDic()[data.ItemID].RecycleItem.Count <= 0));

    

        // Resets the merge label to the exact string DealClickUIButton tests for, so BtnMerge on
        // this panel takes the fuse window path.
        PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "BtnMerge/Label").text = Game.GetLanguageByKey("Artifact00042");

        // Name text is wrapped in a colour chosen from the item's ItemColor.
        PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Name").text = CommonDefine.NameColor(DBStore.instance.ItemDic()[data.ItemID].ItemColor, Game.GetLanguageByKey(DBStore.instance.ItemDic()[data.ItemID].ItemName));

        SetPic(PublicFunction.GetComponentByLocalPath<Transform>(go.gameObject, "Icon").gameObject, data.ItemID, 20, IconType .ItemIcon );
        ArtifactInheritItemWnd Info = PublicFunction.GetComponentByLocalPath<ArtifactInheritItemWnd>(go.gameObject, "Info");
        // The Info child is optional; when present it gets a fixed height before SetArtifact fills
        // it.
        if (Info != null)
        {
            Info.h = 145f;
            Info.SetArtifact(data, 0.87f, false, true, false, 10);
        }
        go.SetActive(true);
    }

    /// <summary>
    /// Overload for an empty list: hides the artifact top panel, fetching the artifact root first
    /// if it was never found.
    /// </summary>
    void SetArtifactTopNode()
    {
            if (mArtifactObject == null)
            {
                mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
            }
            GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(mArtifactObject.gameObject, "PanelBG/TopNode").gameObject;
            go.SetActive(false);

    }

    /// <summary>
    /// Rebuilds the artifact tab for ShowItems. It resets the selection to index 0, restarts the
    /// fly-in, collects every bag entry whose Artifact is set, sorts them and shows the artifact
    /// root only if the list is not empty. If the proxy or its dictionary is null it returns after
    /// showing the band, leaving the previous list and wrap as they were.
    /// </summary>
    void ShowArtifactItems()
    {
        mArtifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        buttonState = ButtonState.ARTIFACT_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        if (mArtifactProxy == null)
        {
            return;
        }
        if (mArtifactProxy.BagArtufactDic == null)
        {
            return;
        }

        // A fresh list on each call, so entries gone from the proxy drop out.
        ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
        foreach (ArtifactProxy.EquipBase item in mArtifactProxy.BagArtufactDic.Values)
        {
            if (item.Artifact != null)
                ArtifactDatas.Add(item);
        }

        ArtifactDatas.Sort(CompareList);


        
        if (ArtifactDatas.size > 0)
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
            mArtifactObject.gameObject.SetActive(true);
            mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;
            mTreasureObject.gameObject.SetActive(false);
        }
        else
        {

            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
            mArtifactObject.gameObject.SetActive(false);
            mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;
            mTreasureObject.gameObject.SetActive(false);
        }
        BuildArtifactByWrap();
    }

    /// <summary>
    /// Artifact tab click. State, band and index are reset and labels restyled before the same-tab
    /// check, so clicking the tab that is already selected stops after that, with no list rebuild.
    /// A different tab gets the selected sprite; the artifact root is shown whatever the list size,
    /// and the list is rebuilt as in ShowArtifactItems but with the proxy cached in Start.
    /// </summary>
    public void OnClickArtifactBtn(GameObject obj)
    {
        buttonState = ButtonState.ARTIFACT_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        Game.GetAudioManager().PlayUIAudio(1001);
        setUISpriteColor();
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label").color = new Color(0.988f, 0.863f, 0.431f);
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label").fontSize =24;

        // The button comes from the current touch rather than from obj.
        UIButton Clickbtn = UICamera.currentTouch.current.GetComponent<UIButton>();
        UILabel Clicklabel = Clickbtn.GetComponentInChildren<UILabel>();
        if (Clickbtn != null)
        {
            if (Clickbtn == lastClickBtn)
            {
                return;
            }
            else
            {
                Clickbtn.normalSprite = "SG2_UI_Bfriend_tap2";
                Clickbtn.tweenTarget.GetComponent<UISprite>().SetDimensions(148, 68);
                lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
                lastClickBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(144, 68);
                lastClickBtn = Clickbtn;
            }
        }

        lastSelectedItemID = 0;
        if (mArtifactObject == null)
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
        }
		
        mArtifactObject.gameObject.SetActive(true);
        
        if (mTreasureObject == null)
        {
            mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;

        }
		
        mTreasureObject.gameObject.SetActive(false);
        if (mArtifactProxy == null)
        {
            return;
        }
        if (mArtifactProxy.BagArtufactDic == null)
        {
            return;
        }
        ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
        foreach (ArtifactProxy.EquipBase item in mArtifactProxy.BagArtufactDic.Values)
        {
            if (item.Artifact != null)
                ArtifactDatas.Add(item);
        }
		
        ArtifactDatas.Sort(CompareList);
        BuildArtifactByWrap();
    }

    //神兵列表排序
    int CompareList(ArtifactProxy.EquipBase b, ArtifactProxy.EquipBase a)
    {
        if (a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar) == 0)
        {
            if (DBStore.instance.ItemDic()[a.ItemID].ItemColor.CompareTo(DBStore.instance.ItemDic()[b.ItemID].ItemColor) == 0)
            {
                return a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId);
            }
            else
            {
                return DBStore.instance.ItemDic()[a.ItemID].ItemColor.CompareTo(DBStore.instance.ItemDic()[b.ItemID].ItemColor);
            }
        }
        else
        {
            return a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar);
        }
    }

    //搞神兵左边的背包
    void BuildArtifactByWrap()
    {
        if (ArtifactDatas.size > 0)
        {
            // The first entry's equip id, cast to uint, becomes lastSelectedItemID; artifact cells
            // pick their checked frame by index, not by this value.
            lastSelectedItemID = (uint)ArtifactDatas[0].ServerEquipInfo.qwEquipId;
        }
        else
        {
            SetArtifactTopNode();
        }

        num = ArtifactDatas.size;

        // The None placeholder shows only for an empty list.
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "None").gameObject.SetActive(num <= 0);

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
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }

        wrap.first = 0;
        wrap.updateItemCallback = InitArtifactDataMain;
        wrap.clickCallback = OnClickArtifactItem;
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        wrap.Reset(true);
    }

    //搞神兵左边背包Item回调
    public void OnClickArtifactItem(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        UIIconManager icon = obj.GetComponent<UIIconManager>();
        if (icon != null)
        {

            int tempIndex = 0;
            int.TryParse(obj.transform.parent.GetComponent<UILabel>().text, out tempIndex);
            LKlastSelectedItemID = tempIndex;
            lastSelectedItemID = (uint)icon.tid;

            wrap.RefreshList();
        }
    }

    //神兵背包回调方法 (Update这个节点)
    void InitArtifactDataMain(GameObject item, int index)
    {
        // Until the wrap.to row has been seen, each built row gets the fly-in effect; the row with
        // index 4 also passes MoveFin and this object.
        if (!AddPanelBoxPosEffectBol)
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
        // Reaching wrap.to records the row for Update to watch and stops any further fly-in
        // effects.
        if (index == wrap.to)
        {
            mMainFlyObj = item.transform;
            AddPanelBoxPosEffectBol = true;
        }
        List<bool> EachPageBool = new List<bool>();
        GameObject mItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> Gos = new List<GameObject>();
        // One clone slot fewer than cells per row, because the template itself is the first cell.
        for (int i = 0; i < EachTypeNum - 1; ++i)
        {
            EachPageBool.Add(false);
        }
        Transform trans = mItem.transform.parent;
        for (int i = 0; i < trans.childCount; i++)
        {

            GameObject go = trans.GetChild(i).gameObject;
            // Existing clones are found by name, so a row gains its clones only on its first fill.
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (go.name == "Item" + j)
                {
                    EachPageBool[j] = true;
                    Gos.Add(go);//获取子GameObject
                }
            }
        }
        for (int i = 0; i < EachPageBool.Count; ++i)
        {
            if (!EachPageBool[i])//克隆出一个新的GameObject
            {
                GameObject go = GameObject.Instantiate(mItem);
                go.transform.parent = mItem.transform.parent;
                // Clone i sits (i + 1) spacings to the right of the template, on the same y and z.
                go.transform.localPosition = new Vector3(mItem.transform.localPosition.x + (i + 1) * EachTypeSpacing, mItem.transform.localPosition.y, mItem.transform.localPosition.z);
                go.transform.localScale = mItem.transform.localScale;
                go.name = "Item" + i;
                EachPageBool[i] = true;
                Gos.Add(go);
            }
        }

        // Turns the row index into the data index of the row's first cell.
        index = index * EachTypeNum;
        InitArtifactData(mItem, index);
        for (int i = 0; i < Gos.Count; ++i)
        {
            if ((index + i + 1) >= num)
            {
                Gos[i].SetActive(false);
            }
            else
            {
                Gos[i].SetActive(true);
                InitArtifactData(Gos[i], index + i + 1);
            }
        }
    }

    //神兵背包 每一项数据的初始化
    void InitArtifactData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        ArtifactProxy.EquipBase pkItem = ArtifactDatas[index];
        GameObject icon = ShowArtifactIconInfo(pkItem, item, 10, true);
        if (icon.GetComponent<UIDragScrollView>() == null)
        {
            icon.AddComponent<UIDragScrollView>();
        }
        UIEventListener.Get(icon).onClick = OnClickArtifactItem;
        // Clamps the selection to the last index, so it falls back to the final entry when the
        // list shrinks; e.g. a selection of 5 in a list cut to 5 entries becomes 4.
        if (LKlastSelectedItemID >= ArtifactDatas.size - 1)
        {
            LKlastSelectedItemID = ArtifactDatas.size - 1;
        }
        if (index == LKlastSelectedItemID)
        {
            // New-item marks here are keyed by ItemID; clearing the mark before the New check
            // below keeps the marker off the selected cell.
            if (proxy.mDicHasNewItemInBag.ContainsKey((uint)pkItem.ItemID))
            {
                proxy.mDicHasNewItemInBag.Remove((uint)pkItem.ItemID);
            }
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);

            SetArtifactTopNode(pkItem);

        }
        else
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
        }

        //有新的物品
        if (PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New") != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New").gameObject.SetActive(proxy.mDicHasNewItemInBag.ContainsKey((uint)pkItem.ItemID));
        }
    }

    //神兵AddIcon
    public static GameObject ShowArtifactIconInfo(ArtifactProxy.EquipBase item, GameObject parent, int depth, bool showCount = true)
    {
        bool hasIconFolder = false;
        GameObject iconObject = null;
        Transform trans = parent.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject go = trans.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                iconObject = Game.GetResourceManager().GetIconByKey(go, item.ItemID, IconType.ItemIcon, depth, IconSize.Fine);
                hasIconFolder = true;
            }
        }
        if (!hasIconFolder)
        {
            iconObject = Game.GetResourceManager().GetIconByKey(iconObject, item.ItemID, IconType.ItemIcon, depth, IconSize.Fine);
        }
        iconObject.transform.parent = parent.transform;
        iconObject.transform.localPosition = Vector3.zero;
        iconObject.transform.localScale = Vector3.one;
        iconObject.name = "BtnIcon";
        iconObject.GetComponent<UIIconManager>().SetStar((int)item.ServerEquipInfo.dwStar, true);
        iconObject.GetComponent<UIIconManager>().tid = (int)item.ServerEquipInfo.qwEquipId;
        return iconObject;
    }

    void ClickBtnTreasure()
    {
    }


    //搞宝物 顶上的
    void SetTreasureTopNode(TreasureProxy.TreasureData data)
    {
        BoxCollider[] bcs = mTreasureObject.gameObject.GetComponentsInChildren<BoxCollider>(true);
        for (int i = 0; i < bcs.Length; ++i)
        {
            UIEventListener listener = UIEventListener.Get(bcs[i].gameObject);
            listener.onClick = DealClickUIButton;
        }

        GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(mTreasureObject.gameObject, "PanelBG/TopNode").gameObject;
        PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Max").text = string.Format(Game.GetLanguageByKey("Treasure0026"), mTreasureProxy.GetAllTreasureList().Count, DBStore.instance.getTreasureBase(13).Value[0]);


        PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Name").text = CommonDefine.NameColor((int)data.GetTreasureColor,Game .GetLanguageByKey( DBStore.instance.ItemDic()[data.GetTreasureItemID].ItemName ));

        SetPic(PublicFunction.GetComponentByLocalPath<Transform>(go.gameObject, "Icon").gameObject, data.GetTreasureItemID, 20, IconType.ItemIcon).GetComponent<UIIconManager>().ShowIconFrameColor((int)data.GetTreasureColor);

        StringBuilder sb = new StringBuilder();
        // Each property except Fight becomes a bold "name +value" line, coloured by that
        // property's colour grade and ended with a newline; the skill description is appended
        // after the last one.
        foreach (CommonDefine.HeroProperty HP in data.GetAllTreasureProperty.Keys)
        {
            if (HP == CommonDefine.HeroProperty.Fight)
                continue;
                string propertyText = string.Format("[b]{0} +{1}", Game.GetLanguageByKey(CommonDefine.PropertyType((int)HP).name), data.GetAllTreasureProperty[HP].AllProperty);
                sb.Append(CommonDefine.TreasurePropertyColor((int)data.GetPropertyColor[HP ], propertyText));
                sb.Append("\n");
        }


        //宝物激活技能
        sb.Append(Game.GetLanguageByKey(DBStore.instance.SkillDic()[data.GetTreasureLevelDB.SkillId].DescID));

        PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Info/Scroll View/text").text = sb.ToString();
        go.SetActive(true);
    }

    /// <summary>
    /// Overload for an empty list: hides the treasure top panel, fetching the root if needed.
    /// </summary>
    void SetTreasureTopNode()
    {
        if (mTreasureObject == null)
        {
            mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;
        }
        GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(mTreasureObject.gameObject, "PanelBG/TopNode").gameObject;
        go.SetActive(false);
    }

    /// <summary>
    /// Treasure counterpart of ShowArtifactItems. Here the wrap is built before the roots are
    /// toggled, and a null proxy returns after the band is shown and the index reset.
    /// </summary>
    void ShowTreasureItems()
    {
        mTreasureProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        buttonState = ButtonState.TREASURE_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        if (mTreasureProxy == null)
        {
            return;
        }

        TreasureDatas = mTreasureProxy.GetAllTreasureList();

        // Uses the treasure overload of CompareList.
        TreasureDatas.Sort(CompareList);
        BuildTreasureByWrap();
        if (TreasureDatas.Count > 0)
        {
            mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;
            mTreasureObject.gameObject.SetActive(true);
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
            mArtifactObject.gameObject.SetActive(false);
        }
        else
        {

            mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;
            mTreasureObject.gameObject.SetActive(false);
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
            mArtifactObject.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Treasure tab click, following the same flow as OnClickArtifactBtn: same-tab clicks stop
    /// after the restyle, and otherwise the treasure root is shown whatever the list size before
    /// the list is rebuilt.
    /// </summary>
    public void OnClickTreasureBtn(GameObject obj)
    {
        buttonState = ButtonState.TREASURE_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        Game.GetAudioManager().PlayUIAudio(1001);
        setUISpriteColor();
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label").color = new Color(0.988f, 0.863f, 0.431f);
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label").fontSize = 24;
        UIButton Clickbtn = UICamera.currentTouch.current.GetComponent<UIButton>();
        UILabel Clicklabel = Clickbtn.GetComponentInChildren<UILabel>();
        if (Clickbtn != null)
        {
            if (Clickbtn == lastClickBtn)
            {
                return;
            }
            else
            {
                Clickbtn.normalSprite = "SG2_UI_Bfriend_tap2";
                Clickbtn.tweenTarget.GetComponent<UISprite>().SetDimensions(148, 68);
                lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
                lastClickBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(144, 68);
                lastClickBtn = Clickbtn;
            }
        }

      

        lastSelectedItemID = 0;
        if (mTreasureObject == null)
        {
            mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;
        }
        mTreasureObject.gameObject.SetActive(true);
        if (mTreasureObject == null)
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
        }
        mArtifactObject.gameObject.SetActive(false);
        if (mTreasureProxy == null)
        {
            return;
        }
        TreasureDatas = mTreasureProxy.GetAllTreasureList();

        TreasureDatas.Sort(CompareList);
        BuildTreasureByWrap();
    }

    //宝物列表排序
    int CompareList(TreasureProxy.TreasureData b, TreasureProxy.TreasureData a)
    {
        if (a.GetTreasureColor.CompareTo(b.GetTreasureColor) == 0)
        {
            if (a.GetTreasureLevelDB.Level.CompareTo(b.GetTreasureLevelDB.Level) == 0)
            {
                return (a.GetTreasureItemID.CompareTo(b.GetTreasureItemID));
            }
            else
            {
                return (a.GetTreasureLevelDB.Level.CompareTo(b.GetTreasureLevelDB.Level));
            }
        }
        else
        {
            return (a.GetTreasureColor.CompareTo(b.GetTreasureColor));
        }
    }

    //搞宝物左边的背包
    void BuildTreasureByWrap()
    {
        if (TreasureDatas.Count > 0)
        {
            lastSelectedItemID = TreasureDatas[0].GetTreasureUID;
        }
        else
        {
            SetTreasureTopNode();
        }
        num = TreasureDatas.Count;
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "None").gameObject.SetActive(num <= 0);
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
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }

        wrap.first = 0;
        wrap.updateItemCallback = InitTreasureDataMain;
        wrap.clickCallback = OnClickTreasureItem;
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        wrap.Reset(true);
    }
    //搞宝物左边背包Item回调
    public void OnClickTreasureItem(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        UIIconManager icon = obj.GetComponent<UIIconManager>();
        if (icon != null)
        {

            int tempIndex = 0;
            int.TryParse(obj.transform.parent.GetComponent<UILabel>().text, out tempIndex);
            LKlastSelectedItemID = tempIndex;
            lastSelectedItemID = (uint)icon.tid;

            wrap.RefreshList();
        }
    }
    //宝物背包回调方法 
    void InitTreasureDataMain(GameObject item, int index)
    {
        if (!AddPanelBoxPosEffectBol)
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
        if (index == wrap.to)
        {
            mMainFlyObj = item.transform;
            AddPanelBoxPosEffectBol = true;
        }
        List<bool> EachPageBool = new List<bool>();
        GameObject mItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> Gos = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; ++i)
        {
            EachPageBool.Add(false);
        }
        Transform trans = mItem.transform.parent;
        for (int i = 0; i < trans.childCount; i++)
        {

            GameObject go = trans.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (go.name == "Item" + j)
                {
                    EachPageBool[j] = true;
                    Gos.Add(go);//获取子GameObject
                }
            }
        }
        for (int i = 0; i < EachPageBool.Count; ++i)
        {
            if (!EachPageBool[i])//克隆出一个新的GameObject
            {
                GameObject go = GameObject.Instantiate(mItem);
                go.transform.parent = mItem.transform.parent;
                go.transform.localPosition = new Vector3(mItem.transform.localPosition.x + (i + 1) * EachTypeSpacing, mItem.transform.localPosition.y, mItem.transform.localPosition.z);
                go.transform.localScale = mItem.transform.localScale;
                go.name = "Item" + i;
                EachPageBool[i] = true;
                Gos.Add(go);
            }
        }

        index = index * EachTypeNum;
        InitTreasureData(mItem, index);
        for (int i = 0; i < Gos.Count; ++i)
        {
            if ((index + i + 1) >= num)
            {
                Gos[i].SetActive(false);
            }
            else
            {
                Gos[i].SetActive(true);
                InitTreasureData(Gos[i], index + i + 1);
            }
        }
    }

    //宝物背包 每一项数据的初始化
    void InitTreasureData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        TreasureProxy.TreasureData pkItem = TreasureDatas[index];
        GameObject icon = ShowTreasureIconInfo(pkItem, item, 10, true);
        icon.GetComponent<UIIconManager>().ShowIconFrameColor((int)pkItem.GetTreasureColor);
        if (icon.GetComponent<UIDragScrollView>() == null)
        {
            icon.AddComponent<UIDragScrollView>();
        }
        UIEventListener.Get(icon).onClick = OnClickTreasureItem;
        // Same clamp as the artifact cells: a selection past the end falls back to the last
        // treasure.
        if (LKlastSelectedItemID >= TreasureDatas.Count - 1)
        {
            LKlastSelectedItemID = TreasureDatas.Count - 1;
        }
        if (index == LKlastSelectedItemID)
        {
            if (proxy.mDicHasNewItemInBag.ContainsKey(lastSelectedItemID))
            {
                proxy.mDicHasNewItemInBag.Remove(lastSelectedItemID);
            }
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);

            SetTreasureTopNode(pkItem);

        }
        else
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
        }

        //有新的物品
        if (PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New") != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New").gameObject.SetActive(false);
        }
    }

    //宝物AddIcon
    public static GameObject ShowTreasureIconInfo(TreasureProxy.TreasureData item, GameObject parent, int depth, bool showCount = true)
    {
        bool hasIconFolder = false;
        GameObject iconObject = null;
        Transform trans = parent.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject go = trans.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                iconObject = Game.GetResourceManager().GetIconByKey(go, item.GetTreasureItemID, IconType.ItemIcon, depth, IconSize.Fine);
                hasIconFolder = true;
            }
        }
        if (!hasIconFolder)
        {
            iconObject = Game.GetResourceManager().GetIconByKey(iconObject, item.GetTreasureItemID, IconType.ItemIcon, depth, IconSize.Fine);
        }
        iconObject.transform.parent = parent.transform;
        iconObject.transform.localPosition = Vector3.zero;
        iconObject.transform.localScale = Vector3.one;
        iconObject.name = "BtnIcon";
        iconObject.GetComponent<UIIconManager>().tid = (int)item.GetTreasureUID;
        return iconObject;
    }


    /// <summary>
    /// Click handler for the pack, equipment, gem, horse and hero tabs. It hides both detail roots
    /// and restyles the labels, and it stops after that if the same tab was clicked again.
    /// Otherwise it swaps the selected sprite, clears the selected tid so the new tab starts at its
    /// first entry, and shows the tab named by the button object.
    /// </summary>
    public void OnClickChangeSprite(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (mArtifactObject == null)
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "ArtifactObject").gameObject;
        }

        mArtifactObject.gameObject.SetActive(false);

        if (mTreasureObject == null)
        {
            mTreasureObject = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "TreasureObject").gameObject;
        }
        mTreasureObject.gameObject.SetActive(false);


        setUISpriteColor();
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label").color = new Color(0.988f, 0.863f, 0.431f);
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label").fontSize =24;
        UIButton Clickbtn = UICamera.currentTouch.current.GetComponent<UIButton>();
        UILabel Clicklabel = Clickbtn.GetComponentInChildren<UILabel>();
        if (Clickbtn != null)
        {
            if (Clickbtn == lastClickBtn)
            {
                return;
            }
            else
            {
                Clickbtn.normalSprite = "SG2_UI_Bfriend_tap2";
                Clickbtn.tweenTarget.GetComponent<UISprite>().SetDimensions(148, 68);
                lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
                lastClickBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(144, 68);
                lastClickBtn = Clickbtn;
			}
		}



        lastSelectedItemID = 0;
        // The button object's name is its ButtonState number. int.TryParse writes 0 on failure,
        // replacing the 1 set here, so a non-numeric name maps to NULL, which ShowItems takes
        // without a rebuild.
        int buttonId = 1;
        int.TryParse(obj.name, out buttonId);
        ShowItems((ButtonState)buttonId);


    }

    /// <summary>
    /// Closes the bag window after clearing every new-item mark in the proxy. The static tab goes
    /// back to NULL, so the next open starts at the pack tab. The detail-panel buttons call it with
    /// a null obj before opening other windows.
    /// </summary>
    public void OnClickReturnBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        proxy.mDicHasNewItemInBag.Clear();
        Game.GetUIManager().CloseWnd(PlayerBagWnd.NAME);
        buttonState = ButtonState.NULL;
    }
    /// <summary>
    /// Runs after an equip sale is acknowledged. It posts a notice, rebuilds and sorts the artifact
    /// list from the proxy and recomputes rows with the same rounding as BuildArtifactByWrap.
    /// wrap.first comes from GetNowSize with Reset(false), in place of a reset to row 0.
    /// LKlastSelectedItemID is kept, so the clamp in InitArtifactData picks the new selection, and
    /// an empty list hides the top panel.
    /// </summary>
    public void RetrunAckEquipSell()
    {
        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Artifact00121"));
        ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
        foreach (ArtifactProxy.EquipBase item in mArtifactProxy.BagArtufactDic.Values)
        {
            if (item.Artifact != null)
                ArtifactDatas.Add(item);
        }
        ArtifactDatas.Sort(CompareList);

        wrap.updateItemCallback = InitArtifactDataMain;
        wrap.clickCallback = OnClickArtifactItem;
        wrap.first = wrap.GetNowSize();

        num = ArtifactDatas.size;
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
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.Reset(false);
        if (ArtifactDatas.size <= 0)
        {
            SetArtifactTopNode();
        }
    }

	
    /// <summary>
    /// Must run before any tab is shown, since every pack, hero and new-item path reads proxy.
    /// </summary>
    public void InitProxy(PlayerBagProxy proxy)
    {
        this.proxy = proxy;
    }

    /// <summary>
    /// Reopens the remembered tab with a forced rebuild, or the pack tab when none is remembered;
    /// that path rebuilds too, since PACK_ITEMS differs from NULL.
    /// </summary>
    public void ShowItems()
    {
        if (buttonState == ButtonState.NULL)
        {
            ShowItems(ButtonState.PACK_ITEMS);
        }
        else
        {
            ShowItems(buttonState, true);
        }
    }

    /// <summary>
    /// Decides whether a tab needs a rebuild. A real state rebuilds when it differs from the
    /// current tab or froceReflash is set. NULL only acts with froceReflash, meaning the current
    /// tab or PACK_ITEMS if none is set. When nothing is rebuilt, a packItemChange goes to
    /// UpdateItemCount for an in-place refresh; e.g. ShowItems(GEM_ITEMS) while on gems, with a
    /// change, refreshes counts only.
    /// </summary>
    public void ShowItems(ButtonState state, bool froceReflash = false, PlayerBagProxy.PackItemChange packItemChange = null)
    {
        bool needReflash = froceReflash;

        if (state == ButtonState.NULL)
        {
            if (froceReflash == true)
            {
                if (buttonState == ButtonState.NULL)
                {
                    state = ButtonState.PACK_ITEMS;
                    buttonState = ButtonState.PACK_ITEMS;
                }
                else
                {
                    if (state == ButtonState.NULL)
                    {
                        state = buttonState;
                    }
                }
            }
        }
        else
        {
            if (state != buttonState)
            {
                needReflash = true;
            }

        }
        
        if (needReflash)
        {
            // Each Show method sets buttonState itself, so the current tab changes only through
            // one of these calls.
            switch (state)
            {
                case ButtonState.PACK_ITEMS:
                    ShowPackItem();
                    break;
                case ButtonState.EQUIP_ITEMS:
                    ShowEquipItems();
                    break;
                case ButtonState.GEM_ITEMS:
                    ShowGemItems();
                    break;
                case ButtonState.HORSE_ITEMS:
                    ShowHorseItems();
                    break;
                case ButtonState.HERO_ITEMS:
                    ShowHeroItems();
                    break;
                case ButtonState.ARTIFACT_ITEMS:
                    ShowArtifactItems();
                    break;
                case ButtonState.TREASURE_ITEMS:
                    ShowTreasureItems();
                    break;
            }
        }
        else
        {
            if (packItemChange != null)
                UpdateItemCount(packItemChange.changeList);
        }
    }

	// for proxy 
    public void RefreshList(bool bol)
    {
        if (buttonState == ButtonState.ARTIFACT_ITEMS)
        {
            return;
        }
        if (buttonState == ButtonState.TREASURE_ITEMS)
        {
            return;
        }
        if (bol)
        {
            ShowItems();
            return;
        }

        bool hasDiffrence = false;
        int lastItemCount = 0;
        bool showNotNull = false;


        if (buttonState == ButtonState.HERO_ITEMS)
            lastItemCount = heroItemDatas.size;
        else
            lastItemCount = packItemDatas.size;
        // Rebuilds whichever list the current tab uses; num then takes its size.
        AddpackItemDatas();
        if (buttonState == ButtonState.HERO_ITEMS)
            num = heroItemDatas.size;
        else
            num = packItemDatas.size;
        if (lastItemCount > num)
        {
            hasDiffrence = true;
        }
        int mNum = 0;

        //excuteEachPage
        if (num % EachTypeNum == 0)
        {
            mNum = num / EachTypeNum;
        }
        else
        {
            mNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        if (num <= EachTypeNum && num > 0)
        {
            mNum = 1;
        }


        // The wrap's maxNum moves toward mNum one row per step, at most 10 steps, shifting the end
        // marker by one item height each time. Growing from 3 to 5 rows takes two steps down and
        // sets showNotNull, which resets the wrap from its current top row. Shrinking moves the
        // marker up and only refreshes. A gap of more than 10 rows is only partly closed.
        for (int i = 0; i < 10; ++i)
        {
            if ((wrap.maxNum - mNum) < 0)
            {
                wrap.spriteEnd.transform.localPosition -= new Vector3(0f, wrap.itemSize.y, 0f);
                wrap.maxNum++;
                showNotNull = true;
            }
            else if ((wrap.maxNum - mNum) > 0)
            {
                wrap.spriteEnd.transform.localPosition += new Vector3(0f, wrap.itemSize.y, 0f);
                wrap.maxNum--;
            }
            else if ((wrap.maxNum - mNum) == 0)
            {
                break;
            }
        }
        //刷新左侧
        if (buttonState == ButtonState.HERO_ITEMS)
        {
            // The selection follows LKlastSelectedItemID, clamped to the last entry, and its tid
            // is looked up in the proxy for the left panel. An empty list rebuilds the wrap and
            // shows the empty info.
            if (heroItemDatas.size > 0)
            {
                if (LKlastSelectedItemID >= heroItemDatas.size - 1)
                {
                    lastSelectedItemID = heroItemDatas[heroItemDatas.size - 1].serverInfo.tid;
                }
                else
                {
                    lastSelectedItemID = heroItemDatas[LKlastSelectedItemID].serverInfo.tid;
                }
                PlayerBagProxy.HeroPackItem item = proxy.heroFragmentItems[lastSelectedItemID];
                leftWnd.GetComponent<PackLeftWndComponent>().ShowHeroItemInfo(item);
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "None").gameObject.SetActive(false);
            }
            else
            {
                AddpackItemDatas(buttonState);
                BuildHeroByWrap();
                leftWnd.GetComponent<PackLeftWndComponent>().ShowNoItemInfo(buttonState);
            }
        }
        else
        {
            if (packItemDatas.size > 0)
            {
                if (LKlastSelectedItemID >= packItemDatas.size - 1)
                {
                    lastSelectedItemID = packItemDatas[packItemDatas.size - 1].serverInfo.tid;
                }
                else
                {
                    lastSelectedItemID = packItemDatas[LKlastSelectedItemID].serverInfo.tid;
                }
                PlayerBagProxy.PackItem item = proxy.packItems[lastSelectedItemID];
                leftWnd.GetComponent<PackLeftWndComponent>().ShowPackItemInfo(item);
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "None").gameObject.SetActive(false);
            }
            else
            {
                AddpackItemDatas(buttonState);
                BuildItemByWrap();
                leftWnd.GetComponent<PackLeftWndComponent>().ShowNoItemInfo(buttonState);

            }
        }

        // Only growth resets the wrap from wrap.from and re-applies the 4-row scroll rule; every
        // other case just refreshes the visible rows.
        if (showNotNull)
        {
            wrap.first = wrap.from;
            wrap.Reset(false);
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
            wrap.RefreshList();
        }
    }

    /// <summary>
    /// changeList isn't read; any change leads to a non-forced RefreshList.
    /// </summary>
    public void UpdateItemCount(List<uint> changeList)
    {
        RefreshList(false);
    }

    /// <summary>
    /// Ranks a after b (returns 1) when a's ItemSequence is smaller; every other pair returns 0,
    /// which counts as equal.
    /// </summary>
    public int PackItemDataCompareFunc(PlayerBagProxy.PackItem a, PlayerBagProxy.PackItem b)
    {
        if (a.clientInfo.ItemSequence < b.clientInfo.ItemSequence)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Same rule on itemInfo.ItemSequence for hero fragments.
    /// </summary>
    public int HeroItemDataCompareFunc(PlayerBagProxy.HeroPackItem a, PlayerBagProxy.HeroPackItem b)
    {
        if (a.itemInfo.ItemSequence < b.itemInfo.ItemSequence)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Rebuilds the list for the current tab.
    /// </summary>
    void AddpackItemDatas()
    {
        AddpackItemDatas(buttonState);
    }
   
    /// <summary>
    /// The pack tabs share packItemDatas, filtered by the item table's ItemSave: 1 pack, 2
    /// equipment, 3 gems, 4 horses; entries without clientInfo are skipped. Hero fragments fill
    /// heroItemDatas. Any other state leaves both lists as they were.
    /// </summary>
    void AddpackItemDatas(ButtonState state)
    {
        switch (state)
        {
            case ButtonState.PACK_ITEMS:
                packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
                foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> item in proxy.packItems)
                {
                    if (item.Value.clientInfo != null && item.Value.clientInfo.ItemSave == 1)
                    {
                        packItemDatas.Add(item.Value);
                    }
                }
                packItemDatas.Sort(PackItemDataCompareFunc);

                break;
            case ButtonState.EQUIP_ITEMS:
                packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
                foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> item in proxy.packItems)
                {
                    if (item.Value.clientInfo != null && item.Value.clientInfo.ItemSave == 2)
                    {
                        packItemDatas.Add(item.Value);
                    }
                }
                packItemDatas.Sort(PackItemDataCompareFunc);
                break;
            case ButtonState.GEM_ITEMS:
                packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
                foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> item in proxy.packItems)
                {
                    if (item.Value.clientInfo != null && item.Value.clientInfo.ItemSave == 3)
                    {
                        packItemDatas.Add(item.Value);
                    }
                }
                packItemDatas.Sort(PackItemDataCompareFunc);
                break;
            case ButtonState.HORSE_ITEMS:
                packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
                foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> item in proxy.packItems)
                {
                    if (item.Value.clientInfo != null && item.Value.clientInfo.ItemSave == 4)
                    {
                        packItemDatas.Add(item.Value);
                    }
                }
                packItemDatas.Sort(PackItemDataCompareFunc);
                break;
            case ButtonState.HERO_ITEMS:
                heroItemDatas = new BetterList<PlayerBagProxy.HeroPackItem>();
                foreach (KeyValuePair<uint, PlayerBagProxy.HeroPackItem> item in proxy.heroFragmentItems)
                {
                    if (item.Value.clientInfo != null)
                    {
                        heroItemDatas.Add(item.Value);
                    }
                }
                heroItemDatas.Sort(HeroItemDataCompareFunc);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rebuilds the pack tab. It resets the fly-in and index selection, refills the list and looks
    /// for the previous tid. It builds the wrap, then shows that entry on the left and makes its
    /// tid the selection. With an empty proxy it still builds an empty wrap and shows the empty
    /// info.
    /// </summary>
    void ShowPackItem()
    {
        buttonState = ButtonState.PACK_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        PackLeftWndComponent leftComponent = leftWnd.GetComponent<PackLeftWndComponent>();
        if (proxy.packItems.Count > 0 && proxy.packItems.Values != null)
        {
            AddpackItemDatas(ButtonState.PACK_ITEMS);
            int tempIndex = 0;
            int tempNum = 0;
            // The previous tid's position is counted over entries with a count above 0 only; if
            // the tid isn't found, position 0 is used.
            foreach (PlayerBagProxy.PackItem item in packItemDatas)
            {
                if (item.serverInfo.count > 0)
                {
                    if (item.serverInfo.tid == lastSelectedItemID)
                    {
                        tempIndex = tempNum;
                    }
                    tempNum++;
                }
            }
            BuildItemByWrap();
            if (packItemDatas.size > 0)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "None").gameObject.SetActive(false);
                leftComponent.ShowPackItemInfo(packItemDatas[tempIndex]);
                lastSelectedItemID = packItemDatas[tempIndex].serverInfo.tid;
            }
            else
            {
                leftComponent.ShowNoItemInfo(ButtonState.PACK_ITEMS);
            }
        }
        else
        {
            AddpackItemDatas(ButtonState.PACK_ITEMS);
            BuildItemByWrap();
            leftComponent.ShowNoItemInfo(ButtonState.PACK_ITEMS);
        }
    }

    /// <summary>
    /// Pack cell click: the icon's tid is looked up in the proxy for the left panel, the cell's
    /// index is parsed from its label, and the rows are redrawn so the checked frame follows
    /// lastSelectedItemID.
    /// </summary>
    public void OnClickPackItem(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        UIIconManager icon = obj.GetComponent<UIIconManager>();
        if (icon != null)
        {
            PlayerBagProxy.PackItem item = proxy.packItems[(uint)icon.tid];
            leftWnd.GetComponent<PackLeftWndComponent>().ShowPackItemInfo(item);

            int tempIndex = 0;
            int.TryParse(obj.transform.parent.GetComponent<UILabel>().text, out tempIndex);
            LKlastSelectedItemID = tempIndex;

            lastSelectedItemID = (uint)icon.tid;
            wrap.RefreshList();
        }
    }



    /// <summary>
    /// Same flow as ShowPackItem for ItemSave 3.
    /// </summary>
    void ShowGemItems()
    {
        buttonState = ButtonState.GEM_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        PackLeftWndComponent leftComponent = leftWnd.GetComponent<PackLeftWndComponent>();
        if (proxy.packItems.Count > 0 && proxy.packItems.Values != null)
        {
            AddpackItemDatas(ButtonState.GEM_ITEMS);
            int tempIndex = 0;
            int tempNum = 0;
            foreach (PlayerBagProxy.PackItem item in packItemDatas)
            {
                if (item.serverInfo.count > 0)
                {
                    if (item.serverInfo.tid == lastSelectedItemID)
                    {
                        tempIndex = tempNum;
                    }
                    tempNum++;
                }
            }
            BuildItemByWrap();
            if (packItemDatas.size > 0)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "None").gameObject.SetActive(false);
                leftComponent.ShowPackItemInfo(packItemDatas[tempIndex]);
                lastSelectedItemID = packItemDatas[tempIndex].serverInfo.tid;
            }
            else
            {
                leftComponent.ShowNoItemInfo(ButtonState.GEM_ITEMS);
            }
        }
        else
        {
            AddpackItemDatas(ButtonState.GEM_ITEMS);
            BuildItemByWrap();
            leftComponent.ShowNoItemInfo(ButtonState.GEM_ITEMS);
        }
    }

    /// <summary>
    /// Same flow as ShowPackItem for ItemSave 4.
    /// </summary>
    void ShowHorseItems()
    {
        buttonState = ButtonState.HORSE_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        PackLeftWndComponent leftComponent = leftWnd.GetComponent<PackLeftWndComponent>();
        if (proxy.packItems.Count > 0 && proxy.packItems.Values != null)
        {
            AddpackItemDatas(ButtonState.HORSE_ITEMS);
            int tempIndex = 0;
            int tempNum = 0;
            foreach (PlayerBagProxy.PackItem item in packItemDatas)
            {
                if (item.serverInfo.count > 0)
                {
                    if (item.serverInfo.tid == lastSelectedItemID)
                    {
                        tempIndex = tempNum;
                    }
                    tempNum++;
                }
            }
            BuildItemByWrap();

            if (packItemDatas.size > 0)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject ,"None").gameObject.SetActive(false);
                leftComponent.ShowPackItemInfo(packItemDatas[tempIndex]);
                lastSelectedItemID = packItemDatas[tempIndex].serverInfo.tid;
            }
            else
            {
                leftComponent.ShowNoItemInfo(ButtonState.HORSE_ITEMS);
            }
        }
        else
        {
            AddpackItemDatas(ButtonState.HORSE_ITEMS);
            BuildItemByWrap();
            leftComponent.ShowNoItemInfo(ButtonState.HORSE_ITEMS);
        }

    }

    /// <summary>
    /// Icon helper for pack cells: ItemType 5 uses the gem icon set and every other type the item
    /// icon set. Both branches reuse a BtnIcon child, set the count, show or hide the quantity per
    /// showCount and store the tid.
    /// </summary>
    public static GameObject ShowItemIconInfo(PlayerBagProxy.PackItem item, GameObject parent, int depth, bool showCount = true)
    {
        if (item.clientInfo.ItemType == 5)
        {

            bool hasIconFolder = false;
            GameObject iconObject = null;
            Transform trans = parent.transform;
            for (int i = 0; i < trans.childCount; i++)
            {
                GameObject go = trans.GetChild(i).gameObject;
                if (go.name == "BtnIcon")
                {
                    iconObject = Game.GetResourceManager().GetIconByKey(go, (int)item.serverInfo.tid, IconType.GemIcon, depth, IconSize.Fine);
                    hasIconFolder = true;
                }
            }
            if (!hasIconFolder)
            {
                iconObject = Game.GetResourceManager().GetIconByKey(iconObject, (int)item.serverInfo.tid, IconType.GemIcon, depth, IconSize.Fine);
            }
            iconObject.transform.parent = parent.transform;
            iconObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            iconObject.transform.localScale = Vector3.one;
            iconObject.name = "BtnIcon";
            iconObject.GetComponent<UIIconManager>().SetIconCount((int)item.serverInfo.count);
            if (showCount)
            {
                iconObject.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
            }
            else
            {
                iconObject.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
            }
            iconObject.GetComponent<UIIconManager>().tid = (int)item.serverInfo.tid;
            return iconObject;

        }
        else
        {
            bool hasIconFolder = false;
            GameObject iconObject = null;
            Transform trans = parent.transform;
            for (int i = 0; i < trans.childCount; i++)
            {
                GameObject go = trans.GetChild(i).gameObject;
                if (go.name == "BtnIcon")
                {
                    iconObject = Game.GetResourceManager().GetIconByKey(go, (int)item.serverInfo.tid, IconType.ItemIcon, depth, IconSize.Fine);
                    hasIconFolder = true;
                }
            }
            if (!hasIconFolder)
            {
                iconObject = Game.GetResourceManager().GetIconByKey(iconObject, (int)item.serverInfo.tid, IconType.ItemIcon, depth, IconSize.Fine);
            }
            iconObject.transform.parent = parent.transform;
            iconObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            iconObject.transform.localScale = Vector3.one;
            iconObject.name = "BtnIcon";
            iconObject.GetComponent<UIIconManager>().SetIconCount((int)item.serverInfo.count);
            if (showCount)
            {
                iconObject.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
            }
            else
            {
                iconObject.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
            }
            iconObject.GetComponent<UIIconManager>().tid = (int)item.serverInfo.tid;
            return iconObject;
        }
    }
    /// <summary>
    /// Same flow as ShowPackItem for ItemSave 2; BuildItemByWrap and InitItemData add the equipment
    /// padding.
    /// </summary>
    void ShowEquipItems()
    {
        buttonState = ButtonState.EQUIP_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        PackLeftWndComponent leftComponent = leftWnd.GetComponent<PackLeftWndComponent>();
        if (proxy.packItems.Count > 0 && proxy.packItems.Values != null)
        {
            AddpackItemDatas(ButtonState.EQUIP_ITEMS);
            int tempIndex = 0;
            int tempNum = 0;
            foreach (PlayerBagProxy.PackItem item in packItemDatas)
            {
                if (item.serverInfo.count > 0)
                {
                    if (item.serverInfo.tid == lastSelectedItemID)
                    {
                        tempIndex = tempNum;
                    }
                    tempNum++;
                }
            }
            BuildItemByWrap();

            if (packItemDatas.size > 0)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "None").gameObject.SetActive(false);
                leftComponent.ShowPackItemInfo(packItemDatas[tempIndex]);
                lastSelectedItemID = packItemDatas[tempIndex].serverInfo.tid;
            }
            else
            {
                leftComponent.ShowNoItemInfo(ButtonState.EQUIP_ITEMS);
            }
        }
        else
        {
            AddpackItemDatas(ButtonState.EQUIP_ITEMS);
            BuildItemByWrap();
            leftComponent.ShowNoItemInfo(ButtonState.EQUIP_ITEMS);
        }

    }

    /// <summary>
    /// Hero fragment counterpart of OnClickPackItem, looking the tid up in heroFragmentItems.
    /// </summary>
    public void OnClickHeroFragmentItem(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        UIIconManager icon = obj.GetComponent<UIIconManager>();
        if (icon != null)
        {
            PlayerBagProxy.HeroPackItem item = proxy.heroFragmentItems[(uint)icon.tid];
            leftWnd.GetComponent<PackLeftWndComponent>().ShowHeroItemInfo(item);

            int tempIndex = 0;
            int.TryParse(obj.transform.parent.GetComponent<UILabel>().text, out tempIndex);
            LKlastSelectedItemID = tempIndex;

            lastSelectedItemID = (uint)icon.tid;
            wrap.RefreshList();
        }
    }

    /// <summary>
    /// Same steps as the item branch of ShowItemIconInfo, but with hero fragment icons.
    /// </summary>
    public static GameObject ShowHeroIconInfo(PlayerBagProxy.HeroPackItem item, GameObject parent, int depth, bool showCount = true)
    {
        bool hasIconFolder = false;
        GameObject iconObject = null;
        Transform trans = parent.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject go = trans.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                iconObject = Game.GetResourceManager().GetIconByKey(go, (int)item.serverInfo.tid, IconType.HeroDebrisIcon, depth, IconSize.Fine);
                hasIconFolder = true;
            }
        }
        if (!hasIconFolder)
        {
            iconObject = Game.GetResourceManager().GetIconByKey(iconObject, (int)item.serverInfo.tid, IconType.HeroDebrisIcon, depth, IconSize.Fine);
        }
        iconObject.transform.parent = parent.transform;
        iconObject.transform.localPosition = Vector3.zero;
        iconObject.transform.localScale = Vector3.one;
        iconObject.name = "BtnIcon";
        iconObject.GetComponent<UIIconManager>().SetIconCount((int)item.serverInfo.count);
        if (showCount)
        {
            iconObject.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
        }
        else
        {
            iconObject.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
        }
        iconObject.GetComponent<UIIconManager>().tid = (int)item.serverInfo.tid;

        return iconObject;
    }
    /// <summary>
    /// Hero fragment counterpart of ShowPackItem; the search for the previous tid also requires
    /// clientInfo.
    /// </summary>
    void ShowHeroItems()
    {
        buttonState = ButtonState.HERO_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        PackLeftWndComponent leftComponent = leftWnd.GetComponent<PackLeftWndComponent>();
        if (proxy.heroFragmentItems.Count > 0 && proxy.heroFragmentItems.Values != null)
        {
            AddpackItemDatas(ButtonState.HERO_ITEMS);
            int tempIndex = 0;
            int tempNum = 0;
            foreach (PlayerBagProxy.HeroPackItem item in heroItemDatas)
            {
                if (item.serverInfo.count > 0 && item.clientInfo != null)
                {
                    if (item.serverInfo.tid == lastSelectedItemID)
                    {
                        tempIndex = tempNum;
                    }
                    tempNum++;
                }
            }
            BuildHeroByWrap();

            if (heroItemDatas.size > 0)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "None").gameObject.SetActive(false);
                leftComponent.ShowHeroItemInfo(heroItemDatas[tempIndex]);
                lastSelectedItemID = heroItemDatas[tempIndex].serverInfo.tid;
            }
            else
            {
                leftComponent.ShowNoItemInfo(ButtonState.HERO_ITEMS);
            }
        }
        else
        {
            AddpackItemDatas(ButtonState.HERO_ITEMS);
            BuildHeroByWrap();
            leftComponent.ShowNoItemInfo(ButtonState.HERO_ITEMS);
        }
    }

    /// <summary>
    /// Shows rewards from opening a box. The recycling proxy's goods list and tip text are replaced
    /// with these entries, and a matching IdCount list is built. BagBoxBol picks the bag tip window
    /// or the gift window with the IdCount list, and the flag is cleared either way.
    /// </summary>
    public void OpenBoxGetGift(List<ErrorCodeWnd.ItemCoinCollectInfo> collects)
    {
        RecyclingProxy prox = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        prox.mRecyclingGoodsList.Clear();

        prox.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
        List<IdCount> tempItemList = new List<IdCount>();
        for (int i = 0; i < collects.Count; ++i)
        {
            HeroBaseInfo.RecycleItem deal = new HeroBaseInfo.RecycleItem();
            deal.tid = (int)collects[i].tid;
            deal.count = collects[i].count;
            prox.mRecyclingGoodsList.Add(deal);

            IdCount idCount = new IdCount();
            idCount.id = collects[i].tid;
            idCount.count = (uint)collects[i].count;
            tempItemList.Add(idCount);
        }

        if (PlayerBagProxy.BagBoxBol)
        {
            Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null,  EUILayer.MaxLayer);
        }
        else
        {
            proxy.OpenShowGiftWnd(tempItemList, true, true, Game.GetLanguageByKey("Lottery1000007"));
        }
        PlayerBagProxy.BagBoxBol = false;
    }


    /// <summary>
    /// Notifies only gains in power or stamina since the last baseline and then raises the
    /// baseline. Example: baseline 50, now 60 gives a notice of 10 and a baseline of 60; a later
    /// drop to 40 sends nothing and keeps 60, so a rise back to 55 also sends nothing.
    /// </summary>
    public void RefreshGolds()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo Grade = playerProxy.playerBaseInfo;


        if (Grade.power - mpower > 0)
        {
            Facade.Instance.SendNotification(1114117, string.Format(Game.GetLanguageByKey("ErrorCode0018"), Grade.power - mpower));
            mpower = Grade.power;
        }

        if (Grade.stamina - mstamina > 0)
        {
            Facade.Instance.SendNotification(1114117, string.Format(Game.GetLanguageByKey("ErrorCode0019"), Grade.stamina - mstamina));
            mstamina = Grade.stamina;
        }
    }





    //回调方法
    void InitItemDataMain(GameObject item, int index)
    {
        if (!AddPanelBoxPosEffectBol)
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
        if (index == wrap.to)
        {
            mMainFlyObj = item.transform;
            AddPanelBoxPosEffectBol = true;
        }
        List<bool> EachPageBool = new List<bool>();
        GameObject mItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> Gos = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; ++i)
        {
            EachPageBool.Add(false);
        }
        Transform trans = mItem.transform.parent;
        for (int i = 0; i < trans.childCount; i++)
        {

            GameObject go = trans.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (go.name == "Item" + j)
                {
                    EachPageBool[j] = true;
                    Gos.Add(go);//获取子GameObject
                }
            }
        }
        for (int i = 0; i < EachPageBool.Count; ++i)
        {
            if (!EachPageBool[i])//克隆出一个新的GameObject
            {
                GameObject go = GameObject.Instantiate(mItem);
                go.transform.parent = mItem.transform.parent;
                go.transform.localPosition = new Vector3(mItem.transform.localPosition.x + (i + 1) * EachTypeSpacing, mItem.transform.localPosition.y, mItem.transform.localPosition.z);
                go.transform.localScale = mItem.transform.localScale;
                go.name = "Item" + i;
                EachPageBool[i] = true;
                Gos.Add(go);
            }
        }

        index = index * EachTypeNum;
        InitItemData(mItem, index);
        for (int i = 0; i < Gos.Count; ++i)
        {
            if ((index + i + 1) >= num)
            {
                Gos[i].SetActive(false);
            }
            else
            {
                Gos[i].SetActive(true);
                InitItemData(Gos[i], index + i + 1);
            }
        }
    }

    /// <summary>
    /// Hero row callback with the same layout, filling cells through InitHeroData.
    /// </summary>
    void InitHeroDataMain(GameObject item, int index)
    {
        if (!AddPanelBoxPosEffectBol)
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
        if (index == wrap.to)
        {
            mMainFlyObj = item.transform;
            AddPanelBoxPosEffectBol = true;
        }
        List<bool> EachPageBool = new List<bool>();
        GameObject mItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> Gos = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; ++i)
        {
            EachPageBool.Add(false);
        }
        Transform trans = mItem.transform.parent;
        for (int i = 0; i < trans.childCount; i++)
        {

            GameObject go = trans.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (go.name == "Item" + j)
                {
                    EachPageBool[j] = true;
                    Gos.Add(go);//获取子GameObject
                }
            }
        }
        for (int i = 0; i < EachPageBool.Count; ++i)
        {
            if (!EachPageBool[i])//克隆出一个新的GameObject
            {
                GameObject go = GameObject.Instantiate(mItem);
                go.transform.parent = mItem.transform.parent;
                go.transform.localPosition = new Vector3(mItem.transform.localPosition.x + (i + 1) * EachTypeSpacing, mItem.transform.localPosition.y, mItem.transform.localPosition.z);
                go.transform.localScale = mItem.transform.localScale;
                go.name = "Item" + i;
                EachPageBool[i] = true;
                Gos.Add(go);
            }
        }

        index = index * EachTypeNum;
        InitHeroData(mItem, index);
        for (int i = 0; i < Gos.Count; ++i)
        {
            if ((index + i + 1) >= num)
            {
                Gos[i].SetActive(false);
            }
            else
            {
                Gos[i].SetActive(true);
                InitHeroData(Gos[i], index + i + 1);
            }
        }


    }


    //背包回调方法 (Update这个节点)
    void InitItemData(GameObject item, int index)
    {
        // On the equipment tab, entries with CombineType 0 are counted and the slots after them,
        // up to the end of that row, stay blank. With 4 per row and 5 such entries, slots 5 to 7
        // are hidden and later slots show entry index - 3, so slot 8 shows entry 5.
        if (buttonState == ButtonState.EQUIP_ITEMS)
        {
            int equipCount = 0;
            EachTypeNum = wrap.EachPageNum;
            for (int i = 0; i < packItemDatas.size; ++i)
            {
                if (packItemDatas[i].clientInfo.CombineType == 0)
                {
                    equipCount++;
                }
            }
            if (index + 1 > equipCount)
            {
                if (equipCount % EachTypeNum != 0)
                {
                    if ((index + 1) <= (equipCount + (EachTypeNum - equipCount % EachTypeNum)))
                    {
                        item.gameObject.SetActive(false);
                        return;
                    }
                    else
                    {
                        item.gameObject.SetActive(true);
                        index = index - (EachTypeNum - equipCount % EachTypeNum);

                    }
                }
            }
        }

        item.GetComponent<UILabel>().text = index.ToString();
        PlayerBagProxy.PackItem pkItem = packItemDatas[index];
        GameObject icon = ShowItemIconInfo(pkItem, item, 10, true);
        if (icon.GetComponent<UIDragScrollView>() == null)
        {
            icon.AddComponent<UIDragScrollView>();
        }
        UIEventListener.Get(icon).onClick = OnClickPackItem;
        // Selecting a cell clears its new-item mark, so the New marker below stays off for it.
        if (lastSelectedItemID == pkItem.serverInfo.tid)
        {
            if (proxy.mDicHasNewItemInBag.ContainsKey(lastSelectedItemID))
            {
                proxy.mDicHasNewItemInBag.Remove(lastSelectedItemID);
            }
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);
        }
        else
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
        }

        //有新的物品
        if (PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New") != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New").gameObject.SetActive(proxy.mDicHasNewItemInBag.ContainsKey(pkItem.serverInfo.tid));
        }
    }

    /// <summary>
    /// Fills a hero fragment cell; selection and New marker work as in InitItemData, with clicks
    /// going to OnClickHeroFragmentItem.
    /// </summary>
    void InitHeroData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        PlayerBagProxy.HeroPackItem pkItem = heroItemDatas[index];
        GameObject icon = ShowHeroIconInfo(pkItem, item, 10, true);
        if (icon.GetComponent<UIDragScrollView>() == null)
        {
            icon.AddComponent<UIDragScrollView>();
        }
        UIEventListener.Get(icon).onClick = OnClickHeroFragmentItem;
        if (lastSelectedItemID == pkItem.serverInfo.tid)
        {
            if (proxy.mDicHasNewItemInBag.ContainsKey(lastSelectedItemID))
            {
                proxy.mDicHasNewItemInBag.Remove(lastSelectedItemID);
            }
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);

        }
        else
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
        }
        //有新的物品
        if (PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New") != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New").gameObject.SetActive(proxy.mDicHasNewItemInBag.ContainsKey(pkItem.serverInfo.tid));
        }
    }
    /// <summary>
    /// Builds the wrap for the pack tabs. For equipment, num grows by the same padding InitItemData
    /// skips, so the blank slots fit: 9 entries, 5 with CombineType 0, at 4 per row give num 12 and
    /// 3 rows. Row rounding and the scroll rule match BuildArtifactByWrap.
    /// </summary>
    void BuildItemByWrap()
    {
      
            num = packItemDatas.size;
      
        
        EachTypeNum = wrap.EachPageNum;
        if (buttonState == ButtonState.EQUIP_ITEMS)
        {
            int equipCount = 0;
            for (int i = 0; i < num; ++i)
            {
                if (packItemDatas[i].clientInfo.CombineType == 0)
                {
                    equipCount++;
                }
            }
            if (equipCount % EachTypeNum != 0)
            {
                num = num + (EachTypeNum - equipCount % EachTypeNum);
            }
        }
        EachTypeSpacing = wrap.EachPageSpacing;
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

        wrap.first = 0;
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = OnClickPackItem;
        if (wrap.maxNum <= 4)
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
    /// Builds the wrap for hero fragments with the usual row rounding, the hero callbacks and the
    /// 4-row scroll rule.
    /// </summary>
    void BuildHeroByWrap()
    {
        num = heroItemDatas.size;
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
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }

        wrap.first = 0;
        wrap.updateItemCallback = InitHeroDataMain;
        wrap.clickCallback = OnClickHeroFragmentItem;
        if (wrap.maxNum <= 4)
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
    /// Handed to AddPanelBoxPosEffect for row 4; re-applies the rule that scrolling is on only with
    /// more than 4 rows.
    /// </summary>
    void MoveFin()
    {
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

}

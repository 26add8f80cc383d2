/*
 * Drives the hero equipment screen: it lays out one button per gear slot, shows the selected
 * slot's stats, stars, upgrade materials, opening level and cost, and lets the player upgrade that
 * slot or put gems in and take them out. InitEquip must run first, because it binds the buttons
 * and stores the hero id and slot that every later handler reads. Init and MSGItem choose
 * currentEquip and then call ShowEquipData, which fills the whole panel from it. Clicking a gem
 * slot either removes its gem or slides in the bag gem list (ShowBagGem), remembering that slot in
 * cgem for MSGGemPut and RefreshGem. RefreshEquip rebuilds everything from the hero proxy after
 * the data changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using Assets.Scripts.View.UI.Hero;
using DB = SanGuo.DB;
/// <summary>
/// 角色装备操作类
/// </summary>
public class EquipmentSceneWndComponent : MonoBehaviour
{
    /// <summary>
    /// 装备按钮集合
    /// </summary>
    public GameObject[] itemS;
    /// <summary>
    /// 名称
    /// </summary>
    public UILabel Name;
    /// <summary>
    /// 穿戴普通宝石
    /// </summary>
    public UI_EquipGem gem1;
    /// <summary>
    /// 穿戴高级宝石
    /// </summary>
    public UI_EquipGem gem2;
    /// <summary>
    /// 消耗物品集合
    /// </summary>
    public UI_GodCastMaterialItem[] consumeItemS;
    /// <summary>
    /// 升级按钮
    /// </summary>
    public GameObject primBtn;
    /// <summary>
    /// 消耗物品集合父物体
    /// </summary>
    public GameObject itemPar;
    /// <summary>
    /// 装备属性集合
    /// </summary>
    public GameObject[] valueS;
    /// <summary>
    /// 图标父物体
    /// </summary>
    public GameObject iconPar;
    /// <summary>
    /// 装备图标
    /// </summary>
    public UI_EquipItem mainIcon;
    /// <summary>
    /// 星星个数
    /// </summary>
    public GameObject star;
    /// <summary>
    /// 宝石界面容器
    /// </summary>
    public GameObject mainWnd;
    /// <summary>
    /// 背景
    /// </summary>
    public GameObject bg;
    /// <summary>
    /// 宝石栏
    /// </summary>
    public GameObject GemWnd;
    /// <summary>
    /// 背包宝石列表
    /// </summary>
    public PUIWrapContent wrap;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject close;
    /// <summary>
    /// 合成按钮
    /// </summary>
    Transform compoundBtn;
    /// <summary>
    /// 显示等级
    /// </summary>
    public UILabel level;
    /// <summary>
    /// 显示消耗
    /// </summary>
    public UILabel consume;
    #region data
    /// <summary>
    /// 装备集合
    /// </summary>
    List<HeroEquip> equipList;
    /// <summary>
    /// 当前装备
    /// </summary>
    public HeroEquip currentEquip;
    /// <summary>
    /// 图标
    /// </summary>
    GameObject equipIcon;
    /// <summary>
    /// heroid
    /// </summary>
    ulong heroID;
    /// <summary>
    /// 装备部位
    /// </summary>
    int part;
    /// <summary>
    /// 宝石装备位置
    /// </summary>
    Gem cgem;
    /// <summary>
    /// 装备属性集合
    /// </summary>
    List<GameObject> gos = new List<GameObject>();
    /// <summary>
    /// 背包宝石
    /// </summary>
    List<PlayerBagProxy.PackItem> bagGem = new List<PlayerBagProxy.PackItem>();

    /// <summary>
    /// Item id of the gem in the first row of the bag gem list; InitGemData writes it whenever row
    /// 0 is filled.
    /// </summary>
    public int guideGemID;
    #endregion
    #region Unity builtin function

    private void Start()
    {
    }

    private void Update()
    {
    }
    #endregion
    /// <summary>
    /// Finds the compound button under "GemWnd/BG/Compound" and binds it; it throws if that child
    /// path is absent.
    /// </summary>
    void InitObj()
    {
        compoundBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "GemWnd/BG/Compound");
        UIEventListener.Get(compoundBtn.gameObject).onClick = MSGCompound;
    }
    /// <summary>
    /// 跳转到背包有宝石的界面
    /// </summary>
    /// <param name="go"></param>
    void MSGCompound(GameObject go)
    {
        // The static button state is set before the bag window opens, so that window starts on the
        // tab this state selects.
        PackageWndComponent.buttonState = PackageWndComponent.ButtonState.GEM_ITEMS;
        Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    /// <summary>
    /// 初始化装备
    /// </summary>
    public void InitEquip(ulong heroID, int index)
    {
        // Binding happens on every call; UIEventListener's onClick is assigned rather than added
        // to, so repeated calls do not stack handlers.
        InitObj();
        UIEventListener.Get(primBtn).onClick = MSGEquipUpgrade;
        HeroProxy hero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // heroID and part stay unchanged when the hero is not found, and heroID then stays 0,
        // which MSGEquipUpgrade checks before sending anything.
        if (hero.GetRecruitHero(heroID) != null)
        {
            this.heroID = heroID;
            this.part = index;
            Init(hero.GetRecruitHero(heroID).HeroEquipList, index);
        }
    }
    /// <summary>
    /// 装备升级特效
    /// </summary>
    /// <param name="bl"></param>
    void ShowPrimBtn(bool bl)
    {
        Transform effect = PublicFunction.GetComponentByLocalPath<Transform>(primBtn, "SG_Eft_UI_UpStar");
        effect.gameObject.SetActive(bl);
    }
    public void RefreshEquip()
    {
        HeroProxy hero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Uses the stored heroID and part, so it reselects the same slot; the gem list is rebuilt
        // only while its panel is open, because RefreshGem needs cgem from ShowBagGem.
        Init(hero.GetRecruitHero(heroID).HeroEquipList, part);
        if (GemWnd.activeSelf)
        {
            RefreshGem();
        }
    }
    /// <summary>
    /// 初始化装备列表
    /// </summary>
    void Init(List<HeroEquip> equipS, int index)
    {
        // Works on a copy sorted by Pos ascending, so the hero's own list is not reordered;
        // equipment beyond itemS.Length gets no button.
        equipList = new List<HeroEquip>(equipS);
        this.equipList.Sort(SortEquip);
        for (int i = 0; i < equipList.Count; i++)
        {
            if (i < itemS.Length)
            {
                UI_EquipItem quip = PublicFunction.GetComponentByLocalPath<UI_EquipItem>(itemS[i].gameObject, "EquipItem");
                UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i].gameObject, "BG");
                // The matching slot is drawn larger (0.9 with a 1.2 highlight) and becomes
                // currentEquip; the others shrink to 0.8 with the highlight hidden.
                if (equipList[i].Pos == index)
                {
                    itemS[i].transform.localScale = Vector3.one * 0.9f;
                    quip.transform.localScale = Vector3.one;
                    bg.transform.localScale = Vector3.one * 1.2f;
                    bg.gameObject.SetActive(true);
                    this.currentEquip = this.equipList[i];
                    ShowEquipData(this.currentEquip);
                }
                else
                {
                    itemS[i].transform.localScale = Vector3.one * 0.8f;
                    quip.transform.localScale = Vector3.one;
                    bg.gameObject.SetActive(false);
                }
                // Every button is refreshed and rebound, selected or not.
                quip.NewSetEquipItemInfo(equipList[i]);
                UIEventListener.Get(quip.gameObject).onClick = MSGItem;
            }
        }
    }
    /// <summary>
    /// 设置星星和消耗物品的位置
    /// </summary>
    /// <param name="starObj"></param>
    /// <param name="starSum"></param>
    void SetItemPos(List<GameObject> starObj, int starSum, int w, int iw)
    {
        // Centres the objects on x = 0 with a step of (iw * scale + w) / 2, using the scale of the
        // first object; nothing moves when starSum is 0 or larger than the list. All objects are
        // placed, including hidden ones past starSum.
        if (starSum > 0 && starSum <= starObj.Count)
        {
            if ((starSum % 2) != 0)
            {
                float addx = 0;
                if (starSum != 1)
                {
                    // (starSum - 1) / 2 is integer division; for odd counts it is exact. Example:
                    // iw = 100, w = 100, scale 1 gives step 100, and starSum = 3 gives addx = -100
                    // and positions -100, 0, 100.
                    addx = -((starSum - 1) / 2 * ((iw * starObj[0].transform.localScale.x + w) / 2));
                }
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(addx + ((iw * starObj[0].transform.localScale.x + w) / 2) * i, 0);
                }
            }
            else
            {
                // Even counts use half steps. Example: step 100, starSum = 2 gives -100 * 2 / 2 +
                // 100 / 2 = -50, so the items sit at -50 and 50.
                float addx = -((iw * starObj[0].transform.localScale.x + w) / 2) * (starSum) / 2 + w / 2;
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(addx + ((iw * starObj[0].transform.localScale.x + w) / 2) * i, 0);
                }
            }
        }
    }

    void MSGItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038);
        // The slot index is taken from the name of the button's parent object, so those parents
        // must be named with the slot Pos as a number.
        int index = int.Parse(go.transform.parent.name);
        if (index != part)
        {
            // Clicking the slot that is already selected does nothing.
            part = index;
            for (int i = 0; i < equipList.Count; i++)
            {
                UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i].gameObject, "BG");
                UI_EquipItem quip = PublicFunction.GetComponentByLocalPath<UI_EquipItem>(itemS[i].gameObject, "EquipItem");
                if (equipList[i].Pos == index)
                {
                    itemS[i].transform.localScale = Vector3.one * 0.9f;
                    quip.transform.localScale = Vector3.one;
                    bg.transform.localScale = Vector3.one * 1.2f;
                    // currentEquip is the sorted list entry whose Pos matched.
                    currentEquip = equipList[i];
                    ShowEquipData(currentEquip);
                    bg.gameObject.SetActive(true);
                }
                else
                {
                    itemS[i].transform.localScale = Vector3.one * 0.8f;
                    quip.transform.localScale = Vector3.one;
                    bg.gameObject.SetActive(false);
                }
            }
            // The gem panel is closed because cgem belongs to the previously selected slot.
            CloseGemWnd();
        }

    }
    int SortEquip(HeroEquip a, HeroEquip b)
    {
        // Ascending by Pos; subtraction is enough, since slot positions are small integers.
        return a.Pos - b.Pos;
    }
    /// <summary>
    /// 显示装备数据
    /// </summary>
    /// <param name="equip"></param>
    void ShowEquipData(HeroEquip equip)
    {
        // Each step reads currentEquip or equip.EquipDB, so currentEquip must be set before this
        // is called, as Init and MSGItem do.
        mainIcon.NewSetEquipItemInfo(equip);
        ShowEquipPropperty(CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().EquipProperty(equip.EquipDB.ID)));
        ShowConsumeItem(equip.EquipDB);
        ShowGem(equip.GemList, equip.EquipDB.GemSlotShow);
        ShowEequipStar(equip.EquipDB.Star);
        ShowLevel(equip.EquipDB.PlateOpenLevel);
        // Only the first cost entry is shown, so Cost must have at least one element.
        ShowConsume(equip.EquipDB.Cost[0].count);
        ShowPrimBtn(equip.ShowPlateBl);
    }
    /// <summary>
    /// 显示装备属性
    /// </summary>
    void ShowEquipPropperty(Dictionary<CommonDefine.HeroProperty, int> property)
    {
        // The field gos is only destroyed here; nothing in this class adds to it.
        if (gos.Count > 0)
        {
            for (int i = 0; i < gos.Count; i++)
            {
                Destroy(gos[i]);
            }
        }
        // Rows are hidden first, so that rows left over from the previous item do not show.
        for (int i = 0; i < valueS.Length; i++)
        {
            valueS[i].SetActive(false);
        }
        int index = 0;
        // Rows are filled in dictionary order, skipping Fight and zero values; properties beyond
        // valueS.Length are not shown.
        foreach (CommonDefine.HeroProperty key in property.Keys)
        {
            if (key != CommonDefine.HeroProperty.Fight)
            {
                if (property[key] != 0)
                {
                    if (index < valueS.Length)
                    {
                        GameObject go = valueS[index];
                        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
                        UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Value");
                        name.text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)key).name);
                        value.text = CommonDefine.PropertyValueText((int)key, property[key]);
                        go.gameObject.SetActive(true);
                        index++;
                    }
                }
            }

        }
    }
    /// <summary>
    /// 显示消耗物品
    /// </summary>
    void ShowConsumeItem(Equip equip)
    {
        // This local list shadows the field gos and collects every material slot, shown or hidden,
        // for the layout.
        List<GameObject> gos = new List<GameObject>();
        for (int i = 0; i < consumeItemS.Length; i++)
        {
            gos.Add(consumeItemS[i].gameObject);
            if (equip.PlateCostItems.Count > 0)
            {
                if (i < equip.PlateCostItems.Count)
                {
                    // Material slots past the number of cost items are hidden.
                    consumeItemS[i].SetGCMItemData(MaterialItem(equip.PlateCostItems[i]));
                }
                else
                {
                    consumeItemS[i].gameObject.SetActive(false);
                }
            }
            else
            {
                consumeItemS[i].gameObject.SetActive(false);
            }
        }
        // Lays out the materials with a spacing of 100 on a 100-wide item; for example, 3
        // materials at scale 1 land at -100, 0 and 100.
        SetItemPos(gos, equip.PlateCostItems.Count, 100, 100);
    }
    GodCastMaterialData MaterialItem(IDCount info)
    {
        // maxValue is how many of the item the bag holds and value is how many the upgrade needs;
        // the slot can compare the two.
        GodCastMaterialData cmd = new GodCastMaterialData();
        DB.Item item = DB.DBStore.instance.getItem(info.id);
        PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        cmd.maxValue = bag.GetItemCountByID(info.id);
        cmd.value = info.count;
        cmd.icon = item.ItemIcon;
        cmd.star = item.ItemColor;
        cmd.tid = info.id;
        return cmd;
    }
    /// <summary>
    /// 显示宝石
    /// </summary>
    void ShowGem(List<Gem> gem, List<int> cellID)
    {
        // Gem slot Pos 0 goes to gem1 and any other Pos goes to gem2. cellID is read at the same
        // index i, so it needs at least as many entries as the gem list.
        if (gem.Count > 0)
        {
            for (int i = 0; i < gem.Count; i++)
            {
                if (gem[i].Pos == 0)
                {
                    gem1.SetGemItem(gem[i].GemID, gem[i].Pos, gem[i].OpenGem, gem[i].HaveGem, gem[i], currentEquip.EquipDB.ID, cellID[i]);
                    UIEventListener.Get(gem1.gameObject).onClick = MSGGem;
                }
                else
                {
                    gem2.SetGemItem(gem[i].GemID, gem[i].Pos, gem[i].OpenGem, gem[i].HaveGem, gem[i], currentEquip.EquipDB.ID, cellID[i]);
                    UIEventListener.Get(gem2.gameObject).onClick = MSGGem;
                }
            }
        }
    }
    /// <summary>
    /// 显示装备的星级
    /// </summary>
    void ShowEequipStar(int star)
    {
        // The star sprites must be children named "1" to "6" under star.
        UISprite star1 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "1");
        UISprite star2 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "2");
        UISprite star3 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "3");
        UISprite star4 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "4");
        UISprite star5 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "5");
        UISprite star6 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "6");
        List<UISprite> starObj;
        List<UISprite> starSprites = new List<UISprite>();
        starSprites.Add(star1);
        starSprites.Add(star2);
        starSprites.Add(star3);
        starSprites.Add(star4);
        starSprites.Add(star5);
        starSprites.Add(star6);
        starObj = starSprites;
        // The spacing is 15 around each sprite's own width.
        SetStar(starObj, star, 15);
        // Sprites at indices 0 to star - 1 stay visible, so star = 2 shows two sprites.
        for (int i = 0; i < starObj.Count; i++)
        {
            if (i >= star)
            {
                starObj[i].gameObject.SetActive(false);
            }
            else
            {
                starObj[i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 设置星星的间隔和位置
    /// </summary>
    /// <param name="starObj"></param>
    /// <param name="starSum"></param>
    /// <param name="w"></param>
    void SetStar(List<UISprite> starObj, int starSum, int w)
    {
        // Same centring as SetItemPos, but the width comes from the first sprite. Example: width
        // 30, scale 1, w 15 gives step 22.5; starSum = 3 places the sprites at -22.5, 0, 22.5, 45
        // and so on.
        if (starSum > 0 && starSum <= starObj.Count)
        {
            if ((starSum % 2) != 0)
            {
                float addx = 0;
                if (starSum != 1)
                {
                    addx = -((starSum - 1) / 2 * ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2));
                }
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(addx + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2) * i, 0);
                }
            }
            else
            {
                // For even counts the offset adds half a step; with step 22.5, starSum = 2 gives
                // addx = -11.25.
                float addx = -((starObj[0].width * starObj[0].transform.localScale.x + w) / 2) * (starSum) / 2 + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2) / 2;
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(addx + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2) * i, 0);
                }
            }
        }
    }
    /// <summary>
    /// 关闭宝石界面
    /// </summary>
    public void CloseGemWnd()
    {
        // Reverses the main panel's tween and slides the gem panel back to x = -197; the panel is
        // deactivated only when the move completes.
        mainWnd.GetComponent<TweenPosition>().PlayReverse();
        MoveGemWnd(GemWnd.gameObject, new Vector3(-197, -6.0f, 0), false);
    }
    /// <summary>
    /// 移动宝石栏
    /// </summary>
    void MoveGemWnd(GameObject go, Vector3 form, bool bl)
    {
        Hashtable pars = new Hashtable();
        pars.Add("position", form);
        pars.Add("islocal", true);
        // Only the closing move registers CloseGem as its completion handler, so opening leaves
        // the panel active. iTween calls the handler by name on this component's object.
        if (!bl)
        {
            pars.Add("oncomplete", "CloseGem");
        }
        pars.Add("time", 0.3f);
        pars.Add("light", true);
        pars.Add("oncompletetarget", gameObject);
        pars.Add("oncompleteparams", go);
        iTween.MoveTo(go, pars);
    }
    void MoveGemWndEnd()
    {
        // Deactivating and then reactivating the panel re-runs the OnDisable and OnEnable of its
        // components.
        GemWnd.SetActive(false);
        GemWnd.SetActive(true);
    }
    void CloseGem()
    {
        GemWnd.SetActive(false);
    }
    
    /// <summary>
    /// 引导接口
    /// </summary>
    public void Guide()
    {
        // Acts as a click on the normal gem slot, so the guide goes through the same checks as the
        // player.
        MSGGem(gem1.gameObject);
    }
    /// <summary>
    /// 宝石按钮消息
    /// </summary>
    /// <param name="go"></param>
    public void MSGGem(GameObject go)
    {
        // A slot whose tid is nonzero holds a gem. Sending gem id 0 for that slot index and the
        // current part asks the server to empty it.
        if (go.GetComponent<UI_EquipGem>().tid != 0)
        {
            Game.GetAudioManager().PlayUIAudio(700022);
            List<GemItem> gemID = new List<GemItem>();
            GemItem gi = new GemItem();
            gi.gemID = 0;
            gi.index = (uint)go.GetComponent<UI_EquipGem>().pos;
            gi.part = (uint)part;
            gemID.Add(gi);
            EquipmentProxy.SendEquipGemInsert(heroID, gemID);
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            // The bag list opens only when the slot is open, the player level meets the gem
            // feature's requirement and haveBl is true; each failing check posts its own message
            // instead.
            if (go.GetComponent<UI_EquipGem>().gem.OpenGem == true)
            {
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_GEM))
                {
                    if (go.GetComponent<UI_EquipGem>().haveBl)
                    {
                        ShowBagGem(go.GetComponent<UI_EquipGem>().gem);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("EquipUI000057"));
                    }
                }
                else
                {
                    Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("GemUI0000016", DBStore.instance.getEquipBase(13).Value));
                }
            }
            else
            {
                Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey(go.GetComponent<UI_EquipGem>().type.Tips));
            }
        }
    }
    void ShowBagGem(Gem servergem)
    {
        // The panel is activated before it slides to x = 70, and no completion handler is set, so
        // it stays visible.
        GemWnd.SetActive(true);
        mainWnd.GetComponent<TweenPosition>().PlayForward();
        MoveGemWnd(GemWnd.gameObject, new Vector3(70, -6.0f, 0), true);
        // The chosen slot is stored for MSGGemPut and RefreshGem.
        cgem = servergem;
        PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        List<PlayerBagProxy.PackItem> gems = new List<PlayerBagProxy.PackItem>(bag.packItems.Values);
        bagGem.Clear();
        if (gems.Count > 0)
        {
            for (int i = 0; i < gems.Count; i++)
            {
                // A bag entry is kept when its item type is 5, the gem's PropID is in this slot
                // type's AvailableGem list and its count is above zero; getGem must return a gem
                // for every type-5 item id.
                if (gems[i].clientInfo.ItemType == 5 && servergem.CellTypeDB.AvailableGem.Contains(DB.DBStore.instance.getGem(gems[i].clientInfo.ItemID).PropID) && gems[i].serverInfo.count > 0)
                {
                    bagGem.Add(gems[i]);
                }
            }
        }
        bagGem.Sort(SortGem);
        wrap.maxNum = bagGem.Count;
        wrap.first = 0;
        wrap.updateItemCallback = InitGemData;
        // With 4 or fewer entries the scroll view is turned off, so the list cannot be dragged.
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // Reset fills the visible rows through InitGemData.
        wrap.Reset();
    }

    /// <summary>
    /// 刷新宝石界面
    /// </summary>
    void RefreshGem()
    {
        // Repeats the ShowBagGem filter for the stored cgem, but leaves the callback and the
        // scroll setting as ShowBagGem set them, so ShowBagGem must have run first.
        PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        List<PlayerBagProxy.PackItem> gems = new List<PlayerBagProxy.PackItem>(bag.packItems.Values);
        bagGem.Clear();
        if (gems.Count > 0)
        {
            for (int i = 0; i < gems.Count; i++)
            {
                if (gems[i].clientInfo.ItemType == 5 && cgem.CellTypeDB.AvailableGem.Contains(DB.DBStore.instance.getGem(gems[i].clientInfo.ItemID).PropID) && gems[i].serverInfo.count > 0)
                {
                    bagGem.Add(gems[i]);
                }
            }
        }
        bagGem.Sort(SortGem);
        wrap.maxNum = bagGem.Count;
        wrap.first = 0;
        wrap.Reset();
    }
    int SortGem(PlayerBagProxy.PackItem a, PlayerBagProxy.PackItem b)
    {
        // Orders gems by Level, highest first, then by ID ascending; for example, levels 3 and 1
        // put the level 3 gem first. A gem missing from the database compares as equal.
        DB.Gem gemA = DB.DBStore.instance.getGem((int)a.serverInfo.tid);
        DB.Gem gemB = DB.DBStore.instance.getGem((int)b.serverInfo.tid);
        if (gemA != null && gemB != null)
        {
            if (gemA.Level != gemB.Level)
                return gemB.Level - gemA.Level;
            else
                return gemA.ID - gemB.ID;
        }
        else
            return 0;
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    void InitGemData(GameObject item, int index)
    {
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
        UILabel gemName = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        UILabel propertyName = PublicFunction.GetComponentByLocalPath<UILabel>(item, "PropertyName");
        UILabel propertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(item, "PropertyValue");
        Transform gemIcon = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon");
        PlayerBagProxy.PackItem info = bagGem[index];
        // The row is named with the item id, which MSGGemPut parses back.
        item.name = info.clientInfo.ItemID.ToString();
        DB.Gem gem = DB.DBStore.instance.getGem(info.clientInfo.ItemID);
        GameObject gemIconObject = null;
        bool foundBtnIcon = false;
        // An existing "BtnIcon" child is handed to GetIconByKey for reuse when the row is
        // recycled; a null object is passed only when the row has no icon yet.
        for (int i = 0; i < gemIcon.childCount; i++)
        {
            GameObject go = gemIcon.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                gemIconObject = Game.GetResourceManager().GetIconByKey(go, info.clientInfo.ItemID, IconType.GemIcon, 10, IconSize.Thick);
                foundBtnIcon = true;
            }
        }
        if (!foundBtnIcon)
        {
            gemIconObject = Game.GetResourceManager().GetIconByKey(gemIconObject, info.clientInfo.ItemID, IconType.GemIcon, 10, IconSize.Thick);
        }
        gemIconObject.name = "BtnIcon";
        gemIconObject.transform.parent = gemIcon;
        gemIconObject.transform.localPosition = Vector3.zero;
        gemIconObject.transform.localScale = Vector3.one * 0.6f;
        // The icon's collider is disabled, so clicks reach the row and its MSGGemPut handler.
        gemIconObject.GetComponent<BoxCollider>().enabled = false;
        gemIconObject.GetComponent<UIIconManager>().SetItemNum(string.Format("[b]{0}", info.serverInfo.count.ToString()));
        if (gem != null)
        {
            propertyName.text = string.Empty;
            propertyValue.text = Game.GetLanguageByKey(gem.Des, gem.Effect.ToArray());
            gemName.text = CommonDefine.NameColor(info.clientInfo.ItemColor, Game.GetLanguageByKey(info.clientInfo.ItemName));
        }
        UIEventListener.Get(item.gameObject).onClick = MSGGemPut;
        // Row 0 holds the top gem after sorting, which the guide reads from guideGemID.
        if (index == 0)
        {
            guideGemID = info.clientInfo.ItemID;
        }
    }
    public void MSGGemPut(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700022);
        // The gem id comes from the row name that InitGemData set. The request targets the stored
        // slot cgem.Pos on the selected part.
        int _gemid = int.Parse(go.name);
        List<GemItem> gemID = new List<GemItem>();
        GemItem gi = new GemItem();
        gi.gemID = (uint)_gemid;
        gi.index = (uint)cgem.Pos;
        gi.part = (uint)part;
        gemID.Add(gi);
        EquipmentProxy.SendEquipGemInsert(heroID, gemID);
    }
    #region 升级
    public void MSGEquipUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        if (heroID != 0)
        {
            // The request is sent only when PlateBl is true and LevelMaxBl is false; every other
            // case ends in a message.
            if (currentEquip.PlateBl && !currentEquip.LevelMaxBl)
            {
                EquipmentProxy.SendEquipUpGrade(heroID, part);
            }
            else
            {
                // This message ends the handler, so the checks below do not post a second one.
                if (currentEquip.EquipDB.PlateNewID == 0)
                {
                    Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("FateTitle00105"));
                    return;
                }
                HeroProxy hero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                // A hero below the equipment's PlateOpenLevel stops here with the level message.
                if (currentEquip.EquipDB.PlateOpenLevel > hero.GetRecruitHero(heroID).Level)
                {
                    Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("Fate00004",currentEquip.EquipDB.PlateOpenLevel));
                    return;
                }
                // At the maximum level, the message names the colour and the ShowLevel of the item
                // that follows MinEquipID's equipment. A ShowLevel of 0 shows no "+n" part, and
                // nothing is posted when either lookup fails.
                if (currentEquip.LevelMaxBl)
                {
                    if (DBStore.instance.getEquip(currentEquip.MinEquipID) != null)
                    {
                        if (DBStore.instance.getEquip(DBStore.instance.getEquip(currentEquip.MinEquipID).PlateNewID) != null)
                        {
                            DB.Equip nextEquip = DBStore.instance.getEquip(DBStore.instance.getEquip(currentEquip.MinEquipID).PlateNewID);
                            if(nextEquip.ShowLevel!=0)
                                Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("Fate00009", Game.GetLanguageByKey( CommonDefine.HeroEquipColor( currentEquip.EquipDB.Colour).colorName),string.Format("+{0}",nextEquip.ShowLevel)));
                            else
                                Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("Fate00009", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(currentEquip.EquipDB.Colour).colorName),string.Empty));
                        }
                    }
                }
                else
                {
                    // The message is posted only when the check on the first cost entry returns
                    // true, and either way the method returns without sending.
                    if (ErrorCodeWnd.PlayerInfoCoin((int)currentEquip.EquipDB.Cost[0].id,currentEquip.EquipDB.Cost[0].count,false))
                    {
                        Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("BreakupUI000006"));
                    }
                    return;
                }
            }
        }
    }
    #endregion
    void ShowLevel(int sum)
    {
        HeroProxy hp = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        level.text = Game.GetLanguageByKey("FateTitle00104", sum);
        // The label is red when the hero's level is below PlateOpenLevel and brown otherwise; it
        // reads currentEquip, not the sum argument.
        if (currentEquip.EquipDB.PlateOpenLevel > hp.GetRecruitHero(heroID).Level)
        {
            level.color = new Color32(193, 20, 17, 255);
        }
        else
        {
            level.color = new Color32(112, 79, 47, 255);
        }
    }
    void ShowConsume(int sum)
    {
        consume.text = string.Format("[b]{0}", sum);
        // The amount is checked against currency id 2 with the last flag true; a true result gives
        // brown text and false gives red.
        if (ErrorCodeWnd.PlayerInfoCoin(2, sum, true))
        {
            consume.color = new Color32(112, 79, 47, 255);
        }
        else
        {
            consume.color = new Color32(193, 20, 17, 255);
        }
    }
}

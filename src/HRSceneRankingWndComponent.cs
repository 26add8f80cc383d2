/*
 * Runs a ranking window in which one click handler serves every collider, and choosing a category
 * ends in SetLight. SetLight records the category in mNowChoose and moves two highlight markers.
 * For a category not seen yet, it seeds a page of placeholder entries in the rank proxy and asks
 * the server for data. For a cached category, it rebuilds the list through StarInitData. The wrap
 * list then calls InitItemData for each visible row; a row either shows cached data or shows a
 * placeholder and requests its missing page. Category 10 is different: it lists guilds from a
 * separate page cache and uses a second wrap list. The first row of a newly built category also
 * fills the leader panel and loads its 3D model.
 */
using System;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using System.Collections.Generic;

/// <summary>
/// Start runs once when the window is created and clears the proxy caches, so every opening of the
/// window fetches its rankings again.
/// </summary>
public class HRSceneRankingWndComponent : MonoBehaviour
{
    /// <summary>
    /// Whatever the Inspector sets here, Start overwrites it with false.
    /// </summary>
    public bool DebugSign = true;
    /// <summary>
    /// Wrap serves every category except 10; WrapUnion serves category 10 only, as chosen in
    /// StarInitData and InitData.
    /// </summary>
    public PUIWrapContent Wrap;
    public PUIWrapContent WrapUnion;
    /// <summary>
    /// These objects and the layout values below are swapped between a wide guild layout and a
    /// narrow player layout in DealClickUIButton.
    /// </summary>
    public GameObject unionList;
    public UISprite spriteBGRight;
    public GameObject itemObj;
    public GameObject panelShowObj;
    public GameObject PanelShowUnionList;
    public GameObject rankLabel;
    public GameObject powerLabel;
    /// <summary>
    /// Base info of the local player, taken from the player proxy in Start. It fills the player's
    /// own row and decides which list row gets the highlight tint.
    /// </summary>
    private PlayerBaseInfo info;
    /// <summary>
    /// Id of the selected category, parsed from the numeric name of its button. Start sets it to 0
    /// before the first simulated click so that SetLight sees a change and does not return early.
    /// </summary>
    public int mNowChoose = 1;
    private UITable mTable;
    private UILabel Tips;
    private UISprite mLight;
    private UISprite mLight1;
    private GameObject lizi;
    private UILabel HeroName;
    private UILabel HeroLv;
    private UILabel HeroGang;
    private UISprite HeroGangSpr;
    private GameObject heroGangBg;
    private GameObject herotextrue;
    private GameObject flagtextrue;
    private GameObject heroModel1;
    private GameObject heroModel;
    private GameObject m1;
    private GameObject m2;
    private GameObject m3;
    private GameObject m4;
    private GameObject m5;
    private GameObject m6;
    private GameObject m7;
    /// <summary>
    /// Numbered category buttons, found by path in FindAllChild. Their object names, "1" to "16",
    /// are what SetLight turns into category ids.
    /// </summary>
    private GameObject m1_1, m1_2,  m2_1, m3_1, m4_1, m4_2, m4_3, m4_4, m4_5, m5_1, m6_1, m6_2, m6_3, m7_1, m8_1, m8_2;
    /// <summary>
    /// Highest rank this window asks for or seeds placeholders for. Request ranges and seeded pages
    /// are clamped to it, so index 45 asks only for ranks 46 to 50.
    /// </summary>
    private int mMaxNum = 50;
    /// <summary>
    /// The sixteen numbered buttons. A click whose object name matches one of them selects that
    /// category.
    /// </summary>
    private List<GameObject> objlist = new List<GameObject>();
    /// <summary>
    /// All three proxies are fetched in field initialisers, which run when the component is
    /// created, so the facade must already hold them by then.
    /// </summary>
    private RankProxy proxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;
    private PlayerProxy proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
    private GuildProxy proxy2 = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

    /// <summary>
    /// These four lists are filled in Start from comma-separated config values.
    /// </summary>
    private List<string> mFlagShapes = new List<string>();
    private List<string> mFlagBadge = new List<string>();
    private List<string> mFlagColors = new List<string>();
    private List<string> mFlagBadgeColors = new List<string>();

    /// <summary>
    /// Category that the wrap list was last rebuilt for. StarInitData compares it with mNowChoose
    /// to choose between a full rebuild and a plain refresh of the visible rows.
    /// </summary>
    private int imdge;
    /// <summary>
    /// Set on every full rebuild so that row 0 fills the leader panel. The player path clears it
    /// after one use, so later refreshes do not reload the model.
    /// </summary>
    private bool hasSetHreo = false;
    /// <summary>
    /// Avatar id of the current leader. SetHeroModel reads it to place the model once the
    /// asynchronous load finishes.
    /// </summary>
    private int avatarId;

	/// <summary>
	/// Setup order matters here: children are found first, then the caches are reset, then the
	/// first category is selected. Tips is looked up last; it is only read by InitDataMine, which
	/// runs later through StarInitData.
	/// </summary>
	void Start()
    {
        DebugSign = false;
        // 设置事件绑定
        foreach (BoxCollider box in base.gameObject.GetComponentsInChildren<BoxCollider>(true))
        {
            // The true argument also picks up colliders under inactive children, so buttons shown
            // later already have the handler. The handler tells clicks apart by object name only.
            UIEventListener.Get(box.gameObject).onClick = DealClickUIButton;
        }

        info = proxy1.playerBaseInfo;
        // Fills four string lists by splitting the comma-separated values of guild config rows 23,
        // 24, 25 and 46.
        GuildBase guild = DBStore.instance.getGuildBase(23);
        CommonFunc.StringSplitListValue<string>(guild.Value, mFlagColors, ',');
        guild = DBStore.instance.getGuildBase(24);
        CommonFunc.StringSplitListValue<string>(guild.Value, mFlagShapes, ',');
        guild = DBStore.instance.getGuildBase(25);
        CommonFunc.StringSplitListValue<string>(guild.Value, mFlagBadge, ',');
        guild = DBStore.instance.getGuildBase(46);
        CommonFunc.StringSplitListValue<string>(guild.Value, mFlagBadgeColors, ',');

        FindAllChild();
        // Fresh dictionaries throw away any ranking and guild pages cached by an earlier opening
        // of the window.
        proxy.mRankDatas = new Dictionary<int, RankProxy.MainRankDatas>();
        proxy.guildPages = new Dictionary<uint, NGTLeagueSummary>();
        // Because this is 0 and the first button is named "1", the simulated click below counts as
        // a change of category.
        mNowChoose = 0;  
        (SetPic(PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "PanelBG/Item/Item/SpriteIcon").gameObject, (int)info.playerPicID, 20, info.level, IconType.HeroIcon,CampProxy.mLastSelfRank).GetComponent<BoxCollider>()).enabled = false;
        // The selection marker stays hidden until SetLight shows it. Reposition lays out the
        // button table before any button position is read.
        mLight.gameObject.SetActive(false);
        mTable.Reposition();
        // Simulates a click on the first numbered button, which selects category 1 through
        // SetLight.
        DealClickUIButton(m1_1);
        // Replaces the world position that SetLight just gave the marker with a fixed local
        // position.
        mLight.transform.localPosition = new Vector3(-13,272.4f,0);
        Tips = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/Tips");
    }

    /// <summary>
    /// Caches the widgets and buttons that the rest of the component reuses; every path is relative
    /// to this object.
    /// </summary>
    private void FindAllChild()
    {
        // Loaded leader models are parented under this camera node by SetHeroModel, which also
        // clears it before each new model.
        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelBG/SpriteBG/HeroModel/Camera").gameObject;
        herotextrue = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelBG/SpriteBG/Hero").gameObject;
        flagtextrue = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelBG/SpriteBG/UnionList/SpriteIcon1").gameObject;

        HeroName = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/SpriteBG/UnionList/HeroName");
        HeroLv = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/SpriteBG/UnionList/HeroLv");
        HeroGang = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/SpriteBG/UnionList/GameObject/HeroGang");
        HeroGangSpr = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "PanelBG/SpriteBG/UnionList/GameObject/HeroGang/Sprite");
        heroGangBg = base.transform.Find("PanelBG/SpriteBG/UnionList/GameObject/HeroGang/bg").gameObject;
        mTable = PublicFunction.GetComponentByLocalPath<UITable>(base.gameObject, "PanelLeft/Button");
        mLight = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "PanelLeft/Light");
        mLight1 = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "PanelLeft/Light1");
        m1_1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/1").gameObject;
        m1_2 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/2").gameObject;
        m2_1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/3").gameObject;
        m3_1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/4").gameObject;
        m4_1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/5").gameObject;
        m4_2 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/6").gameObject;
        m4_3 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/7").gameObject;
        m4_4 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/8").gameObject;
        m4_5 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/9").gameObject;
        m5_1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/10").gameObject;
        m6_1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/11").gameObject;
        m6_2 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/12").gameObject;
        m6_3 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/13").gameObject;
        m7_1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/14").gameObject;
        m8_1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/15").gameObject;
        m8_2 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/16").gameObject;
        // Group header buttons. SetLight moves the mLight1 marker to one of them according to the
        // category range.
        m1 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/a").gameObject;
        m2 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/b").gameObject;
        m3 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/c").gameObject;
        m4 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/d").gameObject;
        m5 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/e").gameObject;
        m6 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/f").gameObject;
        m7 = PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelLeft/Button/g").gameObject;
        // Lets a drag that starts on a header scroll the panel the header sits in.
        m1.AddComponent<UIDragScrollView>();
        m2.AddComponent<UIDragScrollView>();
        m3.AddComponent<UIDragScrollView>();
        m4.AddComponent<UIDragScrollView>();
        m5.AddComponent<UIDragScrollView>();
        m6.AddComponent<UIDragScrollView>();
        m7.AddComponent<UIDragScrollView>();
        // The guard stops a second call from adding the buttons twice.
        if (objlist.Count == 0)
        {
            objlist.Add(m1_1);
            objlist.Add(m1_2);
            objlist.Add(m2_1);
            objlist.Add(m3_1);
            objlist.Add(m4_1);
            objlist.Add(m4_2);
            objlist.Add(m4_3);
            objlist.Add(m4_4);
            objlist.Add(m4_5);
            objlist.Add(m5_1);
            objlist.Add(m6_1);
            objlist.Add(m6_2);
            objlist.Add(m6_3);
            objlist.Add(m7_1);
            objlist.Add(m8_1);
            objlist.Add(m8_2);
        }
    }

   /// <summary>
   /// Refreshes the player's own row first. A full rebuild resets the wrap list to min(maxnum, 50)
   /// rows: maxnum 37 gives 37 rows and maxnum 120 gives 50. It also marks the leader panel for an
   /// update. Calling it again for the same category only refreshes the visible rows.
   /// </summary>
   public void StarInitData()
   {
       InitDataMine();
       if (mNowChoose != imdge)
       {
           imdge = mNowChoose;
           hasSetHreo = true;
           // Category 10 builds WrapUnion and leaves the leader portrait's visibility as
           // DealClickUIButton set it.
           if (mNowChoose==10)
           {
               if (proxy.mRankDatas[mNowChoose].maxnum >= 50)
               {
                   PublicFunction.SetPUIWrapContent(WrapUnion, true, 50, 3, new UIEventListener.VoidDelegate(DealClickUIButton), InitItemData, 0);
               }
               else
               {
                   PublicFunction.SetPUIWrapContent(WrapUnion, true, (int)proxy.mRankDatas[mNowChoose].maxnum, 3, new UIEventListener.VoidDelegate(DealClickUIButton), InitItemData, 0);
               }
           }
           else
           {
               // The leader portrait is hidden when the category has no entries.
               PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelBG/SpriteBG/Hero").gameObject.SetActive(proxy.mRankDatas[mNowChoose].maxnum != 0);
               if (proxy.mRankDatas[mNowChoose].maxnum >= 50)
               {
                   PublicFunction.SetPUIWrapContent(Wrap, true, 50, 3, new UIEventListener.VoidDelegate(DealClickUIButton), InitItemData, 0);
               }
               else
               {
                   PublicFunction.SetPUIWrapContent(Wrap, true, (int)proxy.mRankDatas[mNowChoose].maxnum, 3, new UIEventListener.VoidDelegate(DealClickUIButton), InitItemData, 0);
               }
           }
           // SpriteTop is shown only when the category is empty.
           PublicFunction.GetComponentByLocalPath<Transform>(base.gameObject, "PanelBG/SpriteBG/SpriteTop").gameObject.SetActive(proxy.mRankDatas[mNowChoose].maxnum == 0);
       }
       else
       {
           InitData();
       }
   }

   /// <summary>
   /// Redraws the visible rows of whichever wrap list belongs to the current category, without
   /// resetting the row count.
   /// </summary>
   public void InitData()
   {
       if (mNowChoose == 10)
       {
           WrapUnion.RefreshList();
       }
       else
       {
           Wrap.RefreshList();
       }
   }

   /// <summary>
   /// Sets a guild flag on a row: the shape sprite is named "Flag" plus the shape number plus one,
   /// padded to three digits, so shape 4 becomes "Flag005". The shape is tinted white and the badge
   /// sprite is hidden.
   /// </summary>
   public void ShowIconSprite(GameObject Obj,NGTLeagueSummary ydata)
   {
       int shape = ydata.leagueFlag.shape;
       UISprite shapeObj = PublicFunction.GetComponentByLocalPath<UISprite>(Obj.gameObject, "shapeSprite");
       UISprite badgeObj = PublicFunction.GetComponentByLocalPath<UISprite>(Obj.gameObject, "badgeSprite");
       shapeObj.color = Color.white;
       shapeObj.spriteName = string.Format("Flag{0:000}", shape + 1);
       badgeObj.enabled = false;
   }

    //设置左上角自己的信息
	public void InitDataMine()
    {
        // Fills the local player's row with name, level, camp flag, guild and score for the
        // current category.
        UILabel LabelFraction = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/Item/Item/LabelFraction1");
        UISprite Pic = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "PanelBG/Item/Item/LabelFraction1/SpriteSign");
        UILabel LabelName = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/Item/Item/LabelName");
        UILabel LabelLv = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/Item/Item/LabelLv");
        UILabel levelAvater = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/Item/Item/Level");
        UILabel LabelFraction1 = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/Item/Item/LabelFraction");
        UISprite Pic1 = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "PanelBG/Item/Item/LabelName/SpriteSign");
        UILabel JunTuan = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/Item/Item/JunTuan");
        UISprite JunTuanSpr = PublicFunction.GetComponentByLocalPath<UISprite>(base.gameObject, "PanelBG/Item/Item/JunTuan/Sprite");
        GameObject JunTuanBg = base.transform.Find("PanelBG/Item/Item/JunTuan/bg").gameObject;
		SetRank(Pic1,info.campID);
        RefreshLabelFractionShow(LabelFraction1, LabelFraction);
        LabelName.text = string.Format("[b]{0}", info.name);
        LabelLv.text = string.Format("[b]{0}", info.level);
        levelAvater.text = string.Format("[b]{0}", info.level);
        if (info.leagueID != 0)
        {
            // A player in a guild gets the guild name and flag shape from the guild proxy's lobby
            // info; any other player gets the placeholder text.
            RefreshLegionShow(info.leagueID != 0, JunTuanSpr, JunTuanBg, JunTuan, proxy2.lobbyGuildInfo.serverInfo.name, proxy2.lobbyGuildInfo.serverInfo.leagueFlag.shape);
        }
        else
        {
            RefreshLegionShow(info.leagueID != 0, JunTuanSpr, JunTuanBg, JunTuan, string.Empty, 0);
        }
        // Builds the localisation key with a fixed length of sixteen characters. Category 3 gives
        // "RankingID1000003" and category 12 gives "RankingID1000012".
        if (mNowChoose <= 9)
        {
            Tips.text = string.Format("[b]{0}", Game.GetLanguageByKey("RankingID100000" + mNowChoose));
        }
        else
        {
            Tips.text = string.Format("[b]{0}", Game.GetLanguageByKey("RankingID10000" + mNowChoose));
        }
        SetUISprite(Pic);
        Pic.enabled = true;
        // NGUI's drawingDimensions holds left, bottom, right and top. The score icon goes to the
        // left edge of the value label, and the camp flag goes to the right edge of the name
        // label.
        Pic.transform.localPosition = new Vector3(LabelFraction.drawingDimensions.x, 0, 0);
        Pic1.transform.localPosition = new Vector3(LabelName.drawingDimensions.z, 0, 0);
	}

    /// <summary>
    /// The caller passes its widgets in swapped order. The first parameter is the widget at path
    /// LabelFraction, which gets the caption. The second is the widget at path LabelFraction1,
    /// which gets the value.
    /// </summary>
    private void RefreshLabelFractionShow(UILabel LabelFraction, UILabel LabelFraction1)
    {
        LabelFraction.text = string.Format(Game.GetLanguageByKey(DBStore.instance.AllRankDic()[mNowChoose].Content));
        // For category 4 the player's own score is capped at 15, and the capped value is written
        // back into the proxy: 18 becomes 15.
        if (proxy.mRankDatas[mNowChoose].mSelfScore >= 15 && mNowChoose == 4)
        {
            proxy.mRankDatas[mNowChoose].mSelfScore = 15;
        }
        // Categories 5 to 9 show the player's battle power rather than the stored score. Category
        // 10 shows the proxy's mypower under a fixed caption. All others show the config Sign
        // prefix followed by the stored score.
        if (mNowChoose == 5 || mNowChoose == 6 || mNowChoose == 9 || mNowChoose == 7 || mNowChoose == 8)
        {
            LabelFraction1.text = string.Format("[b]{0}", info.battlePower);
        }
        else if (mNowChoose == 10)
        {
            LabelFraction1.text = string.Format("[b]{0}", proxy.mypower);
            LabelFraction.text = string.Format(Game.GetLanguageByKey("RankingID1000001"));
        }
        else
        {
            LabelFraction1.text = string.Format("[b]{0}{1}", DBStore.instance.AllRankDic()[mNowChoose].Sign, proxy.mRankDatas[mNowChoose].mSelfScore);
        }
    }

    /// <summary>
    /// Shared by the player's own row, list rows and the leader panel. With a guild it shows the
    /// flag sprite and hides the background. Without one it shows the background and the localised
    /// placeholder text.
    /// </summary>
    private void RefreshLegionShow(bool showShape, UISprite LegionSpr, GameObject LegionBg, UILabel LegionName, string Name, int shapeIndex)
    {
        if (showShape == true)
        {
            LegionSpr.gameObject.SetActive(true);
            LegionBg.SetActive(false);
            LegionName.text = string.Format("[b]{0}",Name);
            LegionSpr.spriteName = string.Format("Flag{0:000}", shapeIndex + 1);
        }
        else
        {
            LegionSpr.gameObject.SetActive(false);
            LegionBg.SetActive(true);
            LegionName.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000016"));
        }
    }

    //设置每个进行排名的信息
    private void InitItemData(GameObject item, int index)
    {
        // Called by the wrap list for each visible row. Each row is either filled from cached data
        // or switched to its placeholder background. Each cache entry has three states: absent
        // means never requested, present with null data means a request is pending, and present
        // with data means it can be shown.
        UISprite SpriteBG = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG");
        UILabel LabelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelName");
        UILabel LabelLv = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelLv");
        UILabel LabelFraction = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelFraction");
        UILabel LabelFraction1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelFraction1");
        UISprite Pic = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/LabelFraction1/SpriteSign");
        UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteIcon");
        GameObject Icon1 = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/SpriteIcon1").gameObject;
        UISprite Pic1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/LabelName/SpriteSign");
        UILabel LabelGang = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelGang");
        UILabel JunTuan = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/JunTuan");
        UISprite JunTuanSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/JunTuan/Sprite");
        UISprite JunTuanBg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/JunTuan/bg");
        UILabel LabelLevel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/Level");

        // Default caption; the guild path replaces it below.
        LabelFraction.text = string.Format(Game.GetLanguageByKey(DBStore.instance.AllRankDic()[mNowChoose].Content));
        // Draws the rank badge or the rank number before any data check, so placeholder rows still
        // show their position.
        RefreshTopShow(item, index);
        // Guild rows are keyed in guildPages by rank, which is index plus one.
        if (mNowChoose == 10)
        {
            int pageSize = 0;
            // Guild page size comes from guild config row 29.
            int.TryParse(DBStore.instance.GuildBaseDic()[29].Value, out pageSize);
            if (proxy.guildPages.ContainsKey((uint)(index + 1)))
            {
                if (proxy.guildPages[(uint)(index + 1)] != null)
                {
                    // Rows switch between content and placeholder by swapping the scales of Item
                    // and LabelBG between 1 and 0.00001, not by deactivating them.
                    PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(1, 1, 1);
                    PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
                    NGTLeagueSummary ydata = proxy.guildPages[(uint)(index + 1)];
                    LabelLv.text = string.Format("[b]{0}", ydata.level);
                    LabelName.text = string.Format("[b]{0}", ydata.name);
                    LabelLevel.text = string.Format("[b]{0}", ydata.level);
                    Pic1.enabled = false;
                    Pic.enabled = true;
                    LabelGang.gameObject.SetActive(true);
                    JunTuan.gameObject.SetActive(false);
                    LabelGang.text = string.Format(Game.GetLanguageByKey("LingKai1015023"), ydata.leaderName);
                    LabelFraction.text = string.Format(Game.GetLanguageByKey("LingKai1015024"));
                    LabelFraction1.text = string.Format("[b]{0}", ydata.power);
                    ShowIconSprite(Icon1, ydata);
                    Icon.gameObject.SetActive(false);
                    Icon1.gameObject.SetActive(true);
                    // The player's own guild row gets a pale yellow tint; every other row is reset
                    // to white because row objects are reused.
                    if (info.leagueID == ydata.id)
                    {
                        SpriteBG.color = new Color(1, 1, 0.6f, 1);
                    }
                    else
                    {
                        SpriteBG.color = new Color(1, 1, 1, 1);
                    }
                    // On a fresh build, row 0 fills the leader panel with guild details, and the
                    // player model texture is hidden.
                    if (index == 0 && hasSetHreo == true)
                    {
                        herotextrue.gameObject.SetActive(false);
                        HeroName.text = string.Format("[b]{0}", ydata.name);
                        HeroLv.text = string.Format("[b]{0}", ydata.level);
                        HeroGangSpr.gameObject.SetActive(true);
                        heroGangBg.SetActive(false);
                        // Removes the two NGUI colour tags that the localised format adds around
                        // the leader name, so the panel uses its own label colour.
                        HeroGang.text = string.Format(Game.GetLanguageByKey("LingKai1015023"), ydata.leaderName).Replace("[8D7871]", string.Empty).Replace("[513B2D]", string.Empty);
                        int shape = ydata.leagueFlag.shape;
                        HeroGangSpr.spriteName = string.Format("Flag{0:000}", shape + 1);
                    }
                }
                else
                {
					// A null entry means the page was requested and has not arrived yet, so only
					// the placeholder is shown.
					PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
					PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1); 
                    return;
                }
            }
            else
            {
                // The first row of a page to be filled sends the request for its page, index /
                // pageSize. With a page size of 10, index 23 asks for page 2.
                proxy.SendReqGuildList((uint)(index / pageSize));
                // Marks the pageSize ranks of this row's page as pending, so later rows in that
                // range do not ask again. Index 23 with a page size of 10 marks ranks 21 to 30.
                int pageStart = index - index % pageSize;
                for (int i = 0; i < pageSize; i++)
                {
                    if (!proxy.guildPages.ContainsKey((uint)(pageStart + i + 1)))
                    {
                        proxy.guildPages.Add((uint)(pageStart + i + 1), null);
                    }
                }
                if (!proxy.guildPages.ContainsKey((uint)(index + 1)))
                {
                    proxy.guildPages.Add((uint)(index + 1), null);
                }
				PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
				PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1); 
                return;
            }
            return;
        }
        // No cached entry yet: ranks index+1 to index+10, clamped to mMaxNum, are seeded with one
        // shared placeholder object. Its ranknum ends at the last rank added, so index 10 seeds
        // ranks 11 to 20 with ranknum 20.
        if (proxy.GetRankDatas(mNowChoose, (uint)(index + 1)) == null)
        {
            RankProxy.RankDatas data = new RankProxy.RankDatas();
            data.data = null;
            for (int i = 0; i < 10; i++)
            {
                if (index + 1 + i <= mMaxNum)
                {
                    data.ranknum = (uint)(index + 1 + i);
                    if (!proxy.mRankDatas[mNowChoose].Dic.ContainsKey((uint)(index + 1 + i)))
                    {
                        proxy.mRankDatas[mNowChoose].Dic.Add((uint)(index + 1 + i), data);
                    }
                }
            }
            // Arena categories ignore the index and request their whole zone list.
            SendReqAreRankingByChoose(index);
			PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
			PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1); 
        }
        else
        {
            // Logs a warning saying the click came too fast and shows the placeholder when the
            // category's dictionary is missing.
            if (!proxy.mRankDatas.ContainsKey(mNowChoose))
            {
                Debug.LogWarning("点击太快了！！！");
				PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
				PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1); 
                return;
            }
            // The entry exists but its data is still pending.
            if (proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).data == null)
            {
				PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
				PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1, 1, 1); 
            }
            else
            {
                RoleShowInfo ydata = proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).data;
                // Fills the leader panel from the first row of a fresh build. Clearing the flag
                // keeps later refreshes from loading the model again.
                if (index == 0 && hasSetHreo == true)
                {
                    herotextrue.gameObject.SetActive(true);
                    hasSetHreo = false;
                    avatarId = (int)ydata.avatarId;
                    // Moves the name label to y -150 and keeps its x and z.
                    HeroName.transform.localPosition = new Vector3(HeroName.transform.localPosition.x, -150, HeroName.transform.localPosition.z);
                    HeroName.text = string.Format("[b]{0}", ydata.roleName);
                    HeroLv.text = string.Format("[b]{0}", ydata.level);
                    RefreshLegionShow(ydata.leagueName != string.Empty, HeroGangSpr, heroGangBg, HeroGang, ydata.leagueName, ydata.leagueFlag);
                    // Category 15 takes the model from the entry's ud value; other categories use
                    // the avatar id. SetHeroModel always positions the model by avatarId.
                    if (mNowChoose == 15)
                    {
                        // The load is asynchronous; SetHeroModel receives the result.
                        avatarId = (int)proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).ud;
                        Game.GetResourceManager().LoadResByKey(GetModel((int)proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).ud), SetHeroModel, null);
                    }
                    else
                    {
                        Game.GetResourceManager().LoadResByKey(GetModel((int)ydata.avatarId), SetHeroModel, null);
                    }
                }
				PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").transform.localScale = new Vector3(1, 1, 1);
				PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f); 
                // The player's own entry gets the pale yellow tint; every other row is reset to
                // white because row objects are reused.
                if (info.userID == ydata.roleId)
                {
                    SpriteBG.color = new Color(1, 1, 0.6f, 1);
                }
                else
                {
                    SpriteBG.color = new Color(1, 1, 1, 1);
                }
                Icon.gameObject.SetActive(true);
                Icon1.gameObject.SetActive(false);
                // Category 15 builds the portrait from ud as well. Each portrait's collider is
                // disabled so that clicks pass to the row's buttons.
                if (mNowChoose == 15)
                {
                    (SetPic(Icon.gameObject, (int)proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).ud, 20, proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).data.level, IconType.PlayerIcon, ydata.campTitle).GetComponent<BoxCollider>()).enabled = false;
                }
                else
                {
                    (SetPic(Icon.gameObject, (int)ydata.avatarId, 20, ydata.level, IconType.PlayerIcon, ydata.campTitle).GetComponent<BoxCollider>()).enabled = false;
                }
                // Same cap of 15 for category 4 as on the player's own row, written back into the
                // cached entry.
                if (proxy.mRankDatas[mNowChoose].Dic[(uint)(index + 1)].rankscord >= 15 && mNowChoose == 4)
                {
                    proxy.mRankDatas[mNowChoose].Dic[(uint)(index + 1)].rankscord = 15;
                }
                // Categories 5 to 9 show main formation power; the others show the config Sign
                // prefix followed by the entry's score.
                if (mNowChoose == 5 || mNowChoose == 6 || mNowChoose == 9 || mNowChoose == 7 || mNowChoose == 8)
                {
                    LabelFraction1.text = string.Format("[b]{0}", ydata.mainFormPower);
                }
                else
                {
                    LabelFraction1.text = string.Format("[b]{0}{1}", DBStore.instance.AllRankDic()[mNowChoose].Sign, proxy.mRankDatas[mNowChoose].Dic[(uint)(index + 1)].rankscord);
                }
                LabelLv.text = string.Format("[b]{0}", ydata.level);
                LabelName.text = string.Format("[b]{0}", ydata.roleName);
                LabelLevel.text = string.Format("[b]{0}", ydata.level);
                // The sign icons are placed from the labels' drawn edges only after their text has
                // been set.
                Pic.transform.localPosition = new Vector3(LabelFraction1.drawingDimensions.x, 0, 0);
                Pic.enabled = true;
                SetUISprite(Pic);
                Pic1.transform.localPosition = new Vector3(LabelName.drawingDimensions.z, 0, 0);
                SetRank(Pic1, ydata.campId);
                JunTuan.gameObject.SetActive(true);
                LabelGang.gameObject.SetActive(false);
                // Unlike the leader panel, this check also treats a null guild name as having no
                // guild.
                RefreshLegionShow(!string.IsNullOrEmpty(ydata.leagueName), JunTuanSprite, JunTuanBg.gameObject, JunTuan, ydata.leagueName, ydata.leagueFlag);
            }
        }
    }

    /// <summary>
    /// Rows with index 0 to 2 get a badge sprite with suffix 1 to 3 and an empty number label.
    /// Later rows hide the badge and show index plus one, so index 7 shows "8".
    /// </summary>
    private void RefreshTopShow(GameObject item, int index)
    {
        UISprite Top = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteTop");
        UILabel TopName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelTop");
        if (index <= 2)
        {
            Top.enabled = true;
            Top.spriteName = "Sanguo_UI_Bleitai_nb" + (index + 1);
            Top.MakePixelPerfect();
            TopName.text = null;
        }
        else
        {
            Top.enabled = false;
            TopName.text = string.Format("[b]{0}", index + 1);
        }
    }

    /// <summary>
    /// Callback for the model load. The old model is destroyed first, even when the load returned
    /// nothing, so at most one model is ever shown. The new one gets uniform scale 320 and a yaw of
    /// 150 degrees. Its position is the first three values from GetVector3(avatarId), lowered by
    /// 50.
    /// </summary>
    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        if (obj != null)
        {
            GameObject loadObj = Instantiate(obj) as GameObject;
            float scale = loadObj.transform.localScale.x;
            float modelScale = 320;
            loadObj.transform.parent = heroModel1.transform;
            loadObj.transform.localEulerAngles = new Vector3(0, 150, 0);
            loadObj.transform.localScale = new Vector3(modelScale,modelScale,modelScale);
            loadObj.transform.localPosition = new Vector3(GetVector3(avatarId)[0],GetVector3(avatarId)[1],GetVector3(avatarId)[2]);  
            loadObj.transform.localPosition -= new Vector3(0,50,0);
            heroModel = loadObj;
        }
    }

    /// <summary>
    /// Camp 0 hides the flag. Camps 1 to 4 each pick a flag sprite, and any other value keeps the
    /// previous sprite name. The scale is set to half in every case.
    /// </summary>
    private void SetRank(UISprite spr, int rank)
    {
        if (rank == 0)
        {
            spr.enabled = false;
        }
        else
        {
            spr.enabled = true;
            if (rank == 1)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_wei";
            }
            if (rank == 2)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_shu";
            }
            if (rank == 3)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_wu";
            }
            if (rank == 4)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_qun";
            }
            spr.MakePixelPerfect();
        }
        spr.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
    }

    /// <summary>
    /// The score icon comes from the current category's config row; a null icon hides the sprite.
    /// </summary>
    private void SetUISprite(UISprite spr)
    {
        if (DBStore.instance.AllRankDic()[mNowChoose].Icon != null)
        {
            spr.enabled = true;
            spr.spriteName = DBStore.instance.AllRankDic()[mNowChoose].Icon;
        }
        else
        {
            spr.enabled = false;
        }
    }

    /// <summary>
    /// Reuses a child called BtnIcon if one exists; otherwise the still-null icons is passed to
    /// GetIconByKey to create a new one. Either way the icon is reparented and reset to scale 0.8.
    /// Its collider is enabled and routed to the shared handler, and the icon is returned so
    /// callers can change the collider.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id, int ph, int num, IconType icon, int tld)
    {
        bool typesign = false;
        GameObject icons = null;
        Transform grand = objs.transform; // 得父物体身份信息
        for (int i = 0; i < grand.childCount; i++)
        {
            GameObject child = grand.GetChild(i).gameObject;
            if (child.name == "BtnIcon") // 判断是否是要更改身份信息
            {
                icons = Game.GetResourceManager().GetIconByKey(child, id, icon, ph, IconSize.Fine);
                typesign = true;
            }
        }
        if (!typesign) // 身份信息不存在就创建
        {
            icons = Game.GetResourceManager().GetIconByKey(icons, id, icon, ph, IconSize.Fine);
        }
        icons.transform.parent = objs.transform; // 设定父物体
        icons.transform.localPosition = new Vector3(0, 0, 0);
        icons.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        icons.name = "BtnIcon";
        icons.GetComponent<BoxCollider>().enabled = true; // 根据具体情况设定是否开启碰撞
        UIEventListener.Get(icons.gameObject).onClick = DealClickUIButton; // 设置点击事件
        icons.GetComponent<UIIconManager>().SetPlayerIcon(id, tld);
        return icons;
    }

    //处理按钮

    private void DealClickUIButton(GameObject clickBtn)
    {
        // Every bound collider lands here and is told apart only by its object name. Changing a
        // name in the prefab changes what the click does.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(PlayerRankingWnd.NAME,false);
        }
        else if (clickBtn.name.Equals("Choose"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0);
            int index = 0;
            // The row index comes from the great-grandparent's name: a row named "4" looks up rank
            // 5.
            int.TryParse(clickBtn.transform.parent.parent.parent.gameObject.name, out index);
            // Guild rows cannot be clicked through; the audio before this still plays.
            if (mNowChoose == 10)
            {
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo self = playerProxy.playerBaseInfo;
            ChatProxy chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
            // Opens the role window and asks for details of the player at the clicked rank.
            chatProxy.SendReqChatInfo(proxy.GetRankDatas(mNowChoose, (uint)(index + 1)).data.roleId);
        }
        else if (clickBtn.name.Equals("a"))
        {
            // A header click selects its group's first button, but only while that button is
            // inactive.
            if (!m1_1.activeSelf)
            {
                SetLight(m1_1);
            }
        }
        else if (clickBtn.name.Equals("b"))
        {
            if (!m2_1.activeSelf)
            {
                SetLight(m2_1);
            }
        }
        else if (clickBtn.name.Equals("c"))
        {
            if (!m3_1.activeSelf)
            {
                SetLight(m3_1);
            } 
        }
        else if (clickBtn.name.Equals("d"))
        {
            if (!m4_1.activeSelf)
            {
                SetLight(m4_1);
            }
        }
        else if (clickBtn.name.Equals("e"))
        {
            if (!m5_1.activeSelf)
            {
                SetLight(m5_1);
            }
        }
        else if (clickBtn.name.Equals("f"))
        {
            if (!m6_1.activeSelf)
            {
                SetLight(m6_1);
            }
        }
        else if (clickBtn.name.Equals("g"))
        {
            if (!m7_1.activeSelf)
            {
                SetLight(m7_1);
            }
        }
        else
        {
            // Every numbered button hides the guild panel first. Any other collider brings back
            // the narrow layout only if that panel is already hidden.
            if (clickBtn.name.Equals("1") || clickBtn.name.Equals("15") || clickBtn.name.Equals("16") || objlist.Exists(o => clickBtn.name.Equals(o.name)))
            {
                PanelShowUnionList.SetActive(false);
            }
            // Category 10 switches to the wide 740-unit layout, hides the leader area and shows
            // the guild list panel.
            if (clickBtn.name.Equals("10"))
            {
                unionList.SetActive(false);
                panelShowObj.SetActive(false);
                herotextrue.gameObject.SetActive(false);
                PanelShowUnionList.SetActive(true);
                spriteBGRight.transform.localPosition = new Vector3(-65,10,0);
                spriteBGRight.width = 740;
                itemObj.transform.localPosition = new Vector3(-65,-258,0);
                itemObj.transform.Find("SpriteBG1").GetComponent<UISprite>().width = 740;
                itemObj.transform.Find("Item").localPosition = new Vector3(-190,0,0);
                rankLabel.transform.localPosition = new Vector3(-366,250,0);
                powerLabel.transform.localPosition = new Vector3(20,250,0);
            }
            else
            {
                if (!PanelShowUnionList.activeSelf)
                {
                    PanelShowUnionList.SetActive(false);
                    unionList.SetActive(true);
                    panelShowObj.SetActive(true);
                    herotextrue.gameObject.SetActive(true);
                    spriteBGRight.transform.localPosition = new Vector3(55, 10, 0);
                    spriteBGRight.width = 500;
                    itemObj.transform.localPosition = new Vector3(55, -258, 0);
                    itemObj.transform.Find("SpriteBG1").GetComponent<UISprite>().width = 500;
                    itemObj.transform.Find("Item").localPosition = new Vector3(-90, 0, 0);
                    rankLabel.transform.localPosition = new Vector3(-140, 250, 0);
                    powerLabel.transform.localPosition = new Vector3(250, 250, 0);
                }
            }
            // Only names that match a numbered button select a category. Other colliders, such as
            // portraits renamed BtnIcon, only get the layout step above.
            for (int i = 0; i < objlist.Count; i++)
            {
                if (clickBtn.name.Equals(objlist[i].name))
                {
                    SetLight(clickBtn);
                }
            }
        }
    }

    /// <summary>
    /// The marker moves and copies the button's label before the same-category check, so clicking
    /// the current category moves the highlight and changes nothing else. A name that cannot be
    /// parsed becomes category 0.
    /// </summary>
    private void SetLight(GameObject clickBtn)
    {
        mLight.gameObject.SetActive(true);
        mLight.transform.position = clickBtn.transform.position;
        PublicFunction.GetComponentByLocalPath<UILabel>(mLight.gameObject, "Label").text = PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Label").text;
        int index = 0;
        int.TryParse(clickBtn.transform.name, out index);
        if (mNowChoose == index)
        {
            return;
        }
        mNowChoose = index;
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // Moves the group marker to the header of the category's range: 1–2 a, 3 b, 4 c, 5–9 d, 10
        // e, 11–13 f, 14 g. Categories 15 and 16 leave it where it is.
        if (mNowChoose == 1 || mNowChoose == 2)
        {
           mLight1.transform.position = m1.transform.position;
        }
        else if (mNowChoose == 3)
        {
            mLight1.transform.position = m2.transform.position;
        }
        else if (mNowChoose == 4)
        {
            mLight1.transform.position = m3.transform.position;
        }
        else if (mNowChoose == 5 || mNowChoose == 6 || mNowChoose == 7 || mNowChoose == 8 || mNowChoose == 9)
        {
            mLight1.transform.position = m4.transform.position;
        }
        else if (mNowChoose == 10)
        {
            mLight1.transform.position = m5.transform.position;
        }
        else if (mNowChoose == 11 || mNowChoose == 12 || mNowChoose == 13)
        {
            mLight1.transform.position = m6.transform.position;
        }
        else if (mNowChoose == 14)
        {
            mLight1.transform.position = m7.transform.position;
        }
        UILabel LabelName = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBG/SpriteBG/LabelName");
        LabelName.text = string.Format(Game.GetLanguageByKey(DBStore.instance.AllRankDic()[mNowChoose].Content));
        // For a new category, ranks 1 to 10 are seeded with one shared pending placeholder and the
        // first request is sent. The list is not rebuilt here.
        if (!proxy.mRankDatas.ContainsKey(mNowChoose))
        {
            RankProxy.MainRankDatas tData = new RankProxy.MainRankDatas();
            tData.actid = (uint)mNowChoose;
            proxy.mRankDatas.Add((int)tData.actid, tData);
            RankProxy.RankDatas ydata = new RankProxy.RankDatas();
            ydata.data = null;
            for (int i = 0; i < 10; i++)
            {
                if (1 + i <= mMaxNum)
                {
                    ydata.ranknum = (uint)(1 + i);
                    proxy.mRankDatas[mNowChoose].Dic.Add(ydata.ranknum, ydata);
                }
            }
            SendReqAreRankingByChoose();
        }
        else
        {
            // An already cached category is rebuilt or refreshed at once from the cache.
            StarInitData();
        }
    }

    /// <summary>
    /// Arena categories 5, 6, 9, 7 and 8 request a zone ranking whose zone comes from arena config
    /// rows 37, 33, 35, 36 and 34, with rows 35 and 36 in the order of categories 7 and 8;
    /// UInt32.Parse throws if a row is not numeric. Other categories request ranks index+1 to
    /// index+10: index 0 asks for 1 to 10, while index 40 gives 51, which is over 50, so it asks
    /// for 41 to 50.
    /// </summary>
    private void SendReqAreRankingByChoose(int index = 0)
    {
        if (mNowChoose == 5)
        {
            proxy.SendReqArenaZoneRanking(UInt32.Parse(DBStore.instance.getArenaBase(37).Value));
        }
        else if (mNowChoose == 6)
        {
            proxy.SendReqArenaZoneRanking(UInt32.Parse(DBStore.instance.getArenaBase(33).Value));
        }
        else if (mNowChoose == 9)
        {
            proxy.SendReqArenaZoneRanking(UInt32.Parse(DBStore.instance.getArenaBase(34).Value));
        }
        else if (mNowChoose == 7)
        {
            proxy.SendReqArenaZoneRanking(UInt32.Parse(DBStore.instance.getArenaBase(35).Value));
        }
        else if (mNowChoose == 8)
        {
            proxy.SendReqArenaZoneRanking(UInt32.Parse(DBStore.instance.getArenaBase(36).Value));
        }
        else
        {
            if (index + 1 + 10 <= mMaxNum)
            {
                proxy.SendReqRankList(mNowChoose, index + 1, index + 10);
            }
            else
            {
                proxy.SendReqRankList(mNowChoose, index + 1, mMaxNum);
            }
        }
    }

    /// <summary>
    /// Looks in the hero table first, so an id found in both tables gets the hero's model. An
    /// unknown id logs a warning and returns null.
    /// </summary>
    public string GetModel(int id)
    {
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return DBStore.instance.HeroDic()[id].Model;
        }
        else if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            return DBStore.instance.RoleAvatarDic()[id].Model;
        }
        else
        {
            Debug.LogWarning("HeroId Error = " + id);
            return null;
        }
    }

    /// <summary>
    /// Same lookup order as GetModel. It returns the NewScale list, whose first three values
    /// SetHeroModel uses as the model's local position.
    /// </summary>
    public List<int> GetVector3(int id)
    {
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return DBStore.instance.HeroDic()[id].NewScale;
        }
        else if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            return DBStore.instance.RoleAvatarDic()[id].NewScale;
        }
        else
        {
            Debug.LogWarning("HeroId Error = " + id);
            return null;
        }
    }
}

/*
 * Drives a guild PVE chapter window: on start it wires click handlers, gets its proxies and the
 * guild chapter table, and asks the camp proxy for the league PVE list. InitPropsList then points
 * mListGangData at that list, sizes a wrapping list in rows of EachTypeNum entries and lets
 * InitItemDataMain fill each row, cloning entry slots as needed. Each filled entry writes its data
 * index into its own label, and the Buy click handler reads that index back to find the entry.
 * Entries 0 to 5 also cache a countdown label, which Update refreshes once per second after the
 * proxy's timer ticks.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

using UnityEngine;
using SanGuo.Protocol;

public class HRSceneGangWndComponent : MonoBehaviour
{
    public bool DebugSign = true;

    /// <summary>
    /// Number of entries in mListGangData, set by InitPropsList; InitItemDataMain hides any slot
    /// whose entry index reaches it.
    /// </summary>
    public int num;
    /// <summary>
    /// Passed to the wrap list's first field on each InitPropsList call.
    /// </summary>
    public float line;
    public PUIWrapContent mGameObjectItems;
    /// <summary>
    /// After MoniTest this refers to the same list object as the proxy's mLeaguePveList, so changes
    /// the proxy makes to that list show here.
    /// </summary>
    protected List<TLeaguePve> mListGangData = new List<TLeaguePve>();

    private CampProxy proxy;
    private PlayerProxy playerProxy;
    private GuildProxy guildProxy;
    /// <summary>
    /// Seconds accumulated since the last countdown refresh; Update calls TimeDown once it reaches
    /// 1, and TimeDown resets it.
    /// </summary>
    private float timedd = 0;

    /// <summary>
    /// Points mListGangData at the proxy's list; it has to run before any indexing into the list,
    /// which InitPropsList does by calling it first.
    /// </summary>
    void MoniTest()
    {
        mListGangData = this.proxy.mLeaguePveList;
        Debug.Log("mListGangData " + mListGangData.Count);
    }

    private PlayerBaseInfo info = new PlayerBaseInfo();
    /// <summary>
    /// Guild chapter rows keyed by PVE id; every lookup in this class uses pve.unPveID, so an id
    /// missing from the table throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, GuildChapter> mXml = new Dictionary<int, GuildChapter>();
    private int mGoldGong;
    /// <summary>
    /// Entries per wrap-list row, copied from the wrap content's EachPageNum in InitPropsList.
    /// </summary>
    protected int EachTypeNum = 0;
    /// <summary>
    /// Horizontal distance between entry slots in a row, used to place cloned slots.
    /// </summary>
    protected int EachTypeSpacing = 0;
    /// <summary>
    /// Countdown labels of entries 0 to 5, captured in InitItemData so TimeDown can refresh them
    /// without searching the hierarchy.
    /// </summary>
    protected UILabel Text1;
    protected UILabel Text2;
    protected UILabel Text3;
    protected UILabel Text4;
    protected UILabel Text5;
    protected UILabel Text6;

    /// <summary>
    /// Help panel, hidden in Start, shown by BtnAsk and hidden again by CloseFBI1.
    /// </summary>
    private GameObject mFBI1;
    /// <summary>
    /// PVE id held between the Buy confirmation and SendOpenLeaguePve, because the confirmation
    /// callback takes no arguments.
    /// </summary>
    private int unPveID;

    void Start()
    {
        DebugSign = true;

        // The true argument includes inactive children, so buttons that start hidden also get the
        // click handler.
        BoxCollider[] bc = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var vulue in bc)
        {
            UIEventListener listen = UIEventListener.Get(vulue.gameObject);
            listen.onClick = this.DealClickUIButton;
        }

        this.guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        this.playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        this.info = this.playerProxy.playerBaseInfo;

        this.proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        this.mXml = DBStore.instance.GuildChapterDic();
        this.mFBI1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "FBI1").gameObject;
        this.mFBI1.SetActive(false);
        // The list request goes out only after the proxies and the chapter table are in place; the
        // rows themselves are built later through InitPropsList.
        this.proxy.SendLeaguePveList();
        CampProxy.mShowGangSignRedDot = false;
    }


    void Update()
    {
        // Counts up to one second, then refreshes; any time past the second is dropped, because
        // TimeDown sets the counter to 0 rather than subtracting 1.
        if (this.timedd >= 1)
        {
            this.TimeDown();
        }
        else
        {
            this.timedd += Time.deltaTime;
        }
    }

    private void TimeDown()
    {
        // The proxy updates its timers first, so the labels refreshed below show the new remaining
        // seconds.
        this.proxy.UpdateTimeDown();
        this.timedd = 0;

        // Each label belongs to the entry with the same index; these fields are only set once
        // InitItemData has built entries 0 to 5.
        this.InitTimeData(0, this.Text1);
        this.InitTimeData(1, this.Text2);
        this.InitTimeData(2, this.Text3);
        this.InitTimeData(3, this.Text4);
        this.InitTimeData(4, this.Text5);
        this.InitTimeData(5, this.Text6);
    }

    public void RefreshGolds()
    {
        UILabel goldLabel =PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/Gold");

        this.mGoldGong = this.info.gong;

        goldLabel.text = this.mGoldGong.ToString();
    }

    /// <summary>
    /// Updates the buy button that sits beside lab: the parent of lab is the entry slot, whose
    /// Buy/Label, Buy/Spr and Gold children are changed. Nothing happens unless the list holds at
    /// least six entries, so indexes 0 to 5 are always in range.
    /// </summary>
    private void InitTimeData(int i, UILabel lab)
    {
        if (mListGangData.Count > 5)
        {
            UILabel buyLabel = PublicFunction.GetComponentByLocalPath<UILabel>(lab.transform.parent.gameObject, "Buy/Label");
            UISprite buySprite = PublicFunction.GetComponentByLocalPath<UISprite>(lab.transform.parent.gameObject, "Buy/Spr");
            UISprite gold = PublicFunction.GetComponentByLocalPath<UISprite>(lab.transform.parent.gameObject, "Gold");

            // State 1 shows the formatted countdown together with the gold icon; states 0 and 2
            // show the same CampUI00000047 text without the icon; any other state leaves the label
            // text unchanged.
            if (this.mListGangData[i].nState == 1)
            {
                buyLabel.text = string.Format(Game.GetLanguageByKey("CampUI00000048"), PublicFunction.TransTimeSecondIntToString(this.mListGangData[i].unTimeSeconds));
                gold.enabled = true;
            }
            else if (this.mListGangData[i].nState == 0)
            {
                buyLabel.text = Game.GetLanguageByKey("CampUI00000047");
                gold.enabled = false;
            }
            else if (this.mListGangData[i].nState == 2)
            {
                buyLabel.text = Game.GetLanguageByKey("CampUI00000047");
                gold.enabled = false;
            }

            // Fits the sprite to the drawn text: the width is the label's right edge minus its
            // left edge plus 30 of padding, so edges at 120 and 250 give 160; the height is fixed
            // at 45.
            buySprite.SetDimensions((int)buyLabel.drawingDimensions.z - (int)buyLabel.drawingDimensions.x + 30, 45);
        }
    }

    // init item list
    public void InitPropsList(bool resetPosition)
    {
        // Reloads the list and the gold label first, so num and the rows match the proxy's current
        // data.
        this.MoniTest();
        this.RefreshGolds();
        num = this.mListGangData.Count;

        EachTypeNum = this.mGameObjectItems.EachPageNum;
        EachTypeSpacing = this.mGameObjectItems.EachPageSpacing;

        // maxNum is the row count, num divided by EachTypeNum and rounded up: num 6 with 4 per row
        // gives (6 + 2) / 4 = 2, and num 8 also gives 2. num 0 gives 0 rows, and an EachTypeNum of
        // 0 would divide by zero.
        if (num % EachTypeNum == 0)
        {
            this.mGameObjectItems.maxNum = num / EachTypeNum;
        }
        else
        {
            this.mGameObjectItems.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }

        // For 1 to EachTypeNum entries the row count is set to 1.
        if (num <= EachTypeNum && num > 0)
        {
            this.mGameObjectItems.maxNum = 1;
        }

        this.mGameObjectItems.first = line;
        // The wrap list calls InitItemDataMain for each row it shows and routes its clicks to
        // DealClickUIButton.
        this.mGameObjectItems.updateItemCallback = this.InitItemDataMain;
        this.mGameObjectItems.clickCallback = this.DealClickUIButton;

        this.mGameObjectItems.Reset(resetPosition);
        // Four or fewer rows are shown without scrolling, so the parent scroll view is switched
        // off; more rows switch it back on.
        if (this.mGameObjectItems.maxNum <= 4)
        {
            this.mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            this.mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// Fills one row. The template child named Item shows the row's first entry, and the sibling
    /// slots Item0, Item1 and so on show the rest; any slot missing from the row is cloned from the
    /// template.
    /// </summary>
    private void InitItemDataMain(GameObject item, int index)
    {
        List<bool> mlistbool = new List<bool>();
        GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> mlistgo = new List<GameObject>();
        // Slot flags cover EachTypeNum - 1 slots, one fewer than the row size, because the
        // template itself holds the first entry.
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            mlistbool.Add(false);
        }

        Transform parentTra = go.transform.parent;
        // Marks the slots already present among the template's siblings, so a row that the wrap
        // list reuses does not gain duplicate clones.
        for (int i = 0; i < parentTra.childCount; i++)
        {
            GameObject subItem = parentTra.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (subItem.name == "Item" + j)
                {
                    mlistbool[j] = true;
                    mlistgo.Add(subItem);
                }
            }
        }

        for (int i = 0; i < mlistbool.Count; i++)
        {
            if (!mlistbool[i])
            {
                // Clone i sits (i + 1) spacings to the right of the template, so a spacing of 200
                // puts Item0 at +200 and Item1 at +400. It gets its own click handlers because
                // Start registered only the colliders that existed at that time.
                GameObject itemCopy = GameObject.Instantiate(go) as GameObject;
                itemCopy.transform.parent = go.transform.parent;
                itemCopy.transform.localPosition = new Vector3(go.transform.localPosition.x + (i + 1) * EachTypeSpacing, go.transform.localPosition.y, go.transform.localPosition.z);
                itemCopy.transform.localScale = Vector3.one;
                itemCopy.name = "Item" + i;
                mlistbool[i] = true;
                mlistgo.Add(itemCopy);
                BoxCollider[] bc = itemCopy.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (var vulue in bc)
                {
                    UIEventListener listen = UIEventListener.Get(vulue.gameObject);
                    listen.onClick = this.DealClickUIButton;
                }
            }
        }
        // Turns the row index into the first entry index: row 2 with 3 entries per row starts at
        // entry 6.
        index *= EachTypeNum;
        this.InitItemData(go, index);

        // Slot i shows entry index + i + 1. For example, with base 3 and num 5, Item0 shows entry
        // 4, while Item1 would show entry 5, which is not below num, so it is hidden.
        for (int i = 0; i < mlistgo.Count; i++)
        {
            if (index + i + 1 >= this.num)
            {
                mlistgo[i].SetActive(false);
            }
            else
            {
                mlistgo[i].SetActive(true);
                this.InitItemData(mlistgo[i], index + i + 1);
            }
        }
    }
    /// <summary>
    /// Writes one entry's data into a slot. The slot's own UILabel gets the entry index, which the
    /// Buy handler parses back to find the entry, so this text has to stay a plain number.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();

        TLeaguePve pve = this.mListGangData[index];

        UILabel tipLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon/Tip");
        UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        UISprite buttonSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "An");
        UISprite bgSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "bg");
        UISprite Icon1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "bg/Icon1");
        UISprite Icon2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "bg/Icon2");
        // Shrinks the An popup to almost zero scale to hide it; an Ico click restores scale 1, and
        // an IcoAn click shrinks it again.
        buttonSprite.transform.localScale = new Vector3(0.0001f, 0.0001f, 1);
        UILabel buttonLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "An/Label");

        buttonLabel.text = string.Format("[b]{0}\n{1}", Game.GetLanguageByKey(this.mXml[(int)pve.unPveID].SuggestLv), Game.GetLanguageByKey(this.mXml[(int)pve.unPveID].DropDes));

        // Only entries 0 to 5 get a difficulty sprite, a tip and a cached countdown label; later
        // entries keep whatever the slot showed before.
        switch (index)
        {
            case 0:
                this.Text1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text1");
                this.InitTimeData(index, this.Text1);
                iconSprite.spriteName = string.Format("SG_UI_Difficul_A");
                tipLabel.text = string.Format("[b][ffea91]{0}", Game.GetLanguageByKey("GuildChapterUI0005"));
                break;
            case 1:
                this.Text2 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text1");
                this.InitTimeData(index, this.Text2);
                iconSprite.spriteName = string.Format("SG_UI_Difficul_B");
                tipLabel.text = string.Format("[b][ffea91]{0}", Game.GetLanguageByKey("GuildChapterUI0006"));
                break;
            case 2:
                this.Text3 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text1");
                this.InitTimeData(index, this.Text3);
                iconSprite.spriteName = string.Format("SG_UI_Difficul_C");
                tipLabel.text = string.Format("[b][ffea91]{0}", Game.GetLanguageByKey("GuildChapterUI0007"));
                break;
            case 3:
                this.Text4 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text1");
                this.InitTimeData(index, this.Text4);
                iconSprite.spriteName = string.Format("SG_UI_Difficul_D");
                tipLabel.text = string.Format("[b][ffea91]{0}", Game.GetLanguageByKey("GuildChapterUI0008"));
                break;
            case 4:
                this.Text5 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text1");
                this.InitTimeData(index, this.Text5);
                iconSprite.spriteName = string.Format("SG_UI_Difficul_E");
                tipLabel.text = string.Format("[b][ffea91]{0}", Game.GetLanguageByKey("GuildChapterUI0009"));
                break;
            case 5:
                this.Text6 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text1");
                this.InitTimeData(index, this.Text6);
                iconSprite.spriteName = string.Format("SG_UI_Difficul_F");
                tipLabel.text = string.Format("[b][ffea91]{0}", Game.GetLanguageByKey("GuildChapterUI0010"));
                break;
        }

        iconSprite.MakePixelPerfect();

        // Entries whose OpenGuildLv is above the guild's level are tinted black with Icon1 and
        // Icon2 hidden; the Buy handler checks the same level before opening an entry.
        if (this.guildProxy.lobbyGuildInfo.serverInfo.level >= this.mXml[(int)pve.unPveID].OpenGuildLv)
        {
            iconSprite.color = new Color(1, 1, 1);
            bgSprite.color = new Color(1, 1, 1);

            Icon1.gameObject.SetActive(true);
            Icon2.gameObject.SetActive(true);
        }
        else
        {
            iconSprite.color = new Color(0, 0, 0);
            bgSprite.color = new Color(0, 0, 0);

            Icon1.gameObject.SetActive(false);
            Icon2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Dispatches every registered click by the clicked object's name; clicks on objects with other
    /// names do nothing.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(PlayerGangWnd.NAME, false);
            ArmyMainProxy.SendReqLeagueMainInfo();
        }
        else if (clickBtn.name.Equals("Refresh"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            EmbattleSceneWnd.OpenEmbattleData open_embult_data = new EmbattleSceneWnd.OpenEmbattleData();
            open_embult_data.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
            Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, open_embult_data, EUILayer.MaxLayer);
        }
        else if (clickBtn.name.Equals("Buy"))
        {
            // The Buy button's parent is the entry slot, whose label holds the entry index; if the
            // parse fails, yy stays 0 and the first entry is used.
            int yy = 0;
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out yy);
            TLeaguePve pve = this.mListGangData[yy];

            UILabel buttonLabel = PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Label");

            // The button text tells the states apart: the CampUI00000047 text appears for states 0
            // and 2, so this branch tries to open the chapter, while the countdown text of state 1
            // leads to the battle setup in the else branch.
            if (buttonLabel.text == Game.GetLanguageByKey("CampUI00000047"))
            {
                if (this.guildProxy.lobbyGuildInfo.serverInfo.level >= this.mXml[(int)pve.unPveID].OpenGuildLv)
                {
                    // Opening needs a colonel, tleader or brainman role. A tleader or brainman
                    // also needs the permission entry with key 3 set, while a colonel skips that
                    // check.
                    if (this.guildProxy.lobbyGuildInfo.colonel || this.guildProxy.lobbyGuildInfo.tleader || this.guildProxy.lobbyGuildInfo.brainman)
                    {
                        if (this.guildProxy.lobbyGuildInfo.tleader || this.guildProxy.lobbyGuildInfo.brainman)
                        {
                            if(!this.guildProxy.lobbyGuildInfo.tleaderPermissionDic[3u])
                            {
                                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("PermissionTag007"));
                                return;
                            }
                        }


                        // The guild's money has to cover OpenCost. The id is stored in unPveID
                        // before the confirmation opens, so SendOpenLeaguePve can send it if the
                        // player confirms.
                        if (this.guildProxy.lobbyGuildInfo.serverInfo.money >= this.mXml[(int)pve.unPveID].OpenCost)
                        {
                            Game.GetAudioManager().PlayUIAudio(1001, 0);
                            this.unPveID = (int)pve.unPveID;
                            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("CampUI00000043"),
                                this.mXml[(int)pve.unPveID].OpenCost), this.SendOpenLeaguePve, null, null);
                        }
                        else
                        {
                            Game.GetAudioManager().PlayUIAudio(1002, 0);
                            Facade.Instance.SendNotification(1114117, string.Format(Game.GetLanguageByKey("CampUI00000044"), this.mXml[(int)pve.unPveID].OpenCost));
                        }
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(1002, 0);
                        Facade.Instance.SendNotification(1114117, string.Format(Game.GetLanguageByKey("CampUI00000045"), this.mXml[(int)pve.unPveID].OpenCost));
                    }
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1002, 0);
                    Facade.Instance.SendNotification(1114117, string.Format(Game.GetLanguageByKey("CampUI00000046"), this.mXml[(int)pve.unPveID].OpenGuildLv));
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);

                // Fight rows are numbered in blocks of 20 per entry, offset by the entry's
                // progress: entry 1 with progress 3 reads row 20 + 3 + 1 = 24.
                GuildChapterFight fight = DBStore.instance.getGuildChapterFight(20 * yy + (int)pve.progress + 1);

                MonsterBase boss = DBStore.instance.getMonsterBase(fight.MonsterID);

                CampProxy.BattleReady battle = new CampProxy.BattleReady();
                battle.Cost = (uint)this.mXml[(int)pve.unPveID].FightCostExploit;
                battle.CostSign = (uint)12;
                battle.GuardId = (uint)boss.MonsterID;
                battle.GuardName = Game.GetLanguageByKey(boss.Name);
                // The remaining fight count is the chapter maximum minus progress, so a maximum of
                // 10 with progress 3 gives 7.
                battle.NowNum = (uint)this.mXml[(int)pve.unPveID].MaxFightNum - pve.progress;
                battle.MaxNum = (uint)this.mXml[(int)pve.unPveID].MaxFightNum;
                battle.RecommendedCombat = (uint)fight.SuggestFighting;
                battle.giftList = fight.ItemID;
                battle.Sign = SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON;
                battle.Tips = string.Format(Game.GetLanguageByKey("GuildEntranceUI0008"), new object[0]);
                battle.Texts = string.Format("[b]{0}", Game.GetLanguageByKey(this.mXml[(int)pve.unPveID].DropDes));
                battle.unPveID = pve.unPveID;
                // The window is opened with null data, so the prepared battle is placed on the
                // proxy's mBattleReady field just before it opens.
                this.proxy.mBattleReady = battle;
                Game.GetUIManager().OpenWnd(PlayerBattleReadyWnd.NAME, true, true, null, EUILayer.MaxLayer);
            }
        }
        else if (clickBtn.name.Equals("Ico"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);

            // Ico and An are siblings under the entry, so the popup is found through the icon's
            // parent.
            UISprite buttonSprite = PublicFunction.GetComponentByLocalPath<UISprite>(clickBtn.transform.parent.gameObject, "An");
            buttonSprite.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (clickBtn.name.Equals("IcoAn"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);

            // IcoAn sits directly under An, so shrinking its parent hides the popup again.
            clickBtn.transform.parent.localScale = new Vector3(0.0001f, 0.0001f, 1);
        }
        else if (clickBtn.name.Equals("CloseFBI1"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            this.mFBI1.SetActive(false);
        }
        else if (clickBtn.name.Equals("BtnAsk"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            this.mFBI1.SetActive(true);
        }
    }

    private void SendOpenLeaguePve()
    {
        // Sends the id stored when Buy was clicked, since the confirmation callback passes no
        // arguments.
        this.proxy.SendOpenLeaguePve(this.unPveID);
    }
}

/*
 * Draws the soul panel for one hero: a header with the hero icon, fragment count and total soul
 * level, and a wrapped list with one row per soul type listed in the hero's table entry.
 * InitHeroSoul must run first, because it loads the proxies, the table hero and the server hero
 * data that the other methods read. Each row checks the server level of its soul type against
 * HeroSoulSecDic entries to show a locked, upgradable or maxed state, and its button sends the
 * upgrade request. When the server confirms, the owning window calls RefreshHeroSoul, which
 * redraws the header and rows and shows a gain popup on the row that was just upgraded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class HeroSoulWndComponent : MonoBehaviour
{
    public GameObject heroPar;
    public UISprite[] heroSign;

    public PUIWrapContent PUIWC;
    public HeroSoulSkillWnd heroSoulSkillWnd;
    public HeroSignWnd heroSignWnd;
    private ulong heroID;
    private HeroProxy heroProxy;
    private PlayerBagProxy playerBagProxy;
    private PlayerProxy playerProxy;
    private Hero hero;
    private RecruitHero serverHeroInfo;
    public GameObject closeBtn;
    public GameObject heroIcon;
    public UILabel heroSoulLv;
    public UISprite bg;
    public UISprite bg1;
    public GameObject bottom;
  
    /// <summary>
    /// Holds the sum of every soul level in the server soul list, rebuilt by RefreshSouLv. Each row
    /// compares it with its entry's NeedSoulLv to decide whether it is locked.
    /// </summary>
    int curSoulLv;
    /// <summary>
    /// Holds the soul type of the last upgrade sent, and is 0 when none is pending. RefreshHeroSoul
    /// clears it only after PUIWC.RefreshList has redrawn the rows, so the matching row shows its
    /// gain popup during that one redraw.
    /// </summary>
    int curUpSoulId;
    public UISprite shader;
    /// <summary>
    /// Set to false once an upgrade request is sent, so further clicks do nothing until
    /// RefreshHeroSoul sets it back to true.
    /// </summary>
    bool isCanUp = true;
    void Start()
    {
        heroSoulSkillWnd.gameObject.SetActive(false);
        UIEventListener.Get(closeBtn).onClick = MSGClose;
        UIEventListener.Get(shader.gameObject).onClick = MSGClose;
    }

    /// <summary>
    /// Resets the pending upgrade and loads the proxies and hero data used everywhere else. If the
    /// id has no table hero it returns before fetching server data, and nothing is drawn.
    /// </summary>
    public void InitHeroSoul(ulong heroID)
    {
        curUpSoulId = 0;
        this.heroID = heroID;
        heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        hero = DBStore.instance.getHero((int)heroID);
        if (hero == null)
        { 
            return;
        }
        serverHeroInfo = heroProxy.GetRecruitHero(heroID);
        playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        ShowHero();
        ShowHeroSoulSkill();
		
    }
    
    /// <summary>
    /// The order matters here: curUpSoulId must still be set while the list redraws, so that
    /// InitHeroSoulSkill can find the upgraded row.
    /// </summary>
    public void RefreshHeroSoul()
    {
        isCanUp = true;
        ShowHero();
        PUIWC.RefreshList();
        curUpSoulId = 0;
    }


    /// <summary>
    /// Sums the count of every server soul entry; for example, entries with counts 3, 2 and 0 give
    /// curSoulLv 5.
    /// </summary>
    void RefreshSouLv()
    {
        curSoulLv = 0;
        for (int j = 0; j < serverHeroInfo.GetSoulList.Count; j++)
        {
            curSoulLv += (int)serverHeroInfo.GetSoulList[j].count;
        }
    }

    void ShowHero()
    {
        RefreshSouLv();
        UILabel heroName = PublicFunction.GetComponentByLocalPath<UILabel>(heroPar, "Name");
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(heroPar, "Icon");

        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        UILabel debrisNum = PublicFunction.GetComponentByLocalPath<UILabel>(heroPar, "Sum");
        heroName.text = string.Format("{0}", Game.GetLanguageByKey(DBStore.instance.getHero((int)heroID).NameID));
        // Shows the bag count of the hero's fragment item, or 0 when the bag has no entry for that
        // fragment id.
        if (playerBagProxy.heroFragmentItems.ContainsKey((uint)DBStore.instance.getHero((int)heroID).Frag))
        {
            debrisNum.text = string.Format("[b]{0}", playerBagProxy.heroFragmentItems[(uint)DBStore.instance.getHero((int)heroID).Frag].serverInfo.count);
        }
        else
        {
            debrisNum.text = string.Format("[b]{0}", 0); 
        }

        icon.spriteName = "SG_UI_BBag_SPK1";
        icon.MakePixelPerfect();
        icon.transform.localScale = Vector3.one * 0.6f;

        heroSoulLv.text = Game.GetLanguageByKey("HeroSoulShow001") + " " + Game.GetLanguageByKey("Upgrade000002") + curSoulLv;


        // ShowIcon leaves a child named "IconPrefab(Clone)" under heroIcon, which the next line
        // finds in order to set frame, stars, awakening, arms and level from the server data.
        ShowIcon(heroIcon.gameObject, (int)heroID, IconType.HeroIcon, 0.75f);
        UIIconManager icm = heroIcon.transform.Find("IconPrefab(Clone)").GetComponent<UIIconManager>();
        icm.ShowIconHeroFrameSprite((int)serverHeroInfo.EvolutionID);
        icm.SetStar((int)serverHeroInfo.Star, false);
        icm.SetHeroAwake(serverHeroInfo.HeroTalentData.AwakeLevel);
        icm.SetArmsIcon((int)serverHeroInfo.Uid, serverHeroInfo.GetHeroArms.GetLevel);
        icm.SetNewHeroLv((int)serverHeroInfo.Level);
    }

    /// <summary>
    /// Walks the children from last to first, so destroying one does not shift the indexes still to
    /// visit. An existing icon child is passed back to GetIconByKey for reuse, a child named
    /// "Sprite" is kept and shown, and any other child is destroyed. If no icon child existed,
    /// GetIconByKey is called with null to make one.
    /// </summary>
    void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale)
    {
        GameObject heroIcon = null;

        Transform parent = iconPar.transform;
        bool iconIsCreated = false;
        for (int size = parent.childCount - 1; size >= 0; size--)
        {
            GameObject child = parent.GetChild(size).gameObject;
            if (child.name == "IconPrefab(Clone)")
            {
                heroIcon = Game.GetResourceManager().GetIconByKey(child, heroId, iconType, 10, IconSize.Fine);
                iconIsCreated = true;
            }
            else if (child.name == "Sprite")
            {
                child.SetActive(true);
            }
            else
            {
                NGUITools.Destroy(child);
            }
        }

        if (!iconIsCreated)
        {
            heroIcon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }

        // Disables the icon's collider so the icon takes no clicks, places it at zero offset with
        // a uniform scale, and renames it so that later calls and ShowHero find it by name.
        if (heroIcon != null)
        {
            BoxCollider boxCollider = heroIcon.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }
            Transform heroIconTrans = heroIcon.transform;
            heroIconTrans.parent = iconPar.transform;
            heroIconTrans.localPosition = Vector3.zero;
            heroIconTrans.localRotation = Quaternion.identity;
            heroIconTrans.localScale = new Vector3(scale, scale, scale);
            heroIcon.name = "IconPrefab(Clone)";
        }

    }

    /// <summary>
    /// Sizes the wrapped list to the hero's soul types and binds InitHeroSoulSkill as the per-row
    /// fill callback.
    /// </summary>
    void ShowHeroSoulSkill()
    {
        Hero hero = DBStore.instance.getHero((int)heroID);
        PUIWC.maxNum = hero.SoulSkill.Count;
        PUIWC.first = 0;
        PUIWC.updateItemCallback = InitHeroSoulSkill;
        PUIWC.Reset();
        // With fewer than four rows, the panel moves down 65 and both backgrounds and the bottom
        // part shrink or shift by 80; with four or more rows the full layout is used.
        if (hero.SoulSkill.Count < 4)
        {
            gameObject.transform.localPosition = new Vector3(0, -65, 0);
            bg.SetDimensions(375, 255);
            bg1.SetDimensions(404, 409);
            bottom.transform.localPosition = new Vector3(23, -148, 0);
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(0, 0, 0);
            bg.SetDimensions(375, 335);
            bg1.SetDimensions(404, 489);
            bottom.transform.localPosition = new Vector3(23, -228, 0);
        }
        // Scrolling is on only above four rows, so a hero with exactly four soul types shows every
        // row without scrolling.
        if (hero.SoulSkill.Count > 4)
        {
            PUIWC.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        else
        {
            PUIWC.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
    }

    /// <summary>
    /// Returns true only when exactly two growth entries have the attack speed or crit attack id.
    /// For example, ids {ATTACK_SPEED, CRIT_ATTACK} give true, while a single match or three
    /// matches give false.
    /// </summary>
    bool getGrowthData(List<IDCount> Growth)
    {
        List<int> isDataShow = new List<int>(){};
        for (int k = 0; k < Growth.Count; k++)
        { 
            if(Growth[k].id == (int)CommonDefine.HeroProperty.ATTACK_SPEED || Growth[k].id == (int)CommonDefine.HeroProperty.CRIT_ATTACK)
            isDataShow.Add(Growth[k].id);
        }
        if (isDataShow.Count == 2)
        { 
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called by PUIWC to fill a row, where index selects a soul type from hero.SoulSkill.
    /// </summary>
    void InitHeroSoulSkill(GameObject item, int index)
    {
        UISprite soulIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Icon");
        UILabel soulName = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        UILabel debrisNum = PublicFunction.GetComponentByLocalPath<UILabel>(item, "DebrisNum");
        UILabel consumeNum = PublicFunction.GetComponentByLocalPath<UILabel>(item, "ConsumeNum");
        UILabel astrictTips = PublicFunction.GetComponentByLocalPath<UILabel>(item, "AstrictTips");
        UILabel level = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Level");
        GameObject upBtn = PublicFunction.GetComponentByLocalPath<Transform>(item, "Btn").gameObject;
        GameObject lockIcon = PublicFunction.GetComponentByLocalPath<Transform>(item, "lock").gameObject;
        UISpriteAnimation uiEff = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(item, "Eff1/Sprite");
        UILabel eff = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Eff");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
        upBtn.GetComponent<BoxCollider>().enabled = true;

        // For an index beyond the soul type count, the row is left unfilled apart from the
        // re-enabled button collider.
        if (hero.SoulSkill.Count <= index)
        {
            return;
        }
        // soulLv stays 0 when the server list has no entry for this soul type.
        uint soulLv = 0;
        for (int i = 0; i < serverHeroInfo.GetSoulList.Count; i++)
        {
            if (serverHeroInfo.GetSoulList[i].id == hero.SoulSkill[index])
            {
                soulLv = serverHeroInfo.GetSoulList[i].count;
            }
        }
        // heroSoul is the table entry for the next level, capped at the maximum. For example, with
        // maxLv 5, soulLv 2 gives the level 3 entry, and soulLv 5 gives the level 5 entry.
        int maxLv = getMaxLv(hero.SoulSkill[index]);
        HeroSoulSec heroSoul;
        if (soulLv >= maxLv)
        {
            heroSoul = getHeroSoulSecSoulTypeAndSoulLv(hero.SoulSkill[index], maxLv);
        }
        else
        {
            heroSoul = getHeroSoulSecSoulTypeAndSoulLv(hero.SoulSkill[index], (int)soulLv + 1);
        }

        HeroSoulSec curSoul;
        curSoul = getHeroSoulSecSoulTypeAndSoulLv(hero.SoulSkill[index], (int)soulLv);

        HeroSoulSec lastSoul;


        // lastSoul is the entry one level below the current one, and is null at level 0.
        if (soulLv > 0)
        { 
            lastSoul = getHeroSoulSecSoulTypeAndSoulLv(hero.SoulSkill[index], (int)soulLv - 1);
        }
        else
        { 
            lastSoul = null;
        }
        // When no table entry exists for the target level, the row gets no text, colours or
        // handlers.
        if (heroSoul == null)
        {
            return;
        }
        soulName.text = Game.GetLanguageByKey(heroSoul.SoulName);

        level.text = string.Format("[b]{0}/{1}",soulLv,maxLv);
        // The gain popup appears only while an upgrade is pending, and only on the row whose soul
        // type matches curUpSoulId and that has a server entry.
        if (serverHeroInfo.GetSoulList.Count > 0 && curUpSoulId != 0)
        { 
            for (int j = serverHeroInfo.GetSoulList.Count-1; j >= 0; j--)
            {
                if (hero.SoulSkill[index] == curUpSoulId &&  serverHeroInfo.GetSoulList[j].id == hero.SoulSkill[index])
                {
                    // The gain is the first growth stat at the current level minus the previous
                    // level's value, both passed through ShowPropertyGrowLabel. With no previous
                    // level, or no previous growth, the whole current value is used. For example,
                    // 30 now and 20 before shows "+10".
                    float gain = 0;
                    if (soulLv == 0 || lastSoul == null)
                    {
                        if (curSoul.Growth.Count != 0)
                        { 
                            gain = CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)curSoul.Growth[0].id, curSoul.Growth[0].count);
                        }
                    }
                    else
                    {
                        if (curSoul.Growth.Count != 0)
                        {
                            if (lastSoul.Growth.Count == 0)
                            {
                                gain = CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)curSoul.Growth[0].id, curSoul.Growth[0].count);
                            }
                            else
                            {
                                float currentValue = CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)curSoul.Growth[0].id, curSoul.Growth[0].count);
                                float lastValue = CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)curSoul.Growth[0].id, lastSoul.Growth[0].count);
                                gain = currentValue - lastValue;
                            }
                        }
                    }

                    string numType = string.Empty;
                    // When both special stats are present, one combined label is used; otherwise
                    // the name of the first growth property is shown.
                    if (getGrowthData(heroSoul.Growth))
                    {
                        numType = Game.GetLanguageByKey("HeroSoulShow006");
                    }
                    else
                    {
                        numType = Game.GetLanguageByKey(CommonDefine.PropertyType(heroSoul.Growth[0].id).name);
                    }
                    eff.text = string.Format("{0} +{1}", numType, gain);

                    // A clone of the eff label is activated at the same spot and destroyed after
                    // 0.8 seconds, so each upgrade gets its own floating popup.
                    GameObject effClone = GameObject.Instantiate(eff.gameObject) as GameObject;
                    effClone.transform.parent = item.transform;
                    effClone.transform.localScale = Vector3.one;
                    effClone.transform.localPosition = eff.transform.localPosition; 
                    effClone.gameObject.SetActive(true);
                    GameObject.Destroy(effClone, 0.8f);

                    if (!uiEff.isPlaying)
                    {
                        uiEff.PlayUIEff();
                    }

                }
            }
        }


        // A row has three states: locked when the total soul level is below NeedSoulLv, upgradable
        // when below maxLv, and maxed at maxLv.
        int needSoulLv = heroSoul.NeedSoulLv;

        if (curSoulLv < needSoulLv)
        {
            // A locked row at level 0 shows its icon in black with the level hidden; a locked row
            // with levels keeps the level visible.
            if (soulLv == 0)
            {
                bg.color = Color.white;
                soulIcon.color = Color.black;
                level.gameObject.SetActive(false);
            }
            else
            {

                bg.color = new Color32(0xff, 0xeb, 0x7a, 0xff);
                soulIcon.color = Color.white;

                level.gameObject.SetActive(true);
            }

            debrisNum.gameObject.SetActive(false);
            consumeNum.gameObject.SetActive(false);
            upBtn.SetActive(false);
            lockIcon.SetActive(true);
            astrictTips.gameObject.SetActive(true);
            astrictTips.text = string.Format("{0}{1} {2}",
                Game.GetLanguageByKey("HeroSoulShow002"), needSoulLv,
                Game.GetLanguageByKey("OfficeUI1007"));
        }
        else if (soulLv < maxLv)
        {
            if (soulLv == 0)
            {
                bg.color = Color.white;
                soulIcon.color = Color.black;
            }
            else
            {
                bg.color = new Color32(0xff, 0xeb, 0x7a, 0xff);
                soulIcon.color = Color.white;
            }
            debrisNum.gameObject.SetActive(true);
            upBtn.SetActive(true);
            lockIcon.SetActive(false);
            astrictTips.gameObject.SetActive(false);
            level.gameObject.SetActive(true);
            // The fragment cost turns red when the bag holds fewer of the hero's fragment than
            // heroSoul.Stone, or none at all.
            debrisNum.text = string.Format("[b]{0}", heroSoul.Stone);
            if (playerBagProxy.heroFragmentItems.ContainsKey((uint)DBStore.instance.getHero((int)heroID).Frag))
            {
                if (playerBagProxy.heroFragmentItems[(uint)DBStore.instance.getHero((int)heroID).Frag].serverInfo.count < heroSoul.Stone)
                {
                    debrisNum.color = Color.red;
                }
                else
                {
                    debrisNum.color = new Color32(0x69, 0x3b, 0x21, 0xff);
                }

            }
            else
            {
                debrisNum.color = Color.red;
            }

            // The coin cost is shown only if CostCoin has entries, and its first entry is checked
            // against gold to pick the colour.
            if (heroSoul.CostCoin != null && heroSoul.CostCoin.Count != 0)
            {
                consumeNum.gameObject.SetActive(true);
                consumeNum.text = string.Format("[b]{0}",heroSoul.CostCoin[0].count);
                if (!playerProxy.PlayerInfoCheck(ErrorCodeWnd.CoinType.GOLD, heroSoul.CostCoin[0].count))
                {
                    consumeNum.color = Color.red;
                }
                else
                {
                    consumeNum.color = new Color32(0x69, 0x3b, 0x21, 0xff);
                }

            }
            else
            {
                consumeNum.gameObject.SetActive(false);
            }
        }
        else if (soulLv == maxLv)
        {
            bg.color = new Color32(0xff, 0xa8, 0x81, 0xff);
            soulIcon.color = Color.white;
            debrisNum.gameObject.SetActive(false);
            consumeNum.gameObject.SetActive(false);
            upBtn.SetActive(false);
            lockIcon.SetActive(false);
            astrictTips.gameObject.SetActive(false);
            level.gameObject.SetActive(true);
        }

        // The atlas and sprite change only when the resource manager has an atlas for SoulIcon;
        // otherwise the sprite keeps its current look.
        if (Game.GetResourceManager().GetIconAtlasByKey(heroSoul.SoulIcon) != null)
        {
            soulIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(heroSoul.SoulIcon);
            soulIcon.spriteName = heroSoul.SoulIcon.ToString();
            soulIcon.transform.localScale = Vector3.one * 0.7f;
        }
        soulIcon.MakePixelPerfect();
        soulIcon.transform.localScale = Vector3.one * 0.7f;
        //事件
        UIEventListener.Get(upBtn).onClick = delegate(GameObject go)
        {
            if (isCanUp)
            { 
                isCanUp = true;
            int consumeId = DBStore.instance.getHero((int)heroID).Frag;
				int consumeCount = heroSoul.Stone;
                if (ErrorCodeWnd.PlayerBagCheck(DBStore.instance.getHero((int)heroID).Frag, consumeCount))
                {
                if (heroSoul.CostCoin.Count > 0)
                {
                    if (ErrorCodeWnd.PlayerInfoCoin(heroSoul.CostCoin[0].id, heroSoul.CostCoin[0].count, false))
                    {
                curUpSoulId = heroSoul.SoulType;
                        HeroProxy.SendReqHeroFightSoulUp((uint)heroID, (uint)heroSoul.SoulType, soulLv);
                        Game.GetAudioManager().PlayUIAudio(1005);
                        isCanUp = false;
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(1001);
                    }
                }
                else
                {
                    curUpSoulId = heroSoul.SoulType;
                    HeroProxy.SendReqHeroFightSoulUp((uint)heroID, (uint)heroSoul.SoulType, soulLv);
                    Game.GetAudioManager().PlayUIAudio(1005);
                    isCanUp = false;
                }
            }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                     ErrorCodeWnd.ItemAndHeroFragGet(consumeId, consumeCount);
            }
        }
        };
        // Names the row after its soul type, so MSGSoulSkill can read the type back from the
        // pressed BG's parent.
        item.name = heroSoul.SoulType.ToString();
        UIEventListener.Get(bg.gameObject).onPress = MSGSoulSkill;
    }
    /// <summary>
    /// Makes the same popup as the inline clone in InitHeroSoulSkill, but only after a 0.8 second
    /// wait. As a coroutine, it runs only when started with StartCoroutine.
    /// </summary>
    IEnumerator createEff(GameObject eff, GameObject item)
    {
        yield return new WaitForSeconds(0.8f);
        GameObject effClone = GameObject.Instantiate(eff) as GameObject;
        effClone.transform.parent = item.transform;
        effClone.transform.localScale = Vector3.one;
        effClone.transform.localPosition = eff.transform.localPosition;

        effClone.gameObject.SetActive(true);
        Destroy(effClone, 0.8f);
    }
    /// <summary>
    /// 根据魂的类型和等级 获取HeroSoulSec的数据
    /// </summary>
    public HeroSoulSec getHeroSoulSecSoulTypeAndSoulLv(int SoulType, int SoulLv)
    {
        // Scans the whole table linearly and returns the first entry that matches both the type
        // and the level, or null if none does.
        foreach (HeroSoulSec item in DBStore.instance.HeroSoulSecDic().Values)
        {
            if (item.SoulLv == SoulLv && item.SoulType == SoulType)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// 获取同一类型魂的最大等级
    /// </summary>
    public int getMaxLv(int SoulType)
    {
        // Returns the highest SoulLv among entries of this type, or 0 when the type has no entries
        // with a positive level. For example, levels 1 to 5 give 5.
        int soulLv = 0;
        foreach (HeroSoulSec item in DBStore.instance.HeroSoulSecDic().Values)
        {
            if (item.SoulType == SoulType && item.SoulLv > soulLv)
            {
                soulLv = item.SoulLv;
            }
        }
        return soulLv;
    }
    /// <summary>
    /// A press handler: while pressed, it shows the sign window for the index parsed from the
    /// object's name, where a name that is not numeric gives 0. On release it hides the window.
    /// </summary>
    void MSGSign(GameObject go, bool bl)
    {
        if (bl)
        {
            heroSignWnd.gameObject.SetActive(true);
            int index = 0;
            int.TryParse(go.name, out index);
            heroSignWnd.InitHeroSign((int)heroID, index);
        }
        else
        {
            heroSignWnd.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// go is a row's BG, whose parent is named after its soul type by InitHeroSoulSkill. The detail
    /// window gets the server level for that type, or 0 when the server has no entry. It stays
    /// visible only while the press lasts.
    /// </summary>
    void MSGSoulSkill(GameObject go, bool bl)
    {
        if (bl)
        {
            int index = 0;
            int.TryParse(go.transform.parent.name, out index);
            bool isCreated = false;
            for (int i = 0; i < serverHeroInfo.GetSoulList.Count; i++)
            {
                if (serverHeroInfo.GetSoulList[i].id == index)
                {
                    isCreated = true;
                    heroSoulSkillWnd.InitSkill((int)heroID, index, (int)serverHeroInfo.GetSoulList[i].count);
                    // The vertical position is the sum of the local y of the row and its two
                    // ancestors, minus 103, so the detail window follows the pressed row within
                    // the list.
                    heroSoulSkillWnd.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 103);
                    heroSoulSkillWnd.gameObject.SetActive(true);
                }
            }
            if (!isCreated)
            {
                heroSoulSkillWnd.InitSkill((int)heroID, index, 0);
                heroSoulSkillWnd.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 103);
                heroSoulSkillWnd.gameObject.SetActive(true);
            }
        }
        else
        {
            heroSoulSkillWnd.gameObject.SetActive(false);
        }
    }
    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(HeroSoulWnd.NAME);
    }
}

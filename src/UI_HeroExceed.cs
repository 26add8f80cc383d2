/*
 * Drives a hero panel with two parts: a breakthrough section, whose button sends a breakthrough
 * request for the hero uid stored by SetHeroExceedInfo, and a star-upgrade section filled by
 * SetHeroStar. SetHeroStar reads the star table row for the hero's template id and current star.
 * It shows the silver cost and the required item or hero-fragment icon with an owned/needed
 * counter, and switches to the soul window once the hero is at maximum star. It also caches
 * starCopperNum, starTid and StarBl, which the click handlers MSGHeroStar and MSGStarStock read
 * later, so SetHeroStar must run before those buttons are used. The private fields uid and gride
 * likewise carry state from the setup calls into the request and skill-detail handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class UI_HeroExceed : MonoBehaviour {
    public UILabel grade;
    public UILabel addGrade;
    public UILabel hpBase;
    public UILabel addHpBase;
    public UILabel patkBase;
    public UILabel addpatkBase;
    public UILabel pdefBase;
    public UILabel addPdefBase;
    public UILabel matkBase;
    public UILabel addMatkBase;
    public UILabel mdefBase;
    public UILabel addMdefBase;
    public UILabel astrictLv;
    public GameObject exceedBtn;
    public UI_SkillUpgrade skill1;
    public UI_SkillUpgrade skill2;
    public UI_ExceedItem[] exceedItem;
    public UI_EmbattleErr err;
    public UISprite openSkillSp;
    public UILabel openSkillLabel;
    public UILabel openSkillType;
    public GameObject openWnd;
    public GameObject closeWnd;

    public UILabel closeHpBase;
    public UILabel closePatkBase;
    public UILabel closePdefBase;
    public UILabel closeMdefBase;
    public UILabel closeMatkBase;
    public UI_SkillUpgrade closeSkill1;
    public UI_SkillUpgrade closeSkill2;
    public UI_SkillUpgrade closeSkill3;

    public UI_HeroSkillDetailed skillDetailed;

    public UISpriteAnimation eff1;
    public UISpriteAnimation eff2;

    public GameObject starCopper;
    public GameObject copper;

    /// <summary>
    /// Hero uid recorded by SetHeroExceedInfo; both the breakthrough request and the star-up
    /// request send this value, so it must be set before either button is pressed.
    /// </summary>
    private ulong uid;
    /// <summary>
    /// Breakthrough grade stored by OpenUI and handed to the skill detail popup by
    /// MSGSkillDetailed.
    /// </summary>
    private int gride;
    public GameObject iconPar;
    public UILabel starUpSlider;
    public GameObject addStarUp;
    public GameObject starUpBtn;
    public UISlider starSlider;
    public GameObject openSkill;
    public GameObject openLabel;
    public GameObject openLabel1;
    public GameObject closeLabel;
    /// <summary>
    /// Silver cost of the star upgrade, cached by SetHeroStar from the first Cost entry and passed
    /// to the gold check in MSGHeroStar. It is written only when the cost list is non-empty, so a
    /// row without cost keeps the value from the previous call.
    /// </summary>
    private int starCopperNum;
    /// <summary>
    /// Silver that ExceedHero requires, also handed to the gold check in MSGHeroExceed before it
    /// chooses between the level and item messages.
    /// </summary>
    private int grideCopperNum;
    public UIButton transBtn;

    public HeroFragTransComponent heroFragTransComp;

    public GameObject heroStarWnd;
    public GameObject heroSoulWnd;
    /// <summary>
    /// Soul window icon kept across SetHeroSoul calls; it is passed back into GetIconByKey on every
    /// call and then reparented under HeroPar.
    /// </summary>
    private GameObject heroSoulObj;

    bool satisfy = true;
    /// <summary>
    /// Partial results written by ExceedHero; MSGHeroExceed reads lvbl and itembl to choose which
    /// warning to show.
    /// </summary>
    bool lvbl = false;
    bool itembl = false;
    bool starBl = false;
    bool copperBl = false;
    /// <summary>
    /// Item id required for the star upgrade, set by SetHeroStar; while it is zero MSGStarStock
    /// does nothing.
    /// </summary>
    int starTid;
    bool costBl = false;
    /// <summary>
    /// Differs from starBl only by case: this one holds the HeroStarUpgrade result from SetHeroStar
    /// and decides whether MSGHeroStar sends a request.
    /// </summary>
    bool StarBl = false;//星级提高判断
    void Start() {
        // Added with +=, while the handlers in SetHeroStar and SetHeroSoul are assigned with =,
        // which replaces the previous handler on every refresh instead of stacking them.
        UIEventListener.Get(exceedBtn).onClick += MSGHeroExceed;
    }

    void Update() {
    }

    /// <summary>
    /// Starts both effects only when neither is playing, so a refresh during a running animation
    /// does not restart it.
    /// </summary>
    void playUIEff() {
        if (!eff1.isPlaying && !eff2.isPlaying) {
            eff1.PlayUIEff();
            eff2.PlayUIEff();
        }
    }
    /// <summary>
    /// Writes the closed-state base stats and routes all three closed-state skill icons to
    /// MSGSkillDetailed; the handlers are assigned rather than added, so repeated calls do not
    /// stack them.
    /// </summary>
    void CloseUI(heroExceedData exceedData) {
        closeHpBase.text = string.Format("[b]{0}[-]", exceedData.hpBase);
        closePatkBase.text = string.Format("[b]{0}[-]", exceedData.patkBase);
        closeMatkBase.text = string.Format("[b]{0}[-]", exceedData.matkBase);
        closeMdefBase.text = string.Format("[b]{0}[-]", exceedData.mdefBase);
        closePdefBase.text = string.Format("[b]{0}[-]", exceedData.pdefBase);

        SanGuo.DB.HeroGift heroGift = SanGuo.DB.DBStore.instance.getHeroGift(exceedData.giftID);

        UIEventListener.Get(closeSkill1.gameObject).onClick = MSGSkillDetailed;
        UIEventListener.Get(closeSkill2.gameObject).onClick = MSGSkillDetailed;
        UIEventListener.Get(closeSkill3.gameObject).onClick = MSGSkillDetailed;

    }
    /// <summary>
    /// Saves the grade for later skill lookups, then writes current and added values wrapped in
    /// NGUI [b] markup; only the two grade labels get a leading plus sign.
    /// </summary>
    void OpenUI(heroExceedData exceedData) {
        gride = exceedData.grade;

        grade.text = string.Format("[b]+{0}[-]", exceedData.grade);
        addGrade.text = string.Format("[b]+{0}[-]", exceedData.addGrade);
        hpBase.text = string.Format("[b]{0}[-]", exceedData.hpBase);
        addHpBase.text = string.Format("[b]{0}[-]", exceedData.addHpBase);
        patkBase.text = string.Format("[b]{0}[-]", exceedData.patkBase);
        addpatkBase.text = string.Format("[b]{0}[-]", exceedData.addPatkBase);
        pdefBase.text = string.Format("[b]{0}[-]", exceedData.pdefBase);
        addPdefBase.text = string.Format("[b]{0}[-]", exceedData.addPdefBase);
        matkBase.text = string.Format("[b]{0}[-]", exceedData.matkBase);
        addMatkBase.text = string.Format("[b]{0}[-]", exceedData.addMatkBase);
        mdefBase.text = string.Format("[b]{0}[-]", exceedData.mdefBase);
        addMdefBase.text = string.Format("[b]{0}[-]", exceedData.addMdefBase);
        astrictLv.text = exceedData.astrictLv;

        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        SanGuo.DB.HeroGift heroGift = SanGuo.DB.DBStore.instance.getHeroGift(exceedData.giftID);

        GameObject copperObj = PublicFunction.GetComponentByLocalPath<Transform>(copper, "Num").gameObject;
    }

    /// <summary>
    /// Centres one to three cost items in a row at y -88 with a 110 unit step. One item sits at x
    /// -30; two sit at -85 and 25; three sit at -140, -30 and 80, so -30 is the centre every time.
    /// Any other count leaves the positions unchanged. exceedItem must hold at least itemCount entries.
    /// </summary>
    void SetItemPos(int itemCount) {
        switch (itemCount) {
            case 1:
                exceedItem[0].transform.localPosition = new Vector3(-30, -88, 0);
                break;

            case 2:
                exceedItem[0].transform.localPosition = new Vector3(-85, -88, 0);
                exceedItem[1].transform.localPosition = new Vector3(25, -88, 0);
                break;

            case 3:
                exceedItem[0].transform.localPosition = new Vector3(-140, -88, 0);
                exceedItem[1].transform.localPosition = new Vector3(-30, -88, 0);
                exceedItem[2].transform.localPosition = new Vector3(80, -88, 0);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Records only the uid used by the request handlers. When refreshBl is true and the panel is
    /// active, it also plays the upgrade effects.
    /// </summary>
    public void SetHeroExceedInfo(heroExceedData exceedData, bool refreshBl = false) {
        uid = exceedData.uid;
        if (refreshBl && gameObject.activeSelf) {
            playUIEff();
        }
    }

    /// <summary>
    /// Skill icons carry their skill id as the GameObject name, so the name is parsed; a
    /// non-numeric name leaves skillID at 0 because TryParse writes 0 on failure.
    /// </summary>
    void MSGSkillDetailed(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        int skillID = 0;
        int.TryParse(go.name, out skillID);

        skillDetailed.ShowSkillGiftProp(skillID, gride);//突破以后的技能信息
    }
    public void MSGHeroExceed(GameObject go) {


        // On a failed check, the level message wins over the item message, and either is shown
        // only when PlayerInfoCheck returns true for grideCopperNum. If lvbl and itembl are both
        // true, no message appears. Only a true satisfy sends the breakthrough request for uid.
        if (!satisfy) {
            Game.GetAudioManager().PlayUIAudio(1002);
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, grideCopperNum, false)) {
                if (!lvbl) {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("BreakupUI000005"));
                } else if (!itembl) {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("BreakupUI000006"));
                }
            }
        } else {
            Game.GetAudioManager().PlayUIAudio(1005);
            HeroProxy hp = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            hp.SendReqHeroBreakUp(uid);
        }

    }
    /// <summary>
    /// Relies on StarBl cached by the last SetHeroStar call. When it is false, the failure sound
    /// and the tip are produced only if PlayerInfoCheck returns true for starCopperNum.
    /// </summary>
    public void MSGHeroStar(GameObject go) {
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (StarBl) {
            Game.GetAudioManager().PlayUIAudio(700015);//消耗道具升星声音
            HeroProxy.SendReqHeroStarUp(uid);
        } else {
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, starCopperNum, false)) {
                Game.GetAudioManager().PlayUIAudio(700012);//道具不足，无法升星
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("HeroUI000085"));
            }
        }
    }

    /// <summary>
    /// 突破英雄判断
    /// </summary>
    /// <param name="lv">当前英雄等级</param>
    /// <param name="maxlv">最大等级</param>
    /// <param name="item">消耗物品</param>
    /// <param name="bagitem">背包物品</param>
    /// <param name="star">当前星级</param>
    /// <param name="needStar">需要星级</param>
    /// <param name="heroGift">英雄天赋</param>
    /// <returns></returns>
    bool ExceedHero(int lv, int maxlv, List<SanGuo.DB.IDCount> item, Dictionary<uint, PlayerBagProxy.PackItem> bagitem, byte star, int needStar, SanGuo.DB.HeroGift heroGift) {
        // This local shadows the field of the same name, so the method only returns its result and
        // leaves the field unchanged.
        bool satisfy = false;
        lvbl = false;
        // Starts true; a matching entry with fewer items than required sets it false, for example
        // needing 3 of an id while holding 2, and so does a required item with no bag entry.
        itembl = true;
        starBl = false;
        copperBl = false;
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        if (lv >= maxlv) {//等级
            lvbl = true;
        } else {
            lvbl = false;
        }

        if (star >= needStar) {//星级
            starBl = true;
        }
        if (pp.silver >= grideCopperNum) {//铜钱
            copperBl = true;
        }
        // Compares every bag entry with every required item by item id. The inner break leaves
        // only the inner loop, so the check after it ends the outer scan at the first shortage.
        foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> pair in bagitem) {//背包物品
            for (int i = 0; i < item.Count; i++) {
                if (item[i].id == pair.Value.clientInfo.ItemID) {
                    if (item[i].count > pair.Value.serverInfo.count) {
                        itembl = false;
                        break;
                    } else {
                        itembl = true;
                    }
                }
            }
            if (!itembl) {
                break;
            }
        }
        for (int i = 0; itembl && i < item.Count; i++) {
            bool owned = item[i].count == 0;
            foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> pair in bagitem) {
                if (item[i].id == pair.Value.clientInfo.ItemID) {
                    owned = true;
                }
            }
            itembl = owned;
        }


        // The result is true only when all four flags hold.
        if (lvbl && itembl && starBl && copperBl) {
            satisfy = true;
        } else {
            satisfy = false;
        }
        return satisfy;
    }



    /// <summary>
    /// 设置英雄升星面板
    /// </summary>
    /// <param name="info">英雄信息</param>
    public void SetHeroStar(HeroBaseInfo info) {
        if (transBtn != null) {
            UIEventListener.Get(transBtn.gameObject).onClick = (go) => {
            };
        }



        GameObject icon = null;
        bool iconBl = false;//前景图标是否存在
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;


        // Row keyed by template id and current star; its Cost and GiftItemClient lists drive
        // everything this method shows.
        SanGuo.DB.HeroStar heroStar = SanGuo.DB.DBStore.instance.getHeroStarbyHeroIDAndStar(
            (int)info.tid, (int)info.Star);
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;



        // Restores full opacity, the click handlers and the collider first, because the max-star
        // branches below dim and disable the button and this component is reused between
        // refreshes.
        SetStarUpBtnAlpha(1.0f, starUpBtn);
        UIEventListener.Get(starUpBtn).onClick = MSGHeroStar;
        UIEventListener.Get(addStarUp).onClick = MSGStarStock;
        starUpBtn.GetComponent<BoxCollider>().enabled = true;

        // The local GameObject shares the field's name, so the cached cost is written through
        // this.
        GameObject starCopperNum = PublicFunction.GetComponentByLocalPath<Transform>(starCopper, "Num").gameObject;
        if (heroStar != null && heroStar.Cost.Count > 0) {
            starCopperNum.GetComponent<UILabel>().text = string.Format("[b]{0}", heroStar.Cost[0].count);
            starCopper.SetActive(true);
            this.starCopperNum = heroStar.Cost[0].count;

            // Red when silver is below the first cost entry, green otherwise; for example, 500
            // silver against a cost of 800 shows red.
            if (pp.silver < heroStar.Cost[0].count) {
                starCopperNum.GetComponent<UILabel>().color = Color.red;
            } else {
                starCopperNum.GetComponent<UILabel>().color = new Color32(59, 218, 60, 255);
            }

        } else {
            starCopperNum.GetComponent<UILabel>().text = string.Empty;
            starCopper.SetActive(false);
        }

        if (heroStar != null) {
            if (heroStar.GiftItemClient.Count > 0) {
                if (SanGuo.DB.DBStore.instance.getItem(heroStar.GiftItemClient[0].id) != null) {

                    starTid = heroStar.GiftItemClient[0].id;//英雄升星需要的物品id
                    // Items whose ItemType is not 4 read their count from packItems and use the
                    // item icon; ItemType 4 takes the else branch, which reads heroFragmentItems
                    // and uses the fragment icon.
                    if (SanGuo.DB.DBStore.instance.getItem(heroStar.GiftItemClient[0].id).ItemType != 4) {
                        // Looks for an existing child named btnIcon so that object is handed back
                        // to GetIconByKey. If none is found, the call gets a null target and the
                        // result is named btnIcon so the next refresh finds it. The icon's
                        // collider is disabled either way.
                        for (int j = 0; j < iconPar.transform.childCount; j++) {

                            GameObject iconbtn = iconPar.transform.GetChild(j).gameObject;
                            if (iconbtn.name == "btnIcon") {
                                icon = Game.GetResourceManager().GetIconByKey(iconbtn, heroStar.GiftItemClient[0].id, IconType.ItemIcon, 10, IconSize.Thick);
                                iconBl = true;
                                icon.GetComponent<BoxCollider>().enabled = false;
                            }
                        }
                        if (!iconBl) {
                            icon = Game.GetResourceManager().GetIconByKey(icon, heroStar.GiftItemClient[0].id, IconType.ItemIcon, 10, IconSize.Thick);
                            icon.GetComponent<BoxCollider>().enabled = false;
                            icon.name = "btnIcon";
                        }

                        // Reparents the icon under iconPar at the local origin with unit scale,
                        // whichever way it was obtained.
                        icon.transform.parent = iconPar.transform;
                        icon.transform.localPosition = Vector3.zero;
                        icon.transform.localScale = Vector3.one;

                        // A positive required count shows owned/needed with the slider at their
                        // ratio; owning 12 of 30 shows 12/30 and sets 0.4. A missing bag entry
                        // counts as 0.
                        if (heroStar.GiftItemClient[0].count > 0) {
                            if (bagProxy.packItems.ContainsKey((uint)heroStar.GiftItemClient[0].id)) {
                                starUpSlider.text = string.Format("[b]{0}/{1}",
                                    bagProxy.packItems[(uint)heroStar.GiftItemClient[0].id].serverInfo.count, heroStar.GiftItemClient[0].count);
                                starSlider.value = (float)(bagProxy.packItems[(uint)heroStar.GiftItemClient[0].id].serverInfo.count) / (float)(heroStar.GiftItemClient[0].count);
                            } else {
                                starUpSlider.text = string.Format("[b]{0}/{1}", 0, heroStar.GiftItemClient[0].count);
                                starSlider.value = (float)(0) / (float)(heroStar.GiftItemClient[0].count);
                            }

                            heroStarWnd.SetActive(true);
                            heroSoulWnd.SetActive(false);
                        } else {
                            if (info.Star >= SanGuo.DB.DBStore.instance.getHero((int)info.tid).MaxStar) {
                                starUpSlider.text = Game.GetLanguageByKey("HeroUI000081");
                                starSlider.value = 1;
                                SetStarUpBtnAlpha(0.2f, starUpBtn);
                                starUpBtn.GetComponent<BoxCollider>().enabled = false;
                                if (info.heroData.Quality == 3) {//没有英雄碎片
                                    heroStarWnd.SetActive(true);
                                    heroSoulWnd.SetActive(false);
                                } else {
                                    SetHeroSoul((int)info.tid);
                                    heroStarWnd.SetActive(false);
                                    heroSoulWnd.SetActive(true);
                                }
                            } else {
                                // Below maximum star with no required count, the counter is blank
                                // and the bar is shown full.
                                starUpSlider.text = string.Format("");
                                starSlider.value = 1;
                                heroStarWnd.SetActive(true);
                                heroSoulWnd.SetActive(false);
                            }
                        }

                    } else {
                        // Same layout and counter logic as the item branch, but it uses the
                        // hero-fragment icon type and counts from heroFragmentItems.
                        for (int j = 0; j < iconPar.transform.childCount; j++) {

                            GameObject iconbtn = iconPar.transform.GetChild(j).gameObject;
                            if (iconbtn.name == "btnIcon") {
                                icon = Game.GetResourceManager().GetIconByKey(iconbtn, heroStar.GiftItemClient[0].id, IconType.HeroDebrisIcon, 10, IconSize.Thick);
                                iconBl = true;
                                icon.GetComponent<BoxCollider>().enabled = false;
                            }
                        }
                        if (!iconBl) {
                            icon = Game.GetResourceManager().GetIconByKey(icon, heroStar.GiftItemClient[0].id, IconType.HeroDebrisIcon, 10, IconSize.Thick);
                            icon.GetComponent<BoxCollider>().enabled = false;
                            icon.name = "btnIcon";
                        }
                        icon.transform.parent = iconPar.transform;
                        icon.transform.localPosition = Vector3.zero;
                        icon.transform.localScale = Vector3.one;



                        if (heroStar.GiftItemClient[0].count > 0) {


                            if (bagProxy.heroFragmentItems.ContainsKey((uint)heroStar.GiftItemClient[0].id)) {
                                starUpSlider.text = string.Format("[b]{0}/{1}",
                                    bagProxy.heroFragmentItems[(uint)heroStar.GiftItemClient[0].id].serverInfo.count, heroStar.GiftItemClient[0].count);
                                starSlider.value = (float)(bagProxy.heroFragmentItems[(uint)heroStar.GiftItemClient[0].id].serverInfo.count) / (float)(heroStar.GiftItemClient[0].count);
                            } else {
                                starUpSlider.text = string.Format("[b]{0}/{1}", 0, heroStar.GiftItemClient[0].count);
                                starSlider.value = (float)(0) / (float)(heroStar.GiftItemClient[0].count);
                            }

                            heroStarWnd.SetActive(true);
                            heroSoulWnd.SetActive(false);
                        } else {
                            if (info.Star >= SanGuo.DB.DBStore.instance.getHero((int)info.tid).MaxStar) {
                                starUpSlider.text = Game.GetLanguageByKey("HeroUI000081");
                                starSlider.value = 1;
                                SetStarUpBtnAlpha(0.2f, starUpBtn);
                                starUpBtn.GetComponent<BoxCollider>().enabled = false;
                                if (info.heroData.Quality == 3) {//没有英雄碎片
                                    heroStarWnd.SetActive(true);
                                    heroSoulWnd.SetActive(false);
                                } else {
                                    SetHeroSoul((int)info.tid);
                                    heroStarWnd.SetActive(false);
                                    heroSoulWnd.SetActive(true);
                                }
                            } else {
                                heroStarWnd.SetActive(true);
                                heroSoulWnd.SetActive(false);
                                starUpSlider.text = string.Format("");
                                starSlider.value = 1;
                            }

                        }

                    }
                } else {
                    // The required id has no entry in the item table, so the panel shows 0/0 with
                    // a full bar.
                    starUpSlider.text = string.Format("[b]{0}/{1}", 0, 0);
                    starSlider.value = 1;
                }

            } else {
                // No gift item is configured for this star, so the counter is blank and the bar is
                // full.
                starUpSlider.text = string.Format("");
                starSlider.value = 1;
            }
        } else {
            starUpSlider.text = string.Format("[b]{0}/{1}", 0, 0);
            starSlider.value = 1;
        }


        GameObject shade = PublicFunction.GetComponentByLocalPath<Transform>(starUpBtn, "Shade").gameObject;

        // Caches whether the hero can gain a star; MSGHeroStar branches on it, and it also toggles
        // the Shade child of the button.
        StarBl = info.HeroStarUpgrade(info.Star, (int)info.tid, 99);//英雄是否可以升星

        SanGuo.DB.HeroStar hs = SanGuo.DB.DBStore.instance.getHeroStarbyHeroIDAndStar((int)info.tid, (int)info.Star);

        // costBl is updated only when the row has a cost entry; otherwise it keeps its previous
        // value.
        if (hs != null && hs.Cost.Count > 0) {
            costBl = pp.silver < hs.Cost[0].count ? false : true;//英雄金币是否满足消耗;
        }


        if (StarBl) {
            shade.SetActive(true);
        } else {
            shade.SetActive(false);
        }
    }
    /// <summary>
    /// Shared by the star panel's add button and the soul window's add button; it opens the item
    /// source tips for starTid, which only SetHeroStar assigns.
    /// </summary>
    void MSGStarStock(GameObject go) {
        if (starTid != 0) {
            Game.GetAudioManager().PlayUIAudio(1001);
            ErrorCodeWnd.ShowItemGetTips(starTid);
        }
    }
    /// <summary>
    /// Changes only direct children that have a UIWidget. Labels get an outline at alpha 1.0 or
    /// above and no effect below it, so the dimmed 0.2 state also drops the outline.
    /// </summary>
    void SetStarUpBtnAlpha(float value, GameObject btn) {
        for (int i = 0; i < btn.transform.childCount; i++) {
            GameObject go = btn.transform.GetChild(i).gameObject;
            if (go.GetComponent<UIWidget>() != null) {
                go.GetComponent<UIWidget>().alpha = value;
                if (go.GetComponent<UILabel>() != null) {
                    if (value >= 1.0f) {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                    } else {
                        go.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }

    /// <summary>
    /// HeroType 1 heroes use a shared fragment whose item id is parsed from role base entry 193 and
    /// counted through packItems. Other heroes use their own Frag id counted from
    /// heroFragmentItems. The count label is the GuildDonateUI0005 text followed by the number, and
    /// 0 is shown when there is no bag entry.
    /// </summary>
    void SetHeroSoul(int heroID) {
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        GameObject heroParObj = PublicFunction.GetComponentByLocalPath<Transform>(heroSoulWnd, "HeroPar").gameObject;
        UILabel soulNum = PublicFunction.GetComponentByLocalPath<UILabel>(heroSoulWnd, "Num");
        if (SanGuo.DB.DBStore.instance.getHero(heroID).HeroType == 1)//公共碎片
        {
            heroSoulObj = Game.GetResourceManager().GetIconByKey(heroSoulObj,
                int.Parse(SanGuo.DB.DBStore.instance.getRoleBase(193).Value), IconType.HeroDebrisIcon, 10, IconSize.Thick);

            if (bagProxy.packItems.ContainsKey(
                (uint)int.Parse(SanGuo.DB.DBStore.instance.getRoleBase(193).Value))) {
                soulNum.text = string.Format("{0}{1}", Game.GetLanguageByKey("GuildDonateUI0005"),
                    bagProxy.GetItemCountByID(int.Parse(SanGuo.DB.DBStore.instance.getRoleBase(193).Value)));
            } else {
                soulNum.text = string.Format("{0}{1}", Game.GetLanguageByKey("GuildDonateUI0005"), 0);
            }
        } else {

            heroSoulObj = Game.GetResourceManager().GetIconByKey(heroSoulObj, SanGuo.DB.DBStore.instance.getHero(heroID).Frag, IconType.HeroDebrisIcon, 10, IconSize.Thick);
            if (bagProxy.heroFragmentItems.ContainsKey((uint)SanGuo.DB.DBStore.instance.getHero(heroID).Frag)) {
                soulNum.text = string.Format("{0}{1}", Game.GetLanguageByKey("GuildDonateUI0005"), bagProxy.heroFragmentItems[(uint)SanGuo.DB.DBStore.instance.getHero(heroID).Frag].serverInfo.count);

            } else {
                soulNum.text = string.Format("{0}{1}", Game.GetLanguageByKey("GuildDonateUI0005"), 0);

            }

        }
        // Places the icon under HeroPar at the local origin, scaled to 0.9.
        heroSoulObj.transform.parent = heroParObj.transform;
        heroSoulObj.transform.localPosition = Vector3.zero;
        heroSoulObj.transform.localScale = Vector3.one * 0.9f;

        GameObject addBtn = PublicFunction.GetComponentByLocalPath<Transform>(heroSoulWnd, "Add").gameObject;
        GameObject btn = PublicFunction.GetComponentByLocalPath<Transform>(heroSoulWnd, "HeroSoulBtn").gameObject;

        UIEventListener.Get(addBtn).onClick = MSGStarStock;
        // Walks three parents up to the HeroSceneWndComponent and switches it to the Soul tab, so
        // this panel must stay at that depth in the hierarchy.
        UIEventListener.Get(btn).onClick = (go) => {
            transform.parent.parent.parent.GetComponent<HeroSceneWndComponent>().SelectType(HeroSceneWndComponent.HeroType.Soul, false);
        };
    }

}

/*
 * Drives the arena pre-battle screen, showing the player's and opponent's lineups side by side and
 * letting the player edit their own six-slot lineup before challenging. SetEmbattleData is the
 * entry point and must run first: it caches the hero proxy and the opponent, fills both header
 * labels, loads the sorted hero list into the wrap content, places the saved lineup into the slots
 * and draws the opponent's slots. The array embattleTid is the single record of the lineup,
 * mapping slot index 0 to 5 to a hero Uid, with 0 meaning empty. List clicks (MSGUpBattle,
 * MSGUnBattle), drag callbacks (SetHeroEnterCamp) and MSGChallenge all read or change it. The slot
 * visuals in myEFP and the counter sum are kept in step with it by hand.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;

/// <summary>
/// 我的阵容UI.
/// </summary>
public class UI_ArenaEmbattle : MonoBehaviour
{
    /// <summary>
    /// Header labels for the player's own side, filled by SetMyLabel and ShowMyEmbattle.
    /// </summary>
    public UILabel myName;
    public UISprite myCamp;
    public UILabel mySociety;
    public UILabel myfight;

    /// <summary>
    /// Header labels for the opponent, filled by SetEnemyLabel from the NGTRoleFormInfo passed in.
    /// </summary>
    public UILabel enemyName;
    public UISprite enemyCamp;
    public UILabel enemySociety;
    public UILabel enemyfight;

    public GameObject movePar;

    public UILabel time;
    public UILabel reviveNum;
    public UILabel consumeNum;
    public GameObject combatBtn;
    public GameObject closeBtn;

    /// <summary>
    /// The opponent record passed to SetEmbattleData. SetEnemyPosData reads its hero list and
    /// MSGChallenge reads its rank and role id, so it must be assigned before either runs.
    /// </summary>
    NGTRoleFormInfo serverPlayer;
    public PUIWrapContent wrapContent;
    public UI_EmbattleHeroItem heroItem;
    //点击出去排序英雄列表
    Dictionary<ulong, RecruitHero> heroSortDic = new Dictionary<ulong, RecruitHero>();
    /// <summary>
    /// Backing list for the wrap content: InitHeroData maps a row index straight into it, so its
    /// order is the on-screen order.
    /// </summary>
    List<RecruitHero> heroSortList = new List<RecruitHero>();
    /// <summary>
    /// Slot components indexed 0 to 5, while each one's pos field is 1-based, which is why handlers
    /// index them with pos - 1.
    /// </summary>
    public EmbattleFormationPos[] myEFP;
    public EmbattleFormationPos[] enemyEFP;
    //记录阵容中存在英雄TId位置
    private ulong[] embattleTid = new ulong[6];
    //阵位置 英雄信息
    Dictionary<uint, RecruitHero> heroPosDic = new Dictionary<uint, RecruitHero>()
                                                        {
                                                            { 0,null },
                                                            { 1,null },
                                                            { 2,null },
                                                            { 3,null },
                                                            { 4,null },
                                                            { 5,null },
                                                        };
    //最大上阵英雄数
    int MaxSum = 6;
    //当前上阵英雄数量
    int sum = 0;
    //战斗力
    float totalForce = 0;
    //滑动条滑动时间
    float oneTime = 1f;
    //插入位置后的效果消失时间
    float twoTime = 2f;
    /// <summary>
    /// Cached in SetEmbattleData. Several handlers fetch a local HeroProxy of the same name, which
    /// hides this field inside them.
    /// </summary>
    HeroProxy heroproxy;
    //请求英雄属性的数量
    int heroNum;
    //临时存储英雄属性数据
    RecruitHero itemInfo;
    //标记
    bool bl = false;

    /// <summary>
    /// Wires the challenge and close buttons once. The data itself arrives later through
    /// SetEmbattleData.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(combatBtn).onClick = MSGChallenge;
        UIEventListener.Get(closeBtn).onClick = MSGEnemyInfoWndClose;
    }

    void Update()
    {
        
    }

    //加载我的阵容信息
    public void SetEmbattleData(NGTRoleFormInfo player)
    {
        // The proxy is fetched here because GainHeroEmbattle, ShowMyEmbattle and
        // SetEmbattlePosData all use the field, so the call order below depends on it.
        heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        //清除标记
        bl = false; 
        // Shows the stamina cost. MSGChallenge parses and checks the same campBase entry before it
        // starts the fight.
        consumeNum.text = string.Format("[b]{0}", DBStore.instance.getCampBase(52).Value);
        //消耗刷新保存
        serverPlayer = player;
        // The order of these calls matters: serverPlayer is set above because GainEnemyEmbattle
        // reaches SetEnemyPosData, which searches serverPlayer.heros.
        SetMyLabel();
        SetEnemyLabel(player);
        // Passes a copy of the proxy's hero values, so the sort inside GainHeroEmbattle does not
        // reorder the proxy's dictionary.
        GainHeroEmbattle(new List<RecruitHero>(heroproxy.HeroDataDic.Values));
        ShowMyEmbattle((heroproxy.EmbattleHero));
        GainEnemyEmbattle(player);
    }

    /// <summary>
    /// Writes the player's name, and the guild name when lobbyGuildInfo exists. Without a guild the
    /// label is cleared, so an earlier opening leaves no stale text.
    /// </summary>
    private void SetMyLabel()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        myName.text = string.Format("[b]{0}", playerProxy.name);
        if (guildProxy.lobbyGuildInfo != null)
        {
            mySociety.text = string.Format("[b]{0}", guildProxy.lobbyGuildInfo.serverInfo.name);
        }
        else
        {
            mySociety.text = string.Empty;
        }
    }

    /// <summary>
    /// Copies the opponent's name, league name and main-form power from showInfo into the enemy
    /// header labels.
    /// </summary>
    private void SetEnemyLabel(NGTRoleFormInfo player)
    {
        CampResProxy campResProxy = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        enemyfight.text = string.Format("[b]{0}", player.showInfo.mainFormPower);
        enemyName.text = string.Format("[b]{0}", player.showInfo.roleName);
        enemySociety.text = string.Format("[b]{0}", player.showInfo.leagueName);
    }

    /// <summary>
    /// Gains the embattle.
    /// </summary>
    /// <param name="heros">Heros.</param>
    private void GainHeroEmbattle(List<RecruitHero> heros)
    {
        // Sorts in place with the shared comparer, then copies the result into heroSortList so
        // that list indices match the displayed rows.
        heros.Sort(CommonDefine.SortHeroList);
        //英雄排序 出去用
        heroSortList = new List<RecruitHero>(heros);
        //上阵数量
        Dictionary<int, Form> formDic = DBStore.instance.FormDic();
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Takes FormNum from the last enumerated entry whose RoleLevel is at or below the player's
        // level. For example, with entries (1 gives 3, 10 gives 4, 20 gives 5) enumerated in that
        // order and a level-15 player, MaxSum ends as 4. If no entry qualifies, MaxSum keeps its
        // earlier value, which starts at 6.
        foreach (KeyValuePair<int, Form> kv in formDic)
        {
            if (kv.Value.RoleLevel <= playerProxy.level)
            {
                MaxSum = kv.Value.FormNum;
            }
        }
        //我的英雄
        NewShowHeroItem(heros);
    }

    /// <summary>
    /// 显示我的阵容
    /// </summary>
    /// <param name="heros">Heros.</param>
    private void ShowMyEmbattle(List<RecruitHero> heros)
    {
        // Rebuilds the slot-to-hero map from scratch and resets the counter, so the slot views
        // below are derived only from the heroes passed in.
        heroPosDic = new Dictionary<uint, RecruitHero>()
                                                    {
                                                        { 0,null },
                                                        { 1,null },
                                                        { 2,null },
                                                        { 3,null },
                                                        { 4,null },
                                                        { 5,null },
                                                    };
        heroSortDic.Clear();
        sum = 0;
        Array.Clear(embattleTid, 0, embattleTid.Length);
        // MainEmbattlePos is 1-based, so a hero with position 3 is written to embattleTid[2]. Only
        // positions up to 6 pass the bound check.
        for (int i = 0; i < heros.Count; i++)
        {
            if (embattleTid.Length + 1 > heros[i].MainEmbattlePos)
            {
                embattleTid[heros[i].MainEmbattlePos - 1] = heros[i].Uid;
            }
        }
        // Every slot gets a back-reference to this window. Only occupied slots add to sum and get
        // a visual built.
        for (int i = 0; i < embattleTid.Length; i++)
        {
            myEFP[i].GetComponent<ArenaEmbattleItemMove>().ebsWCom = this;
            if (embattleTid[i] != 0)
            {
                sum++;
                SetEmbattlePosData(i, heroproxy.GetRecruitHero(embattleTid[i]));
            }
        }
        // Recomputes the shown power as the sum of MaxFight over occupied slots. For example,
        // heroes with 1200 and 900 in two slots give 2100.
        int force = 0;
        for (int i = 0; i < embattleTid.Length; i++)
        {
            if (embattleTid[i] != 0)
            {
                force += heroproxy.GetRecruitHero(embattleTid[i]).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}", force);
    }

    /// <summary>
    /// 刷新英雄列表并显示
    /// </summary>
    /// <param name="hero">Hero.</param>
    private void NewShowHeroItem(List<RecruitHero> hero)
    {
        // Resets the virtualised list to the first row. InitHeroData is called back per visible
        // row with that row's index into heroSortList.
        wrapContent.maxNum = hero.Count;
        wrapContent.first = 0;
        wrapContent.updateItemCallback = InitHeroData;
        wrapContent.Reset(false);
        // With six or fewer heroes, scrolling is turned off on the parent UIScrollView; above six
        // it is turned on again, so reused windows follow the current count.
        if (wrapContent.maxNum <= 6)
        {
            wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrapContent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// 显示我方的阵容信息
    /// </summary>
    /// <param name="i">阵位置</param>
    /// <param name="info">英雄信息</param>
    private void SetEmbattlePosData(int i, RecruitHero info)
    {
        myEFP[i].mtid = (int)info.Uid;
        myEFP[i].muid = info.Uid;
        if (myEFP[i].item != null)
        {
            DestroyImmediate(myEFP[i].item);
        }
        GameObject item = EmbattleHeroItem((int)info.SkinID);
        item.gameObject.SetActive(true);
        Destroy(item.GetComponent<BoxCollider>());
        Destroy(item.GetComponent<UIDragScrollView>());
        GameObject hero = null;
        Transform itemTransform = item.GetComponent<Transform>();
        bool iconFound = false;
        // Passes the existing child whose name contains Btn to GetIconByKey, or null when there is
        // none, and uses whatever it returns. The result is renamed Btn so a later rebuild finds
        // it the same way.
        for (int j = 0; j < itemTransform.childCount; j++)
        {
            GameObject child = itemTransform.GetChild(j).gameObject;
            if (child.name.Contains("Btn"))
            {
                hero = Game.GetResourceManager().GetIconByKey(child, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                iconFound = true;
            }
        }
        if (!iconFound)
            hero = Game.GetResourceManager().GetIconByKey(hero, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        hero.name = "Btn";
        hero.transform.parent = item.transform;
        hero.transform.localEulerAngles = new Vector3(0, 0, 0);
        hero.transform.localScale = Vector3.one;
        hero.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        hero.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        hero.GetComponent<BoxCollider>().enabled = false;
        hero.GetComponent<UIIconManager>().SetStar((int)info.Star);
        // The icon sits 4 units up inside the item, and the hero name is hidden in this slot view.
        hero.transform.localPosition = new Vector3(0, 4, 0);
        //不能再显示武将名字
        item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        myEFP[i].GetComponent<ArenaEmbattleItemMove>().uid = info.Uid;
        myEFP[i].GetComponent<ArenaEmbattleItemMove>().tid = (int)info.Uid;
        myEFP[i].GetComponent<ArenaEmbattleItemMove>().pos = myEFP[i].pos;
        item.transform.parent = myEFP[i].transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = new Vector3(0, 0, 0);
        myEFP[i].item = item;
        // The map key is the 0-based slot index.
        heroPosDic[(uint)i] = info;
    }

    /// <summary>
    /// Row callback for the wrap content. It fills one pooled row object from heroSortList[index],
    /// so the same GameObject can show different heroes as the list scrolls. The row name becomes
    /// the index, and the icon child is found by the BtnIcon name in the same way as the slot
    /// builders.
    /// </summary>
    private void InitHeroData(GameObject item, int index)
    {
        item.name = index.ToString();
        Transform trans = item.GetComponent<Transform>();
        GameObject hero = null;
        bool iconFound = false;
        RecruitHero heroInfo = heroSortList[index];

        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject child = trans.GetChild(i).gameObject;
            if (child.name.Contains("BtnIcon"))
            {
                hero = Game.GetResourceManager().GetIconByKey(child, heroInfo.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Fine);
                iconFound = true;
            }
        }
        if (!iconFound)
            hero = Game.GetResourceManager().GetIconByKey(hero, heroInfo.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Fine);
        hero.transform.parent = item.transform;
        hero.transform.localPosition = Vector3.zero;
        hero.name = "BtnIcon";
        hero.transform.localScale = Vector3.one;
        hero.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        hero.GetComponent<UIIconManager>().SetNewHeroLv((int)heroInfo.Level);
        hero.GetComponent<UIIconManager>().SetStar((int)heroInfo.Star);
        hero.GetComponent<BoxCollider>().enabled = false;

        // A hero already in the lineup gets the cover overlay and a click handler that removes it.
        // Any other hero gets a handler that adds it, so each click always toggles the current
        // state.
        if (Array.IndexOf(embattleTid, heroInfo.Uid) != -1)
        {
            UIEventListener.Get(item).onClick = MSGUnBattle;
            hero.GetComponent<UIIconManager>().EmbattleCover(true);
            hero.GetComponent<UIIconManager>().ShowIfBattle(false);
            //标记引导列表位置
            for (int x = 0; x < embattleTid.Length; x++)
            {
                if (embattleTid[x] == heroInfo.Uid)
                {
                    item.GetComponent<UI_EmbattleHeroItem>().pos = x;
                }
            }
        }
        else
        {
            UIEventListener.Get(item).onClick = MSGUpBattle;
            hero.GetComponent<UIIconManager>().EmbattleCover(false);
             hero.GetComponent<UIIconManager>().ShowIfBattle(false);
        }
        // uid identifies the owned hero and tid the hero table entry. MSGUpBattle uses tid to read
        // Job and the restrictions.
        item.GetComponent<UI_EmbattleHeroItem>().uid = heroInfo.Uid;
        item.GetComponent<UI_EmbattleHeroItem>().tid = heroInfo.HeroDB.HeroID;
    }


    /// <summary>
    /// 我的阵容武将拖动
    /// </summary>
    /// <param name="i">位置</param>
    /// <param name="info">武将信息</param>
    private void SetMyEmbattlePosData(int i, RecruitHero info)
    {
        if (myEFP[i].item != null)
        {
            DestroyImmediate(myEFP[i].item);
        }
        myEFP[i].item = null;
        myEFP[i].mtid = (int)info.Uid;
        myEFP[i].muid = info.Uid;
        GameObject item = EmbattleHeroItem(info.HeroDB.HeroID);
        item.transform.localEulerAngles = new Vector3(0, 0, 0);
        item.gameObject.SetActive(true);
        GameObject hero = null;
        Transform itemTransform = item.GetComponent<Transform>();
        bool iconFound = false;
        for (int j = 0; j < itemTransform.childCount; j++)
        {
            GameObject child = itemTransform.GetChild(j).gameObject;
            if (child.name.Contains("Btn"))
            {
                hero = Game.GetResourceManager().GetIconByKey(child, info.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Fine);
                iconFound = true;
            }
        }
        if (!iconFound)
            hero = Game.GetResourceManager().GetIconByKey(hero, info.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Fine);
        hero.name = "Btn";
        hero.GetComponent<UIIconManager>().SetPlayerIcon(info.HeroDB.HeroID, CampProxy.mLastSelfRank);
        hero.transform.parent = item.transform;
        hero.transform.localPosition = Vector3.zero;
        hero.transform.localScale = Vector3.one;
        hero.transform.localEulerAngles = new Vector3(0, 0, 0);
        hero.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        hero.GetComponent<BoxCollider>().enabled = false;
        hero.GetComponent<UIIconManager>().SetStar((int)info.Star);

        // The name text is filled and shown here, but it is hidden again before the item is
        // parented, so in the end it is not visible in the slot.
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        item.GetComponent<UI_EmbattleHeroItem>().name.text = CommonDefine.NameColor(info.HeroDB.ItemColor, Game.GetLanguageByKey(info.NAMEID));
        item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(true);
        Destroy(item.GetComponent<BoxCollider>());
        Destroy(item.GetComponent<UIDragScrollView>());
        myEFP[i].GetComponent<ArenaEmbattleItemMove>().uid = info.Uid;
        myEFP[i].GetComponent<ArenaEmbattleItemMove>().tid = (int)info.Uid;
        myEFP[i].GetComponent<ArenaEmbattleItemMove>().pos = myEFP[i].pos;
        item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        item.transform.parent = myEFP[i].transform;
        item.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = new Vector3(0, 0, 0);
        myEFP[i].item = item;
        heroPosDic[(uint)i] = info;
    }

    /// <summary>
    /// 获取英雄icon
    /// </summary>
    /// <returns>The icon.</returns>
    /// <param name="tid">Tid.</param>
    GameObject EmbattleHeroItem(int tid)
    {
        GameObject itemCopy = null;
        itemCopy = GameObject.Instantiate(heroItem.gameObject);
        Hero hero = DBStore.instance.getHero(tid);
        itemCopy.SetActive(true);
        return itemCopy;
    }
    /// <summary>
    /// 武将排序
    /// </summary>
    /// <returns>The hero list.</returns>
    /// <param name="a">The first hero.</param>
    /// <param name="b">The second hero.</param>
    int SortHeroList(TTrialsAttr a, TTrialsAttr b)
    {
        return (heroproxy.GetRecruitHero(b.unHeroTid).MaxFight) - (heroproxy.GetRecruitHero(a.unHeroTid).MaxFight);
    }
    /// <summary>
    /// 上阵下阵 点击事件
    /// </summary>
    /// <param name="go">Go.</param>

    #region  //阵容操作
    void MSGUnBattle(GameObject go)
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // An empty slot (muid 0) skips this branch, so clicking an empty slot changes nothing.
        if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0)
        {
            Game.GetAudioManager().PlayUIAudio(700014);
            SetMoveEmbattleOver(myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position,
                               heroproxy.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid));
            DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
            go.GetComponent<EmbattleFormationPos>().item = null;
            // Only the slot's own ids and the item move component are cleared here. The row branch
            // below does not reset the ArenaEmbattleItemMove ids.
            ulong luk = go.GetComponent<EmbattleFormationPos>().muid;
            go.GetComponent<EmbattleFormationPos>().muid = 0;
            go.GetComponent<EmbattleFormationPos>().mtid = 0;
            myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<ArenaEmbattleItemMove>().uid = 0;
            myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<ArenaEmbattleItemMove>().tid = 0;
            embattleTid[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
            sum--;
        }
        if (go.GetComponent<UI_EmbattleHeroItem>() != null)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            int pos = go.GetComponent<UI_EmbattleHeroItem>().pos;
            SetMoveEmbattleOver(myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].transform.position,
                               heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
            DestroyImmediate(myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].item);
            myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].item = null;
            myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].muid = 0;
            myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].mtid = 0;
            embattleTid[go.GetComponent<UI_EmbattleHeroItem>().pos] = 0;
            sum--;
        }
        // After the removal the list is refreshed so the rows switch their click handler and
        // cover, and the power is recomputed. GetRecruitHero is null-checked so empty slots (0)
        // add nothing.
        wrapContent.RefreshList();
        int force = 0;
        for (int i = 0; i < embattleTid.Length; i++)
        {
            if (heroproxy.GetRecruitHero(embattleTid[i]) != null)
            {
                force += heroproxy.GetRecruitHero(embattleTid[i]).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}[-]", force);
    }

    /// <summary>
    /// Adds the clicked list hero to the lineup. It refuses when sum has reached MaxSum or when the
    /// job restriction is full, and shows a tip in either case. Otherwise it places the hero in the
    /// first free slot allowed by its job, animates an icon flying there and rebinds the row's
    /// click to MSGUnBattle.
    /// </summary>
    void MSGUpBattle(GameObject go)
    {

        // sum is clamped back to MaxSum so a counter that drifted above the limit cannot go on
        // growing.
        if (sum >= MaxSum)
        {
            sum = MaxSum;
            Facade.Instance.SendNotification(UIEventType.NGUIShowTips, Game.GetLanguageByKey("FormEro000003"));
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Game.GetAudioManager().PlayUIAudio(700013);
        Hero hero = DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem>().tid);
        if (embattleHeroCountMeet(hero.HeroID))
        {
            // Jobs 1 and 2 take the first empty slot from 0 upward. For example, with
            // [a,0,b,0,0,0] the hero goes to index 1. Jobs 3 to 5 try slots 3 to 5 first and fall
            // back to 0 to 2, so the same layout puts such a hero at index 3. Any other job value
            // matches no case, and no slot is filled.
            switch (hero.Job)
            {
                //非英雄阵容
                case 1://谋
                case 2://勇
                    for (int j = 0; j < 6; j++)
                    {
                        if (embattleTid[j] == 0)
                        {
                            // The slot visual is built before the flying animation, because
                            // SetMoveEmbattlePos hides myEFP[j].item until the flight ends.
                            SetMyEmbattlePosData(j, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            SetMoveEmbattlePos(go.transform.position, j, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            sum++;
                            embattleTid[j] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                            myEFP[j].EffOne(oneTime);
                            go.GetComponent<UI_EmbattleHeroItem>().pos = j + 1;
                            break;
                        }
                    }
                    break;
                case 3://智
                case 4://义
                case 5://仁
                    bool rengbool = false;
                    for (int j = 3; j < 6; j++)
                    {
                        if (embattleTid[j] == 0)
                        {
                            rengbool = true;
                            SetMyEmbattlePosData(j, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            SetMoveEmbattlePos(go.transform.position, j, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            sum++;
                            embattleTid[j] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                            go.GetComponent<UI_EmbattleHeroItem>().pos = j + 1;
                            myEFP[j].EffOne(oneTime);
                            break;
                        }
                    }
                    if (!rengbool)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            if (embattleTid[k] == 0)
                            {
                                SetMyEmbattlePosData(k, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                                SetMoveEmbattlePos(go.transform.position, k, heroproxy.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                                sum++;
                                embattleTid[k] = go.GetComponent<UI_EmbattleHeroItem>().uid;
                                myEFP[k].EffOne(oneTime);
                                go.GetComponent<UI_EmbattleHeroItem>().pos = k + 1;
                                break;
                            }
                        }
                    }
                    break;
            }
            // The handler is rebound even when the job matched no case or every candidate slot was
            // full.
            UIEventListener.Get(go).onClick = MSGUnBattle;
        }
        else
        {
            // Restriction failure: this path shows the limit tip and returns before the refresh
            // and power update.
            ShowEmbattleCountTips(hero.HeroID);
            return;
        }
        wrapContent.RefreshList();
        int force = 0;
        for (int i = 0; i < embattleTid.Length; i++)
        {
            if (heroproxy.GetRecruitHero(embattleTid[i]) != null)
            {
                force += heroproxy.GetRecruitHero(embattleTid[i]).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}[-]", force);
    }

    /// <summary>
    /// Animates a temporary copy of the hero from the clicked row's world position into slot i over
    /// 0.3 seconds using iTween. The real slot item stays hidden until MoveOverItem shows it and
    /// destroys the copy. The copy's pos holds the 0-based slot index that the callback reads.
    /// heroNum and itemInfo record the last slot and hero sent here.
    /// </summary>
    void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info)
    {
        heroNum = i;
        itemInfo = info;
        GameObject item = EmbattleHeroItem((int)info.SkinID);
        item.gameObject.SetActive(true);
        GameObject hero = null;
        Transform itemTransform = item.GetComponent<Transform>();
        bool iconFound = false;
        hero = Game.GetResourceManager().GetIconByKey(hero, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        hero.transform.parent = item.transform;
        hero.transform.localScale = Vector3.one;
        hero.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        hero.GetComponent<BoxCollider>().enabled = false;
        item.GetComponent<UI_EmbattleHeroItem>().pos = i;
		// The copy flies under MyHeroInfo/MovePart, so a missing child at that path would fail on
		// this line.
		item.transform.parent = transform.Find("MyHeroInfo/MovePart").transform;
        item.transform.localScale = Vector3.one;
        //位置移动后复位
        item.transform.position = oright;
        myEFP[i].item.gameObject.SetActive(false);
        Hashtable ht = new Hashtable();
        // iTween is asked for a local-space move, so the slot's world position is converted into
        // this window's local space first.
        ht.Add("position", transform.InverseTransformPoint(myEFP[i].transform.position));
        ht.Add("time", 0.3f);
        ht.Add("islocal", true);
        ht.Add("oncomplete", "MoveOverItem");
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("oncompleteparams", item);
        iTween.MoveTo(item.gameObject, ht);
    }

    /// <summary>
    /// iTween completion callback, named by string in SetMoveEmbattlePos. It reveals the real slot
    /// item if it still exists, since it may have been removed during the flight, and then always
    /// destroys the flying copy.
    /// </summary>
    void MoveOverItem(GameObject go)
    {
        if (myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
        {
            myEFP[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
        }
        Destroy(go);
    }

    /// <summary>
    /// Plays the removal animation: a copy of the hero starts at the slot's position and, over 0.3
    /// seconds, fades every widget to alpha 0, shrinks to 0.8 scale and moves towards world height
    /// -0.8 at the same x. MoveOverItemOver then destroys it. The copy is purely visual and touches
    /// no lineup state.
    /// </summary>
    void SetMoveEmbattleOver(Vector3 oright, RecruitHero info)
    {
        GameObject item = EmbattleHeroItem((int)info.SkinID);
        item.gameObject.SetActive(true);
        GameObject hero = null;
        Transform itemTransform = item.GetComponent<Transform>();
        bool iconFound = false;
        hero = Game.GetResourceManager().GetIconByKey(hero, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        hero.transform.parent = item.transform;
        hero.transform.localScale = Vector3.one;
        hero.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        hero.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        hero.GetComponent<BoxCollider>().enabled = false;
        hero.GetComponent<UIIconManager>().AllIconGray(false, info.HeroDB.ItemColor);
        hero.GetComponent<UIIconManager>().ShowIfBattle(info.MainEmbattlePos > 0);
        item.transform.parent = transform.Find("MyHeroInfo/MovePart").transform;
        item.transform.localScale = Vector3.one;
        //位置移动后复位
        item.transform.position = oright;
        UIWidget[] whs = item.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < whs.Length; i++)
        {
            if (whs[i].gameObject != null)
            {
                // Each widget's alpha is tweened to 0 over 0.3 seconds, with no delay, so the fade
                // ends with the move.
                TweenAlpha.Begin(whs[i].gameObject, 0.3f, 0, 0);
            }
        }
        if (item != null)
        {
            TweenScale.Begin(item, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
        }
        Hashtable ht = new Hashtable();
        ht.Add("position", transform.InverseTransformPoint(new Vector3(oright.x, -0.8f, 0)));
        ht.Add("time", 0.3f);
        ht.Add("islocal", true);
        ht.Add("oncomplete", "MoveOverItemOver");
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("oncompleteparams", item);
        iTween.MoveTo(item.gameObject, ht);
    }

    /// <summary>
    /// iTween completion target for SetMoveEmbattleOver. It only disposes of the temporary copy.
    /// </summary>
    void MoveOverItemOver(GameObject go)
    {
        Destroy(go);
    }
    /// <summary>
    /// 点击拖动队列中的一个时被点击列表图标消失
    /// </summary>
    /// <param name="uid">Uid.</param>
    public void MSGSelectItem(ulong uid)
    {
        for (int i = 0; i < embattleTid.Length; i++)
        {
            if (embattleTid[i] == uid)
            {
                myEFP[i].item.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 英雄插入实体位置
    /// </summary>
    /// <param name="fid">武将id</param>
    /// <param name="fpos">阵容位置</param>
    /// <param name="ftid">武将type_id</param>
    /// <param name="tid">目标位置ID</param>
    /// <param name="tpos">目标位置</param>
    /// <param name="ttid">目标位置武将</param>
    public void SetHeroEnterCamp(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (tid != 0)
        {
            myEFP[fpos - 1].EffOne(oneTime);
        }
        myEFP[tpos - 1].EffOne(oneTime);
        RefreshEmbattleHero(fid, fpos, ftid, tid, tpos, ttid);
        wrapContent.RefreshList();
    }
    /// <summary>
    /// 停止拖动队列中武将时 被点击列表图表 显示
    /// </summary>
    /// <param name="uid">Uid.</param>
    public void MSGCloseItem(ulong uid)
    {
        for (int i = 0; i < embattleTid.Length; i++)
        {
            if (embattleTid[i] == uid)
            {
                myEFP[i].item.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 刷新阵容交换武将时实体武将
    /// </summary>
    /// <param name="fid">移动武将id</param>
    /// <param name="fpos">阵位置</param>
    /// <param name="ftid">移动英雄type</param>
    /// <param name="tid">目标武将id</param>
    /// <param name="tpos">目标阵位置</param>
    /// <param name="ttid">目标位置英雄type</param>
    private void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Game.GetAudioManager().PlayUIAudio(1001);
        if (myEFP[fpos - 1].item != null)
        {
            DestroyImmediate(myEFP[fpos - 1].item);
            myEFP[fpos - 1].item = null;
        }
        if (myEFP[tpos - 1].item != null)
        {
            DestroyImmediate(myEFP[tpos - 1].item);
            myEFP[tpos - 1].item = null;
        }
        if (fid != 0)
        {
            SetEmbattlePosData(tpos - 1, heroproxy.GetRecruitHero(fid));
            embattleTid[tpos - 1] = fid;
        }
        if (tid != 0)
        {
            SetEmbattlePosData(fpos - 1, heroproxy.GetRecruitHero(tid));
            embattleTid[fpos - 1] = tid;
        }
        else
        {
            myEFP[fpos - 1].mtid = 0;
            myEFP[fpos - 1].muid = 0;
            myEFP[fpos - 1].GetComponent<ArenaEmbattleItemMove>().tid = 0;
            myEFP[fpos - 1].GetComponent<ArenaEmbattleItemMove>().uid = 0;
            embattleTid[fpos - 1] = 0;
        }
    }
    #endregion
    /*敌方信息*/
    /// <summary>
    /// Gains the enemy embattle.
    /// </summary>
    /// <param name="player">Player.</param>
    private void GainEnemyEmbattle(NGTRoleFormInfo player)
    {
        ShowEnemyIcon(player.form);
    }


    /*show敌方阵容信息*/
    /// <summary>
    /// Shows the enemy icon.
    /// </summary>
    /// <param name="heros">Heros.</param>
    private void ShowEnemyIcon(List<uint> heros)
    {
        for (int i = 0; i < enemyEFP.Length; i++)
        {
            if (enemyEFP[i].item != null)
            {
                DestroyImmediate(enemyEFP[i].item);
            }
        }
        for (int i = 0; i < heros.Count; i++)
        {
            if (heros[i] != 0)
            {
                SetEnemyPosData(i, (int)heros[i]);
            }
        }
    }


    /// <summary>
    /// Sets the position and data.
    /// </summary>
    /// <param name="i">The index.</param>
    /// <param name="heroID">Hero ID.</param>
    private void SetEnemyPosData(int i, int heroID)
    {
        if (enemyEFP[i].item != null)
        {
            DestroyImmediate(enemyEFP[i].item);
        }
        enemyEFP[i].item = null;
        HeroShowInfo res = new HeroShowInfo();
        for (int j = 0; j < serverPlayer.heros.Count; j++)
        {
            if (heroID == serverPlayer.heros[j].tid)
            {
                res = serverPlayer.heros[j];
            }
        }
        GameObject item = EmbattleHeroItem((int)res.tid);
        item.gameObject.SetActive(true);
        GameObject icon = null;
        Transform itemTransform = item.GetComponent<Transform>();
        bool iconFound = false;
        for (int j = 0; j < itemTransform.childCount; j++)
        {
            GameObject child = itemTransform.GetChild(j).gameObject;
            // This search needs an exact name of Btn, unlike the own-side builders, which accept
            // any name containing it.
            if (child.name == ("Btn"))
            {
                icon = Game.GetResourceManager().GetIconByKey(child, (int)res.dwFashionId, IconType.HeroIcon, 10, IconSize.Fine);
                iconFound = true;
            }
        }
        if (!iconFound)
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)res.dwFashionId, IconType.HeroIcon, 10, IconSize.Fine);
        Destroy(item.GetComponent<BoxCollider>());
        Destroy(item.GetComponent<UIDragScrollView>());
        icon.gameObject.transform.parent = item.transform;
        icon.GetComponent<BoxCollider>().enabled = false;
        icon.GetComponent<UIIconManager>().SetNewHeroLv(res.level);
        // The inner icon is turned 180 degrees about Y, so enemy heroes are shown mirrored
        // relative to the player's side.
        icon.GetComponent<UIIconManager>().icon.transform.localEulerAngles = new Vector3(0, 180, 0);
        if (DBStore.instance.getHero((int)res.tid).HeroType == 1)
        {
            item.GetComponent<UI_EmbattleHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)res.tid).ItemColor, enemyName.text);
        }
        else
        {
            item.GetComponent<UI_EmbattleHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)res.tid).ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)res.tid).NameID));
            item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(true);
        }
        icon.GetComponent<UIIconManager>().SetStar(res.star);
        item.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(false);
        item.transform.parent = enemyEFP[i].transform;
        item.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = new Vector3(0, 0, 0);
        icon.transform.localScale = Vector3.one;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localEulerAngles = new Vector3(0, 0, 0);
        enemyEFP[i].item = item;
    }

    /// <summary>
    /// 请求挑战.
    /// </summary>
    /// <param name="go">点击物体.</param>
    public void MSGChallenge(GameObject go)
    {
        List<ulong> embattleChallenge;
        List<ulong> heros = new List<ulong>();
        // Each Uid is kept as a full ulong on its way into form, so the whole Uid reaches the
        // saved formation.
        heros.Add(embattleTid[0]);
        heros.Add(embattleTid[1]);
        heros.Add(embattleTid[2]);
        heros.Add(embattleTid[3]);
        heros.Add(embattleTid[4]);
        heros.Add(embattleTid[5]);
        embattleChallenge = heros;
        ulong[] form = new ulong[6];
        for (int i = 0; i < embattleChallenge.Count; i++)
        {
            if (embattleChallenge[i] != 0)
            {
                form[i] = embattleChallenge[i];
            }
        }

        CampResProxy cr = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse(DBStore.instance.getCampBase(52).Value)))
        {
            EmbattleProxy.SendNewSaveFrom(form, 0, EmbattleProxy.EmbattleType.kMainFormId);
            Game.GetAudioManager().PlayUIAudio(1001);
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            arena.SendReqArenaBattle(serverPlayer.showInfo.arenaZoneRank, serverPlayer.showInfo.roleId, 0);
        }
        else
        {
            // When the stamina check fails, only an error sound plays here. No request is sent and
            // the lineup stays as it is.
            Game.GetAudioManager().PlayUIAudio(1002);
        }

    }

    /// <summary>
    /// Mesages the enemy info window close.
    /// </summary>
    /// <param name="go">Go.</param>
    private void MSGEnemyInfoWndClose(GameObject go)
    {
        // Plays the close sound and asks the UI manager to close the ArenaEmbattle window. Lineup
        // edits that were not sent with a challenge are not saved.
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(ArenaEmbattle.NAME, false);
    }

    /// <summary>
    /// Checks the job restriction for one hero table id. It finds the restriction entries of
    /// FormRestrict 1 whose id equals the hero's Job, and the last such entry decides. The result
    /// is true when its count is greater than the number of other lineup entries with that job. For
    /// example, a limit of 2 with two job-3 heroes already placed gives 2 &gt; 2, which is false,
    /// so the hero is refused. When no entry matches the job, the result is true.
    /// </summary>
    public bool embattleHeroCountMeet(int uid)
    {
        bool bl = true;
        Hero hero = DBStore.instance.getHero(uid);
        FormRestrict fr = DBStore.instance.getFormRestrict(1);
        for (int i = 0; i < fr.Restrict.Count; i++)
        {
            if (fr.Restrict[i].id == hero.Job)
            {
                if (fr.Restrict[i].count > calculateEmbattleHeroCount(hero.Job, hero.HeroID))
                {
                    bl = true;
                }
                else {
                    bl = false;
                }
            }
        }
        return bl;
    }
    /// <summary>
    /// 计算阵容中英雄数量.
    /// </summary>
    /// <returns>当前英雄数量</returns>
    /// <param name="type">类型.</param>
    /// <param name="tid">TypeID.</param>
    public int calculateEmbattleHeroCount(int type, int tid)
    {
        int resNum = 0;
        switch (type)
        {
            case 0:
                {
                    for (int i = 0; i < embattleTid.Length; i++)
                    {
                        if (embattleTid[i] != 0)
                        {
                            if (DBStore.instance.getHero((int)embattleTid[i]) != null)
                            {
                                if (DBStore.instance.getHero((int)embattleTid[i]).Job == 0)
                                {
                                    if (((int)embattleTid[i]) != tid)
                                    {
                                        resNum += 1;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case 1:
                {
                    for (int i = 0; i < embattleTid.Length; i++)
                    {
                        if (embattleTid[i] != 0)
                        {
                            if (DBStore.instance.getHero((int)embattleTid[i]) != null)
                            {
                                if (DBStore.instance.getHero((int)embattleTid[i]).Job == 1)
                                {
                                    if (((int)embattleTid[i]) != tid)
                                    {
                                        resNum += 1;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case 2:
                {
                    for (int i = 0; i < embattleTid.Length; i++)
                    {
                        if (embattleTid[i] != 0)
                        {
                            if (DBStore.instance.getHero((int)embattleTid[i]) != null)
                            {
                                if (DBStore.instance.getHero((int)embattleTid[i]).Job == 2)
                                {
                                    if (((int)embattleTid[i]) != tid)
                                    {
                                        resNum += 1;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case 3:
                {
                    for (int i = 0; i < embattleTid.Length; i++)
                    {
                        if (embattleTid[i] != 0)
                        {
                            if (DBStore.instance.getHero((int)embattleTid[i]) != null)
                            {
                                if (DBStore.instance.getHero((int)embattleTid[i]).Job == 3)
                                {
                                    if (((int)embattleTid[i]) != tid)
                                    {
                                        resNum += 1;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case 4:
                {
                    for (int i = 0; i < embattleTid.Length; i++)
                    {
                        if (embattleTid[i] != 0)
                        {
                            if (DBStore.instance.getHero((int)embattleTid[i]) != null)
                            {
                                if (DBStore.instance.getHero((int)embattleTid[i]).Job == 4)
                                {
                                    if (((int)embattleTid[i]) != tid)
                                    {
                                        resNum += 1;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case 5:
                {
                    for (int i = 0; i < embattleTid.Length; i++)
                    {
                        if (embattleTid[i] != 0)
                        {
                            if (DBStore.instance.getHero((int)embattleTid[i]) != null)
                            {
                                if (DBStore.instance.getHero((int)embattleTid[i]).Job == 5)
                                {
                                    if (((int)embattleTid[i]) != tid)
                                    {
                                        resNum += 1;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
        }
        return resNum;
    }

    /// <summary>
    /// Shows the restriction tip, formatting FormRestrict100001 with the localised restriction
    /// name, the job's limit from heroCountMeet and the localised job name.
    /// </summary>
    public void ShowEmbattleCountTips(int uid)
    {
        Hero hero = DBStore.instance.getHero(uid);
        FormRestrict fr = DBStore.instance.getFormRestrict(1);
        Facade.Instance.SendNotification(UIEventType.NGUIShowTips,
                                         Game.GetLanguageByKey("FormRestrict100001",
                                                               Game.GetLanguageByKey(fr.Langrage),
                                                               heroCountMeet(hero.HeroID).count,
                                                               Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job))
                                                              ));
    }

    /// <summary>
    /// Returns the last restriction entry of FormRestrict 1 whose id equals the hero's Job, or a
    /// default IDCount when none matches. ShowEmbattleCountTips reads its count for the message.
    /// </summary>
    public IDCount heroCountMeet(int uid)
    {
        IDCount bl = new IDCount();
        Hero hero = DBStore.instance.getHero(uid);
        FormRestrict fr = DBStore.instance.getFormRestrict(1);
        for (int i = 0; i < fr.Restrict.Count; i++)
        {
            if (fr.Restrict[i].id == hero.Job)
            {
                bl = fr.Restrict[i];
            }
        }
        return bl;
    }
}

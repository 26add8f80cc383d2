/*
 * Drives the formation screen for a camp-resource challenge. SetEmbattleData takes the server
 * reply, fills both name panels, sorts the player's heroes by MaxFight and places every living
 * hero that has a position into one of six slots. It then builds the scrolling hero list and draws
 * the enemy lineup. Three pieces of state must stay in step on every up, down, move or swap:
 * heroPosDic (slot index to hero), heroSortDic (hero id to the same record objects), and the myEFP
 * slot objects with their drag components, plus the counter sum. MSGChallenge re-checks class
 * limits, stamina and remaining time before it enters the battle, at most once per opening.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;


public class UI_CampEmbattle : MonoBehaviour
{
    public UILabel myName, mySociety, myfight;
    public UILabel enemyName, enemySociety, enemyfight;
    public UISprite myCamp, enemyCamp;
    public UILabel time, reviveNum, consumeNum;
    public GameObject combatBtn, closeBtn;
    /// <summary>
    /// Last server reply. InitHeroData indexes selfheros by list position, which matches the list
    /// order only because GainHeroEmbattle sorted that same list in place before the list was
    /// built.
    /// </summary>
    private GSTAckGroundCampRes severGround;
    //槽
    public PUIWrapContent wrapContent;
    /// <summary>
    /// Template that EmbattleHeroItem clones for every slot icon, enemy icon and flying copy.
    /// </summary>
    public TrialHeroItem heroItem;
    /// <summary>
    /// Maps unHeroTid to the record objects of the reply list, so writing npos through this map
    /// also changes what the list cells read. ShowMyEmbattle clears it before refilling, because
    /// Add throws on a key that is already present.
    /// </summary>
    Dictionary<ulong, TTrialsAttr> heroSortDic = new Dictionary<ulong, TTrialsAttr>();
    //位置槽
    public EmbattleFormationPos[] myEFP;
    public EmbattleFormationPos[] enemyEFP;
    /// <summary>
    /// Maps slot index 0-5 (npos minus one) to the hero in that slot, with null for an empty slot.
    /// Every loop indexes keys 0 to Count-1, so all six keys must always exist; the indexer throws
    /// on a missing key.
    /// </summary>
    Dictionary<uint, TTrialsAttr> heroPosDic = new Dictionary<uint, TTrialsAttr>
    {
        {0,null},
        {1,null},
        {2,null},
        {3,null},
        {4,null},
        {5,null},
    };
    /// <summary>
    /// Cap on placed heroes, replaced from the formation table in GainHeroEmbattle; it stays at its
    /// previous value if no table row qualifies.
    /// </summary>
    int MaxSum = 6;
    /// <summary>
    /// Count of occupied slots, raised by each placement and lowered by each removal; moves and
    /// swaps leave it unchanged.
    /// </summary>
    int sum;
    float totalForce;
    /// <summary>
    /// Durations handed to EffOne: the short one flashes a newly filled slot, the long one flashes
    /// all occupied slots when the formation is full.
    /// </summary>
    float oneTime = 1.0f;
    float twoTime = 2.0f;
    HeroProxy heroproxy;
    void Start()
    {
        UIEventListener.Get(combatBtn).onClick = MSGChallenge;
        UIEventListener.Get(closeBtn).onClick = MSGEnemyInfoWndClose;
    }
    void Update()
    {

    }
    /// <summary>
    /// Set once the battle request has been sent so repeated clicks cannot start a second battle;
    /// SetEmbattleData resets it. Several methods declare a local with the same name, so
    /// MSGChallenge reaches this field through this.bl.
    /// </summary>
    bool bl = false;//防止重复战斗

    /// <summary>
    /// Order matters here: heroproxy must be fetched before GainHeroEmbattle, because sorting and
    /// the fight sums call it, and severGround must be set before SetEnemyLabel reads it.
    /// </summary>
    public void SetEmbattleData(GSTAckGroundCampRes info)
    {
        bl = false;
        // Shows the same camp-base value that MSGChallenge later checks against stamina.
        consumeNum.text = string.Format("[b]{0}", DBStore.instance.getCampBase(52).Value);
        heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        severGround = info;
        //刷新自己信息
        SetMyLabel();
        //刷新敌方信息
        SetEnemyLabel();
        //获取自己玩家的武将布阵信息
        GainHeroEmbattle(info.selfheros);
        //获取敌方玩家的武将布阵信息
        GainEnemyEmbattle(info.otherheros);
    }

    /// <summary>
    /// Uses the guild name only when lobby guild info exists and otherwise leaves the label empty;
    /// the camp icon is the first sprite name returned for the player's camp ID.
    /// </summary>
    private void SetMyLabel()
    {
        PlayerProxy playerpro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        GuildProxy gpro = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        myName.text = string.Format("[b]{0}", playerpro.name);
        if (gpro.lobbyGuildInfo != null)
        {
            mySociety.text = string.Format("[b]{0}", gpro.lobbyGuildInfo.serverInfo.name);
        }
        else
        {
            mySociety.text = string.Empty;
        }
        myCamp.spriteName = CommonDefine.heroCountryIcon(playerpro.playerBaseInfo.campID)[0];
    }

    private void SetEnemyLabel()
    {
        CampResProxy campPro = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        // The enemy camp comes from the match data held in CampResProxy, while the enemy power,
        // name and guild come from the reply.
        enemyCamp.spriteName = CommonDefine.heroCountryIcon(campPro.mGSTAckMatchMineData.campid)[0]; ;
        enemyfight.text = string.Format("[b]{0}", severGround.unBattlePower);
        enemyName.text = string.Format("[b]{0}", severGround.szName);
        enemySociety.text = string.Format("[b]{0}", severGround.gangName);
    }

    /// <summary>
    /// 获取自己玩家的武将布阵信息
    /// </summary>
    /// <param name="heros"></param>
    private void GainHeroEmbattle(List<TTrialsAttr> heros)
    {
        // Sorts in place, highest MaxFight first, because the comparer returns b minus a. For
        // example, a at 5000 and b at 8000 gives 3000, which is positive, so a goes after b. This
        // order is also the order of the list cells.
        heros.Sort(SortHeroList);
        ShowMyEmbattle(heros);
        //刷新布阵上限
        Dictionary<int, Form> ForDic = DBStore.instance.FormDic();
        PlayerProxy playPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // MaxSum ends as the FormNum of the last row met in enumeration whose RoleLevel is at most
        // the player level. That is the highest unlocked tier only if the rows enumerate in
        // ascending level.
        foreach (var item in ForDic)
        {
            if (item.Value.RoleLevel <= playPro.level)
            {
                MaxSum = item.Value.FormNum;
            }
        }

        // Power is the sum of the recruit records' MaxFight over occupied slots, not the reply's
        // value. For example, slots holding heroes of 8000 and 5000 show 13000.
        int myfightnum = 0;
        for (int i = 0; i < heroPosDic.Count; i++)
        {
            if (heroPosDic[(uint)i] != null)
            {
                myfightnum += heroproxy.GetRecruitHero(heroPosDic[(uint)i].unHeroTid).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}", myfightnum);
    }

    /// <summary>
    /// 显示我的布阵
    /// </summary>
    /// <param name="heros"></param>
    private void ShowMyEmbattle(List<TTrialsAttr> heros)
    {
        // Builds a new map instead of removing entries, so all six keys return to null and the
        // keyed loops keep working.
        heroPosDic = new Dictionary<uint, TTrialsAttr>
        {
            {0,null},
            {1,null},
            {2,null},
            {3,null},
            {4,null},
            {5,null},
        };
        heroSortDic.Clear();
        sum = 0;
        totalForce = 0;
        for (int i = 0; i < myEFP.Length; i++)
        {
            // Gives each slot's drag component a back reference so its callbacks can reach this
            // screen.
            myEFP[i].GetComponent<CampEmbattleItemMove>().tfw = this;
            if (myEFP[i].item != null)
            {
                // DestroyImmediate removes the old icon within the same frame, before new icons
                // are parented to the slot.
                DestroyImmediate(myEFP[i].item);
            }
            myEFP[i].mtid = 0;
            myEFP[i].muid = 0;
            UIEventListener.Get(myEFP[i].gameObject).onClick = MSGUnBattle;
        }

        for (int i = 0; i < heros.Count; i++)
        {
            // Only heroes that have a position and are alive are placed. A hero with npos 3 and
            // zero hp keeps npos 3, but slot index 2 stays null and sum does not count it.
            if (heros[i].npos > 0 && heros[i].nCurHp > 0)
            {
                sum++;
                // npos is 1-based and 0 means not placed, so slot index is npos minus one.
                heroPosDic[heros[i].npos - 1u] = heros[i];
                SetMyEmbattlePosData(heros[i].npos - 1, heros[i]);
            }
            // Every hero, dead or unplaced, goes into the map so clicks on any list cell can look
            // up its record.
            heroSortDic.Add(heros[i].unHeroTid, heros[i]);
        }
        // The list holds all heroes; scrolling is switched off when there are six or fewer.
        wrapContent.maxNum = heros.Count;
        wrapContent.first = 0;
        wrapContent.updateItemCallback = InitHeroData;
        wrapContent.Reset();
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
    /// 显示我的武将列表
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void InitHeroData(GameObject item, int index)
    {
        // Called per visible list cell, with index being the position in the sorted selfheros
        // list.
        item.name = index.ToString();

        Transform trans = item.GetComponent<Transform>();
        GameObject go = null;
        bool bl = false;
        TTrialsAttr info = severGround.selfheros[index];
        // A recycled cell already has a child named BtnIcon, which is passed to GetIconByKey to be
        // reused; otherwise it is called with null and its return value becomes the icon.
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject goChild = trans.GetChild(i).gameObject;
            if (goChild.name.Contains("BtnIcon"))
            {
                go = Game.GetResourceManager().GetIconByKey(goChild, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Fine);
                bl = true;
            }
        }
        if (!bl)
        {
            go = Game.GetResourceManager().GetIconByKey(go, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Fine);
        }
        go.transform.parent = item.transform;
        go.transform.localPosition = Vector3.zero;
        go.name = "BtnIcon";
        go.transform.localScale = Vector3.one;
        go.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        go.GetComponent<UIIconManager>().SetNewHeroLv(info.nLevel);
        go.GetComponent<UIIconManager>().SetStar((int)heroproxy.GetRecruitHero(info.unHeroTid).Star, false);

        // A dead hero gets zero anger, an empty hp bar, a grey icon and the death mark, and its
        // cell collider is disabled so it cannot be clicked.
        if (info.nCurHp <= 0)
        {
            item.GetComponent<TrialHeroItem>().AngerValue(0, (int)info.unHeroTid);
            item.GetComponent<TrialHeroItem>().hp.value = 0;
            item.GetComponent<BoxCollider>().enabled = false;
            go.GetComponent<UIIconManager>().AllIconGray(true, heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor);
            item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(true);
        }
        else
        {
            go.GetComponent<UIIconManager>().AllIconGray(false, heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor);
            item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);
            // The hp bar is a fraction, for example 300 current over 1200 original gives 0.25.
            item.GetComponent<TrialHeroItem>().hp.value = ((float)info.nCurHp) / ((float)info.nOriHp);
            item.GetComponent<TrialHeroItem>().tid = (int)info.unHeroTid;
            // Both uid and tid are the hero id, so heroSortDic lookups and DB lookups use the same
            // key.
            item.GetComponent<TrialHeroItem>().uid = info.unHeroTid;
            item.GetComponent<BoxCollider>().enabled = true;
            item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
        }
        // The inner icon's collider is off so clicks land on the cell's own collider.
        go.GetComponent<BoxCollider>().enabled = false;
        // The click handler follows placement: a placed hero's cell removes it, an unplaced one
        // adds it. RefreshList re-runs this method after each change, so the handler and the cover
        // stay in step with npos. The cell's pos is 1-based here.
        if (info.npos > 0)
        {
            UIEventListener.Get(item).onClick = MSGUnBattle;
            go.GetComponent<UIIconManager>().TrialEmbattleCover(true);
            item.GetComponent<TrialHeroItem>().pos = (int)info.npos;
        }
        else
        {
            UIEventListener.Get(item).onClick = MSGUpBattle;
            go.GetComponent<UIIconManager>().TrialEmbattleCover(false);
            item.GetComponent<TrialHeroItem>().pos = 0;
        }

    }

    /// <summary>
    /// 设置左边布阵宠物数据
    /// </summary>
    /// <param name="i"></param>
    /// <param name="info"></param>
    private void SetMyEmbattlePosData(int i, TTrialsAttr info)
    {
        // Builds the slot icon for slot index i and records the hero in myEFP[i] and
        // heroPosDic[i]. Callers must set info.npos first, because npos is copied into the item
        // and the drag component.
        if (myEFP[i].item != null)
        {
            DestroyImmediate(myEFP[i].item);
        }
        myEFP[i].item = null;

        myEFP[i].mtid = (int)info.unHeroTid;
        myEFP[i].muid = info.unHeroTid;
        GameObject item = EmbattleHeroItem((int)info.unHeroTid);
        item.gameObject.SetActive(true);
        GameObject go = null;
        Transform trans = item.GetComponent<Transform>();
        bool bl = false;
        for (int o = 0; o < trans.childCount; o++)
        {
            GameObject goChild = trans.GetChild(o).gameObject;
            // Reuses any child whose name contains "Btn"; the enemy slots match the exact name
            // instead.
            if (goChild.name.Contains("Btn"))
            {
                go = Game.GetResourceManager().GetIconByKey(goChild, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Fine);
                bl = true;
            }
        }
        if (!bl)
        {
            go = Game.GetResourceManager().GetIconByKey(go, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Fine);
        }
        item.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new Vector3(0, 0, 0);
        go.name = "Btn";
        // Draws the icon with the player's last camp rank.
        go.GetComponent<UIIconManager>().SetPlayerIcon((int)info.unHeroTid, CampProxy.mLastSelfRank);
        go.transform.parent = item.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localEulerAngles = new Vector3(0, 0, 0);
        go.GetComponent<UIIconManager>().SetNewHeroLv(info.nLevel);
        go.GetComponent<BoxCollider>().enabled = false;
        go.GetComponent<UIIconManager>().SetStar((int)heroproxy.GetRecruitHero(info.unHeroTid).Star, false);

        item.GetComponent<TrialHeroItem>().uid = info.unHeroTid;
        item.GetComponent<TrialHeroItem>().tid = (int)info.unHeroTid;
        item.GetComponent<TrialHeroItem>().pos = (int)info.npos;
        item.GetComponent<TrialHeroItem>().hp.value = ((float)info.nCurHp) / ((float)info.nOriHp);
        SanGuo.DB.Hero hdb = DBStore.instance.getHero((int)info.unHeroTid);
        item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);
        PlayerProxy pPro = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The name uses the color of the recruit's quality and the name of its skin hero; it is
        // hidden again further down.
        item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)heroproxy.GetRecruitHero(info.unHeroTid).SkinID).NameID));
        item.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
        // Removes the clone's collider and drag-scroll component so clicks and drags reach the
        // slot object rather than the icon. Destroy takes effect at the end of the frame.
        Destroy(item.GetComponent<BoxCollider>());
        Destroy(item.GetComponent<UIDragScrollView>());

        myEFP[i].GetComponent<CampEmbattleItemMove>().uid = info.unHeroTid;
        myEFP[i].GetComponent<CampEmbattleItemMove>().tid = (int)info.unHeroTid;
        myEFP[i].GetComponent<CampEmbattleItemMove>().pos = (int)info.npos;
        item.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
        item.transform.parent = myEFP[i].transform;
        // Slot icons are drawn at 0.8 scale.
        item.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = new Vector3(0, 0, 0);
        myEFP[i].item = item;
        // Writes the slot map here as well, so callers that only call this method still keep
        // heroPosDic in step.
        heroPosDic[(uint)i] = info; ;
    }

    /// <summary>
    /// Returns an active clone of heroItem with no parent set; the caller positions and parents it.
    /// </summary>
    private GameObject EmbattleHeroItem(int tid)
    {
        GameObject go = null;
        go = GameObject.Instantiate(heroItem.gameObject);
        SanGuo.DB.Hero hb = DBStore.instance.getHero(tid);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Descending comparer on the recruit records' MaxFight.
    /// </summary>
    private int SortHeroList(TTrialsAttr a, TTrialsAttr b)
    {
        return heroproxy.GetRecruitHero(b.unHeroTid).MaxFight - heroproxy.GetRecruitHero(a.unHeroTid).MaxFight;
    }
    /// <summary>
    /// 下阵执行的代码
    /// </summary>
    /// <param name="go"></param>
    private void MSGUnBattle(GameObject go)
    {
        if (go.GetComponent<EmbattleFormationPos>() != null)
        {
            // A click on an empty slot (muid 0) changes nothing but still refreshes the list and
            // power.
            if (go.GetComponent<EmbattleFormationPos>().muid != 0)
            {
                Game.GetAudioManager().PlayUIAudio(700014);
                // The fly-out starts from the slot's position and is built before npos is cleared.
                // The slot component's pos is 1-based.
                SetMoveEmbattleOver(myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position, heroSortDic[go.GetComponent<EmbattleFormationPos>().muid]);
                DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
                go.GetComponent<EmbattleFormationPos>().item = null;
                heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].npos = 0;
                heroPosDic[(uint)(go.GetComponent<EmbattleFormationPos>().pos - 1)] = null;
                ulong minIsHigh = go.GetComponent<EmbattleFormationPos>().muid;
                heroSortDic[go.GetComponent<EmbattleFormationPos>().muid].npos = 0;
                go.GetComponent<EmbattleFormationPos>().muid = 0;
                go.GetComponent<EmbattleFormationPos>().mtid = 0;
                // Clears the drag component's ids together with the slot's, keeping the two in
                // step.
                myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<CampEmbattleItemMove>().uid = 0;
                myEFP[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<CampEmbattleItemMove>().tid = 0;
                sum--;
            }
        }

        if (go.GetComponent<TrialHeroItem>() != null)
        {
            Debug.Log(go.GetComponent<TrialHeroItem>().uid);
            // A cell is taken down only if its hero has a position; otherwise a rejection sound
            // plays. The cell's pos must hold the 1-based slot, as set by InitHeroData or
            // MSGUpBattle.
            if (heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos > 0)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                SetMoveEmbattleOver(myEFP[go.GetComponent<TrialHeroItem>().pos - 1].transform.position, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                DestroyImmediate(myEFP[go.GetComponent<TrialHeroItem>().pos - 1].item);
                myEFP[go.GetComponent<TrialHeroItem>().pos - 1].item = null;
                heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = 0;
                heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = 0;
                myEFP[go.GetComponent<TrialHeroItem>().pos - 1].muid = 0;
                myEFP[go.GetComponent<TrialHeroItem>().pos - 1].mtid = 0;
                heroPosDic[(uint)(go.GetComponent<TrialHeroItem>().pos - 1)] = null;
                sum--;
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
            }
        }
        // Redraws list cells so their cover and click handler follow the new npos.
        wrapContent.RefreshList();
        int myfightnum = 0;
        for (int i = 0; i < heroPosDic.Count; i++)
        {
            if (heroPosDic[(uint)i] != null)
            {
                myfightnum += heroproxy.GetRecruitHero(heroPosDic[(uint)i].unHeroTid).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}[-]", myfightnum);
    }
    /// <summary>
    /// 上阵执行的代码
    /// </summary>
    /// <param name="go"></param>
    private void MSGUpBattle(GameObject go)
    {
        uint needForce = 0;
        uint.TryParse(DBStore.instance.getTrialBase(10).Value, out needForce);
        HeroProxy hpro = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        RecruitHero tempheroInfo = hpro.GetRecruitHero(go.GetComponent<TrialHeroItem>().uid);
        // When the formation is full, sum is clamped to MaxSum, a message is sent and every
        // occupied slot flashes. For example, with MaxSum 4 and sum 4, any further placement is
        // rejected.
        if (sum >= MaxSum)
        {
            sum = MaxSum;
            CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("FormEro000003"));
            Game.GetAudioManager().PlayUIAudio(1002);
            for (int i1 = 0; i1 < heroPosDic.Count; i1++)
            {
                if (heroPosDic[(uint)i1] != null)
                {
                    // Indexes by the hero's npos minus one, which equals the key i1 while both
                    // maps are kept in step.
                    myEFP[heroPosDic[(uint)i1].npos - 1].EffOne(twoTime);
                }
            }
            return;
        }
        Game.GetAudioManager().PlayUIAudio(700013);

        SanGuo.DB.Hero cdb = DBStore.instance.getHero(go.GetComponent<TrialHeroItem>().tid);
        // The class limit is checked before any slot is chosen; if the limit is reached, a tip is
        // shown and the method returns without refreshing.
        if (embattleHeroCountMeet(cdb.HeroID))
        {
            // Jobs 1 and 2 take the first free slot of 0-5. Jobs 3, 4 and 5 prefer slots 3-5 and
            // fall back to 0-2. For example, with slots 3 and 4 taken, a job 4 hero goes to slot 5
            // (npos 6). Other job values match no case and are given no slot.
            switch (cdb.Job)
            {
                case 1:
                case 2:
                    for (int i = 0; i < 6; i++)
                    {
                        if (heroPosDic[(uint)i] == null)
                        {
                            // npos is set before SetMyEmbattlePosData, which copies it into the
                            // slot item and the drag component.
                            heroSortDic[(uint)go.GetComponent<TrialHeroItem>().uid].npos = (byte)(i + 1);
                            SetMyEmbattlePosData(i, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                            // Must follow SetMyEmbattlePosData, because it hides the slot icon
                            // just created until the flying copy lands.
                            SetMoveEmbattlePos(go.transform.position, i, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                            sum++;
                            heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(i + 1);
                            heroPosDic[(uint)i] = heroSortDic[go.GetComponent<TrialHeroItem>().uid];
                            myEFP[i].EffOne(oneTime);
                            go.GetComponent<TrialHeroItem>().pos = i + 1;
                            break;
                        }
                    }
                    break;
                case 3:
                case 4:
                case 5:
                    bool bl = false;
                    for (int i = 3; i < 6; i++)
                    {
                        if (heroPosDic[(uint)i] == null)
                        {
                            bl = true;
                            heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(i + 1);
                            SetMyEmbattlePosData(i, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                            SetMoveEmbattlePos(go.transform.position, i, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                            sum++;
                            heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(i + 1);
                            heroPosDic[(uint)i] = heroSortDic[go.GetComponent<TrialHeroItem>().uid];
                            go.GetComponent<TrialHeroItem>().pos = i + 1;
                            myEFP[i].EffOne(oneTime);
                            break;
                        }

                    }
                    if (!bl)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (heroPosDic[(uint)i] == null)
                            {
                                heroSortDic[go.GetComponent<TrialHeroItem>().uid].npos = (byte)(i + 1);
                                SetMyEmbattlePosData(i, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                                SetMoveEmbattlePos(go.transform.position, i, heroSortDic[go.GetComponent<TrialHeroItem>().uid]);
                                sum++;
                                heroPosDic[(uint)i] = heroSortDic[go.GetComponent<TrialHeroItem>().uid];
                                myEFP[i].EffOne(oneTime);
                                go.GetComponent<TrialHeroItem>().pos = i + 1;

                                break;
                            }
                        }
                    }
                    break;
            }

            // Routes the next click on this cell to removal.
            UIEventListener.Get(go).onClick = MSGUnBattle;
        }
        else
        {
            ShowEmbattleCountTips(cdb.HeroID);
            return;
        }
        // Redraws the list and recomputes power the same way as removal.
        wrapContent.RefreshList();
        int myfightnum = 0;
        for (int i = 0; i < heroPosDic.Count; i++)
        {
            if (heroPosDic[(uint)i] != null)
            {
                myfightnum += heroproxy.GetRecruitHero(heroPosDic[(uint)i].unHeroTid).MaxFight;
            }
        }
        myfight.text = string.Format("[b]{0}[-]", myfightnum);
    }


    /// <summary>
    /// Slot index and hero of the most recent fly-in, written by SetMoveEmbattlePos.
    /// </summary>
    int heroNum;
    TTrialsAttr itemInfo;
    /// <summary>
    /// Flies a copy from oright (the clicked cell's world position) to slot i over 0.3 s under
    /// MovePart, with the real slot icon hidden meanwhile. pos is set to the 0-based index here
    /// because MoveOverItem indexes myEFP with it directly.
    /// </summary>
    private void SetMoveEmbattlePos(Vector3 oright, int i, TTrialsAttr info)
    {
        heroNum = i;
        itemInfo = info;
        GameObject item = EmbattleHeroItem((int)info.unHeroTid);
        item.gameObject.SetActive(true);
        GameObject go = null;
        Transform trans = item.GetComponent<Transform>();
        bool bl = false;
        go = Game.GetResourceManager().GetIconByKey(go, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Thick);
        go.transform.parent = item.transform;
        go.transform.localScale = Vector3.one;
        go.GetComponent<UIIconManager>().SetNewHeroLv(info.nLevel);
        go.GetComponent<BoxCollider>().enabled = false;

        item.GetComponent<TrialHeroItem>().pos = i;
        item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);
        item.GetComponent<TrialHeroItem>().hp.value = ((float)info.nCurHp) / ((float)info.nOriHp);
        item.GetComponent<TrialHeroItem>().tid = (int)info.unHeroTid;
        item.GetComponent<TrialHeroItem>().uid = info.unHeroTid;
        item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor, Game.GetLanguageByKey(heroproxy.GetRecruitHero(info.unHeroTid).NAMEID));
        item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
        item.transform.parent = this.transform.Find("MyHeroInfo/MovePart").transform;
        item.transform.localScale = Vector3.one;
        item.transform.position = oright;
        myEFP[i].item.gameObject.SetActive(false);
        Hashtable args = new Hashtable();
        // The target is the slot's position expressed in this object's local space and is applied
        // as a local move.
        args.Add("position", transform.InverseTransformPoint(myEFP[i].transform.position));
        args.Add("time", 0.3f);
        args.Add("islocal", true);
        // iTween calls MoveOverItem by name on this object with the flying copy as argument, so
        // renaming that method stops the slot icon from reappearing.
        args.Add("oncomplete", "MoveOverItem");
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncompleteparams", item);
        iTween.MoveTo(item, args);
    }

    /// <summary>
    /// Shows the slot icon again only if the slot still holds one, since it may have been removed
    /// during the flight, then destroys the copy.
    /// </summary>
    private void MoveOverItem(GameObject go)
    {
        if (myEFP[go.GetComponent<TrialHeroItem>().pos].item != null)
        {
            myEFP[go.GetComponent<TrialHeroItem>().pos].item.gameObject.SetActive(true);
        }

        Destroy(go);
    }

    /// <summary>
    /// Fly-out for a removed hero: a copy placed at the slot fades to zero alpha, shrinks to 0.8
    /// and moves down over 0.3 s. It is called while npos is still set, so ShowIfBattle receives
    /// true.
    /// </summary>
    private void SetMoveEmbattleOver(Vector3 oright, TTrialsAttr info)
    {
        GameObject item = EmbattleHeroItem((int)info.unHeroTid);
        item.gameObject.SetActive(true);
        GameObject go = null;
        Transform trans = item.GetComponent<Transform>();
        bool bl = false;
        go = Game.GetResourceManager().GetIconByKey(go, (int)info.unHeroTid, IconType.HeroIcon, 10, IconSize.Thick);
        go.transform.parent = item.transform;
        go.transform.localScale = Vector3.one;
        go.GetComponent<UIIconManager>().SetNewHeroLv(info.nLevel);
        go.GetComponent<UIIconManager>().SetPlayerIcon((int)info.unHeroTid, CampProxy.mLastSelfRank);
        go.GetComponent<BoxCollider>().enabled = false;
        go.GetComponent<UIIconManager>().AllIconGray(false, heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor);
        go.GetComponent<UIIconManager>().ShowIfBattle(info.npos > 0);
        item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);
        item.GetComponent<TrialHeroItem>().hp.value = ((float)info.nCurHp) / ((float)info.nOriHp);
        item.GetComponent<TrialHeroItem>().tid = (int)info.unHeroTid;
        item.GetComponent<TrialHeroItem>().uid = info.unHeroTid;
        item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(heroproxy.GetRecruitHero(info.unHeroTid).HeroDB.ItemColor, Game.GetLanguageByKey(heroproxy.GetRecruitHero(info.unHeroTid).NAMEID));
        item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
        item.transform.parent = this.transform.Find("MyHeroInfo/MovePart").transform;
        item.transform.localScale = Vector3.one;
        item.transform.position = oright;
        UIWidget[] uiwidgets = item.GetComponentsInChildren<UIWidget>();
        for (int o = 0; o < uiwidgets.Length; o++)
        {
            if (uiwidgets[o].gameObject != null)
            {
                TweenAlpha.Begin(uiwidgets[o].gameObject, 0.3f, 0, 0);
            }
        }
        if (item != null)
        {
            TweenScale.Begin(item, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
        }
        Hashtable args = new Hashtable();
        // The end point keeps the world x of the slot and uses world y -0.8, converted into this
        // object's local space.
        args.Add("position", transform.InverseTransformPoint(new Vector3(oright.x, -0.8f, 0f)));
        args.Add("time", 0.3f);
        args.Add("islocal", true);
        args.Add("oncomplete", "MoveOverItemOver");
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncompleteparams", item);
        iTween.MoveTo(item, args);
    }

    /// <summary>
    /// Completion target for the fly-out; destroys the copy.
    /// </summary>
    private void MoveOverItemOver(GameObject go)
    {

        Destroy(go);
    }
    /// <summary>
    /// 上阵放下
    /// </summary>
    /// <param name="i"></param>
    public void MSGSelectItem(ulong i)
    {
        if (heroSortDic[i].npos != 0)
        {
            myEFP[heroSortDic[i].npos - 1].item.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 上阵，下阵，交换
    /// </summary>
    /// <param name="fid"></param>
    /// <param name="tid"></param>
    public void SetHeroEnterCamp(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        HeroProxy hpro = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (tid != 0)
        {
            myEFP[fpos - 1].EffOne(oneTime);
        }
        myEFP[tpos - 1].EffOne(oneTime);
        RefreshEmbattleHero(fid, fpos, ftid, tid, tpos, ttid);
        wrapContent.RefreshList();
    }
    /// <summary>
    /// 关闭取消背景
    /// </summary>
    /// <param name="i"></param>
    public void MSGCloseItem(ulong i)
    {
        // Reverses MSGSelectItem by showing the placed hero's slot icon again.
        if (heroSortDic[i].npos != 0)
        {
            myEFP[heroSortDic[i].npos - 1].item.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Both slot icons are destroyed first, then the dragged hero is placed at tpos and the target
    /// hero at fpos, or fpos is emptied. For example, A in slot 2 dragged onto B in slot 5 gives
    /// fid A, fpos 2, tid B, tpos 5: A gets npos 5 at index 4 and B gets npos 2 at index 1. No
    /// class limit is checked here.
    /// </summary>
    private void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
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
            // npos is set before SetMyEmbattlePosData copies it.
            heroSortDic[fid].npos = (byte)tpos;
            SetMyEmbattlePosData(tpos - 1, heroSortDic[fid]);
            heroPosDic[(uint)(tpos - 1)] = heroSortDic[fid];
        }
        if (tid != 0)
        {
            heroSortDic[tid].npos = (byte)fpos;
            SetMyEmbattlePosData(fpos - 1, heroSortDic[tid]);
            heroPosDic[(uint)(fpos - 1)] = heroSortDic[tid];
        }
        else
        {
            // A move into an empty slot leaves the source empty, so its slot, drag component and
            // map entry are all cleared.
            myEFP[fpos - 1].mtid = 0;
            myEFP[fpos - 1].muid = 0;
            myEFP[fpos - 1].GetComponent<CampEmbattleItemMove>().tid = 0;
            myEFP[fpos - 1].GetComponent<CampEmbattleItemMove>().uid = 0;
            heroPosDic[(uint)(fpos - 1)] = null;
        }
    }
    /// <summary>
    /// 获取敌方玩家的布阵信息
    /// </summary>
    /// <param name="heros"></param>
    private void GainEnemyEmbattle(List<TTrialsAttr> heros)
    {
        ShowEnemyIcon(heros);
    }

    /// <summary>
    /// Clears the enemy slots, then places each hero with a non-zero id at npos minus one; such
    /// heroes must have npos of at least 1.
    /// </summary>
    private void ShowEnemyIcon(List<TTrialsAttr> heros)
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
            if (heros[i].unHeroTid != 0)
            {
                SetEnemyPosData(heros[i].npos - 1, heros[i]);
            }
        }
    }
    /// <summary>
    /// 设置右边布阵宠物数据
    /// </summary>
    /// <param name="i"></param>
    /// <param name="info"></param>
    private void SetEnemyPosData(int i, TTrialsAttr info)
    {
        CampResProxy cPro = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (enemyEFP[i].item != null)
        {
            DestroyImmediate(enemyEFP[i].item);
        }
        // The opponent map supplies the fashion id used for the icon and the star count; a hero
        // missing from it is skipped, leaving its slot without an icon.
        if (!cPro.GroundCampApponent.ContainsKey(info.unHeroTid))
        {
            Debug.LogWarning(string.Format("GroundCampApponent == null", info.unHeroTid));
            return;
        }

        enemyEFP[i].item = null;
        GameObject item = EmbattleHeroItem((int)info.unHeroTid);
        item.gameObject.SetActive(true);
        GameObject go = null;
        Transform trans = item.GetComponent<Transform>();
        bool bl = false;
        for (int o = 0; o < trans.childCount; o++)
        {
            GameObject goChild = trans.GetChild(o).gameObject;
            if (goChild.name == "Btn")
            {
                go = Game.GetResourceManager().GetIconByKey(goChild, (int)cPro.GroundCampApponent[info.unHeroTid].dwFashionId, IconType.HeroIcon, 10, IconSize.Fine);
                bl = true;
            }
        }
        if (!bl)
        {
            go = Game.GetResourceManager().GetIconByKey(go, (int)cPro.GroundCampApponent[info.unHeroTid].dwFashionId, IconType.HeroIcon, 10, IconSize.Fine);
        }

        Destroy(item.GetComponent<BoxCollider>());
        Destroy(item.GetComponent<UIDragScrollView>());
        go.gameObject.transform.parent = item.transform;
        go.GetComponent<BoxCollider>().enabled = false;
        go.GetComponent<UIIconManager>().SetNewHeroLv(info.nLevel);
        // The inner icon is turned 180 degrees about Y so the enemy side is drawn mirrored.
        go.GetComponent<UIIconManager>().icon.transform.localEulerAngles = new Vector3(0, 180f, 0);
        item.GetComponent<TrialHeroItem>().clone.transform.localEulerAngles = new Vector3(0, 0, 0);

        // For HeroType 1 the label reuses the enemy player's name label text; other heroes use
        // their own name.
        if (DBStore.instance.getHero((int)info.unHeroTid).HeroType == 1)
        {
            item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor, enemyName.text);
        }
        else
        {
            item.GetComponent<TrialHeroItem>().name.text = CommonDefine.NameColor(DBStore.instance.getHero((int)info.unHeroTid).ItemColor, Game.GetLanguageByKey(DBStore.instance.getHero((int)info.unHeroTid).NameID));
            item.GetComponent<TrialHeroItem>().name.gameObject.SetActive(true);
        }

        // Same dead or alive display as the list cells, but here dead means hp exactly 0.
        if (info.nCurHp == 0)
        {
            go.GetComponent<UIIconManager>().ShowIfBattle(false);
            item.GetComponent<TrialHeroItem>().AngerValue(0, (int)info.unHeroTid);
            item.GetComponent<TrialHeroItem>().hp.value = 0;
            item.GetComponent<BoxCollider>().enabled = false;
            go.GetComponent<UIIconManager>().AllIconGray(true, DBStore.instance.getHero((int)info.unHeroTid).ItemColor);
            item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(true);
        }
        else
        {
            go.GetComponent<UIIconManager>().AllIconGray(false, DBStore.instance.getHero((int)info.unHeroTid).ItemColor);
            item.GetComponent<TrialHeroItem>().AngerValue((int)info.nAnger, (int)info.unHeroTid);
            item.GetComponent<TrialHeroItem>().hp.value = ((float)info.nCurHp) / ((float)info.nOriHp);
            item.GetComponent<BoxCollider>().enabled = true;
            item.GetComponent<TrialHeroItem>().die.gameObject.SetActive(false);
        }
        // Stars come from the opponent map rather than the hero DB.
        go.GetComponent<UIIconManager>().SetStar(cPro.GroundCampApponent[info.unHeroTid].star, false);
        item.GetComponent<TrialHeroItem>().name.gameObject.SetActive(false);
        item.transform.parent = enemyEFP[i].transform;
        item.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles = new Vector3(0, 0, 0);

        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = new Vector3(0, 0, 0);
        enemyEFP[i].item = item;
    }

    /// <summary>
    /// 发起挑战
    /// </summary>
    /// <param name="go"></param>
    private void MSGChallenge(GameObject go)
    {
        foreach (KeyValuePair<uint, TTrialsAttr> item in heroPosDic)
        {
            if (item.Value != null)
            {
                if (!embattleHeroCountMeet((int)item.Value.unHeroTid))
                {
                    ShowEmbattleCountTips((int)item.Value.unHeroTid);
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
        }

        // ids is indexed by slot, with 0 for empty slots, so slot positions survive in the list
        // sent. For example, heroes a in slot 0 and b in slot 3 give [a,0,0,b,0,0]. If no slot is
        // filled, nothing happens.
        ulong[] ids = new ulong[6];
        bool bl = true;
        for (int i = 0; i < heroPosDic.Count; i++)
        {
            if (heroPosDic[(uint)i] != null)
            {
                bl = false;
                ids[i] = heroPosDic[(uint)i].unHeroTid;
            }
        }
        if (!bl)
        {
            CampResProxy cPro = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
            // The same camp-base value shown as the cost is checked against stamina; on failure
            // only a rejection sound plays here.
            if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse(DBStore.instance.getCampBase(52).Value), false))
            {
                HRSceneCampResWndComponent hrs = this.transform.parent.GetComponent<HRSceneCampResWndComponent>();
                // The parent window holds the remaining time and the resource sign used for the
                // battle; with no time left, a message is shown instead.
                if (hrs.OtherBodyLessTime > 0)
                {
                    var mBattleScene = Game.GetScenesManager().GetBattleScene();
                    // Sends the battle request only on the first click after SetEmbattleData;
                    // later clicks only play the sound.
                    if (!this.bl)
                    {
                        this.bl = true;
                        mBattleScene.EnterCampResBattle(hrs.mMainResSignNow, new List<ulong>(ids));
                    }
                    Game.GetAudioManager().PlayUIAudio(1001);
                }
                else
                {
                    CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("CampMineDes00004"));
                    Game.GetAudioManager().PlayUIAudio(1002);
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
            }
        }
    }

    private void MSGEnemyInfoWndClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // Only hides the window; the next SetEmbattleData rebuilds all state.
        this.gameObject.SetActive(false);
    }

    #region 上阵卡牌人数
    /// <summary>
    /// Looks up the hero by its id, finds the entry for its Job in restriction row 1, and returns
    /// true while the count of other placed heroes with that job is below the entry's count. For
    /// example, with a limit of 2 and one other job 3 hero placed, 2 &gt; 1 gives true; with two
    /// placed it gives false. A job with no entry gives true, and if several entries share a job
    /// the last one decides.
    /// </summary>
    public bool embattleHeroCountMeet(int uid)
    {
        bool bl = true;
        SanGuo.DB.Hero ronghand = DBStore.instance.getHero(uid);
        SanGuo.DB.FormRestrict formrest = DBStore.instance.getFormRestrict(1);

        for (int j = 0; j < formrest.Restrict.Count; j++)
        {
            if (formrest.Restrict[j].id == ronghand.Job)
            {
                if (formrest.Restrict[j].count > calculateEmbattleHeroCount(ronghand.Job, ronghand.HeroID))
                {
                    bl = true;
                }
                else
                {
                    bl = false;
                }
            }
        }
        return bl;
    }

    /// <summary>
    /// Counts placed heroes whose Job equals type, leaving out the hero whose id is tid; every case
    /// differs only in the job compared, and a type outside 0-5 returns 0.
    /// </summary>
    public int calculateEmbattleHeroCount(int type, int tid)
    {
        int heroCount = 0;
        switch (type)
        {
            case 0:
                foreach (KeyValuePair<uint, TTrialsAttr> item in heroPosDic)
                {
                    if (item.Value != null)
                    {
                        if (DBStore.instance.getHero((int)item.Value.unHeroTid).Job == 0 && (int)item.Value.unHeroTid != tid)
                        {
                            heroCount++;
                        }
                    }
                }
                break;
            case 1:
                foreach (KeyValuePair<uint, TTrialsAttr> item in heroPosDic)
                {
                    if (item.Value != null)
                    {
                        if (DBStore.instance.getHero((int)item.Value.unHeroTid).Job == 1 && (int)item.Value.unHeroTid != tid)
                        {
                            heroCount++;
                        }
                    }
                }
                break;
            case 2:
                foreach (KeyValuePair<uint, TTrialsAttr> item in heroPosDic)
                {
                    if (item.Value != null)
                    {
                        if (DBStore.instance.getHero((int)item.Value.unHeroTid).Job == 2 && (int)item.Value.unHeroTid != tid)
                        {
                            heroCount++;
                        }
                    }
                }
                break;
            case 3:
                foreach (KeyValuePair<uint, TTrialsAttr> item in heroPosDic)
                {
                    if (item.Value != null)
                    {
                        if (DBStore.instance.getHero((int)item.Value.unHeroTid).Job == 3 && (int)item.Value.unHeroTid != tid)
                        {
                            heroCount++;
                        }
                    }
                }
                break;
            case 4:
                foreach (KeyValuePair<uint, TTrialsAttr> item in heroPosDic)
                {
                    if (item.Value != null)
                    {
                        if (DBStore.instance.getHero((int)item.Value.unHeroTid).Job == 4 && (int)item.Value.unHeroTid != tid)
                        {
                            heroCount++;
                        }
                    }
                }
                break;
            case 5:
                foreach (KeyValuePair<uint, TTrialsAttr> item in heroPosDic)
                {
                    if (item.Value != null)
                    {
                        if (DBStore.instance.getHero((int)item.Value.unHeroTid).Job == 5 && (int)item.Value.unHeroTid != tid)
                        {
                            heroCount++;
                        }
                    }
                }
                break;
        }
        return heroCount;
    }

    /// <summary>
    /// The tip combines the restriction's name, its count for the hero's job and the job's name.
    /// </summary>
    public void ShowEmbattleCountTips(int uid)
    {
        SanGuo.DB.Hero ronghand = DBStore.instance.getHero(uid);
        SanGuo.DB.FormRestrict formrest = DBStore.instance.getFormRestrict(1);
        CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(formrest.Langrage), heroCountMeet(ronghand.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(ronghand.Job))));
    }

    /// <summary>
    /// Returns the restriction entry for the hero's job, the last one if several match, or a new
    /// IDCount if none does.
    /// </summary>
    public IDCount heroCountMeet(int uid)
    {
        IDCount idcount = new IDCount();
        SanGuo.DB.Hero ronghand = DBStore.instance.getHero(uid);
        SanGuo.DB.FormRestrict formrest = DBStore.instance.getFormRestrict(1);
        for (int j = 0; j < formrest.Restrict.Count; j++)
        {
            if (formrest.Restrict[j].id == ronghand.Job)
            {
                idcount = formrest.Restrict[j];
            }
        }
        return idcount;
    }
    #endregion
}

/*
 * Builds the equipment panel for one hero and turns its buttons into server requests or notices.
 * InitEquip must run first: it stores the hero, sorts the hero's equipment list by Pos and fills
 * equipItemS in that order, so equipment index k matches equipItemS[k] and the part sent in gem
 * requests. The auto-inlay and remove-all buttons both rebuild the shared gemS list of part,
 * socket and gem ID entries and send it as one gem insert request. The rank-up button works out
 * which equipment rank is still needed and shows it in a notice, using the equipDB field as
 * scratch state. ShowAutoGradeEff plays a staggered upgrade effect over the slots while a parent
 * shade is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;


public class UI_HeroEquip : MonoBehaviour
{
    /// <summary>
    /// Slot widgets indexed by the position of each equipment in the hero's list after it is sorted
    /// by Pos.
    /// </summary>
    public UI_EquipItem[] equipItemS;
    public GameObject breakBtn;
    public GameObject autoBtn;
    public GameObject autoUnGem;
    public GameObject autoGemEquipBtn;         //一键装备宝石
    private RecruitHero currerHero;
    private int heroID;
    private int index;
    /// <summary>
    /// Slot indexes that play the grade effect; ShowAutoGradeEff replaces it with the caller's
    /// list, which it then sorts in place.
    /// </summary>
    List<int> m_parts = new List<int>();    //刷新装备的位置


    /// <summary>
    /// Holds the result of EquipDB, which MSGHeroBreak reads right after calling it; the recursive
    /// lookup overwrites this initial value.
    /// </summary>
    Equip equipDB = new Equip();

    //一键镶嵌宝石
    List<GemItem> gemS = new List<GemItem>();


    void Start()
    {
        UIEventListener.Get(breakBtn).onClick = MSGHeroBreak;
        UIEventListener.Get(autoBtn).onClick = AutoEquipUpgrade;
        UIEventListener.Get(autoUnGem).onClick = AutoUnGem;
        // The auto-inlay button may be left unassigned in the scene, so it gets a handler only
        // when present.
        if (autoGemEquipBtn != null)
        {
            UIEventListener.Get(autoGemEquipBtn).onClick = MSGAutoEqupGem;
        }
    }
    void Update()
    {

    }

    //一键镶嵌。
    private void MSGAutoEqupGem(GameObject go)
    {
        // gemS is shared with AutoUnGem, so it is cleared before every rebuild.
        gemS.Clear();
        Game.GetAudioManager().PlayUIAudio(700039);
        PlayerBagProxy pbp = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        Dictionary<int, int> gemIDAndCount = new Dictionary<int, int>();
        // Counts every gem in the bag by template ID; these counts are spent as gems are chosen
        // and given back when a choice is replaced, so one stored gem is never used twice.
        foreach (PlayerBagProxy.PackItem prop in pbp.packItems.Values)
        {
            if (prop.clientInfo.ItemType == (int)PlayerBagProxy.BagItemType.GEM)      //宝石
            {
                gemIDAndCount.Add((int)prop.serverInfo.tid, (int)prop.serverInfo.count);
            }
        }
        if (gemIDAndCount.Count > 0)
        {
            if (currerHero != null && currerHero.HeroEquipList.Count > 0)
            {
                //将所有的位数的已嵌入装备数量整理出来。
                for (int k = 0; k < currerHero.HeroEquipList.Count; k++)
                {
                    // Equipment with no sockets is skipped; each equipment is handled in two
                    // passes, first filling empty open sockets and then upgrading gems already
                    // inlaid.
                    if (currerHero.HeroEquipList[k].GemList.Count > 0)
                    {

                        // Gem types already inlaid on this equipment; a type in this list is not
                        // put into another socket of the same equipment.
                        List<int> gemKind = new List<int>();
                        for (int a = 0; a < currerHero.HeroEquipList[k].GemList.Count; a++)
                        {
                            Gem gem = currerHero.HeroEquipList[k].GemList[a];
                            if (gem.GemID != 0)
                            {
                                gemKind.Add(gem.GemDB.PropID);      //如果已经镶嵌的宝石是这种类型那么将跳过。只装不同类型的宝石。
                            }
                        }
                        //将空槽中的宝石实例存储起来// 全部装备
                        for (int j = 0; j < currerHero.HeroEquipList[k].GemList.Count; j++)
                        {
                            Gem gem = currerHero.HeroEquipList[k].GemList[j];
                            // Only sockets that are open and hold no gem are filled; locked
                            // sockets are left alone.
                            if (gem.OpenGem && gem.GemID == 0)
                            {
                                GemItem gemItem = new GemItem();
                                gemItem.part = (uint)k;
                                gemItem.index = (uint)j;
                                gemItem.gemID = (uint)gem.GemID;
                                int lvl = 0;
                                //找一个等级最高的宝石放进去。
                                List<int> keys = new List<int>(gemIDAndCount.Keys);
                                // Keys are walked in ascending ID order, and a gem replaces the
                                // current choice only at a strictly higher level, so among gems of
                                // equal level the lowest ID wins.
                                keys.Sort();
                                foreach (int val in keys)
                                {
                                    SanGuo.DB.Gem gemDataBase = DBStore.instance.getGem(val);
                                    if (gemDataBase != null)
                                    {
                                        // Skips gem types already on this equipment and gems whose
                                        // remaining count is zero or less.
                                        if (gemKind.Contains(gemDataBase.PropID) || gemIDAndCount[val] <= 0)
                                        {
                                            continue;
                                        }
                                        else if (gem.CellTypeDB.AvailableGem.Contains(gemDataBase.PropID))
                                        {
                                            // Example: sorted keys 101 (level 1) and 105 (level
                                            // 3), both allowed by the socket. 101 is taken first
                                            // and its count drops by one; 105 then beats level 1,
                                            // so 101's count is given back, 105's count drops, and
                                            // the socket ends with 105.
                                            if (gemItem.gemID == 0)
                                            {
                                                gemItem.gemID = (uint)gemDataBase.ID;
                                                lvl = gemDataBase.Level;
                                                gemIDAndCount[val]--;
                                            }
                                            else if (gemDataBase.Level > lvl)
                                            {
                                                gemIDAndCount[(int)gemItem.gemID]++;    //上次的宝石存储数量还回来
                                                gemIDAndCount[val]--;
                                                gemItem.gemID = (uint)val;
                                                lvl = gemDataBase.Level;
                                            }
                                        }
                                    }
                                }
                                //如果有实例变化则进行记录。
                                if (gemItem.gemID != gem.GemID)
                                {
                                    gemS.Add(gemItem);
                                    SanGuo.DB.Gem tp = DBStore.instance.getGem((int)gemItem.gemID);
                                    if (tp != null)
                                    {
                                        gemKind.Add(tp.PropID);     //将刚才插入的宝石类型加入同种类宝石不嵌入的队列中
                                    }
                                }
                            }
                        }
                        //将全部装备替换为更高级的宝石
                        for (int j = 0; j < currerHero.HeroEquipList[k].GemList.Count; j++)
                        {
                            Gem gem = currerHero.HeroEquipList[k].GemList[j];
                            GemItem gemItem = new GemItem();
                            gemItem.part = (uint)k;
                            gemItem.index = (uint)j;
                            gemItem.gemID = (uint)gem.GemID;
                            // Sockets filled in the first pass still show GemID 0 in the hero
                            // data, so this pass only upgrades gems that were inlaid before the
                            // click.
                            if (gem.GemID != 0)
                            {
                                //找的比当前等级更高的宝石实例，能替换则替换。
                                int propId = gem.GemDB.PropID;
                                int lvl = gem.GemDB.Level;
                                List<int> keys = new List<int>(gemIDAndCount.Keys);
                                keys.Sort();
                                foreach (int val in keys)
                                {
                                    if (gemIDAndCount[val] > 0)
                                    {
                                        SanGuo.DB.Gem gemDataBase = DBStore.instance.getGem(val);
                                        // An upgrade must keep the same gem type and have a
                                        // strictly higher level; each accepted upgrade raises lvl,
                                        // so the pass ends on the highest level in stock.
                                        if (gemDataBase != null && gemDataBase.PropID == propId && gemDataBase.Level > lvl)
                                        {
                                            // The gem being swapped out may not be in the bag
                                            // counts at all, so it gets a new entry with count 1
                                            // instead of an increment.
                                            if (gemIDAndCount.ContainsKey((int)gemItem.gemID))
                                            {
                                                gemIDAndCount[(int)gemItem.gemID]++;        //上次的宝石存储数量还回来
                                            }
                                            else
                                            {
                                                gemIDAndCount.Add((int)gemItem.gemID, 1);
                                            }
                                            gemItem.gemID = (uint)val;
                                            lvl = gemDataBase.Level;
                                            gemIDAndCount[val]--;
                                        }
                                    }
                                }
                            }
                            //如果有实例变化则进行记录。
                            if (gemItem.gemID != gem.GemID)
                            {
                                gemS.Add(gemItem);
                                SanGuo.DB.Gem tp = DBStore.instance.getGem((int)gemItem.gemID);
                                if (tp != null)
                                {
                                    gemKind.Add(tp.PropID);     //将刚才插入的宝石类型加入同种类宝石不嵌入的队列中
                                }
                            }
                        }
                    }
                }
            }
        }
        gemIDAndCount = null;
        if (gemS.Count > 0)
        {
            EquipmentProxy.autoEquipGem = true;
            EquipmentProxy.SendEquipGemInsert(currerHero.Uid, gemS);
        }
        else
        {
            // No empty socket could be filled and no inlaid gem could be upgraded, so only a
            // notice is shown.
            Facade.Instance.SendNotification(NotificationID.POP_MESSAGE_NOTICE, Game.GetLanguageByKey("GemUI0000018"));
        }
    }

    /// <summary>
    /// True as soon as any socket holds a gem or is open; false for a hero with no equipment or no
    /// sockets.
    /// </summary>
    private bool IsShowAutoEquipGem(List<HeroEquip> equip)
    {
        if (equip.Count > 0)
        {
            for (int i = 0; i < equip.Count; i++)
            {
                if (equip[i].GemList.Count > 0)
                {
                    for (int j = 0; j < equip[i].GemList.Count; j++)
                    {
                        if (equip[i].GemList[j].GemID != 0)
                        {
                            return true;
                        }
                        if (equip[i].GemList[j].OpenGem)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    //是否可以将宝石卸下

    private bool IsGemAuto(List<HeroEquip> equip)
    {
        if (equip.Count > 0)
        {
            for (int i = 0; i < equip.Count; i++)
            {
                if (equip[i].GemList.Count > 0)
                {
                    for (int j = 0; j < equip[i].GemList.Count; j++)
                    {
                        if (equip[i].GemList[j].GemID != 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }


    //显示武将装备的T升阶动画
    public void ShowEvoluation()
    {
        // Turning the effect off and then on again restarts it even when it is already showing.
        Transform tEff = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Eff/SG_Eft_UI_Tianming02");
        tEff.gameObject.SetActive(false);
        tEff.gameObject.SetActive(true);
    }

    //自动装备升阶的动画
    public void ShowAutoGradeEff(List<int> parts)
    {

        // The HeroSceneWndComponent sits four parents above this panel; its shade stays on until
        // CloseGradeEff runs at the end of the coroutine.
        this.transform.parent.parent.parent.parent.GetComponent<HeroSceneWndComponent>().shade.gameObject.SetActive(true);
        m_parts = parts;
        m_parts.Sort(SortPart);

        index = 0;
        StartCoroutine(ShowGradeEff());

    }

    int SortPart(int a, int b)
    {
        // Ascending order, so the effect runs from the lowest slot index to the highest.
        return a - b;
    }

    IEnumerator ShowGradeEff()
    {


        if (m_parts.Count > 0)
        {
            for (int i = 0; i < m_parts.Count; i++)
            {

                // Parts with no matching slot widget are skipped and add no delay.
                if (m_parts[i] < equipItemS.Length)
                {
                    equipItemS[m_parts[i]].ShowEquipGradeEff(true);
                    yield return new WaitForSeconds(0.05f);
                }

            }

        }

        // After the staggered start, waits a further 0.05 s per part plus 0.1 s; with three parts
        // that is 0.15 s of staggering and then 0.25 s before everything closes.
        yield return new WaitForSeconds(0.05f * m_parts.Count + 0.1f);

        CloseGradeEff();







    }



    /// <summary>
    /// Turns the grade effect off on every slot widget, not only the listed parts, and hides the
    /// shade shown by ShowAutoGradeEff.
    /// </summary>
    private void CloseGradeEff()
    {
        for (int i = 0; i < equipItemS.Length; i++)
        {
            equipItemS[i].ShowEquipGradeEff(false);
        }
        this.transform.parent.parent.parent.parent.GetComponent<HeroSceneWndComponent>().shade.gameObject.SetActive(false);
    }

    //关闭特效
    public void CloseEvoluation()
    {
        Transform tEff = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Eff/SG_Eft_UI_Tianming02");
        tEff.gameObject.SetActive(false);

    }


    public void InitEquip(RecruitHero hero)
    {

        // Clears any rank-up effect left from the last hero before the panel is refilled.
        CloseEvoluation();

        currerHero = hero;
        heroID = (int)hero.Uid;
        // Sorts hero.HeroEquipList in place by Pos; the gem and rank-up methods later index this
        // same sorted list.
        ShowEquip(hero.HeroEquipList);
        ShowBreak(hero.ShowHeroEvolutionBl());
        autoUnGem.gameObject.SetActive(IsGemAuto(hero.HeroEquipList));
        if (autoGemEquipBtn != null)
        {
            // The auto-inlay button shows where a socket is open or filled and the player level
            // unlocks the gem system.
            if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_GEM, 0))     //宝石升级
            {
                autoGemEquipBtn.gameObject.SetActive(IsShowAutoEquipGem(hero.HeroEquipList));
            }
            else
            {
                autoGemEquipBtn.gameObject.SetActive(false);
            }
        }
    }

    private void ShowEquip(List<HeroEquip> equip)
    {
        // Sorts the caller's list itself, so equipment index i and slot widget i refer to the same
        // equipment from here on.
        equip.Sort(SortHeroEquip);
        if (equip.Count > 0)
        {
            for (int i = 0; i < equip.Count; i++)
            {
                EquipItem(equip[i], i);
            }
        }
    }

    private int SortHeroEquip(HeroEquip a, HeroEquip b)
    {
        return a.Pos - b.Pos;

    }

    private void EquipItem(HeroEquip equip, int index)
    {
        // The effect node name uses the 1-based slot number, so index 0 looks up Tx_Tianming_01.
        Transform tEff = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("Eff/SG_Eft_UI_Tianming/Tx_Tianming_0{0}", index + 1));
        tEff.gameObject.SetActive(JudgeHeroEvoluationEquip(equip));
        for (int i = 0; i < equipItemS.Length; i++)
        {
            if (i == index)
            {
                equipItemS[i].NewSetEquipItemInfo(equip);
                // Only the widget at the same index is filled and made clickable; widgets beyond
                // the equipment count keep their previous state.
                UIEventListener.Get(equipItemS[i].gameObject).onClick = MSGEquip;
            }
        }

    }

    //武将升阶装备是否可进阶
    private bool JudgeHeroEvoluationEquip(HeroEquip equip)
    {
        // True only when the rank-up system is unlocked, the hero has a next rank, and this
        // equipment's Star is at least RequiredFateLv; with RequiredFateLv 3, Star 3 gives true
        // and Star 2 gives false.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_EVOLUTION, 0))
        {
            if (currerHero.HeroEvolution.NextID != 0)
            {
                if (currerHero.HeroEvolution.RequiredFateLv > equip.EquipDB.Star)
                {
                    return false;
                }
                return true;
            }
        }
        return false;

    }

    void MSGEquip(GameObject go)
    {

        Game.GetAudioManager().PlayUIAudio(700039);
        // The window data is "1,heroID,Pos"; for hero 1024 and Pos 2 that is "1,1024,2".
        string data = string.Format("{0},{1},{2}", 1, heroID, go.GetComponent<UI_EquipItem>().equip.Pos);
        Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, data);

    }

    public void GuideEquip(int index)
    {
        // Same window data as a slot click, but the caller passes the position directly instead of
        // reading it from a widget.
        string data = string.Format("{0},{1},{2}", 1, heroID, index);
        Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, data);
    }

    //进入进阶界面
    public void MSGHeroBreak(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (heroProxy.GetRecruitHero((ulong)heroID) != null)
        {
            // When the hero is flagged ready, the rank-up request is sent; otherwise a notice
            // tells why it cannot start.
            if (heroProxy.GetRecruitHero((ulong)heroID).HeroEvolutionBl)
            {
                heroProxy.SendReqHeroBreakUp((ulong)heroID);
            }
            else
            {
                RecruitHero hero = heroProxy.GetRecruitHero((ulong)heroID);
                if (hero.HeroEvolution != null)
                {
                    if (hero.HeroEvolution.NextID == 0)
                    {
                        Facade.Instance.SendNotification(NotificationID.POP_MESSAGE_NOTICE, Game.GetLanguageByKey("Fate00010"));

                    }
                    else
                    {
                        if (hero.HeroEquipList.Count > 0)
                        {

                            // Starts from the lowest-star equipment and follows its upgrade chain
                            // to the first entry whose Star reaches the required level; that
                            // entry's colour and ShowLevel are named in the notice. The return
                            // value is not used, so the result comes only through the equipDB
                            // field.
                            EquipDB(MinEquipID(hero.HeroEquipList), hero.HeroEvolution.RequiredFateLv);
                            if (equipDB != null)
                            {
                                // A ShowLevel of 0 is left out of the notice; any other value is
                                // shown with a plus sign, such as "+2".
                                if (equipDB.ShowLevel != 0)
                                {
                                    Facade.Instance.SendNotification(NotificationID.POP_MESSAGE_NOTICE, Game.GetLanguageByKey("Fate00005",
                                    Game.GetLanguageByKey(CommonDefine.HeroEquipColor(equipDB.Colour).colorName),
                                    string.Format("+{0}", equipDB.ShowLevel)));
                                }
                                else
                                {
                                    Facade.Instance.SendNotification(NotificationID.POP_MESSAGE_NOTICE, Game.GetLanguageByKey("Fate00005",
                                    Game.GetLanguageByKey(CommonDefine.HeroEquipColor(equipDB.Colour).colorName), string.Empty));

                                }

                            }

                        }

                    }


                }

            }
        }


    }

    //一键装备进阶装备
    public void AutoEquipUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (heroProxy.GetRecruitHero((ulong)heroID) != null)
        {
            // The upgrade request is sent only when the hero reports an upgrade is available;
            // otherwise the same notice is shown as for a missing hero.
            if (heroProxy.GetRecruitHero((ulong)heroID).ShowEquipPlate())
            {
                EquipmentProxy.SendEquipUpGrade((ulong)heroID, 99);
            }
            else
            {
                Facade.Instance.SendNotification(NotificationID.POP_MESSAGE_NOTICE, Game.GetLanguageByKey("FateTitle00107"));
            }
        }
        else
        {
            Facade.Instance.SendNotification(NotificationID.POP_MESSAGE_NOTICE, Game.GetLanguageByKey("FateTitle00107"));

        }
    }

    //一键卸下宝石
    public void AutoUnGem(GameObject go)
    {
        // HeroGem fills gemS, so it must start empty for the count check to mean this hero only.
        gemS.Clear();
        if (HeroGem())
        {

            // gemS is not sent now; SendAutoUnGem sends it when the player confirms.
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("GemUI00018"), SendAutoUnGem);

        }
        else
        {
            Facade.Instance.SendNotification(NotificationID.POP_MESSAGE_NOTICE, Game.GetLanguageByKey("GemUI00019"));
        }
    }
    private void SendAutoUnGem()
    {
        Game.GetAudioManager().PlayUIAudio(700022);
        // Uses the same insert request as auto-inlay, with every occupied socket listed under gem
        // ID 0.
        EquipmentProxy.SendEquipGemInsert(currerHero.Uid, gemS);
    }

    //英雄的装备上是否含有宝石
    private bool HeroGem()
    {


        // Adds one entry with gem ID 0 for every socket that holds a gem, keyed by the sorted
        // equipment index and socket index, and returns whether any were added.
        if (currerHero != null && currerHero.HeroEquipList.Count > 0)
        {
            for (int i = 0; i < currerHero.HeroEquipList.Count; i++)
            {
                if (currerHero.HeroEquipList[i].GemList.Count > 0)
                {
                    for (int j = 0; j < currerHero.HeroEquipList[i].GemList.Count; j++)
                    {
                        if (currerHero.HeroEquipList[i].GemList[j].GemID != 0)
                        {
                            GemItem gemItem = new GemItem();
                            gemItem.part = (uint)i;
                            gemItem.index = (uint)j;
                            gemItem.gemID = (uint)0;
                            gemS.Add(gemItem);
                        }
                    }

                }
            }


        }
        if (gemS.Count > 0)
        {
            return true;
        }
        return false;
    }

    //英雄的装备中找出最小的ID
    private int MinEquipID(List<HeroEquip> equipList)
    {
        // Returns 0 for an empty list. Ties keep the earlier equipment, since only a strictly
        // lower Star replaces the current choice; with stars 3, 2, 2 the second equipment's ID is
        // returned.
        int id = 0;
        if (equipList.Count > 0)
        {
            id = equipList[0].EquipDB.ID;
            for (int i = 0; i < equipList.Count; i++)
            {
                // The current choice is looked up again from the store by ID each time to read its
                // Star.
                Equip minEquip = DBStore.instance.getEquip(id);
                if (minEquip.Star > equipList[i].EquipDB.Star)
                {
                    id = equipList[i].EquipDB.ID;
                }
            }

        }
        return id;

    }

    //递归遍历取出大于等级的装备
    private bool EquipDB(int equipID, int level)
    {
        // Walks the upgrade chain through PlateNewID, stopping at the first entry with Star at or
        // above level; starting at Star 1 with level 3 it visits Star 1, Star 2 and Star 3 and
        // leaves equipDB at Star 3. If a lookup returns null, equipDB is left null. Returns true
        // on every path.
        equipDB = DBStore.instance.getEquip(equipID);
        if (equipDB != null)
        {

            if (equipDB.Star >= level)
            {
                return true;
            }
            else
            {
                EquipDB(equipDB.PlateNewID, level);
            }
        }
        return true;

    }


    //是否icon显示升阶效果
    void ShowBreak(bool bl)
    {
        Transform tEff = PublicFunction.GetComponentByLocalPath<Transform>(breakBtn, "SG_Eft_UI_UpStar");
        // mInitFlag on the particle is reset before the effect is shown or hidden.
        tEff.GetComponent<PFixParticle>().mInitFlag = false;
        if (bl)
        {
            tEff.gameObject.SetActive(true);
        }
        else
        {
            tEff.gameObject.SetActive(false);
        }
    }




}

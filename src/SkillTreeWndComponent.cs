/*
 * Runs the skill tree window. ShowSkillTree copies the proxy's skills and equip slots into local
 * lists and NGUI items. Clicks, drags and guide calls then edit those local copies, and
 * CheckSendupSkill compares them with the proxy and sends a single update. Skill items use a
 * 1-based item index, and item_skillPoslist maps a tree PositionID to that index. eqSkillList
 * holds one byte PositionID per equip slot, with 0 meaning empty. A click or guide call must set
 * curUPSkillPos before RefreshSkillData or RefreshUIData read it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class SkillTreeWndComponent : MonoBehaviour
{
    /// <summary>
    /// Item i shows roleskilllist[i] and must carry a SkillItemComponent, so this list needs at
    /// least as many entries as roleSkillDic.
    /// </summary>
    public List<GameObject> skillItem;
    /// <summary>
    /// Slot i shows roleEqskilllist[i] and must carry an EqSkillComponent.
    /// </summary>
    public List<GameObject> eqskillItem;
    public UIButton closeBtn;
    public UIButton resetBtn;
    public UILabel skillBook;
    public  GameObject skillInfoWnd;
    public GameObject cancelALL;
    public GameObject giftBtn1;
    public GameObject giftBtn2;
    public GameObject giftBtn3;
    public GameObject giftBtn4;
    /// <summary>
    /// 1-based index of the skill last clicked or picked by a guide call. It stays 0 until then, so
    /// code that indexes with curUPSkillPos - 1 needs that click first.
    /// </summary>
    private int curUPSkillPos = 0;
    /// <summary>
    /// Holds the flash state last passed to SetAllSkillFlash.
    /// </summary>
    private bool canotReset = false;

    private List<SkillTreeProxy.RoleSkill> roleskilllist = new List<SkillTreeProxy.RoleSkill>();
    private List<SkillTreeProxy.RoleEqSkill> roleEqskilllist = new List<SkillTreeProxy.RoleEqSkill>();
    /// <summary>
    /// Unspent points shown in skillBook. ShowSkillTree loads it from proxy.giftPointCount, and
    /// each upgrade lowers both values together.
    /// </summary>
    private int upPointCount = 0;
    [HideInInspector]
    private List<byte> eqSkillList = new List<byte>();
    /// <summary>
    /// If this list is not empty, CheckSendupSkill sends even when no slot changed.
    /// </summary>
    public List<NGTRoleSkill> upskillList = new List<NGTRoleSkill>();
    /// <summary>
    /// Maps tree PositionID to item index. Example: if the third skill has PositionID 12, then
    /// item_skillPoslist[12] is 3.
    /// </summary>
    private Dictionary<int, int> item_skillPoslist = new Dictionary<int, int>();

    /// <summary>
    /// RefreshSkillData sets the four requirement flags below, and each one is true when its
    /// requirement is met. This one covers the required level of the skill at leveLimitSkillPOS.
    /// </summary>
    private bool ispreLevelLack = false;
    private bool isPreSkillActive = false;
    [HideInInspector]
    public bool isUpdate;
    [HideInInspector]
    public bool isupPointLack;
    [HideInInspector]
    public bool isroleLevelLack;

    /// <summary>
    /// The four talent buttons share OnClickGiftBtn, which reads the talent id from the clicked
    /// object's name. cancelALL uses +=, so its handler is added to any existing ones.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickCloseBtn);
        UIEventListener.Get(resetBtn.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickResetBtn); 
        UIEventListener.Get(cancelALL).onClick += OnclickCancelALL;
        UIEventListener.Get(giftBtn1).onClick = new UIEventListener.VoidDelegate(OnClickGiftBtn);
        UIEventListener.Get(giftBtn2).onClick = new UIEventListener.VoidDelegate(OnClickGiftBtn);
        UIEventListener.Get(giftBtn3).onClick = new UIEventListener.VoidDelegate(OnClickGiftBtn);
        UIEventListener.Get(giftBtn4).onClick = new UIEventListener.VoidDelegate(OnClickGiftBtn);
    }
    #region 显示架构与数据 
    public void ShowSkillTree(SkillTreeProxy proxy)
    {
        // Clearing upskillList throws away upgrades not yet sent.
        upskillList.Clear();
        roleskilllist.Clear();
        item_skillPoslist.Clear();
        // Items follow the dictionary's enumeration order.
        foreach (SkillTreeProxy.RoleSkill skill in proxy.roleSkillDic.Values)
        {
            roleskilllist.Add(skill);
        }
        for (int i = 0; i < roleskilllist.Count; i++)
        {
            // Storing i+1 keeps item indices 1-based, the same as curUPSkillPos.
            this.item_skillPoslist[roleskilllist[i].skilltree.PositionID] = i+1;
            skillItem[i].GetComponent<SkillItemComponent>().ShowSkillItem(roleskilllist[i]);
            // Assigning replaces the handler, so calling ShowSkillTree again does not stack
            // listeners.
            UIEventListener.Get(skillItem[i]).onClick = OnClickItem;
        }
        roleEqskilllist.Clear();
        foreach (SkillTreeProxy.RoleEqSkill skill in proxy.roleEqSkillDic.Values)
        {
            roleEqskilllist.Add(skill);
        }
        for (int i = 0; i < roleEqskilllist.Count; i++)
        {
            eqskillItem[i].GetComponent<EqSkillComponent>().ShowEqSkill(roleEqskilllist[i]);
        }
        eqSkillList.Clear();
        if (proxy.eqSkillList != null)
        {
            eqSkillList.AddRange(proxy.eqSkillList);
        }
        // Pads eqSkillList with zeros so every slot that is not CLOSE has an entry. Example: 4
        // open slots and 2 proxy entries give lackNum 2, so two zeros are appended. Extra entries
        // are never removed.
        int openSlotCount = 0;
        foreach (SkillTreeProxy.RoleEqSkill skill in roleEqskilllist)
        {
         if (skill.openSate != SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE)
         {
          openSlotCount += 1;
         }
        }
        int lackNum = 0;
        lackNum = openSlotCount - eqSkillList.Count;
        if (eqSkillList.Count< openSlotCount)
        {
            for(int i = 0; i < lackNum; i++)
            {
                eqSkillList.Add(0);
            }
        }
        upPointCount = proxy.giftPointCount;
        skillBook.text = "[b]" + upPointCount.ToString();
        // Marks the button of the talent in the static giftType as selected.
        ChangeGiftState(SkillTreeProxy.giftType);
    }

    //完成某个技能拖动与装备后刷新界面
    public void SetWillEquipSkillInfo(int dragPos, int dropPos, int type)
    {
        // dragPos is 1-based: it indexes skillItem when type is 0 and the equip slots when type is
        // 1. dropPos is a 1-based slot, or 0 with type 1 to clear slot dragPos. skillData is read
        // for both types, but only type 0 uses it.
        CurrentSkillData skillData = skillItem[dragPos - 1].GetComponent<SkillItemComponent>().skillData;
        if (type == 0)
        {
            // A skill that is not learned cannot be equipped, and this returns without a tip.
            if (skillData.level <= 0)
            {
                return;
            }
            //如果技能栏是开启的
            if (roleEqskilllist[dropPos - 1].openSate != SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE)
            {
                // Overwrites whatever the slot held. The record, the slot view and the eqSkillList
                // entry change together so CheckSendupSkill sees the edit.
                roleEqskilllist[dropPos - 1].skillPos = skillData.stree.PositionID;
                roleEqskilllist[dropPos - 1].openSate = SkillTreeProxy.RoleEqSkill.OpenSate.FILL;
                eqskillItem[dropPos - 1].GetComponent<EqSkillComponent>().ShowEqSkill(roleEqskilllist[dropPos - 1]);
                eqSkillList[dropPos - 1] = (byte)skillData.stree.PositionID;
            }
            else
            {
                // The slot is closed, so nothing is equipped. The tip shows that slot's level from
                // eqskillOpenLevel, which uses the same 0-based slot number.
                int openlevel = 0;
                SkillTreeProxy proxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
                if (proxy!=null)
                {
                    openlevel = proxy.eqskillOpenLevel[dropPos - 1];
                    Facade.Instance.SendNotification(MessageID.ShowFlyTips, string.Format(Game.GetLanguageByKey("SkillTree0000018"), openlevel));
                }
            }
        }
        else if (type == 1)
        {
            if (dropPos == 0)
            {
                // Counts filled slots. With only one, removal is refused and a tip shown, so one
                // skill always stays equipped. Example: slots [12,0,0] give index 1, so the slot
                // is kept.
                int index = 0;
                foreach (SkillTreeProxy.RoleEqSkill skill in roleEqskilllist)
                {
                    if (skill.skillPos != 0) index++;
                }
                if (index == 1)
                {
                    Facade.Instance.SendNotification(MessageID.ShowFlyTips, Game.GetLanguageByKey("Des0xB10001"));
                }
                else
                {
                    roleEqskilllist[dragPos - 1].skillPos = 0;
                    roleEqskilllist[dragPos - 1].openSate = SkillTreeProxy.RoleEqSkill.OpenSate.OPEN;
                    eqskillItem[dragPos - 1].GetComponent<EqSkillComponent>().ShowEqSkill(roleEqskilllist[dragPos - 1]);
                    eqSkillList[dragPos - 1] = 0;
                }
            }
            else
            {
                // Swaps the whole records and the eqSkillList entries so both stay aligned. An
                // empty open target slot just receives the skill. Dropping on a closed slot does
                // nothing.
                if (roleEqskilllist[dropPos - 1].openSate != SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE)
                {
                    SkillTreeProxy.RoleEqSkill temSkill = roleEqskilllist[dropPos - 1];
                    roleEqskilllist[dropPos - 1] = roleEqskilllist[dragPos - 1];
                    roleEqskilllist[dragPos - 1] = temSkill;
                    eqskillItem[dropPos - 1].GetComponent<EqSkillComponent>().ShowEqSkill(roleEqskilllist[dropPos - 1]);
                    eqskillItem[dragPos - 1].GetComponent<EqSkillComponent>().ShowEqSkill(roleEqskilllist[dragPos - 1]);
                    byte temValue = eqSkillList[dragPos - 1];
                    eqSkillList[dragPos - 1] = eqSkillList[dropPos - 1];
                    eqSkillList[dropPos - 1] = temValue;
                }
            }
        }
    }
    
    //增减技能之后的数据与UI刷新
    public bool RefreshSkillData(CurrentSkillData data, SkillTreeProxy.RoleSkill changeSkill, bool isclick)
    {
        // Each flag compares a current value with a limit. Example: player level 20 against
        // leveLimitRole 25 makes isroleLevelLack false.
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        this.isroleLevelLack = playerProxy.playerBaseInfo.level >= data.leveLimitRole?true:false;
        this.isupPointLack = upPointCount >= data.curUsePoint?true:false;

        SkillTreeProxy proxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        SkillTreeProxy.RoleSkill preskill = null;
        string preName = string.Empty;
        // PrePositionID names the prerequisite skill, whose display name goes into tips. The
        // dictionary indexer throws if that position is missing.
        if (data.stree.PrePositionID != 0)
        {
            preskill = proxy.roleSkillDic[data.stree.PrePositionID];
            Skill skill = SkillItemComponent.HandleInfo(preskill).curskill;
            if (skill!=null)
            {
                preName = Game.GetLanguageByKey(skill.NameID);
            }
        }
        // leveLimitSkillPOS names the skill whose level must reach preLevelLimit, and 0 means
        // there is no such rule.
        if (data.leveLimitSkillPOS != 0)
        {
            this.ispreLevelLack = data.preLevelLimit <= proxy.roleSkillDic[data.leveLimitSkillPOS].level ? true : false;
        }
        else
        {
            this.ispreLevelLack = true;
        }
        if (data.stree.PrePositionID == 0)
        {
            this.isPreSkillActive = true;
        }
        else {
            this.isPreSkillActive = preskill.level > 0?true:false;
        }

        // When isclick is true, this is a real upgrade attempt. When false, the method only
        // evaluates and sets the flags.
        if (isclick)
        {
            isUpdate = false;
            if (isupPointLack && ispreLevelLack && isPreSkillActive && isroleLevelLack) //如果技能点数足够，前置技能满足
            {
                isUpdate = true;
                if (data.level == 0)
                {
                    Game.GetAudioManager().PlayUIAudio(700011);
                }
                else {
                    Game.GetAudioManager().PlayUIAudio(700021);
                }
                // Local and proxy point counts drop together. The entry at curUPSkillPos - 1 takes
                // changeSkill's level, state and tree, so curUPSkillPos must point at the skill in
                // data.
                upPointCount -= data.curUsePoint;
                proxy.giftPointCount -= data.curUsePoint;
                this.roleskilllist[curUPSkillPos - 1].level = changeSkill.level;//等级更新
                this.roleskilllist[curUPSkillPos - 1].openSate = changeSkill.openSate;
                this.roleskilllist[curUPSkillPos - 1].skilltree = changeSkill.skilltree;
                RefreshUIData();
            }
            else if(!isPreSkillActive)//单项不满足的提示,优先级
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                // Uses the same key as the last branch, with "1" as the required level.
                Facade.Instance.SendNotification(MessageID.ShowFlyTips, string.Format(Game.GetLanguageByKey("Des0xB10004"), preName, "1"));

            }
            else if (isPreSkillActive && !isroleLevelLack)
            {
                //角色等级前置
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(MessageID.ShowFlyTips, Game.GetLanguageByKey("Des0xB10002"));

            }
            else if (isPreSkillActive && isroleLevelLack && !isupPointLack)
            {
                //点数不足 
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(MessageID.ShowFlyTips, Game.GetLanguageByKey("Des0xB10003"));

            }
            else {
                //前置技能等级不足
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(MessageID.ShowFlyTips, string.Format(Game.GetLanguageByKey("Des0xB10004"), preName, data.preLevelLimit.ToString()));
            }
            return isUpdate;
        }
        else {
            if (isupPointLack && ispreLevelLack && isPreSkillActive && isroleLevelLack)
            {
                return true;
            }
            return false;
        }
    }
    
    public void RefreshUIData()
    {
        // Redraws the upgraded item, then its children from PostPositionID. A CLOSE child becomes
        // ACTIVE. Position 0 and positions not in item_skillPoslist are skipped.
        skillItem[curUPSkillPos - 1].GetComponent<SkillItemComponent>().ShowSkillItem(this.roleskilllist[curUPSkillPos - 1]);

        List<int> postSkillList = roleskilllist[curUPSkillPos - 1].skilltree.PostPositionID;
        if (postSkillList != null )
        {
            for (int i = 0; i < postSkillList.Count; i++)
            {
                int pos = postSkillList[i];
                if (pos != 0 && item_skillPoslist.ContainsKey(pos))
                {
                    int index = item_skillPoslist[pos];
                    if (roleskilllist[index - 1].openSate == SkillTreeProxy.RoleSkill.OpenSate.CLOSE)//如果操作时子技能不激活状态，就置子技能状态
                    {
                        roleskilllist[index - 1].openSate = SkillTreeProxy.RoleSkill.OpenSate.ACTIVE;
                    }
                    skillItem[index- 1].GetComponent<SkillItemComponent>().ShowSkillItem(this.roleskilllist[index - 1]);
                }
            }
        }
        SkillInfoWndComponent skillInfoCom = skillInfoWnd.GetComponent<SkillInfoWndComponent>();
        // The info window redraws for the same skill and plays its effect.
        skillInfoCom.ShowSkillInfo(roleskilllist[curUPSkillPos - 1], curUPSkillPos);
        skillInfoCom.PlayEff();
        SkillTreeProxy proxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        skillBook.text = "[b]" + upPointCount.ToString();
        // Once points reach zero, every item is redrawn, not just the changed one and its
        // children.
        if (upPointCount == 0)
        {
            //操作完成之后将所有技能的状态全部刷新，确保由于数据问题造成的UI问题
            for (int i = 0; i < skillItem.Count && i < roleskilllist.Count; i++)
            {
                skillItem[i].GetComponent<SkillItemComponent>().ShowSkillItem(this.roleskilllist[i]);
            }
        }
    }
    #endregion
    #region 新手引导
    /// <summary>
    /// 强制引导点击一个天赋
    /// </summary>
    public void GuideOnClickGift()
    {
        // Runs the normal talent click on giftBtn2, including the level check and the confirm tip.
        OnClickGiftBtn(giftBtn2);
    }
    /// <summary>
    /// 强制引导点击一个技能
    /// </summary>
    public void GuideOnClickItem()
    {

        NGUITools.SetActive(skillInfoWnd, true);
        // curUPSkillPos is 1-based, so item 4 pairs with roleskilllist[3].
        curUPSkillPos = 4;
        skillInfoWnd.GetComponent<SkillInfoWndComponent>().ShowSkillInfo(roleskilllist[3], 4);
    }
    /// <summary>
    /// 点击天赋1  将索引改为正确的索引
    /// </summary>
    public void GuideOnClickItem1()
    {
        NGUITools.SetActive(skillInfoWnd, true);
        // Item 3 pairs with roleskilllist[2].
        curUPSkillPos = 3;
        skillInfoWnd.GetComponent<SkillInfoWndComponent>().ShowSkillInfo(roleskilllist[2], 3);
    }
    /// <summary>
    /// 强制引导点击一个技能
    /// </summary>
    public void GuideOnClickItem(int pos)
    {
        NGUITools.SetActive(skillInfoWnd, true);
        // pos is a tree PositionID translated through item_skillPoslist, which throws
        // KeyNotFoundException for a position ShowSkillTree did not load.
        curUPSkillPos = item_skillPoslist[pos];
        skillInfoWnd.GetComponent<SkillInfoWndComponent>().ShowSkillInfo(roleskilllist[item_skillPoslist[pos] - 1], curUPSkillPos);
    }
    /// <summary>
    /// 引导技能升级
    /// </summary>
    public void GuideLevelUp()
    {
        if (skillInfoWnd.activeSelf)
        {
            // Presses the info window's upgrade button with a null sender, and only while the
            // window is visible.
            skillInfoWnd.GetComponent<SkillInfoWndComponent>().OnClickUPBtn(null);
        }
    }
    /// <summary>
    /// 关闭技能提示界面
    /// </summary>
    public void CloseSkillInfoWnd()
    {
        if (skillInfoWnd.activeSelf)
        {
            skillInfoWnd.SetActive(false);
        }
    }
    /// <summary>
    ///点击所需的技能格
    /// </summary>
    public void ClickNeedSkillHole(int pos)
    {
        // pos is a 1-based item index. Unlike OnClickItem, this neither sets curUPSkillPos nor
        // plays a sound.
        GameObject skill = skillItem[pos - 1];
        SkillItemComponent skillItemComp = skill.GetComponent<SkillItemComponent>();
        // In slot-picking mode, a learned SKILL-type item is cloned toward each highlighted slot
        // with its 1-based slot number. All highlights then clear and picking mode ends, even when
        // nothing was equipped.
        if (skillItemComp.isFlash == true)
        {
            for (int i = 0; i < eqskillItem.Count; i++)
            {
                if (eqskillItem[i].GetComponent<EqSkillComponent>().isHighLight == true
                    && skillItemComp.roleskill.level > 0
                    && skillItemComp.roleskill.skilltree.SkillType == (int)CurrentSkillData.SkillType.SKILL)
                {
                    skillItemComp.CloneSkillIcon(eqskillItem[i].transform.position, i + 1);
                }
                eqskillItem[i].GetComponent<EqSkillComponent>().setEqSkillHighLight(false);
            }
            SetAllSkillFlash(false);
        }
        else
        {
            int posId = 0;
            // Takes the number after "skillItem" in the object's name, so "skillItem7" gives 7. If
            // parsing fails, posId stays 0.
            int.TryParse(skill.name.Substring("skillItem".Length), out posId);
            skillInfoWnd.SetActive(true);
            skillInfoWnd.GetComponent<SkillInfoWndComponent>().ShowSkillInfo(roleskilllist[posId - 1], posId);
        }
    }
    /// <summary>
    ///点击所需的技能栏格
    /// </summary>
    /// <param name="pos"></param>
    public void ClickNeedEquipHole(int pos)
    {
        // An open slot starts, moves or cancels the highlight through IsHaveLightEqSkill. A closed
        // slot cancels any selection.
        if (roleEqskilllist[pos - 1].openSate != SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE)
        {
            if (!IsHaveLightEqSkill(pos))
            {
                eqskillItem[pos - 1].GetComponent<EqSkillComponent>().isHighLight = true;
            }
        }
        else
        {
            CancelAll();
        }
    }

    /// <summary>
    /// 修改装备列表
    /// </summary>
    /// <param name="skillPosID"></param>
    /// <param name="eqPosID"></param>
    /// <param name="type"></param>
    public void GuideChangeEqSkillList(int skillPosID,int eqPosID,int type)
    {
        // Same arguments and rules as SetWillEquipSkillInfo.
        SetWillEquipSkillInfo(skillPosID, eqPosID, type);
    }

    /// <summary>
    /// 保存装备数据
    /// </summary>
    public void SaveUpSkill()
    {
        CheckSendupSkill();
    }
    #endregion

    #region button事件
    public void OnClickItem(GameObject obj) 
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        SkillItemComponent skillItemComp = obj.GetComponent<SkillItemComponent>();
        // Set before either branch, so a later RefreshSkillData upgrades the skill clicked here.
        curUPSkillPos = skillItemComp.itemID;
        if (skillItemComp.isFlash == true)
        {
            for (int i = 0; i < eqskillItem.Count; i++)
            {
                if (eqskillItem[i].GetComponent<EqSkillComponent>().isHighLight == true
                    && skillItemComp.roleskill.level > 0
                    && skillItemComp.roleskill.skilltree.SkillType == (int)CurrentSkillData.SkillType.SKILL)
                {
                    skillItemComp.CloneSkillIcon(eqskillItem[i].transform.position, i + 1);
                }
                eqskillItem[i].GetComponent<EqSkillComponent>().setEqSkillHighLight(false);
            }
            SetAllSkillFlash(false);
        }
        else
        {
            int posId = 0;
            int.TryParse(obj.name.Substring("skillItem".Length), out posId);
            skillInfoWnd.SetActive(true);
            // The record comes from the object name's suffix, while the index passed is the
            // component's itemID.
            skillInfoWnd.GetComponent<SkillInfoWndComponent>().ShowSkillInfo(roleskilllist[posId - 1], curUPSkillPos);
        }
    }
    public void OnClickResetBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Only sends the reset request; the local lists and points are not changed here.
        SkillTreeProxy.SendResetRoleSkills();
    }
    public void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // Pending changes are sent before the window closes. After closing, the guide UI reopens
        // if the top forced guide step is GUIDE_101101.
        CheckSendupSkill();
        Game.GetUIManager().CloseWnd(SkillTreeWnd.NAME);
        GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        if (guideProxy.topForceGuideStep != null && guideProxy.topForceGuideStep.guideID == GuideID.GUIDE_101101)
        {
            //显示强制
            Facade.Instance.SendNotification(MessageID.OpenGuideUI);
        }
    }

    /// <summary>
    /// Entries are compared up to the proxy's length. Local entries past that length count as
    /// changes only if they are nonzero. Example: proxy [12,0] with local [12,0,0] sends nothing,
    /// but local [12,0,15] sends. The current upPointCount goes with the lists.
    /// </summary>
    private void CheckSendupSkill()
    {
        //检查数据问题，由于装备栏格子数量变化造成，屏蔽不根本解决问题，现已修正数据
        bool changed = false;
        SkillTreeProxy proxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        for (int i = 0; i < proxy.eqSkillList.Count; i++)
        {
            if (eqSkillList[i] != proxy.eqSkillList[i])
            {
                changed = true;
                break;
            }
        }
        if ((eqSkillList.Count - proxy.eqSkillList.Count) > 0)
        {
            for (int i = proxy.eqSkillList.Count; i < eqSkillList.Count; i++)
            {
                if (eqSkillList[i] != 0)
                {
                    changed = true;
                    break;
                }
            }
        }
        if (changed || upskillList.Count != 0)
        {
            SkillTreeProxy.SendUpdateRoleSkills(upskillList, eqSkillList, upPointCount);
        }
    }

    private void OnClickGiftBtn(GameObject obj)
    {
        int giftId = 0;
        // The talent id is the button's name, so an object named "2" gives 2.
        int.TryParse(obj.name, out giftId);
        // Clicking the current talent only plays a sound. Otherwise pending changes are sent
        // before the level check, even if the switch is then refused.
        if (SkillTreeProxy.giftType != giftId)
        {
            CheckSendupSkill();
            
            SkillGift skillGift = ((DBStore)DBStore.instance).getSkillGift(giftId);
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (playerProxy.playerBaseInfo.level < skillGift.GiftOpenLv)
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(MessageID.ShowFlyTips, string.Format(Game.GetLanguageByKey("SkillTree0000024"), skillGift.GiftOpenLv));
                return;
            }

            Game.GetAudioManager().PlayUIAudio(1001);
            // The switch itself is left to the TipsWnd confirm window, which gets the talent id.
            // Without that child, nothing happens.
            GameObject tempobj = PublicFunction.FindChildByNameInTager(gameObject, "TipsWnd");
            if (tempobj != null)
            {
                tempobj.SetActive(true);
                tempobj.GetComponent<SkillTipsWnd>().ShowTips(string.Format(Game.GetLanguageByKey("SkillTree0000025"), Game.GetLanguageByKey(skillGift.Name)),giftId);
            }
        }
        else {
            Game.GetAudioManager().PlayUIAudio(1001);
        }
    }
    #endregion
    #region 私有方法
    private void ChangeGiftState(int giftid)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int roleLevel = playerProxy.playerBaseInfo.level;
        // Each known talent marks exactly one button: ERLANG button 1, BAOZI button 2, NIUMA
        // button 3, WUCHANG button 4. An unknown id leaves all four unchanged.
        switch (giftid) {
            case (int)SkillTreeProxy.GiftType.ERLANG: 
                giftBtn1.GetComponent<SkillGiftBtnItem>().Init(roleLevel, true); 
                giftBtn4.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false);
                giftBtn3.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false);
                giftBtn2.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false); 
                break;
            case (int)SkillTreeProxy.GiftType.BAOZI: 
                giftBtn1.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false); 
                giftBtn4.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false);
                giftBtn3.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false);
                giftBtn2.GetComponent<SkillGiftBtnItem>().Init(roleLevel, true); 
                break;
            case (int)SkillTreeProxy.GiftType.NIUMA: 
                giftBtn1.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false); 
                giftBtn4.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false);
                giftBtn3.GetComponent<SkillGiftBtnItem>().Init(roleLevel, true);
                giftBtn2.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false); 
                break;
            case (int)SkillTreeProxy.GiftType.WUCHANG: 
                giftBtn1.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false); 
                giftBtn4.GetComponent<SkillGiftBtnItem>().Init(roleLevel, true);
                giftBtn3.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false);
                giftBtn2.GetComponent<SkillGiftBtnItem>().Init(roleLevel, false); 
                break;
            default: break;
        }
    }
    #endregion

    #region 天赋装备技能高亮相关
    /// <summary>
    /// 是否有装备技能栏处于选中状态
    /// </summary>
    /// <returns></returns>
    public bool IsHaveLightEqSkill(int pos)
    {
        // Only the first highlighted slot is handled, then the method returns true. Clicking that
        // same slot clears it; if the slot is FILL, its skill is either refused removal as the
        // last one or its icon is cloned back toward the BACKSKILL item. Picking mode then ends.
        // Clicking another slot moves the highlight and keeps picking mode. With no highlight, pos
        // is highlighted, picking mode starts, and the method returns false.
        bool isHaveLightEq = false;
        int eqSkillListNum = 0;
        for (int i = 0; i < eqskillItem.Count; i++)
        {
            if (eqskillItem[i].GetComponent<EqSkillComponent>().isHighLight == true)
            {
                eqSkillListNum++;
                //取消上次的拖动状态
                if (i.Equals(pos - 1))
                {
                    eqskillItem[i].GetComponent<EqSkillComponent>().setEqSkillHighLight(false);
                    if (roleEqskilllist[i].openSate == SkillTreeProxy.RoleEqSkill.OpenSate.FILL)
                    {
                        int index = 0;
                        // Counts nonzero eqSkillList entries, so with one left,
                        // SetWillEquipSkillInfo refuses the removal and shows its tip.
                        foreach (int skillpos in eqSkillList)
                        {
                            if (skillpos != 0) index++;
                        }
                        if (index == 1)
                        {
                            SetWillEquipSkillInfo(pos, 0, 1);
                        }
                        else
                        {
                            eqskillItem[i].GetComponent<EqSkillComponent>().CloneSkillIcon(skillItem[(int)SkillTreeProxy.skillgift.BACKSKILL].transform.position);
                        }                    
                    }
                    SetAllSkillFlash(false);
                }
                else
                {
                    //取消上个选中状态
                    eqskillItem[i].GetComponent<EqSkillComponent>().setEqSkillHighLight(false);
                    //选中需要状态
                    eqskillItem[pos - 1].GetComponent<EqSkillComponent>().setEqSkillHighLight(true);
                }
                isHaveLightEq = true;
                return isHaveLightEq;
            }
        }
        if (eqSkillListNum == 0)
        {
            eqskillItem[pos - 1].GetComponent<EqSkillComponent>().setEqSkillHighLight(true);
            SetAllSkillFlash(true);
        }
        return isHaveLightEq;
    }

    public void SetAllSkillFlash(bool isflash)
    {
        // True enters picking mode. The reset button and talent colliders are disabled so neither
        // can fire mid-selection, every item flashes, and each gets the current giftType.
        canotReset = isflash;
        resetBtn.isEnabled = !isflash;
        giftBtn1.GetComponent<Collider>().enabled = !isflash;
        giftBtn2.GetComponent<Collider>().enabled = !isflash;
        giftBtn3.GetComponent<Collider>().enabled = !isflash;
        giftBtn4.GetComponent<Collider>().enabled = !isflash;
        for (int i = 0; i < skillItem.Count; i++)
        {
            skillItem[i].GetComponent<SkillItemComponent>().SetItemFlash(isflash);
            skillItem[i].GetComponent<SkillItemComponent>().setUpSkillState(isflash, SkillTreeProxy.giftType);
        }
    }

    /// <summary>
    /// 取消拖动状态
    /// </summary>
    public void CancelAll()
    {
        // Clears every slot highlight before leaving picking mode, so IsHaveLightEqSkill starts
        // fresh next time.
        for (int i = 0; i < eqskillItem.Count; i++)
        {
            eqskillItem[i].GetComponent<EqSkillComponent>().setEqSkillHighLight(false);
        }
        SetAllSkillFlash(false);
    }
    /// <summary>
    /// 取消选中状态
    /// </summary>
    public void OnclickCancelALL(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        CancelAll();
    }
    #endregion
}

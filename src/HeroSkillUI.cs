/*
 * Mirrors the hero skill states held by HeroSkillMgr onto a row of HeroSkillItem slots and turns
 * slot clicks into skill selections. Init shows one slot per HeroSkillInfo, hides the rest and
 * shifts the row. Update compares each info's status flags with its item every frame, toggles
 * select, death, anger and forbid only when they change, consumes the one-shot Spell flag and
 * pushes anger values. Clicks route by SkillOperatorMode: manual clicks toggle membership in the
 * shared selected list, while auto clicks select the skill and switch to manual. Slots 0 and 1
 * also advance guide steps.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle;
using SanGuo.DB;

public class HeroSkillUI : MonoBehaviour
{
    /// <summary>
    /// Switch button updated when an auto-mode click forces manual mode.
    /// </summary>
    public Battle.AutoSwitchBtn mSwitchButton;
    /// <summary>
    /// Slots indexed like HeroSkillMgr's info list; each one must carry a HeroSkillItem component.
    /// </summary>
    public GameObject[] mHeroSkillList;

    #region MonoBehaviour

    void Start()
    {
    }

	// Update is called once per frame
	void Update ()
    {
        // Assumes the info count does not exceed mHeroSkillList.Length, since slot i is indexed
        // directly.
        for (int i = 0; i < HeroSkillMgr.Instance.GetHeroSkillInfoCount(); i++)
        {
            HeroSkillInfo eachSkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(i);
            HeroSkillItem skillItem = mHeroSkillList[i].GetComponent<HeroSkillItem>();

            // 选择状态更改
            if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Selected) != 0
                && !skillItem.HasSelect()
                )
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("技能打开" + eachSkillInfo.mStatus);
                }
                // Selected is set by the click handlers in this class, so a click shows up here on
                // the next frame.
                skillItem.SetSelect(true);
            }
            else if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Selected) == 0
                && skillItem.HasSelect()
                )
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("技能缩回" + eachSkillInfo.mStatus);
                }
                skillItem.SetSelect(false);
            }

            // 死亡状态更改
            if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Death) != 0
                && !skillItem.HasDeath()
                )
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("死亡" + eachSkillInfo.mStatus);
                }
                skillItem.SetDeath(true);
            }
            else if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Death) == 0
                && skillItem.HasDeath()
                )
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("未死亡" + eachSkillInfo.mStatus);
                }
                skillItem.SetDeath(false);
            }

            // 怒气状态更改
            if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Anger) != 0
                && !skillItem.HasAnger()
                )
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("技能怒满" + eachSkillInfo.mStatus);
                }
                // On each transition to full anger, ResetAngerBarRate runs on all slots 0.54
                // seconds later through Unity's Invoke.
                skillItem.SetAnger(true);
                Invoke("ResetAngerBarRate", 0.54f);
            }
            else if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Anger) == 0
                && skillItem.HasAnger()
                )
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("技能怒未满" + eachSkillInfo.mStatus);
                }
                skillItem.SetAnger(false);
            }

            // 禁魔状态更改
            if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Forbid) != 0
                && !skillItem.HasForbid()
                )
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("技能禁魔开" + eachSkillInfo.mStatus);
                }
                skillItem.SetForbid(true);
            }
            else if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Forbid) == 0
                && skillItem.HasForbid()
                )
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("技能禁魔关" + eachSkillInfo.mStatus);
                }
                skillItem.SetForbid(false);
            }

            // 释放状态更改
            if ((eachSkillInfo.mStatus & HeroSkillItemStatus.Spell) != 0)
            {

                if (BattleHudSys.BattleDebugSign)
                {

                    Debug.LogWarning("技能释放" + eachSkillInfo.mHeroID);
                }
                // Spell is cleared on the shared info before SpellSkill is called, so the item
                // plays its spell once for each time the flag is set.
                eachSkillInfo.mStatus &= ~HeroSkillItemStatus.Spell;
                skillItem.SpellSkill(true);
            }

            // Anger is pushed only when it differs by more than Mathf.Epsilon and no anger tween
            // is running. A tween in progress is therefore not interrupted, and the value catches
            // up on a later frame.
            if ((Mathf.Abs(skillItem.GetAngerValue() - eachSkillInfo.mAngerValue) > Mathf.Epsilon
                && !skillItem.HasAngerTween()))
            {

                skillItem.SetAngerValue(eachSkillInfo.mAngerValue);
            }

        }
	}

    #endregion

    public void Init()
    {
        // Slots beyond count are hidden. For example, 6 slots with 4 infos hides slots 4 and 5 and
        // moves the row to x = 88 * 2 = 176.
        int count = HeroSkillMgr.Instance.GetHeroSkillInfoCount();
        if (BattleHudSys.BattleDebugSign)
        {
            Debug.Log("头像初始化 count  = " + mHeroSkillList.Length);
        }
        for (int i = 0; i < mHeroSkillList.Length; i++)
        {
            if (i < count)
            {
                mHeroSkillList[i].SetActive(true);
                HeroSkillItem skillItem = mHeroSkillList[i].GetComponent<HeroSkillItem>();
                HeroSkillInfo skillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(i);
                skillItem.InitData(skillInfo);
            }
            else
            {
                mHeroSkillList[i].SetActive(false);
            }
        }

        // The offset grows with the number of hidden slots and is 0 when every slot is used.
        gameObject.transform.localPosition = new Vector3(88 * (mHeroSkillList.Length - count),0 ,0);
    }

    public void InitHead()
    {
        for (int i = 0; i < mHeroSkillList.Length; i++)
        {
            HeroSkillItem skillItem = mHeroSkillList[i].GetComponent<HeroSkillItem>();
            // Runs on every slot, including those hidden by Init.
            skillItem.InitHead();
        }
    }

    #region AngerGrow

    private void ResetAngerBarRate()
    {

        // Slots without a HeroSkillItem are skipped.
        foreach (var ele in mHeroSkillList)
        {
            HeroSkillItem mHeroItem = ele.GetComponent<HeroSkillItem>();
            if (mHeroItem != null)
 
            {
                mHeroItem.ResetAngerBarRate();
            }

        }
    }
    #endregion

    #region HeroSkillClick

    /// <summary>
    /// For guide steps 1 and 2, hides the guide object, sets the clicked slot's depth to 0 and
    /// enters skill selection. Step 2 then becomes int.MaxValue and step 1 becomes int.MinValue.
    /// </summary>
    private void HandleGuide(int index)
    {
        BattleDataCollection bdc = InterCmdCtrl.sInstance.GetBattleData();
        if (bdc.guideSkillIndex == 1 || bdc.guideSkillIndex == 2)
        {
            GameObject guideGo = InterCmdCtrl.sInstance.GetGuide();
            guideGo.SetActive(false);
            HeroSkillItem curHeroSkillItem = mHeroSkillList[index].GetComponent<HeroSkillItem>();
            curHeroSkillItem.SetDepth(0);
            InterCmdCtrl.sInstance.EnterSelectSkill();
            if (bdc.guideSkillIndex == 2)
            {
                bdc.guideSkillIndex = int.MaxValue;
            }
            else if (bdc.guideSkillIndex == 1)
            {
                bdc.guideSkillIndex = int.MinValue;
            }
        }
    }

    /// <summary>
    /// Slot 0 click. Manual mode toggles the skill; auto mode selects it and switches to manual.
    /// The mode is read again for the second check, but DoHeroSkillInfo never changes it, so at
    /// most one branch runs.
    /// </summary>
    public void OnHeroSkillClick0(GameObject obj)
    {
        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Manual)
        {
            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(0);
            DoHeroSkillInfo(SkillInfo);
        }

        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Auto)
        {

            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(0);
            DoGetHeroSkillInfoByIndex(SkillInfo);
        }

        BattleDataCollection dc = InterCmdCtrl.sInstance.GetBattleData();
        // Guide step 4 ends on this click: the guide is hidden, slot 0's depth is reset and the
        // step is set to int.MaxValue.
        if (dc.guideSkillIndex == 4)
        {
            dc.guideSkillIndex = int.MaxValue;
            GameObject guideGo = InterCmdCtrl.sInstance.GetGuide();
            guideGo.SetActive(false);
            HeroSkillItem curHeroSkillItem = mHeroSkillList[0].GetComponent<HeroSkillItem>();
            curHeroSkillItem.SetDepth(0);
            InterCmdCtrl.sInstance.EnterSelectSkill();
        }

    }

    /// <summary>
    /// Slot 1 click: the same mode routing as slot 0, after which guide step 1 advances to step 2.
    /// </summary>
    public void OnHeroSkillClick1(GameObject obj)
    {
        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Manual)
        {
            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(1);
            DoHeroSkillInfo(SkillInfo);
        }

        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Auto)
        {

            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(1);
            DoGetHeroSkillInfoByIndex(SkillInfo);
        }
        BattleDataCollection dc = InterCmdCtrl.sInstance.GetBattleData();
        // Runs after the skill handling, so the guide advances whether or not the click selected
        // anything.
        if (dc.guideSkillIndex == 1)
        {
            dc.guideSkillIndex = 2;

            GameObject guideGo = InterCmdCtrl.sInstance.GetGuide();
            guideGo.SetActive(false);
            HeroSkillItem curHeroSkillItem = mHeroSkillList[1].GetComponent<HeroSkillItem>();
            curHeroSkillItem.SetDepth(0);
            InterCmdCtrl.sInstance.EnterSelectSkill();
        }
    }

    /// <summary>
    /// Slots 2 to 5 only route by mode and have no guide handling.
    /// </summary>
    public void OnHeroSkillClick2(GameObject obj)
    {
        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Manual)
        {
            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(2);
            DoHeroSkillInfo(SkillInfo);
        }

        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Auto)
        {

            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(2);
            DoGetHeroSkillInfoByIndex(SkillInfo);
        }
    }

    public void OnHeroSkillClick3(GameObject obj)
    {
        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Manual)
        {
            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(3);
            DoHeroSkillInfo(SkillInfo);
        }

        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Auto)
        {

            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(3);
            DoGetHeroSkillInfoByIndex(SkillInfo);
        }
    }

    public void OnHeroSkillClick4(GameObject obj)
    {
        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Manual)
        {
            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(4);
            DoHeroSkillInfo(SkillInfo);
        }

        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Auto)
        {

            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(4);
            DoGetHeroSkillInfoByIndex(SkillInfo);
        }
    }

    public void OnHeroSkillClick5(GameObject obj)
    {
        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Manual)
        {
            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(5);
            DoHeroSkillInfo(SkillInfo);
        }
        if (HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Auto)
        {
            HeroSkillInfo SkillInfo = HeroSkillMgr.Instance.GetHeroSkillInfoByIndex(5);
            DoGetHeroSkillInfoByIndex(SkillInfo);
        }
    }


    /// <summary>
    /// Auto-mode click. Queues the skill only when nothing is selected yet and the hero is neither
    /// dead nor already selected, then switches to manual mode even if nothing was queued.
    /// </summary>
    private void DoGetHeroSkillInfoByIndex(HeroSkillInfo HeroSkillInfo)

    {

        List<HeroSkillInfo> SelectHeroSkillInfoList = HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo;
        if (SelectHeroSkillInfoList.Count == 0 && (HeroSkillInfo.mStatus & HeroSkillItemStatus.Death) == 0 &&
               (HeroSkillInfo.mStatus & HeroSkillItemStatus.Selected) == 0)
        {
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.LogWarning("技能列队添加成功 = " + HeroSkillInfo.mHeroID);
            }

            SelectHeroSkillInfoList.Add(HeroSkillInfo);
            HeroSkillInfo.mStatus |= HeroSkillItemStatus.Selected;
          
        }
        HeroSkillMgr.Instance.SkillOperatorMode = SkillOperatorMode.Manual ;
        mSwitchButton.Set(SkillOperatorMode.Manual);
    }

    /// <summary>
    /// Manual-mode click. With an empty list, a live, unselected skill is added. Otherwise a click
    /// on a hero already in the list removes it and clears its Selected bit, and any other live,
    /// unselected hero is appended, so several can be queued.
    /// </summary>
    private void DoHeroSkillInfo(HeroSkillInfo HeroSkillInfo)
    {
        List<HeroSkillInfo> SelectHeroSkillInfoList = HeroSkillMgr.Instance.GetListSelectedHeroSkillInfo;
        if (SelectHeroSkillInfoList.Count == 0)
        {
            if ((HeroSkillInfo.mStatus & HeroSkillItemStatus.Death) == 0 &&
            (HeroSkillInfo.mStatus & HeroSkillItemStatus.Selected) == 0)
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.LogWarning("技能列队添加成功 = " + HeroSkillInfo.mHeroID);
                }

                SelectHeroSkillInfoList.Add(HeroSkillInfo);
                HeroSkillInfo.mStatus |= HeroSkillItemStatus.Selected;
            }
        }
        else
        {
            for (int i = 0; i < SelectHeroSkillInfoList.Count; i++)

            {
                // Matching is by mHeroID, not by reference. The return right after Remove stops
                // the loop, so the shifted indices are never read.
                if (SelectHeroSkillInfoList[i].mHeroID == HeroSkillInfo.mHeroID)
                {
                    if (BattleHudSys.BattleDebugSign)
                    {
                        Debug.LogWarning("技能移除 = " + HeroSkillInfo.mHeroID);
                    }

                    SelectHeroSkillInfoList[i].mStatus &= ~HeroSkillItemStatus.Selected;
                    SelectHeroSkillInfoList.Remove(SelectHeroSkillInfoList[i]);
                    return;
                }
            }
            if ((HeroSkillInfo.mStatus & HeroSkillItemStatus.Death) == 0 &&
                (HeroSkillInfo.mStatus & HeroSkillItemStatus.Selected) == 0)
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.LogWarning("技能列队添加成功 = " + HeroSkillInfo.mHeroID);
                }
                // Selected is set before Add here but after Add in the empty-list branch; the
                // order has no effect, since neither is read in between.
                HeroSkillInfo.mStatus |= HeroSkillItemStatus.Selected;
                SelectHeroSkillInfoList.Add(HeroSkillInfo);
            }
        }
    }
   
    #endregion

    public void SetActive(bool value)
    {
        gameObject.SetActive(value);
    }

    /// <summary>
    /// Returns null for an out-of-range index instead of throwing.
    /// </summary>
    public GameObject GetItem(int index)
    {
        if (0 <= index && index < mHeroSkillList.Length)
        {
            return mHeroSkillList[index];
        }
        return null;
    }

}

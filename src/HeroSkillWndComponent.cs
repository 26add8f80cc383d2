/*
 * The skill tab of the hero screen (HeroSceneWndComponent). It lists the hero's gift skills with
 * their levels, one label per skill slot; each slot's level-up button asks the server to raise
 * that one gift a level, the auto button to raise the shown hero's gifts as far as they go. A hero
 * not yet recruited (InitDHeroSkill) shows its skills but cannot upgrade them.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroSkillWndComponent : MonoBehaviour
{
    public UILabel[] skillLevelLabels;
    public GameObject autoUpgradeBtn;
    public GameObject[] upgradeBtns;

    private List<HeroSkill> mSkills = new List<HeroSkill>();
    private int mHeroUid;
    private bool mRecruited;

    void Start()
    {
        if (autoUpgradeBtn != null)
        {
            UIEventListener.Get(autoUpgradeBtn).onClick = MSGAutoSkillUpgrade;
        }
        for (int i = 0; upgradeBtns != null && i < upgradeBtns.Length; i++)
        {
            UIEventListener.Get(upgradeBtns[i]).onClick = MSGSkillUpgrade;
        }
    }

    public void InitHeroSkill(List<HeroSkill> skills, int heroUid)
    {
        mHeroUid = heroUid;
        mRecruited = true;
        RefreshHeroSkill(skills);
    }

    public void InitDHeroSkill(List<HeroSkill> skills, int heroUid)
    {
        mHeroUid = heroUid;
        mRecruited = false;
        RefreshHeroSkill(skills);
    }

    public void RefreshHeroSkill(List<HeroSkill> skills)
    {
        mSkills = skills;
        if (autoUpgradeBtn != null)
        {
            autoUpgradeBtn.SetActive(mRecruited);
        }
        if (skillLevelLabels == null)
        {
            return;
        }
        for (int i = 0; i < skillLevelLabels.Length; i++)
        {
            if (skillLevelLabels[i] == null)
            {
                continue;
            }
            bool has = i < skills.Count;
            skillLevelLabels[i].gameObject.SetActive(has);
            if (upgradeBtns != null && i < upgradeBtns.Length)
            {
                upgradeBtns[i].SetActive(has && mRecruited);
            }
            if (has)
            {
                skillLevelLabels[i].text = skills[i].Level.ToString();
            }
        }
    }

    public void MSGAutoSkillUpgrade(GameObject go)
    {
        if (!mRecruited)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroProxy.SendReqGiftAutoLevelUp((uint)mHeroUid);
    }

    public void MSGSkillUpgrade(GameObject go)
    {
        int index = System.Array.IndexOf(upgradeBtns, go);
        if (!mRecruited || index < 0 || index >= mSkills.Count)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroProxy.SendReqGiftLevelUp((uint)mHeroUid, (uint)mSkills[index].GiftID);
    }
}

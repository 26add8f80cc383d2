/*
 * The hero talent and awakening pop-up (HeroTalentWnd): the hero's talent level and experience and
 * its awakening level; the level-up button asks the server to raise the talent (HeroProxy
 * SendReqTalentLevelUp, no items used), the awake button opens the awakening window (HeroAwakeWnd)
 * while a next awakening level exists. Refresh redraws after the talent's answer (isUp: the level
 * rose); RefreshItem after items were bought or used, or a window above it closed.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

public class HeroTalentWndComponent : MonoBehaviour
{
    public UILabel talentLevelLabel;
    public UILabel talentExpLabel;
    public UILabel awakeLevelLabel;
    public GameObject awakeBtn;
    public GameObject levelUpBtn;
    public GameObject awakeUpEffect;

    private TalentData mTalent;
    private int mHeroID;

    void Start()
    {
        if (awakeBtn != null)
        {
            UIEventListener.Get(awakeBtn).onClick = OnClickAwake;
        }
        if (levelUpBtn != null)
        {
            UIEventListener.Get(levelUpBtn).onClick = OnClickLevelUp;
        }
    }

    public void Init(TalentData talent, int heroID)
    {
        mTalent = talent;
        mHeroID = heroID;
        Show();
    }

    public void Refresh(bool isUp)
    {
        if (awakeUpEffect != null)
        {
            awakeUpEffect.SetActive(isUp);
        }
        Show();
    }

    public void RefreshItem()
    {
        Show();
    }

    private void Show()
    {
        if (mTalent == null)
        {
            return;
        }
        if (talentLevelLabel != null)
        {
            talentLevelLabel.text = mTalent.TalentLevel.ToString();
        }
        if (talentExpLabel != null)
        {
            talentExpLabel.text = mTalent.CurrentTalentExp.ToString();
        }
        if (awakeLevelLabel != null)
        {
            awakeLevelLabel.text = mTalent.AwakeLevel.ToString();
        }
        if (awakeBtn != null)
        {
            awakeBtn.SetActive(!mTalent.IsAwakeMax);
        }
    }

    private void OnClickLevelUp(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroProxy.SendReqTalentLevelUp((uint)mHeroID, new List<IDCount>());
    }

    private void OnClickAwake(GameObject go)
    {
        if (mTalent == null || mTalent.IsAwakeMax)
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(HeroAwakeWnd.NAME, true, true, mHeroID, EUILayer.MaxLayer);
    }
}

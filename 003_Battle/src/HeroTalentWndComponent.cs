/*
 * The hero talent and awakening pop-up (HeroTalentWnd): the hero's talent level and experience and
 * its awakening level; the awake button asks the server to awaken the hero while a next level
 * exists and its needs are met. Refresh redraws after an awakening answer (isUp: the level rose);
 * RefreshItem after items were bought or used.
 */
using UnityEngine;

public class HeroTalentWndComponent : MonoBehaviour
{
    public UILabel talentLevelLabel;
    public UILabel talentExpLabel;
    public UILabel awakeLevelLabel;
    public GameObject awakeBtn;
    public GameObject awakeUpEffect;

    private TalentData mTalent;
    private int mHeroID;

    void Start()
    {
        if (awakeBtn != null)
        {
            UIEventListener.Get(awakeBtn).onClick = OnClickAwake;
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

    private void OnClickAwake(GameObject go)
    {
        if (mTalent == null || mTalent.IsAwakeMax || !mTalent.IsAwakeUpgrade)
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroProxy.SendReqHeroAwake((uint)mHeroID);
    }
}

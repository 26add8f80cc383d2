using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The banner of one side's anger skill: the skill's name and the hero's portrait show for
    /// showTime seconds, then the banner hides and the callback gets the skill id.
    /// </summary>
    public class AngerAttack : MonoBehaviour
    {
        public UILabel skillNameLabel;
        public UISprite heroIcon;
        public float showTime = 1.2f;

        private System.Action<int> mCallback;
        private int mSkillId;
        private int mDelayId = -1;

        public void Reset(string skillName, string angerHeroIcon, System.Action<int> callback, int skillid)
        {
            if (skillNameLabel != null)
            {
                skillNameLabel.text = Game.GetLanguageByKey(skillName);
            }
            if (heroIcon != null)
            {
                heroIcon.spriteName = angerHeroIcon;
            }
            mCallback = callback;
            mSkillId = skillid;
            if (mDelayId >= 0)
            {
                Timer.Instance.StopDelay(mDelayId);
            }
            mDelayId = Timer.Instance.StartDelay(showTime, true, onShowFinish);
        }

        private void onShowFinish(object userData)
        {
            mDelayId = -1;
            gameObject.SetActive(false);
            System.Action<int> callback = mCallback;
            mCallback = null;
            if (callback != null)
            {
                callback(mSkillId);
            }
        }
    }
}

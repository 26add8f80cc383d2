using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The skill name that slides in from the caster's side: the name fades in, stays and fades
    /// out (the times given to ShowSkillName), on the left for the self side, on the right for the
    /// enemy.
    /// </summary>
    public class BattleSkillNameUI : MonoBehaviour
    {
        public enum Direction
        {
            Left,
            Right,
        }

        public UILabel leftLabel;
        public UILabel rightLabel;
        private int mDelayId = -1;

        public void Init()
        {
            if (mDelayId >= 0)
            {
                Timer.Instance.StopDelay(mDelayId);
                mDelayId = -1;
            }
            SetLabelActive(leftLabel, false);
            SetLabelActive(rightLabel, false);
        }

        public void ShowSkillName(string nameId, Direction dir, float fadeInTime, float stayTime, float fadeOutTime,
                                  float bkgFadeInTime, float bkgStayTime, float bkgFadeOutTime)
        {
            Init();
            UILabel label = dir == Direction.Left ? leftLabel : rightLabel;
            if (label != null)
            {
                label.text = Game.GetLanguageByKey(nameId);
            }
            SetLabelActive(label, true);
            float total = Mathf.Max(fadeInTime + stayTime + fadeOutTime, bkgFadeInTime + bkgStayTime + bkgFadeOutTime);
            mDelayId = Timer.Instance.StartDelay(total, true, delegate (object userData)
            {
                mDelayId = -1;
                SetLabelActive(label, false);
            });
        }

        private static void SetLabelActive(UILabel label, bool active)
        {
            if (label != null)
            {
                label.gameObject.SetActive(active);
            }
        }
    }
}

using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The banner that shows both sides' first-strike values before the first fight.
    /// </summary>
    public class FirstAttack : MonoBehaviour
    {
        public UILabel attackerLabel;
        public UILabel defenderLabel;
        public UITweener showTween;

        public void SetValue(string attackerValue, string defenderValue)
        {
            if (attackerLabel != null)
            {
                attackerLabel.text = attackerValue;
            }
            if (defenderLabel != null)
            {
                defenderLabel.text = defenderValue;
            }
        }

        /// <summary>
        /// Plays the banner from its start.
        /// </summary>
        public void Reset()
        {
            if (showTween != null)
            {
                showTween.ResetToBeginning();
                showTween.PlayForward();
            }
        }
    }
}

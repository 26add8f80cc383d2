/*
 * This keeps the button's sprite and HeroSkillMgr's shared operator mode in step. Init hooks the
 * click and shows the current mode, each click flips between Manual and Auto through Set, and
 * Restore forces Auto.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The button that switches the player's skills between manual and automatic casting; it
    /// keeps HeroSkillMgr's operator mode.
    /// </summary>
    public class AutoSwitchBtn : MonoBehaviour
    {
        public UISprite modeSprite;
        public string autoSpriteName = "Auto";
        public string manualSpriteName = "Manual";

        public void Init()
        {
            UIEventListener.Get(gameObject).onClick = onClick;
            Set(HeroSkillMgr.Instance.SkillOperatorMode);
        }

        public void Restore()
        {
            Set(SkillOperatorMode.Auto);
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        /// <summary>
        /// The mode is written to the singleton before the sprite changes, so a missing modeSprite
        /// still changes casting. Any mode other than Manual shows the auto sprite.
        /// </summary>
        public void Set(SkillOperatorMode mode)
        {
            HeroSkillMgr.Instance.SkillOperatorMode = mode;
            if (modeSprite != null)
            {
                modeSprite.spriteName = mode == SkillOperatorMode.Manual ? manualSpriteName : autoSpriteName;
            }
        }

        private void onClick(GameObject go)
        {
            Set(HeroSkillMgr.Instance.SkillOperatorMode == SkillOperatorMode.Manual ? SkillOperatorMode.Auto : SkillOperatorMode.Manual);
        }
    }
}

/*
 * The skill tip panel a hero skill icon shows while pressed: SetTipData fills the icon, name,
 * kind, cost and description (a language key) from the SkillTip it is given.
 */
using UnityEngine;

public class UI_SkillTip : MonoBehaviour
{
    public UISprite icon;
    public UILabel nameLabel;
    public UILabel typeLabel;
    public UILabel consumeLabel;
    public UILabel tipLabel;

    public void SetTipData(SkillTip data)
    {
        if (icon != null)
        {
            icon.spriteName = data.icon;
        }
        if (nameLabel != null)
        {
            nameLabel.text = data.name;
        }
        if (typeLabel != null)
        {
            typeLabel.text = data.type;
        }
        if (consumeLabel != null)
        {
            consumeLabel.text = data.consume;
        }
        if (tipLabel != null)
        {
            tipLabel.text = Game.GetLanguageByKey(data.tip);
        }
    }
}

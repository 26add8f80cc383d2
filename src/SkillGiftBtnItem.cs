/*
 * Sets up one skill-gift button. It takes the gift id from the object's name and shows the gift's
 * icon and localized name at full opacity once the player's level reaches GiftOpenLv. Otherwise it
 * dims the button and hides the name. isClick switches between the selected and normal name colour
 * and background sprite.
 */
using UnityEngine;
using SanGuo.DB;
public class SkillGiftBtnItem : MonoBehaviour
{
    public UISprite m_icon;     //技能图标
    public UISprite m_labbackground;  //技能名字背景
    public UILabel m_name;      //技能名字

    public void Init(int playerlevel, bool isClick)
    {
        int skillitemid = 0;
        // A non-numeric name leaves the id at 0. That 0 is then used for the table lookup.
        int.TryParse(gameObject.name, out skillitemid);
        SkillGift dataSkillGift =  DBStore.instance.getSkillGift(skillitemid);
        m_icon.spriteName = dataSkillGift.Icon;
        // For example, with GiftOpenLv 10, level 9 gives the dimmed, unnamed button and level 10
        // gives the full one.
        if (playerlevel < dataSkillGift.GiftOpenLv)
        {
            m_icon.alpha = 0.5f;
            m_labbackground.alpha = 0.5f;
            m_name.text = string.Empty;
        }
        else
        {
            m_icon.alpha = 1f;
            m_labbackground.alpha = 1f;
            m_name.text = Game.GetLanguageByKey(dataSkillGift.Name);
        }

        if (isClick)
        {
            // Each component is 255/255 = 1, so a selected name is white.
            m_name.color =new Color(255f/255,255f/255,255f/255);
            m_labbackground.spriteName = "SG_UI_BSkill_ButtonO";
            
        }
        else
        {
            m_name.color = new Color(0.95f, 0.82f, 0.58f);
            m_labbackground.spriteName = "SG_UI_BSkill_ButtonC";
        }
    }
}

/*
 * Shows a skill icon and, while its button is held, a tip panel filled from the same Skill record.
 */
using UnityEngine;
using SanGuo.DB;

public class HeroItemSkill : MonoBehaviour
{

    public UISprite icon;
    public GameObject btn;
    public UI_SkillTip tipUI;
    public Skill skillData;
    // Use this for initialization
    void Start()
    {
        // skillData must be set before Start: ShowSkillData accepts null, but OnPressBtn reads
        // skillData on every press.
        ShowSkillData(skillData);

        UIEventListener.Get(btn.gameObject).onPress = OnPressBtn;
    }
    void OnPressBtn(GameObject go, bool isPressed)
    {
        SkillTip skillTip;
        skillTip = new SkillTip();
        if (isPressed)
        {
            skillTip.icon = skillData.Icon;
            skillTip.name = CommonDefine.SkillColor(skillData.SkillColor,Game.GetLanguageByKey(skillData.NameID) );
            // The description id goes to the tip as a string, and consume is set only when
            // TouchValue is nonzero; otherwise it is left unset.
            skillTip.tip = skillData.DescID.ToString();
            skillTip.tid = skillData.ID;
            if (skillData.TouchValue != 0)
            {
                skillTip.consume = Game.GetLanguageByKey("HeroUI000021") + skillData.TouchValue;
            }
            skillTip.type = Game.GetLanguageByKey(skillData.DescType);
            tipUI.SetTipData(skillTip);
            tipUI.gameObject.SetActive(true);
        }
        else
        {
            tipUI.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// 显示技能
    /// </summary>
    /// <param name="skill"></param>
    public void ShowSkillData(Skill skill)
    {
        if (skill != null)
        {
            icon.spriteName = skill.Icon;
        }
    }


}

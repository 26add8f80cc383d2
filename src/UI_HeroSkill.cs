/*
 * Fills one skill detail card, either from a Skill record by id or from a HeroGiftProp record by
 * id and grade, setting the icon, colored name, level, type and description labels. LockSp toggles
 * a lock overlay on its own.
 */
using UnityEngine;
using SanGuo.DB;

public class UI_HeroSkill : MonoBehaviour {

	public UILabel name;
	public UILabel lv;
	public UILabel skillType;
	public UILabel details;
	public UILabel consume;
	private ShowSkillData skillData;
	public UISprite skillIcon;
    public UISprite lockSp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// 显示武将技能的详细信息
    /// </summary>
    /// <param name="tid">技能ID</param>
	public void SetHeroSkillInfo(int tid) {
        // Id 0 leaves the card unchanged.
        if (tid != 0)
        {
            Skill skill = ((DBStore)DBStore.instance).getSkill(tid);
            string _name = string.Format("{0} {1}", CommonDefine.SkillColor(skill.SkillColor, Game.GetLanguageByKey(skill.NameID)), Game.GetLanguageByKey(skill.DescType));
            // The icon is replaced only when its atlas is found, so a missing atlas leaves the
            // previous icon in place.
            if (Game.GetResourceManager().GetIconAtlasByKey(skill.Icon))
            {
                this.skillIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(skill.Icon);
                this.skillIcon.spriteName = skill.Icon;
            }
			name.text = CommonDefine.SkillColor(skill.SkillColor,Game.GetLanguageByKey(skill.NameID));
			// Level 0 hides the level label.
			if (skill.SkillLevel != 0) {
                lv.text = string.Format("[b]{0}{1}[-]", Game.GetLanguageByKey("GuildChangeUI0003"), skill.SkillLevel);
				lv.gameObject.SetActive(true);
			} else {
				lv.gameObject.SetActive(false);
			}
			skillType.text = Game.GetLanguageByKey(skill.DescType);

            // A nonzero TouchValue is substituted into the description text; otherwise the plain
            // text is used.
            if (skill.TouchValue!=0)
            {
                details.text = Game.GetLanguageByKeyValue(skill.DescID, skill.TouchValue);
            }
            else
            {
                details.text =  Game.GetLanguageByKey(skill.DescID);
            }
        }
    }
    public void SetHeroGiftProp(int id,int gride)
    {
        if (id != 0)
        {
            HeroGiftProp heroGiftProp = ((DBStore)DBStore.instance).getHeroGiftProp(id);
            if (heroGiftProp != null) { 
                 if (Game.GetResourceManager().GetIconAtlasByKey(heroGiftProp.Icon))
                      {
                          this.skillIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(heroGiftProp.Icon);
                          this.skillIcon.spriteName = heroGiftProp.Icon;
                      }
			      name.text = CommonDefine.SkillColor(4,Game.GetLanguageByKey(heroGiftProp.NameID));
			
                 // The gift counts as unlocked when its GiftLv is at most gride, and then the icon
                 // is shown in white with the description. Otherwise the icon is tinted black and
                 // the description gets the required-level text in front; for example, GiftLv 3
                 // with gride 0 is locked.
                 if (heroGiftProp.GiftLv<=gride) {
                    skillIcon.color = new Color(1.0f, 1.0f, 1.0f);
                     details.text = Game.GetLanguageByKey(heroGiftProp.DesID);
			     } else {
                     skillIcon.color = new Color(0.0f, 0.0f, 0.0f);
                     details.text = Game.GetLanguageByKey("HeroUI000077", heroGiftProp.GiftLv)+Game.GetLanguageByKey(heroGiftProp.DesID);
			     }

                 if (heroGiftProp.GiftPropLv != 0)
                 {
                     lv.text = string.Format("[b]{0}{1}[-]", Game.GetLanguageByKey("GuildChangeUI0003"), heroGiftProp.GiftPropLv);
                     lv.gameObject.SetActive(true);
                 }
                 else
                 {
                     lv.gameObject.SetActive(false);
                 }
			
			       
            }
                 // The type label is set whenever id is nonzero, even when no gift record was
                 // found.
                 skillType.text = Game.GetLanguageByKey("SkillType000003");
		    }
	 }

	public void LockSp(bool bl){

		lockSp.gameObject.SetActive (bl);
	}
}

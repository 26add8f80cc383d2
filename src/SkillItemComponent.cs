/*
 * Draws one node of the skill tree and turns raw RoleSkill data into CurrentSkillData. Awake reads
 * the item number from the GameObject name and finds the enclosing SkillTreeWndComponent.
 * ShowSkillItem stores the RoleSkill, builds skillData with the static HandleInfo, and sets
 * colours and background by state and type. It then shows a tinted transSprite when the window's
 * RefreshSkillData returns true. setUpSkillState repeats that check later with a given gift id,
 * SetItemFlash highlights learned type-2 skills, and CloneSkillIcon flies a copy of the icon to a
 * drop point before reporting the item and slot to the window.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillItemComponent : MonoBehaviour
{
    public UISprite lightIcon;

    public UISprite backgroud;

    public UISprite skillIcon;

    public UILabel skillName;

    public UILabel skillLevel;

    public UISpriteAnimation effc;

    public GameObject transSprite;
    /// <summary>
    /// setUpSkillState reuses this value, so ShowSkillItem must run before it.
    /// </summary>
    [HideInInspector]
    public SkillTreeProxy.RoleSkill roleskill;

    /// <summary>
    /// SkillItemDragMove copies this onto drag clones and reads its level and SkillType.
    /// </summary>
    [HideInInspector]
    public CurrentSkillData skillData;

    [HideInInspector]
    public bool isFlash;

    SkillTreeWndComponent skillComp;
    public int itemID;

    /// <summary>
    /// Saved by CloneSkillIcon for MoveOverItem, which runs only when the tween ends.
    /// </summary>
    int dropPOS;

    void Awake()
    {
        string name = gameObject.name;
        // The object must be named skillItem followed by its number; for example, skillItem4 gives
        // itemID 4. If the rest does not parse, TryParse sets itemID to 0.
        int.TryParse(name.Substring("skillItem".Length), out itemID);
        skillComp = gameObject.GetComponentInParent<SkillTreeWndComponent>();
    }

    public void ShowSkillItem(SkillTreeProxy.RoleSkill roleSkill)
    {
        roleskill = roleSkill;
        skillData = HandleInfo(roleSkill);
        skillName.color = new Color(0.36f, 0.28f, 0.24f);
        skillName.text = Game.GetLanguageByKey(skillData.curskill.NameID);
        skillLevel.text = "[b]" + skillData.level.ToString() + "/" + skillData.stree.SkillId.Count;

        UIAtlas theatlas = Game.GetResourceManager().GetIconAtlasByKey(skillData.curskill.Icon);

        if (theatlas != null)
        {
            skillIcon.atlas = theatlas;
        }

        string skillIconName = skillData.curskill.Icon;
        skillIcon.spriteName = skillIconName;

        // CLOSE and ACTIVE nodes get one background sprite and a black-tinted icon. Other states
        // restore the icon's colour and pick a background by whether SkillType is 2.
        if (skillData.openstate == SkillTreeProxy.RoleSkill.OpenSate.CLOSE || skillData.openstate == SkillTreeProxy.RoleSkill.OpenSate.ACTIVE)
        {
            backgroud.spriteName = "SG_UI_BSkill_activate2";
            skillIcon.color = new Color(0,0,0);

        }
        else
        {
            skillIcon.color = new Color(1, 1, 1);
            if (skillData.stree.SkillType == 2)
            {
                backgroud.spriteName = "SG_UI_BSkill_activate";
            }
            else
            {
                backgroud.spriteName = "SG_UI_BSkill_activate1";
            }	
        }

        // A true result gives a green level label and an active transSprite whose start colour
        // depends on SkillTreeProxy.giftType. Gift types 1 and 3 share one colour and 2 and 4
        // share another; any other value keeps the existing colour.
        if (skillComp.RefreshSkillData(skillData, roleSkill, false))
        {
            skillLevel.color = new Color(0.44f, 0.89f, 0);
            transSprite.SetActive(true);
            switch (SkillTreeProxy.giftType)
            {
                case 1:
                    transSprite.GetComponent<TweenColor>().from = new Color(1, 0.81f, 0);
                    break;
                case 2:
                    transSprite.GetComponent<TweenColor>().from = new Color(0, 0.58f, 1);
                    break;
                case 3:
                    transSprite.GetComponent<TweenColor>().from = new Color(1, 0.81f, 0);
                    break;
                case 4:
                    transSprite.GetComponent<TweenColor>().from = new Color(0, 0.58f, 1);
                    break;
            }
            // The alpha of from is set in place, which keeps the RGB chosen above.
            transSprite.GetComponent<TweenColor>().from.a = 0.69f;
        }
        else
        {
            skillLevel.color = new Color(1, 1, 1);
            transSprite.SetActive(false);
        }

        // A skill at its last level never shows the marker, whatever RefreshSkillData returned.
        if (skillData.level == skillData.stree.SkillId.Count)
        {
            skillLevel.color = new Color(1, 1, 1);
            transSprite.SetActive(false);
        }	
	}

    public void ShowEffc()
    {
        effc.gameObject.SetActive(true);
        
        if (!effc.isPlaying)
        {
            effc.PlayUIEff();
        }
    }

    /// <summary>
    /// isClose hides the marker outright. Otherwise the same check as ShowSkillItem runs against
    /// the stored skillData and roleskill, and the colour is applied only if transSprite ends up
    /// active in the hierarchy.
    /// </summary>
    public void setUpSkillState(bool isClose, int giftID)
    {
        if (isClose)
        {
            transSprite.SetActive(false);
        }
        else
        {
            if (skillComp.RefreshSkillData(skillData, roleskill, false))
            {
                transSprite.SetActive(true); 
            }
            else
            {
                transSprite.SetActive(false);
            }

            if (skillData.level == skillData.stree.SkillId.Count)
            {
                transSprite.SetActive(false);
            }
        }
        if (transSprite.gameObject.activeInHierarchy)
        {
            switch (giftID)
            {
                case 1:
                    transSprite.GetComponent<TweenColor>().from = new Color(1, 0.81f, 0);
                    break;
                case 2:
                    transSprite.GetComponent<TweenColor>().from = new Color(0, 0.58f, 1);
                    break;
                case 3:
                    transSprite.GetComponent<TweenColor>().from = new Color(1, 0.81f, 0);
                    break;
                case 4:
                    transSprite.GetComponent<TweenColor>().from = new Color(0, 0.58f, 1);
                    break;
            }
            transSprite.GetComponent<TweenColor>().from.a = 0.69f;
        }
    }

    /// <summary>
    /// 处理返回数据，方便使用
    /// </summary>
    /// <returns>The info.</returns>
    /// <param name="roleSkill">Role skill.</param>
    public static CurrentSkillData HandleInfo(SkillTreeProxy.RoleSkill roleSkill)
    {
        // Copies level and state from the RoleSkill and reads the next level's cost and
        // prerequisite rule at index level. It then fetches the current and next Skill rows from
        // DBStore through SkillId, where each entry pairs a skill id with a role level requirement
        // in count.
        SkillTreeProxy proxy = (SkillTreeProxy)Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME);

        CurrentSkillData skillData = new CurrentSkillData();
        if (roleSkill == null)
        {
            skillData.level = 0;
            skillData.openstate = SkillTreeProxy.RoleSkill.OpenSate.CLOSE;
            skillData.stree = null;
            skillData.curskill = new Skill();
            skillData.nextskill = new Skill();
            return skillData;
        }
        else
        {
            skillData.level = roleSkill.level;
            skillData.openstate = roleSkill.openSate;
            skillData.stree = roleSkill.skilltree;
        }

        List<IDCount> IDList = new List<IDCount>();
        IDList.AddRange(roleSkill.skilltree.SkillId);

        Skill curSkill = new Skill();
        Skill nextSkill = new Skill();

        List<IDCount> LvLimitList = null;
        List<int> PointUseList = null;

        // These stay 0 when the skill is maxed or the tree has no level-limit list.
        skillData.preLevelLimit = 0;
        skillData.curUsePoint = 0;
        skillData.leveLimitSkillPOS = 0;
        skillData.leveLimitRole = 0;

        if (skillData.stree != null)
        {
            LvLimitList = skillData.stree.SkillLvLimit;
            PointUseList = skillData.stree.CostPoint;
            

            // The current level indexes the next level's cost; for example, level 0 reads
            // CostPoint[0]. No cost is read once every level is learned.
            if(skillData.level != skillData.stree.SkillId.Count)
            {
                skillData.curUsePoint = PointUseList[skillData.level];
            }

            // An empty SkillLvLimit means no prerequisite rule; otherwise entry level supplies the
            // required prerequisite level (count) and position (id).
            if (skillData.level != LvLimitList.Count && LvLimitList.Count != 0)
            {
                skillData.preLevelLimit = LvLimitList[skillData.level].count;
                skillData.leveLimitSkillPOS = LvLimitList[skillData.level].id;
            }
        }
            
        // With n = SkillId.Count, level 0 takes entry 0 as current and entry 1 as next when n > 1.
        // Level n takes the last entry and has no next. Any other level takes entry level-1 as
        // current and entry level as next; for example, level 2 of 4 uses SkillId[1] and
        // SkillId[2] and role level SkillId[2].count.
        if (roleSkill.level == 0)
        {
            skillData.leveLimitRole = IDList[roleSkill.level].count;
            curSkill = DBStore.instance.getSkill(IDList[roleSkill.level].id);

            if (IDList.Count > 1)
            {
                nextSkill = DBStore.instance.getSkill(IDList[roleSkill.level + 1].id);
            }
        }
        else if (roleSkill.level == roleSkill.skilltree.SkillId.Count)
        {
            curSkill = DBStore.instance.getSkill(IDList[roleSkill.level - 1].id);
        }
        else
        {
            skillData.leveLimitRole = IDList[roleSkill.level].count;
            nextSkill = DBStore.instance.getSkill(IDList[roleSkill.level].id);
            curSkill = DBStore.instance.getSkill(IDList[roleSkill.level - 1].id);

        }
        skillData.curskill = curSkill;
        skillData.nextskill = nextSkill;
       
        return skillData;
    }

    

    /// <summary>
    /// isFlash is recorded for every item, but the highlight toggles only for learned skills of
    /// SkillType 2.
    /// </summary>
    public void SetItemFlash(bool isflash)
    {
        isFlash = isflash;
        if (skillData.level > 0 && skillData.stree.SkillType == 2)
        {
            lightIcon.gameObject.SetActive(isflash);
        }
    }

    public void CloneSkillIcon(Vector3 pos,int dropPos)
    {
        dropPOS = dropPos;
        // The copy gets the icon's parent and local transform, so it starts exactly over the real
        // icon.
        GameObject clone = UnityEngine.Object.Instantiate(skillIcon.gameObject);
        clone.transform.parent = this.skillIcon.transform.parent;
        clone.transform.localPosition = this.skillIcon.transform.localPosition;
        clone.transform.localRotation = this.skillIcon.transform.localRotation;
        clone.transform.localScale = this.skillIcon.transform.localScale;

        Hashtable iTween_Hashtable = new Hashtable();
        // The world drop point is converted through this item's transform and applied as the
        // clone's local target over 0.3 seconds.
        iTween_Hashtable.Add("position", transform.InverseTransformPoint(pos));
        iTween_Hashtable.Add("time", 0.3f);
        iTween_Hashtable.Add("islocal", true);
        // iTween calls MoveOverItem on this object by name with the clone as argument, so that
        // method name must match this string.
        iTween_Hashtable.Add("oncomplete", "MoveOverItem");
        iTween_Hashtable.Add("oncompletetarget", this.gameObject);
        iTween_Hashtable.Add("oncompleteparams", clone);

        iTween.MoveTo(clone, iTween_Hashtable);
    }

    void MoveOverItem(GameObject clone)
    {
        // Reports this item and the saved slot to the window, then removes the flying copy.
        skillComp.SetWillEquipSkillInfo(itemID, dropPOS,0);
        Destroy(clone);
    }
}

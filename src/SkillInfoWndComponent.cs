/*
 * Fills a skill detail popup from a RoleSkill and records one planned level-up per click of its up
 * button. ShowSkillInfo copies the given RoleSkill into changeSkill and builds skillData with
 * SkillItemComponent.HandleInfo. It then calls the parent SkillTreeWndComponent's
 * RefreshSkillData, whose isroleLevelLack and isupPointLack flags choose how the requirement
 * labels are drawn. OnClickUPBtn reuses skillData and changeSkill, so ShowSkillInfo must run
 * before the button is pressed. It raises the copied level, checks it again through
 * RefreshSkillData, and stores the planned level in the parent's upskillList by skill position.
 * PlayEff and OnClickCloseBtn show and tear down the level-up animation.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class SkillInfoWndComponent : MonoBehaviour
{
    public UIButton closeBtn;
    public GameObject upBtn;
    public UILabel btnLable;
    public UILabel skillName;
    public UILabel skillLevel;
    public UILabel useAnger;
    public UILabel effectDesc;
    public UILabel effectDescT;
    public UILabel needLevel;
    public UILabel pointUse;
    public UILabel frontSkill;
    public UISprite icon;
    public UISprite btnBg;
    public UISpriteAnimation effc;

    /// <summary>
    /// Set only by ShowSkillInfo and read by OnClickUPBtn and PlayEff, so both rely on
    /// ShowSkillInfo having run first.
    /// </summary>
    private CurrentSkillData skillData;
    /// <summary>
    /// OnClickUPBtn overwrites this RoleSkill's level and openSate when it plans a level.
    /// </summary>
    private SkillTreeProxy.RoleSkill changeSkill;

    /// <summary>
    /// Passed to RefreshSkillData so it can tell an up-button check from a display refresh; reset
    /// to false on every ShowSkillInfo.
    /// </summary>
    private bool isbtnClick = false;
    /// <summary>
    /// One-based item number; PlayEff indexes the parent's skillItem array with m_itemID - 1.
    /// </summary>
    private int m_itemID;
    private SkillTreeWndComponent skillComp;
    /// <summary>
    /// Prefix for the point-cost label, chosen by open state in ShowSkillInfo.
    /// </summary>
    string leveluse = string.Empty;


    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick += OnClickCloseBtn;
        UIEventListener.Get(upBtn).onClick += OnClickUPBtn;
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 显示技能详细信息
    /// </summary>
    /// <param name="roleSkill"></param>
    /// <param name="itemid"></param>
    public void ShowSkillInfo(SkillTreeProxy.RoleSkill roleSkill, int itemid)
    {
        m_itemID = itemid;

        // A new RoleSkill gets the level and state, so later edits in OnClickUPBtn leave the
        // caller's object alone; skilltree is the same reference.
        changeSkill = new SkillTreeProxy.RoleSkill();
        changeSkill.level = roleSkill.level;
        changeSkill.openSate = roleSkill.openSate;
        changeSkill.skilltree = roleSkill.skilltree;
        isbtnClick = false;

        // HandleInfo picks the current and next Skill rows by indexing the tree's SkillId list
        // with the level.
        skillData = SkillItemComponent.HandleInfo(changeSkill);
        skillName.text = Game.GetLanguageByKey(skillData.curskill.NameID);


        // SkillType 2 also formats the skill's TouchValue into the text. Other known types show
        // fixed text, and an unknown type leaves useAnger with whatever the previous skill set.
        switch (roleSkill.skilltree.SkillType)
        {
            case 1:
                useAnger.text = "[" + Game.GetLanguageByKey("colour100003") + "]" + Game.GetLanguageByKey("SkillTree0000019");
                break;
            case 2:
                useAnger.text = "[" + Game.GetLanguageByKey("colour100003") + "]" + Game.GetLanguageByKey("SkillTree0000020") + string.Format(Game.GetLanguageByKey("SkillTree0000016"), skillData.curskill.TouchValue);//怒气条件 赚取怒气
                break;
            case 3:
                useAnger.text = "[" + Game.GetLanguageByKey("colour100003") + "]" + Game.GetLanguageByKey("SkillTree0000026");
                break;
            default:
                break;
        }

        // The atlas is replaced only when the resource manager returns one; otherwise the sprite
        // name is looked up in the atlas already on the widget.
        UIAtlas theatlas = Game.GetResourceManager().GetIconAtlasByKey(skillData.curskill.Icon);

        if (theatlas != null)
        {
            icon.atlas = theatlas;
        }

        string skillIcon = skillData.curskill.Icon;
        icon.spriteName = skillIcon;

        // When no next level exists, HandleInfo leaves nextskill as a freshly constructed Skill,
        // so a null DescID is treated as having nothing further to describe.
        if (skillData.nextskill.DescID == null)
        {
            effectDesc.text = Game.GetLanguageByKey(skillData.curskill.DescID);
            effectDescT.gameObject.SetActive(false);   
        }
        else
        {
            effectDesc.text = Game.GetLanguageByKey(skillData.curskill.DescID);
            // A CLOSE skill shows only the current description, even when a next level exists.
            if (skillData.openstate == SkillTreeProxy.RoleSkill.OpenSate.CLOSE)
            {
                effectDescT.gameObject.SetActive(false);
            }
            else
            {
                effectDescT.gameObject.SetActive(true);
                effectDescT.text = Game.GetLanguageByKey(skillData.nextskill.DescID);
            }
            
        }
        // Drawn as learned over total; for example, level 2 of a tree with 5 SkillId entries reads
        // 2/5.
        skillLevel.text = "[b]" + skillData.level.ToString() + "/" + skillData.stree.SkillId.Count;

        if (roleSkill.openSate == SkillTreeProxy.RoleSkill.OpenSate.OPEN)
        {
            leveluse = Game.GetLanguageByKey("SkillTree0000014");
        }
        else
        {
            leveluse = Game.GetLanguageByKey("SkillTree0000005");
        }

        // Uses transform.parent rather than a search up the hierarchy, so the popup must sit
        // directly under the SkillTreeWndComponent object.
        skillComp = gameObject.transform.parent.gameObject.GetComponent<SkillTreeWndComponent>();
        // This call sets isroleLevelLack and isupPointLack, which the next two blocks read, so it
        // must come before them.
        skillComp.RefreshSkillData(skillData, roleSkill, isbtnClick);

        // When the requirement is met, the number is prefixed with a colour tag from the language
        // table; when it is lacking, the number is shown without that tag.
        if (!skillComp.isroleLevelLack)
        {
            needLevel.text = Game.GetLanguageByKey("SkillTree0000004") + "[" + Game.GetLanguageByKey("colour100007") + "]" + skillData.leveLimitRole.ToString();
        }
        else
        {
            needLevel.text = Game.GetLanguageByKey("SkillTree0000004") + skillData.leveLimitRole.ToString();
        }

        if (!skillComp.isupPointLack)
        {
            pointUse.text = leveluse + "[" + Game.GetLanguageByKey("colour100007") + "]" + skillData.curUsePoint.ToString();
        }
        else
        {
            pointUse.text = leveluse + skillData.curUsePoint.ToString();
        }

        // Per-state layout: only CLOSE shows the prerequisite label, CLOSE and FULL draw the
        // button at half alpha, and only FULL hides both requirement labels and turns off the
        // button's collider.
        switch (skillData.openstate)
        {
            case SkillTreeProxy.RoleSkill.OpenSate.CLOSE:

                NGUITools.SetActive(needLevel.gameObject, true);
                NGUITools.SetActive(pointUse.gameObject, true);
                NGUITools.SetActive(frontSkill.gameObject, true);
                btnLable.text = Game.GetLanguageByKey("SkillTree0000007");
                btnBg.alpha = 0.5f;
                break;
            case SkillTreeProxy.RoleSkill.OpenSate.ACTIVE:

                NGUITools.SetActive(needLevel.gameObject, true);
                NGUITools.SetActive(pointUse.gameObject, true);
                NGUITools.SetActive(frontSkill.gameObject, false);
                btnLable.text = Game.GetLanguageByKey("SkillTree0000007");
                btnBg.alpha = 1;
                break;
            case SkillTreeProxy.RoleSkill.OpenSate.OPEN:

                NGUITools.SetActive(needLevel.gameObject, true);
                NGUITools.SetActive(pointUse.gameObject, true);
                NGUITools.SetActive(frontSkill.gameObject, false);
                btnLable.text = Game.GetLanguageByKey("SkillTree0000008");
                btnBg.alpha = 1;
                break;
            case SkillTreeProxy.RoleSkill.OpenSate.FULL:

                NGUITools.SetActive(needLevel.gameObject, false);
                NGUITools.SetActive(pointUse.gameObject, false);
                NGUITools.SetActive(frontSkill.gameObject, false);
                btnLable.text = Game.GetLanguageByKey("SkillTree0000009");
                btnBg.alpha = 0.5f;
                // Only OnClickCloseBtn turns this collider back on.
                upBtn.GetComponent<Collider>().enabled = false;
                break;
        }

        // A PrePositionID of 0 means no prerequisite. Otherwise the prerequisite's RoleSkill is
        // read from the proxy's roleSkillDic by that position, which must be present, and its
        // current skill name is shown.
        if (skillData.stree.PrePositionID != 0)
        {
            SkillTreeProxy proxy = (SkillTreeProxy)Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME);
            SkillTreeProxy.RoleSkill roleskill = proxy.roleSkillDic[skillData.stree.PrePositionID];
            Skill currentskill = SkillItemComponent.HandleInfo(roleskill).curskill;
            frontSkill.text = Game.GetLanguageByKey("SkillTree0000006") + "[145283]" + Game.GetLanguageByKey(currentskill.NameID);
        }
        else
        {
            // This runs after the state switch, so a skill with no prerequisite hides frontSkill
            // even in the CLOSE state.
            frontSkill.gameObject.SetActive(false);
        }	
	}

    /// <summary>
    /// 关闭信息框
    /// </summary>
    /// <param name="obj"></param>

    public void OnClickCloseBtn(GameObject obj)
    {
        // Restores the collider that the FULL state turned off in ShowSkillInfo.
        upBtn.GetComponent<Collider>().enabled = true;

        Game.GetAudioManager().PlayUIAudio(700007);
        // Stops and hides the animation that PlayEff may have started.
        effc.isPlaying = false;
        NGUITools.SetActive(effc.gameObject, false);

        NGUITools.SetActive(gameObject, false);

    }

    /// <summary>
    /// 提升技能等级按钮
    /// </summary>
    /// <param name="obj">Object.</param>
    public void OnClickUPBtn(GameObject obj)
    {
        // A fully learned skill cannot be raised further.
        if (skillData.openstate == SkillTreeProxy.RoleSkill.OpenSate.FULL)
        {
            return;
        }

        isbtnClick = true;

        SkillTreeProxy proxy = (SkillTreeProxy)Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME);

        // changeSkill is rebuilt from skillData before it is advanced by one level.
        changeSkill.level = skillData.level;
        changeSkill.openSate = skillData.openstate;
        changeSkill.skilltree = skillData.stree;

        // With n = SkillId.Count, a skill at level n is only marked FULL. At n-1 it rises to n and
        // becomes FULL, and below that it rises by one and becomes OPEN. For example, with n = 3,
        // level 1 becomes 2 OPEN and level 2 becomes 3 FULL.
        if (skillData.level == changeSkill.skilltree.SkillId.Count)
        {
            changeSkill.openSate = SkillTreeProxy.RoleSkill.OpenSate.FULL;

        }
        else if (skillData.level == (changeSkill.skilltree.SkillId.Count - 1))
        {
            changeSkill.level += 1;
            changeSkill.openSate = SkillTreeProxy.RoleSkill.OpenSate.FULL;
        }
        else
        {
            changeSkill.level += 1;
            changeSkill.openSate = SkillTreeProxy.RoleSkill.OpenSate.OPEN;
        }

        // With isbtnClick true, the parent checks the raised level; its isUpdate flag, read next,
        // decides whether the plan is recorded.
        skillComp.RefreshSkillData(skillData ,changeSkill, isbtnClick);

        if (skillComp.isUpdate)
        {
            // NGTRoleSkill stores byte fields, so level and PositionID are cast to byte and any
            // value above 255 would wrap.
            NGTRoleSkill roleSkillTree = new NGTRoleSkill();
            roleSkillTree.level = (byte)(changeSkill.level);
            roleSkillTree.pos = (byte)(changeSkill.skilltree.PositionID);

            bool isUpdateDic = false;
            // upskillList keeps one entry per position: an existing entry gets the new level,
            // otherwise a new one is appended.
            foreach (var skilltree in skillComp.upskillList)
            {
                if (skilltree.pos == roleSkillTree.pos)
                {
                    skilltree.level = roleSkillTree.level;
                    isUpdateDic = true;
                    break;
                }
            }
            if (!isUpdateDic)
            {
                skillComp.upskillList.Add(roleSkillTree);
            }

        }
    }

    /// <summary>
    /// 播放动效
    /// </summary>
    public void PlayEff()
    {
        // At level 1 the popup closes and the tree item numbered m_itemID plays its own effect; at
        // higher levels the popup's effect plays.
        if (skillData.level == 1)
        {
            NGUITools.SetActive(gameObject, false);
            GameObject skillItemObject = gameObject.GetComponentInParent<SkillTreeWndComponent>().skillItem[m_itemID - 1];
            if (skillItemObject != null)
            {
                skillItemObject.GetComponent<SkillItemComponent>().ShowEffc();
            }   
        }
        else
        {
            effc.gameObject.SetActive(true);

            // An animation that is already running is not restarted.
            if (!effc.isPlaying)
            {
                effc.PlayUIEff();
            }
        }
    }

}

/*
 * Shows one equipped-skill slot in the skill tree window and handles clicks on it. ShowEqSkill
 * reads the slot number from the object's name and picks the icon from the slot's open state.
 * Clicks either highlight the slot through the parent SkillTreeWndComponent or, on a closed slot,
 * show the level that opens it. CloneSkillIcon plays a fly-off animation for a copy of the icon
 * and hands the slot to SetWillEquipSkillInfo.
 */
using UnityEngine;
using System.Collections;

public class EqSkillComponent : MonoBehaviour
{
    public UISprite lightIcon = null;
    public UISprite icon = null;
    public UIAtlas atls;

    [HideInInspector]
    public CurrentSkillData skillData;
    [HideInInspector]
    public SkillTreeProxy.RoleEqSkill eqSkill = null;
    [HideInInspector]
    public int pos;//当前装备卡的位置
    [HideInInspector]
    public bool isHighLight;//是否高亮显示
    SkillTreeWndComponent skillComp = null;

    void Start()
    {
        // Found once at start-up and used by the click, highlight and clone handlers. This means
        // the slot must sit under a SkillTreeWndComponent.
        skillComp = gameObject.GetComponentInParent<SkillTreeWndComponent>();
        UIEventListener.Get(gameObject).onClick = OnClickEqSkill;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowEqSkill(SkillTreeProxy.RoleEqSkill eqskill)
    {
        // For a name like "skill3", pos becomes 3. A name shorter than the prefix makes Substring
        // throw, and a non-numeric suffix leaves pos at 0.
        int.TryParse(gameObject.name.Substring("skill".Length), out pos);
        this.eqSkill = eqskill;
        // CLOSE and OPEN show fixed sprites from atls at 85x85. FILL uses 88x88 and the equipped
        // skill's own icon.
        switch (eqskill.openSate)
        {
            case SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE:
                this.icon.height = 85;
                this.icon.width = 85;
                icon.atlas = atls;
                icon.spriteName = "SG_UI_BGEMUP_lock";
                break;
            case SkillTreeProxy.RoleEqSkill.OpenSate.OPEN:
                this.icon.height = 85;
                this.icon.width = 85;
                icon.atlas = atls;
                icon.spriteName = "SG_UI_BGEMInlay_Add";
                break;
            case SkillTreeProxy.RoleEqSkill.OpenSate.FILL:
                this.icon.height = 88;
                this.icon.width = 88;
                SkillTreeProxy.RoleSkill selSkill = new SkillTreeProxy.RoleSkill();
                SkillTreeProxy skillTreeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
                // skillPos keys the proxy's skill table. If there is no entry, the slot shows the
                // same sprite as an OPEN slot.
                if (skillTreeProxy.roleSkillDic.ContainsKey(eqskill.skillPos))
                {
                    selSkill = skillTreeProxy.roleSkillDic[eqskill.skillPos];
                    skillData = SkillItemComponent.HandleInfo(selSkill);

                    // The atlas is looked up by the icon name. If the lookup returns null, the
                    // current atlas is kept and only the sprite name changes.
                    UIAtlas atlast = Game.GetResourceManager().GetIconAtlasByKey(skillData.curskill.Icon);
                    if (null != atlast)
                    {
                        icon.atlas = atlast;
                    }
                    icon.spriteName = skillData.curskill.Icon;
                }
                else
                {
                    icon.atlas = atls;
                    icon.spriteName = "SG_UI_BGEMInlay_Add";
                }
                break;
            default:
                break;
        }
    }

    void OnClickEqSkill(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);

        // On an open or filled slot, the highlight flag is set only if the window reports no
        // highlighted slot at pos.
        if (eqSkill.openSate != SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE)
        {
            if (!skillComp.IsHaveLightEqSkill(pos))
            {
                isHighLight = true;
            }
        }
        else //未开启位置 要提示升级开启的等级
        {
            int openLv = 0;
            SkillTreeProxy skillTreeProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
            if (skillTreeProxy != null)
            {
                // For pos 2 this reads eqskillOpenLevel[1]. That level is formatted into the
                // localized alert text.
                openLv = skillTreeProxy.eqskillOpenLevel[pos - 1];
                CALNEREN.Patterns.Facade.Instance.SendNotification(WndMsgID.ALERT_SYSTEM_MSG, string.Format(Game.GetLanguageByKey("SkillTree0000018"), openLv));
            }
            // Runs even when the proxy lookup fails, so any pending selection is cleared after
            // clicking a closed slot.
            skillComp.CancelAll();
        }
    }

    /// <summary>
    /// Turning the highlight off also sets alpha to 0, so the next highlight fades in again from
    /// invisible.
    /// </summary>
    public void setEqSkillHighLight(bool highLight)
    {
        isHighLight = highLight;
        lightIcon.gameObject.SetActive(highLight);
        if (highLight)
        {
            TweenAlpha.Begin(lightIcon.gameObject, 0.4f, 1, 0);
        }
        else
        {
            lightIcon.alpha = 0;
        }
    }

    /// <summary>
    /// Makes a copy of the icon with the same parent and local transform. It fades the copy out and
    /// shrinks it to 0.8 over 0.3 s. Over 1 s it moves the copy vertically to posistion.y while
    /// keeping its own x and z, converted into this object's local space. iTween then calls
    /// MoveOverItem on this object with the copy as its argument.
    /// </summary>
    public void CloneSkillIcon(Vector3 posistion)
    {
        GameObject go = Instantiate(this.icon.gameObject) as GameObject;
        go.transform.parent = this.icon.transform.parent;
        go.transform.localPosition = this.icon.transform.localPosition;
        go.transform.localRotation = this.icon.transform.localRotation;
        go.transform.localScale = this.icon.transform.localScale;
        skillComp.SetWillEquipSkillInfo(this.pos, 0, 1);//这是技能册拖出去 如果啥也没做还原回去
        TweenAlpha.Begin(go, 0.3f, 0, 0);
        TweenScale.Begin(go, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));
        Hashtable moveTo = new Hashtable();
        moveTo.Add("position", transform.InverseTransformPoint(new Vector3(go.transform.position.x, posistion.y, go.transform.position.z)));
        moveTo.Add("time", 1f);
        moveTo.Add("islocal", true);
        moveTo.Add("oncomplete", "MoveOverItem");
        moveTo.Add("oncompletetarget", this.gameObject);
        moveTo.Add("oncompleteparams", go);
        iTween.MoveTo(go, moveTo);
    }

    /// <summary>
    /// iTween's oncomplete callback, invoked by name. The name must match the "oncomplete" entry in
    /// CloneSkillIcon.
    /// </summary>
    void MoveOverItem(GameObject clone)
    {
        Destroy(clone);
    }
}

/*
 * Fills one row of the new-applicant list from an NGTApplySummary and, for a colonel, lets the
 * viewer accept or refuse that applicant. SetNewApprovalItem is the single entry point: it stores
 * the applicant's uid, fills the name, VIP and power labels, sets up the two buttons and then
 * activates the row. Both button handlers read the stored uid and send it to
 * GuildProxy.SenReqGuildLeaderOP, so the uid must be set before any click.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class GuildPreNewApprovalItem : MonoBehaviour {

    /// <summary>
    /// This field hides the inherited Object.name, so inside this class name refers to the label,
    /// not to the GameObject's name.
    /// </summary>
    public UILabel name;

    public UISprite vip;

    public UISprite one;

    public UISprite two;

    public UILabel lv;

    public UILabel fight; //战力

    public GameObject consentBtn;

    public GameObject refuseBtn;

    /// <summary>
    /// Applicant id captured in SetNewApprovalItem and sent by both button handlers.
    /// </summary>
    private uint uid;

	void Start () {
	
	}
	
	void Update () {
	
	}
    public void SetNewApprovalItem(NGTApplySummary info, bool colonel)
    {
        uid = info.uid;
        SetName(info.name);
        SetVip((int)info.vipLevel);
        SetFight((int)info.battlePower);

        SetColonelJurisdiction(colonel);
        gameObject.SetActive(true);
    }
     /// <summary>
    /// 名称
    /// </summary>
    /// <param name="name"></param>
    private void SetName(string name)
    {
        this.name.text = string.Format("[b]{0}[-]", name);
    }

    /// <summary>
    /// VIP
    /// </summary>
    private void SetVip(int value)
    {
        // VIP level 0 hides the badge and both digit sprites; any other level shows the badge and
        // one or two sprites named by CommonDefine.VipNumSp.
        if (value == 0)
        {
            vip.gameObject.SetActive(false);
            one.gameObject.SetActive(false);
            two.gameObject.SetActive(false);
        }
        else
        {
            vip.gameObject.SetActive(true);

            List<string> vipDigitSprites = CommonDefine.VipNumSp(value);
            if (vipDigitSprites.Count != 1)
            {
                one.spriteName = vipDigitSprites[0];
                two.spriteName = vipDigitSprites[1];
                one.gameObject.SetActive(true);
                two.gameObject.SetActive(true);
            }
            else
            {
                one.spriteName = vipDigitSprites[0];
                one.gameObject.SetActive(true);
                two.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 战力
    /// </summary>
    private void SetFight(int value)
    {
        fight.text = string.Format("[b]{0}[-]", value);
    }

    /// <summary>
    /// 设置军团长权限
    /// </summary>
    /// <param name="colonel">true 显示权限按钮 false 不显示权限按钮</param>
    private void SetColonelJurisdiction(bool colonel)
    {
        // Listeners are attached only in the colonel branch; other viewers get both buttons
        // hidden.
        if (colonel)
        {
            UIEventListener.Get(consentBtn).onClick = MSGConsent;
            UIEventListener.Get(refuseBtn).onClick = MSGRefuse;
            consentBtn.gameObject.SetActive(true);
            refuseBtn.gameObject.SetActive(true);
        }
        else
        {
            consentBtn.gameObject.SetActive(false);
            refuseBtn.gameObject.SetActive(false);
        }

    }
     /// <summary>
    /// 同意加入
    /// </summary>
    /// <param name="go"></param>
    void MSGConsent(GameObject go)
    {
        GuildProxy GProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        GProxy.SenReqGuildLeaderOP(uid, GuildProxy.Operation.Accept, null, 0, 0, GuildProxy.LegionOperation.repeal);
    }

    /// <summary>
    /// 拒绝加入
    /// </summary>
    /// <param name="go"></param>
    void MSGRefuse(GameObject go)
    {
        GuildProxy GProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        GProxy.SenReqGuildLeaderOP(uid, GuildProxy.Operation.Refuse, null, 0, 0, GuildProxy.LegionOperation.repeal);

    }
}

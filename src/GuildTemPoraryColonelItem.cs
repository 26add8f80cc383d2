/*
 * Fills one row of a guild member list from a member record and wires the row's confirm button to
 * send a temporary-colonel operation for that member. SetTemPoraryColonelItem stores the member's
 * uid, writes the name, VIP digits, battle power and position text, hooks the button, and then
 * activates the row. The click handler reads the stored uid, so a row must be filled before its
 * button is used.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class GuildTemPoraryColonelItem : MonoBehaviour {
    public UILabel name;//名字
    public UISprite vip;
    public UISprite one;
    public UISprite two;
    public UILabel lv;
    public UILabel fight;//战力
    public UILabel oposition;//部门职位
	public GameObject affirmBtn;
    /// <summary>
    /// The member id captured when the row is filled and sent by MSGTleader; it stays 0 until
    /// SetTemPoraryColonelItem runs.
    /// </summary>
    private uint uid;

    // Use this for initialization
    void Start () 
    {
        
	}
	
    // Update is called once per frame
    void Update () 
    {
	
	}

    //初始化和军团玩家基本信息
    public void SetTemPoraryColonelItem(GuildProxy.GuildMemberInfo.GuildMemberData info)
    {
        uid = info.serverInfo.uid;
        SetName(info.serverInfo.name);
        SetVip((int)info.serverInfo.vipLevel);
        SetFight((int)info.serverInfo.battlePower);
        SetOposition((int)info.serverInfo.oposition);
        SetTleaderBtn();
        this.gameObject.SetActive(true);
    }

    //军团玩家名字
    void SetName(string name)
    {
        this.name.text = string.Format("[b]{0}[-]", name);
    }

    //vip
    void SetVip(int value)
    {
        // A VIP level of 0 hides the badge and both digit slots; any other level shows the badge
        // and lays out the sprite names returned by CommonDefine.VipNumSp.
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
            // One entry fills only the first slot and hides the second; any other count fills both
            // slots from entries 0 and 1.
            if (vipDigitSprites.Count == 1)
            {
                one.spriteName = vipDigitSprites[0];
                one.gameObject.SetActive(true);
                two.gameObject.SetActive(false);
            }
            else
            {
                one.spriteName = vipDigitSprites[0];
                two.spriteName = vipDigitSprites[1];
                one.gameObject.SetActive(true);
                two.gameObject.SetActive(true);
            }
        }
    }

    //玩家战力
    void SetFight(int value)
    {
        this.fight.text = string.Format("[b]{0}[-]", value);
    }

    //军团职位
    void SetOposition(int value)
    {
        // The position number is looked up in DBStore's guild member table, and its PositionName
        // key is turned into display text through the language table.
        this.oposition.text = Game.GetLanguageByKey(DBStore.instance.getGuildMember(value).PositionName);
    }

    void SetTleaderBtn()
    {
        // Assigning onClick replaces any earlier handler, so refilling a reused row does not stack
        // several sends.
        UIEventListener.Get(affirmBtn).onClick = MSGTleader;
    }
    void MSGTleader(GameObject go)
    {
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // Sends TempColonel with brainman for the stored uid, with null and two zeros for the
        // remaining arguments.
        guildProxy.SenReqGuildLeaderOP(uid, GuildProxy.Operation.TempColonel, null, 0, 0, GuildProxy.LegionOperation.brainman);
    }
}

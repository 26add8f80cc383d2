/*
 * Fills one row of the guild member list from a member's server data. It keeps the uid and
 * position id on the row, where the member window's kick handler reads them back after a click.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

public class GuildPreCorpsmemberItem : MonoBehaviour {
	public  UILabel  name; 
	public  UISprite  vip;
	public  UISprite  one; 
	public  UISprite  two; 
	public  UILabel  lv;
	public  UILabel  fight;
	public  UILabel  oposition;
	[HideInInspector]
	public  uint  uid;
	[HideInInspector]
	public  uint  official;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public  void   SetNewApprovalItem(GuildProxy.GuildMemberInfo.GuildMemberData info)
	{
		uid = info.serverInfo.uid;
		official = (uint)info.serverInfo.oposition;
		SetName(info.serverInfo.name, info.serverInfo.status );
		SetVip((int)info.serverInfo.vipLevel);
		SetFight( (int)info.serverInfo.battlePower);
		SetOposition((int)info.serverInfo.oposition);
		SetLv((int)info.serverInfo.level);
		
		gameObject.SetActive(true);

	}
    void SetName(string name, byte bl) 
    {
        // A status of 0 shows the name in brown; any other value shows it in green.
        if (bl == 0)
        {
            this.name.text = string.Format("[b][4F392C]{0}[-][-]", name);
        }
        else 
        {
            this.name.text = string.Format("[b][087400]{0}[-][-]", name); 
        }
    }
	void   SetVip(int value )
	{
		// A VIP level of 0 hides the badge and both digit sprites. Otherwise VipNumSp returns
		// sprite names: a single entry uses only the first digit sprite, and more entries fill
		// both with the first two names.
		if (value != 0)
		{
            this.vip.gameObject.SetActive(true);
             List<string> strAry = CommonDefine.VipNumSp(value);
            if (strAry.Count != 1)
            {
                 one.spriteName = strAry[0];
                 two.spriteName = strAry[1];
                 one.gameObject.SetActive(true);
                 two.gameObject.SetActive(true);

            }
            else
            {
                one.spriteName = strAry[0];
                one.gameObject.SetActive(true);
                two.gameObject.SetActive(false);
            }
		}
		else
		{
			vip.gameObject.SetActive(false);
			one.gameObject.SetActive(false);
			two.gameObject.SetActive(false);
		}
	}
	void SetFight(int value )
	{
        fight.text = string.Format("[b]{0}[-]", value);
	}
	void  SetOposition(int value)
	{
        // The position id is looked up in the guild member table to get the name shown.
        oposition.text = Game.GetLanguageByKey(DBStore.instance.getGuildMember(value).PositionName);
	}
	void  SetLv(int value)
	{
        lv.text = string.Format("[b]Lv.{0}[-]", value);
	}
}

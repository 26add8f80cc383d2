/*
 * Shows the kick confirmation prompt. ShowCickWnd looks up the given position id in the guild
 * member table and writes that position's localized name and kick cost into the text before
 * showing the window.
 */
using UnityEngine;
using SanGuo.DB;

public class GuildPreCickWnd : MonoBehaviour {

	public UILabel  text;
	public GameObject  confirmBtn ;
	public GameObject  cancelBtn ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public  void ShowCickWnd(int  value)
	{


        SanGuo.DB.GuildMember guild = DBStore.instance.getGuildMember(value);
        text.text = string.Format("该玩家的官职为{0}，将他提出军团会扣除{1}军团资金", Game.GetLanguageByKey(guild.PositionName), guild.KickCost);
		gameObject.SetActive(true);
	}
}

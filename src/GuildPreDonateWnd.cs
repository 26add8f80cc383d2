/*
 * Drives the donation window. SetDonateData reads the guild level, the player's position and the
 * VIP bonus to work out how many coin and diamond donations remain. It then fills both panels with
 * cost, rewards and the remaining count. The click handlers check the remaining count and the
 * player's balance, lock both buttons, send the donation request, and store the rewards of that
 * donation type. ShowReward then spawns a copy of the reward tip showing those stored amounts, and
 * BtnBoxCollider is public so the buttons can be unlocked from outside.
 */
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class GuildPreDonateWnd : MonoBehaviour {

	/// UI初始化
	public UILabel  possessMoney;
	public UILabel  consumeMoney;
	public UILabel  possessGold;
	public UILabel  consumeGold;

	public UILabel  corpsMoneyMoney;
	public UILabel  corpsMoneyGold;
	public UILabel  coropExpMoney;
	public UILabel  coropExpGold;
	public UILabel  myExploitMoney;
	public UILabel  myExploitGold;

	public GameObject  moneyDonateBtn;
	public UILabel  moneyDonateBtnSum;
	public GameObject  goldDonateBtn;
	public UILabel  goldDonateBtnSum;
    public NewGuildPreLobbyComponent mainWndComp;
	public UILabel  possessExploit;


	public GameObject  close;
	/// UI初始化
	public UILabel exploit;
	public UILabel corpsMoney;
	public UILabel corpsEXP;

    public GameObject rewardTip;
	
	/// <summary>
	/// goldsum and moneysum are the remaining donation counts. goldCount and moneyCount are the
	/// per-donation costs from the guild level table.
	/// </summary>
	private int  goldsum  ;
	private int  moneysum  ;
	private int  goldCount  ;
	private int  moneyCount  ;

    //奖励额度
    private int exploitNum;
    private int corpsMoneyNum;
    private int corpsEXPNum;

    private int mGuildLv;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(close).onClick = MSGClose;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public  void   SetDonateData(int myOffice, int guildLv, int corpsMoney)
	{
        mGuildLv = guildLv;
		PlayerProxy  player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		GuildLv guild = DBStore.instance.getGuildLv(guildLv);
		GuildMember member = DBStore.instance.getGuildMember(myOffice);
		VipCount vipMsg = DBStore.instance.getVipCount(player.vipLevel);
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        // Extra diamond donations granted by the player's VIP level.
        int vipGoldCount = vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.guildGoldDonateNum);
		goldCount = guild.DonateGoldCost;
		moneyCount = guild.DonateCoinCost;
        // Remaining equals the position's allowance plus the VIP bonus minus donations already
        // made, per mainGuildInfo. For example, 3 + 2 - 1 = 4, so the label reads 4/5. The coin
        // count has no VIP bonus.
        goldsum = member.GuildDonateGoldNum + vipGoldCount - (int)guildProxy.mainGuildInfo.donateGoldNum;
		moneysum = member.GuildDonateCoinNum - (int)guildProxy.mainGuildInfo.donateCoinNum;

		PlayerProxy playerInfo = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

		possessExploit.text = string.Format("[b]{0}[-]", playerInfo.gong);
        // The total passed in is the full allowance, so the button label shows remaining/total.
        SetDonateMoney(guild, member.GuildDonateCoinNum, playerInfo.silver);
        SetDonateGold(guild, member.GuildDonateGoldNum + vipGoldCount, playerInfo.diamond);
	    gameObject.SetActive(true);
	}
    public void ShowReward()
    {
          InitReward();
    }
    private   void  InitReward()
    {
        // Each call creates a new copy under this window at y = -100, so repeated donations can
        // show several copies. The template itself stays untouched.
        GameObject rewardGo =(GameObject)GameObject.Instantiate(rewardTip.gameObject);

        rewardGo.transform.parent = transform;
        rewardGo.transform.localScale = Vector3.one;
        rewardGo.transform.localPosition = new Vector3(0, -100, 0);
        UILabel exploits, corpsEXPs;

        exploits =PublicFunction. GetComponentByLocalPath<UILabel>(rewardGo, "Exploit");
        corpsEXPs = PublicFunction.GetComponentByLocalPath<UILabel>(rewardGo, "CorpsEXP");
        exploits.text = string.Format("[b]{0} +{1}", Game.GetLanguageByKey("GuildAllowUI0008"), exploitNum);
        corpsEXPs.text = string.Format("[b]{0} +{1}", Game.GetLanguageByKey("GuildAllowUI0010"), corpsEXPNum);
     
        rewardGo.gameObject.SetActive(true);
        // DestroyUIEff on the copy handles its removal.
        rewardGo.GetComponent<DestroyUIEff>().DestroyEff();

    }
    void  CloseRewardTip()
    {
        rewardTip.gameObject.SetActive(false);
    }
	void SetCorpsMoney(int value)
	{

	}
	void SetMyExploit(int value)
	{

	}
	/// <summary>
	/// 设置捐献金钱
	/// </summary>
	void SetDonateMoney(GuildLv guild, int sum, int money)
	{
		possessMoney.text = string.Format("[b]{0}[-]", money);
		consumeMoney.text = string.Format("[b]{0}[-]", guild.DonateCoinCost);
        coropExpMoney.text = string.Format("[b]+{0}[-]", guild.DonateCoinGuildExp);
        corpsMoneyMoney.text = string.Format("[b]+{0}[-]", guild.DonateCoinFund);
        myExploitMoney.text = string.Format("[b]+{0}[-]", guild.DonateCoinExploit);
		moneyDonateBtnSum.text = string.Format("[b]{0}/{1}[-]", moneysum, sum); 
		// The remaining count shows in light gold when positive and in red at 0 or below.
		if (moneysum > 0)
		{
			moneyDonateBtnSum.color = new Color32(244, 220, 170, 255);
		}
		else
		{
			moneyDonateBtnSum.color = new Color32(211, 0, 3, 255);
		}
		
		// The cost label turns red when the player's RA_GOLD check against the coin cost fails.
		if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, guild.DonateCoinCost, true))
		{
			consumeMoney.color = new Color32(255, 255, 255, 255);
		}
		else
		{	
			consumeMoney.color = new Color32(211, 0, 3, 255);
		}
		
		UIEventListener.Get(moneyDonateBtn).onClick = MSGMoneyDonate;
	}
	/// <summary>
	///  设置捐献钻石
	/// </summary>
	void SetDonateGold(GuildLv guild, int sum, int gold)
	{
        possessGold.text = string.Format("[b]{0}[-]", gold);
        consumeGold.text = string.Format("[b]{0}[-]", guild.DonateGoldCost);
        coropExpGold.text = string.Format("[b]+{0}[-]", guild.DonateGoldGuildExp);
        corpsMoneyGold.text = string.Format("[b]+{0}[-]", guild.DonateGoldFund);
        myExploitGold.text = string.Format("[b]+{0}[-]", guild.DonateGoldExploit);
		goldDonateBtnSum.text = string.Format("[b]{0}/{1}[-]", goldsum, sum); 
		
		if (goldsum > 0) 
		{
			goldDonateBtnSum.color = new Color32(244, 220, 170, 255);
		}
		else
		{
			goldDonateBtnSum.color = new Color32(211, 0, 3, 255);
		}
		
		if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, guild.DonateGoldCost, true))
		{
			consumeGold.color = new Color32(255, 255, 255, 255);
		}
		else
		{
			consumeGold.color = new Color32(211, 0, 3, 255);
		}
		
		UIEventListener.Get(goldDonateBtn).onClick = MSGGoldDonate;
	}
	
	void MSGMoneyDonate(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(PlayerProxy._AudioType.AT_DONATION_BUTTON, 0f);
		// A count of 0 or below stops here with the tooltip.
		if (moneysum <= 0)
		{
			Facade.Instance.SendNotification(NotifyDefine.Tooltip, Game.GetLanguageByKey("GuildHallUI0021"));
			return;
		}
		if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, moneyCount, false))
		{
			// Both buttons are locked before the request so a second tap cannot send another; this
			// window never unlocks them itself.
			BtnBoxCollider(false);
			GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			guildProxy.SendReqLeagueDonate(0);
		}
        // Reward values are stored even when the balance check failed and no request was sent.
        GuildLv data = DBStore.instance.getGuildLv(mGuildLv);
        exploitNum = data.DonateCoinExploit;
        corpsMoneyNum = data.DonateCoinFund;
        corpsEXPNum = data.DonateCoinGuildExp;
	}
	void MSGGoldDonate(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(PlayerProxy._AudioType.AT_DONATION_BUTTON, 0f);
		if (goldsum <= 0)
		{
			Game.GetAudioManager().PlayUIAudio(PlayerProxy._AudioType.AT_BUTTON_ERROR, 0f);
			
			Facade.Instance.SendNotification(NotifyDefine.Tooltip, Game.GetLanguageByKey("GuildHallUI0021"));
			return;
		}
		if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, goldCount, false))
		{
			BtnBoxCollider(false);
			PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			GuildProxy  guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

            // Records the diamond spend with the ordinal of this donation, donateGoldNum + 1; for
            // example, 2 when one was made earlier.
            player.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_DONATION, 1, goldCount, (int)guildProxy.mainGuildInfo.donateGoldNum + 1);
			Game.GetAudioManager().PlayUIAudio(PlayerProxy._AudioType.AT_CHANGE_BUTTON, 0f);
			GuildProxy guildProxy1 = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			guildProxy1.SendReqLeagueDonate(1);
		}
		else
		{
			Game.GetAudioManager().PlayUIAudio(PlayerProxy._AudioType.AT_BUTTON_ERROR, 0f);
		}
        GuildLv data = DBStore.instance.getGuildLv(mGuildLv);
        exploitNum = data.DonateGoldExploit;
        corpsMoneyNum = data.DonateGoldFund;
        corpsEXPNum = data.DonateGoldGuildExp;
	}
	void MSGClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(PlayerProxy._AudioType.AT_BUTTON, 0f);
		gameObject.SetActive(false);
        mainWndComp.mainWnd.SetActive(true);
	}
	/// <summary>
	/// Enables or disables the colliders of both donate buttons together.
	/// </summary>
	public void  BtnBoxCollider(bool bl)
	{
		moneyDonateBtn.GetComponent<BoxCollider>().enabled = bl;
		goldDonateBtn.GetComponent<BoxCollider>().enabled = bl;
	}
}

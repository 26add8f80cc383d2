/*
 * Feed-options popup covering coin and diamond feeding. For each it shows the energy and exploit
 * one feed grants, the cost and the feeds left, along with the player's coin, diamond and exploit
 * totals. Init reads the guild level's GuildLv row and the position's GuildMember row. The click
 * handlers check remaining feeds and funds before asking GuildBeastComponent to send the feed, and
 * they record which kind was sent so ShowReward can show the matching gain for two seconds.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildBeastFeedMore : MonoBehaviour {
	public UILabel m_coinAddExploit;
	public UILabel m_coinAddVitality;
	public UILabel m_coinFeedCount;
	public UILabel m_coinNeed;
	public UILabel m_goldAddExploit;
	public UILabel m_goldAddVitality;
	public UILabel m_goldFeedCount;
	public UILabel m_goldNeed;

	public GameObject m_rewardTip;
	public UILabel m_rewardTipVitality;
	public UILabel m_rewardTipExploit;

	public UILabel m_haveCoin;
	public UILabel m_haveGold;
	public UILabel m_havaExploit;

	// 喂养主界面管理
	private GuildBeastComponent m_beastComponent;

	// 剩余的钱币喂养次数
	private int m_remainCoinCount;
	// 剩余的钻石喂养次数
	private int m_remainGoldCount;
	// 钱币喂一次需要的钱币数目
	private int m_needCoinCount;
	// 钻石喂一次需要的钻石数目
	private int m_needGoldCount;

	/// <summary>
	/// Per-feed gains cached from GuildLv so ShowReward can show them after the popup is refilled.
	/// </summary>
	private int m_bossCoinExploit;
	private int m_bossCoinEnergy;
	private int m_bossGoldExploit;
	private int m_bossGoldEnergy;

	/// <summary>
	/// Set only after a feed request is sent; it picks which gain ShowReward shows and stays false
	/// (diamond) until the first coin feed.
	/// </summary>
	private bool isCoinFeed;


	#region init&clear
	public void Init(GuildBeastComponent gb, NGAckLeagueBossMonster bm) {
		this.m_beastComponent = gb;

		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		// Counts also need main guild info; without it the count labels and remaining counts keep
		// their earlier values.
		if (guildProxy != null && guildProxy.lobbyGuildInfo != null) {
			this.setFeedLabels(guildProxy.lobbyGuildInfo.serverInfo.level);
			if (guildProxy.mainGuildInfo != null) {
				this.setCoinFeedCount(guildProxy.mainGuildInfo.bossCoinNum, guildProxy.lobbyGuildInfo.serverInfo.oposition);
				this.setGoldFeedCount(guildProxy.mainGuildInfo.bossGoldNum, guildProxy.lobbyGuildInfo.serverInfo.oposition);
			}
		}

		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo playerBaseInfo = playerProxy.playerBaseInfo;
		this.m_haveCoin.text = string.Format("[b]{0}", playerBaseInfo.silver);
		this.m_haveGold.text = string.Format("[b]{0}", playerBaseInfo.diamond);
		this.m_havaExploit.text = string.Format("[b]{0}", playerBaseInfo.gong);
	}

	private void setFeedLabels(int lv) {
		GuildLv guildLv = DBStore.instance.getGuildLv(lv);

		m_bossCoinExploit = guildLv.BossCoinExploit;
		m_bossCoinEnergy = guildLv.BossCoinEnergy;

		m_bossGoldExploit = guildLv.BossGoldExploit;
		m_bossGoldEnergy = guildLv.BossGoldEnergy;

		this.m_coinAddExploit.text = string.Format("[b]+{0}", guildLv.BossCoinExploit);
		this.m_coinAddVitality.text = string.Format("[b]+{0}", guildLv.BossCoinEnergy);
		this.m_needCoinCount = guildLv.BossCoinCost;
		this.m_coinNeed.text = string.Format("[b]{0}", this.m_needCoinCount);

		this.m_goldAddExploit.text = string.Format("[b]+{0}", guildLv.BossGoldExploit);
		this.m_goldAddVitality.text = string.Format("[b]+{0}", guildLv.BossGoldEnergy);
		this.m_needGoldCount = guildLv.BossGoldCost;
		this.m_goldNeed.text = string.Format("[b]{0}", this.m_needGoldCount);
	}

	private void setCoinFeedCount(int coinFeededCount, int guildPosition) {
		GuildMember guildMember = DBStore.instance.getGuildMember(guildPosition);
		if (guildMember != null) {
			// Coin feeds get no VIP bonus: base 5 with 5 used leaves 0 and shows "0/5". With no
			// GuildMember row the count keeps its old value, which is 0 before the first fill.
			this.m_remainCoinCount = guildMember.GuildBossCoinNum - coinFeededCount;
			this.m_coinFeedCount.text = string.Format("[b]{0}/{1}", this.m_remainCoinCount, guildMember.GuildBossCoinNum);
		}
	}

	private void setGoldFeedCount(int goldFeededCount, int guildPosition) {
		GuildMember guildMember = DBStore.instance.getGuildMember(guildPosition);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo playerBaseInfo = playerProxy.playerBaseInfo;

		VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		int vipFeedNum = vipProxy.GetFunctionNumByVIPLv((SanGuo.DB.VipBase.EnumKeys)16);

		if (guildMember != null) {
			// Diamond feeds add the VIP bonus: bonus 2, base 3 and 4 used leaves 1 and shows
			// "1/5".
			this.m_remainGoldCount = vipFeedNum + guildMember.GuildBossGoldNum - goldFeededCount;
			this.m_goldFeedCount.text = string.Format("[b]{0}/{1}", this.m_remainGoldCount, vipFeedNum + guildMember.GuildBossGoldNum);
		}
	}
	#endregion

	#region OnClick
	public void ClickCoinFeed() {
		if (this.m_beastComponent != null) {
			// A count of zero or less, including the initial 0 when no counts were filled, posts a
			// localized notice instead of feeding.
			if (this.m_remainCoinCount <= 0) {
				Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("GuildBossUI0023"));
				return;
			}

			// PlayerInfoCheck must pass for the cost before the request goes out; only then is the
			// feed type recorded.
			if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, this.m_needCoinCount)) {
				this.m_beastComponent.OnClickFeed("coin");
				this.isCoinFeed = true;
			}
		}
	}

	public void ClickGoldFeed() {
		if (this.m_beastComponent != null) {
			if (this.m_remainGoldCount <= 0) {
				Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("GuildBossUI0024"));
				return;
			}
			if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, this.m_needGoldCount)) {
				this.m_beastComponent.OnClickFeed("gold");
				this.isCoinFeed = false;
			}
		}
	}

	public void OnClickClose() {
		this.gameObject.SetActive(false);
	}

	public void ShowReward() {
		this.m_rewardTip.SetActive(true);
		if (this.isCoinFeed) {
			this.m_rewardTipVitality.text = string.Format("{0} +{1}", Game.GetLanguageByKey("GuildBossUI0002"), this.m_bossCoinEnergy);
			this.m_rewardTipExploit.text = string.Format("{0} +{1}", Game.GetLanguageByKey("GuildBossUI0016"), this.m_bossCoinExploit);
		}
		else { 
			this.m_rewardTipVitality.text = string.Format("{0} +{1}", Game.GetLanguageByKey("GuildBossUI0002"), this.m_bossGoldEnergy);
			this.m_rewardTipExploit.text = string.Format("{0} +{1}", Game.GetLanguageByKey("GuildBossUI0016"), this.m_bossGoldExploit);
		}

		// Cancelling pending invokes first makes a second feed restart the two-second timer, so an
		// older timer cannot hide the newer tip early.
		this.CancelInvoke();
		this.Invoke("setRewardTipUnActive", 2f);
	}

	private void setRewardTipUnActive() {
		this.m_rewardTip.SetActive(false);
	}
	#endregion
}

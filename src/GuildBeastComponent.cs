/*
 * Hub for the beast screen's subpanels. Button handlers turn clicks into beast proxy requests, and
 * GuildBeastWnd calls InitWindow, InitRanking, FeedFinish and StartFight when the matching
 * notifications arrive. The beast's nState picks the main panel: 0 shows the feed panel and 1
 * shows the challenge panel, and both read the same PropCommon message. Popups for feed options,
 * rankings and rewards are activated first and then filled from proxy data.
 */
using System;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class GuildBeastComponent : MonoBehaviour {
	public GameObject m_close;

	public GuildBeastFeed m_feed;
	public GuildBeastChallenge m_challenge;
	public GuildBeastFeedMore m_feedMore;
	public GuildBeastFeedRanking m_feedRanking;
	public GuildBeastChallengeRanking m_challengeRanking;
	public GuildBeastReward m_reward;

	#region OnClick

	/// <summary>
	/// 喂养BOSS
	/// </summary>
	public void OnClickFeed(string feedType) {
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		// 金币
		if (feedType.Equals("coin")) {
			if (guildBeastProxy != null) {
				guildBeastProxy.SendReqFeedLeagueBossMonster(1);
			}
			return;
		}
		// 钻石
		if (feedType.Equals("gold")) {
			if (guildBeastProxy != null) {
				guildBeastProxy.SendReqFeedLeagueBossMonster(2);
			}
			return;
		}
	}

	/// <summary>
	/// 挑战BOSS
	/// </summary>
	public void OnClickFight() {
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		if (guildBeastProxy != null) {
			guildBeastProxy.SendReqFightLeagueBossMonster();
		}
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public void InitWindow() {
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		if (guildBeastProxy != null) {
			// Any nState other than 0 or 1 leaves both panels as they were.
			if (guildBeastProxy.PropCommon.nState == 0) {
				this.m_feed.gameObject.SetActive(true);
				this.m_challenge.gameObject.SetActive(false);
				this.m_feed.Init(this, guildBeastProxy.PropCommon);
			}
			else if (guildBeastProxy.PropCommon.nState == 1) {
				this.m_feed.gameObject.SetActive(false);
				this.m_challenge.gameObject.SetActive(true);
				this.m_challenge.Init(this, guildBeastProxy.PropCommon);
			}
		}

		// When the feed-options popup is open, it is refilled with the fresh counts and shows the
		// gain tip for the last feed type.
		if (this.m_feedMore.gameObject.activeSelf) {
			this.OnClickFeed();
			this.m_feedMore.ShowReward();
		}
	}

	/// <summary>
	/// BOSS血量为0
	/// </summary>
	public void FeedFinish() {
		// 更新发放奖励标记位
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		guildProxy.SendReqHasAward();
		// 更新元勲值
		guildProxy.SendReqMainGuildInfo();
		// 重新请求魔物数据，刷新
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		// Reset runs before the new request so cached beast state is cleared before fresh data
		// arrives.
		guildBeastProxy.Reset();
		guildBeastProxy.SendReqLeagueBossMonster();
	}

	/// <summary>
	/// 开始战斗
	/// </summary>
	public void StartFight() {
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		BattleScene battleScene = Game.GetScenesManager().GetBattleScene();
		// Only a non-empty battle report counts here. The PVE proxy is then told the fight belongs
		// to the league beast module, the battle scene plays the report and the beast proxy is
		// reset; with no report nothing happens.
		if (guildBeastProxy.PropFightReport.battleReportBuf != null && guildBeastProxy.PropFightReport.battleReportBuf.Length > 0) {
			PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
			pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_BEAST;
			battleScene.EnterPVP(guildBeastProxy.PropFightReport.battleReportBuf, true, false);
			guildBeastProxy.Reset();
		}
	}

	/// <summary>
	/// 清理
	/// </summary>
	public void Clear() {
	}

	/// <summary>
	/// 魔物排行
	/// </summary>
	/// <param name="type"></param>
	public void InitRanking(byte type) {
		// The type comes from the notification body; TAB_NULL or any other value opens nothing.
		if (type == (byte)GuildBeastFeedRanking.TabType.TAB_FEED) {
			this.m_feedRanking.gameObject.SetActive(true);
			this.m_feedRanking.InitRanking();
		}
		else if (type == (byte)GuildBeastFeedRanking.TabType.TAB_CHALLENGE) {
			this.m_challengeRanking.gameObject.SetActive(true);
			this.m_challengeRanking.InitRanking();
		}
	}

	/// <summary>
	/// 查看喂养排名
	/// </summary>
	public void OnClickFeedRanking() {
		Game.GetAudioManager().PlayUIAudio(1001);
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		if (guildBeastProxy != null) {
			guildBeastProxy.SendReqLeagueBossMonsterRank((byte)GuildBeastFeedRanking.TabType.TAB_FEED);
		}
	}

	/// <summary>
	/// 查看挑战排名
	/// </summary>
	public void OnClickChallengeRanking() {
		Game.GetAudioManager().PlayUIAudio(1001);
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		if (guildBeastProxy != null) {
			guildBeastProxy.SendReqLeagueBossMonsterRank((byte)GuildBeastFeedRanking.TabType.TAB_CHALLENGE);
		}
	}

	/// <summary>
	/// Shows the feed-options popup and fills it from the current PropCommon; InitWindow also calls
	/// it to refresh the popup.
	/// </summary>
	public void OnClickFeed() {
		this.m_feedMore.gameObject.SetActive(true);
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		if (guildBeastProxy != null) {
			this.m_feedMore.Init(this, guildBeastProxy.PropCommon);
		}
	}

	/// <summary>
	/// 查看当前豪华宝箱爆物
	/// </summary>
	public void OnClickSeeReward() {
		Game.GetAudioManager().PlayUIAudio(1001);
		this.m_reward.gameObject.SetActive(true);
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		if (guildBeastProxy != null) {
			this.m_reward.Init(this, guildBeastProxy.PropCommon);
		}
	}
	#endregion OnClick
}

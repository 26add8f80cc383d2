/*
 * Popup listing each member's energy fed into the beast, in the beast proxy's feed-ranking order,
 * with a reward figure per row. InitRanking reads a multiplier from the guild base table, then
 * rebuilds the wrap content, whose callback draws each visible row. It also defines TabType, whose
 * values are the ranking types sent in requests and received back by GuildBeastComponent.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildBeastFeedRanking : MonoBehaviour {
	public PUIWrapContent m_feedWrapContent;
	public UIScrollView m_feedUIScrollView;

	/// <summary>
	/// Multiplier from the guild base table, applied to each member's energy; set by InitRanking.
	/// </summary>
	private float m_extra;

	public enum TabType {
		TAB_FEED = 1,
		TAB_CHALLENGE = 2,
		TAB_NULL = 3,
	}

	// Use this for initialization
	void Start() {
		GameObject gameObj = PublicFunction.FindChildByNameInTager(this.gameObject, "BackgroundShader");
		UIEventListener.Get(gameObj).onClick = this.OnClickBackgroudShader;
	}

	// 单击shader关闭
	void OnClickBackgroudShader(GameObject obj) {
		Game.GetAudioManager().PlayUIAudio(1001);
		this.gameObject.SetActive(false);
	}

	public void InitRanking() {
		GuildBase guildBase = DBStore.instance.getGuildBase((int)BOSS_MONSTER_BASE_TYPE.BOSS_MONSTER_BASE_TYPE_REWARD);
		// Parsed before createFeedRanking so rows drawn during the reset use this multiplier;
		// float.Parse throws on a non-numeric value.
		this.m_extra = float.Parse(guildBase.Value);
		this.createFeedRanking();
	}

	UILabel getLabel(Transform t, string childName) {
		return t.Find(childName).gameObject.GetComponent<UILabel>();
	}

	UISprite getSp(Transform t, string childName) {
		return t.Find(childName).gameObject.GetComponent<UISprite>();
	}

	#region 喂养排名

	/// <summary>
	/// 喂养排名列表
	/// </summary>
	private void createFeedRanking() {
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		this.m_feedWrapContent.maxNum = guildBeastProxy.PropFeedRanking.Count;
		this.m_feedWrapContent.first = 0;
		this.m_feedWrapContent.updateItemCallback = this.initFeedRankingItemData;
		this.m_feedWrapContent.Reset();

		// Scrolling is enabled only past 13 rows.
		this.m_feedUIScrollView.enabled = this.m_feedWrapContent.maxNum > 13;
	}

	/// <summary>
	/// 喂养排名数据初始化
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="index"></param>
	private void initFeedRankingItemData(GameObject obj, int index) {
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		NGTFeedBossMonsterRank rank = guildBeastProxy.PropFeedRanking[index];

		obj.GetComponentByLocalPath<UISprite>("SingleRankInfo/Background").gameObject.SetActive(index % 2 == 0);
		obj.GetComponentByLocalPath<UILabel>("SingleRankInfo/Rank").text = string.Format("[b]{0}[-]", (index + 1));
		obj.GetComponentByLocalPath<UILabel>("SingleRankInfo/Name").text = string.Format("[b]{0}[-]", rank.roleName);
		obj.GetComponentByLocalPath<UILabel>("SingleRankInfo/Energy").text = string.Format("[b]{0}[-]", rank.nEnergy);
		// The reward is energy times m_extra, truncated toward zero: 150 energy with 0.5 gives 75,
		// and 7 with 0.5 gives 3.
		obj.GetComponentByLocalPath<UILabel>("SingleRankInfo/Reward").text = string.Format("[b]{0}{1}[-]", Game.GetLanguageByKey("GuildBossUI0019"), (int)(rank.nEnergy * this.m_extra));
	}
	#endregion 喂养排名
}

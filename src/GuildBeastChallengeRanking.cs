/*
 * Popup listing each member's damage against the beast, read in list order from the beast proxy's
 * challenge ranking. A PUIWrapContent reuses row objects and calls back for each visible index,
 * and tapping the background shade hides the popup.
 */
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class GuildBeastChallengeRanking : MonoBehaviour {
	public PUIWrapContent m_challegeWrapContent;
	public UIScrollView m_challegeUIScrollView;

	// Use this for initialization
	void Start() {
		// The shade is looked up by name, so the prefab must contain a child called
		// BackgroundShader.
		GameObject gameObj = PublicFunction.FindChildByNameInTager(this.gameObject, "BackgroundShader");
		UIEventListener.Get(gameObj).onClick = this.OnClickBackgroudShader;
	}

	// 单击shader关闭
	void OnClickBackgroudShader(GameObject obj) {
		Game.GetAudioManager().PlayUIAudio(1001);
		this.gameObject.SetActive(false);
	}

	public void InitRanking() {
		this.createChallegeRanking();
	}

	UILabel getLabel(Transform t, string childName) {
		return t.Find(childName).gameObject.GetComponent<UILabel>();
	}

	UISprite getSp(Transform t, string childName) {
		return t.Find(childName).gameObject.GetComponent<UISprite>();
	}
	#region 挑战排名

	/// <summary>
	/// 挑战排名
	/// </summary>
	private void createChallegeRanking() {
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		// Count, start and callback are set before Reset so the redraw uses the current proxy
		// list. Scrolling is enabled only past 13 rows: 13 rows stay fixed and 14 scroll.
		this.m_challegeWrapContent.maxNum = guildBeastProxy.PropChallengeRanking.Count;
		this.m_challegeWrapContent.first = 0;
		this.m_challegeWrapContent.updateItemCallback = this.initChallengeRankingItemData;
		this.m_challegeWrapContent.Reset();

		this.m_challegeUIScrollView.enabled = this.m_challegeWrapContent.maxNum > 13;
	}

	/// <summary>
	/// 挑战排名数据初始化
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="index"></param>
	private void initChallengeRankingItemData(GameObject obj, int index) {
		GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
		NGTChallengeBossMonsterRank rank = guildBeastProxy.PropChallengeRanking[index];

		// Even indexes show the stripe background. The shown rank is index plus one, so the
		// ordering comes from the proxy list.
		obj.GetComponentByLocalPath<UISprite>("SingleRankInfo/Background").gameObject.SetActive(index % 2 == 0);
		obj.GetComponentByLocalPath<UILabel>("SingleRankInfo/Rank").text = string.Format("[b]{0}[-]", (index + 1));
		obj.GetComponentByLocalPath<UILabel>("SingleRankInfo/Name").text = string.Format("[b]{0}[-]", rank.roleName);
		obj.GetComponentByLocalPath<UILabel>("SingleRankInfo/Harm").text = string.Format("[b]{0}[-]", rank.nDamage);
	}

	#endregion 挑战排名
}

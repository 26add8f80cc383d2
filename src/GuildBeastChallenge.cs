/*
 * Challenge panel for the beast. It shows the beast's energy against the guild level's cap, its HP
 * and the player's remaining attempts, and it renders a 3D beast model into a texture. Init fills
 * the bars, and SetCount stores the attempt count that GotoFight checks. The model loads
 * asynchronously from Start, and Clear destroys it and releases its render texture.
 */
using System;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildBeastChallenge : MonoBehaviour {
	public GuildBeastPreFight m_guildBeastPreFight;
	public Camera m_renderCamera;
	public UITexture m_modelTexture;

	public UILabel m_challengeHp;
	public UISlider m_challengeHpSlider;
	public UILabel m_vitality;
	public UISlider m_vitalitySlider;
	public UILabel m_challengeCount;

	GuildBeastComponent m_beastComponent;
	/// <summary>
	/// Attempts left as computed by SetCount; stays 0 until SetCount runs.
	/// </summary>
	private int m_remainCount;
	int m_currNums;

	GameObject m_model;
	RenderTexture m_renderTexture;

	private int m_guildLv;
	private int m_energy;

	void Start() {
		this.createBeastModel();
	}

	/// <summary>
	/// Each bar is set only when its data exists. Energy needs the lobby guild info and attempts
	/// need both lobby and main guild info. HP comes from the message alone and is always set.
	/// </summary>
	public void Init(GuildBeastComponent gb, NGAckLeagueBossMonster bm) {
		this.m_beastComponent = gb;

		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		if (guildProxy != null) {
			if (guildProxy.lobbyGuildInfo != null) {
				this.m_guildLv = guildProxy.lobbyGuildInfo.serverInfo.level;
				this.m_energy = bm.nEnergy;

				GuildLv guildLv = DBStore.instance.getGuildLv(this.m_guildLv);
				this.SetVitality(this.m_energy, guildLv.BossEnergyMax);
			}

			if (guildProxy.lobbyGuildInfo != null && guildProxy.mainGuildInfo != null) {
				this.SetCount(guildProxy.mainGuildInfo.bossFightNum, guildProxy.lobbyGuildInfo.serverInfo.oposition, guildProxy.lobbyGuildInfo.serverInfo.level);
			}
		}

		this.SetHp(bm.ncurrHp, bm.nTotalHp);
	}

	public void SetVitality(int currVitality, int maxVitality) {
		// The cast makes this a float division: 30 of 120 gives 0.25, where integer division would
		// give 0.
		this.m_vitalitySlider.value = (float)(currVitality) / maxVitality;
		this.m_vitality.text = string.Format("[b]{0}/{1}", currVitality, maxVitality);
	}

	public void SetHp(int currHp, int totalHp) {
		this.m_challengeHpSlider.value = (float)(currHp) / totalHp;
		this.m_challengeHp.text = string.Format("[b]{0}/{1}", currHp, totalHp);
	}

	public void SetCount(int currNums, int guildPosition, int lv) {
		GuildMember guildMember = DBStore.instance.getGuildMember(guildPosition);//看gmid对应的orderid为1，显示的是GuildLeagueMemberBase里GuildPosition对应的guildnum。
		GuildLv guild = DBStore.instance.getGuildLv((int)lv);

		PlayerProxy playerPx = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo bp = playerPx.playerBaseInfo;

		VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		int vipFightNum = vipProxy.GetFunctionNumByVIPLv((SanGuo.DB.VipBase.EnumKeys)17);

		// Total attempts are the VIP bonus plus the base count from the position's GuildMember
		// row. For example, bonus 2, base 3 and 1 used shows "4/5" and leaves m_remainCount at 4.
		int sumFightNum = vipFightNum + guildMember.GuildBossFightNum;
		this.m_challengeCount.text = string.Format("[b]{0}/{1}", sumFightNum - currNums, sumFightNum);
		this.m_remainCount = vipFightNum + guildMember.GuildBossFightNum - currNums;
		this.m_currNums = currNums;
	}

	/// <summary>
	/// 创建魔物模型
	/// </summary>
	private void createBeastModel() {
		// The null check keeps repeated calls from spawning a second model; the resource manager
		// calls setModel once loading completes.
		if (null == m_model) {
			GuildBase guildBase = DBStore.instance.getGuildBase((int)BOSS_MONSTER_BASE_TYPE.BOSS_MONSTER_BASE_TYPE_MONSTERID);
			int monsterId = int.Parse(guildBase.Value);
			MonsterBase monsterBase = DBStore.instance.getMonsterBase(monsterId);
			if (null != monsterBase) {
				Game.GetResourceManager().LoadResByKey(monsterBase.Model, setModel);
			}
		}
	}

	private void setModel(string id, UnityEngine.Object obj, object userData = null) {
		this.m_model = UnityEngine.Object.Instantiate(obj) as GameObject;
		// Layer 31 must match the culling mask built in createRenderTexture, so the render camera
		// draws only this model.
		NGUITools.SetLayer(m_model, 31);
		Transform trans = this.m_model.transform;
		trans.parent = this.gameObject.transform;
		trans.localPosition = new Vector3(7.690013640F, 19.71F, 0);
		trans.localScale = Vector3.one * 320;
		this.m_modelTexture.mainTexture = this.createRenderTexture(31);
	}

	private RenderTexture createRenderTexture(int nLayer) {
		m_renderTexture = new RenderTexture(512, 512, 24);//深度为24位，有stencil缓冲
		m_renderTexture.Create();

		m_renderCamera.enabled = true;
		// Culling only layer 31 keeps the rest of the scene out of the 512x512 texture shown by
		// m_modelTexture.
		m_renderCamera.cullingMask = 1 << nLayer;
		m_renderCamera.targetTexture = m_renderTexture;
		m_renderCamera.enabled = false;
		m_renderCamera.enabled = true;

		return m_renderTexture;
	}

	public void Clear() {
		// Either part may still be absent, since the model arrives asynchronously.
		if (null != this.m_model) {
			UnityEngine.Object.Destroy(this.m_model);
		}
		if (null != this.m_renderTexture) { 
			this.m_renderTexture.Release();	
		}
	}

	/// <summary>
	/// 战斗开始
	/// </summary>
	public void OnClickFight() {
		Game.GetAudioManager().PlayUIAudio(1001);
		this.m_guildBeastPreFight.gameObject.SetActive(true);
	}

	public void GotoFight() {
		// A non-null m_beastComponent means Init has run. With zero or fewer attempts left, this
		// plays an error sound and posts a localized notice.
		if (this.m_beastComponent != null && this.m_remainCount <= 0) {
			//提示战斗次数已经用尽
			Game.GetAudioManager().PlayUIAudio(1002);
			Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("GuildBossUI0022"));
			return;
		}
	}
}

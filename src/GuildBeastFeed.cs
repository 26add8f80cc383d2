/*
 * Feed panel shown while the beast is in its feed state. It draws the beast's energy against the
 * guild level's cap and opens the feed-options popup through GuildBeastComponent.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildBeastFeed : MonoBehaviour {
	public UISlider m_vitalitySlider;
	public UILabel m_vitality;
	GuildBeastComponent m_beastComponent;

	private int lastOposition;

	#region init
	public void Init(GuildBeastComponent gb, NGAckLeagueBossMonster bm) {
		this.m_beastComponent = gb;

		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		// Without lobby guild info the bar keeps its previous values.
		if (guildProxy != null && guildProxy.lobbyGuildInfo != null) {
			GuildLv guildLv = DBStore.instance.getGuildLv(guildProxy.lobbyGuildInfo.serverInfo.level);
			this.lastOposition = guildProxy.lobbyGuildInfo.serverInfo.oposition;
			this.SetVitality(bm.nEnergy, guildLv.BossEnergyMax);
		}
	}
	#endregion init

	#region handle data
	public void SetVitality(int currVitality, int maxVitality) {
		// Float division: 45 of 90 fills half the bar.
		this.m_vitalitySlider.value = (float)(currVitality) / maxVitality;
		this.m_vitality.text = string.Format("[b]{0}/{1}", currVitality, maxVitality);
	}
	#endregion handle data

	#region OnClick
	public void OnClickFeed() {
		// m_beastComponent is set by Init, so clicks before Init do nothing.
		if (this.m_beastComponent != null) {
			Game.GetAudioManager().PlayUIAudio(1001);
			this.m_beastComponent.OnClickFeed();
		}
	}
	#endregion OnClick
}

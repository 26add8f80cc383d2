/*
 * Shows the guild boss reward tiers: an energy bar for the current guild level and up to four
 * preview icons per tier. It also marks the tier the guild's energy has reached. Init reads the
 * guild level from GuildProxy and fills everything. Clicking a tier box moves a highlight and
 * passes that tier's drop id to m_drop. Clicking an item opens its tip through VIPProxy.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class GuildBeastReward : MonoBehaviour {

	public GuildBeastDrop m_drop;
	public Transform m_selfMaskT;
	public Transform m_clickMaskT;
	public UILabel m_vitality;
	public UISlider m_vitalitySlider;
	/// <summary>
	/// Parallel to m_dropShowBtns by tier index. Its length caps how many tiers get labels and drop
	/// ids.
	/// </summary>
	public UILabel [] m_dropEnergys;
	public GameObject[] m_dropShowBtns;

	/// <summary>
	/// The DropShow id per tier, indexed like the buttons, so a clicked box maps straight to its
	/// entry.
	/// </summary>
	List<int> m_dropBoxIds = new List<int>();
	int m_selfIndex;

	GuildBeastComponent m_beastComponent;

	void Start () {
	}

	/// <summary>
	/// If the proxy or its lobby info is missing, nothing is drawn.
	/// </summary>
	public void Init(GuildBeastComponent bc, NGAckLeagueBossMonster bm)
	{
		m_beastComponent = bc;

		GuildProxy gd = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		if (gd != null && gd.lobbyGuildInfo != null)
		{
			showVitality((uint)bm.nEnergy, (int)gd.lobbyGuildInfo.serverInfo.level);
			showDrops((int)gd.lobbyGuildInfo.serverInfo.level, (int)bm.nEnergy);
		}
	}

	void showVitality(uint currValue, int lv)
	{
		GuildLv gl = DBStore.instance.getGuildLv(lv);
		m_vitality.text = string.Format ("[b]{0}/{1}", currValue, gl.BossEnergyMax);
		// The cast makes this a float ratio: 150 of a 300 maximum gives 0.5.
		m_vitalitySlider.value = (float)currValue / gl.BossEnergyMax;
	}

	void showDrops(int lv, int energy)
	{
		List<BossDrop> drops = new List<BossDrop>();
		Dictionary<int, BossDrop> db = DBStore.instance.BossDropDic();
		foreach (var item in db)
		{
			if ((int)item.Value.GuildLv == lv)
			{
				drops.Add(item.Value);
			}
		}

		// Sorting by ascending Energy makes index i mean the i-th tier, which the button layout
		// relies on.
		drops.Sort((BossDrop v1, BossDrop v2) => {
			if(v1.Energy > v2.Energy)
				return 1;
			else if(v1.Energy < v2.Energy)
				return -1;
			
			return 0;
		});

		m_dropBoxIds.Clear();
		for (int i = 0; i < m_dropEnergys.Length; i ++)
		{
			// m_selfIndex ends on the last tier within energy, for example tiers 100, 200, 300
			// with energy 250 give 1. It keeps its previous value, initially 0, if none qualifies.
			if (drops.Count > i && drops[i].Energy <= energy)
			{
				m_selfIndex = i;
			}

			if (drops.Count > i)
			{
				m_dropEnergys[i].text = string.Format("[b]{0}", drops[i].Energy);
				m_dropBoxIds.Add(drops[i].DropShow);
			}
		}

		Vector3 pos = m_selfMaskT.localPosition;
		pos.x = m_dropShowBtns[m_selfIndex].transform.localPosition.x;
		m_selfMaskT.localPosition = pos;



		// Every drop row gets icons, so m_dropShowBtns must have at least as many entries as drops
		// for the level.
		for(int i = 0; i < drops.Count; i ++)
		{
			ShowDropItem(i, drops[i].FightShow);
		}
	}

	void OnclickDropBox(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.kPanelPop);

		// The index is the number after the first three characters of the box name, minus one, so
		// a trailing 2 gives index 1.
		int index = int.Parse(go.name.Substring(3)) - 1;

		Vector3 pos = m_clickMaskT.localPosition;
		pos.x = go.transform.localPosition.x;
		m_clickMaskT.localPosition = pos;
		m_clickMaskT.gameObject.GetComponent<UISprite>().spriteName = index == m_selfIndex ? "SG_UI_BARMY_xk_lv" : "SG_UI_BARMY_xk_lan";

		// The self mask hides when the clicked tier is the player's own, so only the click mask
		// marks it.
		m_selfMaskT.gameObject.SetActive(!(index == m_selfIndex));

		m_drop.Init(m_dropBoxIds[index]);
	}

	void ShowDropItem(int index, List<int> Drop)
	{
		for(int i = 0; i < Drop.Count; ++i)
       	{
			// At most four icons per tier, 85 units apart from -125: x is -125, -40, 45, 130.
			if(i < 4)
			{
	   			GameObject icon = Game.GetResourceManager().GetIconByKey(null, Drop[i], IconType.ItemIcon, 10, IconSize.Thick);
	   			icon.transform.parent = m_dropShowBtns[index].transform;
	   			icon.transform.localScale = Vector3.one * 0.6f;
	   			icon.transform.localPosition = new Vector3(-125 + i * 85, 0, 0);
	   			icon.GetComponent<UIIconManager>().ActiveIconName(false);
				// The item id is stored in the name so ClickItem can parse it back.
				icon.name = Drop[i].ToString();

				UIEventListener.Get(icon).onClick = ClickItem;
	   		}
		}
	}

	void ClickItem(GameObject go)
	{
		int tId = 0;
		// A name that does not parse leaves tId at 0.
		int.TryParse(go.name, out tId);

		VIPProxy vip = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		vip.OpenTipById(tId);
	}

	public void OnClickClose()
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.kButtonCancel);
		gameObject.SetActive(false);
	}
}

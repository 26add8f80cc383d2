/*
 * Builds the guild boss pre-fight popup: the attempts text, a free or gold-cost marker, and one
 * row of reward icons. The reward row is the tier of the highest boss-drop row for the guild level
 * whose energy threshold the guild has reached. Call Init before OnClickFight, because the fight
 * button only forwards to the stored challenge. The embattle button opens the formation scene
 * independently.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class GuildBeastPreFight : MonoBehaviour {

	public GameObject m_iconParent;
	public UILabel m_remainCount;
	public GameObject m_freeObj;
	public GameObject m_needObj;
	public UILabel m_needLabel;
	public UIScrollView m_scrollView;
	public UIGrid m_grid;

	GuildBeastChallenge m_challenge;
	List<GameObject> m_rewardList = new List<GameObject>();

	/// <summary>
	/// If needGold is 0, only the free marker is shown. Any other value hides it and writes the
	/// bold cost into m_needLabel.
	/// </summary>
	public void Init(GuildBeastChallenge challenge, string remainCountText, int needGold)
	{
		m_challenge = challenge;
		m_remainCount.text = remainCountText;

		if (needGold == 0)
		{
			m_freeObj.SetActive(true);
			m_needObj.SetActive(false);
		}
		else
		{
			m_freeObj.SetActive(false);
			m_needObj.SetActive(true);
			m_needLabel.text = string.Format("[b]{0}", needGold.ToString());
		}
	}

	/// <summary>
	/// Collects every BossDrop whose GuildLv equals lv, in dictionary enumeration order. It then
	/// keeps the last index whose Energy is within energy. For example, energies 100, 200, 300 with
	/// energy 250 give index 1. If no row qualifies, index stays 0. At least one row must exist for
	/// lv.
	/// </summary>
	public void InitFightShow(int lv, int energy)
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

		int index = 0;
		for (int i = 0; i < drops.Count; i ++)
		{
			if ((int)drops[i].Energy <= energy)
			{
				index = i;
			}
		}

		// Old icons are cleared and the scroll reset before new ones are added, so repeated calls
		// never stack rows.
		CommonDefine.ClearList<GameObject>(m_rewardList);
		m_scrollView.SetDragAmount(0, 0, false);

		List<int> fightShowList = drops[index].FightShow;
		for (int i = 0; i < fightShowList.Count; i ++)
		{
			GameObject icon = Game.GetResourceManager().GetIconByKey(null, fightShowList[i], IconType.ItemIcon, 10, IconSize.Thick);

			Transform t = icon.transform;
			t.parent = m_grid.gameObject.transform;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one * 0.9f;

			UIIconManager mgr = icon.GetComponent<UIIconManager>();
			m_rewardList.Add(icon);
		}

		// Reposition lays out the newly parented icons in the grid.
		m_grid.Reposition();
	}

	public void OnClickClose()
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.kButtonCancel);
		gameObject.SetActive(false);
	}

	public void OnClickEmbattle()
	{
		Game.GetAudioManager().PlayUIAudio(AudioConst.kPanelPop);

		// The static embattle type is set before the window opens so the formation scene reads the
		// main formation.
		EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
		EmbattleSceneWnd.OpenEmbattleData openEmbattle = new EmbattleSceneWnd.OpenEmbattleData();
		openEmbattle.embattleType = EmbattleProxy.EmbattleType.kMainFormId;

		Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, openEmbattle, EUILayer.MaxLayer);
	}

	/// <summary>
	/// Does nothing until Init has supplied a challenge.
	/// </summary>
	public void OnClickFight()
	{
		if (m_challenge != null)
		{
			m_challenge.GotoFight();
		}
	}
}

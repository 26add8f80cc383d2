/*
 * Fills the zone ranking panel. ShowZoneMsg must run first, because it stores the zone id and
 * owning ArenaZone and sets the title. CreateRankingList then sizes the wrap content, whose
 * callback fills each visible row. It does so by reading the same zone's list from ArenaProxy
 * again and attaching the reward for that rank.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class ArenaZoneMore : MonoBehaviour
{
	public UILabel 			    m_title;
	public UIScrollView 	    m_rankScrollView;
	public PUIWrapContent 	    m_rankWrapContent;
	private uint			    m_currClickZoneId;
	private ArenaZone		    m_arenaZone;
	
	public void ShowZoneMsg(uint zoneId, ArenaZone az)
	{
		m_currClickZoneId = zoneId;
		m_arenaZone       = az;			
		Arena arena       = DBStore.instance.getArena((int)zoneId);

        // Title gradient by tier: zones 9 to 12, zone 13 and zones below 9 each get their own,
        // while ids above 13 keep the previous gradient.
        if (m_currClickZoneId > 8 && m_currClickZoneId < 13)
        {
            m_title.gradientTop = new Color(1f, 247/255.0f, 193/255.0f);
            m_title.gradientBottom = new Color(1f, 175/255f, 50/255f); 
        }
        else if (m_currClickZoneId == 13)
        {
            m_title.gradientTop = new Color(172 / 255f, 254 / 255f, 1f);
            m_title.gradientBottom = new Color(47/255f, 156/255f, 240/255.0f);
        }
        else if (m_currClickZoneId < 9)
        {
            m_title.gradientTop = new Color(1f, 1f, 252/255.0f);
            m_title.gradientBottom = new Color(148/255f, 161/255f, 160/255.0f); 
        }

        m_title.text = string.Format("[b]{0}", Game.GetLanguageByKey(arena.Name));
    }
		
	public void CreateRankingList(List<NGTRoleFormInfo> rankInfos)
	{	
		m_rankWrapContent.maxNum = rankInfos.Count;
		m_rankWrapContent.first = 0;
		m_rankWrapContent.updateItemCallback = initRankingItemData;
		m_rankWrapContent.Reset(true);
		// Scrolling is enabled only when there are more than five rows.
		m_rankScrollView.enabled = m_rankWrapContent.maxNum > 5;
	}
	
	private void initRankingItemData(GameObject obj, int index)
	{
		ArenaProxy proxy   = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		// index is 0-based into the proxy's ranking list, and the rank shown is index + 1.
		NGTRoleFormInfo rankInfo =  proxy.GetRankInfosByZoneId(m_currClickZoneId)[index];
		
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;		
		PlayerBaseInfo player = playerProxy.playerBaseInfo;
        bool isMyself = player.userID == rankInfo.showInfo.roleId;

        ArenaSingleRankInfo row = obj.transform.GetChild(0).gameObject.GetComponent<ArenaSingleRankInfo>();
		int itemId = 0;
		int goldCount = 0;		
		int diamondCount =0;
		Arena arena = DBStore.instance.getArena((int)m_currClickZoneId);
		// Every row is initialised; it shows the rank's reward only when the zone has a reward id
		// other than -1 and a reward is found, else none.
		List<IDCount> reward = new List<IDCount>();
		if(arena != null && arena.RankRewardID != -1)
		{
			ArenaReward arenaReward = getArenaReward(arena.RankRewardID, index + 1); //index从0开始，排名从1开始
			if(arenaReward != null)
			{
                reward = arenaReward.RewardItem;
			}				
		}
        row.Init(rankInfo, this, isMyself,(uint)(index+1),reward);
	}

	/// <summary>
	/// ranks must be ascending thresholds, each the first rank of a band, with ids parallel to
	/// them. It returns the id of the band before the first threshold above rank, or the last band
	/// if none is above it. With thresholds 1, 4 and 11, rank 5 stops at 11 and returns the second
	/// id, and rank 20 returns the third.
	/// </summary>
	private int getArenaRewardId(int rank, List<int> ranks, List<int> ids)
	{
		int index = ranks.Count - 1;
		for (int i = 0; i <= ranks.Count - 1; i++)
		{
			if (rank < ranks[i])
			{
				index = i - 1;
				break;
			}
		}
		return ids[index];
	}
	
	
	//通过竞技场表里面的奖励id查询奖励表中的奖励
	private ArenaReward getArenaReward(int rewardId, int rank)
	{
		// Collects every reward row with the given RewardID in table enumeration order. The local
		// list named ranks receives row IDs and ids receives Rank values, and the two are passed
		// in swapped order, so the lookup compares against Rank and returns a row ID, which is
		// then fetched.
		List<int> ranks = new List<int>();
		List<int> ids   = new List<int>();
		foreach (KeyValuePair<int, ArenaReward> v in DBStore.instance.ArenaRewardDic())
		{
			ArenaReward ar = v.Value;	
			if(ar.RewardID == rewardId)
			{
				ranks.Add(ar.ID);
				ids.Add(ar.Rank);
			}
		}
		
		int id = getArenaRewardId(rank, ids, ranks);
		
		return DBStore.instance.getArenaReward(id);
	}
	
	
	public void OnClickSeeMore(NGTRoleFormInfo data)
	{
		if(m_arenaZone != null)
		{
			m_arenaZone.OnClickSeeMore(data);
		}
	}
	
	public void OnClickClose()
	{
        Game.GetAudioManager().PlayUIAudio(700007); 
        this.gameObject.SetActive(false);
	}
}

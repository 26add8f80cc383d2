/*
 * Shows the arena zones as a clickable list and marks the player's own zone. Start labels the zone
 * buttons in the order the arena table enumerates, so button i stands for zone id i+1. A click
 * remembers that id and sends a ranking request for it. When the reply arrives, ArenaWndComponent
 * calls ShowRanking, which opens ArenaZoneMore for the remembered zone or shows a notice if no
 * ranking is cached.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class ArenaZone : MonoBehaviour
{
	public Color m_commonColor;             //普通大区的颜色
	public Color m_selectColor;             //当前选择大区的颜色
	public int m_maskWidth_1;               //最高大区范围
	public int m_maskWidth_2;               //竞技场大区(非最高)范围
	
	public GameObject[] m_zones;		    //大区
	public GameObject[] m_paths;		    //显示所在大区（路标）
	
	public ArenaZoneMore m_arenaZoneMore;   //大区排名介绍面板
	
	private uint m_currClickZoneId;         //当前请求显示的大区id
	
	private ArenaWndComponent m_arenaWndComponent;
	
	
	public ArenaWndComponent PropArenaWndComponent
	{
		set { m_arenaWndComponent = value;}
	}
	// Use this for initialization
	void Start ()
	{
		int i = 0;
		// Only the first m_zones.Length table rows get a button; extra rows are ignored.
		foreach(KeyValuePair<int, Arena> v in DBStore.instance.ArenaDic())
		{
			if(i < m_zones.Length)
			{
				GameObject go = m_zones[i++];
				getLabel(go.transform).text = string.Format("[b]{0}", Game.GetLanguageByKey(v.Value.Name));
				UIEventListener.Get(go).onClick += clickZone;
            }
        }
    }
	//判定自己所在的大区
	public void DiscernSelfZone(uint zoneId)
	{
		//隐藏之前显示的路标
		for(int i = 0; i < m_zones.Length; i ++)
		{
			// zoneId is 1-based. Every label is reset to the common colour and every marker hidden
			// before the player's zone label is coloured, and m_paths must be at least as long as
			// m_zones.
			m_paths[i].SetActive(false);
			getLabel(m_zones[i].transform).color = m_commonColor;
		}
		//显示自己所在大区的颜色
		getLabel(m_zones[zoneId-1].transform).color = m_selectColor;
		m_paths[zoneId-1].SetActive(true);
	}
	
	private UILabel getLabel(Transform t)
	{
		// Each zone button needs a child named ZoneName holding a UILabel.
		return t.Find("ZoneName").gameObject.GetComponent<UILabel>();
	}
	//刷新大区排名
	public void ShowRanking()
	{
		ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        // Uses the id of the last clicked zone, so a reply to an earlier click shows the latest
        // zone's cached data, if any.
        if (arenaProxy.IsClientHaveZoneRankInfos(m_currClickZoneId))
        {
            m_arenaZoneMore.gameObject.SetActive(true);
            m_arenaZoneMore.ShowZoneMsg(m_currClickZoneId, this);
            m_arenaZoneMore.CreateRankingList(arenaProxy.GetRankInfosByZoneId(m_currClickZoneId));
        }
        else
        {
            ((INotifier)Facade.Instance).SendNotification (ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("Arena00000034"));
        }
	}
	
	//点击大区以查询此大区的详细信息
	private void clickZone(GameObject go) 
	{
		for(int i = 0; i < m_zones.Length; i ++)
		{
			// Buttons are matched by name, so zone button names must be unique.
			if(go.name.Equals(m_zones[i].name))
			{
				m_currClickZoneId = (uint)(i + 1);
				handleClickZone();
				break;
			}
		}
	}

    public void OnClickSeeMore(NGTRoleFormInfo player)
    {
        if(m_arenaWndComponent != null)
        {
            m_arenaWndComponent.OnClickSeeMore(player);
		}
	}

	private void handleClickZone()
	{
		Game.GetAudioManager().PlayUIAudio(1001);

		ArenaProxy arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
		arenaProxy.SendReqArenaZoneRanking(m_currClickZoneId);
	}
	
	//点击帮助
	public void OnClickAskMore()
	{
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Arena, EUILayer.MaxLayer);
	}
}

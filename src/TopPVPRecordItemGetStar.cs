/*
 * Fills one row of the star-challenge record list, either from a fight log holding two records
 * (lowpower and lowround) or as an empty placeholder for a monster that has no log. The list
 * component calls Init for each row. Init keeps the log so that the two replay buttons, wired in
 * Start, can ask GetStarProxy for the matching battle report.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class TopPVPRecordItemGetStar : MonoBehaviour 
{
	public UILabel m_monsterName;   //怪物名称
	public UILabel m_myname1;  //玩家名称1
	public UILabel m_myname2;  //玩家名称2
	public UILabel m_power;    //特殊字段1
	public UILabel m_winNum;    //特殊字段2
	public UILabel m_null;  //数据为空的标题名称
	
	public GameObject m_record1;  //录像1
	public GameObject m_record2;  //录像2
	
	public GameObject m_labelParent;
	/// <summary>
	/// Set by Init and read by ClickSeeResult; it is null for placeholder rows.
	/// </summary>
	private GetStarProxy.GetStarFightLog dataInfo;
	
    private void Start()
    {
		UIEventListener.Get(m_record1).onClick = ClickSeeResult;
		UIEventListener.Get(m_record2).onClick = ClickSeeResult;
    }
	
	
	/// <summary>
	/// 初始化显示
	/// </summary>
	/// <param name="data">战斗录像</param>
	/// <param name="monsterID">要显示的怪物ID</param>
	public void Init(GetStarProxy.GetStarFightLog data, uint monsterID) 
	{
		dataInfo = data;
		if (data!=null)
		{
			m_labelParent.SetActive(true);
			Tower monster=DBStore.instance.getTower((int)data.lowpower.unMonster);//怪物信息
			if(monster!=null)
			{
				string monstetName=Game.GetLanguageByKey(monster.NameLanguageId);
				m_monsterName.text="[b]"+monstetName;
				// The NGUI colour tag "[ff0000]" is removed from the localized name, so the name
				// is drawn in the label's own colour.
				if(monstetName.Contains("[ff0000]"))
				{
					m_monsterName.text="[b]"+monstetName.Replace("[ff0000]", string.Empty);
				}
			}
			else
			{
				// When the tower table has no entry, the raw monster ID is shown instead.
				m_monsterName.text="[b]"+data.lowpower.unMonster;
			}
			
			m_myname1.text="[b]"+data.lowpower.szName;
			m_myname2.text="[b]"+data.lowround.szName;
			m_power.text="[b]"+data.lowpower.unTypeValue;
			m_winNum.text="[b]"+data.lowround.unTypeValue;
			m_null.text="[b]";
			m_null.gameObject.SetActive(false);
		}
		else
		{
			// For a placeholder row the stat labels are hidden and only the monster name and
			// m_null's localized title are shown.
			m_labelParent.SetActive(false);
			Tower monster = DBStore.instance.getTower((int)monsterID);//怪物信息
			if (monster != null)
			{
				string monstetName=Game.GetLanguageByKey(monster.NameLanguageId);
				m_monsterName.text = "[b]" + monstetName;
				if(monstetName.Contains("[ff0000]"))
				{
					m_monsterName.text="[b]"+monstetName.Replace("[ff0000]", string.Empty);
				}
			}
			m_null.text="[b]"+Game.GetLanguageByKey("TowerTitle00009");
			m_null.gameObject.SetActive(true);
		}
	}
	
	//点击查看录像
    private void ClickSeeResult(GameObject obj)
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
		GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
		// Handlers are chosen by GameObject name, so the buttons must be named SeeRecord1 and
		// SeeRecord2; any other name does nothing. SeeRecord1 sends the lowpower record and
		// SeeRecord2 sends the lowround record.
		if (obj.name == "SeeRecord1")
		{
			proxy.SendAckGetStarBattleReport(dataInfo.lowpower.unLayer, dataInfo.lowpower.unMonster, dataInfo.lowpower.unID, dataInfo.lowpower.unType);
			// The clicked button's collider is turned off after sending, so repeated clicks cannot
			// resend the request. This file never turns it back on.
			obj.GetComponent<BoxCollider>().enabled = false;
		}
		else if(obj.name == "SeeRecord2")
		{
			proxy.SendAckGetStarBattleReport(dataInfo.lowround.unLayer, dataInfo.lowround.unMonster, dataInfo.lowround.unID, dataInfo.lowround.unType);
			obj.GetComponent<BoxCollider>().enabled = false;
		}
    }
}

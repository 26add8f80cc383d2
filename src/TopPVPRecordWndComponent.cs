/*
 * Drives the record window in three modes, each with its own background and wrap list: top-arena
 * logs (Init1), star-challenge logs (Init2) and guild-dungeon spot logs (Init3). Each Init copies
 * its data into a private collection and hands the row count and a row callback to
 * PublicFunction.SetPUIWrapContent. The wrap list then calls inititem1, inititem2 or inititem3
 * with a row index to fill each recycled row. Init2 also works out which current monsters have no
 * log, and adds those as placeholder rows after the real logs.
 */
using CALNEREN.Interfaces;
using UnityEngine;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo.Protocol;

public class TopPVPRecordWndComponent : MonoBehaviour
{
	public GameObject m_closeBtn;
	public GameObject m_closeBtn1;
	public GameObject m_closeBtn2;
	public GameObject m_closeBtn3;
	public GameObject m_background1;
	public GameObject m_background2;
	public GameObject m_background3;	
	
	public PUIWrapContent m_puiwarp1;
	public PUIWrapContent m_puiwarp2;
	public PUIWrapContent m_puiwarp3;
	
	private int PAGNUMMine=5;
	private List<TopArenaProxy.FightLogData> dataList1=new List<TopArenaProxy.FightLogData>();
	private List<GetStarProxy.GetStarFightLog> dataList2=new List<GetStarProxy.GetStarFightLog>();
	/// <summary>
	/// Holds the current monster IDs that no log covers; inititem2 reads them for placeholder rows.
	/// </summary>
	private List<uint> monsterID = new List<uint>();
	/// <summary>
	/// Keyed by row index, so inititem3 can look up a record directly by the index the wrap list
	/// passes.
	/// </summary>
	private Dictionary<int,TLPVESPOTRecord> dicdata=new Dictionary<int, TLPVESPOTRecord>();
	private List<TLPVESPOTRecord> dataListText=new List<TLPVESPOTRecord>();
	//////////////////////////////////////跳转到战报界面////////////////////////////////////////////////
	public void Init1(List<TopArenaProxy.FightLogData> record)
	{
		m_background1.SetActive(true);

		dataList1.Clear();
		dataList1.AddRange(record);
		// Logs are sorted by dataSort, newest first.
		dataList1.Sort(dataSort);
		PublicFunction.SetPUIWrapContent(m_puiwarp1, true, dataList1.Count, 5, null, inititem1);
	}
	//////////////////////////////////势力战报//////////////////////////////////////////////////////
	public void Init2(List<GetStarProxy.GetStarFightLog> record)
	{
		int listCount = 0;
		GetStarProxy pro = (GetStarProxy)Facade.Instance.RetrieveProxy (GetStarProxy.NAME);
		if(pro.mGetStarBaseInfo!=null)
		{
			listCount=pro.mGetStarBaseInfo.vecMonster.Count;
		}
		
		m_background2.SetActive(true);
		dataList2.Clear();
		dataList2.AddRange(record);
		monsterID.Clear();
		if(pro.mGetStarBaseInfo!=null)
		foreach(TCurMonsterList item in pro.mGetStarBaseInfo.vecMonster)
		{
			monsterID.Add(item.unMosterID);
		}
		// Each log removes its monster's ID, and Remove drops only the first match. What remains
		// are the monsters that have no record.
		for(int i=0;i<dataList2.Count;i++)
		{
			if(monsterID.Contains(dataList2[i].lowpower.unMonster))
			{
				monsterID.Remove(dataList2[i].lowpower.unMonster);
			}
		}
		// When there are fewer logs than monsters, the list is sized to the monster count so that
		// the extra rows become placeholders. For example, with 5 monsters and 3 logs there are 5
		// rows, and rows 3 and 4 are placeholders.
		if(dataList2.Count<listCount)
		{
			PublicFunction.SetPUIWrapContent(m_puiwarp2, true, listCount, 3, null, inititem2);
		}
		else
		{
			PublicFunction.SetPUIWrapContent(m_puiwarp2, true, dataList2.Count, 3, null, inititem2);
		}
	}
	////////////////////////////////////////////军团Pve///////////////////////////////////////////////
	public void Init3(NGAckFigthSpotLog record)
	{
        m_background3.SetActive(true);
        
        if(record!=null)
        {
            // Records are stored in reverse, so the last entry in SpotLogList becomes row 0. With
            // three entries the keys run 2, 1, 0.
            dicdata.Clear();
            int index = record.SpotLogList.Count-1;
            foreach(TLPVESPOTRecord info in record.SpotLogList)
            {
                dicdata[index]=info;
                index--;
            }
            PublicFunction.SetPUIWrapContent(m_puiwarp3, true, dicdata.Count, 5, null, inititem3);
        }
	}
	//显示Item
	private void inititem1(GameObject obj, int index)
	{
		obj.GetComponent<TopPVPRecordItem>().Init(dataList1[index], this);
	}
	
	//势力战Item
	private void inititem2(GameObject obj, int index)
	{
		// Rows past the logs map to monsterID[index - dataList2.Count]. For example, with 3 logs,
		// row 4 uses monsterID[1]. The 0 passed for a real log is ignored by Init.
		if((index+1)>dataList2.Count)
		{
			obj.GetComponent<TopPVPRecordItemGetStar>().Init(null, monsterID[(index+1-dataList2.Count)-1]);
		}
		else
		{
			obj.GetComponent<TopPVPRecordItemGetStar>().Init(dataList2[index], 0);
		}
	}
	
	//军团PveItem
	private void inititem3(GameObject obj, int index)
	{
		obj.GetComponent<TopPVPRecordItemLegionPve>().Init(dicdata[index]);
	}
	
	
	/// <summary>
	/// 按照时间排序数据
	/// </summary>
	private int dataSort(TopArenaProxy.FightLogData a, TopArenaProxy.FightLogData b)
	{
		// Sorts in descending order of dwTime, so a later time sorts first, and equal times
		// compare as 0.
		if(a.fightLog.dwTime==b.fightLog.dwTime)
		{
			return 0;
		}
		return (-a.fightLog.dwTime.CompareTo(b.fightLog.dwTime)); 
	}
	/// <summary>
	/// 势力战排序
	/// </summary>
	private int dataSort2(TopArenaProxy.FightLogData a, TopArenaProxy.FightLogData b)
	{
		if (a.fightLog.dwTime == b.fightLog.dwTime)
		{
			return 0;
		}
		return (-a.fightLog.dwTime.CompareTo(b.fightLog.dwTime));
	}
}

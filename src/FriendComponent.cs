/*
 * Shows the friend list from a uid-keyed dictionary. Clicking an item remembers its row and
 * requests that friend's hero. ShowDetail later opens the detail panel for the remembered row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
public class FriendComponent : MonoBehaviour {

	private List<NGTFriend> m_freindList=new List<NGTFriend>();
	public UILabel m_null;
	public FriendDetailComponent detailComp;

	public PUIWrapContent m_PUI;

	private int clickIndex;

	public bool haveClickDetail = false;

	public void Init(Dictionary<uint,NGTFriend> friendDic)
	{
		m_freindList.Clear();
		m_freindList.AddRange(friendDic.Values);
		PublicFunction.SetPUIWrapContent(m_PUI,false,m_freindList.Count,5,null,InitItemData);
		if (m_freindList.Count == 0){
			m_null.text = Game.GetLanguageByKey("Friend00020");
		}else{
			m_null.text = string.Empty;
		}
	}


	public void ShowDetail()
	{
		detailComp.gameObject.SetActive(true);
		// The panel is shown even when the remembered row no longer exists after a refresh. It
		// then keeps the previous friend's data.
		if(clickIndex < m_freindList.Count)
		{
			detailComp.Init(m_freindList[clickIndex]);
		}
	}

	void ClickItem(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// Set here and never cleared in this class.
		haveClickDetail = true;
		uint uid =0;
		uid = obj.GetComponentInChildren<FriendItem>().friendData.idnm.uid;
		clickIndex = obj.GetComponentInChildren<FriendItem>().m_index;
		List<uint>uidlist=new List<uint>();
		uidlist.Add(uid);

		FriendProxy.SendReqEmployObserve(uidlist);
	
	}

	private void InitItemData(GameObject item ,int index)
	{
		item.GetComponentInChildren<FriendItem>().Init(FriendItem.FriendListType.Friend,m_freindList[index],index);
	}
}

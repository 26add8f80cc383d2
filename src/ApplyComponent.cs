/*
 * Lists pending friend applications followed by temporary entries in one scrolling list, and lets
 * temporary entries be removed locally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class ApplyComponent : MonoBehaviour
{
	public GameObject m_deleteAll;
	public PUIWrapContent m_PUI;
	private List<NGTFriend> m_freindList=new List<NGTFriend>();
	private int friendDicCount;
	private int tempDicCount;
	private void Start()
	{
		UIEventListener.Get(m_deleteAll).onClick = onClickDeleteAll;
	}

	public void Init(FriendProxy proxy)
	{
		Dictionary<uint, NGTInviter> dic = proxy.ApplyDic;
		Dictionary<uint, NGTFriend> tempDic = proxy.TempApplyDic;
		m_freindList.Clear();
		// The list holds the ApplyDic inviters first, then the TempApplyDic friends, and the saved
		// count marks where the first part ends. For example, 3 applications and 2 temporary
		// entries make rows 0 to 2 application rows and rows 3 to 4 temporary rows.
		friendDicCount = dic.Count;
		tempDicCount = tempDic.Count;
		foreach (NGTInviter var in dic.Values) {
			m_freindList.Add(var.inviter);
		}
		m_freindList.AddRange(tempDic.Values);
		PublicFunction.SetPUIWrapContent(m_PUI,false,m_freindList.Count,4,null,InitItemData);
	}

	private void onClickDeleteAll(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// Sent only when real applications exist; temporary rows are not touched.
		if (friendDicCount!=0)
		{
			FriendProxy.SendReqFriendReply(0,2);
		}
	}
	

	private void InitItemData(GameObject item ,int index)
	{
		if(index<friendDicCount)
		{
			item.GetComponentInChildren<FriendItem>().Init(FriendItem.FriendListType.Apply,m_freindList[index],index);
		}
		else if(index>=friendDicCount)
		{
			item.GetComponentInChildren<FriendItem>().Init(FriendItem.FriendListType.TempApply,m_freindList[index],index,this);
		}
	}

	public void DeletTemp(uint uid)
	{
		FriendProxy proxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		// A uid found in both dictionaries is removed from each, and the list is rebuilt after
		// each removal.
		if (proxy.TempApplyDic != null && proxy.TempApplyDic.ContainsKey(uid))
		{
			proxy.TempApplyDic.Remove(uid);
			Init(proxy);
		}
		if (proxy.TempApplyRefuseDic != null && proxy.TempApplyRefuseDic.ContainsKey(uid))
		{
			proxy.TempApplyRefuseDic.Remove(uid);
			Init(proxy);
		}
	}
}

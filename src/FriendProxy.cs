/*
 * Keeps the client's copies of friends, suggested friends, incoming friend requests, the last
 * search result and the friend heroes that can be borrowed, and exchanges the matching friend and
 * employ messages with the game server. HandleMSG sends each subscribed command to a handler. On a
 * zero error code the handler decodes the body, updates the dictionaries and sends the same
 * command ID back out as a notification so windows can redraw. The static SendReq methods store
 * the target uid and request kind in shared static fields, and the ack handlers act only on
 * answers that match them. Loading is a chain: the friend list ack requests employ data, and that
 * ack requests observation of the heroes of friends still under the fight limit.
 */
using SanGuo.Protocol;
using System.Collections.Generic;
using System.IO;
using SanGuo.DB;

public class FriendProxy: NetProxy
{
	/// <summary>
	/// Key that FriendWnd and other code pass to Facade.RetrieveProxy to get this proxy.
	/// </summary>
	public static string NAME = "FriendProxy";   
	
	/// <summary>
	/// Set only by the employ data handler, not the friend list handler, so it turns true only
	/// after both the friend list and employ data acks have arrived; FriendWnd checks it before
	/// showing itself.
	/// </summary>
	private bool m_isRecvFriendData = false;
	
	private bool m_isRecvRefsData = false;
	
	private bool m_isRecvApplyData = false;

	/// <summary>
	/// Loaded from resetrefscnt by the friend data and pay-refs acks, and set to zero by the reset
	/// notice.
	/// </summary>
	public uint useRefsTimes = 0;
	
	/// <summary>
	/// Keyed by idnm.uid; a full friend data ack rebuilds it, and later notices add or remove
	/// single entries.
	/// </summary>
	private Dictionary<uint, NGTFriend> m_friendDic = new Dictionary<uint, NGTFriend>();
    public Dictionary<uint, NGTFriend> FriendDic
    {
        get { return m_friendDic; }
    }

	/// <summary>
	/// Suggested friends keyed by idnm.uid; their flag moves between InviteTo and None as invites,
	/// refusals and deletions arrive.
	/// </summary>
	private Dictionary<uint, NGTFriend> m_refDic = new Dictionary<uint, NGTFriend>();
    public Dictionary<uint, NGTFriend> RefDic
    {
        get { return m_refDic; }
    }
	
	/// <summary>
	/// Incoming requests keyed by inviter.idnm.uid; an agreed request's inviter is copied into
	/// m_friendDic.
	/// </summary>
	private Dictionary<uint, NGTInviter> m_applyDic = new Dictionary<uint, NGTInviter>();
    public Dictionary<uint, NGTInviter> ApplyDic
    {
        get { return m_applyDic; }
    }

	/// <summary>
	/// The new-friend notice adds entries here only when the uid is absent; the setter lets outside
	/// code swap the whole dictionary.
	/// </summary>
	private Dictionary<uint, NGTFriend> m_tempApplyDic = new Dictionary<uint, NGTFriend>();
    public Dictionary<uint, NGTFriend> TempApplyDic
    {
        get { return m_tempApplyDic; }
        set { m_tempApplyDic = value; }
    }
	
	private Dictionary<uint, NGTFriendIDName> m_tempApplyRefuseDic = new Dictionary<uint, NGTFriendIDName>();
    public Dictionary<uint, NGTFriendIDName> TempApplyRefuseDic
    {
        get { return m_tempApplyRefuseDic; }
        set { m_tempApplyRefuseDic = value; }
    }

	/// <summary>
	/// Null until the first matching search ack; invite and delete handling update its flag in
	/// place.
	/// </summary>
	private NGTFriend m_searchFri;
    public NGTFriend SearchFri
    {
        get { return m_searchFri; }
    }
	
	/// <summary>
	/// The whole last employ data ack; ClearFriendHero adds to its employees' fighttimes locally,
	/// and the employ change ack overwrites heroid.
	/// </summary>
	private NGAckEmployData m_empolyData;
    public NGAckEmployData EmpolyData
    {
        get { return m_empolyData; }
    }
	
	/// <summary>
	/// One entry per observed hero uid; use turns true once that uid's fighttimes reaches the limit
	/// parsed from role base 215, or when the friend is removed by a delete ack.
	/// </summary>
	private List<FriendEmployHero> m_frEmployHero = new List<FriendEmployHero>();
    public List<FriendEmployHero> FrEmployHero
    {
        get { return m_frEmployHero; }
    }

	public bool IsRecvFriendData
	{
		get { return m_isRecvFriendData; }
	}
	
	public bool IsRecvRefsData
	{
		get { return m_isRecvRefsData; }
	}
	
	public bool IsRecvApplyData
	{
		get { return m_isRecvApplyData; }
	}
	
	/// <summary>
	/// Returns the fixed command list at the end of the class, which decides which commands reach
	/// HandleMSG.
	/// </summary>
	public override IList<int> ListMSGInterests()
	{
        return mListMSGInterests;
	}
	
	/// <summary>
	/// Parses the Value of role base row 206 as an int and returns true when the player's level is
	/// at least that; e.g. Value "20" and level 19 gives false. Returns false when the row or
	/// PlayerProxy is missing.
	/// </summary>
	public bool IsOpen()
	{
		RoleBase roleBase = DBStore.instance.getRoleBase(206);
		
		PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		
		if (roleBase != null && playerProxy != null)
		{
			return playerProxy.level >= int.Parse(roleBase.Value);
		}
		return false;
	}
	
	public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
	{
		// Notifications whose body is not NetEventData are dropped without any handler running.
		NetEventData data = notification.Body as NetEventData;
		
		if (data != null)
		{
			switch ((CommandID)notification.ID)
			{
				case CommandID.CMD_MSG_FRIEND_ACK_DATA://新增好友数据返回
					handleAckFriendData(data);
					break;

				case CommandID.CMD_MSG_FRIEND_ACK_GETREFS://获取推荐好友返回
					handleAckFriendGetrefs(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_ACK_PAYREFS://刷新推荐列表返回
					handleAckFriendPayrefs(data);
					break;

				case CommandID.CMD_MSG_FRIEND_ACK_INVITE://发送好友邀请返回
					handleAckFriendInvite(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_ACK_REPLY://回复好友邀请返回
					handleAckFriendReply(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_ACK_DELETE://删除好友返回
					handleAckFriendDelete(data);
					break;

				case CommandID.CMD_MSG_FRIEND_ACK_RECVS://获取好友申请列表返回
					handleAckFriendRecvs(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_ACK_SEARCH://查找好友返回
					handleAckFriendSearch(data);
					break;
				
				case CommandID.CMD_MSG_EMPLOY_ACK_DATA://佣兵数据返回
					handleAckEmployData(data);
					break;
				
				case CommandID.CMD_MSG_EMPLOY_ACK_OBSERVE://观察佣兵返回
					handleAckEmployObserve(data);
					break;
				
				case CommandID.CMD_MSG_EMPLOY_ACK_CHANGE://雇佣/解雇佣兵返回
					handleAckEmployChange(data);
					break;

				case CommandID.CMD_MSG_EMPLOY_ACK_FORM://切换佣兵阵型返回
					HandleAckEmployForm(data);
					break;
				
				// A load notice triggers a full reload: the friend list, which chains to employ
				// data, and the whole request list (latesttime 0).
				case CommandID.CMD_MSG_FRIEND_NTY_LOAD:
					if (data.head.uMsgErrno == 0)
					{
						SendReqFriendData();
						SendReqFriendRecvs(0);
					}
					break;
				
				case CommandID.CMD_MSG_FRIEND_NTY_REFUSE://通知被邀请方[拒绝好友]列表改变返回
					handleFriendRefuseNtf(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_NTY_INVITE://通知的到好友申请返回
					handleFriendInviteNtf(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_NTY_NEW://通知好友数据增加返回
					handleFriendNewNtf(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_NTY_STATUS://通知好友状态改变返回
					handleFriendStatusNtf(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_NTY_DELETE://通知好友被删除返回
					handleFriendDeleteNtf(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_NTY_DATA://通知好友数据返回
					handleFriendDataNtf(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_NTY_REFS://通知推荐好友列表改变返回
					handleFriendRefsNtf(data);
					break;
				
				case CommandID.CMD_MSG_FRIEND_NTY_RESET://通知成功刷新推荐好友返回
					handleFriendResetNtf(data);
					break;
				
				// Requesting friend data again also re-requests employ data, through
				// handleAckFriendData.
				case CommandID.CMD_MSG_EMPLOY_NTY_LOAD://佣兵数据更新通知
					SendReqFriendData();
					break;
				
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Rebuilds the friend list from scratch; if a uid appears twice the later entry wins. It sends
	/// no notification itself, since windows are told only once the employ data it asks for has
	/// arrived.
	/// </summary>
	private void handleAckFriendData(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckFriendData ack = new NGAckFriendData();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);

			m_friendDic.Clear();

			foreach (NGTFriend var in ack.friendsList)
			{
				m_friendDic[var.idnm.uid] = var;
			}
			
			useRefsTimes = ack.resetrefscnt;
			
			SendReqEmployData();
		}
	}
	
	/// <summary>
	/// Replaces the suggestion list without touching useRefsTimes, unlike the pay-refs ack below.
	/// </summary>
	private void handleAckFriendGetrefs(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckFriendGetRefs ack = new NGAckFriendGetRefs();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			m_refDic.Clear();
			
			foreach (NGTFriend var in ack.refList)
			{
				m_refDic[var.idnm.uid] = var;
			}
			
			m_isRecvRefsData = true;
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_ACK_GETREFS);
		}
	}
	
	/// <summary>
	/// Same rebuild as the get-refs ack, but it also takes the server's refresh count into
	/// useRefsTimes.
	/// </summary>
	private void handleAckFriendPayrefs(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckFirendRefs ack = new NGAckFirendRefs();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			m_refDic.Clear();

			foreach (NGTFriend var in ack.refsList)
			{
				m_refDic[var.idnm.uid] = var;
			}
			
			useRefsTimes = ack.resetrefscnt;
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_ACK_PAYREFS);
		}
	}

	
	
	/// <summary>
	/// Target of the last reply; it is kept apart from handleFriendUID so that answering a request
	/// does not change the uid a pending invite, delete, search or change is matched against.
	/// </summary>
	private static uint handleReplyUID;
	
	/// <summary>
	/// Uid of the last invite, delete, search or employ change request; the acks for those compare
	/// their uid against it.
	/// </summary>
	private static uint handleFriendUID;
	
	/// <summary>
	/// Kind of the last request that set it. Only the latest kind is kept, so any later SendReq
	/// that sets it, SendReqEmployObserve included, makes the acks for the earlier kind be ignored.
	/// </summary>
	private static UIDType UIDtype = UIDType.Delete;
	
	/// <summary>
	/// Applied only while the last request was an invite to this same uid; it marks the suggestion
	/// and search entries as InviteTo, then shows tip Friend00015.
	/// </summary>
	private void handleAckFriendInvite(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGReqAckFriendInvite ack = new NGReqAckFriendInvite();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);

			if (UIDtype == UIDType.Apply && ack.uid == handleFriendUID)
			{
			if (m_refDic.ContainsKey(handleFriendUID))
			{
				m_refDic[handleFriendUID].flag = (byte)FriendFlag.InviteTo;
			}
			
			if (m_searchFri != null && m_searchFri.idnm.uid == handleFriendUID)
			{
				m_searchFri.flag = (byte)FriendFlag.InviteTo;
			}
			
				SendNotification((int)CommandID.CMD_MSG_FRIEND_ACK_INVITE);
				
				SendNotification(TipLayerState.TlsTop, Game.GetLanguageByKey("Friend00015"));
			}
		}
	}
	
	/// <summary>
	/// Matched against handleReplyUID only, since replies don't set UIDtype. The FRIEND_ACK_REPLY
	/// notification goes out for every cmd value, the unknown ones included.
	/// </summary>
	private void handleAckFriendReply(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGReqAckFriendReply ack = new NGReqAckFriendReply();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			if (ack.uid == handleReplyUID)
			{
				switch ((FriendReply)ack.cmd)
				{
					case FriendReply.Agree://同意
						if (!m_friendDic.ContainsKey(handleReplyUID) && m_applyDic.ContainsKey(handleReplyUID))
						{
							// The accepted inviter's data becomes the friend entry, and only when
							// no entry for that uid exists yet.
							m_friendDic[handleReplyUID] = m_applyDic[handleReplyUID].inviter;
						}
						if (m_applyDic.ContainsKey(handleReplyUID))
						{
							m_applyDic.Remove(ack.uid);
							
							SendNotification(TipLayerState.TlsTop, Game.GetLanguageByKey("Friend00031"));
						}
						// Asks for the new friend's heroes; this also sets UIDtype to Employ.
						List<uint> ids = new List<uint>();
						ids.Add(handleReplyUID);
						SendReqEmployObserve(ids);
						break;
					case FriendReply.Refuse://拒绝
						if (m_applyDic.ContainsKey(ack.uid))
						{
							m_applyDic.Remove(ack.uid);
							
							SendNotification(TipLayerState.TlsTop, Game.GetLanguageByKey("Friend00029"));
						}
						break;
					case FriendReply.AllRefuse://全部拒绝
						// AllRefuse empties the whole request list, whatever uid the ack carries.
						m_applyDic.Clear();
						
						SendNotification(TipLayerState.TlsTop, Game.GetLanguageByKey("Friend00030"));
						break;
					default:
						break;
				}
			
				SendNotification((int)CommandID.CMD_MSG_FRIEND_ACK_REPLY);
			}
		}
	}

	/// <summary>
	/// The delete ack has the same uid-only body as an invite, so it is decoded with the invite
	/// type.
	/// </summary>
	private void handleAckFriendDelete(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGReqAckFriendInvite ack = new NGReqAckFriendInvite();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);

			if (UIDtype == UIDType.Delete && ack.uid == handleFriendUID)
			{
				if (m_friendDic.ContainsKey(handleFriendUID))
				{
					m_friendDic.Remove(handleFriendUID);
				}
				
				if (m_refDic.ContainsKey(handleFriendUID))
				{
					m_refDic[handleFriendUID].flag = (byte)FriendFlag.None;
				}
				
				if (m_searchFri != null && m_searchFri.idnm.uid == handleFriendUID)
				{
					m_searchFri.flag = (byte)FriendFlag.None;
				}
				
				// Hero entries of the removed friend are only marked use=true and stay in the
				// list; the delete notice removes them instead.
				if (m_frEmployHero.Count > 0)
				{
					for (int i = m_frEmployHero.Count - 1; i >= 0; i--)
					{
						if (m_frEmployHero[i].heroData.uid == ack.uid)
						{
							m_frEmployHero[i].use = true;	
						}	
					}
				}

				SendNotification((int)CommandID.CMD_MSG_FRIEND_ACK_DELETE);
				
				SendNotification(TipLayerState.TlsTop, Game.GetLanguageByKey("Friend00016"));
			}
		}
	}
	
	
	private void handleAckFriendSearch(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGReqAckFriendSearch ack = new NGReqAckFriendSearch();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);

			// The result is kept only if the last request was a search for exactly this uid; the
			// window then shows it through ShowSearch.
			if (UIDtype == UIDType.Searth && ack.friend.idnm.uid == handleFriendUID)
			{
				m_searchFri = ack.friend;

				SendNotification((int)CommandID.CMD_MSG_FRIEND_ACK_SEARCH);
			}
		}
	}
	
	private void handleAckFriendRecvs(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckFriendRecvs ack = new NGAckFriendRecvs();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);

			// The request list is replaced wholesale; a uid that is no longer present disappears.
			m_applyDic.Clear();

			foreach (NGTInviter var in ack.recvsList)
			{
				m_applyDic[var.inviter.idnm.uid] = var;
			}
			
			m_isRecvApplyData = true;
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_ACK_RECVS);
		}
	}
	
	/// <summary>
	/// Stores the employ data, then observes every friend whose fight count is still under the
	/// limit. Example: friends {10, 11}, employees [{uid 10, fighttimes 3}], limit 3: uid 10 is
	/// dropped and only [11] is observed.
	/// </summary>
	private void handleAckEmployData(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckEmployData ack = new NGAckEmployData();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			m_empolyData = ack;
			
			// A fresh copy of the friend uids, so removing entries below leaves m_friendDic
			// untouched.
			fightPlayerIDList = new List<uint>(m_friendDic.Keys);
			
			if (ack.employees.Count > 0)
			{
				for (int i = 0; i < ack.employees.Count; i++)
				{
					if (fightPlayerIDList.Count > 0)
					{
						for (int k = fightPlayerIDList.Count - 1; k >= 0; k--)
						{
							if (fightPlayerIDList[k] == ack.employees[i].uid)
							{
								// uint.Parse throws unless role base 215's Value is a plain
								// unsigned number.
								if (ack.employees[i].fighttimes >= uint.Parse(DBStore.instance.getRoleBase(215).Value))
								{
									fightPlayerIDList.RemoveAt(k);
								}
							}
						}
					}
				}
			}

			// No observe request is sent when every friend has reached the limit or there are no
			// friends.
			if (fightPlayerIDList.Count > 0)
			{
				SendReqEmployObserve(fightPlayerIDList);
			}
			
			// Set here rather than in the friend list handler, so the friend data notification,
			// which FriendWnd uses to Init, waits for the employ data as well.
			m_isRecvFriendData = true;
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_ACK_DATA);
		}
	}
	
	/// <summary>
	/// Merges the observed heroes into m_frEmployHero. A known uid gets fresh heroData and keeps
	/// its use flag. A new uid gets use set from its fighttimes against the limit.
	/// </summary>
	private void handleAckEmployObserve(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckEmployObserve ack = new NGAckEmployObserve();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);

			if (UIDtype == UIDType.Employ)
			{
				
				if (ack.hero.Count > 0)
				{
					for (int i = 0; i < ack.hero.Count; i++)
					{
						bool haveHero = false;
						if (m_frEmployHero.Count > 0)
						{
							for (int k = 0; k < m_frEmployHero.Count; k++)
							{
								if (m_frEmployHero[k].heroData.uid == ack.hero[i].uid)
								{
									haveHero = true;
									m_frEmployHero[k].heroData = ack.hero[i];
									break;
								}
							}
						}
						
						if (!haveHero)
						{
							FriendEmployHero employ = new FriendEmployHero();
							employ.heroData = ack.hero[i];
							employ.use = false;

							// Relies on m_empolyData having been set by an employ data ack before
							// this observe ack.
							if (m_empolyData.employees.Count > 0)
							{
								for (int k = 0; k < m_empolyData.employees.Count; k++)
								{
									if (m_empolyData.employees[k].uid == ack.hero[i].uid)
									{
										if (m_empolyData.employees[k].fighttimes >= uint.Parse(DBStore.instance.getRoleBase(215).Value))
										{
											employ.use = true;
										}
									}
								}
							}
							m_frEmployHero.Add(employ);
						}
					}
				}
				
				// Sent whenever UIDtype is Employ, even if the ack carried no heroes.
				SendNotification((int)CommandID.CMD_MSG_EMPLOY_ACK_OBSERVE);
			}
		}
	}
	
	private void handleAckEmployChange(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGReqAckEmployChange ack = new NGReqAckEmployChange();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);

			// On a match heroid is set to the requested uid, and FriendWnd redraws the icon.
			if (UIDtype == UIDType.EmployChange && ack.uid == handleFriendUID)
			{
				m_empolyData.heroid = handleFriendUID;

				SendNotification((int)CommandID.CMD_MSG_EMPLOY_ACK_CHANGE); 
			}
		}
	}
	
	/// <summary>
	/// Rebuilds fightPlayerList from the form's uids, widened to ulong, for ClearFriendHero to
	/// count later.
	/// </summary>
	private void HandleAckEmployForm(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckEmployForm ack = new NGAckEmployForm();

			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			fightPlayerList.Clear();
			if (ack.mefs.Count > 0)
			{
				for (int i = 0; i < ack.mefs.Count; i++)
				{
					fightPlayerList.Add((ulong)ack.mefs[i].uid);
				}
			}

			SendNotification((int)CommandID.CMD_MSG_EMPLOY_ACK_FORM);
		}
		else if (data.head.uMsgErrno == 59910 || data.head.uMsgErrno == 59907  || data.head.uMsgErrno == 59912)
		{
			// For error codes 59910, 59907 and 59912 the whole friend, employ and observe chain is
			// reloaded instead.
			SendReqFriendData();
		}
	}
	
	private void handleFriendRefuseNtf(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGFriendRefuseNtf ack = new NGFriendRefuseNtf();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			// A refused invite only puts the suggestion flag back to None; the notice goes out
			// even when the uid is not suggested.
			uint uid = ack.refuse.uid;
			
			if (m_refDic.ContainsKey(uid))
			{
				m_refDic[uid].flag = (byte)FriendFlag.None;
			}
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_NTY_REFUSE);
		}
	}
	
	private void handleFriendInviteNtf(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			// The invite body is not decoded; the whole request list is fetched again from
			// latesttime 0.
			uint latesttime = 0;
			SendReqFriendRecvs(latesttime);
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_NTY_INVITE);
			
			// Raises the unread count, and the main menu guide notification lets the menu show it.
			notReadNtyCount++;
			SendNotification(MainGameGuide.MainMenuGuide);
		}
	}
	
	private void handleFriendNewNtf(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGFriendNewNtf ack = new NGFriendNewNtf();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			// A new friend is added where missing, its request is dropped, and its heroes are
			// observed right away.
			uint uid = ack.newFriend.idnm.uid;

			if (!m_tempApplyDic.ContainsKey(uid))
			{
				m_tempApplyDic[uid] = ack.newFriend;
			}
			
			if (!m_friendDic.ContainsKey(uid))
			{
				m_friendDic[uid] = ack.newFriend;
			}
			
			if (m_applyDic.ContainsKey(uid))
			{
				m_applyDic.Remove(uid);
			}
			
			List<uint> ids = new List<uint>();
			ids.Add(uid);
			SendReqEmployObserve(ids);
			
			notReadNtyCount++;
			SendNotification(MainGameGuide.MainMenuGuide);
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_NTY_NEW);
		}
	}
	
	private void handleFriendStatusNtf(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGFriendStatusNtf ack = new NGFriendStatusNtf();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			if (m_friendDic.ContainsKey(ack.uid))
			{
				NGTFriend tf = m_friendDic[ack.uid];
				
				// cmd 0 sets offline to 0 and cmd 1 stores the current server time. Other values
				// change nothing, but the notification still goes out.
				if (ack.cmd == 0)
				{
					tf.offline = 0;
				}
				
				if (ack.cmd == 1)
				{
					tf.offline = (uint)Game.GetTimeManager().serverTime;
				}
			}

			SendNotification((int)CommandID.CMD_MSG_FRIEND_NTY_STATUS);
		}
	}
	
	/// <summary>
	/// Matches the delete ack, except that hero entries are removed here; the loop runs backwards
	/// so RemoveAt does not skip the entry that slides into index i.
	/// </summary>
	private void handleFriendDeleteNtf(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGFriendDeleteNtf ack = new NGFriendDeleteNtf();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			uint uid = ack.uid;
			
			if (m_friendDic.ContainsKey(uid))
			{
				m_friendDic.Remove(uid);
			}
			
			if (m_refDic.ContainsKey(uid))
			{
				m_refDic[uid].flag = (byte)FriendFlag.None;
			}
				
			if (m_searchFri != null && m_searchFri.idnm.uid == uid)
			{
				m_searchFri.flag = (byte)FriendFlag.None;
			}
			
			if (m_frEmployHero.Count > 0)
			{
				for (int i = m_frEmployHero.Count - 1; i >= 0; i--)
				{
					if (m_frEmployHero[i].heroData.uid == ack.uid)
					{
						m_frEmployHero.RemoveAt(i);	
					}	
				}
			}

			SendNotification((int)CommandID.CMD_MSG_FRIEND_NTY_DELETE);
		}
	}
	
	private void handleFriendDataNtf(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGFrienddataNtf ack = new NGFrienddataNtf();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			uint uid = ack.mf.idnm.uid;
			
			// Adds the friend only when unknown; an existing entry is not overwritten with the
			// notice's data.
			if (!m_friendDic.ContainsKey(uid))
			{
				m_friendDic[uid] = ack.mf;
			}
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_NTY_DATA);
		}
	}
	
	private void handleFriendRefsNtf(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGFriendRefsNtf ack = new NGFriendRefsNtf();
			
			CommonFunc.ReadMSGByStream(ack, data.buf);
			
			uint uid = ack.idnm.idnm.uid;
			
			// Same rule for suggestions: a uid already suggested keeps its current entry and flag.
			if (!m_refDic.ContainsKey(uid))
			{
				m_refDic[uid] = ack.idnm;
			}
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_NTY_REFS);
		}
	}
	
	private void handleFriendResetNtf(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			useRefsTimes = 0;
			
			SendNotification((int)CommandID.CMD_MSG_FRIEND_NTY_RESET);
		}
	}
	
	/// <summary>
	/// A null stream sends the command with no body.
	/// </summary>
	public static void SendReqFriendData()
	{
		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(null, (int)CommandID.CMD_MSG_FRIEND_REQ_DATA, NetTypeDefine.nty_game);
	}

	public static void SendReqFriendGetrefs()
	{
		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(null, (int)CommandID.CMD_MSG_FRIEND_REQ_GETREFS, NetTypeDefine.nty_game);
	}
	
	public static void SendReqFriendPayrefs()
	{
		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(null, (int)CommandID.CMD_MSG_FRIEND_REQ_PAYREFS, NetTypeDefine.nty_game);
	}
	
	public static void SendReqFriendLoad()
	{
		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(null, (int)CommandID.CMD_MSG_FRIEND_REQ_LOAD, NetTypeDefine.nty_game);
	}

	public static void SendReqFriendInvite(uint uid)
	{
		NGReqAckFriendInvite req = new NGReqAckFriendInvite();

		req.uid = uid;
		// The target and kind are stored before sending, so the ack can be matched even if it
		// arrives quickly.
		handleFriendUID = uid;
		UIDtype = UIDType.Apply;
		
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckFriendInvite>(req);

		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(stream, (int)CommandID.CMD_MSG_FRIEND_REQ_INVITE, NetTypeDefine.nty_game);	
		stream = null;
		req = null;
	}

	public static void SendReqFriendReply(uint uid, int statu)
	{
		NGReqAckFriendReply req = new NGReqAckFriendReply();
		
		req.uid = uid;
		// statu is cut to a byte, and the reply ack reads it back as a FriendReply value.
		req.cmd = (byte)statu;
		
		handleReplyUID = uid;
		
		UnityEngine.Debug.Log("----------------------------------send id-----------=" + handleReplyUID);
		
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckFriendReply>(req);

		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(stream, (int)CommandID.CMD_MSG_FRIEND_REQ_REPLY, NetTypeDefine.nty_game);	
		stream = null;
		req = null;
	}

	public static void SendReqFriendDelete(uint uid)
	{
		NGReqAckFriendInvite req = new NGReqAckFriendInvite();

		req.uid = uid;
		handleFriendUID = uid;
		UIDtype = UIDType.Delete;

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckFriendInvite>(req);

		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(stream, (int)CommandID.CMD_MSG_FRIEND_REQ_DELETE, NetTypeDefine.nty_game);	
		req = null;
	}

	public static void SendReqFriendSearch(uint uid)
	{
		NGReqAckFriendInvite req = new NGReqAckFriendInvite();

		req.uid = uid;
		handleFriendUID = uid;
		UIDtype = UIDType.Searth;

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckFriendInvite>(req);

		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(stream, (int)CommandID.CMD_MSG_FRIEND_REQ_SEARCH, NetTypeDefine.nty_game);	
		stream = null;
		req = null;
	}

	/// <summary>
	/// latesttime is passed through to the server; every caller in this class passes 0, which asks
	/// for the whole list.
	/// </summary>
	public static void SendReqFriendRecvs(uint latesttime)
	{
		NGReqFriendRecvs req = new NGReqFriendRecvs();
		
		req.latesttime = latesttime;
		
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqFriendRecvs>(req);

		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(stream, (int)CommandID.CMD_MSG_FRIEND_REQ_RECVS, NetTypeDefine.nty_game);	
		stream = null;
		req = null;
	}

	private static void SendReqEmployData()
	{
		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(null, (int)CommandID.CMD_MSG_EMPLOY_REQ_DATA, NetTypeDefine.nty_game);
	}
	
	/// <summary>
	/// Copies the uids into the request and sets UIDtype to Employ, leaving handleFriendUID
	/// unchanged.
	/// </summary>
	public static void SendReqEmployObserve(List<uint> uids)
	{
		NGReqEmployObserve req = new NGReqEmployObserve();
		
		for (int i = 0; i < uids.Count; i++)
		{
			req.uids.Add(uids[i]);
		}
		
		UIDtype = UIDType.Employ;
		
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqEmployObserve>(req);

		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(stream, (int)CommandID.CMD_MSG_EMPLOY_REQ_OBSERVE, NetTypeDefine.nty_game);	
		stream = null;
		req = null;
	}
	
	public static void SendReqEmployChange(uint uid)
	{
		NGReqAckEmployChange req = new NGReqAckEmployChange();

		req.uid = uid;
		handleFriendUID = uid;
		UIDtype = UIDType.EmployChange;

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckEmployChange>(req);

		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(stream, (int)CommandID.CMD_MSG_EMPLOY_REQ_CHANGE, NetTypeDefine.nty_game);	
		stream = null;
		req = null;
	}
	
	/// <summary>
	/// An empty form is still sent as one all-zero entry, so mefs never goes out empty.
	/// </summary>
	public static void SendReqEmployForm(List<MsgEmployForm> form, byte type)
	{
		NGReqEmployForm req = new NGReqEmployForm();
		
		req.type = type;

        if (form.Count > 0)
		{
			for (int i = 0; i < form.Count; i++)
			{
				req.mefs.Add(form[i]);
			}
		}
		else
		{
			MsgEmployForm pos = new MsgEmployForm();
            pos.heroID = 0;
            pos.pos = 0;
            pos.uid = 0;
			req.mefs.Add(pos);	
		}

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqEmployForm>(req);

		NetManager netMgr = Game.GetNetManager();
			
		netMgr.SendProtocolToGS(stream, (int)CommandID.CMD_MSG_EMPLOY_REQ_FORM, NetTypeDefine.nty_game);	
		stream = null;
		req = null;
	}
	
	/// <summary>
	/// Pairs an observed hero with the use flag that the limit checks and delete handling set.
	/// </summary>
	public class FriendEmployHero
	{
		public NGTEmployHero heroData = new NGTEmployHero();
		public bool use = false;
	}
	
	/// <summary>
	/// Each ack handler checks for its own value before applying a result.
	/// </summary>
	public enum UIDType : int
	{
		Delete = 0,
		Apply = 1,
		Employ = 2,
		EmployChange = 3,
		Reply = 4,
		Searth = 5,
	}
	
	/// <summary>
	/// Holds the uids of the last employ form ack until ClearFriendHero counts them.
	/// </summary>
	private List<ulong> fightPlayerList = new List<ulong>();
	
	/// <summary>
	/// For each uid in fightPlayerList it adds one to the matching employees' fighttimes, or
	/// appends a new entry with 1. It then clears the list and marks heroes use=true once they
	/// reach the limit. Example: limit 2, list [10], employees [{10, 1}]: fighttimes becomes 2 and
	/// heroes with uid 10 get use true.
	/// </summary>
	public void ClearFriendHero()
	{
		if (fightPlayerList.Count > 0)
		{
			for (int i = 0; i < fightPlayerList.Count; i++)
			{
				// When no heroes have been observed, nothing is counted, but the list is still
				// cleared below.
				if (m_frEmployHero.Count > 0)
				{
					if (m_empolyData.employees.Count > 0)
					{
						bool changeData = false;
						for (int k = 0; k < m_empolyData.employees.Count; k++)
						{
							if (m_empolyData.employees[k].uid == fightPlayerList[i])
							{
								changeData = true;
								m_empolyData.employees[k].fighttimes += 1;
							}
						}
						
						if (!changeData)
						{
							NGTEmployee em = new NGTEmployee();
							em.uid = (uint)fightPlayerList[i];
							em.fighttimes = 1;
							m_empolyData.employees.Add(em);
						}
					}
					else
					{
						NGTEmployee em = new NGTEmployee();
						em.uid = (uint)fightPlayerList[i];
						em.fighttimes = 1;
						m_empolyData.employees.Add(em);
					}
				}
			}
			
			fightPlayerList.Clear();
			
            if (m_empolyData.employees.Count > 0)
            {
                for (int k = 0; k < m_empolyData.employees.Count; k++)
                {
                    for (int i = m_frEmployHero.Count - 1; i >= 0; i--)
                    {
                       if (m_frEmployHero[i].heroData.uid == m_empolyData.employees[k].uid)
			            {
			                if (m_empolyData.employees[k].fighttimes >= uint.Parse(DBStore.instance.getRoleBase(215).Value))
	                        {
	                            m_frEmployHero[i].use = true;
	                        }
			            }	
                    }
                }
            }
		}
	}
	
	/// <summary>
	/// Rebuilt from the friend keys on every employ data ack.
	/// </summary>
	private List<uint> fightPlayerIDList;
	
	/// <summary>
	/// Raised by the invite and new-friend notices; this class never lowers it.
	/// </summary>
	public int notReadNtyCount = 0;
	
	/// <summary>
	/// A command left out of this list never reaches HandleMSG's switch.
	/// </summary>
	private List<int> mListMSGInterests = new List<int>()
	{
		(int)CommandID.CMD_MSG_FRIEND_ACK_DATA,
		(int)CommandID.CMD_MSG_FRIEND_ACK_GETREFS,
		(int)CommandID.CMD_MSG_FRIEND_ACK_PAYREFS,
		(int)CommandID.CMD_MSG_FRIEND_ACK_INVITE,
		(int)CommandID.CMD_MSG_FRIEND_ACK_REPLY,
		(int)CommandID.CMD_MSG_FRIEND_ACK_DELETE,
		(int)CommandID.CMD_MSG_FRIEND_ACK_RECVS,
		(int)CommandID.CMD_MSG_FRIEND_ACK_SEARCH,
		(int)CommandID.CMD_MSG_EMPLOY_ACK_DATA,
		(int)CommandID.CMD_MSG_EMPLOY_ACK_OBSERVE,
		(int)CommandID.CMD_MSG_EMPLOY_ACK_CHANGE,
	    (int)CommandID.CMD_MSG_EMPLOY_ACK_FORM,
		
		
		(int)CommandID.CMD_MSG_FRIEND_NTY_LOAD,
		(int)CommandID.CMD_MSG_FRIEND_NTY_REFUSE,
		(int)CommandID.CMD_MSG_FRIEND_NTY_INVITE,
		(int)CommandID.CMD_MSG_FRIEND_NTY_NEW,
		(int)CommandID.CMD_MSG_FRIEND_NTY_STATUS,
		(int)CommandID.CMD_MSG_FRIEND_NTY_DELETE,
		(int)CommandID.CMD_MSG_FRIEND_NTY_DATA,
		(int)CommandID.CMD_MSG_FRIEND_NTY_REFS,
		(int)CommandID.CMD_MSG_FRIEND_NTY_RESET,
		(int)CommandID.CMD_MSG_EMPLOY_NTY_LOAD,
	};
}

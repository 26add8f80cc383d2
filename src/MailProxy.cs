/*
 * Keeps a client copy of the player's mail, keyed by mail ID, plus a list of IDs the server
 * announced as new, and drives the main-screen post indicator from both. SendReqMailIDs fetches
 * the ID list, and HandleMailIDList then requests bodies only for IDs not yet held.
 * HandleMailsInfo stores those bodies and drops their IDs from newMailIDs. Update notices add new
 * IDs, and operate replies mark or remove mails according to each mail's tag bits. The indicator
 * is opened or closed through MajorPostManHandle and its static isOpen, and
 * MajorPostStateChange_REQ tells listeners to refresh.
 */
using System;
using System.Collections.Generic;
using System.IO;

using CALNEREN;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class MailProxy : NetProxy
{
	public static string NAME = "MailProxy";

	// 是否接受过服务器的数据
	public bool isRecvData;

	// 未读的新邮件
	public List<ulong> newMailIDs = new List<ulong>();

	// 所有的邮件
	public Dictionary<ulong, NGTMailEntity> mails = new Dictionary<ulong, NGTMailEntity>();

    public enum MailType
    {
        eSystem = 0,
        eUser = 1,
    }

    /// <summary>
    /// 邮件标记
    /// </summary>
    public enum MailTag
    {
        /// <summary>
        /// 邮件模版
        /// </summary>
        eTemplate = 8,
        /// <summary>
        /// When this bit is set in a mail's tag, a confirmed read removes the mail instead of
        /// marking it read.
        /// </summary>
        eDeleteOnRead = 16,
        /// <summary>
        /// When this bit is set, a confirmed attachment claim removes the mail instead of marking
        /// it received.
        /// </summary>
        eDeleteOnRecv = 32,
    }

    /// <summary>
    /// The values are distinct bits. The same value serves as the operation code sent to the server
    /// and as the status stored on a local mail, and HandleMailsInfo tests the kDelete bit in
    /// incoming statuses.
    /// </summary>
    public enum MailOperateType
    {
        /// <summary>
        /// 读邮件
        /// </summary>
        kRead = 1,
        /// <summary>
        /// 领取邮件附件
        /// </summary>
        kRecv = 2,
        /// <summary>
        /// 删除
        /// </summary>
        kDelete = 4
    }

	#region override
	private List<int> mListMSGInterests = new List<int>()
	{
		MSG_ID.MldMail_IDList_RESP, MSG_ID.MldMail_Info_RESP, MSG_ID.MldMail_Send_RESP, MSG_ID.MldMail_NtfUpdate_RESP, MSG_ID.MldMail_Operate_RESP
	};

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	public override void HandleMSG(INotification notification)
	{
		// Each reply ID goes to its own handler. Only the send reply is handled inline.
		if (notification.ID == MSG_ID.MldMail_IDList_RESP)
		{
			NetEventData data = notification.Body as NetEventData;
			HandleMailIDList(data);
		}
		if (notification.ID == MSG_ID.MldMail_Info_RESP)
		{
			NetEventData data = notification.Body as NetEventData;
			HandleMailsInfo(data);
		}
        if (notification.ID == MSG_ID.MldMail_Send_RESP)
        {
            NetEventData data = notification.Body as NetEventData;
            if (data != null && data.head.uMsgErrno == (uint)MsgErrno.errno_ok)
            {
                NGAckSendMail ack = new NGAckSendMail();
                CommonFunc.ReadMSGByStream(ack, data.buf);

                // Listeners get a bare MldMail_Send_RESP only when the send succeeded.
                SendNotification(MSG_ID.MldMail_Send_RESP);
            }
        }
        if (notification.ID == MSG_ID.MldMail_NtfUpdate_RESP)
        {
            NetEventData data = notification.Body as NetEventData;
            HandleNtyUpdateMail(data);
        }
        if (notification.ID == MSG_ID.MldMail_Operate_RESP)
        {
            NetEventData data = notification.Body as NetEventData;
            HandleOperateMail(data);
        }
	}
    #endregion

    #region handle msg
    /// <summary>
    /// Applies a server-confirmed operation to each listed mail held locally, skipping ID 0 and
    /// unknown IDs. Delete always removes the mail. Read and receive remove it when the matching
    /// eDeleteOn bit is set in its tag; otherwise a read adds the kRead bit to its status and a
    /// receive sets its status to kRecv.
    /// Example: tag 16 with a read removes the mail; tag 32 with a read sets the kRead bit.
    /// </summary>
    private void HandleOperateMail(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == (uint)MsgErrno.errno_ok)
        {
            NGAckOperateMail ack = new NGAckOperateMail();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            foreach (var item in ack.mails)
            {
                // 处理已经读过的邮件
                if (item > 0 && mails.ContainsKey(item))
                {
                    switch ((MailOperateType)ack.operation)
                    {
                        case MailOperateType.kDelete:
                            mails.Remove(item);
                            break;
                        case MailOperateType.kRead:
                            if ((mails[item].tag & (uint)MailTag.eDeleteOnRead) != 0)
                            {
                                mails.Remove(item);
                            }
                            else
                            {
                                // The read bit is added, so a mail at kRecv (2)
                                // becomes 3 after a read.
                                mails[item].status |= (uint)MailOperateType.kRead;
                            }
                            break;
                        case MailOperateType.kRecv:
                            if ((mails[item].tag & (uint)MailTag.eDeleteOnRecv) != 0)
                            {
                                mails.Remove(item);
                            }
                            else
                            {
                                mails[item].status = (uint)MailOperateType.kRecv;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // The indicator closes when the last mail is gone. The state-change notification is
            // sent only if a handle exists, but isOpen is cleared either way.
            if (mails.Count == 0)
            {
                MajorPostManHandle mm = MajorPostManHandle.GetMajorPostManHandle();
                if (mm != null)
                {
                    mm.ClosePost();
                    Facade.SendNotification(MSG_ID.MajorPostStateChange_REQ);
                }
                MajorPostManHandle.isOpen = false;
            }
            SendNotification(MSG_ID.MldMail_Operate_RESP);
        }
    }

    /// <summary>
    /// Records each announced non-zero ID once. It sends a state-change notification for every
    /// non-zero ID, duplicates included. On success it then opens the indicator, even when the list
    /// is empty. Mail bodies are not fetched here.
    /// </summary>
    private void HandleNtyUpdateMail(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == (uint)MsgErrno.errno_ok)
        {
            NGNtyUpdateMail update = new NGNtyUpdateMail();
            CommonFunc.ReadMSGByStream(update, data.buf);

            foreach (var item in update.mailsID)
            {
                if (item > 0)
                {
                    if (!this.newMailIDs.Contains((ulong)item))
                    {
                        this.newMailIDs.Add((ulong)item);
                    }

                    Facade.SendNotification(MSG_ID.MajorPostStateChange_REQ);
                }
            }
            MajorPostManHandle mm = MajorPostManHandle.GetMajorPostManHandle();
            if (mm != null)
            {
                mm.OpenPost();
            }
            MajorPostManHandle.isOpen = true;
        }
    }

    /// <summary>
    /// Stores each received mail whose status lacks the kDelete bit, replacing any held copy with
    /// the same ID, and removes that ID from newMailIDs. Mails with status 4 or 6 are skipped
    /// entirely and stay in newMailIDs if they were listed there.
    /// </summary>
    private void HandleMailsInfo(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == (uint)MsgErrno.errno_ok)
        {
            NGAckMailInfo lists = new NGAckMailInfo();
            CommonFunc.ReadMSGByStream(lists, data.buf);

            foreach (var item in lists.mails)
            {
                // 忽略被标记删除的邮件
                if ((item.status & (uint)MailOperateType.kDelete) == 0)
                {
                    if (mails.ContainsKey(item.id))
                    {
                        mails[item.id] = item;
                    }
                    else
                    {
                        mails.Add(item.id, item);
                    }

                    if (newMailIDs.Contains(item.id))
                    {
                        newMailIDs.Remove(item.id);
                    }
                }
            }
            // 收到邮件，要刷新一下界面
            if (CheckMailUpdate() != 0)
            {
                MajorPostManHandle mm = MajorPostManHandle.GetMajorPostManHandle();
                if (mm != null)
                {
                    mm.OpenPost();
                }
                MajorPostManHandle.isOpen = true;
            }
            else
            {
                MajorPostManHandle mm = MajorPostManHandle.GetMajorPostManHandle();
                if (mm != null)
                {
                    mm.ClosePost();
                }
                MajorPostManHandle.isOpen = false;
            }
            SendNotification(MSG_ID.MldMail_Info_RESP);
            Facade.SendNotification(MSG_ID.MajorPostStateChange_REQ);
        }
    }

    private void HandleMailIDList(NetEventData data)
    {
        // Only a null body is rejected; the error code is not checked here. Mails held locally but
        // missing from the server list are kept.
        if (data != null)
        {
            NGAckMailList ack = new NGAckMailList();
            CommonFunc.ReadMSGByStream(ack, data.buf);

            List<ulong> needRequestMail = new List<ulong>();

            foreach (var item in ack.mailsID)
            {
                if (!mails.ContainsKey(item))
                {
                    needRequestMail.Add(item);
                }
            }

            // The indicator opens as soon as bodies are requested, before they arrive.
            if (needRequestMail.Count > 0)
            {
                // 需要请求邮件
                SendReqMailInfos(needRequestMail);
                MajorPostManHandle mm = MajorPostManHandle.GetMajorPostManHandle();
                if (mm != null)
                {
                    mm.OpenPost();
                }
                MajorPostManHandle.isOpen = true;
            }
            else
            {
                // 此处为没有新邮件的情况，需要刷新界面
                SendNotification(MSG_ID.MldMail_Info_RESP);
            }
        }
    }
    #endregion

    #region common function
    /// <summary>
    /// Sums both collections. A fetched ID is no longer counted twice, because HandleMailsInfo
    /// removes it from newMailIDs.
    /// </summary>
    public int CheckMailUpdate()
    {
        int count = 0;
        count = newMailIDs.Count + mails.Count;
        return count;
    }
    public bool IsHaveMail()
    {
        // Uses the same sum as CheckMailUpdate, so it is true whenever any new ID or stored mail
        // exists.
        int count = newMailIDs.Count + mails.Count;
        if (count > 0)
        {
            return true;
        }
        return false;
    }
    #endregion common function
    #region send msg
    /// <summary>
    /// 请求邮件ID列表
    /// </summary>
    public void SendReqMailIDs()
    {
        // This request has no body; the reply goes to HandleMailIDList.
        Game.GetNetManager().SendProtocolToGS(null, MSG_ID.MldMail_ListReq, EServerIndex.GS);
    }

    /// <summary>
    /// 请求邮件内容和附件
    /// </summary>
    /// <param name="mailIDs"></param>
    public void SendReqMailInfos(List<ulong> mailIDs)
    {
        NGReqMailInfo mailInfos = new NGReqMailInfo();
        // All IDs travel in one request, and the reply is processed by HandleMailsInfo.
        mailInfos.mailsID.AddRange(mailIDs);
        MemoryStream ms = CommonFunc.GetMSGStream(mailInfos);
        Game.GetNetManager().SendProtocolToGS(ms, MSG_ID.MldMail_Info_REQ, EServerIndex.GS);
        ms = null;
        mailInfos = null;
    }

    /// <summary>
    /// 发送邮件
    /// </summary>
    /// <param name="msg"></param>
    public void SendReqSendMail(NGReqSendMail msg)
    {
        // The caller's message is serialized as given.
        MemoryStream ms = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(ms, MSG_ID.MldMail_Send_REQ, EServerIndex.GS);
        ms = null;
    }

    /// <summary>
    /// 操作邮件
    /// </summary>
    /// <param name="type"></param>
    /// <param name="mailID"></param>
    public void SendReqOperateMail(MailOperateType type, ulong mailID)
    {
        NGReqOperateMail req = new NGReqOperateMail();
        // Each request carries exactly one mail. Local state changes only when HandleOperateMail
        // receives the server's confirmation.
        req.mails.Add(mailID);
        req.operation = (uint)type;
        MemoryStream ms = CommonFunc.GetMSGStream(req);
        Game.GetNetManager().SendProtocolToGS(ms, MSG_ID.MldMail_Operate_REQ, EServerIndex.GS);
        ms = null;
        req = null;
    }
    #endregion
}

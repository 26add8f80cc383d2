/*
 * Keeps the client's chat state and exchanges chat traffic with the game server. Outgoing requests
 * are serialized with CommonFunc.GetMSGStream and sent through SendProtocolToGS. Replies arrive in
 * HandleMSG, which routes each notification ID to a Retrunxxx handler. Each handler decodes the
 * buffer, turns player messages, log records and system notices into TChatMsgLK entries, and
 * inserts them at the front of one shared list kept newest first. It then raises a notification,
 * and the interface reads that list through the GetGSTNotifyChatListAll overloads. The blacklist,
 * the per-channel counters and the last sent chat type are shared between the send methods and
 * their acknowledgement handlers, so each ack is read against whatever the most recent send left
 * behind.
 */
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using System.Collections.Generic;
using System;
using SanGuo.DB;
using System.Text;
using System.IO;
using ProtoBuf;

public class ChatProxy : NetProxy
{
    public static string NAME = "ChatProxy";

    public static bool mChatSign1 = true;
    public static bool mChatSign2 = true;
    public static bool mChatSign3 = true;
    public static bool mChatSign4 = true;

    //聊天类型
    public enum HeroState
    {
        /// <summary>
        /// These values double as the channel numbers written into GSTReqChat.channel and stored in
        /// TChatMsgLK.Type. Other channel numbers used in this class (4, 6, 8, 9) and the local
        /// codes 997 to 999 have no member here.
        /// </summary>
        World = 1,        //世界
        Private = 2,      //私聊
        Legion = 3,       //军团
        Camp = 7,         //阵营
    }


    /// <summary>
    /// 聊天的缓存
    /// </summary>
    public class TChatMsgLK
    {
        /// <summary>
        /// The decoded message. For system and STMsgNotice entries only stime and text are filled,
        /// and user stays unset.
        /// </summary>
        public TChatMsg data;
        /// <summary>
        /// Either a channel number from the server or ChatNoticeDic, or a local code: 997 for
        /// dwType 22 notices, 998 and 999 for system notice types 10 and 11.
        /// </summary>
        public int Type;
        /// <summary>
        /// True for private copies stored by RetrunAckChat, chat-log records of type 0 and the
        /// four-part "[lyky" texts from MyselfChatData. The no-argument GetGSTNotifyChatListAll
        /// leaves these entries out.
        /// </summary>
        public bool bol;
    }


    //聊天中的缓存
    public bool isRecvData = false;
    /// <summary>
    /// Single store for every chat and notice entry. Handlers insert at index 0 and the log
    /// handlers re-sort with CompareList, so the first matches found by the GetGSTNotifyChatListAll
    /// overloads are the most recent. It only shrinks through the RemovemGSTNotifyChatListAll
    /// overloads.
    /// </summary>
    private List<TChatMsgLK> mGSTNotifyChatListAll = new List<TChatMsgLK>();

    /// <summary>
    /// Latest banner entry. It is overwritten by channel 4 chat, by system notices whose table
    /// channel is not 9, and by every STMsgNotice.
    /// </summary>
    public TChatMsgLK mGSTNotifyChatListFu;

    /// <summary>
    /// Set true when a message arrives on channel 1, 2, 3, 7 or 8 respectively; GunMain3 is also
    /// set by system notice types 10 and 11. Nothing in this class sets them back to false.
    /// </summary>
    public bool GunMain1 = false;
    public bool GunMain2 = false;
    public bool GunMain3 = false;
    public bool GunMain4 = false;
    public bool GunMain5 = false;

    /// <summary>
    /// Turned on by system notice type 34 and off by type 35. Both happen before that notice's
    /// ChatNoticeDic check.
    /// </summary>
    public bool BarbarianIsOpen = false;

    // 计算军团战开启时间
    public uint mLeagueFightOpenMainLessTime;
    public int mLeagueFightLessTime;

    public GSTAckChatInfo mRPGData = null;                                              //聊天宝典
    public NGTRoleFormInfo mNewRPGData = null;
    /// <summary>
    /// Heroes from chat role-form replies, keyed by tid. A later reply overwrites entries with the
    /// same tid, and nothing here clears the dictionary.
    /// </summary>
    public Dictionary<uint, HeroShowInfo> ChatApponent = new Dictionary<uint, HeroShowInfo>();  //聊天武将缓存

    /// <summary>
    /// Channel and private copy from the most recent SendReqChat call, read by RetrunAckChat. Only
    /// one send is remembered, so if two sends precede their acks, both acks use the later send's
    /// values.
    /// </summary>
    ushort SendReqChatType;
    TChatMsgLK SendReqChatDat = null;

    //聊天次数
    public uint HaveChatTime = 0;
    /// <summary>
    /// Camp (channel 7) counterpart of HaveChatTime, which counts world (channel 1) sends. Both are
    /// replaced by the chat-log reply and incremented on successful send acks.
    /// </summary>
    public uint HavecChatTime = 0;

    //黑名单列表
    private List<TChatUser> mBlackNameList = new List<TChatUser>();
    //红包领取队列
    public List<string[]> mChatRequestList = new List<string[]>();
    public Dictionary<long, string[]> mHaveRequestList = new Dictionary<long, string[]>();
    //正在播放
    public bool isPlaying = false;
    public string Playingbuyid = "";
    public bool IsOpenVoice = false;
    public bool nowPlayues = true;
    public GameObject Playrequestobj;

    /// <summary>
    /// Server time of the last world-channel team invite sent without a uid. SendTeamStronghold
    /// compares it with parameter 11 to enforce a cooldown. It starts at 0, so the first invite
    /// passes unless server time is below the cooldown.
    /// </summary>
    private double Teamlasttime;
    //网络模块消息列表
    List<int> mListMSGInitersts = new List<int>
    {
         SendMsgID.LGTELLCHAT_OP_GET_CHATPRIVATE,
         SendMsgID.LGTELLCHATUC_OP_GET_CHATUC_ROLEINFO,
         SendMsgID.LGTELLCHATUC_OP_REQ_ADD_BLACK,
         SendMsgID.LGTELLCHATUC_OP_REQ_DEL_BLACK,
         SendMsgID.LGTELLCHATUC_OP_GET_BLACK_LIST,
         NGMsgID.NG_OP_ROLES_FORM_INFO_SEND,
         SendMsgID.GSTINFORM_OP_NOTIFY_SYSTEM_INFO,
         SendMsgID.LGTELLCHATUC_OP_REQ_CHAT,
         SendMsgID.NGTELLCHATUC_OP_GET_CHAT_LEGION,

    };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }


    /// <summary>
    /// Routes each notification by ID to its handler through a chain of independent ifs; the IDs
    /// differ, so at most one handler runs. The body is cast with as, so a body that is not
    /// NetEventData reaches the handlers as null, and every handler except HandleAckRolesFormInfo
    /// returns early on it.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        if (PublicFunction.ShowLogSign)
        {
            UnityEngine.Debug.Log("Return.ID = " + notification.ID);
        }

        NetEventData data = notification.Body as NetEventData;

        if (notification.ID == SendMsgID.LGTELLCHAT_OP_GET_CHATPRIVATE)
        {
            //聊天记录
            RetrunAckChatLog(data);
        }
        if (notification.ID == SendMsgID.GSTINFORM_OP_NOTIFY_CHAT)
        {
            //聊天接收
            RetrunChatDataZt(data);
        }
        if (notification.ID == SendMsgID.GSTINFORM_OP_NOTIFY_SYSTEM_INFO)
        {
            //系统
            RetrunChatDataZt1(data);
        }
        if (notification.ID == SendMsgID.GSTINFORM_OP_NOTIFY_ST_MSG)
        {
            RetrunChatDataZt2(data);
        }
        if (notification.ID == SendMsgID.LGTELLCHATUC_OP_GET_CHATUC_ROLEINFO)
        {
            //英雄列表
            RetrunAckChatInfo(data);
        }
        if (notification.ID == SendMsgID.LGTELLCHATUC_OP_REQ_CHAT)
        {
            //聊天
            RetrunAckChat(data);
        }
        if (notification.ID == SendMsgID.LGTELLCHATUC_OP_REQ_ADD_BLACK)
        {
            //增加黑名单
            RetrunAckAddBlack(data);
        }
        if (notification.ID == SendMsgID.LGTELLCHATUC_OP_REQ_DEL_BLACK)
        {
            //移除黑名单
            RetrunAckDelBlack(data);
        }
        if (notification.ID == SendMsgID.LGTELLCHATUC_OP_GET_BLACK_LIST)
        {
            //刷新黑名单
            RetrunAckBlackList(data);
        }

        if (notification.ID == NGMsgID.NG_OP_ROLES_FORM_INFO_SEND)
        {
            //聊天--返回RPG信息
            HandleAckRolesFormInfo(data);
        }

        if (notification.ID == SendMsgID.NGTELLCHATUC_OP_GET_CHAT_LEGION)
        {
            //军团聊天记录
            RetrunAckLeagueChatLog(data);
        }
    }

    /// <summary>
    /// 发送军团公告修改
    /// </summary>
    /// <param name="text"></param>
    public void SendLegionAnnouncementModify(string text)
    {
        // The character limit is ChatBaseDic entry 1 less 60. Example: a value of 160 gives 100,
        // so a 120-character notice is cut to its first 100 characters.
        int maxLength = DBStore.instance.ChatBaseDic()[1].Value;
        maxLength -= 60;
        int keptLength = text.Length;
        if (keptLength > maxLength)
        {
            keptLength = maxLength;
        }

        text = text.Substring(0, keptLength);

        string announcement = string.Format(Game.GetLanguageByKey("TelmeLio1015002"), text);
        // The ellipsis depends on the character count. With a limit of 100, a text of 100
        // characters or more gets "...".
        if (text.Length >= maxLength)
        {
            announcement += "...";
        }
        // Sent as an ordinary legion chat, so MyselfChatData also echoes it into the local list.
        SendReqChat(announcement, (ushort)ChatProxy.HeroState.Legion);
    }



    /// <summary>
    /// 移除最近聊天的所有系统信息缓存
    /// </summary>
    public void RemovemGSTNotifyChatListAll()
    {
        // Walks backwards so that removing an entry does not shift the ones still to be checked.
        // Types 3, 997, 998 and 999 are legion chat plus the three locally coded notice kinds.
        for (int i = mGSTNotifyChatListAll.Count - 1; i >= 0; i--)
        {
            if (mGSTNotifyChatListAll[i].Type == 3 ||
                mGSTNotifyChatListAll[i].Type == 997 ||
                mGSTNotifyChatListAll[i].Type == 998 ||
                mGSTNotifyChatListAll[i].Type == 999

                )
            {
                mGSTNotifyChatListAll.Remove(mGSTNotifyChatListAll[i]);
            }
        }
        // Raised so that listeners redraw after the removal.
        this.SendNotification(SendMsgID.GSTINFORM_OP_NOTIFY_SYSTEM_INFO);
    }

    /// <summary>
    /// 移除最近聊天的所有系统信息缓存
    /// </summary>
    public void RemovemGSTNotifyChatListAll(int type)
    {
        // Same backward removal, for a single Type code. A code that is not present leaves the
        // list unchanged, but the notification still goes out.
        for (int i = mGSTNotifyChatListAll.Count - 1; i >= 0; i--)
        {
            if (mGSTNotifyChatListAll[i].Type == type)
            {
                mGSTNotifyChatListAll.Remove(mGSTNotifyChatListAll[i]);
            }
        }
        this.SendNotification(SendMsgID.GSTINFORM_OP_NOTIFY_SYSTEM_INFO);
    }


    /// <summary>
    /// 获得最近聊天的所有信息缓存
    /// </summary>
    public List<TChatMsgLK> GetGSTNotifyChatListAll(int type)
    {
        // Scans from index 0, the newest entry, and copies matches until a per-type cap read from
        // ChatBaseDic is reached, then stops, so the result is the newest N entries of that kind.
        // Types 1 and 7 use entry 2, type 2 uses entry 3, and types 3, 8, 9 and 997 to 999 use
        // entry 5.
        List<TChatMsgLK> matches = new List<TChatMsgLK>();

        for (int i = 0; i < mGSTNotifyChatListAll.Count; i++)
        {
            // Type 3 also pulls in the 997, 998 and 999 notices. With type fixed at 3, only the
            // entry-5 cap test can hold.
            if (type == 3)
            {
                if (type == mGSTNotifyChatListAll[i].Type ||
                mGSTNotifyChatListAll[i].Type == 998 ||
                mGSTNotifyChatListAll[i].Type == 999 ||
                mGSTNotifyChatListAll[i].Type == 997
                )
                {
                    if (matches.Count < DBStore.instance.ChatBaseDic()[2].Value && type == 1)
                    {
                        matches.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (matches.Count < DBStore.instance.ChatBaseDic()[3].Value && type == 2)
                    {
                        matches.Add(mGSTNotifyChatListAll[i]);
                    }
                    else if (matches.Count < DBStore.instance.ChatBaseDic()[5].Value &&
                          (type == 3 ||
                         type == 998 ||
                         type == 999 ||
                         type == 997
                          ))
                    {
                        matches.Add(mGSTNotifyChatListAll[i]);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (type == mGSTNotifyChatListAll[i].Type ||
                (type == 8 && mGSTNotifyChatListAll[i].Type == 9)
                )
            {
                if (matches.Count < DBStore.instance.ChatBaseDic()[2].Value && type == 1)
                {
                    matches.Add(mGSTNotifyChatListAll[i]);
                }
                else if (matches.Count < DBStore.instance.ChatBaseDic()[3].Value && type == 2)
                {
                    matches.Add(mGSTNotifyChatListAll[i]);
                }
                else if (matches.Count < DBStore.instance.ChatBaseDic()[2].Value && type == 7)
                {
                    matches.Add(mGSTNotifyChatListAll[i]);
                }
                else if (matches.Count < DBStore.instance.ChatBaseDic()[5].Value &&
                  (type == 3 ||
                 type == 998 ||
                 type == 999 ||
                 type == 997
                  ))
                {
                    matches.Add(mGSTNotifyChatListAll[i]);
                }
                else if (matches.Count < DBStore.instance.ChatBaseDic()[5].Value && type == 8)
                {
                    matches.Add(mGSTNotifyChatListAll[i]);
                }
                else if (matches.Count < DBStore.instance.ChatBaseDic()[5].Value && type == 9)
                {
                    matches.Add(mGSTNotifyChatListAll[i]);
                }
                else
                {
                    break;
                }
            }
        }

        return new List<TChatMsgLK>(matches);
    }
    public List<TChatMsgLK> GetGSTNotifyChatListAll(int type, int id)
    {
        List<TChatMsgLK> matches = new List<TChatMsgLK>();

        for (int i = 0; i < mGSTNotifyChatListAll.Count; i++)
        {
            // Collects entries of types 1 and 4, newest first, until the ChatBaseDic entry 2 count
            // is reached. It keeps scanning after that but adds nothing more.
            if (matches.Count < DBStore.instance.ChatBaseDic()[2].Value)
            {
                if (mGSTNotifyChatListAll[i].Type == 1 || mGSTNotifyChatListAll[i].Type == 4)
                {
                    matches.Add(mGSTNotifyChatListAll[i]);
                }
            }
        }
        return new List<TChatMsgLK>(matches);
    }

    //提示框的返回聊天
    public List<TChatMsgLK> GetGSTNotifyChatListAll()
    {
        List<TChatMsgLK> matches = new List<TChatMsgLK>();

        for (int i = 0; i < mGSTNotifyChatListAll.Count; i++)
        {
            // Everything except channel 4 entries and entries with bol set, in list order and with
            // no cap.
            if (mGSTNotifyChatListAll[i].Type != 4 && mGSTNotifyChatListAll[i].bol == false)
            {
                matches.Add(mGSTNotifyChatListAll[i]);
            }
        }

        return new List<TChatMsgLK>(matches);
    }

    //接收聊天信息
    private void RetrunChatDataZt(NetEventData data)
    {
        if (data == null)
        {
            return;
        }

        if (data.head.uMsgErrno != 0)
        {
            UnityEngine.Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }

        // Decodes the GSTNotifyChat body. Every message in it shares the single msg.channel value.
        GSTNotifyChat msg = new GSTNotifyChat();
        CommonFunc.ReadMSGByStream(msg, data.buf);

        bool topBool = false;

        // A message whose sender is this player is skipped and not stored. Own
        // messages already reach the list through MyselfChatData or RetrunAckChat.
        for (int i = 0; i < msg.msg.Count; i++)
        {
            PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo pinfo = proxy.playerBaseInfo;

            //自己发送的数据，屏蔽
            if (msg.msg[i].user.id == pinfo.userID)
            { 
                continue;
            }

            int hbint = msg.msg[i].text.IndexOf("[lyky");

            if (hbint > -1)
            {
                string[] hbstr = msg.msg[i].text.Split('%');
                if (hbstr.Length == 4)
                {
                }

            }

        }

        if (!topBool)
        {
            for (int i = 0; i < msg.msg.Count; i++)
            {
                TChatMsgLK ct = new ChatProxy.TChatMsgLK();
                TChatMsg tg = new TChatMsg();

                // A message from this player or from a sender found in mBlackNameList is skipped.
                // Filtering therefore depends on the blacklist having been loaded, which
                // SendReqChatLog requests.
                tg = msg.msg[i];

                PlayerProxy selfProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                bool blocked = tg.user.id == selfProxy.playerBaseInfo.userID;

                //先判断消息是否在黑名单中
                for (int j = 0; j < mBlackNameList.Count; j++)
                {
                    if (mBlackNameList[j].id == tg.user.id)
                    {
                        blocked = true;
                        break;
                    }
                }
                if (blocked)
                {
                    continue;
                }

                ct.data = tg;
                ct.Type = msg.channel;
                ct.bol = false;

                // Channel 6 is shown only as popup text and is never stored.
                if (ct.Type == 6)
                {//飘字提示
                    Facade.SendNotification(Com.Game.Module.UnityPopupText.NAME, tg.text);
                    return;
                }

                // Channel 4 text gets a [FFC600] colour prefix and becomes the current banner.
                if (ct.Type == 4)
                {
                    ct.data.text = string.Format("[FFC600]{0}", ct.data.text);
                    mGSTNotifyChatListFu = ct;
                }

                // Marks which channel has new traffic: 1, 2, 3, 7 and 8 map to GunMain1 to
                // GunMain5.
                if (ct.Type == 1)
                {
                    GunMain1 = true;
                }
                else if (ct.Type == 2)
                {
                    GunMain2 = true;
                }
                else if (ct.Type == 3)
                {
                    GunMain3 = true;
                }
                else if (ct.Type == 7)
                {
                    GunMain4 = true;
                }
                else if (ct.Type == 8)
                {
                    GunMain5 = true;
                } 
                Debug.Log("Type = " + ct.Type + "//text = " + ct.data.text);
                // Inserting at index 0 keeps the list newest first.
                mGSTNotifyChatListAll.Insert(0, ct);
            }
            // One notification for the whole batch, sent after all messages are stored.
            SendNotification(SendMsgID.GSTINFORM_OP_NOTIFY_CHAT);
        }
    }


    //底部跑马灯信息
    private void RetrunChatDataZt1(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno != 0)
        {
            UnityEngine.Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }

        GSTNotifySystem msg = new GSTNotifySystem();
        CommonFunc.ReadMSGByStream(msg, data.buf);


        // Each notice becomes one entry. Its params are turned into display strings in order and
        // placed into the ChatNoticeDic Content template as {1} to {4}, with the notice's name in
        // {0}.
        for (int i = 0; i < msg.mTChatNotice.Count; i++)
        {
            TChatMsgLK chatM = new ChatProxy.TChatMsgLK();
            chatM.data = new TChatMsg();
            chatM.data.stime = msg.mTChatNotice[i].time;

            List<string> mParams = new List<string>();

            for (int j = 0; j < msg.mTChatNotice[i].@params.Count; j++)
            {
                // A zero param always becomes an empty string, whatever the notice type.
                if (msg.mTChatNotice[i].@params[j] == 0)
                {
                    mParams.Add("");
                }
                else if (msg.mTChatNotice[i].type == 11 && DBStore.instance.GuildChapterDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                {
                    // For type 11, params found in GuildChapterDic map values 1 to 6 to the
                    // language keys Code1000007 to Code1000012.
                    if (msg.mTChatNotice[i].@params[j] == 1)
                    {
                        mParams.Add(Game.GetLanguageByKey("Code1000007"));
                    }
                    else if (msg.mTChatNotice[i].@params[j] == 2)
                    {
                        mParams.Add(Game.GetLanguageByKey("Code1000008"));
                    }
                    else if (msg.mTChatNotice[i].@params[j] == 3)
                    {
                        mParams.Add(Game.GetLanguageByKey("Code1000009"));
                    }
                    else if (msg.mTChatNotice[i].@params[j] == 4)
                    {
                        mParams.Add(Game.GetLanguageByKey("Code1000010"));

                    }
                    else if (msg.mTChatNotice[i].@params[j] == 5)
                    {
                        mParams.Add(Game.GetLanguageByKey("Code1000011"));

                    }
                    else if (msg.mTChatNotice[i].@params[j] == 6)
                    {
                        mParams.Add(Game.GetLanguageByKey("Code1000012"));

                    }
                }
                else if (msg.mTChatNotice[i].type == 5 && DBStore.instance.HeroDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                {//tb_hero
                    // Types 5 and 6 replace the ID with the localized hero or equipment name when
                    // the table has it.
                    mParams.Add(Game.GetLanguageByKey(DBStore.instance.HeroDic()[(int)msg.mTChatNotice[i].@params[j]].NameID));
                }
                else if (msg.mTChatNotice[i].type == 6 && DBStore.instance.EquipDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                {
                    mParams.Add(Game.GetLanguageByKey(DBStore.instance.EquipDic()[(int)msg.mTChatNotice[i].@params[j]].NameID));
                }
                else if ((msg.mTChatNotice[i].type == 7 || msg.mTChatNotice[i].type == 9)
                         && DBStore.instance.ItemDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                {
                    // Types 7 and 9 wrap the item name in 【】, colour it by item ID and embed it in
                    // a link. For example, ID 3001 becomes [url=3001] around the coloured name,
                    // followed by [/url].
                    string item = "【" + Game.GetLanguageByKey(DBStore.instance.ItemDic()[(int)msg.mTChatNotice[i].@params[j]].ItemName) + "】";

                    item = PlayerShopWnd.AddColourWithLabel(item, (int)msg.mTChatNotice[i].@params[j]);

                    mParams.Add("[url=" + msg.mTChatNotice[i].@params[j] + "]" + item + "[/url]");
                }
                else if (msg.mTChatNotice[i].type == 30 && DBStore.instance.TeamChallengeMonsterDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                {
                    // Types 30 and 31 format the monster's name template with its
                    // AvailableHeroNum.
                    mParams.Add(string.Format(Game.GetLanguageByKey(DBStore.instance.TeamChallengeMonsterDic()[(int)msg.mTChatNotice[i].@params[j]].NameLanguageId), DBStore.instance.TeamChallengeMonsterDic()[(int)msg.mTChatNotice[i].@params[j]].AvailableHeroNum));
                }
                else if (msg.mTChatNotice[i].type == 31 && DBStore.instance.TeamChallengeMonsterDic().ContainsKey((int)msg.mTChatNotice[i].@params[j]))
                {
                    mParams.Add(string.Format(Game.GetLanguageByKey(DBStore.instance.TeamChallengeMonsterDic()[(int)msg.mTChatNotice[i].@params[j]].NameLanguageId), DBStore.instance.TeamChallengeMonsterDic()[(int)msg.mTChatNotice[i].@params[j]].AvailableHeroNum));
                }
                else
                {
                    // Any other param is shown as the raw number.
                    mParams.Add(msg.mTChatNotice[i].@params[j].ToString());
                }
            }

            string noticeText = null;

            // Types 10 and 11 get the local codes 998 and 999 and set GunMain3. Every Format call
            // reads mParams[0] to mParams[3], so each notice must carry at least four params.
            if (msg.mTChatNotice[i].type == 10)
            {
                GunMain3 = true;
                chatM.Type = 998;
                noticeText = string.Format(Game.GetLanguageByKey(DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Content), msg.mTChatNotice[i].name,
                    mParams[0], mParams[1], mParams[2], mParams[3]);
            }
            else if (msg.mTChatNotice[i].type == 11)
            {
                GunMain3 = true;
                chatM.Type = 999;
                noticeText = string.Format(Game.GetLanguageByKey(DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Content), msg.mTChatNotice[i].name,
                    mParams[0], mParams[1], mParams[2], mParams[3]);
            }
            else
            {
                //异常的信息过滤
                if (msg.mTChatNotice[i].type == 34)
                {
                    BarbarianIsOpen = true;
                }
                else if (msg.mTChatNotice[i].type == 35)
                {
                    BarbarianIsOpen = false;
                }

                // A type missing from ChatNoticeDic is logged and skipped. The barbarian
                // flag above has already changed by then.
                if (!DBStore.instance.ChatNoticeDic().ContainsKey((int)msg.mTChatNotice[i].type))
                {
                    UnityEngine.Debug.LogWarning("收到异常的系统公告，type = " + msg.mTChatNotice[i].type);
                    continue;
                }

                // The channel comes from the notice table rather than the message.
                chatM.Type = DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Channel;

                noticeText = string.Format(Game.GetLanguageByKey(DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Content), msg.mTChatNotice[i].name,
                    mParams[0], mParams[1], mParams[2], mParams[3]);
            }

            chatM.data.text = noticeText;
            chatM.bol = false;

            // Notices whose table channel is 9 are stored but never become the banner.
            if (DBStore.instance.ChatNoticeDic()[(int)msg.mTChatNotice[i].type].Channel != 9)
            {
                mGSTNotifyChatListFu = chatM;
            }
            mGSTNotifyChatListAll.Insert(0, chatM);
        }

        SendNotification(SendMsgID.GSTINFORM_OP_NOTIFY_SYSTEM_INFO);
    }

    //顶部跑马灯信息：军团战倒计时等非TChatMsg
    private void RetrunChatDataZt2(NetEventData data)
    {
        if (data == null)
        {
            return;
        }
        if (data.head.uMsgErrno != 0)
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }

        STMsgNotice msg = new STMsgNotice();
        CommonFunc.ReadMSGByStream(msg, data.buf);

        // Params arrive as one colon-separated string. Four empty strings are appended so that
        // indices 0 to 3 always exist; for example, "120:5" gives 120, 5 and four blanks.
        string[] nameParts = msg.name.Split(':');
        List<string> parasList = new List<string>(nameParts);
        parasList.Add(string.Empty); parasList.Add(string.Empty); parasList.Add(string.Empty); parasList.Add(string.Empty);

        // dwType 22 is stored under local code 997; every other notice is stored under channel 4.
        TChatMsgLK chatM = new ChatProxy.TChatMsgLK();
        chatM.data = new TChatMsg();
        chatM.data.stime = msg.dwTime;

        //先复用军团聊天结构里
        if (msg.dwType == 22)
        {
            chatM.Type = 997;//传闻类型是997
        }
        else
            chatM.Type = 4;

        //跑马灯时间
        string noticeText;
        // dwType must be a key in ChatNoticeDic.
        ChatNotice newData = DBStore.instance.ChatNoticeDic()[msg.dwType];

        if (newData.Type.Count > 0)
        {
            // Each newData.Type entry with count 1 marks the param at position id as an item ID. A
            // nonzero value there is replaced by the item's localized name, so that ID must exist
            // in ItemDic.
            for (int i = 0; i < newData.Type.Count; i++)
            {
                if (newData.Type[i].count == 1)
                {
                    int itemId = 0;
                    int.TryParse(parasList[newData.Type[i].id], out itemId);
                    if (itemId != 0)
                    {
                        parasList[newData.Type[i].id] = Game.GetLanguageByKey(DBStore.instance.ItemDic()[itemId].ItemName);
                    }
                }
            }

            // int.TryParse writes 0 on failure, so the -1 never survives. A leading "120" gives
            // 120.
            int firstParamValue = -1;
            int.TryParse(parasList[0], out firstParamValue);

            //军团战开启提示
            if (newData.ID == (int)ChatNoticeId.GuildBattle_NotifyRemain)
            {
                // GuildBattle_NotifyRemain stores the countdown and its timestamp. When the main
                // scene window and its component exist, it also passes dwTime to
                // handleGuildCallBtn.
                mLeagueFightLessTime = firstParamValue;
                Debug.LogWarning("军团战即将开启，倒计时剩余 ：" + firstParamValue + "//时间戳是：" + msg.dwTime);
                mLeagueFightOpenMainLessTime = msg.dwTime;

                if (Game.GetUIManager().GetWnd(MainSceneWnd.NAME) != null &&
                    Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject != null &&
                    Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>() != null
                    )
                {
                    if (firstParamValue > 0)
                    {
                        Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().handleGuildCallBtn(msg.dwTime);
                    }
                    else
                    {
                        Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().handleGuildCallBtn(msg.dwTime);
                    }
                }
            }


            // Notice ID 19 also passes dwTime to the main scene component when the window is up.
            if (newData.ID == 19 &&
                    Game.GetUIManager().GetWnd(MainSceneWnd.NAME) != null &&
                    Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject != null &&
                    Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>() != null
                    )
            {
                if (firstParamValue > 0)
                {
                    Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().handleGuildCallBtn(msg.dwTime);
                }
                else
                {
                    Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().handleGuildCallBtn(msg.dwTime);
                }
            }
        }

        //军团战城池争夺
        if (newData.ID == 18 || newData.ID == 19)
        {
            // For IDs 18 and 19, param 1 is a city ID and is replaced by the city's localized name
            // when GuildBattleCityDic has it. GuildBattle_NotifyPos does the same for param 0.
            int cityId = 0;
            int.TryParse(parasList[1], out cityId);
            if (cityId != 0 && DBStore.instance.GuildBattleCityDic().ContainsKey(cityId))
            {
                parasList[1] = Game.GetLanguageByKey(DBStore.instance.GuildBattleCityDic()[cityId].CityNameLangId);
            }
        }
        if (newData.ID == (int)ChatNoticeId.GuildBattle_NotifyPos)
        {
            int cityId = 0;
            int.TryParse(parasList[0], out cityId);
            if (cityId != 0 && DBStore.instance.GuildBattleCityDic().ContainsKey(cityId))
            {
                parasList[0] = Game.GetLanguageByKey(DBStore.instance.GuildBattleCityDic()[cityId].CityNameLangId);
            }
        }

        // Fills Content with the four params directly. Unlike system notices, no name is placed in
        // {0}.
        noticeText = string.Format(Game.GetLanguageByKey(newData.Content), parasList[0], parasList[1], parasList[2], parasList[3]);

        chatM.data.text = noticeText;
        chatM.bol = false;
        // Every STMsgNotice becomes the banner, whatever its type.
        mGSTNotifyChatListFu = chatM;

        //军团战贡献排名信息刷新
        if (msg.dwType == (int)ChatNoticeId.GuildBattle_AllocateReward && Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME))
        {
            // Contribution data is refreshed only while GuildWarMainWnd is open.
            LeagueFightProxy.SendReqSelfInfo();
        }

        mGSTNotifyChatListAll.Insert(0, chatM);
        SendNotification(SendMsgID.GSTINFORM_OP_NOTIFY_SYSTEM_INFO);
    }

    //聊天信息
    public void SendReqChatInfo(uint id)
    {
        // Asks for one player's role form under the chat session ID. HandleAckRolesFormInfo only
        // accepts replies that carry that ID.
        List<uint> ulist = new List<uint>();
        ulist.Add(id);

        ArenaProxy.SendRolesFormInfo(ulist, NetMsgSessionID.GCS_OP_ROLES_FORM_INFO_AboutChat, 11);
    }

    private void RetrunAckChatInfo(NetEventData data)
    {
        if (data == null)
        {
            return;
        }

        if (data.head.uMsgErrno != 0)
        {
            UnityEngine.Debug.LogWarning("失败：" + data.head.uMsgErrno);
            return;
        }
    }

    /// <summary>
    /// 聊天--返回RPG信息
    /// </summary>
    private void HandleAckRolesFormInfo(NetEventData data)
    {

        if (data.head.uMsgErrno != 0)
        {
            return;
        }

        NGAckRolesFormInfo msg = new NGAckRolesFormInfo();
        CommonFunc.ReadMSGByStream(msg, data.buf);

        //如果是聊天信息
        if (msg.sessionId == NetMsgSessionID.GCS_OP_ROLES_FORM_INFO_AboutChat)
        {
            // The first role is kept whole in mNewRPGData, and the heroes of every returned role
            // go into ChatApponent.
            if (msg.roles.Count > 0)
            {
                mNewRPGData = msg.roles[0];

                for (int i = 0; i < msg.roles.Count; i++)
                {
                    for (int j = 0; j < msg.roles[i].heros.Count; j++)
                    {
                        // A hero without a fashion ID gets its tid as one before it is cached.
                        if (msg.roles[i].heros[j].dwFashionId == 0)
                        {
                            msg.roles[i].heros[j].dwFashionId = msg.roles[i].heros[j].tid;
                        }
                        ChatApponent[msg.roles[i].heros[j].tid] = msg.roles[i].heros[j];
                    }
                }
            }
            else
            {
                Debug.LogWarning("msg.roles.Count <= 0!!!!!!!");
            }

            // Raised even when roles is empty, in which case mNewRPGData keeps its earlier value.
            this.SendNotification(SendMsgID.LGTELLCHATUC_OP_GET_CHATUC_ROLEINFO);
        }
    }


    //自己的聊天记录
    private void MyselfChatData(int channel, string text)
    {
        // Builds a local copy of the player's own message from PlayerProxy, stamped with current
        // server time. It is inserted at the front, so it shows without waiting for any server
        // reply.
        PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo pinfo = proxy.playerBaseInfo;

        bool topBool = false;

        TChatMsg data = new TChatMsg();
        data.stime = (uint)Game.GetTimeManager().serverTime;
        data.text = text;
        data.user = new TChatUser();
        data.user.id = pinfo.userID;
        data.user.level = (ushort)pinfo.level;
        data.user.name = pinfo.name;
        data.user.tetile = (uint)CampProxy.mLastSelfRank;
        data.user.tid = pinfo.playerPicID;
        data.user.vipLevel = (ushort)pinfo.vipLevel;
        // When the HidVIP push entry has count 1, the echoed VIP level is shown as 0.
        if (proxy.pushDic[(uint)VIPPush.HidVIP].count == 1)
        {
            data.user.vipLevel = 0;
        }

        //拆你红包的回复打印屏蔽
        int hbint = data.text.IndexOf("[lyky");

        // Text containing "[lyky" that splits into exactly four '%' parts, such as a%b%c%d, is
        // stored with bol true. Any other text is stored with bol false, and both cases raise the
        // chat notification.
        if (hbint > -1)
        {
            string[] hbstr = data.text.Split('%');
            if (hbstr.Length == 4)
            {
                topBool = true;
                TChatMsgLK ct = new ChatProxy.TChatMsgLK();
                ct.data = data;
                ct.Type = channel;
                ct.bol = true;
                mGSTNotifyChatListAll.Insert(0, ct);
                SendNotification(SendMsgID.GSTINFORM_OP_NOTIFY_CHAT);
            }
        }

        if (!topBool)
        {
            TChatMsgLK ct = new ChatProxy.TChatMsgLK();
            ct.data = data;
            ct.Type = channel;
            ct.bol = false;
            mGSTNotifyChatListAll.Insert(0, ct);
            this.SendNotification(SendMsgID.GSTINFORM_OP_NOTIFY_CHAT);
        }
    }

    //发送聊天信息
    public void SendReqChat(string text, ushort type)
    {
        //清除屏蔽字
        PublicFunction.RemoveShieldWord(ref text);

        // Public send: uid is 0 and SendReqChatDat is cleared, so the ack stores nothing. The echo
        // from MyselfChatData is the only local copy.
        GSTReqChat msg = new GSTReqChat();
        msg.text = text;
        msg.channel = type;
        msg.uid = 0;
        SendReqChatDat = null;

        // Remembered so that RetrunAckChat can count world and camp sends.
        SendReqChatType = type;

        MemoryStream stream = CommonFunc.GetMSGStream<GSTReqChat>(msg);

        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqChat, 4);

        // The echo uses the shield-filtered text and is inserted right after the send, without
        // waiting for RetrunAckChat.
        MyselfChatData(type, text);

        Debug.Log("Send.ms = " + stream);

        stream = null;
        msg = null;
    }



    //发送聊天信息
    public void SendReqChat(string text, ushort type, TChatMsgLK DataMsg)
    {
        //清除屏蔽字
        PublicFunction.RemoveShieldWord(ref text);

        // Targeted send: msg.uid is the recipient from DataMsg, and nothing is echoed yet. A
        // private copy (Type 2, bol true, stime 0) waits in SendReqChatDat until RetrunAckChat
        // stores it on success.
        GSTReqChat msg = new GSTReqChat();

        SendReqChatType = type;

        msg.text = text;
        msg.channel = type;
        msg.uid = DataMsg.data.user.id;

        SendReqChatDat = new TChatMsgLK();
        SendReqChatDat.data = new TChatMsg();
        SendReqChatDat.data.text = text;
        SendReqChatDat.data.stime = 0;
        // The copy keeps DataMsg's user, so the stored private entry shows the recipient as its
        // user.
        SendReqChatDat.data.user = DataMsg.data.user;
        SendReqChatDat.Type = 2;
        SendReqChatDat.bol = true;

        MemoryStream stream = CommonFunc.GetMSGStream<GSTReqChat>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqChat, 4);

        Debug.Log("Send.ms = " + stream);

        stream = null;
        msg = null;

    }





    //发送聊天
    private void RetrunAckChat(NetEventData data)
    {
        if (data == null)
        {
            return;
        }

        // A nonzero errno is dropped without a log: no counter change, no stored copy and no
        // notification.
        if (data.head.uMsgErrno == 0)
        {
            // Counts by the last sent channel, 1 for world and 7 for camp. Other channels are not
            // counted.
            if (SendReqChatType == 1)
            {
                HaveChatTime++;
            }
            else if (SendReqChatType == 7)
            {
                HavecChatTime++;
            }


            //保存本次聊天
            if (SendReqChatDat != null)
            {
                // The private copy is stored with the ack's server time, and this player's camp
                // rank is written into its user's tetile.
                TChatMsgLK ct = new ChatProxy.TChatMsgLK();

                ct.data = SendReqChatDat.data;
                ct.Type = (ushort)ChatProxy.HeroState.Private;
                ct.bol = true;

                long timeLong = (long)Game.GetTimeManager().serverTime;

                ct.data.stime = (uint)timeLong;

                ct.data.user.tetile = (uint)CampProxy.mLastSelfRank;
                mGSTNotifyChatListAll.Insert(0, ct);
            }



            // Two notifications go out: one for the send result and one to redraw the chat list.
            this.SendNotification(SendMsgID.LGTELLCHATUC_OP_REQ_CHAT);
            this.SendNotification(SendMsgID.GSTINFORM_OP_NOTIFY_CHAT);
        }
    }




    //聊天记录
    public static void SendReqChatLog()
    {
        // Empty-body request whose reply arrives in RetrunAckChatLog. The blacklist is requested
        // at the same time so that RetrunChatDataZt can filter incoming chat.
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqChatLog, 4);

        //读取黑名单
        SendReqBlackList();
    }

    //聊天记录
    private void RetrunAckChatLog(NetEventData data)
    {
        if (data == null)
        {
            return;
        }

        if (data.head.uMsgErrno == 0)
        {
            //答案
            GSTAckGetChatPrivate msg = new GSTAckGetChatPrivate();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            // The server's counts overwrite the local ones.
            HaveChatTime = msg.chat_times;
            HavecChatTime = msg.cchat_times;

            // Every record is filed as private (Type 2), and record type 0 sets bol.
            for (int i = 0; i < msg.msg.Count; i++)
            {
                TChatMsgLK ct = new ChatProxy.TChatMsgLK();
                ct.data = new TChatMsg();
                ct.data.user = msg.msg[i].user;
                ct.data.stime = msg.msg[i].stime;
                ct.data.text = msg.msg[i].text;

                ct.Type = (ushort)ChatProxy.HeroState.Private;
                if (msg.msg[i].type == 0)
                {
                    ct.bol = true;
                }
                else
                    ct.bol = false;

                if (ct.Type == 4)
                {
                    mGSTNotifyChatListFu = ct;
                }

                mGSTNotifyChatListAll.Insert(0, ct);
            }

            // Records are inserted without regard to time, so the list is re-sorted newest first
            // by stime.
            mGSTNotifyChatListAll.Sort(CompareList);

            this.SendNotification(SendMsgID.LGTELLCHAT_OP_GET_CHATPRIVATE);

        }
        else
        {
            UnityEngine.Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }

    /// <summary>
    /// The parameters are named b, a and compared as a to b, which orders by descending stime;
    /// stimes 5 and 9 put 9 first. List.Sort is not stable, so entries with equal stime may change
    /// places.
    /// </summary>
    private int CompareList(TChatMsgLK b, TChatMsgLK a)
    {
        return a.data.stime.CompareTo(b.data.stime);//返回 a.data.stime与 b.data.stime的比较结果
    }



    //发请求(增加黑名单)
    public void SendReqAddBlack(uint id)
    {
        // Only sends the request. mBlackNameList changes when RetrunAckAddBlack receives a success
        // reply.
        GSTReqAddBlack msg = new GSTReqAddBlack();
        msg.uid = id;

        MemoryStream stream = CommonFunc.GetMSGStream<GSTReqAddBlack>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqAddBlack, 4);

        Debug.Log("Send.ms = " + stream);

        stream = null;
        msg = null;

    }

    //增加黑名单
    private void RetrunAckAddBlack(NetEventData data)
    {
        if (data == null)
        {
            return;
        }

        if (data.head.uMsgErrno == 0)
        {
            //答案
            GSTAckAddBlack msg = new GSTAckAddBlack();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            Debug.Log("拉黑成功，id = " + msg.user.id + "  name = " + msg.user.name);

            // Appends the user the server returned, with no check for an existing id. A later
            // RetrunAckBlackList replaces the whole list.
            mBlackNameList.Add(msg.user);

            this.SendNotification(SendMsgID.LGTELLCHATUC_OP_REQ_ADD_BLACK);

            //飘字提示
            Facade.SendNotification(Com.Game.Module.UnityPopupText.NAME, Game.GetLanguageByKey("CharUI1000018"));
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }

    }


    //发请求(移除黑名单)
    public void SendReqDelBlack(uint id)
    {
        // Only sends the request. The entry leaves mBlackNameList in RetrunAckDelBlack.
        GSTReqDelBlack msg = new GSTReqDelBlack();
        msg.uid = id;

        MemoryStream stream = CommonFunc.GetMSGStream<GSTReqDelBlack>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqDelBlack, 4);

        Debug.Log("Send.ms = " + stream);

        stream = null;
        msg = null;

    }



    //移除黑名单
    private void RetrunAckDelBlack(NetEventData data)
    {
        if (data == null)
        {
            return;
        }

        if (data.head.uMsgErrno == 0)
        {
            //答案
            GSTAckDelBlack msg = new GSTAckDelBlack();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            // Removes only the first entry with that id and stops. An id not in the list changes
            // nothing, but the notification still fires.
            for (int i = 0; i < mBlackNameList.Count; i++)
            {
                if (mBlackNameList[i].id == msg.uid)
                {
                    Debug.Log("移除成功，id = " + msg.uid + "  name = " + mBlackNameList[i].name);

                    mBlackNameList.Remove(mBlackNameList[i]);
                    break;
                }
            }
            this.SendNotification(SendMsgID.LGTELLCHATUC_OP_REQ_DEL_BLACK);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }


    //请求黑名单
    public static void SendReqBlackList()
    {
        // Empty-body request whose reply arrives in RetrunAckBlackList.
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqBlackList, 4);
    }

    //刷新黑名单
    private void RetrunAckBlackList(NetEventData data)
    {
        if (data == null)
        {
            return;
        }

        if (data.head.uMsgErrno == 0)
        {
            //答案
            GSTAckBlackList msg = new GSTAckBlackList();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            // Full replace: the list is cleared, then refilled from msg.users in order, so an
            // empty reply empties the blacklist.
            mBlackNameList.Clear();

            for (int i = 0; i < msg.users.Count; i++)
            {
                mBlackNameList.Add(msg.users[i]);
            }

            this.SendNotification(SendMsgID.LGTELLCHATUC_OP_GET_BLACK_LIST);
        }
        else
        {
            Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }


    //军团聊天记录
    public static void SendReqLeagueChatLog()
    {
        // Empty-body request whose reply arrives in RetrunAckLeagueChatLog.
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqLeagueChatLog, 4);
    }

    //军团聊天记录
    private void RetrunAckLeagueChatLog(NetEventData data)
    {
        if (data == null)
        {
            return;
        }

        if (data.head.uMsgErrno == 0)
        {
            //答案
            NGAckLeagueChatLog msg = new NGAckLeagueChatLog();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            // Each record becomes a legion (Type 3) entry with bol false. The whole list is then
            // re-sorted newest first, as with the private log.
            for (int i = 0; i < msg.msg.Count; i++)
            {
                TChatMsgLK ct = new ChatProxy.TChatMsgLK();
                ct.data = new TChatMsg();
                ct.data.user = msg.msg[i].user;
                ct.data.stime = msg.msg[i].stime;
                ct.data.text = msg.msg[i].text;

                ct.Type = (ushort)ChatProxy.HeroState.Legion;
                ct.bol = false;

                mGSTNotifyChatListAll.Insert(0, ct);
            }

            mGSTNotifyChatListAll.Sort(CompareList);
            this.SendNotification(SendMsgID.NGTELLCHATUC_OP_GET_CHAT_LEGION);
        }
        else
        {
            UnityEngine.Debug.LogWarning("失败：" + data.head.uMsgErrno);
        }
    }


    //黑名单取
    public List<TChatUser> GetBlackNameList()
    {
        // Returns a new list, so adding or removing entries in it leaves mBlackNameList unchanged.
        return new List<TChatUser>(mBlackNameList);
    }
    //红包请求列表
    public void PlayChatRequest()
    {
    }
    /// <summary>
    /// 发送聊天
    /// </summary>
    /// <param name="type">聊天类型</param>
    /// <param name="houseId">关卡ID</param>
    /// <param name="DifId">难度ID</param>
    /// <param name="TreasureiD">宝藏ID</param>
    /// <param name="Lv">等级</param>
    /// <param name="uid">玩家ID</param>
    /// <param name="name">玩家名字</param>
    public void SendTeamStronghold(HeroState type, int houseId, int DifId, int TreasureiD, int Lv, int uid = 0, string name = null)
    {
        // World invites are rate limited: they are blocked while Teamlasttime plus
        // getParameters(11).Value[0] exceeds server time. Example: with a last send at 1000 and a
        // cooldown of 60, a send at 1030 shows popup TeamChallenge00071 and returns, while one at
        // 1061 passes. Other channels skip this check.
        if (type == HeroState.World && Teamlasttime + DBStore.instance.getParameters(11).Value[0] > Game.GetTimeManager().serverTime)
        {
            //文本为世界冷却
            Facade.SendNotification(Com.Game.Module.UnityPopupText.NAME, Game.GetLanguageByKey("TeamChallenge00071"));
            return;
        }
        // The payload order is house, difficulty, level, treasure. houseId 5, DifId 2, Lv 30 and
        // TreasureiD 7 give [url=101%5%2%30%7][/url]!.
        string linkText = string.Format("[url=101%{0}%{1}%{2}%{3}][/url]!", houseId, DifId, Lv, TreasureiD);
        // A nonzero uid goes through the targeted overload with a minimal user holding only id and
        // name. That path is not echoed at once and never updates Teamlasttime, even when type is
        // World.
        if (uid != 0)//通过指定id发信息
        {
            TChatMsgLK DataMsg = new TChatMsgLK();
            DataMsg.data = new TChatMsg();
            DataMsg.data.user = new TChatUser();
            DataMsg.data.user.id = (uint)uid;
            DataMsg.data.user.name = name;
            SendReqChat(linkText, (ushort)type, DataMsg);
        }
        else
        {
            SendReqChat(linkText, (ushort)type);
            if (type == HeroState.World)
            {
                // The cooldown starts at send time, not when the server acknowledges the message.
                Teamlasttime = Game.GetTimeManager().serverTime;
            }
        }
    }
}

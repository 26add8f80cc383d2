/*
 * Keeps the client's copy of hero recruitment, event recruitment and treasure-box state, and turns
 * server replies into notifications and main-screen reminder dots. HandleMSG is the single entry
 * point for replies. It checks each incoming NetEventData for a zero error code, deserializes the
 * matching protobuf message, stores it in public fields, then re-broadcasts it for views. The
 * static Send methods build request messages and push them to the game server, and their replies
 * come back through HandleMSG. Recruit and treasure-box dots are recomputed whenever info arrives
 * and again when timer callbacks registered from the server's countdowns fire.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using SanGuo.Protocol;
using System.IO;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class HeroRecruitProxy : NetProxy
{
    /// <summary>
    /// Static, so it is shared by all instances. It is set after the first event-recruit info
    /// reply, which lets that handler send the refresh event only once.
    /// </summary>
    public static bool haveActiveRecruitInfo = false;

    static public string NAME = "HeroRecruitProxy";
    /// <summary>
    /// Set once any recruit info message arrives. CheckRecruitUpdate ignores heroRecInfo until this
    /// is true.
    /// </summary>
    bool isRecData = false;
    public NGAckHeroRecruitInfo heroRecInfo;
    /// <summary>
    /// Heroes from the latest normal or event recruit reply.
    /// </summary>
    public List<NGTRecruitHero> heroRec;
    public int purpleTime = 0;
    public static bool HeroRecruitHaveSign = false;
    public GSTAckLegendRecruitInfo activeRecInfo;
    public GSTAckLegendRecruit activeRec;
    /// <summary>
    /// Box entries copied from the last event recruit info reply. The list is cleared and refilled
    /// on every such reply.
    /// </summary>
    public List<TLegendRecruitBox> activelastReward = new List<TLegendRecruitBox>();
    /// <summary>
    /// rankList and rankID are rebuilt together, index for index, so rankID[i] equals
    /// rankList[i].id.
    /// </summary>
    public List<IdCount> rankList = new List<IdCount>();
    public List<uint> rankID = new List<uint>();
    /// <summary>
    /// Filled only from role show replies whose sessionId matches the one passed when the ranked
    /// roles were requested.
    /// </summary>
    public List<RoleShowInfo> rankRoleInfo;

    /// <summary>
    /// Holds one entry per rank, from 1 up to the highest rank in the server's award list, with
    /// gaps filled in.
    /// </summary>
    public List<TLegendRankAward> rankAward = new List<TLegendRankAward>();
    /// <summary>
    /// Seeded from pickCount and totalPickCount on each info reply, then raised on every event
    /// recruit reply so views need not wait for a refresh.
    /// </summary>
    public int activePurpleTime;
    public int activeTotalPickCount;

    public NGAckMagicalBoxInfo magicalBoxInfo = null;
    public NGAckMagicalBox magicalBox;

    /// <summary>
    /// True once a treasure-box info reply has been applied. It is never reset here.
    /// </summary>
    public bool isMagicalBoxInfoBack = false;
    //银币和元宝，需要某些界面得到通知后才修正的值应该不保存到余下每分钟服务器自动发给客户端的 Role Base的属性变化里，应单独记录
    //因为RoleBase发过来的不代表客户端当前战斗数据
    int mSliverTotal = 0;
    /// <summary>
    /// Derived as 10 minus the server's remaining count. Each draw steps it down through 10..1, and
    /// it wraps back to 10 instead of reaching 0.
    /// </summary>
    int mMagicalNomalRemainTime = 0;
    int mMagicalRareRemainTime = 0;
    
    /// <summary>
    /// Static type of the last treasure-box request. Replies whose type differs from it are
    /// dropped.
    /// </summary>
    static byte magicalBoxType = 0;

    public int SilverTotal
    {
        get { return mSliverTotal; }
    }
    public int MagicalNomalRemainTime
    {
        get { return mMagicalNomalRemainTime; }
    }
    public int MagicalRareRemainTime
    {
        get { return mMagicalRareRemainTime; }
    }

    List<int> mListMSGInterests = new List<int> { MSG.HERO_RECRUIT_INFO, MSG.HERO_RECRUIT, MSG.HERO_RECRUIT_EVENT, (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruit, MSG.GT_RECRUIT_GETBOX_RESP, MSG.GT_RECRUIT_INFO, MSG.GS_ROLE_SHOW_INFO, MSG.TEQUIP_MAGICALBOX_INFO, MSG.TEQUIP_MAGICALBOX };
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        // This object is only a default. Every branch reassigns netData from the notification body
        // before using it.
        NetEventData netData = new NetEventData();
        if (notification.ID == MSG.HERO_RECRUIT_INFO)
        {
            isRecData = true;
            netData = notification.Body as NetEventData;
            if (netData != null && netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
            {
                NGAckHeroRecruitInfo msg = new NGAckHeroRecruitInfo();
                CommonFunc.ReadMSGByStream<NGAckHeroRecruitInfo>(msg, netData.buf);
                heroRecInfo = msg;

                // Removing before adding keeps a single pending recruit callback. Repeated info
                // replies restart the countdown from the new last_time instead of stacking calls.
                Game.GetTimeManager().RemoveCallback(ReruitCallBack);
                Game.GetTimeManager().AddCallback(ReruitCallBack, heroRecInfo.last_time);

                // Recomputed at once, since the fresh last_time may already be 0.
                SetRecruitPrompt();
                SendNotification(MSG.HERO_RECRUIT_INFO,msg);
              
                Facade.SendNotification(EventID.EVENT_REFRASH_HEROEXACTINFOML);
            }
        }

        if (notification.ID == MSG.HERO_RECRUIT)
        {
            netData = notification.Body as NetEventData;
            if (netData != null && netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
            {
                NGAckHeroRecruit msg = new NGAckHeroRecruit();
                CommonFunc.ReadMSGByStream<NGAckHeroRecruit>(msg, netData.buf);

                heroRec = msg.len;
                heroRecInfo.last_time = 99999;//设置为99999，服务器每分钟会发一次信息过来，这样就模仿成没有cd的时间了

                SendNotification(MSG.HERO_RECRUIT,msg);

                // When the top forced guide step sits on sub guide 23, a successful recruit moves
                // the guide to its next sub guide.
                GuideProxy guide = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
                if (guide != null)
                {
                    if (guide.topForceGuideStep != null)
                    {
                        if (guide.topForceGuideStep.curSubGuideID == 23 )
                        {
                            guide.ToNextForceSubGuide(true);
                        }
                    }
                }
            }
        }


        // Event recruit replies use the NGAckHeroRecruit layout and update the same fields as a
        // normal recruit, but they do not advance the guide.
        if (notification.ID == MSG.HERO_RECRUIT_EVENT)
        {
            netData = notification.Body as NetEventData;
            if (netData != null)
            {
                if (netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
                {
                    NGAckHeroRecruit msg = new NGAckHeroRecruit();
                    CommonFunc.ReadMSGByStream<NGAckHeroRecruit>(msg, netData.buf);

                    heroRec = msg.len;
                    heroRecInfo.last_time = 99999;//设置为99999，服务器每分钟会发一次信息过来，这样就模仿成没有cd的时间了

                    SendNotification(MSG.HERO_RECRUIT_EVENT,msg);
                }
            }

        }

        #region 活动招将
        if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruit)
        {
            netData = notification.Body as NetEventData;
            if (netData != null&&netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
                {
                    GSTAckLegendRecruit msg = new GSTAckLegendRecruit();
                    CommonFunc.ReadMSGByStream<GSTAckLegendRecruit>(msg, netData.buf);
                    activeRec = msg;
                    // msg.type is added to both pick totals, so a type 10 reply adds 10 picks.
                    // Only a type 1 reply adds to activePurpleTime.
                    if (msg.type==1)
                        {
                            activePurpleTime++;
                        }
                    activeRecInfo.totalPickCount += msg.type;
                    activeTotalPickCount += (int)msg.type;
                    SendNotification((int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruit, msg);
                }
        }

        if (notification.ID == MSG.GT_RECRUIT_GETBOX_RESP)
        {
            netData = notification.Body as NetEventData;
            if (netData != null&&netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
                {
                    // Only success is forwarded; the reply body is not read.
                    SendNotification(MSG.GT_RECRUIT_GETBOX_RESP);
                }
        }

        if (notification.ID == MSG.GT_RECRUIT_INFO)
        {
            netData = notification.Body as NetEventData;
            if (netData != null&&netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
                {
                    GSTAckLegendRecruitInfo msg = new GSTAckLegendRecruitInfo();
                    CommonFunc.ReadMSGByStream<GSTAckLegendRecruitInfo>(msg, netData.buf);
                    activeRecInfo = msg;
                    // The list is replaced wholesale, so entries from an earlier reply never
                    // linger.
                    if (activelastReward.Count != 0)
                    {
                        activelastReward.Clear();
                    }
                    for (int i = 0; i < msg.listboxInfo.Count; i++)
                    {
                        activelastReward.Add(msg.listboxInfo[i]);
                    }
                    if (rankID.Count != 0)
                        rankID.Clear();
                    if(rankList.Count!=0)
                        rankList.Clear();
                    for (int i = 0; i < msg.rank.Count; i++)
                        {
                            rankList.Add(msg.rank[i]);
                            rankID.Add(msg.rank[i].id);
                        }
                    // Requests show info for the ranked roles under session id 852227. The
                    // GS_ROLE_SHOW_INFO branch keeps only replies carrying that id.
                    RankProxy.SendRolesShowInfo(rankID, 852227);

                    #region 排送
                    if (rankAward.Count!=0)
                    {
                        rankAward.Clear();
                    }
                    // Sorted ascending, then expanded to one entry per rank. For example, with
                    // ranks 1, 3, 5: rank 1 is added and j becomes 1; rank 2 gets a clone of the
                    // rank-1 award relabelled 2; rank 3 is added and j becomes 2; rank 4 clones
                    // rank 3; rank 5 is added and j stays 2. Gaps clone index j-1, or index 0 for
                    // ranks below the lowest award.
                    msg.rankaward.Sort(SortRankawardList);
                    int j = 0;
                    for (int i = 0; msg.rankaward.Count > 0 && i < msg.rankaward[msg.rankaward.Count - 1].rank; i++)
                    {
                        if ((i + 1) == msg.rankaward[j].rank)
                        {
                            rankAward.Add(msg.rankaward[j]);
                            if ((j + 1) < msg.rankaward.Count)
                            {
                                j++;
                            }

                            continue;
                        }

                        TLegendRankAward l = new TLegendRankAward();
                        // DeepClone gives an independent copy, so changing its rank leaves the
                        // server's entry untouched.
                        l = ProtoBuf.Serializer.DeepClone(msg.rankaward[Math.Max(j - 1, 0)]);    
                        l.rank = (uint)(i + 1);
                        rankAward.Add(l);
                    }        
                    #endregion

                    // Resets the local counters to the server's values, discarding increments made
                    // since the last info reply.
                    activeTotalPickCount = msg.totalPickCount;
                    activePurpleTime = msg.pickCount;
                    SendNotification(MSG.GT_RECRUIT_INFO,msg);
                    if (!haveActiveRecruitInfo)
                    {
                        Facade.SendNotification(EventID.EVENT_REFRASH_HEROEXACTINFOML);
                    }
                    haveActiveRecruitInfo = true;
                }
        }

        if (notification.ID == MSG.GS_ROLE_SHOW_INFO)
        {
            netData = notification.Body as NetEventData;
            if (netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
            {
                NGAckRolesShowInfo msg = new NGAckRolesShowInfo();
                CommonFunc.ReadMSGByStream<NGAckRolesShowInfo>(msg, netData.buf);
                if (msg.sessionId == 852227)
                {
                    rankRoleInfo = msg.roles;
                }
            }
        }
        #endregion

        #region 神宝
        if (notification.ID == MSG.TEQUIP_MAGICALBOX_INFO)
        {
            netData = notification.Body as NetEventData;
            if (netData != null && netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
            {
                NGAckMagicalBoxInfo msg = new NGAckMagicalBoxInfo();
                CommonFunc.ReadMSGByStream<NGAckMagicalBoxInfo>(msg, netData.buf);
                magicalBoxInfo = msg;

                // Stays 0 when the stored silver value does not parse, because TryParse writes 0
                // on failure.
                int totalSilverValue = 0;
                RoleBase field = DBStore.instance.getRoleBase((int)FunctionDict.RoleBase.Silver);
                int.TryParse(field.Value, out totalSilverValue);
                //处理点获取的银币也在服务器金额信息没有更新,计算得到的结果很多时候大于实际金额
                mSliverTotal = totalSilverValue - (int)msg.silverOneToal;
                // For example, 500 silver with silverOneToal 120 gives 380. A negative difference
                // is clamped to 0.
                if (mSliverTotal < 0)
                    mSliverTotal = 0;
                    
                // For example, silverRemainTimes 3 gives a counter of 7.
                mMagicalNomalRemainTime = 10 - (int)msg.silverRemainTimes;
                mMagicalRareRemainTime = 10 - (int)msg.diamRemainTimes;

                isMagicalBoxInfoBack = true;

                // Same remove-then-add pattern as the recruit timer, so each countdown has exactly
                // one pending callback.
                Game.GetTimeManager().RemoveCallback(MagicalSilverTimerTick);
                Game.GetTimeManager().AddCallback(MagicalSilverTimerTick, (int)magicalBoxInfo.freeSilverSeconds);

                Game.GetTimeManager().RemoveCallback(MagicalDiamTimerTick);
                Game.GetTimeManager().AddCallback(MagicalDiamTimerTick, (int)magicalBoxInfo.freeDiamSeconds);

                SetMagicalBoxPrompt();
                SendNotification(MSG.TEQUIP_MAGICALBOX_INFO, msg);
            }
        }

        if (notification.ID == MSG.TEQUIP_MAGICALBOX)
        {
            netData = notification.Body as NetEventData;
            if (netData != null && netData.head.uMsgErrno == ERROR_MESSAGE.ERR_NONE)
            {
                NGAckMagicalBox msg = new NGAckMagicalBox();
                CommonFunc.ReadMSGByStream<NGAckMagicalBox>(msg, netData.buf);
                if (msg.type == magicalBoxType)//保证服务器返回时同一类型的神宝盒没有被操作
                {
                    switch (msg.type)
                    {
                        // Type 1 counts one silver draw and steps the normal counter. Type 2 takes
                        // 10 from the silver total without touching the counter. Type 3 steps the
                        // rare counter with the same 1-to-10 wrap.
                        case 1:
                            if(mSliverTotal > 0)
                                mSliverTotal -= 1;	
                            mMagicalNomalRemainTime -= 1;
                            if (mMagicalNomalRemainTime == 0)
                                mMagicalNomalRemainTime = 10;
                            break;
                        case 2:
                            if(mSliverTotal > 0)
                                mSliverTotal = Math.Max(mSliverTotal - 10, 0);
                            break;
                        case 3:
                            mMagicalRareRemainTime -= 1;
                            if (mMagicalRareRemainTime == 0)
                                mMagicalRareRemainTime = 10;
                            break;
                    }
                    magicalBox = msg;
                    SendNotification(MSG.TEQUIP_MAGICALBOX, msg);
                }
            }
        }
        #endregion


    }
    /// <summary>
    /// Comparison for List.Sort that orders awards by ascending rank.
    /// </summary>
    private int SortRankawardList( TLegendRankAward a,TLegendRankAward b)
    {
        return (int)(a.rank - b.rank);
    }
    //主动招将开放
    public bool IsOpen()
    {
        RecruitBase recBase = DBStore.instance.getRecruitBase((int)FunctionDict.Recruit.Open_Level);
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (recBase != null && player != null)
        {
            // Compares player level with the open level parsed from config. Returns false when
            // either the config entry or the player proxy is missing.
            return (player.level >= int.Parse(recBase.Value));
        }
        return false;
    }
    public int CheckRecruitUpdate()
    {
        // Returns 1 when info has arrived and last_time is 0, and 0 otherwise. After a recruit,
        // last_time is 99999, so this stays 0 until fresh info arrives or the pending countdown
        // ends.
        int activeCount = 0;
        if (heroRecInfo != null && isRecData)
        {
            if (heroRecInfo.last_time == 0)
            {
                activeCount++;
            }
        }
        return activeCount;
    }

    public static void SendReqRecruit(int ten)
    {
        // ten is narrowed to a byte before the request is sent with the fixed id 51715.
        NGReqHeroRecruit msg = new NGReqHeroRecruit()
        {
            ten = (byte)ten,
        };
        MemoryStream memoryStream = CommonFunc.GetMSGStream<NGReqHeroRecruit>(msg);
        Game.GetNetManager().SendProtocolToGS(memoryStream, (ushort)NET_ID_DEFINE.ID.ReqRecruit, 4);
    }
    public static void SendReqEventRecruit(int ten)
    {
        NGReqEventHeroRecruit msg = new NGReqEventHeroRecruit()
        {
            ten = (byte)ten,
        };
        MemoryStream memoryStream = CommonFunc.GetMSGStream<NGReqEventHeroRecruit>(msg);
        Game.GetNetManager().SendProtocolToGS(memoryStream, (ushort)NET_ID_DEFINE.ID.ReqEventRecruit, 4);
    }
    public static void SendReqGetRecruitInfo()
    {
        // A body-less request; only the message id tells the server what is asked.
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqGetRecruitInfo, 4);
    }
    // 招贤令是否足够
    public bool RecruitVoucher()
    {
        // Reads the voucher item id from the recruit config and passes it with count 1 to the bag
        // check.
        int voucher = int.Parse(DBStore.instance.getRecruitBase((int)FunctionDict.Recruit.Voucher_ID).Value);
        return ErrorCodeWnd.playerBagCheckJudge(voucher, 1);
    }
    /// <summary>
    /// The dot shows only when recruiting is open and either a voucher is held or the cooldown has
    /// reached 0.
    /// </summary>
    private bool RecruitPrompt()
    {
        if (IsOpen())
        {
            if (RecruitVoucher())
            {
                return true;
            }
            if (CheckRecruitUpdate() > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fires when the recruit countdown ends, so the dot can turn on without a server message.
    /// </summary>
    private void ReruitCallBack()
    {
        if (heroRecInfo != null)
            heroRecInfo.last_time = 0;
        SetRecruitPrompt();
    }

    /// <summary>
    /// 设置主界面招将小红点
    /// </summary>
    public void SetRecruitPrompt()
    {
        // Stores the result in the player's prompt table under UP_RECRUIT, then notifies listeners
        // with that key.
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        player.ShowMainPrompt[UpdateSytemType.UP_RECRUIT] = RecruitPrompt();
        SendNotification(EventID.EVENT_UPDATE_MAINPROMPT, UpdateSytemType.UP_RECRUIT);
    }

    #region 活动招将

    public static void SendReqActiveRecruit(int type)
    {
        // The byte cast keeps only the low 8 bits, so 300 is sent as 44.
        GSTReqLegendRecruit msg = new GSTReqLegendRecruit()
        {
            type = (uint)(byte)type
        };
        MemoryStream stream = CommonFunc.GetMSGStream<GSTReqLegendRecruit>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG.GT_RECRUIT_REQ, 4);
    }

    public static void SendReqActiveRecruitReward(int count)
    {
        // The count argument is sent as the box id.
        GSTReqLegendRecruitDropBox msg = new GSTReqLegendRecruitDropBox()
        {
            boxid =(uint)count
        };

        MemoryStream stream = CommonFunc.GetMSGStream<GSTReqLegendRecruitDropBox>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ID_GSTReqLegendRecruitDropBox, 4);
    }

    public static void SendReqActiveRecruitInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, MSG.GT_RECRUIT_INFO_REQ, 4);
    }
    #endregion
    #region 神宝
    public bool IsMagicalBoxOpen()
    {
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Compares player level with the treasure-box open level from the function-open table.
        if (player.level >= DBStore.instance.getFunctionOpen((int)FunctionOpenLevel.MagicalBox).OpenLevel)
            return true;
        return false;
    }

    public static void SendReqMagicalBox(byte type,byte useItem)
    {
        NGReqMagicalBox msg = new NGReqMagicalBox();
        msg.type = type;
        // The type is recorded before sending so that the matching reply is accepted and replies
        // for another type are ignored.
        magicalBoxType = type;
        msg.useItem = useItem;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqMagicalBox>(msg);
        Game.GetNetManager().SendProtocolToGS(stream, MSG.TEQUIP_MAGICALBOX_REQ, 4);
    }

    public static void SendReqMagicalBoxInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, MSG.TEQUIP_MAGICALBOX_INFO_REQ, 4);
    }

    public bool MagicalBoxVoucher()
    {
        // The voucher item id comes from the Magical_Box role config entry and is checked with
        // count 1.
        int voucher = int.Parse(DBStore.instance.getRoleBase((int)FunctionDict.RoleBase.Magical_Box).Value);
        return ErrorCodeWnd.playerBagCheckJudge(voucher, 1);
    }

    /// <summary>
    /// The dot shows when the box is open and either a voucher is held or a free countdown from the
    /// last info reply has run out.
    /// </summary>
    private bool MagicalBoxPrompt()
    {
        if (IsMagicalBoxOpen())
        {
            if (MagicalBoxVoucher())
            {
                return true;
            }
            
            if (magicalBoxInfo != null)
            {
                if (magicalBoxInfo.freeSilverSeconds <= 0|| magicalBoxInfo.freeDiamSeconds<=0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Both timer callbacks mark their countdown as run out and recompute the treasure-box dot.
    /// </summary>
    private void MagicalSilverTimerTick()
    {
        if (magicalBoxInfo != null)
            magicalBoxInfo.freeSilverSeconds = 0;
        SetMagicalBoxPrompt();
    }

    private void MagicalDiamTimerTick()
    {
        if (magicalBoxInfo != null)
            magicalBoxInfo.freeDiamSeconds = 0;
        SetMagicalBoxPrompt();
    }

    /// <summary>
    /// 设置主界面神宝小红点
    /// </summary>
    public void SetMagicalBoxPrompt()
    {
        // Same pattern as SetRecruitPrompt, but under the UP_NEWEQUIP_BOX key.
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        player.ShowMainPrompt[UpdateSytemType.UP_NEWEQUIP_BOX] = MagicalBoxPrompt();
        SendNotification(EventID.EVENT_UPDATE_MAINPROMPT, UpdateSytemType.UP_NEWEQUIP_BOX);
    }
    #endregion
}

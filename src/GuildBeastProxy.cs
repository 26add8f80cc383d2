/*
 * Keeps the client's copy of a guild boss activity. The send methods build requests and pass them
 * to the game server. HandleMSG routes each reply by ID to a handler that checks the error code,
 * decodes the body, stores it and raises a notification for the interface. Ranking replies refill
 * and re-sort one of two lists, chosen by type. Two other incoming IDs re-raise the status
 * notification, but only after a status reply has been stored; Reset makes them stay silent again
 * until the next status reply.
 */
using System;
using CALNEREN.Interfaces;
using System.IO;
using SanGuo.Protocol;
using System.Collections.Generic;

public class GuildBeastProxy : NetProxy
{
    public static string NAME = typeof(GuildBeastProxy).Name;

    private NGAckLeagueBossMonster m_common;
    private List<NGTFeedBossMonsterRank> m_feedRanking = new List<NGTFeedBossMonsterRank>();
    private List<NGTChallengeBossMonsterRank> m_challengeRanking = new List<NGTChallengeBossMonsterRank>();
    private NGAckFeedLeagueBossMonster m_feedResult;
    private NGAckFightLeagueBossMonster m_fightReport;

    /// <summary>
    /// Set only when a status reply is decoded. It guards the re-raise cases in HandleMSG, so
    /// listeners are not told to read status that has not arrived.
    /// </summary>
    private bool isCommonDataReached = false;

    public void Reset()
    {
        isCommonDataReached = false;
    }

    public NGAckLeagueBossMonster PropCommon { get { return m_common; } }
    public List<NGTFeedBossMonsterRank> PropFeedRanking { get { return m_feedRanking; } }
    public List<NGTChallengeBossMonsterRank> PropChallengeRanking { get { return m_challengeRanking; } }
    public NGAckFeedLeagueBossMonster PropFeedResult { get { return m_feedResult; } }
    public NGAckFightLeagueBossMonster PropFightReport { get { return m_fightReport; } }

    #region handle msg

    private List<int> mListMSGInitersts = new List<int> { (int)NET_ID_DEFINE.ID.AckLeagueBossMonster, (int)NET_ID_DEFINE.ID.AckLeagueBossMonsterRank, (int)NET_ID_DEFINE.ID.AckFeedLeagueBossMonster, (int)NET_ID_DEFINE.ID.AckFightLeagueBossMonster, (int)NET_ID_DEFINE.ID.AckLeagueInfo, (int)NET_ID_DEFINE.ID.AckLeagueLobbyInfo };
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    public override void HandleMSG(INotification notification)
    {
        switch (notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.AckLeagueBossMonster: handleAckLeagueBossMonster(notification); break;
            case (int)NET_ID_DEFINE.ID.AckLeagueBossMonsterRank: handleAckLeagueBossMonsterRank(notification); break;
            case (int)NET_ID_DEFINE.ID.AckFeedLeagueBossMonster: handleAckFeedLeagueBossMonster(notification); break;
            case (int)NET_ID_DEFINE.ID.AckFightLeagueBossMonster: handleAckFightLeagueBossMonster(notification); break;
            // These IDs read no data here; they only re-announce the stored status so listeners
            // refresh from PropCommon.
            case (int)NET_ID_DEFINE.ID.AckLeagueInfo:
                {
                    if( true == isCommonDataReached )
                        SendNotification( (int)NET_ID_DEFINE.ID.AckLeagueBossMonster );
                }
                break;
            case (int)NET_ID_DEFINE.ID.AckLeagueLobbyInfo:
                {
                    if (true == isCommonDataReached)
                        SendNotification((int)NET_ID_DEFINE.ID.AckLeagueBossMonster);
                }
                break;

            default:
                break;
        }
    }

    void handleAckLeagueBossMonster(INotification notification)
    {
        NetEventData eventData = notification.Body as NetEventData;
        // A non-zero error code drops the reply before anything is stored or sent, so the previous
        // status stays in place and the flag is unchanged.
        if (eventData.head.uMsgErrno != 0)
            return;
        NGAckLeagueBossMonster ack = new NGAckLeagueBossMonster();
        CommonFunc.ReadMSGByStream(ack, eventData.buf);

        m_common = ack;
        isCommonDataReached = true;

        SendNotification((int)NET_ID_DEFINE.ID.AckLeagueBossMonster);
    }

    static Comparison<NGTFeedBossMonsterRank> px = (v1, v2) => v1.nEnergy < v2.nEnergy ? 1 : v1.nEnergy > v2.nEnergy ? -1 : 0;
    static Comparison<NGTChallengeBossMonsterRank> py = (v1, v2) => v1.nDamage < v2.nDamage ? 1 : v1.nDamage > v2.nDamage ? -1 : 0;
    void handleAckLeagueBossMonsterRank(INotification notification)
    {
        NetEventData eventData = notification.Body as NetEventData;
        if (eventData.head.uMsgErrno != 0)
            return;
        NGAckLeagueBossMonsterRank ack = new NGAckLeagueBossMonsterRank();
        CommonFunc.ReadMSGByStream(ack, eventData.buf);

        // nType picks the list: 1 refreshes the feed ranking and 2 the challenge ranking. Any
        // other value changes neither list but still sends the notification with that type.
        if (ack.nType == 1)
        {
            // Cleared and refilled rather than replaced, so a caller already holding this list
            // from PropFeedRanking sees the new entries.
            m_feedRanking.Clear();
            for (int i = 0; i < ack.feedRank.Count; i++)
            {
                m_feedRanking.Add(ack.feedRank[i]);
            }

            // Highest nEnergy first: energies 5, 9, 7 end up as 9, 7, 5. Equal energies compare as
            // 0, and List.Sort is not stable, so tied entries may come out in any order.
            m_feedRanking.Sort
                (
                    (v1, v2) =>
                    {
                        if (v1.nEnergy < v2.nEnergy)
                            return 1;
                        else if (v1.nEnergy > v2.nEnergy)
                            return -1;
                        return 0;
                    }
                );
        }
        else if (ack.nType == 2)
        {
            m_challengeRanking.Clear();
            for (int i = 0; i < ack.challengeRank.Count; i++)
            {
                m_challengeRanking.Add(ack.challengeRank[i]);
            }

            // py orders by nDamage the same way, with the highest damage first.
            m_challengeRanking.Sort(py);
        }

        // The type goes with the notification so listeners can tell which ranking changed.
        SendNotification((int)NET_ID_DEFINE.ID.AckLeagueBossMonsterRank, ack.nType);
    }

    void handleAckFeedLeagueBossMonster(INotification notification)
    {
        NetEventData eventData = notification.Body as NetEventData;
        if (eventData.head.uMsgErrno != 0)
            return;
        NGAckFeedLeagueBossMonster ack = new NGAckFeedLeagueBossMonster();
        CommonFunc.ReadMSGByStream(ack, eventData.buf);

        // Each feed reply overwrites the last one, so only the latest result is kept.
        m_feedResult = ack;

        SendNotification((int)NET_ID_DEFINE.ID.AckFeedLeagueBossMonster);
    }

    void handleAckFightLeagueBossMonster(INotification notification)
    {
        NetEventData eventData = notification.Body as NetEventData;
        if (eventData.head.uMsgErrno != 0)
            return;
        NGAckFightLeagueBossMonster ack = new NGAckFightLeagueBossMonster();
        CommonFunc.ReadMSGByStream(ack, eventData.buf);

        m_fightReport = ack;

        SendNotification((int)NET_ID_DEFINE.ID.AckFightLeagueBossMonster);
    }

    #endregion // end handle msg

    #region client send msg

    public void SendReqLeagueBossMonster()
    {
        // The request has no body, so a null stream is passed along with the message ID.
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqLeagueBossMonster, (ushort)eMsgType.NETMSG_COMMON);
    }

    /// <summary>
    /// The reply is filed into a list by its own nType, not by this argument.
    /// </summary>
    public void SendReqLeagueBossMonsterRank(byte type)
    {
        NGReqLeagueBossMonsterRank req = new NGReqLeagueBossMonsterRank();
        req.nType = type;

        MemoryStream stream = CommonFunc.GetMSGStream(req);
        Game.GetNetManager()
            .SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqLeagueBossMonsterRank, (ushort)eMsgType.NETMSG_COMMON);
    }

    public void SendReqFeedLeagueBossMonster(byte type)
    {
        NGReqFeedLeagueBossMonster req = new NGReqFeedLeagueBossMonster();
        req.nType = type;

        MemoryStream stream = CommonFunc.GetMSGStream(req);
        Game.GetNetManager()
            .SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqFeedLeagueBossMonster, (ushort)eMsgType.NETMSG_COMMON);
    }

    /// <summary>
    /// Like the status request, this one has no body; the report comes back through
    /// handleAckFightLeagueBossMonster.
    /// </summary>
    public void SendReqFightLeagueBossMonster()
    {
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqFightLeagueBossMonster, (ushort)eMsgType.NETMSG_COMMON);
    }

    #endregion // end client send msg
}

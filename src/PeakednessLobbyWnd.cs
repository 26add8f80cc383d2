/*
 * Peak arena lobby window (MainSceneWnd and ModuleJumpManager open it, right after they ask for the
 * progress). Its view (PeakednessLobbyWndComponent) asks for what the stage shows once the progress
 * answer gives the stage, and draws the lobby again on each answer of the lobby's requests and on
 * the players' show info (NOTIFY_RACE1_RANK_INIT).
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class PeakednessLobbyWnd : BaseWnd
{
    public static string NAME = "PeakednessLobbyWnd";

    public PeakednessLobbyWndComponent mLobbyComp;

    private List<int> mListNotification = new List<int>()
    {
        ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_PROGRESS, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_SIGNUP, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_SUMMARY,
        ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_RANK, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_INFO, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_HEROBET,
        ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_BETINFO, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_BETCHANGE, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_LASTINFO,
        GameConst.NOTIFY_RACE1_RANK_INIT
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mLobbyComp == null)
        {
            return;
        }
        if (notification.ID == ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_PROGRESS)
        {
            mLobbyComp.OnProgress();
        }
        else
        {
            mLobbyComp.Refresh();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mLobbyComp = WndRootGameobject.GetComponent<PeakednessLobbyWndComponent>();
        mLobbyComp.OnProgress();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}

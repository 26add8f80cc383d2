/*
 * Dispatches guild-lobby notifications to NewGuildPreLobbyComponent, mostly by reading fresh state
 * from GuildProxy and passing it to the matching refresh method. Each check is an independent if,
 * so one ID can only trigger its own branches. OnOpen must run first to fetch the component;
 * before that, every notification just logs an error. Leaving the guild, or a chosen flag shape,
 * turns into window switching or a server request here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class GuildPreLobbyWnd : BaseWnd
{
    public static string NAME = "GuildPreLobbyWnd";

    public NewGuildPreLobbyComponent mGuildPreLobbyComp;

    /// <summary>
    /// Not assigned in this class, so the interest list comes from elsewhere.
    /// </summary>
    public List<int> mListNotification = new List<int> { NtfType.kLobbyGuildData, NtfType.kApplyOpList, NtfType.kMemberPages, NtfType.kSendDonate, NtfType.KReqChangeLeagueLeader, NtfType.kLeagueLog, NtfType.kLeagueMemberOP, NtfType.kChangeLeagueFlag, NtfType.kPlayerMoney, (int)NET_ID_DEFINE.ID.AckChangeLeagueFlag, NtfType.kChangeLeagueName, NtfType.kEditLeagueInfo, NtfType.kDelRelieveJobs, NtfType.kLeagueMainlist, NtfType.kLegionCheckPromptNty, NtfType.kLeaguePropPromptNty, NtfType.kLeagueBossPromptNty, NtfType.kLeagueInvasionPromptNty, NtfType.kPrompt };
    public override System.Collections.Generic.IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mGuildPreLobbyComp != null)
        {
            GuildProxy gp = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

            if (notification.ID == NtfType.kLobbyGuildData)  //主界面信息
            {
                mGuildPreLobbyComp.ServerGuildData(gp.lobbyGuildInfo);
            }
            if (notification.ID == NtfType.kApplyOpList)    //申请列表
            {
                mGuildPreLobbyComp.ServerGuildApplyList(gp.guildApplyListInfo.members);
                mGuildPreLobbyComp.ShowApplyPrompt(gp.GuildNewPrompt());
            }
            if (notification.ID == NtfType.kMemberPages)    //请求得到兵团成员的第几页列表
            {
                // The body is the page number, used as the key into guildMemberPagesDic.
                mGuildPreLobbyComp.ServerGuildMemberList(gp.guildMemberPagesDic[(uint)notification.Body]);
            }
            if(notification.ID == NtfType.kSendDonate)
            {
                mGuildPreLobbyComp.ServerDonate(gp.lobbyGuildInfo);
                // Button colliders on the donate window are turned back on once the donation reply
                // arrives.
                mGuildPreLobbyComp.donateWnd.BtnBoxCollider(true);
            }
            // The body's text is parsed as a byte, and a failed parse leaves 0. Only the value 5
            // triggers the transfer refresh.
            if(notification.ID == NtfType.KReqChangeLeagueLeader && !string.IsNullOrEmpty(notification.Body.ToString()))
            {
                 byte oldOpcode=0;
                    byte.TryParse(notification.Body.ToString(), out oldOpcode);
                 if (oldOpcode == 5)
                 {
                     mGuildPreLobbyComp.ServerGuildTransfer(); 
                 }
            }
            if (notification.ID == NtfType.kLeagueLog)   //日志
            {
                mGuildPreLobbyComp.ServerGuildLog(gp.leagueLogDic);
            }

            // When operation is 2, the lobby closes, the no-guild window opens, and the guild list
            // is requested again to fill it.
            if (notification.ID == NtfType.kLeagueMemberOP && !string.IsNullOrEmpty(notification.Body.ToString()))  //退出兵团收到协议
            {
                NGAckLeagueMemberOP memberOp = (NGAckLeagueMemberOP)notification.Body;
                if (memberOp.operation == 2)
                {
                    GuildProxy gProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                    Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                    Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false, null, EUILayer.MaxLayer);

                    gProxy.SendReqProGuildList();
                }
            }

            if (notification.ID == NtfType.kChangeLeagueFlag)
            {
                // The body is the shape index sent by GuildFlagCreateComponent. It must parse into
                // a byte before it is sent to the server.
                string strShape = (string)notification.Body;
                if (!string.IsNullOrEmpty(strShape))
                {
                    GuildProxy gProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                    NGReqChangeLeagueFlag changeFlagMsg = new NGReqChangeLeagueFlag();
                    changeFlagMsg.shape = byte.Parse(strShape);
                    gProxy.SendReqChangeLeagueFlag(changeFlagMsg);
                }
            }

            if (notification.ID == NtfType.kPlayerMoney)
            {
                // Silver text updates only while the donate window is visible, so closed windows
                // are left alone.
                if(mGuildPreLobbyComp.donateWnd.gameObject.activeSelf)
                {
                    PlayerProxy myPlayer = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                    mGuildPreLobbyComp.donateWnd.possessMoney.text = string.Format("[b]{0}", myPlayer.silver);
                }
            }

            // This raw notification ID refreshes the flag from lobby info.
            if (notification.ID == (int)NET_ID_DEFINE.ID.AckChangeLeagueFlag)
            {
                mGuildPreLobbyComp.ServerGuildFlag(gp.lobbyGuildInfo);
            }

            if (notification.ID == NtfType.kChangeLeagueName)
            {
                mGuildPreLobbyComp.ServerGuildName(gp.lobbyGuildInfo);
            }

            if (notification.ID == NtfType.kEditLeagueInfo)
            {
                mGuildPreLobbyComp.ServerGuildBroad(gp.lobbyGuildInfo);
            }

            if (notification.ID == NtfType.kDelRelieveJobs)
            {
                mGuildPreLobbyComp.ServerGuildMemberData();
            }

            if (notification.ID == NtfType.kLeagueMainlist)
            {
                mGuildPreLobbyComp.ServerGuildMemberList(gp.guildMemberPages);
            }

            if (notification.ID == NtfType.kLegionCheckPromptNty)
            {
                LegionCheckpointProxy legionProxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                mGuildPreLobbyComp.ShowGuildTollgate(legionProxy.LegionCheckPrompt);
            }

            if (notification.ID == NtfType.kLeaguePropPromptNty)
            {
                mGuildPreLobbyComp.ShowStorage(gp.GuildStorePrompt());
            }

            if (notification.ID == NtfType.kLeagueBossPromptNty)
            {
                mGuildPreLobbyComp.ShowLeagueFight(gp.GuildHasAwardPrompt());
            }

            if (notification.ID == NtfType.kLeagueInvasionPromptNty)
            {
                InvadeProxy invadeProxy = Facade.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
            }

            if (notification.ID == NtfType.kPrompt && notification.Body != null)
            {
                // The body is unboxed as int, and only prompt id 51968 shows the lobby prompt.
                int promptId = (int)notification.Body;
                if (promptId == 51968)
                {
                    mGuildPreLobbyComp.ShowPrompt();
                }
            }
        }
        else
        {
            Debug.LogError("Null");
        }
    }


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Fetched on each open. HandleNotification depends on it being non-null.
        mGuildPreLobbyComp = WndRootGameobject.GetComponent<NewGuildPreLobbyComponent>();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
}

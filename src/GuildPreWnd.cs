/*
 * Drives the window for players without a guild. It shows guild ranking, the paged guild list,
 * search results and the flag on the create form. It moves to GuildPreLobbyWnd when a guild is
 * created or a join is accepted. Notifications are ignored while the window is inactive. Opening
 * it always requests the first guild list, whose reply arrives as kProGuildList. A moved-out
 * notice asks for confirmation, then rebuilds the guild screens after the loading fade-in.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class GuildPreWnd : BaseWnd
{
    public static string NAME = "GuildPreWnd";

    public GuildPreWndComponent mGuildPreWndComp;

    /// <summary>
    /// Not assigned in this class, so the interest list comes from elsewhere.
    /// </summary>
    private List<int> mListNotification = new List<int> { NtfType.kLeagueRankNty, NtfType.kGuildDataUpdate, NtfType.kSendcreateLegion, NtfType.kProGuildList, NtfType.kFindGuildList, NtfType.kChangeLeagueFlag, NtfType.kLeagueMemberOP, NtfType.kRefuseJoinLeague, NtfType.KMovedOutlLeague };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        // Inactive windows drop every notification, so mGuildPreWndComp is only used after OnOpen
        // has set it.
        if (IsActive())
        {
            GuildProxy guildProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            if (notification.ID == NtfType.kLeagueRankNty)
            {
                mGuildPreWndComp.ReturnAckRankList();
            }
            if (notification.ID == NtfType.kGuildDataUpdate)
            {
                mGuildPreWndComp.InitData();
            }
            if (notification.ID == NtfType.kSendcreateLegion) //创建兵团
            {
                SendNotification(NtfType.kSendPromptMsg, Game.GetLanguageByKey("GuildCreateUI0028"));
                Game.GetUIManager().CloseWnd(GuildPreWnd.NAME, false);
                // After a guild is created, the player gets a prompt and the lobby replaces this
                // window.
                Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
            }
            if (notification.ID == NtfType.kProGuildList)  //下一页兵团列表
            {
                mGuildPreWndComp.ShowProGuildList(guildProxy.proGuildList);
            }
            if (notification.ID == NtfType.kFindGuildList)   //查找兵团
            {
                NGAckFindLeague findResult = notification.Body as NGAckFindLeague;
                mGuildPreWndComp.ShowGuildFind(findResult);
                // An empty result still passes to the component to clear the list, and a not-found
                // prompt is shown as well.
                if (findResult.leagueList.Count == 0)
                {
                    Facade.SendNotification(NtfType.kSendPromptMsg, Game.GetLanguageByKey("GuildCreateUI0040"));
                }
            }
            if (notification.ID == NtfType.kChangeLeagueFlag)
            {
                string strShape = (string)notification.Body;
                if (!string.IsNullOrEmpty(strShape))
                {
                    // Here the shape only updates the create form's icon; the lobby window is what
                    // sends it to the server.
                    mGuildPreWndComp.UpdateCreateFlagIcon(int.Parse(strShape));
                }
            }
            if (notification.ID == NtfType.kLeagueMemberOP)
            {
                NGAckLeagueMemberOP pMsg = (NGAckLeagueMemberOP)notification.Body;
                //1 申请进入兵团（拒绝&成功）
                if (pMsg.operation == 1)
                {
                    //申请成功
                    if (pMsg.state == 2)
                    {
                        Game.GetUIManager().CloseWnd(GuildPreWnd.NAME, false);
                        Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
                        Facade.SendNotification(NtfType.kSendPromptMsg, Game.GetLanguageByKey("GuildHallUI0056"));
                    }
                    else
                    {
                        Facade.SendNotification(NtfType.kSendPromptMsg, Game.GetLanguageByKey("GuildCreateUI0026"));
                    }
                }
            }
            if (notification.ID == NtfType.kRefuseJoinLeague)        //被拒绝申请进入的消息
            {
                // Handled the same way as a refused application reply: this window stays open and
                // the refusal prompt is shown.
                Facade.SendNotification(NtfType.kSendPromptMsg, Game.GetLanguageByKey("GuildCreateUI0026"));
            }

            if (notification.ID == NtfType.KMovedOutlLeague)
            {
                // On confirm, a callback is handed to the top loading window, which runs it when
                // its fade-in ends.
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LeagueMovedOut"),
                                                       delegate
                {
                    this.SendNotification(NtfType.kTopLoadingSceneFadeInEndAcquired, new TopLoadingWnd.SceneLoadingFadeInEnd(ErrorBattleFadeInSceneLoadingEnd));

                }, false);

            }
        }
    }

    /// <summary>
    /// Closes every window but the top one, then reopens the lobby if leagueID is non-zero.
    /// Otherwise it opens this window and refetches the guild list.
    /// </summary>
    private void ErrorBattleFadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseAllWndExceptTop();
        GuildProxy guildProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // 3.1需求，有兵团/没兵团界面分开
        if (player.playerBaseInfo.leagueID !=0)
        {
            Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        else
        {
            Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false, null, EUILayer.MaxLayer);
            guildProxy.SendReqProGuildList();
        }

    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mGuildPreWndComp = WndRootGameobject.GetComponent<GuildPreWndComponent>();
        mGuildPreWndComp.Show();

        GuildProxy gProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // Requested on every open. The reply refreshes the list through kProGuildList.
        gProxy.SendReqProGuildList();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
}

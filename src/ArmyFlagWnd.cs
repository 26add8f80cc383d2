/*
 * Connects the guild flag window to the game's notification flow. OnOpen caches the
 * ArmyFlagWndComponent from the window root, and HandleNotification sends two notification IDs to
 * it, reading the current data from ArmyFlagProxy. OnOpen must run first, because both branches do
 * nothing while the component reference is null.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// 军团旗帜界面
/// </summary>
public class ArmyFlagWnd : BaseWnd {
    public static string NAME = "ArmyFlagWnd";
    private ArmyFlagWndComponent mArmyFlagWndComp;
    private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckLeagueFlagInfo, (int)NET_ID_DEFINE.ID.AckUpLeagueFlag };
    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        mArmyFlagWndComp = WndRootGameobject.GetComponent<ArmyFlagWndComponent>();
        if (mArmyFlagWndComp != null) {
        }
    }

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {

        base.HandleNotification(notification);
        ArmyFlagProxy armyFlagProxy = Facade.RetrieveProxy(ArmyFlagProxy.NAME) as ArmyFlagProxy;
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckLeagueFlagInfo) {
            if (mArmyFlagWndComp != null) {
                GuildProxy guildProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                if (guildProxy != null) {
                    // The flag view needs both the lobby guild info and the proxy's flag info, so
                    // nothing is shown if the GuildProxy lookup fails.
                    mArmyFlagWndComp.ShowFlagWndInfo(guildProxy.lobbyGuildInfo, armyFlagProxy.FlagInfo);
                }
            }
        } else if (notification.ID == (int)NET_ID_DEFINE.ID.AckUpLeagueFlag) {
            //大家一起升级提示
            if (mArmyFlagWndComp != null) {
                mArmyFlagWndComp.ShowFlagUP(armyFlagProxy.FlagUpInfo);
            }
        }
    }
}

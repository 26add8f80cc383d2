/*
 * Window shell for the guild beast screen. On open it finds the GuildBeastComponent on the window
 * root and wires its close button. Afterwards it routes incoming notifications by ID to that
 * component: 52005 rebuilds the view, 52007 opens a ranking popup, 52009 runs FeedFinish and 52011
 * runs StartFight. Every handler does nothing while the component is missing.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildBeastWnd : BaseWnd {
	public static string NAME = "GuildBeastWnd";

	private GuildBeastComponent mGuildBeastWndCmp;
	private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckLeagueBossMonster, (int)NET_ID_DEFINE.ID.AckLeagueBossMonsterRank, (int)NET_ID_DEFINE.ID.AckFeedLeagueBossMonster, (int)NET_ID_DEFINE.ID.AckFightLeagueBossMonster };

	#region open&close
	protected override void OnOpen(object transData) {
		base.OnOpen(transData);
		this.mGuildBeastWndCmp = this.WndRootGameobject.GetComponent<GuildBeastComponent>();
		if (null != this.mGuildBeastWndCmp) {
			//关闭按钮事件
			UIEventListener.Get(this.mGuildBeastWndCmp.m_close).onClick = delegate(GameObject go) {
				Game.GetAudioManager().PlayUIAudio(700007);
				this.mGuildBeastWndCmp.Clear();

				Game.GetUIManager().CloseWnd(GuildBeastWnd.NAME, false);

				GuildBeastProxy guildBeastProxy = Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME) as GuildBeastProxy;
				if (guildBeastProxy != null) {
					guildBeastProxy.Reset();
				}

				Resources.UnloadUnusedAssets();
				ArmyMainProxy.SendReqLeagueMainInfo();

				GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
				if (null != guildProxy) {
					guildProxy.SendReqGuildMemberList(0);
				}
			};
		}
	}
	#endregion open&close

	#region notification
	public override IList<int> ListNotificationInterests() {
		return this.mListNotification;
	}

	public override void HandleNotification(INotification notification) {
		base.HandleNotification(notification);
		int code = notification.ID;

		if ((int)NET_ID_DEFINE.ID.AckLeagueBossMonster == code) {
			if (null != this.mGuildBeastWndCmp) {
				this.mGuildBeastWndCmp.InitWindow();
			}
		}
		else if ((int)NET_ID_DEFINE.ID.AckLeagueBossMonsterRank == code) {
			if (null != this.mGuildBeastWndCmp) {
				// Unboxing needs the body to be a boxed byte exactly; a boxed int here would throw
				// InvalidCastException.
				byte type = (byte)notification.Body;
				this.mGuildBeastWndCmp.InitRanking(type);
			}
		}
		else if ((int)NET_ID_DEFINE.ID.AckFeedLeagueBossMonster == code) {
			if (null != this.mGuildBeastWndCmp) {
				this.mGuildBeastWndCmp.FeedFinish();
			}
		}
		else if ((int)NET_ID_DEFINE.ID.AckFightLeagueBossMonster == code) {
			if (null != this.mGuildBeastWndCmp) {
				this.mGuildBeastWndCmp.StartFight();
			}
		}
	}
	#endregion notification
}

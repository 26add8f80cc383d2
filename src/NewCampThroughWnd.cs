/*
 * Wraps the campaign challenge window and passes display calls on to its
 * NewCampThroughWndComponent. A scene component can be given through ShowCampThrough before the
 * window is open. OnOpen gets the component from the window root, hides it, and replays
 * ShowCampThrough with the stored scene component if one is present. Server notifications, read
 * together with data held by the challenge proxy, drive the turn-card animation, reset handling
 * and the currency labels.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class NewCampThroughWnd : BaseWnd {
    public static string NAME = "NewCampThroughWnd";
    private CampThroughSceneComp mCampThroughSceneComp = null;
    public NewCampThroughWndComponent mCampThroughWndComp = null;
    private List<int> mListNotification = new List<int>()
    {
        PacketDefine.NtfCampThrough, PacketDefine.NtfResetCampThrough, PacketDefine.NtfSweepCampThrough,
        PacketDefine.NtfRefreshPlayerInfo
    };

    /// <summary>
    /// 获得消息列表
    /// </summary>
    /// <returns></returns>
    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public void ShowCampThrough(CampThroughSceneComp campThroughSceneComp) {
        mCampThroughSceneComp = campThroughSceneComp;

        if (mCampThroughWndComp != null) {
            mCampThroughWndComp.gameObject.SetActive(true);
            // Hiding and then showing again resets the panel before it is filled from the new
            // scene component.
            mCampThroughWndComp.ShowCampThrough(false, null);
            mCampThroughWndComp.ShowCampThrough(true, campThroughSceneComp);
        }
    }

    public void ShowCampThroughOneLevelInfo(bool isPass,int totalGuoGong, int guoGongID, NewCampThroughWndComponent.OneLevelCloseCallBack callback) {
        // Null-checked so calls made before OnOpen are ignored.
        if (mCampThroughWndComp != null) {
            mCampThroughWndComp.ShowCampThroughOneLevelInfo(isPass, totalGuoGong, guoGongID,callback);
        }
    }

	public void PlayCardMoveAnimEnd(){
		if (mCampThroughWndComp != null) {
			mCampThroughWndComp.PlayCardMoveAnimEnd();
		}
	}
    /// <summary>
    /// 处理接收到的消息
    /// </summary>
    /// <param name="notification">Notification.</param>
    public override void HandleNotification(INotification notification) {
        CampThroughProxy campThroughPorxy = Facade.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
        // Notifications are ignored until the window root exists.
        if (WndRootGameobject != null) {
            if (notification.ID ==PacketDefine.NtfCampThrough) {
                // The start data is read from the proxy, which holds the latest server reply,
                // rather than from the notification.
                NGAckStartCampThrough info = campThroughPorxy.startCampThroughInfo;
                mCampThroughWndComp.ShowCampThrough(false, null);
                mCampThroughWndComp.ShowTurnCardAnim(info);
            }

            if (notification.ID == PacketDefine.NtfResetCampThrough) {
                // Reports success through a separate notification, then hides the panel.
                this.SendNotification(1114117, "重置成功！");
                mCampThroughWndComp.ShowCampThrough( false, null);
            }

            if (notification.ID == PacketDefine.NtfSweepCampThrough) {
            }

            if (notification.ID == PacketDefine.NtfRefreshPlayerInfo) {
                // Changes to player info refresh the yuanbao and contribution labels.
                mCampThroughWndComp.ShowYuanBaoHave(true);
                mCampThroughWndComp.ShowNationContributeHave(true);
            }
        }
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        mCampThroughWndComp = WndRootGameobject.GetComponent<NewCampThroughWndComponent>();
        // Stays hidden until ShowCampThrough supplies scene data.
        mCampThroughWndComp.gameObject.SetActive(false);

        if (mCampThroughSceneComp != null) {
            ShowCampThrough(mCampThroughSceneComp);
        }

        Game.GetAudioManager().PlayBackgroundMusic(700024);
    }

    protected override void OnClose() {
        base.OnClose();
    }
}

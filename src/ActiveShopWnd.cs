/*
 * Drives the shop window. On open it binds the close button, which plays a sound and closes the
 * window by name. It forwards two notifications to the window component: 55074 after a purchase
 * succeeds, and 55072 to rebuild the shop.
 */
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;

public class ActiveShopWnd :BaseWnd
{
    public static string NAME = "ActiveShopWnd";
    private ActiveShopWndComponent activeShopWndComp;

    private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckActiveShopping, (int)NET_ID_DEFINE.ID.AckActiveShopInfo };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        activeShopWndComp = WndRootGameobject.GetComponent<ActiveShopWndComponent>();

        if (this.activeShopWndComp != null)
        {
            UIEventListener.Get(activeShopWndComp.m_close).onClick = onClose;
        }
    }

    private void onClose(UnityEngine.GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);//关闭音效
        Game.GetUIManager().CloseWnd(NAME, false);
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        SnowManProxy snowManProxy = base.Facade.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        // Both checks need the component, which stays null if the window root lacked it when
        // opened.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckActiveShopping && this.activeShopWndComp != null)
        {
            this.activeShopWndComp.BuySucceed();
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckActiveShopInfo && this.activeShopWndComp != null)
        {
            this.activeShopWndComp.Init();
        }
    }
    public override IList<int> ListNotificationInterests() { return mListNotification; }

    protected override void OnClose()
    {
        base.OnClose();
    }
}

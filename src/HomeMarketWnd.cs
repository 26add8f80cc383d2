/*
 * Window wrapper for the family market panel. OnOpen finds HomeMarketWndComponent on the root
 * object and activates it. While the window is open, each AckFamilyMarket notification makes the
 * component clear its selections and redraw its stock counts through reFreshTrading.
 */
using System.Collections.Generic;

public class HomeMarketWnd : BaseWnd
{
	public static string NAME = "HomeMarketWnd";

	public HomeMarketWndComponent mHomeMarketWndComponent;

	//监听notification
	private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckFamilyMarket };
	public override IList<int> ListNotificationInterests() {
		return mListNotification;
	}
	public override void HandleNotification(CALNEREN.Interfaces.INotification notification) {
		base.HandleNotification(notification);
		// The refresh only runs while a root object exists, and it uses the component reference
		// that is assigned in OnOpen.
		if (WndRootGameobject != null)
			if(notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyMarket)
			{
				mHomeMarketWndComponent.reFreshTrading();
			}
	}
	protected override void OnOpen(object transData) {
		base.OnOpen(transData);
		mHomeMarketWndComponent = WndRootGameobject.GetComponent<HomeMarketWndComponent>();
		if (null != mHomeMarketWndComponent) {
			mHomeMarketWndComponent.gameObject.SetActive(true);
		}
	}
	
	protected override void OnClose() {
		base.OnClose();
	}
}

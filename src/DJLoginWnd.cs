/*
 * Defines the login window registered under NAME. It subscribes to no notifications because its
 * interest list stays empty, and it leaves notification handling and opening to BaseWnd.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
public class DJLoginWnd : BaseWnd
{
    public static string NAME = "DJLoginWnd";
    List<int> mListNotification = new List<int>();

    public DJLoginWnd()
        : base(NAME)
    {

    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
    }

}

/*
 * Registers a window named YYBLoginWnd that lists no notification interests and leaves opening and
 * notification handling entirely to BaseWnd.
 */
using System.Collections.Generic;

public class YYBLoginWnd : BaseWnd
{
    public static string NAME = "YYBLoginWnd";

    private List<int> mListNotification = new List<int>();
    public YYBLoginWnd() : base(NAME)
    {

    }
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
    }
}

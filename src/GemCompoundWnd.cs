/*
 * Connects the gem combining window to its component: on open, transData converted to an int is
 * passed to ShowGemCompoundData. On GEMOPEALLSUCCESS the root is shown again and the component is
 * refreshed with the static gemID. If the root has no component, it stays hidden.
 */
using System;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class GemCompoundWnd : BaseWnd
{
    public static string NAME = "GemCompoundWnd";
    //宝石界面处理逻辑
    UI_GemCompoundWndComponent mGemCompoundWndComp;

    /// <summary>
    /// Static, so a refresh uses whatever value was last assigned to GemCompoundWnd.gemID.
    /// </summary>
    public static uint gemID;
    List<int> mListNotification = new List<int> { MessageID.GEMOPEALLSUCCESS };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);


        switch (notification.ID)
        {
            case MessageID.GEMOPEALLSUCCESS:
                {

                    // Both checks guard the refresh, since the notification can arrive when no
                    // root or component is present.
                    if (WndRootGameobject != null)
                    {
                        WndRootGameobject.SetActive(true);

                        if (mGemCompoundWndComp != null)
                        {
                            mGemCompoundWndComp.RefreshGemData((int)gemID); //合成宝石回来的时候，刷新
                        }
                    }

                }
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mGemCompoundWndComp = WndRootGameobject.GetComponent<UI_GemCompoundWndComponent>();

        if (mGemCompoundWndComp != null)
        {
            WndRootGameobject.SetActive(true);

            // Convert.ToInt32 turns a null transData into 0.
            mGemCompoundWndComp.ShowGemCompoundData(Convert.ToInt32(transData));
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}

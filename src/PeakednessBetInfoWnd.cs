/*
 * Opens the bet info view. OnOpen finds PeakednessBetInfoComponent on the window root and calls
 * Init, and any of notifications 60178, 60180, 60182 or 60242 makes it reload through
 * InitBetdData.
 */
using CALNEREN.Patterns;
using System.Collections.Generic;

/**
 * 竞猜英雄界面UI层
 * 巅峰竞技专用
 **/
public class PeakednessBetInfoWnd : BaseWnd
{

    public static string NAME = "PeakednessBetInfoWnd";

    PeakednessBetInfoComponent mBetInfo;
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckBetDo, (int)NET_ID_DEFINE.ID.AckBetInfo, (int)NET_ID_DEFINE.ID.AckBetChange,
        60242
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.AckBetDo:
            case (int)NET_ID_DEFINE.ID.AckBetInfo:
            case (int)NET_ID_DEFINE.ID.AckBetChange:
            case 60242:
                // mBetInfo is used without a null check here, so OnOpen must have set it first.
                mBetInfo.InitBetdData();
                break;
        }

    }


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mBetInfo = WndRootGameobject.GetComponent<PeakednessBetInfoComponent>();
        if (mBetInfo != null)
        {
            mBetInfo.Init();
        }
    }
}

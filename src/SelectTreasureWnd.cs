/*
 * Window that hosts the treasure selection panel. It passes an "id,pos,type" string from transData
 * to InitTreasure. It closes itself when an equipment-upgrade or treasure-upgrade completion
 * notification arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
public class SelectTreasureWnd : BaseWnd
{
    public static string NAME = "SelectTreasureWnd";
    public SelectTreasureWndComponent mSelectTeeasureWnd;
    private List<int> mListNotification = new List<int>() { WndMsgID.WND_MSG_HIDE_EQUIPUP_COMPLETE,
                                                            WndMsgID.WND_MSG_HIDE_TREASUREUP_COMPLETE};

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
	
	
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mSelectTeeasureWnd = WndRootGameobject.GetComponent<SelectTreasureWndComponent>();
        if (null != mSelectTeeasureWnd && null!=transData)
        { 
            string[] str = transData.ToString().Split(',');
            // At least three fields are needed. With fewer, the panel opens without InitTreasure
            // being called, and extra fields are ignored.
            if (str.Length > 2)
            {
                int id = int.Parse(str[0]);
                int pos = int.Parse(str[1]);
                int type = int.Parse(str[2]);
                mSelectTeeasureWnd.InitTreasure(id, pos , type);
            }
        }
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        if (WndMsgID.WND_MSG_HIDE_EQUIPUP_COMPLETE == notification.ID
            || WndMsgID.WND_MSG_HIDE_TREASUREUP_COMPLETE == notification.ID)
        { 
            // Either completion ID closes this window through the UI manager.
            Game.GetUIManager().CloseWnd(SelectTreasureWnd.NAME);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    
    
}

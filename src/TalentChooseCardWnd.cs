/*
 * Window wrapper for the talent card draw. On open it stores a passed-in item id and shows its
 * component, and afterwards it routes server notifications to that component. A 63234 notification
 * either refreshes only the talent coin, when a coin request was flagged, or redraws the reset
 * view or the main view. 63236 passes the draw reply on, 63238 asks for base info again, and a
 * fighting-change command refreshes diamonds and coin. The item id and the flags are static, so
 * every instance shares them.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class TalentChooseCardWnd : BaseWnd
{
    public static string NAME = "TalentChooseCardWnd";

    override protected void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mTalentChooseCardWndComp = this.WndRootGameobject.GetComponent<TalentChooseCardWndComponent>();
        if (mTalentChooseCardWndComp != null&& transData!=null)
        {
            // The transfer data is read as text; if it does not parse, specialitemID becomes 0.
            int.TryParse(transData.ToString(), out specialitemID);
            mTalentChooseCardWndComp.gameObject.SetActive(true);
        }
    }
    override protected void OnClose()
    {
        base.OnClose();
    }
    public static int lastTalentCoin;
    public static int specialitemID;
    /// <summary>
    /// When set, the next 63234 notification clears it and refreshes only the coin display.
    /// </summary>
    public static bool isReqTalentCoin;
    /// <summary>
    /// 是否显示小红点
    /// </summary>
    public static bool IsShowDot;
    public static bool IsHaveOpenTalentChooseCard;
    public TalentChooseCardWndComponent mTalentChooseCardWndComp;
    private List<int> mListNotification = new List<int>()
    {
        63234, 63236, 63238,
        GameCmd.CmdPlayerFightingChangedRet_25118
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    //是否已经打开了自动展示界面.
    bool haveShowMain = false;
    public void ShowCampThrough()
    {
        if (mTalentChooseCardWndComp != null)
        {
            if (!haveShowMain)
            {
                mTalentChooseCardWndComp.gameObject.SetActive(true);
                TalentChooseCardProxy tccwProxy = Facade.RetrieveProxy(TalentChooseCardProxy.NAME) as TalentChooseCardProxy;
                if (tccwProxy.mNGAckTalentChooseCardBaseInfo != null)
                {
                    mTalentChooseCardWndComp.ShowMainWnd(tccwProxy);
                }
                // Marked as shown even when no base info has arrived yet; in that case the
                // component is only activated.
                haveShowMain = true;
            }
        }
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        TalentChooseCardProxy tccwProxy = Facade.RetrieveProxy(TalentChooseCardProxy.NAME) as TalentChooseCardProxy;
        // Notifications that arrive while the window has no root object are ignored.
        if (this.WndRootGameobject != null)
        {
            if (notification.ID == 63234)//收到随机道具
            {
                if (tccwProxy.mNGAckTalentChooseCardBaseInfo != null)
                {
                    if (isReqTalentCoin) 
                    {
                        isReqTalentCoin = false;
                        mTalentChooseCardWndComp.RefreshTalentCoin();
                        return;
                    }

                    // After a reset click, only the reset view is refreshed instead of rebuilding
                    // the whole main view.
                    if (mTalentChooseCardWndComp.isOnClickResetBtn_automatic || mTalentChooseCardWndComp.isOnClickRestBtn_manual)
                    {
                        mTalentChooseCardWndComp.RefreshResetShow(tccwProxy);
                    }
                    else
                    {
                        mTalentChooseCardWndComp.ShowMainWnd(tccwProxy);
                    }
                }
            }
            else if (notification.ID == 63236)//抽到随机道具
            {
                mTalentChooseCardWndComp.ReturnAckChooseCard();
            }
            else if (notification.ID == 63238)
            {
                tccwProxy.SendReqTalentChooseCardBaseInfo(false);
            }
            else if (notification.ID == GameCmd.CmdPlayerFightingChangedRet_25118)//改变砖石数量
            {
                mTalentChooseCardWndComp.RefreshPlayerDiamond();
                mTalentChooseCardWndComp.RefreshTalentCoin();
            }
        }
    }
}

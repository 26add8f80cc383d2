/// <summary>
/// 爬塔结算界面
/// </summary>
using CALNEREN.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class PVEResultWnd : BaseWnd {
    public static string NAME = "PVEResultWnd";

    private PVEProxy proxy = null;
    private List<int> mListNotification = new List<int>()
    {
        PacketDefine.NtfBattleDrop,
    };
    private int mShowType;
    public PVEUIResultWndComponent pveUIResultWndComp;

    /// <summary>
    /// 当打开的时候调用
    /// </summary>
    /// <param name="transData"></param>
    protected override void OnOpen(object transData) {
        base.OnOpen(transData);

        this.pveUIResultWndComp = this.WndRootGameobject.GetComponent<PVEUIResultWndComponent>();

        // transData must be a boxed bool, true for a win and false for a loss; anything else makes
        // the cast throw.
        bool battleWin = (bool)transData;
        if (battleWin) {
            // mShowType is 1 for a win, 2 for a loss and 0 after OnClose.
            mShowType = 1;
        }
        else {
            mShowType = 2;
        }

        proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // The result is shown only when the proxy is found.
        if (proxy != null && mShowType != 0) {
            if (mShowType == 1)
                pveUIResultWndComp.ShowPVEResult(proxy, true);
            else
                pveUIResultWndComp.ShowPVEResult(proxy, false);
        }
    }

    public void ShowButtonPanel() {
        if (this.pveUIResultWndComp != null) {
            pveUIResultWndComp.ShowButtonPanel();
        }
    }

    public void ShowResultWnd(bool win) {
    }

    protected override void OnClose() {
        base.OnClose();
        // Cleared so that later calls such as ShowButtonPanel or a drop notification do nothing
        // once the window is closed.
        this.mShowType = 0;
        this.pveUIResultWndComp = null;
    }

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {
        // Battle drops arrive separately and are passed on only while the component is set.
        if (notification.ID == PacketDefine.NtfBattleDrop) {     //声望以及其他
            if (this.pveUIResultWndComp != null) {
                this.pveUIResultWndComp.NotifyBattleDrop();
            }
        }
    }

    public void onClickNextCoustomBtn() {
        if (this.pveUIResultWndComp != null) {
            // Passes a null sender because the click comes from code, not from a button object.
            this.pveUIResultWndComp.OnClickNextCoustomBtn(null);
        }
    }
}

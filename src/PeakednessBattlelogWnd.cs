/*
 * A window that, when opened with a BattleLogData, passes its attack, defence and type values to
 * the PeakednessBattleLogWndComponent on the window root, and asks that component to Refresh when
 * notification 60174 arrives.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

/**
 * 巅峰竞技-玩家战报界面
 **/
public class PeakednessBattlelogWnd : BaseWnd
{
    public static string NAME = "PeakednessBattlelogWnd";

    PeakednessBattleLogWndComponent mPeakednessWndComp;
    private List<int> mListNotification = new List<int>()
    {
        60174
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        int id = notification.ID;
        if (id == 60174)
        {
            // Guards against a notification that arrives before OnOpen has looked up the
            // component.
            if (mPeakednessWndComp != null)
            {
                mPeakednessWndComp.Refresh();
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPeakednessWndComp = WndRootGameobject.GetComponent<PeakednessBattleLogWndComponent>();
        // With no transData, the component is found but Init is skipped.
        if (mPeakednessWndComp != null && transData != null)
        {
            BattleLogData mBattleLogData = (BattleLogData)(transData);
            mPeakednessWndComp.Init(mBattleLogData.GetAtk, mBattleLogData.GetDef, mBattleLogData.GetType);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Carries the data for OnOpen's transData: three ints that default to 0, set through SetAtk,
    /// SetDef and SetType and read through the Get properties.
    /// </summary>
    public class BattleLogData
    {
        int atk = 0;

        public int GetAtk
        {
            get { return atk; }
        }
        public void SetAtk(int value)
        {
            atk = value;
        }

        int def = 0;

        public int GetDef
        {
            get { return def; }
        }
        public void SetDef(int value)
        {
            def = value;
        }


        int type = 0;

        public int GetType
        {
            get { return type; }
        }
        public void SetType(int value)
        {
            type = value;
        }
    }

}

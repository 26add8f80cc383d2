/*
 * Opens the hero bet view from a BetInfoData payload. OnOpen passes the hero id list, GetType,
 * GetDoType and GetOrHeroID to PeakednessBetWndComponent.Init. Notification 60170 reloads its
 * data, while 60178 or 60182 close this window.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Collections.Generic;

/**
 * 竞猜英雄界面
 * 巅峰竞技专用
 **/
public class PeakednessBetWnd : BaseWnd
{
    public static string NAME = "PeakednessBetWnd";

    PeakednessBetWndComponent mBetInfo;
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckRace1Rank, (int)NET_ID_DEFINE.ID.AckBetDo, (int)NET_ID_DEFINE.ID.AckBetChange
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.AckRace1Rank:
                // mBetInfo is used without a null check, so OnOpen must have set it first.
                mBetInfo.InitPeakednessData();
                break;
            case (int)NET_ID_DEFINE.ID.AckBetDo:
            case (int)NET_ID_DEFINE.ID.AckBetChange:
                // The window closes itself through the UI manager, using the same NAME key it is
                // opened by.
                Game.GetUIManager().CloseWnd(NAME);
                break;
        }

    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mBetInfo = WndRootGameobject.GetComponent<PeakednessBetWndComponent>();
        // With no payload, the component is found but not initialised.
        if (mBetInfo != null && transData != null)
        {
            BetInfoData mDeBetInfoData = (BetInfoData)transData;
            mBetInfo.Init(mDeBetInfoData.GetHeroID, mDeBetInfoData.GetType, mDeBetInfoData.GetDoType, mDeBetInfoData.GetOrHeroID);
        }

    }


    /// <summary>
    /// Carries the data for OnOpen. heroID starts as an empty list, and SetHeroID stores the
    /// caller's list by reference, so later changes to that list show through here.
    /// </summary>
    public class BetInfoData
    {
        int type;
        int doType;
        int orHeroID;

        public int GetOrHeroID
        {
            get { return orHeroID; }
        }
        public void SetOrHeroID(int value)
        {
            orHeroID = value;
        }

        List<int> heroID = new List<int>();

        public List<int> GetHeroID
        {
            get { return heroID; }
        }


        public int GetType
        {
            get { return type; }
        }

        public int GetDoType
        {
            get { return doType; }
        }
        public void SetHeroID(List<int> value)
        {
            heroID = value;
        }
        public void SetType(int value)
        {
            type = value;
        }
        public void SetDoType(int value)
        {
            doType = value;
        }

    }
}

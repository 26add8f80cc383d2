/*
 * Confirmation that lists what an action costs or gives (TipsConsumData): opened by
 * VIPProxy.OpenConsumConfirmation / OpenOneConsumConfirmation with the data as transData; its
 * buttons answer through VIPProxy.WhenClickYes / WhenClickNo.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.DB;

public class TipsConsumWnd : BaseWnd
{
    public static string NAME = "TipsConsumWnd";

    public enum TipsConsumType
    {
        Item,
        HeroStar,
    }

    public class TipsConsumData
    {
        /// <summary>
        /// Title.
        /// </summary>
        public string name;
        /// <summary>
        /// Text under the title.
        /// </summary>
        public string test;
        /// <summary>
        /// Language key of the yes button; the confirmation's yes text when null.
        /// </summary>
        public string yesName;
        public bool isShowConsum;
        public TipsConsumType type = TipsConsumType.Item;
        public bool two = true;
        public List<IDCount> consum = new List<IDCount>();
        public int value1;
    }

    private TipsConsumWndComponent mTipsConsumWndComp;
    private List<int> mListNotification = new List<int>();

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
        mTipsConsumWndComp = WndRootGameobject.GetComponent<TipsConsumWndComponent>();
        if (mTipsConsumWndComp != null)
        {
            mTipsConsumWndComp.ShowData(transData as TipsConsumData);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}

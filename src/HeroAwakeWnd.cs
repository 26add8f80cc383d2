/*
 * Hero awakening window. OnOpen looks up the recruited hero from the id in transData and gives its
 * talent data to HeroAwakeWndComponent. Each RefreshHeroViewInfo notification then redraws the
 * awakening view.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class HeroAwakeWnd : BaseWnd
{
    public static string NAME = "HeroAwakeWnd";
    public HeroAwakeWndComponent mAwakeCpm = null;
    private List<int> mListNotification = new List<int>() { CEvent.RefreshHeroViewInfo };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case CEvent.RefreshHeroViewInfo:
                {
                    mAwakeCpm.RefreshAwake();//刷新基础属性
                }break;
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
       
        mAwakeCpm = WndRootGameobject.GetComponent<HeroAwakeWndComponent>();
        if (transData != null)
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            int heroID = int.Parse(transData.ToString());
            // The hero must already be recruited, since HeroTalentData is read straight off the
            // lookup result; int.Parse throws on non-integer text.
            mAwakeCpm.InitAwake(heroProxy.GetRecruitHero((ulong)heroID).HeroTalentData, heroID);
        }
    }

    
}

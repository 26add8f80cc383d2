/*
 * Opens the hero roster: it asks HeroProxy to refresh the hero list, reads an optional page index
 * from the open data and fills the view only once the proxy has acknowledged the list. The stored
 * index is reused when notification 56578 asks for a redraw. Notification 46088 opens the recruit
 * window on top and refreshes the roster in place.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class AllHeroWnd : BaseWnd
{
    public static string NAME = "AllHeroWnd";

    public UI_AllHeroWnd mAllHero;

    /// <summary>
    /// Stays 0 when no open data was passed, so the first page is shown.
    /// </summary>
    private int index;

    private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckCombineFrag, (int)NET_ID_DEFINE.ID.AckEquipList };
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mAllHero = WndRootGameobject.GetComponent<UI_AllHeroWnd>();

        HeroProxy mHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        mHeroProxy.RefreshHeroList();

        if (mAllHero != null)
        {
            if (transData != null)
            {
                // Parses the text form, so an int 3 or the string "3" both give 3; non-numeric
                // data throws FormatException.
                index = int.Parse(transData.ToString());
            }

            // If the list is not yet acknowledged, nothing is drawn here; a later notification
            // fills the view.
            if (mHeroProxy.HasAckHeroList)
            {
                mAllHero.SetAllHeroData(index);
            }

            AddEventListener();
        }
        else
        {
            // Without the roster component the window is hidden and no close handler is attached.
            WndRootGameobject.SetActive(false);
        }

        SendNotification(1310729);
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckCombineFrag)
        {
            // The body must be a boxed uint; any other boxed type throws InvalidCastException.
            uint heroTempId = (uint)notification.Body;
            Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, (int)heroTempId, EUILayer.MaxLayer);

            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mAllHero != null)
                {
                    mAllHero.RefreshAllHeroData();
                }
            }
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckEquipList)
        {
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mAllHero != null)
                {
                    mAllHero.SetAllHeroData(index);
                }
            }
        }
    }

    public override void OnRefresh()
    {
        base.OnRefresh();

        HeroProxy mHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        mHeroProxy.RefreshHeroList();

        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);

            // The view's Refresh runs only while the main scene is current.
            if (mAllHero != null && Game.GetScenesManager().CurrentScene.SceneName == MainScene.NAME)
            {
                mAllHero.Refresh();
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {
        // Assigning onClick replaces any earlier handler, so reopening does not stack handlers.
        UIEventListener.Get(mAllHero.close).onClick = OnCloseHero;
    }

    private void OnCloseHero(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(NAME, false);
        GuideProxy guideProxy = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
        guideProxy.ReadyForGuide();
        ((INotifier)Facade).SendNotification(GuideRequest.RESPONSE_GUIDE);
    }
}

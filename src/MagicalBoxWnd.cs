/*
 * Opens the magic-box window and links it with the scene object that renders the box. The window
 * component builds the main view once HeroRecruitProxy reports the box info back and a scene
 * component is attached. It also shows use results and refreshes after role attribute updates. On
 * open, the window dismisses a visible scene-loading panel, starts the background music, and tells
 * any MagicalBoxSceneComp in the scene that the info is back, calling that component's
 * ShowCampThrough if its resources are loaded.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;

public class MagicalBoxWnd : BaseWnd
{
    public static bool IsOpenMagicalBoxWnd = false;
    public static bool IsShowDot = false;
    public static bool IsHaveOpenMagicalBox = false;

    private MagicalBoxSceneComp mMagicalBoxSceneComp;
    public static string NAME = "MagicalBoxWnd";
    public MagicalBoxWndComponent mMagicalBoxWndComp;
    private List<int> mListNotification = new List<int>()
    {
        ArtifactProent.REQ_MAGICALBOX, ArtifactProent.USE_MAGICALBOX, ArtifactProent.UPDATE_ROLE_ATTR
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public void ShowCampThrough(MagicalBoxSceneComp campThroughSceneComp)
    {
        // Stores the scene component for later notifications. The main view is built here only if
        // the box info has already arrived; otherwise REQ_MAGICALBOX builds it.
        mMagicalBoxSceneComp = campThroughSceneComp;
        if (mMagicalBoxWndComp != null)
        {
            mMagicalBoxWndComp.gameObject.SetActive(true);
            var heroRecruitProxy = Facade.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
            if(heroRecruitProxy.isMagicalBoxInfoBack)
                mMagicalBoxWndComp.ShowMainWnd(heroRecruitProxy, mMagicalBoxSceneComp);
        }
    }

    public override void HandleNotification(INotification notification)
    {
        var heroRecruitProxy = Facade.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        // Notifications are ignored while the window has no root object.
        if (WndRootGameobject != null)
        {
            if (notification.ID == ArtifactProent.REQ_MAGICALBOX && heroRecruitProxy.magicalBoxInfo != null && mMagicalBoxSceneComp != null)
            {
                mMagicalBoxWndComp.ShowMainWnd(heroRecruitProxy, mMagicalBoxSceneComp);
            }
            if (notification.ID == ArtifactProent.USE_MAGICALBOX && heroRecruitProxy.magicalBox != null)
            {
                mMagicalBoxWndComp.ShowResult(heroRecruitProxy.magicalBox);
            }
            // Role attribute changes refresh the use state, but only after a box has been used.
            if (notification.ID == ArtifactProent.UPDATE_ROLE_ATTR && heroRecruitProxy.magicalBox != null)
            {
                mMagicalBoxWndComp.RefreshUse(false);
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        var topLoading = BaseWnd.GetWndByName("TopLoadingWnd");
        if (topLoading != null)
        {
            if (topLoading.IsOpen())
            {
                // The scene-loading panel is closed only when it is visible inside an open
                // TopLoadingWnd.
                if (topLoading.WndRootGameobject.transform.Find("SceneLoadingWnd").gameObject.activeSelf)
                {
                    Facade.SendNotification(NotifyID.CLOSESCENELOADING);
                }
            }
        }

        mMagicalBoxWndComp = WndRootGameobject.GetComponent<MagicalBoxWndComponent>();
        // mMagicalBoxSceneComp is kept from earlier calls, so a reopened window shows the main
        // view again at once.
        if (mMagicalBoxSceneComp != null)
        {
            mMagicalBoxWndComp.gameObject.SetActive(true);
            ShowCampThrough(mMagicalBoxSceneComp);
        }
        Game.GetAudioManager().PlayBackgroundMusic(700024);

        MagicalBoxSceneComp magicalBoxSceneComp = null;
        magicalBoxSceneComp = GameObject.FindObjectOfType<MagicalBoxSceneComp>();
        if (magicalBoxSceneComp != null)
        {
            magicalBoxSceneComp.isMagicalBoxInfoBack = true;
            if (magicalBoxSceneComp.isResLoad)
            {
                magicalBoxSceneComp.ShowCampThrough();
            } 
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}

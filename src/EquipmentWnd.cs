/*
 * Shows a hero's equipment screen and keeps it in step with the server's equipment replies. OnOpen
 * caches the EquipmentSceneWndComponent, refreshes HeroProxy's hero list, parses the
 * comma-separated open data and wires the close handlers. It then sends ForGuide. The component
 * has to be cached before AddEventListener runs, because the listeners attach to its close and bg
 * objects. HandleNotification reactivates the root for each handled ID and reloads the gear after
 * upgrade and forging success. Closing plays a UI sound, closes the window, has EquipmentProxy
 * send the equipment buff record request and then readies the guide.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class EquipmentWnd : BaseWnd 
{
    public static string NAME = "EquipmentWnd";

    public EquipmentSceneWndComponent mEquipWndComp;

    private List<int> mListNotification = new List<int> { NotifyDef.SeverSelectHeroData, NotifyDef.SeverUpgradeEquipSuccess, NotifyDef.SeverSelectIntensifyLevel, NotifyDef.Sever_OnePressed_Quench, NotifyDef.SeverAutoSell_Success, NotifyDef.EquipCompound_Click };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Each handled ID first reactivates the root when it exists, so a reply always leaves a
        // living screen visible before the component acts.
        if(notification.ID == NotifyDef.SeverSelectHeroData)
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy equipmentProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;

            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                    
                }
            }
        }

        // An upgrade changes both the gear list and the main icon, so both are redrawn through the
        // component.
        if (notification.ID == NotifyDef.SeverUpgradeEquipSuccess)//升级成功
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy equipmentProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;

            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                    mEquipWndComp.RefreshEquip();
                    mEquipWndComp.mainIcon.Refresh();
                }
            }
        }
        if(notification.ID == NotifyDef.SeverSelectIntensifyLevel)//请求强化升级
        {
            uint hp = 0;
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy equipmentProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;

            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                    if(notification.Body != null)
                    {
                        // The body is parsed as an unsigned number. A null body, or one such as
                        // "-5" or "abc" that uint.TryParse rejects, leaves hp at 0.
                        uint.TryParse(notification.Body.ToString(),out hp);
                    }
                    if(hp == 0)
                    {
                    }
                }
            }
        }
        // On the gem inlay answer the gear is reloaded and the gem window is closed through the
        // component, in that order.
        if(notification.ID == NotifyDef.Sever_OnePressed_Quench)//锻造成功
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy equipmentProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;

            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                    mEquipWndComp.RefreshEquip();
                    mEquipWndComp.CloseGemWnd();
                }
            }
        }
        if (notification.ID == NotifyDef.SeverAutoSell_Success)// 1键卖出 成功
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            EquipmentProxy equipmentProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;

            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {
                    
                }
            }
        }
        if(notification.ID == NotifyDef.EquipCompound_Click)
        {
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEquipWndComp != null)
                {

                }
            }
        }
        
    }

    #region Open Close Refresh

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mEquipWndComp = WndRootGameobject.GetComponent<EquipmentSceneWndComponent>();

        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        heroProxy.RefreshHeroList();

        if (heroProxy != null)
        {
            WndRootGameobject.SetActive(true);
            if(transData != null)
            {
                // Open data is comma-separated. For example, "1,1001,3" gives mode 1, id 1001 and
                // pose 3, which reach InitEquip as (1001UL, 3).
                string[] transDataArry = transData.ToString().Split(',');

                int mode = 0;
                // Only mode 1 reads the second and third fields, so that mode expects at least
                // three comma-separated parts. A first field that does not parse gives mode 0.
                int.TryParse(transDataArry[0],out mode);
                if(mode == 1)
                {
                    int id = 0;
                    int pose = 0;
                    int.TryParse(transDataArry[1], out id);
                    int.TryParse(transDataArry[2], out pose);
                    mEquipWndComp.InitEquip((ulong)id, pose);
                }
                else
                {
                    
                }
            }
            else
            {
               
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
        
        // Listeners are attached only after the component lookup above. ForGuide is sent last,
        // once the screen has been set up.
        AddEventListener();
        SendNotification(NotifyDef.ForGuide);
    }

    public override void OnRefresh()
    {
        base.OnRefresh();

        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        EquipmentProxy equipmentProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
        // The hero list is refreshed before RefreshEquip runs, so the redraw follows the latest
        // HeroProxy update.
        heroProxy.RefreshHeroList();

        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);
            if (mEquipWndComp != null)
            {
                mEquipWndComp.RefreshEquip();
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    #endregion

    #region Event

    private void AddEventListener()
    {
        if(mEquipWndComp != null)
        {
            // Assigning onClick replaces any earlier delegate, so reopening leaves one handler per
            // object instead of stacking them. Because the background also routes to CloseWnd,
            // clicking it closes the screen.
            UIEventListener.Get(mEquipWndComp.close).onClick = CloseWnd;
            UIEventListener.Get(mEquipWndComp.bg).onClick = CloseWnd;
        }
    }

    private void CloseWnd(GameObject go)
    {
        // The sound plays before the window closes. The buff record request and the guide step
        // follow, using proxies fetched from Facade rather than from window state.
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME, false);

        EquipmentProxy equipmentProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
        equipmentProxy.SendReqRecordEquipBuffByKey();

        // GuideProxy is looked up by the literal key "GuideProxy", and ReadyForGuide runs last,
        // after the window has already been closed.
        GuideProxy guideProxy = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
        guideProxy.ReadyForGuide();
    }

    #endregion

}

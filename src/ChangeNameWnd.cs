/*
 * Handles the name-change success notification by closing itself, advancing the forced guide when
 * it sits on sub-step 1, and swapping the scene NPC's model to the hero found by the player's
 * portrait ID. When opened, the root object stays hidden unless the player proxy exists and
 * reports updated info. Otherwise the boolean passed in is handed on to the component's ShowWnd.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.DB;
public class ChangeNameWnd : BaseWnd
{
    public static string NAME = "ChangeNameWnd";
    public ChangeNameWndComponent mChangeNameWndComp;
    private List<int> mListNotification = new List<int> { NotifyID.ChangeNameSucceed };

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case NotifyID.ChangeNameSucceed:
                {
                    Game.GetUIManager().CloseWnd(NAME, false);
                    GuideProxy _guideProxy = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
                    // The guide advances only when a forced guide is active and on sub-step 1. Any
                    // other step leaves the guide as it is.
                    if (_guideProxy.topForceGuideStep != null && _guideProxy.topForceGuideStep.curSubGuideID == 1)
                    {
                        _guideProxy.ToNextForceSubGuide(true);
                    }

                    PlayerProxy playerproxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    CameraWay _CameraWay = CameraWay.pCameraWay;
                    if (_CameraWay != null)
                    {
                        // The portrait ID is cast to int and used as the hero table key. If the
                        // key is missing, the NPC keeps its current model and only a warning is
                        // logged.
                        if (DBStore.instance.HeroDic().ContainsKey((int)playerproxy.playerBaseInfo.playerPicID))
                        {
                            AgentLocomotion _agent = _CameraWay.NPC.GetComponent<AgentLocomotion>(); 
                            _agent.ChangeTransfiguration(DBStore.instance.HeroDic()[(int)playerproxy.playerBaseInfo.playerPicID].Model);
                        }
                        else
                        {
                            Debug.LogWarning("HeroDic is not have" + playerproxy.playerBaseInfo.playerPicID);
                        }
                          
                    }
                    else
                    {
                       Debug.LogWarning("not find scene ");
                    }
                }
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mChangeNameWndComp = WndRootGameobject.GetComponent<ChangeNameWndComponent>();
       
        PlayerProxy _Proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // A missing proxy and info that is not yet updated both hide the root and return before
        // ShowWnd is reached.
        if (_Proxy != null)
        {
            if (_Proxy.isInfoUpdate == false)
            {
                WndRootGameobject.SetActive(false);
                return;
            }
        }
        else
        { 
            WndRootGameobject.SetActive(false);
            return;
        }

        WndRootGameobject.SetActive(true);
        // transData must be a boxed bool. A null or any other type makes this cast throw.
        if ((bool)transData)
        {
            mChangeNameWndComp.ShowWnd(true);
        }
        else
        {
            mChangeNameWndComp.ShowWnd(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}

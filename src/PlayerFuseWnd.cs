/*
 * Routes the server's acknowledgements for equipment compounding, cimelia fusion, drawing
 * combination, forging and equipment inheritance to the fuse scene component, which OnOpen caches
 * from the window's root object. The window also keeps the two pieces of equipment chosen for
 * inheritance. A caller first sets lastSelectSide to 1 or 2 and then calls SetSelectEquipInfo,
 * which fills that slot and redraws the switch panel. When the inherit acknowledgement arrives,
 * the same pair is shown again.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerFuseWnd :BaseWnd
{
    public static string NAME = "PlayerFuseWnd";

    public class ShopDatas
    {
        public TPackItem serverInfo = null;
        /// <summary>
        /// 此处为通用道具表
        /// </summary>
        public Shopitem clientInfo = null;
    }
    public static bool NoJumpBag = false;

    public bool mLogSign = false;
    /// <summary>
    /// Says which slot the next SetSelectEquipInfo call fills: 1 fills fromEquip, 2 fills toEquip,
    /// and 0 fills neither. It is reset to 0 after every selection.
    /// </summary>
    public int lastSelectSide = 0; //0,1,2

	/// <summary>
	/// This slot and toEquip keep their values between selections, so each ShowInfo call gets both
	/// sides, and the inherit acknowledgement shows the same pair.
	/// </summary>
	public ArtifactProxy.EquipBase fromEquip = null;
	public ArtifactProxy.EquipBase toEquip = null;
		#region WndBase

    public HRSceneFuseWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// HandleNotification has a branch for each of these five IDs. An ID removed here is no longer
    /// delivered to this window.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckEquipCompound, (int)NET_ID_DEFINE.ID.AckCimeliaFusion, (int)NET_ID_DEFINE.ID.AckDrawingCombine,
        (int)NET_ID_DEFINE.ID.AckForge, (int)NET_ID_DEFINE.ID.AckEquipInherit
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;   
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // If no component is cached yet, it is fetched again from the root object before any
        // branch uses it.
        if (mMainSceneWndComp == null)
		{
            Debug.LogWarning("没有找到HRSceneFuseWndComponent物体，正在尝试重新查找");
			mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneFuseWndComponent>();
		}
        if(notification.ID == (int)NET_ID_DEFINE.ID.AckEquipCompound) {
            mMainSceneWndComp.AckEquipCompound();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckCimeliaFusion) {
            mMainSceneWndComp.AckCimeliaFusion();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckDrawingCombine) {
            mMainSceneWndComp.AckDrawingCombine();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckForge) {
            // Forge is the only acknowledgement that also plays a UI sound before it is forwarded.
            Game.GetAudioManager().PlayUIAudio(700044);
            mMainSceneWndComp.AckForge();
        }
        else if ( notification.ID == (int)NET_ID_DEFINE.ID.AckEquipInherit ) {
            // Shows the same stored pair with the last argument true, while selection passes
            // false. It then sends a notification carrying the localized text for
            // "ArtifactSwitchWnd002".
            mMainSceneWndComp.mArtifactSwitchWndComp.ShowInfo( fromEquip, toEquip, true );
            ( base.Facade as INotifier ).SendNotification( 1114117 , Game.GetLanguageByKey("ArtifactSwitchWnd002") );
        }


    }
    //Open Close
    #region


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneFuseWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();

    }

    #endregion

    #endregion

    private void AddEventListener()
    {
    }

    /// <summary>
    /// Example: with lastSelectSide = 2, toEquip becomes equipInfo, fromEquip stays as it was, the
    /// panel redraws and the side goes back to 0. If the call is repeated without setting a side
    /// again, neither slot changes and the panel only redraws.
    /// </summary>
    public void SetSelectEquipInfo( ArtifactProxy.EquipBase equipInfo ) {
        if ( lastSelectSide == 1 ) {
            fromEquip = equipInfo;
        }
        else if ( lastSelectSide == 2 ) {
            toEquip = equipInfo;
        }
        // Redraws only if the scene component and its switch panel both exist. The chosen
        // equipment is stored either way.
        if ( mMainSceneWndComp != null && mMainSceneWndComp.mArtifactSwitchWndComp != null ) {
            mMainSceneWndComp.mArtifactSwitchWndComp.ShowInfo( fromEquip , toEquip , false );
        }
        lastSelectSide = 0;
    }
}

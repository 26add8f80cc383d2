/*
 * Holds the source and target artifacts for a transfer and keeps the dialog component's display in
 * step with them. OnOpen clears both sides, binds the component and, given a GUID, looks up the
 * source in the bag or hero tables. SetSelectEquipInfo fills the side chosen earlier through
 * lastSelectSide. A success notification redraws the view with its final flag true and posts a
 * localized floating message.
 */
using System.Collections.Generic ;
using CALNEREN.Interfaces ;

/// <summary>
/// 神兵置换界面
/// </summary>
public class ArtifactSwitchWnd : BaseWnd 
{
    /// <summary>
    /// 要置换掉的原神兵
    /// </summary>
    public ArtifactProxy.EquipBase fromEquip ;

    /// <summary>
    /// 神兵经验来自于
    /// </summary>
    public ArtifactProxy.EquipBase toEquip ;

    /// <summary>
    /// 上次选择的神兵
    /// </summary>
    public int lastSelectSide ;

    /// <summary>
    /// 神兵置换对话框的组件
    /// </summary>
    public ArtifactSwitchWndComponent mSwitchWndComp ;

    private List<int> mListNotification = new List<int> { NotificationIDEnum.ID0x0000DD13_56595 };

    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // The handled case redraws with the final argument true, unlike the false used while the
        // player is choosing, and then sends the localized message.
        switch (notification.ID)
        {
            case NotificationIDEnum.ID0x0000DD13_56595:
                {
                    this.mSwitchWndComp.ShowInfo(this.fromEquip, this.toEquip , true);
                    // 神兵置换成功飘字
                    this.Facade.SendNotification(NotificationIDEnum.ID0x00110005_1114117, Game.GetLanguageByKey("ArtifactSwitchWnd002"));
                    break;
                }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Both sides are cleared so a reopened window never starts with the previous pick.
        this.fromEquip = null;
        this.toEquip = null;
        mSwitchWndComp = this.WndRootGameobject.GetComponent<ArtifactSwitchWndComponent>() ;

        if (mSwitchWndComp != null)
        {
            this.mSwitchWndComp.gameObject.SetActive(true);
            this.mSwitchWndComp.Init(this);
            if (transData != null)
            {
                // transData must be the GUID as text; ulong.Parse throws on anything else, for
                // example "abc".
                ulong equipGuid = ulong.Parse(transData.ToString());
                ArtifactProxy artifactProxy = this.Facade.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
                if (artifactProxy.BagArtufactDic.ContainsKey(equipGuid))
                {
                    fromEquip = artifactProxy.BagArtufactDic[equipGuid];
                }
                // This check runs after the bag, so a GUID found in both tables resolves to the
                // hero's artifact; if neither has it, fromEquip stays null.
                if (artifactProxy.HeroArtifactDic.ContainsKey(equipGuid))
                {
                    fromEquip = artifactProxy.HeroArtifactDic[equipGuid];
                }
                mSwitchWndComp.ShowInfo(fromEquip, toEquip , false);
            }
        }
        else
        {
            // Without the component there is nothing to drive the view, so the window is hidden.
            this.WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// 设置选中的神兵
    /// </summary>
    /// <param name="equipInfo"></param>
    public void SetSelectEquipInfo(ArtifactProxy.EquipBase equipInfo)
    {
        // Side 1 fills the source and side 2 the target; any other value changes nothing but still
        // redraws, and the reset to 0 makes each side choice apply to one pick only.
        if (this.lastSelectSide == 1)
        {
            this.fromEquip = equipInfo;
        }
        else if (this.lastSelectSide == 2)
        {
            this.toEquip = equipInfo;
        }
        mSwitchWndComp.ShowInfo(this.fromEquip, this.toEquip, false);
        lastSelectSide = 0;
    }

    /// <summary>
    /// 打开界面需要的参数key
    /// </summary>
    public static string NAME="ArtifactSwitchWnd" ;
}

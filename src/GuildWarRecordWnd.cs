/*
 * Guild war record window: on open it wires both close buttons to one handler, and it reloads the
 * record list whenever the fight history reply arrives. ListNotificationInterests registers that
 * single reply ID for this window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN;

/// <summary>
/// 公会战记录界面
/// </summary>
public class GuildWarRecordWnd : BaseWnd
{
    public static string NAME = "GuildWarRecordWnd";

    private GuildWarRecordWndComponent mGuildWarRecordComp;

    private List<int> mNotification = new List<int> { (int)NET_ID_DEFINE.ID.LFAckFightHistory };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mGuildWarRecordComp = WndRootGameobject.GetComponent<GuildWarRecordWndComponent>();

        if (mGuildWarRecordComp != null)
        {
            UIEventListener.Get(mGuildWarRecordComp.m_close).onClick = onClose;
            UIEventListener.Get(mGuildWarRecordComp.m_close1).onClick = onClose;
        }
    }

    private void onClose(GameObject obj)
    {
        // Plays the click sound, closes without extra handling, then frees assets no longer
        // referenced.
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(NAME, false);
        Resources.UnloadUnusedAssets();
   }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);

        // The component is set only if found in OnOpen, so a reply before that is ignored.
        if (notification.ID == (int)NET_ID_DEFINE.ID.LFAckFightHistory && mGuildWarRecordComp != null)
        {
            mGuildWarRecordComp.Init(true);
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mNotification;
    }
}

/*
 * Opens the magic-book window. On open it initialises MagicalBookWndComp and binds both the close
 * button and the background to one handler, which plays a sound and closes the window by name. The
 * window handles no notifications, since its interest list stays empty.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class MagicalBookWnd : BaseWnd
{
    public static string NAME = "MagicalBookWnd";
    private ArtifactProxy proxy;
    private MagicalBookWndComp mMagicalBookComp;
    private List<int> mlistNotification = new List<int>();
    /// <summary>
    /// Registers the window with the base class under NAME.
    /// </summary>
    public MagicalBookWnd() : base(NAME) { }
    
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        if (WndRootGameobject != null)
        {
            mMagicalBookComp = WndRootGameobject.GetComponent<MagicalBookWndComp>();
            if (mMagicalBookComp != null)
            {
                mMagicalBookComp.InitData();
                UIEventListener.Get(mMagicalBookComp.m_close).onClick = onclose;
                UIEventListener.Get(mMagicalBookComp.m_BgClose).onClick = onclose;
            }

        }
    }

    private void onclose(UnityEngine.GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    public override IList<int> ListNotificationInterests()
    {
        return mlistNotification;
    }
}

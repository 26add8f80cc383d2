/*
 * Drives the formation-editing screen, either as the player's guard formation or as an attack
 * formation against one chosen opponent. OnOpen reads the opponent id from transData into the
 * static uid. It then either passes cached target formations straight to TopArenaEmbattleData as
 * Attack, or requests them under the NTF_TOP_ARENA_UPDATE_EMBATTLE id. HandleNotification later
 * answers that id by calling TopArenaEmbattleData as Attack with the stored uid. Notification
 * 56324 instead fills the screen as Guard with id 0. Both paths cast the proxy's byFightType to
 * TopArenaProxy.FightType.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using Debug = UnityEngine.Debug;

public class TopArenaEmbattleWnd : BaseWnd
{
    public static string NAME = "TopArenaEmbattleWnd";
    public TopArenaEmbattleWndComponent mTopArenaMainWnd;
    private List<int> mListNotification = new List<int>()
    {
        56324, GameNotify.NTF_TOP_ARENA_UPDATE_EMBATTLE
    };
    /// <summary>
    /// Static and shared across instances; the update notification uses whatever id the most recent
    /// OnOpen wrote here.
    /// </summary>
    private static ulong uid;
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        TopArenaProxy tapro= new TopArenaProxy();
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case 56324:
                WndRootGameobject.SetActive(true);
                tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                // Guard mode is filled with id 0 rather than the stored uid.
                if (tapro.TopArenaSelfInfo != null)
                {
                    mTopArenaMainWnd.TopArenaEmbattleData((TopArenaProxy.FightType)(tapro.TopArenaSelfInfo.byFightType), TopArenaEmbattleWndComponent.EmbattleType.Guard,0);
                }
                break;
            case GameNotify.NTF_TOP_ARENA_UPDATE_EMBATTLE:
                WndRootGameobject.SetActive(true);
                tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                if (tapro.TopArenaSelfInfo != null)
                {
                    mTopArenaMainWnd.TopArenaEmbattleData((TopArenaProxy.FightType)(tapro.TopArenaSelfInfo.byFightType), TopArenaEmbattleWndComponent.EmbattleType.Attack, uid);
                }
                break; 
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        if (WndRootGameobject != null)
        {
            mTopArenaMainWnd = WndRootGameobject.GetComponent<TopArenaEmbattleWndComponent>();
            if (mTopArenaMainWnd != null)
            {
                WndRootGameobject.SetActive(true);
                // With no transData nothing is loaded here, and the screen waits for a
                // notification to fill it.
                if (transData != null)
                {
                    ulong Uid=0;
                    // A non-numeric transData leaves Uid at 0, which is then used as the
                    // dictionary key.
                    ulong.TryParse(transData.ToString(), out Uid);

                    uid = Uid;
                    TopArenaProxy tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                    // The cast keeps the low 32 bits, so 4294967301 becomes key 5; an entry for
                    // that key must exist.
                    if (tapro.TargetInfoDic[(uint)Uid].targetEmbattleList.Count != 0)
                    {
                        mTopArenaMainWnd.TopArenaEmbattleData((TopArenaProxy.FightType)(tapro.TopArenaSelfInfo.byFightType), TopArenaEmbattleWndComponent.EmbattleType.Attack, Uid);

                    }
                    else
                    {
                        List<SanGuo.Protocol.RoleFormReqForms> req = new List<SanGuo.Protocol.RoleFormReqForms>();
                        SanGuo.Protocol.RoleFormReqForms reqs = new SanGuo.Protocol.RoleFormReqForms();
                        reqs.dwUserId = (uint)(Uid);
                        // The form ids requested depend only on the player's own fight type: five
                        // for type 3, three for types 1 and 2, and none otherwise.
                        switch (tapro.TopArenaSelfInfo.byFightType)
                        {
                            case 3:

                                reqs.vecForms.Add(31);
                                reqs.vecForms.Add(32);
                                reqs.vecForms.Add(33);
                                reqs.vecForms.Add(34);
                                reqs.vecForms.Add(35);
                                break;
                            case 1:
                                reqs.vecForms.Add(36);
                                reqs.vecForms.Add(37);
                                reqs.vecForms.Add(38);
                                break;
                            case 2:
                                reqs.vecForms.Add(39);
                                reqs.vecForms.Add(40);
                                reqs.vecForms.Add(41);
                                break;
                        }
                        req.Add(reqs);
                        TopArenaProxy.SendReqFormsInfoList(GameNotify.NTF_TOP_ARENA_UPDATE_EMBATTLE, req, 0);
                    }
                }
            }
        }
        else
        {
            // There is no root object to hide.
            mTopArenaMainWnd = null;
        }

        AddEventListener();
    }
    private void AddEventListener()
    {
        if (mTopArenaMainWnd != null)
        {
        }
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
}

/*
 * Opens the battle-prepare screen for one chosen opponent and fills it either from cached target
 * formations or after asking the server for them. OnOpen parses the opponent id from transData,
 * stores it in the static uid, and looks up that opponent in TopArenaProxy.TargetInfoDic. If
 * formations are already cached, it calls TopArenaBattlePrepare at once. Otherwise it sends a form
 * request tagged with NTF_TOP_ARENA_UPDATE_EMBATTLE, and HandleNotification answers that same id
 * by calling TopArenaBattlePrepare with the stored uid. OnOpen must therefore run before the
 * update notification arrives, or uid will name the wrong opponent.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using Debug = UnityEngine.Debug;

public class TopArenaBattleEmbattleWnd : BaseWnd
{
    public static string NAME = "TopArenaBattleEmbattleWnd";
    public TopArenaBattlePrepareWndComponent mTopArenaMainWnd;
    private List<int> mListNotification = new List<int>()
    {
        56324, GameNotify.NTF_TOP_ARENA_UPDATE_EMBATTLE
    };
    /// <summary>
    /// Static, so it outlives the instance and is shared by every instance; HandleNotification
    /// reads whatever value the latest OnOpen stored.
    /// </summary>
    private static ulong uid;


    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        TopArenaProxy tapro = new TopArenaProxy();
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case 56324:
                WndRootGameobject.SetActive(true);
                tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                if (tapro.TopArenaSelfInfo != null)
                {
                }
                break;
            case GameNotify.NTF_TOP_ARENA_UPDATE_EMBATTLE:
                WndRootGameobject.SetActive(true);
                tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                // Without self info the window is shown but left unfilled.
                if (tapro.TopArenaSelfInfo != null)
                {
                    mTopArenaMainWnd.TopArenaBattlePrepare(uid);
                }
                break; 
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTopArenaMainWnd = WndRootGameobject.GetComponent<TopArenaBattlePrepareWndComponent>();

        if (WndRootGameobject != null)
        {
            if (mTopArenaMainWnd != null)
            {
                WndRootGameobject.SetActive(true);
                if (transData != null)
                {
                    ulong Uid=0;
                    // TryParse leaves Uid at 0 when transData's text is not a valid ulong; for
                    // example "abc" gives 0.
                    ulong.TryParse(transData.ToString(), out Uid);

                    uid = Uid;
                    TopArenaProxy tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                    // The dictionary key and dwUserId take the low 32 bits of the parsed id, and
                    // the target must already have an entry here.
                    if (tapro.TargetInfoDic[(uint)Uid].targetEmbattleList.Count != 0)
                    {
                        mTopArenaMainWnd.TopArenaBattlePrepare(Uid);

                    }
                    else
                    {
                        List<SanGuo.Protocol.RoleFormReqForms> req = new List<SanGuo.Protocol.RoleFormReqForms>();
                        SanGuo.Protocol.RoleFormReqForms reqs = new SanGuo.Protocol.RoleFormReqForms();
                        reqs.dwUserId = (uint)(Uid);
                        // Fight type 3 asks for five form ids and types 1 and 2 for three each;
                        // any other type still sends the request, with an empty vecForms.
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
            WndRootGameobject.SetActive(false);
        }
    }
}

/*
 * Window that initialises its UI_LeagueBattleWnd with fight-target data passed on open and then
 * shows the root object. It hides the root object when no data is given.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class LeagueBattleWnd: BaseWnd
{
    public static string NAME = "LeagueBattleWnd";
    public UI_LeagueBattleWnd mLeagueBattleWnd;
    public LeagueBattleWnd()
        : base(NAME)
    {
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // This fresh instance is only a default: the cast below replaces it, and it is never used
        // when transData is null.
        NGAckLFFightTarget data = new NGAckLFFightTarget();
        if (transData != null)
        {
            data = (NGAckLFFightTarget)transData;
            mLeagueBattleWnd = WndRootGameobject.GetComponent<UI_LeagueBattleWnd>();
            mLeagueBattleWnd.Init(data);
            WndRootGameobject.SetActive(true);
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}

/*
 * Shows the arena line-up screen. On open it reads the role form info passed in and gives it to
 * UI_ArenaEmbattle; without transferred data the component gets nothing. ClickChallenge starts the
 * challenge with no sender object.
 */
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class ArenaEmbattle : BaseWnd
{
    public static string NAME = "ArenaEmbattle";
    public UI_ArenaEmbattle mEmbattleSceneWndCom;

    public ArenaEmbattle()
        : base(NAME)
    {
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        var info = new NGTRoleFormInfo();
        mEmbattleSceneWndCom = WndRootGameobject.GetComponent<UI_ArenaEmbattle>();
        if (transData != null)
        {
            info = (NGTRoleFormInfo) transData;
            mEmbattleSceneWndCom.SetEmbattleData(info);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void ClickChallenge()
    {
        mEmbattleSceneWndCom.MSGChallenge(null);
    }
}

/*
 * Immediate action that opens the PVE result window with the win flag, then fetches that window's
 * mediator from the facade and calls ShowResultWnd with the same flag.
 */
using System;
using UnityEngine;

using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Battle;

namespace Battle
{
public class BattleEndAction : Action
{
  public bool win;

  protected override bool IsImmediateEnd()
  {
    return true;
  }

  protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
  {
    Game.GetUIManager().OpenWnd(PVEResultWnd.NAME, true, true, win);
    PVEResultWnd wnd = (Facade.Instance.RetrieveMediator(PVEResultWnd.NAME) as PVEResultWnd);

    wnd.ShowResultWnd(win);
  }
}
}

/*
 * Shows one arena round's result: OnOpen hands the TopBattleEndInfo from transData to
 * TopBattleOneEndWndComponent.ShowResult, and the window listens for no notifications.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

using UnityEngine;
using Battle;

public class TopBattleOneEndWnd : BaseWnd
{
    public static string NAME = "TopBattleOneEndWnd";

    public TopBattleOneEndWnd()
        : base(NAME)
    { }

    /// <summary>
    /// Holds the result data for one round: win picks the title, allEnd picks which button stays,
    /// the unit dictionaries feed the hero rows and fightStats feeds the statistics panel.
    /// </summary>
    public class TopBattleEndInfo
    {
        public bool win;
        public bool allEnd;
        public int curReportIdx;
        public FightStats fightStats;
        public Dictionary<uint, SanGuo.Battle.UnitEX> curBttleSelfUnits;
        public Dictionary<uint, SanGuo.Battle.UnitEX> curBattleEnemyUnits;
    }

    public TopBattleOneEndWndComponent resultWndComp;

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        resultWndComp = WndRootGameobject.GetComponent<TopBattleOneEndWndComponent>();
        // transData must be a TopBattleEndInfo; any other type throws InvalidCastException.
        resultWndComp.ShowResult((TopBattleEndInfo)(transData));
    }
    protected override void OnClose()
    {
        base.OnClose();
        resultWndComp = null;
    }

    public override IList<int> ListNotificationInterests()
    {
        return new List<int>();
    }
    public override void HandleNotification(INotification notification)
    {
    }
}

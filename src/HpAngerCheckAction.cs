/*
 * For one round, checks that each unit's hit points and anger match the values in a list of
 * checks. It logs an error for every mismatch and changes nothing.
 */
using Battle;
using System.Collections.Generic;
using SanGuo.Battle;
using Debug = UnityEngine.Debug;

public class HpAngerCheckAction : BattleAction
{
    private Dictionary<uint, UnitEX> mDic;

    public HpAngerCheckAction()
    { }

    /*-------------------------------------actions-------------------------------*/
    public Event Parse(Event rootEvt, List<Check> checks, Dictionary<uint, UnitEX> dic)
    {
        Debug.LogWarning("Round:");
        // The comparisons run immediately during Parse; the caller only gets back the end event of
        // an empty action attached to rootEvt.
        var eptAct = new EmptyAction();
        rootEvt.AddTriggeredAction(eptAct);
        mDic = dic;

        foreach (var unit in checks)
        {
            var unitEx = GetUnitByID(unit.unit);
            if (unitEx == null)
                continue;
            // Check values are cast to int before comparing; with a unit hp of 500 and a check hp
            // of 480, the log shows a difference of -20.
            if (unitEx.hp != (int)unit.hp)
                Debug.LogError(string.Format("hp wrong! unitId = {0}, unitModel = {1}, unitEx.hp = {2}, check.hp = {3}, check.hp - unitEx.hp = {4}", unit.unit, unitEx.model, unitEx.hp, unit.hp, unit.hp - unitEx.hp));
            if (unitEx.anger != (int)unit.anger)
                Debug.LogError(string.Format("!anger wrong! unitId = {0}, unitModel = {1}, unitEx.anger = {2}, check.anger = {3}, check.anger - unitEx.anger = {4}", unit.unit, unitEx.model, unitEx.anger, unit.anger, unit.anger - unitEx.anger));
        }
        return eptAct.GetEndEvent();
    }
    /*-------------------------------------actions-------------------------------*/

    public UnitEX GetUnitByID(uint uid)
    {
        // An unknown id logs an error and returns null, and Parse skips that check.
        if (mDic.ContainsKey(uid))
            return mDic[uid];
        Debug.LogError(" not find unit info ");
        return null;
    }
}

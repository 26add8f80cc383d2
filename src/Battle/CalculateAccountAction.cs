/*
 * Immediate action that closes the battle's HUD flow: it hides the pause button, calls
 * PlayBkgMusic, and passes win, fightStats and allEnd to the settlement delegate when one is set.
 */
using System;
using UnityEngine;

namespace Battle
{
public class CalculateAccountAction:Action
{
    public bool win;

    public FightStats fightStats;

    public BattleDataCollection.CalculateAccountDelegate calculateAccountDel;
	
	public bool allEnd = true;

    protected override bool IsImmediateEnd()
    {
        return true;
    }
    
        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
    {
        battleHudSys.pauseBtn.SetActive(false);
        battleSceneSys.PlayBkgMusic(0, true);

        if (calculateAccountDel != null)
        {
            calculateAccountDel(win, fightStats ,allEnd);
        }
    }
}
}

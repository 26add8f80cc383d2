/*
 * Running this action resets the shared static TurnHeadAction.curAttackID to 0; IsImmediateEnd
 * returns true, so it reports an immediate end.
 */
namespace Battle
{
    /// <summary>
    /// Ends the turn TurnHeadAction started.
    /// </summary>
    public class EndTurnHeadAction : Action
    {
        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            TurnHeadAction.curAttackID = 0;
        }
    }
}

namespace Battle
{
    /// <summary>
    /// Marks the start of a turn: the acting unit is kept until EndTurnHeadAction ends the turn.
    /// </summary>
    public class TurnHeadAction : Action
    {
        public static int curAttackID;
        public int mAttackID;

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            curAttackID = mAttackID;
        }
    }
}

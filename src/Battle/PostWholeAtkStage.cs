/*
 * Ends the turn by triggering an EndTurnHeadAction from rootEvt, adds a guide-preparation action
 * only when SceneID and curReportIdx are both 1, and returns rootEvt unchanged.
 */
namespace Battle
{
    public class PostWholeAtkStage
    {
        public PostWholeAtkStage() { }
        public Event GenerateActionTree(Event rootEvt, WholeAttackInfo wholeAtkInfo)
        {
            EndTurnHeadAction endTurnAction = new EndTurnHeadAction();
            rootEvt.AddTriggeredAction(endTurnAction);
            if (BattleGlobal.SceneID == 1 && BattleGlobal.curReportIdx == 1)
            {
                PrepareGuideAction prepareGuideAction = new PrepareGuideAction();
                rootEvt.AddTriggeredAction(prepareGuideAction);
            }
            return rootEvt;
        }
    }
}

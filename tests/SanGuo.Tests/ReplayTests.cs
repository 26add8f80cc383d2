using System.IO;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    [Collection("EngineLoop")]
    public class ReplayTests
    {
        [Fact]
        public void ShippedReportReplaysThroughTheBattleHudToAWin()
        {
            // The path playLocal takes (GameStartLoad.PostLoad): the report file to the battle scene, which
            // loads the battle level with its HUD and plays the report action by action.
            BattleScene battle = Game.GetScenesManager().GetBattleScene();
            battle.RePlayWithLoaclData(Path.Combine(GameFixture.Root(), "003_Battle/data/FightReportData.bytes"));
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().GetBattleScene().AllReportsPlayed, 30f));
            Assert.Equal(new[] { true }, battle.ReportResults);
        }
    }
}

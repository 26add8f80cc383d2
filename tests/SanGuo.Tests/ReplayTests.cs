using System.IO;
using CALNEREN.Patterns;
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
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(MainScene.NAME), 10f));
            // The path playLocal takes (GameStartLoad.PostLoad): the report file to the battle scene, which
            // loads the battle level with its HUD and plays the report action by action, then its end
            // action opens the result window.
            BattleScene battle = Game.GetScenesManager().GetBattleScene();
            battle.RePlayWithLoaclData(Path.Combine(GameFixture.Root(), "data/FightReportData.bytes"));
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().GetBattleScene().AllReportsPlayed, 30f));
            Assert.Equal(new[] { true }, battle.ReportResults);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME), 10f));

            // Its continue leaves the battle for the main scene with the campaign window open.
            PVEResultWnd result = Facade.Instance.RetrieveMediator(PVEResultWnd.NAME) as PVEResultWnd;
            result.onClickNextCoustomBtn();
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME), 10f));
            Assert.False(Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME));
            Game.GetUIManager().CloseWnd(PVEUIWnd.NAME);
        }

        [Fact]
        public void ACameraShakeStartedDuringAnotherEndsWhereTheCameraStood()
        {
            GameObject camera = new GameObject("ShakenCamera");
            camera.transform.localPosition = new Vector3(1f, 2f, 3f);
            CameraShake shake = camera.AddComponent<CameraShake>();
            EngineLoop.Step();
            // As two shake actions of a battle close together: the second comes while the first is off centre.
            shake.DoShake(1f, 0.4f, 2, null, null);
            EngineLoop.RunSeconds(0.1f);
            shake.DoUpdate();
            shake.DoShake(1f, 0.4f, 2, null, null);
            Assert.True(EngineLoop.RunUntil(() => { shake.DoUpdate(); return !shake.isShaking; }, 5f));
            Assert.Equal(new Vector3(1f, 2f, 3f), camera.transform.localPosition);
            Object.Destroy(camera);
        }
    }
}

using System.Collections.Generic;
using CALNEREN.Patterns;
using GameServerStandIn;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Jobs 9, 10 and 12: the formation window (EmbattleSceneWnd) opened where the game opens it,
    // a hero placed as its hero list places one, and its fight button.
    [Collection("EngineLoop")]
    public class EmbattleTests
    {
        static void Click(GameObject go)
        {
            UICamera.Tap(go);
        }

        /// <summary>
        /// The hero list's row showing the hero uid.
        /// </summary>
        static GameObject ListItem(NEWEmbattleWndComponent wnd, ulong uid)
        {
            foreach (UI_EmbattleHeroItem item in wnd.wrap.GetComponentsInChildren<UI_EmbattleHeroItem>(false))
            {
                if (item.uid == uid)
                {
                    return item.gameObject;
                }
            }
            return null;
        }

        [Fact]
        public void TowerMonsterOpensTheFormationInTowerModeWhoseFightIsResolvedOnTheLayer()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            Role role = GameFixture.Role();
            GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            // The layer's first monster still to fight; the role's tower state is put back at the end.
            uint layer = role.StarLayer == 0 ? 1 : role.StarLayer;
            List<uint> beaten = new List<uint>(role.StarBeaten);
            uint monsterID = layer * 10 + 1;
            GameFixture.Store.Change(() => role.StarBeaten.Remove(monsterID));
            Listener info = new Listener("EmbattleTests", NetEvent.S_NGAckGetStarBaseInfo);
            ((MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME)).ToGetStarSceneFadeInSceneLoadingEnd();
            PlayerGetStarWnd tower = null;
            Assert.True(EngineLoop.RunUntil(() => (tower = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null
                && tower.WndRootGameobject != null && info.Heard.Count > 0, 10f));
            info.Remove();
            TCurMonsterList monster = proxy.mGetStarBaseInfo.vecMonster.Find(m => m.unMosterID == monsterID);
            Assert.Equal(FightHandlers.StarMonsterOpen, monster.unMosterStatus);
            int who = proxy.mGetStarBaseInfo.vecMonster.IndexOf(monster) + 1;
            GameObject npc = PublicFunction.GetComponentByLocalPath<Transform>(tower.WndRootGameobject, "MainPanel/" + who + "/BtnNPC").gameObject;
            Click(npc);
            EmbattleSceneWnd embattle = null;
            Assert.True(EngineLoop.RunUntil(() => (embattle = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                && embattle.mEmbattleSceneWndCom != null, 10f));
            NEWEmbattleWndComponent wnd = embattle.mEmbattleSceneWndCom;
            Assert.Equal(EmbattleProxy.EmbattleType.TowerFormId, wnd.embattleType);

            // An empty formation is refused with a tip and no fight asked for.
            foreach (EmbattleFormationPos p in wnd.efp)
            {
                if (p.muid != 0)
                {
                    Click(p.gameObject);
                }
            }
            Listener tips = new Listener("EmbattleTests", WndMsg.SHOW_ERROR_MSG, NetEvent.S_NGAckGetStarFight);
            Click(wnd.combatBtn);
            Assert.True(tips.Has(WndMsg.SHOW_ERROR_MSG));

            // The monster's row (Tower.AvailableHeroNum) takes as many heroes as it allows.
            int slots = SanGuo.DB.DBStore.instance.getTower((int)monster.unMosterID).AvailableHeroNum;
            HeroProxy heroes = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            foreach (ulong uid in new List<ulong>(heroes.HeroDataDic.Keys))
            {
                Click(ListItem(wnd, uid));
            }
            Assert.Equal(string.Format("{0}/{1}", System.Math.Min(slots, heroes.HeroDataDic.Count), slots), wnd.sumLab.text);

            // Its fight asks for the tower fight on the layer; the answer carries the fight's report,
            // played in the battle scene as a star fight, and a win beats the monster.
            Click(wnd.combatBtn);
            Assert.True(EngineLoop.RunUntil(() => tips.Has(NetEvent.S_NGAckGetStarFight) && proxy.inFight, 10f));
            NetEventData answer = (NetEventData)tips.Bodies(NetEvent.S_NGAckGetStarFight)[0];
            tips.Remove();
            SanGuo.Battle.Report report = new SanGuo.Battle.Report();
            CommonFunc.ReadMSGByStream(report, answer.buf);
            bool won = report.matchs[0].result == SanGuo.Battle.Result.kWin;
            Assert.Equal(won, role.StarBeaten.Contains(monster.unMosterID) || role.StarLayer > layer);
            BattleScene battle = Game.GetScenesManager().GetBattleScene();
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME), 10f));
            Assert.Equal(answer.buf, battle.Reports[0]);
            Assert.True(EngineLoop.RunUntil(() => battle.AllReportsPlayed, 10f));
            Assert.Equal(won, battle.ReportResults[0]);

            // Its result window leads back to the tower scene and its window.
            PVEResultWnd result = null;
            Assert.True(EngineLoop.RunUntil(() => (result = Facade.Instance.RetrieveMediator(PVEResultWnd.NAME) as PVEResultWnd) != null
                && result.pveUIResultWndComp != null && result.pveUIResultWndComp.buttonPanel.activeSelf, 10f));
            Click(result.pveUIResultWndComp.nextCoustomBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(GetStarScene.NAME)
                && (tower = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null && tower.WndRootGameobject != null, 10f));

            // The tower shows it on its next base info, as it asks on its return.
            proxy.SendAckGetStarBaseInfo();
            Assert.True(EngineLoop.RunUntil(() => proxy.mGetStarBaseInfo.vecMonster.Exists(m => m.unMosterID == monster.unMosterID
                && m.unMosterStatus == (won ? FightHandlers.StarMonsterBeaten : FightHandlers.StarMonsterOpen)) || proxy.mGetStarBaseInfo.unCurLayer > layer, 10f));
            GameFixture.Store.Change(() =>
            {
                role.StarLayer = layer;
                role.StarBeaten = beaten;
            });
            proxy.SendAckGetStarBaseInfo();

            Click(PublicFunction.GetComponentByLocalPath<Transform>(tower.WndRootGameobject, "MainPanel/TopLeft/BtnBack").gameObject);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME) && GameFixture.InMainScene(), 10f));
        }
    }
}

using System.Collections.Generic;
using CALNEREN.Patterns;
using GameServerStandIn;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    [Collection("EngineLoop")]
    public class FightTests
    {
        [Fact]
        public void StarTowerSweepUsesTheVipAllowanceAndLeavesTheLayersMonstersToFight()
        {
            GameFixture.LogIn();
            GetStarProxy star = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            // The role's tower state is put back at the end (other tests open the tower on it).
            Role role = GameFixture.Role();
            uint layer = role.StarLayer;
            List<uint> beaten = new List<uint>(role.StarBeaten);
            uint sweeps = role.StarSweeps;
            // As the star tower window does on opening, then on its three-star sweep button (which the
            // window itself offers only past layer 1, where the role stands here).
            star.SendAckGetStarBaseInfo();
            Assert.True(EngineLoop.RunUntil(() => star.mGetStarBaseInfo != null, 10f));
            Assert.Equal(1, star.mGetStarNowFloor);
            Assert.Equal(3, star.mGetStarBaseInfo.vecMonster.Count);
            // VIP level 0 allows one sweep (VipCount 0, privilege GetStarSweepingTimes).
            Assert.Equal(1, star.GetSweepGetStarLessTime());
            Assert.True(star.CanSweepGetStar());

            NGAckGetStarSweet last = star.mGetStarSweet;
            star.SendAckGetStarSweet();
            Assert.True(EngineLoop.RunUntil(() => star.mGetStarSweet != last, 10f));
            Assert.Equal(0, star.GetSweepGetStarLessTime());
            Assert.False(star.CanSweepGetStar());

            // The sweep clears the layers below: the current layer's monsters stay open, as the window shows them.
            NGAckGetStarBaseInfo swept = star.mGetStarBaseInfo;
            star.SendAckGetStarBaseInfo();
            Assert.True(EngineLoop.RunUntil(() => star.mGetStarBaseInfo != swept, 10f));
            Assert.True(star.mGetStarBaseInfo.vecMonster.TrueForAll(m => m.unMosterStatus == FightHandlers.StarMonsterOpen));
            Assert.Equal(1u, star.mGetStarBaseInfo.unRemainSweetCount);
            GameFixture.Store.Change(() =>
            {
                role.StarLayer = layer;
                role.StarBeaten = beaten;
                role.StarSweeps = sweeps;
            });
        }

        [Fact]
        public void TopArenaSelfInfoGivesRankAndChallengesLeft()
        {
            GameFixture.LogIn();
            TopArenaProxy top = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            // The second menu's top arena entry opens the top arena window and asks for the self info.
            top.TopArenaSelfInfo = null;
            City.Enter(true, "NPC3", TopArenaMainWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => top.TopArenaSelfInfo != null && top.TopArenaSelfInfo.dwUserRank != 0, 10f));
            Assert.Equal(5u, top.CanCount);
            City.Leave(TopArenaMainWnd.NAME, () => City.Wnd(TopArenaMainWnd.NAME).GetComponent<TopArenaMainWndComponent>().close);
        }

        [Fact]
        public void ArenaMatchListComesWithFormationsAndAChallengePlaysToTheResultAndBack()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;

            // The second menu's arena entry: the arena window opens and asks for its match list; the
            // role ids of the list come back with their formations.
            City.Enter(true, "NPC2", ArenaWnd.NAME);
            // (The proxy keeps the list of an earlier visit: the window's own list is filled on the answer.)
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(ArenaWnd.NAME) && arena.ArenaApponents.Count == 4
                && ((ArenaWnd)Facade.Instance.RetrieveMediator(ArenaWnd.NAME)).mArenaWndCmp.m_arenaMatch.m_apponentWrapContent.updateItemCallback != null, 10f));
            uint rank = arena.PropArenaBaseInfo.rank;
            uint fights = arena.PropArenaBaseInfo.remainderCount;
            Assert.True(fights > 0);
            List<uint> ranks = arena.ArenaApponents.ConvertAll(r => r.showInfo.arenaZoneRank);
            Assert.Equal(new List<uint> { rank - 4, rank - 3, rank - 2, rank - 1 }, ranks);
            Assert.All(arena.ArenaApponents, r => Assert.NotEmpty(r.heros));
            // Each row shows its rival by name (the defenders of a rank no player holds have one too).
            ArenaWnd wnd = Facade.Instance.RetrieveMediator(ArenaWnd.NAME) as ArenaWnd;
            Transform rows = wnd.mArenaWndCmp.m_arenaMatch.m_apponentWrapContent.transform;
            for (int i = 0; i < ranks.Count; i++)
            {
                string name = rows.GetChild(i).Find("Row/Name").GetComponent<UILabel>().text;
                Assert.NotEmpty(name);
                Assert.Equal(arena.ArenaApponents[i].showInfo.roleName, name);
            }

            // The first challenge button: the fight's report plays in the battle scene, the result
            // window leaves it, and the game goes back to the main scene with the arena open again.
            GameObject pk = rows.GetChild(0).Find("Row/Pk").gameObject;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(pk).onClick != null, 10f));
            UICamera.Tap(pk);
            BattleScene battle = Game.GetScenesManager().GetBattleScene();
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME), 10f));
            Assert.True(EngineLoop.RunUntil(() => battle.AllReportsPlayed, 10f));
            Assert.Equal(new[] { true }, battle.ReportResults);
            Assert.Equal(1u, arena.PropArenaBattleInfo.result);
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && Game.GetUIManager().IsWndOpen(ArenaWnd.NAME) && arena.PropArenaBaseInfo.remainderCount == fights - 1, 10f));
            // The win took the first opponent's rank.
            Assert.Equal(rank - 4, arena.PropArenaBaseInfo.rank);

            wnd = Facade.Instance.RetrieveMediator(ArenaWnd.NAME) as ArenaWnd;
            UICamera.Tap(wnd.mArenaWndCmp.m_close);
            Assert.False(Game.GetUIManager().IsWndOpen(ArenaWnd.NAME));
        }
    }
}

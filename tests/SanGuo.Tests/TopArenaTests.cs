using CALNEREN.Patterns;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    [Collection("EngineLoop")]
    public class TopArenaTests
    {
        [Fact]
        public void TopArenaMatchListOffersTheRanksAboveWithTheirShowInfo()
        {
            GameFixture.LogIn();
            TopArenaProxy top = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            TopArenaProxy.SendReqTopArenaSelfInfo();
            Assert.True(EngineLoop.RunUntil(() => top.TopArenaSelfInfo != null && top.TopArenaSelfInfo.dwUserRank != 0, 10f));
            uint rank = top.TopArenaSelfInfo.dwUserRank;

            // As the top arena window's challenge button does: the match list, then the show info of
            // its roles (the proxy asks for it on the list's answer).
            top.TargetInfoDic = null;
            TopArenaProxy.SendReqTopArenaTarget(1);
            Assert.True(EngineLoop.RunUntil(() => top.TargetInfoDic != null && top.TargetInfoDic.Count > 0
                && new System.Collections.Generic.List<TopArenaProxy.TopArenaTargetData>(top.TargetInfoDic.Values).TrueForAll(t => t.showInfo.roleId == t.targetInfo.dwUserId), 10f));
            Assert.Equal((int)System.Math.Min(4u, rank - 1), top.TargetInfoDic.Count);
            foreach (TopArenaProxy.TopArenaTargetData t in top.TargetInfoDic.Values)
            {
                Assert.True(t.targetInfo.dwRank < rank && t.targetInfo.dwRank >= rank - 4);
            }
        }
            [Fact]
        public void TopArenaPromotionListBringsTheTargetsFormationsAndOpensTheBattleLineUp()
        {
            GameFixture.LogIn();
            TopArenaProxy top = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            TopArenaProxy.SendReqTopArenaSelfInfo();
            Assert.True(EngineLoop.RunUntil(() => top.TopArenaSelfInfo != null && top.TopArenaSelfInfo.dwUserRank != 0, 10f));

            // As the top arena window's promotion button does: the list, then the targets'
            // formations under the 1v1 form ids, and the battle line-up opens on the first target.
            top.TargetInfoDic = null;
            TopArenaProxy.SendReqTopArenaTarget(2);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TopArenaBattleEmbattleWnd.NAME), 10f));
            foreach (TopArenaProxy.TopArenaTargetData t in top.TargetInfoDic.Values)
            {
                Assert.Equal(5, t.targetEmbattleList.Count);
                Assert.Equal(31u, t.targetEmbattleList[0].dwFormId);
                Assert.NotEmpty(t.targetEmbattleList[0].heros);
            }
            Game.GetUIManager().CloseWnd(TopArenaBattleEmbattleWnd.NAME);
        }
    }
}

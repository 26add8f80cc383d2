using System.Collections.Generic;
using System.Linq;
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
            TopArenaMainWndComponent main = OpenMain(top);
            uint rank = top.TopArenaSelfInfo.dwUserRank;

            // The top arena window's challenge button: the rival list, which asks for the match list,
            // then the show info of its roles (the proxy asks for it on the list's answer).
            top.TargetInfoDic = null;
            UICamera.Tap(main.challengeBtn);
            Assert.True(EngineLoop.RunUntil(() => top.TargetInfoDic != null && top.TargetInfoDic.Count > 0
                && new System.Collections.Generic.List<TopArenaProxy.TopArenaTargetData>(top.TargetInfoDic.Values).TrueForAll(t => t.showInfo.roleId == t.targetInfo.dwUserId), 10f));
            Assert.Equal((int)System.Math.Min(4u, rank - 1), top.TargetInfoDic.Count);
            foreach (TopArenaProxy.TopArenaTargetData t in top.TargetInfoDic.Values)
            {
                Assert.True(t.targetInfo.dwRank < rank && t.targetInfo.dwRank >= rank - 4);
            }
            // Each row names its rival, the defenders of a rank no player holds as well, and shows its portrait.
            TopPVPRivalWndComponent rivals = City.Wnd(TopPVPRivalWnd.NAME).GetComponent<TopPVPRivalWndComponent>();
            Assert.True(EngineLoop.RunUntil(() => rivals.gameObject.activeSelf && rivals.m_puiWrap.transform.GetChild(0).GetComponent<TopPVPRivalItem>().userid != 0, 10f));
            foreach (TopPVPRivalItem row in rivals.m_puiWrap.GetComponentsInChildren<TopPVPRivalItem>())
            {
                Assert.NotEmpty(top.TargetInfoDic[row.userid].showInfo.roleName);
                Assert.Equal("[b]" + top.TargetInfoDic[row.userid].showInfo.roleName, row.m_name.text);
                Assert.NotNull(row.m_icon.transform.Find("IconPrefab(Clone)"));
            }
            City.Press(rivals.m_closeBtn);
            Assert.False(Game.GetUIManager().IsWndOpen(TopPVPRivalWnd.NAME));
            CloseMain();
        }

        [Fact]
        public void TopArenaPromotionListBringsTheTargetsFormationsAndOpensTheBattleLineUp()
        {
            GameFixture.LogIn();
            TopArenaProxy top = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            uint rank = GameFixture.Role().TopArenaRank;
            try
            {
                // The top arena window's promotion button: the list, then the targets' formations
                // under the 1v1 form ids, and the battle line-up opens on the first target.
                TopArenaBattlePrepareWndComponent lineUp = OpenLineUp(top);
                foreach (TopArenaProxy.TopArenaTargetData t in top.TargetInfoDic.Values)
                {
                    Assert.Equal(5, t.targetEmbattleList.Count);
                    Assert.Equal(31u, t.targetEmbattleList[0].dwFormId);
                    Assert.NotEmpty(t.targetEmbattleList[0].heros);
                }
                UICamera.Tap(lineUp.close);
                Assert.False(Game.GetUIManager().IsWndOpen(TopArenaBattleEmbattleWnd.NAME));
                CloseMain();
            }
            finally
            {
                Game.GetUIManager().CloseWnd(TopArenaBattleEmbattleWnd.NAME);
                Game.GetUIManager().CloseWnd(TopArenaMainWnd.NAME);
                GameFixture.Store.Change(() => GameFixture.Role().TopArenaRank = rank);
            }
        }

        /// <summary>
        /// The battle line-up of the first promotion target, as the top arena window's promotion
        /// button opens it, drawn and with its buttons wired. The button is lit for a role ranked
        /// above the zone's promotion line (PeakArena 1: UpgradeNum 10): the role's place (given on
        /// its first visit) is moved up to rank 5 and the window opened again on it.
        /// </summary>
        static TopArenaBattlePrepareWndComponent OpenLineUp(TopArenaProxy top)
        {
            OpenMain(top);
            CloseMain();
            GameFixture.Store.Change(() => GameFixture.Role().TopArenaRank = 5);
            TopArenaMainWndComponent main = OpenMain(top);
            Assert.True(main.promotionBtn.GetComponent<BoxCollider>().enabled);
            top.TargetInfoDic = null;
            UICamera.Tap(main.promotionBtn);
            TopArenaBattleEmbattleWnd wnd = null;
            Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(TopArenaBattleEmbattleWnd.NAME) as TopArenaBattleEmbattleWnd) != null
                && Game.GetUIManager().IsWndOpen(TopArenaBattleEmbattleWnd.NAME) && UIEventListener.Get(wnd.mTopArenaMainWnd.combatBtn).onClick != null, 10f));
            return wnd.mTopArenaMainWnd;
        }

        /// <summary>
        /// The top arena window from the second menu's top arena entry, filled on the self info it
        /// asks for.
        /// </summary>
        static TopArenaMainWndComponent OpenMain(TopArenaProxy top)
        {
            top.TopArenaSelfInfo = null;
            City.Enter(true, "NPC3", TopArenaMainWnd.NAME);
            TopArenaMainWnd main = null;
            Assert.True(EngineLoop.RunUntil(() => top.TopArenaSelfInfo != null && (main = Facade.Instance.RetrieveMediator(TopArenaMainWnd.NAME) as TopArenaMainWnd) != null
                && UIEventListener.Get(main.mTopArenaMainWnd.challengeBtn).onClick != null, 10f));
            return main.mTopArenaMainWnd;
        }

        static void CloseMain()
        {
            City.Leave(TopArenaMainWnd.NAME, () => City.Wnd(TopArenaMainWnd.NAME).GetComponent<TopArenaMainWndComponent>().close);
        }

        /// <summary>
        /// The rounds of the fight playing, each ended on its result window: its next button plays the
        /// following round, the menu button of the last leads back.
        /// </summary>
        static void PlayRounds(BattleScene battle)
        {
            TopBattleOneEndWndComponent end = null;
            bool last = false;
            while (!last)
            {
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TopBattleOneEndWnd.NAME)
                    && (end = ((TopBattleOneEndWnd)Facade.Instance.RetrieveMediator(TopBattleOneEndWnd.NAME)).resultWndComp) != null
                    && end.buttonPanel.activeSelf, 10f));
                last = battle.AllReportsPlayed;
                Assert.Equal(last, end.menuBtn.gameObject.activeSelf);
                GameObject button = last ? end.menuBtn.gameObject : end.nextBtn.gameObject;
                UICamera.Tap(button);
            }
        }

        /// <summary>
        /// The fight's end notice over the top arena window, closed by its button.
        /// </summary>
        static void CloseEndNotice()
        {
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TopArenaEndWnd.NAME), 10f));
            TopArenaEndWndComponent notice = ((TopArenaEndWnd)Facade.Instance.RetrieveMediator(TopArenaEndWnd.NAME)).WndRootGameobject.GetComponent<TopArenaEndWndComponent>();
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(notice.closeBtn).onClick != null, 10f));
            UICamera.Tap(notice.closeBtn);
        }

        [Fact]
        public void TopArenaWindowTakesItsHeroCoinsBuysAChallengeOnceAndAsksForTheRankingThatHoldsTheRole()
        {
            GameFixture.LogIn();
            TopArenaProxy top = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            OpenMain(top);
            CloseMain();
            GameServerStandIn.Role role = GameFixture.Role();
            uint rank = role.TopArenaRank, since = role.TopArenaCoinSince, coins = role.TopArenaCoins, fights = role.TopArenaFightsLeft, buys = role.TopArenaBuys, diamonds = role.Diamond;
            try
            {
                // Ranked 5th for two hours and more (PeakArenaReward 1: 10 coins an hour): the window shows 20
                // hero coins to take, which its get button takes.
                GameFixture.Store.Change(() =>
                {
                    role.TopArenaRank = 5;
                    role.TopArenaCoinSince = GameServerStandIn.PlayerStore.Now() - 2 * 3600 - 60;
                    role.TopArenaBuys = 0;
                    role.Diamond = 100;
                });
                TopArenaMainWndComponent main = OpenMain(top);
                Assert.Equal("[b]20", main.severEarnings.text);
                UICamera.Tap(main.getBtn);
                Assert.True(EngineLoop.RunUntil(() => main.severEarnings.text == "[b]0", 10f));
                Assert.False(main.getBtn.GetComponent<BoxCollider>().enabled);
                Assert.Equal(coins + 20, role.TopArenaCoins);

                // The buy button, confirmed, buys a challenge for PeakArenaAddTimesCost 1's diamonds: the
                // window counts one more. The next, with fewer diamonds than it costs, is refused with its tip.
                uint left = top.CanCount;
                UICamera.Tap(main.buySumBtn);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => top.CanCount == left + 1 && main.fightCount.text == "[b]" + (left + 1), 10f));
                Assert.Equal(100u - (uint)SanGuo.DB.DBStore.instance.getPeakArenaAddTimesCost(1).CoinCost, role.Diamond);
                GameFixture.Store.Change(() => role.Diamond = 5);
                ArenaTests.RefusedForWantOfDiamonds(main.buySumBtn);
                Assert.Equal(left + 1, top.CanCount);
                Assert.Equal(left + 1, role.TopArenaFightsLeft);

                // The ranking button: the zone's first page, its roles' show info in, shows a row a rank, the
                // role's name on its rank's row.
                uint self = ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.userID;
                top.CTopArenaRankInfo = null;
                UICamera.Tap(main.rankBtn);
                TopPVPRankWnd ranks = null;
                Assert.True(EngineLoop.RunUntil(() => top.CTopArenaRankInfo != null && (ranks = Facade.Instance.RetrieveMediator(TopPVPRankWnd.NAME) as TopPVPRankWnd) != null
                    && ranks.WndRootGameobject != null && ranks.WndRootGameobject.activeSelf, 10f));
                Assert.Equal(new uint[] { 1, 2, 3, 4, 5 }, top.CTopArenaRankInfo.arenaRankList.ConvertAll(r => r.vecRankInfo.dwRank).Take(5));
                Assert.Equal(self, top.CTopArenaRankInfo.arenaRankList[4].vecRankInfo.dwUserId);
                TopPVPRankWndComponent list = ranks.WndRootGameobject.GetComponent<TopPVPRankWndComponent>();
                TopPVPRankItem row = list.m_puiWarp.transform.GetChild(4).GetComponent<TopPVPRankItem>();
                Assert.Equal("[b]5", row.m_rank.text);
                Assert.Equal("[b]" + role.Name, row.m_name.text);
                // The role's own row is the one tinted.
                Assert.Equal((Color)new Color32(206, 236, 165, 255), row.m_backgroud.color);
                UICamera.Tap(list.m_closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(TopPVPRankWnd.NAME));
                CloseMain();
            }
            finally
            {
                Game.GetUIManager().CloseWnd(TopPVPRankWnd.NAME);
                Game.GetUIManager().CloseWnd(TopArenaMainWnd.NAME);
                GameFixture.Store.Change(() =>
                {
                    role.TopArenaRank = rank;
                    role.TopArenaCoinSince = since;
                    role.TopArenaFightsLeft = fights;
                    role.TopArenaBuys = buys;
                    role.Diamond = diamonds;
                });
            }
        }

        static void SetFightsLeft(uint fights)
        {
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => role.TopArenaFightsLeft = fights);
        }

        [Fact]
        public void TopArenaChallengeFromTheBattleLineUpPlaysItsRoundsAndComesBack()
        {
            GameFixture.LogIn();
            TopArenaProxy top = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            uint rank = GameFixture.Role().TopArenaRank;
            uint fights = 0;
            try
            {
                // The line-up's fight button sends the role's 1v1 teams; each team with a hero is a
                // round, its report played in the battle scene.
                TopArenaBattlePrepareWndComponent lineUp = OpenLineUp(top);
                fights = top.CanCount;
                UICamera.Tap(lineUp.combatBtn);
                BattleScene battle = Game.GetScenesManager().GetBattleScene();
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME), 10f));
                uint target = top.CurrentPlayerData.targetInfo.dwUserId;

                // Each round ends on its result window: its next button plays the following round,
                // and the menu button of the last one leads back to the main city with the top arena
                // open, which shows the fight's end notice and one challenge fewer.
                PlayRounds(battle);
                Assert.Equal(top.TopArenaSelfInfo.vecTeams.FindAll(t => t.vecTeamHero.id2 != 0).Count, battle.ReportResults.Count);
                List<byte[]> reports = new List<byte[]>(battle.Reports);
                List<bool> results = new List<bool>(battle.ReportResults);
                Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && Game.GetUIManager().IsWndOpen(TopArenaMainWnd.NAME)
                    && top.CanCount == fights - 1 && Game.GetUIManager().IsWndOpen(TopArenaEndWnd.NAME), 10f));
                TopArenaMainWnd main = Facade.Instance.RetrieveMediator(TopArenaMainWnd.NAME) as TopArenaMainWnd;
                Assert.Equal("[b]" + (fights - 1), main.mTopArenaMainWnd.fightCount.text);
                CloseEndNotice();

                // The record button: the fight log, newest first, holds the fight against its target; the
                // row's replay button plays its rounds again, from the role's side as fought.
                TopPVPRecordWndComponent log = null;
                top.FightLogDataList = null;
                UICamera.Tap(main.mTopArenaMainWnd.fightLogBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TopPVPRecordWnd.NAME) && top.FightLogDataList != null
                    && (log = City.Wnd(TopPVPRecordWnd.NAME).GetComponent<TopPVPRecordWndComponent>()).m_background1.activeSelf
                    && log.m_puiwarp1.maxNum == top.FightLogDataList.Count && top.FightLogDataList.TrueForAll(l => l.showInfo.roleId != 0), 10f));
                TopPVPRecordItem row = log.m_puiwarp1.transform.GetChild(0).GetComponent<TopPVPRecordItem>();
                TopArenaProxy.FightLogData newest = top.FightLogDataList.Find(l => l.fightLog.dwIndex == top.FightLogDataList.ConvertAll(x => x.fightLog.dwIndex).Max());
                Assert.Equal(target, newest.fightLog.strUserId);
                Assert.Equal("[b]" + newest.showInfo.roleName, row.m_name.text);
                City.Press(row.m_seeresult);
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME) && battle.Reports.Count > 0, 10f));
                Assert.Equal(reports, battle.Reports);
                PlayRounds(battle);
                Assert.Equal(results, battle.ReportResults);
                Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && Game.GetUIManager().IsWndOpen(TopArenaMainWnd.NAME), 10f));
                CloseMain();
            }
            finally
            {
                Game.GetUIManager().CloseWnd(TopPVPRecordWnd.NAME);
                Game.GetUIManager().CloseWnd(TopArenaMainWnd.NAME);
                City.BackToMainScene();
                SetFightsLeft(fights);
                GameFixture.Store.Change(() => GameFixture.Role().TopArenaRank = rank);
            }
        }

        [Fact]
        public void TopArenaChallengeFromTheRivalListWithoutChallengesLeftIsRefusedAndClosesTheList()
        {
            GameFixture.LogIn();
            TopArenaProxy top = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            OpenMain(top);
            uint fights = top.CanCount;
            CloseMain();
            Listener heard = null;
            try
            {
                SetFightsLeft(0);
                TopArenaMainWndComponent main = OpenMain(top);

                // The window's challenge button opens the rival list, which shows once the match
                // list and its show info are in, a row a target.
                UICamera.Tap(main.challengeBtn);
                TopPVPRivalWnd rivals = null;
                Assert.True(EngineLoop.RunUntil(() => (rivals = Facade.Instance.RetrieveMediator(TopPVPRivalWnd.NAME) as TopPVPRivalWnd) != null
                    && rivals.WndRootGameobject != null && rivals.WndRootGameobject.activeSelf, 10f));
                TopPVPRivalItem row = rivals.topPVPRivalWndWndComp.m_puiWrap.transform.GetChild(0).GetComponent<TopPVPRivalItem>();
                Assert.Equal(top.TargetInfoDic.Count, rivals.topPVPRivalWndWndComp.m_puiWrap.maxNum);
                TopArenaProxy.TopArenaTargetData target = top.TargetInfoDic[row.userid];
                Assert.Equal("[b]" + target.targetInfo.dwRank, row.m_rank.text);
                Assert.Equal("[b]" + target.showInfo.roleName, row.m_name.text);

                // The row's challenge button opens the battle line-up on that target, which asks
                // for its formations first.
                UICamera.Tap(row.m_challenge);
                TopArenaBattleEmbattleWnd wnd = null;
                Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(TopArenaBattleEmbattleWnd.NAME) as TopArenaBattleEmbattleWnd) != null
                    && wnd.mTopArenaMainWnd != null && UIEventListener.Get(wnd.mTopArenaMainWnd.combatBtn).onClick != null
                    && target.targetEmbattleList.Count == 5, 10f));

                // Without challenges left the fight is refused: the proxy closes the rival list and
                // asks for the self info again, which shows none left; no fight is played.
                heard = new Listener("TopArenaTests", (int)NET_ID_DEFINE.ID.TopArenaAckSelfInfo);
                TopArenaBattlePrepareWndComponent lineUp = wnd.mTopArenaMainWnd;
                UICamera.Tap(lineUp.combatBtn);
                Assert.True(EngineLoop.RunUntil(() => heard.Has((int)NET_ID_DEFINE.ID.TopArenaAckSelfInfo), 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(TopPVPRivalWnd.NAME));
                Assert.Equal(0u, top.CanCount);
                Assert.True(GameFixture.InMainScene());
                UICamera.Tap(wnd.mTopArenaMainWnd.close);
                Assert.False(Game.GetUIManager().IsWndOpen(TopArenaBattleEmbattleWnd.NAME));
                CloseMain();
            }
            finally
            {
                if (heard != null)
                {
                    heard.Remove();
                }
                Game.GetUIManager().CloseWnd(TopArenaBattleEmbattleWnd.NAME);
                Game.GetUIManager().CloseWnd(TopPVPRivalWnd.NAME);
                Game.GetUIManager().CloseWnd(TopArenaMainWnd.NAME);
                SetFightsLeft(fights);
            }
        }

        [Fact]
        public void TopArenaTeamsSavedFromTheLineUpWindowComeBackWithTheSelfInfo()
        {
            GameFixture.LogIn();
            TopArenaProxy top = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            System.Collections.Generic.Dictionary<uint, ulong[]> saved = new System.Collections.Generic.Dictionary<uint, ulong[]>(GameFixture.Role().TopArenaTeams);
            Listener heard = null;
            try
            {
                // The top arena window's line-up button asks for the role's teams and opens the
                // line-up window on them: the 1v1 forms, a hero a slot.
                // The line-up sums the heroes' properties, computed once every cultivation module's
                // data is in.
                Assert.True(EngineLoop.RunUntil(() => !HeroProxy.CultivateModuleBL.ContainsValue(false), 10f));
                TopArenaMainWndComponent main = OpenMain(top);
                UICamera.Tap(main.adjustBtn);
                TopArenaEmbattleWnd wnd = null;
                Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(TopArenaEmbattleWnd.NAME) as TopArenaEmbattleWnd) != null
                    && wnd.mTopArenaMainWnd != null && UIEventListener.Get(wnd.mTopArenaMainWnd.saveBtn).onClick != null
                    && wnd.mTopArenaMainWnd.efpOne[0].muid != 0, 10f));
                TopArenaEmbattleWndComponent lineUp = wnd.mTopArenaMainWnd;
                System.Collections.Generic.List<SanGuo.Protocol.TopArenaOneTeam> teams = top.TopArenateamInfoDic[TopArenaProxy.FightType.one].vecTeams;
                Assert.Equal(lineUp.efpOne[0].muid, teams.Find(t => t.dwFormId == 31).vecTeamHero.id2);

                // The first slot's click takes its hero off; the save button sends the changed
                // teams and closes the window, and the answer puts them into the proxy's teams.
                GameObject slot = lineUp.efpOne[0].gameObject;
                UICamera.Tap(slot);
                heard = new Listener("TopArenaTests", (int)NET_ID_DEFINE.ID.TopArenaAckSaveTeamInfo);
                UICamera.Tap(lineUp.saveBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(TopArenaEmbattleWnd.NAME));
                Assert.True(EngineLoop.RunUntil(() => heard.Has((int)NET_ID_DEFINE.ID.TopArenaAckSaveTeamInfo), 10f));
                Assert.Equal(0ul, top.TopArenateamInfoDic[TopArenaProxy.FightType.one].vecTeams.Find(t => t.dwFormId == 31).vecTeamHero.id2);

                // The server keeps them: the self info the window asks for when opened again carries
                // the saved teams.
                ulong second = teams.Find(t => t.dwFormId == 32).vecTeamHero.id2;
                CloseMain();
                OpenMain(top);
                Assert.Equal(0ul, top.TopArenaSelfInfo.vecTeams.Find(t => t.dwFormId == 31).vecTeamHero.id2);
                Assert.Equal(second, top.TopArenaSelfInfo.vecTeams.Find(t => t.dwFormId == 32).vecTeamHero.id2);
                CloseMain();
            }
            finally
            {
                if (heard != null)
                {
                    heard.Remove();
                }
                Game.GetUIManager().CloseWnd(TopArenaEmbattleWnd.NAME);
                Game.GetUIManager().CloseWnd(TopArenaMainWnd.NAME);
                GameFixture.Store.Change(() => GameFixture.Role().TopArenaTeams = saved);
            }
        }
    }
}

using System.Collections.Generic;
using CALNEREN.Patterns;
using GameServerStandIn;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    [Collection("EngineLoop")]
    public class ArenaTests
    {
        static ArenaWndComponent OpenArena(ArenaProxy arena)
        {
            City.Enter(true, "NPC2", ArenaWnd.NAME);
            // The second menu's arena entry; open once its match list, asked for by its Start, is filled in.
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(ArenaWnd.NAME) && arena.ArenaApponents.Count > 0
                && ((ArenaWnd)Facade.Instance.RetrieveMediator(ArenaWnd.NAME)).mArenaWndCmp.m_arenaMatch.m_apponentWrapContent.updateItemCallback != null, 10f));
            return ((ArenaWnd)Facade.Instance.RetrieveMediator(ArenaWnd.NAME)).mArenaWndCmp;
        }

        static string RowText(ArenaZoneMore more, int item, string label)
        {
            return more.m_rankWrapContent.transform.GetChild(item).Find("Row/" + label).GetComponent<UILabel>().text;
        }

        [Fact]
        public void ZoneRankingOpensInRankOrderWithEachBandsRewardAndAKeptListIsNotSentAgain()
        {
            GameFixture.LogIn();
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            ArenaWndComponent cmp = OpenArena(arena);

            // The zone tab, then the zone's button: its ranking comes with the ranked roles'
            // formations and opens the zone's ranking panel.
            UICamera.Tap(cmp.m_tabZoneBg);
            ArenaZoneMore more = cmp.m_arenaZone.m_arenaZoneMore;
            Listener ranks = new Listener("ArenaTests", (int)NotificationType.ArenaRanks);
            GameObject zone1 = cmp.m_arenaZone.m_zones[0];
            // (The zone panel binds its buttons in its Start, on the frame after the tab shows it.)
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(zone1).onClick != null, 10f));
            UICamera.Tap(zone1);
            bool heard = EngineLoop.RunUntil(() => ranks.Heard.Count > 0, 10f);
            Assert.True(heard);
            Assert.True(more.gameObject.activeSelf);
            List<NGTRoleFormInfo> list = arena.GetRankInfosByZoneId(1);
            Assert.Equal(10, list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                Assert.Equal((uint)(i + 1), list[i].showInfo.arenaZoneRank);
                Assert.NotEmpty(list[i].heros);
            }
            Assert.Equal(10, more.m_rankWrapContent.maxNum);
            Assert.Equal("1", RowText(more, 0, "Rank"));

            // Rewards go by band (ArenaReward: ranks 1-3, then 4 on): scrolled to rank 3, the rows
            // show ranks 3 and 4 with their bands' rewards.
            more.m_rankWrapContent.SpringList(2);
            Assert.Equal("3", RowText(more, 0, "Rank"));
            Assert.Equal("1x100", RowText(more, 0, "Reward"));
            Assert.Equal("4", RowText(more, 1, "Rank"));
            Assert.Equal("1x50", RowText(more, 1, "Reward"));

            // Asked again, the zone passes the version it holds: the unchanged ranking comes back
            // without roles and the panel shows the list the proxy kept.
            more.OnClickClose();
            ranks.Heard.Clear();
            UICamera.Tap(zone1);
            heard = EngineLoop.RunUntil(() => ranks.Heard.Count > 0, 10f);
            ranks.Remove();
            Assert.True(heard);
            Assert.Same(list, arena.GetRankInfosByZoneId(1));
            Assert.True(more.gameObject.activeSelf);

            more.OnClickClose();
            UICamera.Tap(cmp.m_close);
            Assert.False(Game.GetUIManager().IsWndOpen(ArenaWnd.NAME));
        }

        [Fact]
        public void ZoneRankingOfAZoneWithoutRewardsStillShowsItsRoles()
        {
            GameFixture.LogIn();
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            ArenaWndComponent cmp = OpenArena(arena);
            UICamera.Tap(cmp.m_tabZoneBg);
            ArenaZoneMore more = cmp.m_arenaZone.m_arenaZoneMore;
            GameObject zone1 = cmp.m_arenaZone.m_zones[0];
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(zone1).onClick != null, 10f));
            SanGuo.DB.Arena zone = SanGuo.DB.DBStore.instance.getArena(1);
            int rewardId = zone.RankRewardID;
            Listener ranks = new Listener("ArenaTests", (int)NotificationType.ArenaRanks);
            try
            {
                // A zone whose reward id is -1 gives no rewards: its rows show the ranked roles, no reward.
                zone.RankRewardID = -1;
                UICamera.Tap(zone1);
                Assert.True(EngineLoop.RunUntil(() => ranks.Heard.Count > 0, 10f));
                Assert.Equal("1", RowText(more, 0, "Rank"));
                Assert.Equal(arena.GetRankInfosByZoneId(1)[0].showInfo.roleName, RowText(more, 0, "Name"));
                Assert.Equal("", RowText(more, 0, "Reward"));
            }
            finally
            {
                zone.RankRewardID = rewardId;
                ranks.Remove();
                more.OnClickClose();
                Game.GetUIManager().CloseWnd(ArenaWnd.NAME);
            }
        }

        [Fact]
        public void ChallengeWithNoneLeftIsRefusedWithItsTipAndNoFight()
        {
            GameFixture.LogIn();
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            Role role = GameFixture.Role();
            // The role's place in the arena is given on its first visit.
            OpenArena(arena);
            uint fights = role.ArenaFightsLeft;
            uint rank = role.ArenaRank;
            ErrorCodeWndComponent errors = Game.GetUIManager().GetWnd(ErrorCodeWnd.NAME).WndRootGameobject.GetComponent<ErrorCodeWndComponent>();
            Listener battle = new Listener("ArenaTests", (int)NotificationType.ArenaBattle);
            try
            {
                GameFixture.Store.Change(() => role.ArenaFightsLeft = 0);
                errors.ClearTipsText();
                ArenaWndComponent cmp = ((ArenaWnd)Facade.Instance.RetrieveMediator(ArenaWnd.NAME)).mArenaWndCmp;
                GameObject pk = cmp.m_arenaMatch.m_apponentWrapContent.transform.GetChild(0).Find("Row/Pk").gameObject;
                // (The row binds its button in its Start.)
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(pk).onClick != null, 10f));
                UICamera.Tap(pk);
                // The refusal (0xBE02, in the Errorcode table) shows its description as a tip.
                Assert.True(EngineLoop.RunUntil(() => errors.tempTextTipsObj != null, 10f));
                Assert.Equal(Game.GetLanguageByKey("Des0xBE02"), errors.tempTextTipsObj.GetComponent<TextTipsComponent>().contentLabel.text);
                EngineLoop.RunSeconds(0.3f);
                Assert.Empty(battle.Heard);
                Assert.False(Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME));
                Assert.Equal(rank, role.ArenaRank);
            }
            finally
            {
                battle.Remove();
                errors.ClearTipsText();
                GameFixture.Store.Change(() => role.ArenaFightsLeft = fights);
                ArenaWnd wnd = (ArenaWnd)Facade.Instance.RetrieveMediator(ArenaWnd.NAME);
                UICamera.Tap(wnd.mArenaWndCmp.m_close);
            }
        }

        [Fact]
        public void RecordReplayPlaysTheKeptFightAndReturnsToTheArena()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            Role role = GameFixture.Store.FindByUserID(player.playerBaseInfo.userID).Role;

            // A fight for the record, whose answer only lands in the proxy.
            ArenaFight(arena);

            // The record tab asks with the version it holds: each kept fight is listed once.
            ArenaWndComponent cmp = OpenArena(arena);
            Listener reports = new Listener("ArenaTests", (int)NotificationType.ArenaReports);
            UICamera.Tap(cmp.m_tabRecordBg);
            bool heard = EngineLoop.RunUntil(() => reports.Heard.Count > 0, 10f);
            reports.Remove();
            Assert.True(heard);
            Assert.Equal(role.ArenaRecords.Count, arena.arenaResultInfos.Count);
            Assert.Equal(arena.arenaResultInfos.Count, new HashSet<ulong>(arena.arenaResultInfos.ConvertAll(r => r.reportID)).Count);

            // The newest fight's replay button: its kept report plays in the battle scene and the
            // result window leads back to the main scene with the arena open again.
            ulong reportId = arena.arenaResultInfos[0].reportID;
            GameObject replay = cmp.m_arenaRecord.m_resultWrapContent.transform.GetChild(0).Find("Row/Replay").gameObject;
            UICamera.Tap(replay);
            BattleScene scene = Game.GetScenesManager().GetBattleScene();
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME), 10f));
            Assert.Equal(role.ArenaRecords.FindLast(r => r.ReportID == reportId).Report, arena.ArenaSingleRecordReport.report[0]);
            Assert.True(EngineLoop.RunUntil(() => scene.AllReportsPlayed, 10f));
            Assert.Single(scene.ReportResults);
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && Game.GetUIManager().IsWndOpen(ArenaWnd.NAME), 10f));

            cmp = ((ArenaWnd)Facade.Instance.RetrieveMediator(ArenaWnd.NAME)).mArenaWndCmp;
            UICamera.Tap(cmp.m_close);
            Assert.False(Game.GetUIManager().IsWndOpen(ArenaWnd.NAME));
        }
        /// <summary>
        /// A challenge of the defenders of a rank below the role's, sent while no arena window is open,
        /// so its answer only lands in the proxy.
        /// </summary>
        static void ArenaFight(ArenaProxy arena)
        {
            Listener battle = new Listener("ArenaTests", (int)NotificationType.ArenaBattle);
            arena.SendReqArenaBattle(200, 200, 0);
            bool fought = EngineLoop.RunUntil(() => battle.Heard.Count > 0, 10f);
            battle.Remove();
            Assert.True(fought);
        }

        /// <summary>
        /// The arena opened on its record tab, its reports answered; returns the kept fights' report ids.
        /// </summary>
        static List<ulong> RecordTab(ArenaProxy arena)
        {
            ArenaWndComponent cmp = OpenArena(arena);
            Listener reports = new Listener("ArenaTests", (int)NotificationType.ArenaReports);
            UICamera.Tap(cmp.m_tabRecordBg);
            bool heard = EngineLoop.RunUntil(() => reports.Heard.Count > 0, 10f);
            reports.Remove();
            Assert.True(heard);
            UICamera.Tap(cmp.m_close);
            List<ulong> ids = arena.arenaResultInfos.ConvertAll(r => r.reportID);
            ids.Sort();
            return ids;
        }

        static List<ulong> KeptReports(Role role)
        {
            List<ulong> ids = role.ArenaRecords.ConvertAll(r => r.ReportID);
            ids.Sort();
            return ids;
        }

        static void NextSecond()
        {
            long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.True(EngineLoop.RunUntil(() => System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() > now, 2f));
        }

        [Fact]
        public void RecordTabKeepsTheNewestFightsWhenAFightPassesItsLimit()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            Role role = GameFixture.Role();
            // The role's place in the arena is given on its first visit.
            RecordTab(arena);
            uint fights = role.ArenaFightsLeft;
            GameFixture.Store.Change(() => role.ArenaFightsLeft = (uint)arena.SaveArenaReportNum + 1);
            try
            {
                // As many fights as the record keeps (ArenaBase 5), the first a second before the others:
                // the record tab lists them all.
                NextSecond();
                ArenaFight(arena);
                NextSecond();
                for (int i = 1; i < arena.SaveArenaReportNum; i++)
                {
                    ArenaFight(arena);
                }
                Assert.Equal(arena.SaveArenaReportNum, role.ArenaRecords.Count);
                Assert.Equal(KeptReports(role), RecordTab(arena));

                // One fight more, a second later: the oldest drops out of the list, the newer ones stay.
                NextSecond();
                ArenaFight(arena);
                Assert.Equal(KeptReports(role), RecordTab(arena));
            }
            finally
            {
                GameFixture.Store.Change(() => role.ArenaFightsLeft = fights);
                Game.GetUIManager().CloseWnd(ArenaWnd.NAME);
            }
        }

        /// <summary>
        /// A buy button tapped and confirmed: the server refuses for want of diamonds (Errorcode 4), whose
        /// tip shows.
        /// </summary>
        internal static void RefusedForWantOfDiamonds(GameObject buy)
        {
            ErrorCodeWndComponent errors = City.Wnd(ErrorCodeWnd.NAME).GetComponent<ErrorCodeWndComponent>();
            errors.ClearTipsText();
            UICamera.Tap(buy);
            City.Confirm();
            Assert.True(EngineLoop.RunUntil(() => errors.tempTextTipsObj != null, 10f));
            Assert.Equal(Game.GetLanguageByKey("Des0x4"), errors.tempTextTipsObj.GetComponent<TextTipsComponent>().contentLabel.text);
            errors.ClearTipsText();
        }

        [Fact]
        public void AFightBoughtAddsOneForItsDiamondsAndTheNextIsRefusedWithItsTipWithoutThem()
        {
            GameFixture.LogIn();
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            Role role = GameFixture.Role();
            uint diamonds = role.Diamond, bought = role.ArenaPayTimes;
            GameFixture.Store.Change(() =>
            {
                role.Diamond = 100;
                role.ArenaPayTimes = 0;
            });
            ArenaWndComponent cmp = OpenArena(arena);
            uint fights = role.ArenaFightsLeft;
            Listener paid = new Listener("ArenaTests", (int)NotificationType.ArenaPayTimes);
            try
            {
                // The add button, confirmed, buys a fight for the first price of ArenaBase 42 (10): the
                // window counts one fight more.
                UICamera.Tap(cmp.addTimesBtn);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => paid.Heard.Count > 0, 10f));
                Assert.Equal(fights + 1, arena.PropArenaBaseInfo.remainderCount);
                Assert.Equal(string.Format(Game.GetLanguageByKey("NewArena00001"), "[-][5e2e09]" + (fights + 1)), cmp.m_promotedValue.text);
                Assert.Equal(fights + 1, role.ArenaFightsLeft);
                Assert.Equal(90u, role.Diamond);

                // The next costs 20: with fewer diamonds it is refused (Errorcode 4, its tip) and no fight added.
                GameFixture.Store.Change(() => role.Diamond = 15);
                RefusedForWantOfDiamonds(cmp.addTimesBtn);
                Assert.Single(paid.Heard);
                Assert.Equal(fights + 1, role.ArenaFightsLeft);
                Assert.Equal(15u, role.Diamond);
                UICamera.Tap(cmp.m_close);
                Assert.False(Game.GetUIManager().IsWndOpen(ArenaWnd.NAME));
            }
            finally
            {
                paid.Remove();
                GameFixture.Store.Change(() =>
                {
                    role.Diamond = diamonds;
                    role.ArenaPayTimes = bought;
                    role.ArenaFightsLeft = fights;
                });
                Game.GetUIManager().CloseWnd(ArenaWnd.NAME);
            }
        }
    }
}

using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    [Collection("EngineLoop")]
    public class PeakTests
    {
        [Fact]
        public void PeakArenaButtonOpensTheLobbyAndItsProgressLightsTheMainSceneButton()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            PeakednessArenaProxy peak = Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
            MainSceneWndComponent main = ((MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME)).mMainSceneWndComp;

            // The main scene's peak arena button: the progress is asked for and the lobby opens.
            UICamera.Tap(main.topMatchBtn);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PeakednessLobbyWnd.NAME), 10f));
            PeakednessArenaProxy.PeakednessLobby.UIStateData state = peak.PeakednessLobbyData.GetUIState;
            // (The season's stages go round; the lobby follows them until the sign-up comes.)
            Assert.True(EngineLoop.RunUntil(() => state.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup, Season()));
            // The sign-up stage runs to a deadline ahead of the server time; the main scene, told of
            // the progress, shows the button's top entry and its effect.
            Assert.True(state.GetTime > Game.GetTimeManager().serverTime);
            Assert.False(peak.PeakednessLobbyData.IsJoin);
            Assert.True(EngineLoop.RunUntil(() => main.topMatchBtn_top.activeSelf, 10f));
            Assert.True(main.topMatchBtn.transform.Find("Effects/SG_Eft_UI_dianfengduijue").gameObject.activeSelf);

            // The lobby's close button leads back to the main city.
            City.Leave(PeakednessLobbyWnd.NAME, "CloseBtn");
        }

        /// <summary>A whole season of the stand-in, its stages as short as the run sets them, and some time over.</summary>
        static float Season()
        {
            return 11 * int.Parse(System.Environment.GetEnvironmentVariable("SANGUO_PEAK_STAGE_SECONDS"));
        }

        static GameObject Lobby(string path)
        {
            return City.Wnd(PeakednessLobbyWnd.NAME).transform.Find(path).gameObject;
        }

        [Fact]
        public void PeakSeasonFromTheLobbySignsUpBetsReplaysAFightAndEndsWithItsChampion()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            PeakednessArenaProxy peak = Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
            PeakednessArenaProxy.PeakednessLobby lobby = peak.PeakednessLobbyData;
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            uint self = player.playerBaseInfo.userID;
            GameServerStandIn.Role role = GameFixture.Role();
            uint silver = role.Silver;
            float stage = Season() / 11;
            // The lobby's answers of this season (it shows the last season's until they come).
            Listener answers = null;
            try
            {
                UICamera.Tap(City.Main().topMatchBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PeakednessLobbyWnd.NAME), 10f));
                PeakednessLobbyWndComponent cmp = City.Wnd(PeakednessLobbyWnd.NAME).GetComponent<PeakednessLobbyWndComponent>();
                // The sign-up (with time enough in it): its button opens the line-up, a tap on the list's first
                // hero places it in the first form, the save sends the forms and the role has joined.
                Assert.True(EngineLoop.RunUntil(() => lobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup
                    && lobby.GetUIState.GetTime - Game.GetTimeManager().serverTime > stage / 2 && cmp.signUpBtn.activeSelf, 2 * Season()));
                Assert.False(lobby.IsJoin);
                City.Press(cmp.signUpBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PeakednessEmbattleWnd.NAME), 10f));
                PeakednessEmbattleWndComponent lineUp = City.Wnd(PeakednessEmbattleWnd.NAME).GetComponent<PeakednessEmbattleWndComponent>();
                City.Press(lineUp.wrap.transform.Find("Row0/Item").gameObject);
                Assert.NotNull(lineUp.efpOne[0].item);
                City.Press(lineUp.saveBtn);
                Assert.True(EngineLoop.RunUntil(() => lobby.IsJoin && !Game.GetUIManager().IsWndOpen(PeakednessEmbattleWnd.NAME), 10f));
                answers = new Listener("PeakTests", ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_SUMMARY, ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_INFO);

                // The melee: its rank holds the role, a row each, and its summary a line a fight.
                Assert.True(EngineLoop.RunUntil(() => lobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.race1
                    && answers.Has(ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_SUMMARY) && lobby.Race1Rank.Exists(r => r.uid == self) && cmp.summaryLabel.text.Length > 0, 2 * stage));
                Assert.Equal(lobby.Race1Rank.Count, cmp.rankGrid.transform.childCount);
                // (The lobby keeps the last 50 lines of it.)
                Assert.Equal(System.Math.Min(50, lobby.Race1Rank.Count * (lobby.Race1Rank.Count - 1)), lobby.LogBuchList().Count);

                // The bets: the big bet is refused for want of silver (nothing is sent), the small one taken
                // for its silver; the change moves it to another of the field; the bet info lists it.
                Assert.True(EngineLoop.RunUntil(() => lobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle
                    && cmp.betBtn.activeSelf, 3 * stage));
                GameFixture.Store.Change(() => role.Silver = 1000);
                player.playerBaseInfo.silver = 1000;
                City.Press(cmp.betBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PeakednessBetWnd.NAME), 10f));
                Transform row = City.Wnd(PeakednessBetWnd.NAME).transform.Find("Bet/BetPanel/Grid/0");
                Assert.True(EngineLoop.RunUntil(() => row.gameObject.activeSelf, 10f));
                // (The big bet is more than the role has: the coin window opens, and its button closes it.)
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(ItemCoinGetWnd.NAME), 10f));
                City.Press(City.Wnd(ItemCoinGetWnd.NAME).transform.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(ItemCoinGetWnd.NAME));
                uint first = uint.Parse(row.GetComponent<UILabel>().text);
                City.Press(row.Find("Down/BigBtn").gameObject);
                City.Press(row.Find("Down/LittleBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => lobby.GetBetInfoList.Count == 1 && !Game.GetUIManager().IsWndOpen(PeakednessBetWnd.NAME), 10f));
                Assert.Equal(new uint[] { first, 0 }, new[] { lobby.GetBetInfoList[0].uid, lobby.GetBetInfoList[0].level });
                Assert.Equal(0u, role.Silver);
                Assert.True(EngineLoop.RunUntil(() => cmp.changeBtn.activeSelf, 10f));
                City.Press(cmp.changeBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PeakednessBetWnd.NAME), 10f));
                row = City.Wnd(PeakednessBetWnd.NAME).transform.Find("Bet/BetPanel/Grid/0");
                Assert.True(EngineLoop.RunUntil(() => row.gameObject.activeSelf && row.Find("Exchange").gameObject.activeSelf, 10f));
                uint second = uint.Parse(row.GetComponent<UILabel>().text);
                Assert.NotEqual(first, second);
                City.Press(row.Find("Exchange").gameObject);
                Assert.True(EngineLoop.RunUntil(() => lobby.GetBetInfoList[0].uid == second && !Game.GetUIManager().IsWndOpen(PeakednessBetWnd.NAME), 10f));
                City.Press(cmp.betInfoBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PeakednessBetInfoWnd.NAME)
                    && City.Wnd(PeakednessBetInfoWnd.NAME).GetComponent<PeakednessBetInfoComponent>().betGrid.transform.childCount == 1, 10f));
                City.Press(City.Wnd(PeakednessBetInfoWnd.NAME).transform.Find("CloseBtn").gameObject);

                // The groups: the role, last of the melee with its one hero, defends the first round's match
                // against the melee's first. The match's log button opens its fight, the attacker's win, whose
                // replay plays the report in the battle scene as the role's loss.
                GameObject log = null;
                Assert.True(EngineLoop.RunUntil(() => lobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenu
                    && answers.Has(ProtocolVar.PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_INFO) && (log = DefendedLog(cmp.matchGrid.transform, role.Name)) != null, 3 * stage));
                City.Press(log);
                PeakednessBattleLogWndComponent fights = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PeakednessBattlelogWnd.NAME)
                    && FirstActive((fights = City.Wnd(PeakednessBattlelogWnd.NAME).GetComponent<PeakednessBattleLogWndComponent>()).logGrid.transform, "Replay") != null, 10f));
                GameObject replay = FirstActive(fights.logGrid.transform, "Replay");
                Assert.True(replay.transform.parent.Find("Win").gameObject.activeSelf);
                City.Press(replay);
                BattleScene battle = Game.GetScenesManager().GetBattleScene();
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME) && battle.Reports.Count > 0, 10f));
                Assert.Equal(SERVER_MODULE_ID.ID_MODULE_TOP_MATCH, ((PVEProxy)Facade.Instance.RetrieveProxy(PVEProxy.NAME)).openFightModule);
                // The lost fight's result window: its menu button leads back to the lobby.
                Assert.True(EngineLoop.RunUntil(() => battle.AllReportsPlayed, 30f));
                Assert.Equal(new[] { false }, battle.ReportResults);
                City.Press(City.Played(SERVER_MODULE_ID.ID_MODULE_TOP_MATCH, false).menuBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME)
                    && Game.GetUIManager().IsWndOpen(PeakednessLobbyWnd.NAME), 10f));
                City.Leave(PeakednessLobbyWnd.NAME, "CloseBtn");

                // After the final, the main city's statue shows the champion (the show info asked with the
                // last ranking, which the client's own re-ask of the progress brings), and the lobby opened
                // again shows the last ranking's first three.
                Transform statue = City.Main().m_StatueT;
                RoleShowInfo champion = null;
                Assert.True(EngineLoop.RunUntil(() => lobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle
                    && (champion = lobby.GetChampionInfo) != null && statue.gameObject.activeSelf
                    && statue.Find("Name").GetComponent<UILabel>().text == champion.roleName
                    && PublicFunction.GetComponentByLocalPath<Transform>(null, "OtherBuild/Statue/Player").childCount > 0, Season()));
                Assert.Equal(lobby.GetLastRankList[0], champion.roleId);
                Assert.Contains(lobby.Race1Rank, r => r.uid == champion.roleId);
                UICamera.Tap(City.Main().topMatchBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PeakednessLobbyWnd.NAME), 10f));
                cmp = City.Wnd(PeakednessLobbyWnd.NAME).GetComponent<PeakednessLobbyWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => lobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.idle
                    && cmp.topLabels[0].text == champion.roleName && cmp.topLabels[2].text.Length > 0, 10f));
                City.Leave(PeakednessLobbyWnd.NAME, "CloseBtn");
            }
            finally
            {
                if (answers != null)
                {
                    answers.Remove();
                }
                Game.GetUIManager().CloseWnd(PeakednessBattlelogWnd.NAME);
                Game.GetUIManager().CloseWnd(PeakednessLobbyWnd.NAME);
                City.BackToMainScene();
                GameFixture.Store.Change(() => role.Silver = silver);
                player.playerBaseInfo.silver = (int)silver;
            }
        }

        /// <summary>The log button of a decided group match whose defender the row names name.</summary>
        static GameObject DefendedLog(Transform grid, string name)
        {
            for (int i = 0; i < grid.childCount; i++)
            {
                Transform row = grid.GetChild(i);
                if (row.gameObject.activeSelf && row.Find("Def").GetComponent<UILabel>().text == name && row.Find("LogBtn").gameObject.activeSelf)
                {
                    return row.Find("LogBtn").gameObject;
                }
            }
            return null;
        }

        static GameObject FirstActive(Transform grid, string child)
        {
            for (int i = 0; i < grid.childCount; i++)
            {
                Transform c = grid.GetChild(i).Find(child);
                if (grid.GetChild(i).gameObject.activeSelf && c != null && c.gameObject.activeSelf)
                {
                    return c.gameObject;
                }
            }
            return null;
        }

        [Fact]
        public void ArenaRecordTabShowsTheRoleFightsAndTheZoneTabMarksItsZone()
        {
            GameFixture.LogIn();
            ArenaProxy arena = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
            City.Enter(true, "NPC2", ArenaWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => arena.ArenaApponents.Count > 0 && Game.GetUIManager().IsWndOpen(ArenaWnd.NAME), 10f));
            ArenaWndComponent cmp = ((ArenaWnd)Facade.Instance.RetrieveMediator(ArenaWnd.NAME)).mArenaWndCmp;
            // The window's Start drew the defence line-up into its six slots without a fault.
            Assert.Equal(6, cmp.embattleList.Count);

            // The record tab asks for the fights and the list shows them, newest first.
            Listener reports = new Listener("PeakTests", (int)NotificationType.ArenaReports);
            UICamera.Tap(cmp.m_tabRecordBg);
            bool heard = EngineLoop.RunUntil(() => reports.Heard.Count > 0, 10f);
            reports.Remove();
            Assert.True(heard);
            Assert.True(cmp.m_arenaRecord.gameObject.activeSelf);
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            int fights = GameFixture.Store.FindByUserID(player.playerBaseInfo.userID).Role.ArenaRecords.Count;
            Assert.Equal(fights, arena.arenaResultInfos.Count);
            Assert.Equal(fights, cmp.m_arenaRecord.m_resultWrapContent.maxNum);
            for (int i = 1; i < arena.arenaResultInfos.Count; i++)
            {
                Assert.True(arena.arenaResultInfos[i - 1].timeStamp >= arena.arenaResultInfos[i].timeStamp);
            }

            // The zone tab marks the role's zone (from the match list) in its colour and shows its marker.
            UICamera.Tap(cmp.m_tabZoneBg);
            ArenaZone zone = cmp.m_arenaZone;
            Assert.Equal(zone.m_selectColor, zone.m_zones[arena.PropArenaBaseInfo.zone - 1].transform.Find("ZoneName").GetComponent<UILabel>().color);
            Assert.True(zone.m_paths[arena.PropArenaBaseInfo.zone - 1].activeSelf);

            UICamera.Tap(cmp.m_close);
            Assert.False(Game.GetUIManager().IsWndOpen(ArenaWnd.NAME));
        }
    }
}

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
            Assert.True(EngineLoop.RunUntil(() => state.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.signup, 10f));
            // The sign-up stage runs to a deadline ahead of the server time; the main scene, told of
            // the progress, shows the button's top entry and its effect.
            Assert.True(state.GetTime > Game.GetTimeManager().serverTime);
            Assert.False(peak.PeakednessLobbyData.IsJoin);
            Assert.True(EngineLoop.RunUntil(() => main.topMatchBtn_top.activeSelf, 10f));
            Assert.True(main.topMatchBtn.transform.Find("Effects/SG_Eft_UI_dianfengduijue").gameObject.activeSelf);

            // The lobby's close button leads back to the main city.
            City.Leave(PeakednessLobbyWnd.NAME, "CloseBtn");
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

            // The zone tab marks the role's zone (from the match list) in its colour.
            UICamera.Tap(cmp.m_tabZoneBg);
            ArenaZone zone = cmp.m_arenaZone;
            Assert.Equal(zone.m_selectColor, zone.m_zones[arena.PropArenaBaseInfo.zone - 1].transform.Find("ZoneName").GetComponent<UILabel>().color);

            UICamera.Tap(cmp.m_close);
            Assert.False(Game.GetUIManager().IsWndOpen(ArenaWnd.NAME));
        }
    }
}

using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Job 14 (the league proxies beside the guild lobby) and job 16 (the friend window), through the
    // proxies NetManager registers.
    [Collection("EngineLoop")]
    public class LeagueTests
    {
        /// <summary>
        /// Logs in and makes the role a guild member as the guild screen's create button does (the
        /// guild SocialTests founds, under the same name), then holds the lobby info.
        /// </summary>
        static GuildProxy InGuild()
        {
            GameFixture.LogIn();
            GuildProxy gp = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
            if (gp.lobbyGuildInfo == null)
            {
                Listener l = new Listener("LeagueTests.Guild", NtfType.kSendcreateLegion, NtfType.kLobbyGuildData);
                try
                {
                    gp.SendReqCreateGuild("Testers", 1, new NGTLeagueFlag());
                    EngineLoop.RunUntil(() => l.Has(NtfType.kSendcreateLegion), 10f);
                    gp.SendReqLobbyGuildInfo();
                    Assert.True(EngineLoop.RunUntil(() => gp.lobbyGuildInfo != null, 10f));
                }
                finally
                {
                    l.Remove();
                }
            }
            return gp;
        }

        [Fact]
        public void LobbyStorageButtonOpensTheGuildStore()
        {
            GuildProxy gp = InGuild();
            LeagueFightProxy lf = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
            Listener l = new Listener("LeagueTests.Store", NotifyName.NotifyStorageOpenSucceed, NtfType.kLobbyGuildData);
            try
            {
                Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME) && l.Has(NtfType.kLobbyGuildData), 10f));
                NewGuildPreLobbyComponent lobby = ((GuildPreLobbyWnd)Game.GetUIManager().GetWnd(GuildPreLobbyWnd.NAME)).mGuildPreLobbyComp;
                gp.mStore = 1;
                UIEventListener.Get(lobby.storageBtn).onClick(lobby.storageBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyName.NotifyStorageOpenSucceed) && Game.GetUIManager().IsWndOpen(GuildStorageWnd.NAME), 10f));
                // The founder leads the guild and hands its goods out; an empty store clears the
                // store prompt.
                Assert.Empty(lf.leagueStore.wGoods);
                Assert.Equal(1u, lf.leagueStore.byCanDistribute);
                Assert.Equal(0u, gp.mStore);
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildStorageWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
            }
        }

        [Fact]
        public void LobbyLeagueFightButtonEntersTheGuildWarScene()
        {
            GuildProxy gp = InGuild();
            LeagueFightProxy lf = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
            Listener l = new Listener("LeagueTests.War", (int)MESSAGE_ID.NTF_ID_LF_SELF_INFO, NtfType.kLobbyGuildData);
            try
            {
                Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME) && l.Has(NtfType.kLobbyGuildData), 10f));
                NewGuildPreLobbyComponent lobby = ((GuildPreLobbyWnd)Game.GetUIManager().GetWnd(GuildPreLobbyWnd.NAME)).mGuildPreLobbyComp;
                gp.mHasAward = 1;
                UIEventListener.Get(lobby.leagueFightBtn).onClick(lobby.leagueFightBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)MESSAGE_ID.NTF_ID_LF_SELF_INFO) && Game.GetScenesManager().IsSceneLoaded(GuildWarMainScene.NAME), 10f));
                // No city chosen yet: the player picks one; no city holds a defend award, so the
                // guild's award prompt is cleared.
                Assert.Equal(LeagueFightProxy.CityStep.SelectCity, lf.playerCityStep);
                Assert.Equal(0u, gp.mHasAward);
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                // Back to the main city, as the guild war windows return.
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(MainScene.NAME), 10f);
            }
        }

        [Fact]
        public void GuildFlagInfoArrivesWithTheGuildsShape()
        {
            GuildProxy gp = InGuild();
            ArmyFlagProxy proxy = (ArmyFlagProxy)Facade.Instance.RetrieveProxy(ArmyFlagProxy.NAME);
            Listener l = new Listener("LeagueTests.Flag", (int)NET_ID_DEFINE.ID.AckLeagueFlagInfo);
            try
            {
                ArmyFlagProxy.SendReqLeagueFlagInfo();
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckLeagueFlagInfo), 10f));
                Assert.Equal(gp.lobbyGuildInfo.serverInfo.leagueFlag.shape, proxy.FlagInfo.shape);
            }
            finally
            {
                l.Remove();
            }
        }

        [Fact]
        public void GuildBeastStateArrives()
        {
            InGuild();
            GuildBeastProxy proxy = (GuildBeastProxy)Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME);
            Listener l = new Listener("LeagueTests.Beast", (int)NET_ID_DEFINE.ID.AckLeagueBossMonster);
            try
            {
                // As the beast window's Start does.
                proxy.SendReqLeagueBossMonster();
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckLeagueBossMonster), 10f));
                Assert.NotNull(proxy.PropCommon);
                Assert.Equal(0u, proxy.PropCommon.nState);
            }
            finally
            {
                l.Remove();
            }
        }

        [Fact]
        public void GuildMainPanelInfoArrives()
        {
            InGuild();
            ArmyMainProxy proxy = (ArmyMainProxy)Facade.Instance.RetrieveProxy(ArmyMainProxy.NAME);
            Listener l = new Listener("LeagueTests.Main", (int)NET_ID_DEFINE.ID.AckLeagueMainInfo);
            try
            {
                // As the gang and beast windows' close buttons do.
                ArmyMainProxy.SendReqLeagueMainInfo();
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckLeagueMainInfo), 10f));
                Assert.NotNull(proxy.MainInfo);
            }
            finally
            {
                l.Remove();
            }
        }

        [Fact]
        public void GuildDungeonStateArrives()
        {
            InGuild();
            LegionCheckpointProxy proxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
            Listener l = new Listener("LeagueTests.Dungeon", (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo);
            try
            {
                // As the guild dungeon window's Start does.
                proxy.SendReqPvebossBaseInfo();
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckPvebossBaseInfo), 10f));
                Assert.NotNull(proxy.GetNGAckPvebossBaseInfo());
                // No dungeon is opened yet: no prompt.
                Assert.False(proxy.LegionCheckPrompt);
            }
            finally
            {
                l.Remove();
            }
        }

        [Fact]
        public void GuildBeastRankingsListTheHighestFirst()
        {
            GameFixture.LogIn();
            GuildBeastProxy proxy = (GuildBeastProxy)Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME);
            // A feed ranking (type 1) is kept by energy, a challenge ranking (type 2) by damage,
            // each highest first.
            NGAckLeagueBossMonsterRank feed = new NGAckLeagueBossMonsterRank { nType = 1 };
            foreach (int energy in new[] { 5, 9, 7 })
            {
                feed.feedRank.Add(new NGTFeedBossMonsterRank { roleName = "r" + energy, nEnergy = energy });
            }
            NGAckLeagueBossMonsterRank challenge = new NGAckLeagueBossMonsterRank { nType = 2 };
            foreach (uint damage in new uint[] { 30, 10, 20 })
            {
                challenge.challengeRank.Add(new NGTChallengeBossMonsterRank { roleName = "r" + damage, nDamage = damage });
            }
            foreach (NGAckLeagueBossMonsterRank ack in new[] { feed, challenge })
            {
                NetEventData data = new NetEventData { head = new MSGHead(), buf = CommonFunc.GetMSGStream(ack).ToArray() };
                proxy.HandleMSG(new Notification((int)NET_ID_DEFINE.ID.AckLeagueBossMonsterRank, data));
            }
            Assert.Equal(new[] { "r9", "r7", "r5" }, proxy.PropFeedRanking.ConvertAll(r => r.roleName));
            Assert.Equal(new[] { "r30", "r20", "r10" }, proxy.PropChallengeRanking.ConvertAll(r => r.roleName));
        }

        [Fact]
        public void MainSceneFriendButtonOpensTheFriendList()
        {
            GameFixture.LogIn();
            FriendProxy fp = (FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            Listener l = new Listener("LeagueTests.Friend", (int)CommandID.CMD_MSG_FRIEND_ACK_DATA);
            try
            {
                GameObject button = System.Array.Find(main.WndRootGameobject.GetComponentsInChildren<Transform>(true), t => t.name == "好友").gameObject;
                // The button's click handler (its listener is set when the main scene shows).
                main.mMainSceneWndComp.ClickName(button);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)CommandID.CMD_MSG_FRIEND_ACK_DATA) && Game.GetUIManager().IsWndOpen(FriendWnd.NAME), 10f));
                FriendWndComponent comp = ((FriendWnd)Game.GetUIManager().GetWnd(FriendWnd.NAME)).friendWndComp;
                Assert.True(EngineLoop.RunUntil(() => comp.gameObject.activeSelf, 10f));
                // The friend tab: the count of the proxy's friends against the cap (RoleBase 203).
                Assert.Equal("[b]" + fp.FriendDic.Count + "/50", comp.m_AllNum.text);
                Assert.True(comp.m_friendComp.gameObject.activeSelf);
                Assert.False(comp.m_refsComp.gameObject.activeSelf);
                if (fp.FriendDic.Count == 0)
                {
                    Assert.Equal(Game.GetLanguageByKey("Friend00020"), comp.m_friendComp.m_null.text);
                }
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
            }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The guild finder and lobby from the main city's guild entry, the league proxies beside it,
    // the main window's turntable and back gift
    // and the friend window, through the proxies NetManager registers.
    [Collection("EngineLoop")]
    public class LeagueTests
    {
        /// <summary>
        /// Logs in and makes the role a guild member as the guild finder's create button does (the
        /// guild SocialTests founds, under the same name): the first menu's guild entry of a role in
        /// no guild opens the finder, and the founded guild's lobby, which holds the lobby info, is
        /// closed by its close button.
        /// </summary>
        internal static GuildProxy InGuild()
        {
            GameFixture.LogIn();
            GuildProxy gp = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            if (player.playerBaseInfo.leagueID == 0)
            {
                Listener l = new Listener("LeagueTests.Guild", NtfType.kSendcreateLegion, NtfType.kLobbyGuildData);
                try
                {
                    City.Enter(false, "NPC8", GuildPreWnd.NAME);
                    GuildPreWndComponent pre = ((GuildPreWnd)Game.GetUIManager().GetWnd(GuildPreWnd.NAME)).mGuildPreWndComp;
                    City.Press(pre.createGuildBtn.gameObject);
                    pre.createGuildWnd.guildName.value = "Testers";
                    UICamera.Tap(pre.createGuildWnd.createGuildBtn.gameObject);
                    Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kSendcreateLegion) && l.Has(NtfType.kLobbyGuildData) && gp.lobbyGuildInfo != null, 10f));
                    City.Leave(GuildPreLobbyWnd.NAME, "MainWnd/CloseBtn");
                }
                finally
                {
                    l.Remove();
                }
            }
            return gp;
        }

        /// <summary>
        /// The guild lobby from the first menu's guild entry (a member's), once the lobby info its Start
        /// asks for is in.
        /// </summary>
        internal static NewGuildPreLobbyComponent OpenLobby()
        {
            Listener l = new Listener("LeagueTests.Lobby", NtfType.kLobbyGuildData);
            City.Enter(false, "NPC8", GuildPreLobbyWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kLobbyGuildData), 10f));
            l.Remove();
            return ((GuildPreLobbyWnd)Game.GetUIManager().GetWnd(GuildPreLobbyWnd.NAME)).mGuildPreLobbyComp;
        }

        static void CloseLobby()
        {
            City.Leave(GuildPreLobbyWnd.NAME, "MainWnd/CloseBtn");
        }

        /// <summary>
        /// A button whose answer asks for the award state and then the lobby info again (l hears the
        /// lobby info), pressed; returns once that lobby info is in.
        /// </summary>
        static void PressForLobby(Listener l, GameObject button)
        {
            int lobbies = l.Bodies(NtfType.kLobbyGuildData).Count;
            City.Press(button);
            Assert.True(EngineLoop.RunUntil(() => l.Bodies(NtfType.kLobbyGuildData).Count > lobbies, 10f));
        }

        /// <summary>Another player: the account the login tried, with the role its first login makes.</summary>
        static GameServerStandIn.Account Rival()
        {
            GameServerStandIn.Account rival = GameFixture.Store.Find("rival");
            if (rival.Role == null)
            {
                GameFixture.Store.CreateRole(rival, "Rival", 2);
            }
            return rival;
        }

        [Fact]
        public void ANewUserJoinsAnotherPlayersGuildFromTheFinder()
        {
            GameFixture.LogIn();
            GuildProxy gp = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.Account rival = Rival();
            uint league = role.LeagueID;
            GameServerStandIn.LeagueState own = role.League;
            int position = role.LeaguePosition;
            Listener l = new Listener("LeagueTests.Join", NtfType.kProGuildList, NtfType.kLobbyGuildData);
            try
            {
                // A user in no guild; another player leads a guild that takes whoever applies.
                GameFixture.Store.Change(() =>
                {
                    role.LeagueID = 0;
                    role.League = null;
                    rival.Role.League = new GameServerStandIn.LeagueState { Id = rival.UserID, Name = "Rivals", LeaderID = rival.UserID, AutoAgree = 1, Members = { rival.UserID } };
                    rival.Role.LeagueID = rival.UserID;
                    rival.Role.LeaguePosition = GameServerStandIn.SocialHandlers.PositionLeader;
                });
                player.playerBaseInfo.leagueID = 0;
                City.Enter(false, "NPC8", GuildPreWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kProGuildList), 10f));
                // The finder lists the guild with its leader, its members and its apply button.
                GuildPreWndComponent pre = ((GuildPreWnd)Game.GetUIManager().GetWnd(GuildPreWnd.NAME)).mGuildPreWndComp;
                GuildPreRankItemComponent row = pre.findGuildWnd.listRoot.Find(rival.UserID.ToString()).GetComponent<GuildPreRankItemComponent>();
                Assert.Equal("Rivals", row.teamName.text);
                Assert.EndsWith("[580303]Rival[-]", row.leaderName.text);
                Assert.Equal("[b]1/20", row.num.text);
                Assert.Equal(Game.GetLanguageByKey("GuildCreateUI0035"), row.condition.text);
                Assert.True(row.addBtn.gameObject.activeInHierarchy);
                // The find button searches by the typed name: the guild's row again; a name no guild has
                // empties the list with the not-found prompt.
                Listener found = new Listener("LeagueTests.Find", NtfType.kFindGuildList, NtfType.kSendPromptMsg);
                try
                {
                    pre.findGuildWnd.nameInput.value = "rival";
                    City.Press(pre.findGuildWnd.findBtn);
                    Assert.True(EngineLoop.RunUntil(() => found.Has(NtfType.kFindGuildList), 10f));
                    row = pre.findGuildWnd.listRoot.Find(rival.UserID.ToString()).GetComponent<GuildPreRankItemComponent>();
                    Assert.Equal("Rivals", row.teamName.text);
                    pre.findGuildWnd.nameInput.value = "Nobody";
                    UICamera.Tap(pre.findGuildWnd.findBtn);
                    Assert.True(EngineLoop.RunUntil(() => found.Has(NtfType.kSendPromptMsg), 10f));
                    Assert.Equal(Game.GetLanguageByKey("GuildCreateUI0040"), found.Bodies(NtfType.kSendPromptMsg)[0]);
                    Assert.True(EngineLoop.RunUntil(() => pre.findGuildWnd.listRoot.Find(rival.UserID.ToString()) == null, 10f));
                    pre.findGuildWnd.nameInput.value = rival.UserID.ToString();
                    UICamera.Tap(pre.findGuildWnd.findBtn);
                    Assert.True(EngineLoop.RunUntil(() => pre.findGuildWnd.listRoot.Find(rival.UserID.ToString()) != null, 10f));
                    row = pre.findGuildWnd.listRoot.Find(rival.UserID.ToString()).GetComponent<GuildPreRankItemComponent>();
                }
                finally
                {
                    found.Remove();
                }
                // Applied to, it takes the user in: the finder gives way to the guild's lobby.
                UICamera.Tap(row.addBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME) && gp.lobbyGuildInfo != null
                    && gp.lobbyGuildInfo.serverInfo.id == rival.UserID, 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(GuildPreWnd.NAME));
                Assert.Equal(rival.UserID, role.LeagueID);
                Assert.Equal((int)rival.UserID, player.playerBaseInfo.leagueID);
                NewGuildPreLobbyComponent lobby = ((GuildPreLobbyWnd)Game.GetUIManager().GetWnd(GuildPreLobbyWnd.NAME)).mGuildPreLobbyComp;
                Assert.True(EngineLoop.RunUntil(() => lobby.guildSum.text == "[b]2/20[-]", 10f));
                Assert.Equal("[b]Rivals[-]", lobby.guildName.text);
                Assert.False(gp.lobbyGuildInfo.colonel);
                // A member sees the guild's id and leader, and the buy-the-leadership button dimmed
                // while the leader has not been away long (GuildBase 74 and 104).
                Assert.Equal("[b]ID " + rival.UserID, lobby.guildId.text);
                Assert.Equal("[b]Rival", lobby.leaderName.text);
                Assert.True(lobby.buyColonelBtn.activeSelf);
                Assert.False(lobby.buyColonelBtn.GetComponent<BoxCollider>().enabled);
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildPreWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                GameFixture.Store.Change(() =>
                {
                    role.LeagueID = league;
                    role.League = own;
                    role.LeaguePosition = position;
                    rival.Role.League = null;
                    rival.Role.LeagueID = 0;
                });
                player.playerBaseInfo.leagueID = (int)league;
            }
        }

        [Fact]
        public void TheLeaderStopsTakingAllInTheSettingsThenAcceptsTheWaitingApplicationAndSeesItInTheLog()
        {
            GuildProxy gp = InGuild();
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.LeagueState guild = GameFixture.Store.FindByUserID(role.LeagueID).Role.League;
            GameServerStandIn.Account rival = Rival();
            uint autoAgree = guild.AutoAgree;
            Listener l = new Listener("LeagueTests.Accept", NtfType.kLobbyGuildData, NtfType.kApplyOpList, NtfType.kMemberPages);
            try
            {
                // The guild takes whoever applies, as the create window founds it. The leader's
                // settings button shows so; their switch turns it off, and their return button sends
                // the join condition, after which the lobby is asked again.
                GameFixture.Store.Change(() => guild.AutoAgree = 1);
                NewGuildPreLobbyComponent lobby = OpenLobby();
                City.Press(lobby.guildSettingsBtn);
                NewGuildSettingWnd setting = lobby.guildSetting;
                Assert.True(setting.gameObject.activeSelf);
                Assert.Equal(Game.GetLanguageByKey("GuildHallUI0049"), setting.astrict.text);
                City.Press(setting.actrictUp);
                Assert.Equal(Game.GetLanguageByKey("GuildHallUI0052"), setting.astrict.text);
                PressForLobby(l, setting.returnBtn);
                Assert.False(setting.gameObject.activeSelf);
                Assert.Equal(0u, guild.AutoAgree);
                Assert.Equal(0u, gp.lobbyGuildInfo.serverInfo.autoAgree);
                CloseLobby();

                // Another player applies: the application waits for the leader. The applications
                // asked for with the lobby info light the applications button, which shows them in
                // the member window.
                GameFixture.Store.Change(() => guild.Applicants.Add(rival.UserID));
                int applied = l.Bodies(NtfType.kApplyOpList).Count;
                lobby = OpenLobby();
                NewGuildMemberManageWnd members = lobby.memberManage;
                Assert.True(EngineLoop.RunUntil(() => l.Bodies(NtfType.kApplyOpList).Count > applied && gp.guildApplyListInfo.members.Count > 0, 10f));
                Assert.True(lobby.memberApplyBtn.transform.Find("hint").gameObject.activeSelf);
                int applies = l.Bodies(NtfType.kApplyOpList).Count;
                City.Press(lobby.memberApplyBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Bodies(NtfType.kApplyOpList).Count > applies, 10f));
                Assert.False(lobby.mainWnd.activeSelf);
                Transform first = members.wrap.transform.GetChild(0);
                Assert.True(first.Find("New").gameObject.activeSelf);
                Assert.False(first.Find("Member").gameObject.activeSelf);
                Assert.Equal("[b]Rival", first.Find("New/Name").GetComponent<UILabel>().text);
                Assert.False(members.wrap.transform.GetChild(1).gameObject.activeSelf);

                // Its accept button takes the player in: the lobby, asked again, counts two members
                // and no application is left.
                applies = l.Bodies(NtfType.kApplyOpList).Count;
                int pages = l.Bodies(NtfType.kMemberPages).Count;
                City.Press(first.Find("New/AcceptBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => l.Bodies(NtfType.kApplyOpList).Count > applies && l.Bodies(NtfType.kMemberPages).Count > pages, 10f));
                Assert.Equal(role.LeagueID, rival.Role.LeagueID);
                Assert.Empty(guild.Applicants);
                Assert.Equal("[b]2/20[-]", lobby.guildSum.text);
                Assert.False(first.gameObject.activeSelf);
                Assert.False(lobby.memberApplyBtn.transform.Find("hint").gameObject.activeSelf);

                // The member window's close button leads back to the lobby, whose member button shows
                // the guild's members, the leader first.
                City.Press(members.close);
                Assert.False(members.gameObject.activeSelf);
                Assert.True(lobby.mainWnd.activeSelf);
                City.Press(lobby.memberManageBtn);
                Assert.True(members.gameObject.activeSelf);
                Transform[] rows = { members.wrap.transform.GetChild(0), members.wrap.transform.GetChild(1) };
                Assert.Equal(new[] { "[b]" + role.Name, "[b]Rival" }, System.Array.ConvertAll(rows, r => r.Find("Member/Name").GetComponent<UILabel>().text));
                Assert.True(rows[0].Find("Member/Office").gameObject.activeSelf);
                Assert.False(rows[1].Find("Member/Office").gameObject.activeSelf);
                Assert.False(members.wrap.transform.GetChild(2).gameObject.activeSelf);
                City.Press(members.close);
                Assert.True(lobby.mainWnd.activeSelf);

                // The log button shows the guild's log in place of the lobby: the day, then the
                // new member's line (GuildLog 1); its backdrop leads back.
                City.Press(lobby.guildLogBtn);
                Assert.True(EngineLoop.RunUntil(() => lobby.logWnd.gameObject.activeSelf, 10f));
                Assert.False(lobby.mainWnd.activeSelf);
                Transform joined = lobby.logWnd.wrap.transform.Find("1");
                Assert.Equal("Rival", joined.Find("Name").GetComponent<UILabel>().text);
                Assert.Equal(Game.GetLanguageByKey("GuildLog1"), joined.Find("Content").GetComponent<UILabel>().text);
                City.Press(lobby.logWnd.BG);
                Assert.True(lobby.mainWnd.activeSelf);
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                GameFixture.Store.Change(() =>
                {
                    guild.Logs.RemoveAll(e => e.Uid == rival.UserID);
                    guild.Members.Remove(rival.UserID);
                    guild.Applicants.Remove(rival.UserID);
                    guild.AutoAgree = autoAgree;
                    rival.Role.LeagueID = 0;
                });
            }
        }

        [Fact]
        public void TheFinderShowsTheFlagOfAGuildAppliedTo()
        {
            GameFixture.LogIn();
            GuildProxy gp = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.Account rival = Rival();
            uint league = role.LeagueID;
            GameServerStandIn.LeagueState own = role.League;
            Listener l = new Listener("LeagueTests.Applied", NtfType.kProGuildList, NtfType.kLeagueMemberOP, NtfType.kFindGuildList);
            try
            {
                // A user in no guild; another player leads a guild with flag shape 2 that keeps
                // applications for its leader.
                GameFixture.Store.Change(() =>
                {
                    role.LeagueID = 0;
                    role.League = null;
                    rival.Role.League = new GameServerStandIn.LeagueState { Id = rival.UserID, Name = "Rivals", LeaderID = rival.UserID, Shape = 2, Members = { rival.UserID } };
                    rival.Role.LeagueID = rival.UserID;
                });
                player.playerBaseInfo.leagueID = 0;
                City.Enter(false, "NPC8", GuildPreWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kProGuildList), 10f));
                GuildPreWndComponent pre = ((GuildPreWnd)Game.GetUIManager().GetWnd(GuildPreWnd.NAME)).mGuildPreWndComp;
                // Found by its name and applied to, then found again: its row shows the applied
                // label and the guild's flag.
                pre.findGuildWnd.nameInput.value = "Rivals";
                City.Press(pre.findGuildWnd.findBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kFindGuildList), 10f));
                EngineLoop.RunFrames(1);
                City.Press(pre.findGuildWnd.listRoot.Find(rival.UserID.ToString()).GetComponent<GuildPreRankItemComponent>().addBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kLeagueMemberOP), 10f));
                int finds = l.Bodies(NtfType.kFindGuildList).Count;
                City.Press(pre.findGuildWnd.findBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Bodies(NtfType.kFindGuildList).Count > finds, 10f));
                EngineLoop.RunFrames(1);
                GuildPreRankItemComponent row = pre.findGuildWnd.listRoot.Find(rival.UserID.ToString()).GetComponent<GuildPreRankItemComponent>();
                Assert.True(row.applyLabel.gameObject.activeSelf);
                Assert.Equal("Flag003", row.flagIcon.spriteName);
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildPreWnd.NAME, false);
                gp.applyGuildList?.Remove(rival.UserID);
                GameFixture.Store.Change(() =>
                {
                    role.LeagueID = league;
                    role.League = own;
                    rival.Role.League = null;
                    rival.Role.LeagueID = 0;
                });
                player.playerBaseInfo.leagueID = (int)league;
            }
        }

        [Fact]
        public void TheLeaderSetsTheGuildsNoticeFlagAndNameInTheSettings()
        {
            GuildProxy gp = InGuild();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.LeagueState guild = GameFixture.Store.FindByUserID(role.LeagueID).Role.League;
            string name = guild.Name, broad = guild.Broad;
            byte shape = guild.Shape;
            Listener l = new Listener("LeagueTests.Settings", NtfType.kLobbyGuildData, NtfType.kEditLeagueInfo, (int)NET_ID_DEFINE.ID.AckChangeLeagueFlag, NtfType.kChangeLeagueName);
            try
            {
                // The rename's diamonds (GuildBase 42) are at hand.
                City.Diamonds(100);
                // The push switches the notice's echo in the guild chat reads, as the player info window asks them.
                if (!player.pushDic.ContainsKey(1))
                {
                    Listener push = new Listener("LeagueTests.Push", ENotify.TID_SC_GET_PUSH_LIST);
                    player.SendReqPushList();
                    Assert.True(EngineLoop.RunUntil(() => push.Has(ENotify.TID_SC_GET_PUSH_LIST), 10f));
                    push.Remove();
                }
                NewGuildPreLobbyComponent lobby = OpenLobby();
                City.Press(lobby.guildSettingsBtn);
                NewGuildSettingWnd setting = lobby.guildSetting;
                // The notice typed and saved shows on the lobby.
                setting.noticeInput.value = "Meet at nine";
                City.Press(setting.saveBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kEditLeagueInfo), 10f));
                Assert.Equal("Meet at nine", guild.Broad);
                Assert.Equal("Meet at nine", lobby.guildBulletin.text);
                // The flag button opens the picker, whose third shape becomes the guild's flag.
                City.Press(setting.compileBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildFlagEditWnd.NAME), 10f));
                Transform shapes = City.Wnd(GuildFlagEditWnd.NAME).transform.Find("Scroll View/Wrap");
                City.Press(System.Array.Find(shapes.GetComponentsInChildren<Transform>(true), s => s.name == "2").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(GuildFlagEditWnd.NAME));
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckChangeLeagueFlag), 10f));
                Assert.Equal(2, guild.Shape);
                Assert.Equal("Flag003", lobby.badgeSprite.spriteName);
                Assert.Equal("Flag003", setting.shapeSprite.spriteName);
                // The rename button's view takes the new name for its price.
                City.Press(setting.changeNameBtn);
                Assert.True(setting.changeName.gameObject.activeSelf);
                setting.changeName.name.value = "Renamed";
                City.Press(setting.changeName.sureBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kChangeLeagueName), 10f));
                Assert.Equal("Renamed", guild.Name);
                Assert.Equal(80u, role.Diamond);
                Assert.Equal("Renamed", lobby.guildName.text);
                Assert.False(setting.changeName.gameObject.activeSelf);
                PressForLobby(l, setting.returnBtn);
                Assert.False(setting.gameObject.activeSelf);
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildFlagEditWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                GameFixture.Store.Change(() =>
                {
                    guild.Name = name;
                    guild.Broad = broad;
                    guild.Shape = shape;
                });
                gp.lobbyGuildInfo.serverInfo.name = name;
            }
        }

        [Fact]
        public void LobbyStorageButtonOpensTheGuildStore()
        {
            GuildProxy gp = InGuild();
            LeagueFightProxy lf = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
            Listener l = new Listener("LeagueTests.Store", NotifyName.NotifyStorageOpenSucceed, NtfType.kLobbyGuildData);
            try
            {
                NewGuildPreLobbyComponent lobby = OpenLobby();
                gp.mStore = 1;
                City.Press(lobby.storageBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyName.NotifyStorageOpenSucceed) && Game.GetUIManager().IsWndOpen(GuildStorageWnd.NAME), 10f));
                // The founder leads the guild and hands its goods out; an empty store clears the
                // store prompt.
                Assert.Empty(lf.leagueStore.wGoods);
                Assert.Equal(1u, lf.leagueStore.byCanDistribute);
                Assert.Equal(0u, gp.mStore);
                Assert.Equal(Game.GetLanguageByKey("GuildBattleTitle00039"), City.Wnd(GuildStorageWnd.NAME).GetComponent<GuildStorageWndComponent>().m_nullTips.text);
                PressForLobby(l, City.Wnd(GuildStorageWnd.NAME).transform.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(GuildStorageWnd.NAME));
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildStorageWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
            }
        }

        [Fact]
        public void TheStoreKeepsTheGoodPickedWhenAGoodWithNoneLeftListsBeforeIt()
        {
            InGuild();
            GameServerStandIn.Role founder = GameFixture.Store.FindByUserID(GameFixture.Role().LeagueID).Role;
            uint item = GameServerStandIn.LeagueHandlers.DefendAwardItem;
            Listener l = new Listener("LeagueTests.StorePick", NotifyName.NotifyStorageOpenSucceed, NtfType.kLobbyGuildData);
            try
            {
                GameFixture.Store.Change(() =>
                {
                    founder.LeagueStore.Add(new GameServerStandIn.LeagueGoods { Id = 71101, Count = 0 });
                    founder.LeagueStore.Add(new GameServerStandIn.LeagueGoods { Id = item, Count = 3 });
                });
                NewGuildPreLobbyComponent lobby = OpenLobby();
                City.Press(lobby.storageBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyName.NotifyStorageOpenSucceed) && Game.GetUIManager().IsWndOpen(GuildStorageWnd.NAME), 10f));
                GuildStorageWndComponent store = City.Wnd(GuildStorageWnd.NAME).GetComponent<GuildStorageWndComponent>();
                // The good picked stays in the detail panel when the store is answered again.
                City.Press(System.Array.Find(store.wrap.GetComponentsInChildren<GuildStoItem>(), c => c.ItemID == item).gameObject);
                Assert.EndsWith("3", store.m_guildStoDetail.m_num.text);
                int stores = l.Bodies(NotifyName.NotifyStorageOpenSucceed).Count;
                LeagueFightProxy.SendReqLeagueStore();
                Assert.True(EngineLoop.RunUntil(() => l.Bodies(NotifyName.NotifyStorageOpenSucceed).Count > stores, 10f));
                Assert.EndsWith("3", store.m_guildStoDetail.m_num.text);
                PressForLobby(l, City.Wnd(GuildStorageWnd.NAME).transform.Find("CloseBtn").gameObject);
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildStorageWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                GameFixture.Store.Change(() => founder.LeagueStore.Clear());
            }
        }

        [Fact]
        public void TheLeaderSharesTheStoresGoodsOutToAMemberPickedFromTheWarsScores()
        {
            InGuild();
            LeagueFightProxy lf = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
            GameServerStandIn.Role founder = GameFixture.Store.FindByUserID(GameFixture.Role().LeagueID).Role;
            GameServerStandIn.Account rival = Rival();
            uint item = GameServerStandIn.LeagueHandlers.DefendAwardItem;
            uint had = GameServerStandIn.ShopHandlers.BagCount(rival.Role, item);
            Listener l = new Listener("LeagueTests.ShareOut", NotifyName.NotifyStorageOpenSucceed, NotifyName.NotifyStorageMemberListSuccceed, NtfType.kLobbyGuildData);
            try
            {
                // The guild's store holds 3 goods the war won, and another player, a member, scored
                // in the war.
                GameFixture.Store.Change(() =>
                {
                    founder.LeagueStore.Add(new GameServerStandIn.LeagueGoods { Id = item, Count = 3 });
                    founder.League.Members.Add(rival.UserID);
                    rival.Role.LeagueID = founder.League.Id;
                    rival.Role.LeagueWarScore = 10;
                });
                NewGuildPreLobbyComponent lobby = OpenLobby();
                City.Press(lobby.storageBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyName.NotifyStorageOpenSucceed) && Game.GetUIManager().IsWndOpen(GuildStorageWnd.NAME), 10f));
                GuildStoDetails detail = City.Wnd(GuildStorageWnd.NAME).GetComponent<GuildStorageWndComponent>().m_guildStoDetail;
                Assert.True(EngineLoop.RunUntil(() => detail.gameObject.activeSelf && detail.m_num.text.EndsWith("3"), 10f));
                // The share-out button lists the members who scored; the one picked and confirmed
                // gets one of the goods, which the store, asked again, no longer holds.
                City.Press(detail.m_allocation);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyName.NotifyStorageMemberListSuccceed) && detail.m_memberList.activeSelf, 10f));
                Transform row = detail.m_memberList.transform.Find("Scroll View/Wrap/0");
                Assert.Equal("[b]Rival", row.GetComponent<GuildStoMemberItem>().m_name.text);
                Assert.Equal("[b]10", row.GetComponent<GuildStoMemberItem>().m_contribution.text);
                Assert.False(detail.m_memberList.transform.Find("Scroll View/Wrap/1").gameObject.activeSelf);
                City.Press(row.gameObject);
                int stores = l.Bodies(NotifyName.NotifyStorageOpenSucceed).Count;
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => l.Bodies(NotifyName.NotifyStorageOpenSucceed).Count > stores, 10f));
                Assert.False(detail.m_memberList.activeSelf);
                Assert.Equal(had + 1, GameServerStandIn.ShopHandlers.BagCount(rival.Role, item));
                Assert.Equal(2u, lf.leagueStore.wGoods[0].dwCount);
                Assert.EndsWith("2", detail.m_num.text);
                PressForLobby(l, City.Wnd(GuildStorageWnd.NAME).transform.Find("CloseBtn").gameObject);
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildStorageWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                GameFixture.Store.Change(() =>
                {
                    founder.LeagueStore.Clear();
                    founder.League.Members.Remove(rival.UserID);
                    rival.Role.LeagueID = 0;
                    rival.Role.LeagueWarScore = 0;
                });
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
                NewGuildPreLobbyComponent lobby = OpenLobby();
                gp.mHasAward = 1;
                UICamera.Tap(lobby.leagueFightBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)MESSAGE_ID.NTF_ID_LF_SELF_INFO) && Game.GetScenesManager().IsSceneLoaded(GuildWarMainScene.NAME), 10f));
                // No city chosen yet: the player picks one; no city holds a defend award, so the
                // guild's award prompt is cleared.
                Assert.Equal(LeagueFightProxy.CityStep.SelectCity, lf.playerCityStep);
                Assert.Equal(0u, gp.mHasAward);
                // The level's camera flies in and opens the guild war's main window, whose city
                // label shows city 1 fought at its gate by another guild.
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME)
                    && ((GuildWarMainWnd)Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME)).mGuildWarMainWndCmp != null, 10f));
                Transform city = ((GuildWarMainWnd)Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME)).mGuildWarMainWndCmp.cityLabelS[0].transform;
                Assert.True(EngineLoop.RunUntil(() => city.Find("EmbattleType").gameObject.activeSelf, 10f));
                Assert.True(city.Find("CityName").gameObject.activeSelf);
                Assert.True(city.Find("Battle").gameObject.activeSelf);
                Assert.False(city.Find("Shield").gameObject.activeSelf);

                // The war window's close button fades back to the main city with the guild lobby open.
                City.Press(Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME).WndRootGameobject.transform.Find("CommonPart/TopLeft/CloseBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME) && GameFixture.InMainScene()
                    && Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME), 10f));
                CloseLobby();
            }
            finally
            {
                l.Remove();
                City.BackToMainScene();
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
            }
        }

        /// <summary>The guild war's window, from the lobby's league fight entrance.</summary>
        static GuildWarMainWndComponent OpenWar(NewGuildPreLobbyComponent lobby)
        {
            UICamera.Tap(lobby.leagueFightBtn);
            GuildWarMainWndComponent war = null;
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME)
                && (war = ((GuildWarMainWnd)Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME)).mGuildWarMainWndCmp) != null, 10f));
            return war;
        }

        /// <summary>The war window's close button, which fades back to the city with the guild lobby, closed then.</summary>
        static void LeaveWar()
        {
            City.Press(City.Wnd(GuildWarMainWnd.NAME).transform.Find("CommonPart/TopLeft/CloseBtn").gameObject);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME) && GameFixture.InMainScene()
                && Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME), 10f));
            CloseLobby();
        }

        /// <summary>
        /// A city's model on the war window's map tapped from the map's camera, once the window lets
        /// a city be entered (its wait counted down: a tap before it shows the wait's notice).
        /// </summary>
        static void TapWarCity(string model, System.Func<bool> entered)
        {
            Listener notices = new Listener("LeagueTests.WarCity", ErrorCodeWnd.ErrorCodeWndCmd);
            try
            {
                Camera map = GameObject.Find("MapCamera").transform.Find("Main Camera").GetComponent<Camera>();
                while (!entered())
                {
                    int heard = notices.Heard.Count;
                    Input.Tap(map.WorldToScreenPoint(GameObject.Find(model).transform.position));
                    Assert.True(EngineLoop.RunUntil(() => notices.Heard.Count > heard || entered(), 10f), model + " is entered");
                }
            }
            finally
            {
                notices.Remove();
            }
        }

        /// <summary>The legion war level's building tapped from the city's camera.</summary>
        static void TapWarBuilding(string name)
        {
            Input.Tap(Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position));
        }

        [Fact]
        public void AMemberTakesAnInnerCityByStandingThereAndAttacksAGatesDefendersDyingOnceAndBuyingTheRevive()
        {
            InGuild();
            LeagueFightProxy lf = (LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.Account rival = Rival();
            GameServerStandIn.Account strong = GameFixture.Store.Find("neighbour");
            // The heroes' hp and attack as they were, restored after the test.
            List<uint[]> heroes = new[] { rival, strong }.SelectMany(a => GameServerStandIn.HeroHandlers.Heroes(a.Role)).Select(h => new[] { h.Hp, h.Attack }).ToList();
            Listener l = new Listener("LeagueTests.WarCities", ErrorCodeWnd.ErrorCodeWndCmd, NtfType.kLobbyGuildData, (int)MESSAGE_ID.NTF_ID_LF_SELF_INFO);
            try
            {
                // Another guild holds the war's cities: a weak member and a strong one.
                GameFixture.Store.Change(() =>
                {
                    rival.Role.League = new GameServerStandIn.LeagueState { Id = rival.UserID, Name = "Rivals", LeaderID = rival.UserID, Members = { rival.UserID, strong.UserID } };
                    rival.Role.LeagueID = strong.Role.LeagueID = rival.UserID;
                    GameServerStandIn.HeroHandlers.Heroes(rival.Role).ForEach(h => h.Hp = h.Attack = 1);
                    GameServerStandIn.HeroHandlers.Heroes(strong.Role).ForEach(h => h.Hp = h.Attack = 1000000);
                    GameServerStandIn.LeagueHandlers.Cities.ForEach(c => c.DefendLeague = rival.UserID);
                    GameServerStandIn.LeagueHandlers.Cities[1].Step = GameServerStandIn.LeagueHandlers.StepInnercity;
                    GameServerStandIn.LeagueHandlers.Cities[1].StepEnd = GameServerStandIn.PlayerStore.Now() + GameServerStandIn.LeagueHandlers.WarStepSeconds;
                });
                // The war window lists city 1 fought at its gate and city 2 in its inner city.
                GuildWarMainWndComponent war = OpenWar(OpenLobby());
                Assert.True(EngineLoop.RunUntil(() => war.cityLabelS[1].transform.Find("Battle").gameObject.activeSelf, 10f));
                Assert.True(war.cityLabelS[0].transform.Find("Battle").gameObject.activeSelf);

                // City 2's model enters its inner city; a strong point tapped shows its players, none yet,
                // and the stand button puts the member there: the point, asked again, holds it.
                TapWarCity("scene2_guildbattle", () => Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME));
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(LegionWarScene.NAME)
                    && City.Wnd(PlayerLegionCityBattleWnd.NAME).GetComponent<HRSceneLegionCityBattleWndComponent>() != null, 10f));
                Transform inner = City.Wnd(PlayerLegionCityBattleWnd.NAME).transform;
                TapWarBuilding("SG_Env_bingying");
                Assert.True(EngineLoop.RunUntil(() => lf.userList != null && lf.userList.byCityId == 2 && lf.userList.byStrongPoint == (byte)LeagueFightProxy.PointType.Barracks, 10f));
                Assert.Empty(lf.userList.wUserList);
                Assert.Equal(1, lf.userList.byCanStand);
                City.Press(inner.Find("StatueBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => lf.userList.wUserList.Count == 1 && lf.innerCityInfo.bySelfState == 0, 10f));
                Assert.Equal(GameFixture.Store.Find("tester").UserID, lf.userList.wUserList[0].dwUserId);
                Assert.Equal((byte)LeagueFightProxy.PointType.Barracks, role.LeagueWarPoint);

                // The inner city's step (its length the stand-in's setting) runs out: the stand button, pressed
                // again, hears the city taken by the member's guild, whose store holds the city's conquer award
                // (GuildBattleCity 2); the end notice's button leads back to the war window, whose chest gives
                // the member the city's defence award.
                GameServerStandIn.Role founder = GameFixture.Store.FindByUserID(role.LeagueID).Role;
                uint item = GameServerStandIn.LeagueHandlers.DefendAwardItem;
                uint items = GameServerStandIn.ShopHandlers.BagCount(role, item);
                Assert.True(EngineLoop.RunUntil(() => GameServerStandIn.PlayerStore.Now() >= GameServerStandIn.LeagueHandlers.Cities[1].StepEnd, GameServerStandIn.LeagueHandlers.WarStepSeconds + 1));
                City.Press(inner.Find("StatueBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME), 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerLegionCityBattleWnd.NAME));
                Assert.Equal(2u, role.LeagueDefendAward);
                Assert.Equal(3u, founder.LeagueStore.Find(g => g.Id == item).Count);
                City.Press(City.Wnd(LeagueEndTypeWnd.NAME).transform.Find("CloseBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME)
                    && (war = ((GuildWarMainWnd)Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME)).mGuildWarMainWndCmp) != null, 10f));
                GameObject box = war.transform.Find("BottomRight/Anchor/Panel/Box").gameObject;
                Assert.True(EngineLoop.RunUntil(() => box.activeSelf, 10f));
                City.Press(box);
                Assert.True(war.boxObj.activeSelf);
                int selves = l.Bodies((int)MESSAGE_ID.NTF_ID_LF_SELF_INFO).Count;
                City.Press(war.getRewar);
                // (The self info asked after it brings the war's level in again.)
                Assert.True(EngineLoop.RunUntil(() => GameServerStandIn.ShopHandlers.BagCount(role, item) == items + 3 && role.LeagueDefendAward == 0
                    && l.Bodies((int)MESSAGE_ID.NTF_ID_LF_SELF_INFO).Count > selves && Game.GetScenesManager().IsSceneLoaded(GuildWarMainScene.NAME), 10f));
                Assert.Equal(0, role.LeagueWarPoint);

                // City 1's model enters its gate, whose window lists the defenders.
                TapWarCity("scene1_guildbattle", () => Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME));
                Transform gate = City.Wnd(LeagueCityWnd.NAME).transform;
                Transform wrap = gate.Find("offensivePar/Scroll View/Wrap");
                System.Func<int, string> defender = row => wrap.GetChild(row).gameObject.activeSelf && wrap.GetChild(row).Find("NPC").gameObject.activeSelf
                    ? wrap.GetChild(row).Find("NPC/Name").GetComponent<UILabel>().text : null;
                Assert.True(EngineLoop.RunUntil(() => defender(0) == "[b]Rival" && defender(1) == "[b]Neighbour", 10f));

                // The weak one's challenge plays its fight, won: the gate, back, lists the strong one alone.
                City.Press(wrap.Find("0/NPC/Buy").gameObject);
                PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT);
                UICamera.Tap(result.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME) && (gate = City.Wnd(LeagueCityWnd.NAME).transform) != null
                    && (wrap = gate.Find("offensivePar/Scroll View/Wrap")) != null && defender(0) == "[b]Neighbour" && !wrap.GetChild(1).gameObject.activeSelf, 10f));

                // The strong one's fight is lost: the member dies, and the gate shows the revive panel.
                City.Press(wrap.Find("0/NPC/Buy").gameObject);
                result = City.Played(SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT, false);
                UICamera.Tap(result.nextCoustomBtn.gameObject);
                Transform revive = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME)
                    && (revive = City.Wnd(LeagueCityWnd.NAME).transform.Find("CommonPart/Resurrection")).gameObject.activeSelf, 10f));
                uint price = lf.userDead.dwBuyAliveNum;
                Assert.Equal(GameServerStandIn.LeagueHandlers.WarRevive * role.LeagueWarDeaths, price);
                Assert.Equal("[b]" + price, revive.Find("BtnResurrection/Gold").GetComponent<UILabel>().text);

                // Its revive is refused short of the diamonds, then bought with them: the panel goes.
                City.Diamonds(price - 1);
                int notices = l.Bodies(ErrorCodeWnd.ErrorCodeWndCmd).Count;
                City.Press(revive.Find("BtnResurrection").gameObject);
                Assert.True(EngineLoop.RunUntil(() => l.Bodies(ErrorCodeWnd.ErrorCodeWndCmd).Count > notices, 10f));
                Assert.Equal(price - 1, role.Diamond);
                Assert.True(revive.gameObject.activeSelf);
                City.Diamonds(price);
                City.Press(revive.Find("BtnResurrection").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !revive.gameObject.activeSelf && role.Diamond == 0 && role.LeagueWarDeadUntil == 0, 10f));

                // Its close button, confirmed, leaves the gate for the war window, whose ranking button
                // shows the war's ranking.
                City.Press(City.Wnd(LeagueCityWnd.NAME).transform.Find("CommonPart/TopLeft/CloseBtn").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(LeagueEndTypeWnd.NAME), 10f));
                City.Press(City.Wnd(LeagueEndTypeWnd.NAME).transform.Find("CloseBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildWarMainWnd.NAME)
                    && ((GuildWarMainWnd)Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME)).mGuildWarMainWndCmp != null && !Game.GetUIManager().IsWndOpen(LeagueCityWnd.NAME), 10f));
                City.Press(City.Wnd(GuildWarMainWnd.NAME).transform.Find("CommonPart/TopLeft/RankingButton").gameObject);
                UILabel ranks = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildWarRankWnd.NAME)
                    && (ranks = City.Wnd(GuildWarRankWnd.NAME).transform.Find("List").GetComponent<UILabel>()).text.Contains(role.Name), 10f));
                City.Press(City.Wnd(GuildWarRankWnd.NAME).transform.Find("Close").gameObject);
                LeaveWar();

                // The store's share-out gives the member, who scored in the war, one of the award's goods.
                NewGuildPreLobbyComponent lobby = OpenLobby();
                City.Press(lobby.storageBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildStorageWnd.NAME), 10f));
                GuildStoDetails detail = City.Wnd(GuildStorageWnd.NAME).GetComponent<GuildStorageWndComponent>().m_guildStoDetail;
                Assert.True(EngineLoop.RunUntil(() => detail.gameObject.activeSelf && detail.m_num.text.EndsWith("3"), 10f));
                City.Press(detail.m_allocation);
                Transform member = detail.m_memberList.transform.Find("Scroll View/Wrap/0");
                Assert.True(EngineLoop.RunUntil(() => detail.m_memberList.activeSelf && member.GetComponent<GuildStoMemberItem>().m_name.text == "[b]" + role.Name, 10f));
                City.Press(member.gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => GameServerStandIn.ShopHandlers.BagCount(role, item) == items + 4 && detail.m_num.text.EndsWith("2"), 10f));
                PressForLobby(l, City.Wnd(GuildStorageWnd.NAME).transform.Find("CloseBtn").gameObject);
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
                Game.GetUIManager().CloseWnd(LeagueEndTypeWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildWarRankWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildStorageWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                City.BackToMainScene();
                GameServerStandIn.Role founder = GameFixture.Store.FindByUserID(role.LeagueID).Role;
                GameFixture.Store.Change(() =>
                {
                    founder.LeagueStore.Clear();
                    role.LeagueDefendAward = 0;
                    rival.Role.League = null;
                    rival.Role.LeagueID = strong.Role.LeagueID = 0;
                    List<GameServerStandIn.HeroState> all = new[] { rival, strong }.SelectMany(a => GameServerStandIn.HeroHandlers.Heroes(a.Role)).ToList();
                    for (int i = 0; i < all.Count; i++)
                    {
                        all[i].Hp = heroes[i][0];
                        all[i].Attack = heroes[i][1];
                    }
                    role.LeagueWarCity = role.LeagueWarPoint = 0;
                    role.LeagueWarDeadUntil = 0;
                    role.LeagueWarScore = 0;
                    GameServerStandIn.LeagueHandlers.Cities.ForEach(c =>
                    {
                        c.DefendLeague = 0;
                        c.Beaten.Clear();
                    });
                });
            }
        }

        [Fact]
        public void TheGuildWarWindowsHistoryButtonShowsTheMembersFights()
        {
            InGuild();
            GameServerStandIn.Role role = GameFixture.Role();
            try
            {
                // The member held a city against another guild two minutes ago.
                GameFixture.Store.Change(() => role.LeagueWarHistory.Add(new GameServerStandIn.LeagueLogEntry { Type = 1, Time = GameServerStandIn.PlayerStore.Now() - 150, Name = "Testers:Rivals" }));
                OpenWar(OpenLobby());
                Transform buttons = City.Wnd(GuildWarMainWnd.NAME).transform.Find("CommonPart/TopLeft");
                // The history button lists the member's fights (GuildBattleChat 1), with the time since.
                City.Press(buttons.Find("RefleshButton").gameObject);
                Transform line = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildWarRecordWnd.NAME)
                    && (line = City.Wnd(GuildWarRecordWnd.NAME).transform.Find("Grid").GetChild(0)) != null, 10f));
                Assert.Equal(string.Format(Game.GetLanguageByKey("GuildBattleChat1"), "Testers", "Rivals", "", ""), line.Find("Content").GetComponent<UILabel>().text);
                Assert.Equal("[b]2" + Game.GetLanguageByKey("GuildBattleTitle00045"), line.Find("Time").GetComponent<UILabel>().text);
                City.Press(City.Wnd(GuildWarRecordWnd.NAME).transform.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(GuildWarRecordWnd.NAME));
                LeaveWar();
            }
            finally
            {
                GameFixture.Store.Change(() => role.LeagueWarHistory.Clear());
                Game.GetUIManager().CloseWnd(GuildWarRecordWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildWarMainWnd.NAME, false);
                City.BackToMainScene();
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
            }
        }

        [Fact]
        public void ADefenceAwardIsTakenFromTheGuildWarWindowOnceAndRefusedASecondTime()
        {
            GuildProxy gp = InGuild();
            GameServerStandIn.Role role = GameFixture.Role();
            Listener l = new Listener("LeagueTests.Award", (int)MESSAGE_ID.NTF_ID_LF_SELF_INFO, NtfType.kLobbyGuildData, NotifyTypes.ErrorCodeHandle);
            try
            {
                // The guild held city 1 in the war: its defence award waits for the member, which
                // the lobby's award check lights on the league fight entrance.
                GameFixture.Store.Change(() => role.LeagueDefendAward = 1);
                uint items = GameServerStandIn.ShopHandlers.BagCount(role, GameServerStandIn.LeagueHandlers.DefendAwardItem);
                NewGuildPreLobbyComponent lobby = OpenLobby();
                Assert.True(EngineLoop.RunUntil(() => gp.mHasAward == 1 && lobby.leagueFightBtn.transform.Find("hint").gameObject.activeSelf, 10f));
                GuildWarMainWndComponent war = OpenWar(lobby);
                // The war window's chest shows; it opens the award panel with the city's award
                // (GuildBattleCity 1), whose button takes it.
                GameObject box = war.transform.Find("BottomRight/Anchor/Panel/Box").gameObject;
                Assert.True(EngineLoop.RunUntil(() => box.activeSelf, 10f));
                City.Press(box);
                Assert.True(war.boxObj.activeSelf);
                Assert.NotNull(war.wrap.transform.GetChild(0).Find("Btn"));
                int heard = l.Heard.Count;
                City.Press(war.getRewar);
                Assert.False(war.boxObj.activeSelf);
                // Tapped again before the answer is in, the chest and the button ask a second time,
                // which is refused with its error.
                UICamera.Tap(box);
                UICamera.Tap(war.getRewar);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyTypes.ErrorCodeHandle) && l.Heard.Skip(heard).Any(n => n.ID == (int)MESSAGE_ID.NTF_ID_LF_SELF_INFO), 10f));
                Assert.Equal((int)GameServerStandIn.LeagueHandlers.Refused, l.Bodies(NotifyTypes.ErrorCodeHandle)[0]);
                Assert.Equal(items + GameServerStandIn.LeagueHandlers.DefendAwardCount, GameServerStandIn.ShopHandlers.BagCount(role, GameServerStandIn.LeagueHandlers.DefendAwardItem));
                Assert.Equal(0u, role.LeagueDefendAward);
                // The self info asked after it holds no award: the prompt is cleared.
                Assert.Equal(0, ((LeagueFightProxy)Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME)).CurrentAwardID);
                Assert.Equal(0u, gp.mHasAward);
                LeaveWar();
            }
            finally
            {
                l.Remove();
                GameFixture.Store.Change(() => role.LeagueDefendAward = 0);
                Game.GetUIManager().CloseWnd(GuildWarMainWnd.NAME, false);
                City.BackToMainScene();
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
            }
        }

        [Fact]
        public void LobbyFlagEntranceShowsTheLockTipAndTheFlagInfoArrivesWithTheGuildsShape()
        {
            GuildProxy gp = InGuild();
            ArmyFlagProxy proxy = (ArmyFlagProxy)Facade.Instance.RetrieveProxy(ArmyFlagProxy.NAME);
            Listener l = new Listener("LeagueTests.Flag", (int)NET_ID_DEFINE.ID.AckLeagueFlagInfo);
            try
            {
                // The lobby's flag entrance shows the system's lock tip, as its handler does; the flag
                // window is reached by nothing else, so its proxy is asked directly.
                NewGuildPreLobbyComponent lobby = OpenLobby();
                Listener tips = new Listener("LeagueTests.FlagTip", NotificationList.USER_ERROR_CODE);
                City.Press(lobby.guildFlagBtn);
                tips.Remove();
                Assert.Equal(new object[] { Game.GetLanguageByKey("SystemLockCode1000003") }, tips.Bodies(NotificationList.USER_ERROR_CODE).ToArray());
                Assert.False(l.Has((int)NET_ID_DEFINE.ID.AckLeagueFlagInfo));
                ArmyFlagProxy.SendReqLeagueFlagInfo();
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckLeagueFlagInfo), 10f));
                Assert.Equal(gp.lobbyGuildInfo.serverInfo.leagueFlag.shape, proxy.FlagInfo.shape);
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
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
        public void LobbyTollgateButtonShowsTheDungeonDifficulties()
        {
            InGuild();
            LegionCheckpointProxy proxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
            Listener l = new Listener("LeagueTests.Tollgate", (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, NtfType.kLobbyGuildData);
            try
            {
                NewGuildPreLobbyComponent lobby = OpenLobby();
                UICamera.Tap(lobby.guildTollgateBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckPvebossBaseInfo) && Game.GetUIManager().IsWndOpen(PlayerLegionCheckpointWnd.NAME), 10f));
                GameObject root = Game.GetUIManager().GetWnd(PlayerLegionCheckpointWnd.NAME).WndRootGameobject;
                HRSceneLegionCheckpointWndComponent comp = root.GetComponent<HRSceneLegionCheckpointWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => comp.mNGAckPvebossBaseInfo != null, 10f));
                // No dungeon opened yet, and the founder leads the guild: the difficulty chooser shows.
                Assert.Equal(0u, comp.mNGAckPvebossBaseInfo.pvebosslv);
                Assert.True(comp.mUILegionCheckpointDifficultChoose.gameObject.activeSelf);
                Assert.False(comp.mUILegionCheckpointMain.gameObject.activeSelf);
                Assert.Empty(proxy.GetTPVEBossSpotList());
                // No dungeon is opened yet: no prompt.
                Assert.False(proxy.LegionCheckPrompt);
                // Each difficulty shows its lowest power and opens from its level (GuildDungeon 1 at
                // level 1, 2 at level 30): the level 1 role may choose the first alone.
                Transform enter = comp.mUILegionCheckpointDifficultChoose.transform;
                Assert.Equal("[b]1000", enter.Find("Difficult1/pow").GetComponent<UILabel>().text);
                Assert.True(enter.Find("Difficult1/Difficult").GetComponent<BoxCollider>().enabled);
                Assert.Empty(enter.Find("Difficult1/Difficult/ErrorLab").GetComponent<UILabel>().text);
                Assert.Equal("[b]5000", enter.Find("Difficult2/pow").GetComponent<UILabel>().text);
                Assert.False(enter.Find("Difficult2/Difficult").GetComponent<BoxCollider>().enabled);
                Assert.Equal(string.Format(Game.GetLanguageByKey("Activity0000001"), 30), enter.Find("Difficult2/Difficult/ErrorLab").GetComponent<UILabel>().text);
                // The chooser's close button closes the dungeon; the lobby stays under it.
                City.Press(enter.Find("CloseEnter").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerLegionCheckpointWnd.NAME));
                CloseLobby();
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
            }
        }

        [Fact]
        public void ChosenDifficultyOpensTheDungeonOnItsStageMap()
        {
            InGuild();
            LegionCheckpointProxy proxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.Role founder = GameFixture.Store.FindByUserID(role.LeagueID).Role;
            uint lv = founder.LeaguePvebossLv;
            Listener l = new Listener("LeagueTests.OpenDungeon", (int)NET_ID_DEFINE.ID.AckOpenPveboss, (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, NtfType.kLobbyGuildData);
            try
            {
                NewGuildPreLobbyComponent lobby = OpenLobby();
                UICamera.Tap(lobby.guildTollgateBtn);
                HRSceneLegionCheckpointWndComponent comp = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerLegionCheckpointWnd.NAME)
                    && (comp = Game.GetUIManager().GetWnd(PlayerLegionCheckpointWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCheckpointWndComponent>()).mNGAckPvebossBaseInfo != null, 10f));
                // The first difficulty's button asks for a confirmation, whose yes opens the dungeon.
                GameObject first = comp.mUILegionCheckpointDifficultChoose.transform.Find("Difficult1/Difficult").gameObject;
                UICamera.Tap(first);
                HRSceneTipConfirmationWndComponent confirm = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME)
                    && (confirm = ((PlayerTIPConfirmationWnd)Facade.Instance.RetrieveMediator(PlayerTIPConfirmationWnd.NAME)).WndRootGameobject.GetComponent<HRSceneTipConfirmationWndComponent>()) != null
                    && UIEventListener.Get(confirm.transform.Find("Btn1").gameObject).onClick != null, 10f));
                GameObject yes = confirm.transform.Find("Btn1").gameObject;
                UICamera.Tap(yes);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckOpenPveboss) && comp.mUILegionCheckpointMain.gameObject.activeSelf, 10f));
                // The dungeon is open at difficulty 1: its stages (GuildDungeon 1) show on the map
                // in place of the chooser, none starred yet, with all 3 saves of the day left and
                // the leader's reset button; the lobby under it is closed.
                Assert.Equal(1u, founder.LeaguePvebossLv);
                Assert.Equal(1u, proxy.GetNGAckPvebossBaseInfo().pvebosslv);
                Assert.False(comp.mUILegionCheckpointDifficultChoose.gameObject.activeSelf);
                Assert.False(Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME));
                Transform map = comp.mUILegionCheckpointMain.transform;
                Assert.Equal(new uint[] { 11, 12, 13 }, proxy.GetTPVEBossSpotList().ConvertAll(t => t.spotid));
                for (int i = 0; i < 3; i++)
                {
                    Transform spot = map.Find("MapScrollView/nineState/" + i);
                    Assert.Equal(Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getGuildDungeonSpot(11 + i).SpotDes2), spot.Find("Label2").GetComponent<UILabel>().text);
                    Assert.Equal(new Color(0, 0, 0), spot.Find("Star/Star1").GetComponent<UISprite>().color);
                }
                Assert.Equal("[b]0/120", map.Find("Top/Tips").GetComponent<UILabel>().text);
                Assert.Equal(string.Format(Game.GetLanguageByKey("GuildDungeonTitle00008"), 3, 3), map.Find("TopLeft/Label").GetComponent<UILabel>().text);
                Assert.True(map.Find("TopRight/BtnReset").gameObject.activeSelf);
                Assert.False(map.Find("MapScrollView/Boss").gameObject.activeSelf);
                // Once started, the map is scaled to fill the screen's height with its left sprite.
                Assert.True(EngineLoop.RunUntil(() => map.localScale.y == Game.GetUIRootSize().y / 640f, 10f));
                // The map's close button leads back to the main city with the guild lobby open.
                City.Press(map.Find("TopLeft/CloseMain").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerLegionCheckpointWnd.NAME) && GameFixture.InMainScene()
                    && Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME), 10f));
                CloseLobby();
            }
            finally
            {
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                GameFixture.Store.Change(() => founder.LeaguePvebossLv = lv);
                // Asked fresh; a dungeon not open leaves the prompt as it was, which the leader's
                // reset notice clears in the game.
                int heard = l.Heard.Count;
                proxy.SendReqPvebossBaseInfo();
                EngineLoop.RunUntil(() => l.Heard.Count > heard, 10f);
                proxy.LegionCheckPrompt = false;
                l.Remove();
            }
        }

        /// <summary>
        /// The dungeon window once its map shows the base info asked for after heard (a count of l's).
        /// </summary>
        static HRSceneLegionCheckpointWndComponent DungeonMap(Listener l, int heard)
        {
            HRSceneLegionCheckpointWndComponent comp = null;
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerLegionCheckpointWnd.NAME) && l.Heard.Count > heard
                && (comp = Game.GetUIManager().GetWnd(PlayerLegionCheckpointWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCheckpointWndComponent>()).mUILegionCheckpointMain != null
                && comp.mUILegionCheckpointMain.gameObject.activeSelf, 10f));
            return comp;
        }

        /// <summary>
        /// A dungeon panel's battle button: the line-up opens on its attack panel with the main
        /// formation's heroes, whose fight button plays the report in the battle scene; the result
        /// window's continue leads back to the dungeon's map.
        /// </summary>
        static HRSceneLegionCheckpointWndComponent Fight(GameObject battleBtn, EmbattleProxy.EmbattleType type, SERVER_MODULE_ID module, Listener l)
        {
            City.Press(battleBtn);
            EmbattleSceneWnd embattle = null;
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME)
                && (embattle = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd).mEmbattleSceneWndCom != null, 10f));
            Assert.Equal(type, embattle.mEmbattleSceneWndCom.embattleType);
            City.Press(embattle.mEmbattleSceneWndCom.combatBtn);
            PVEUIResultWndComponent result = City.Played(module, false);
            int heard = l.Heard.Count;
            UICamera.Tap(result.nextCoustomBtn.gameObject);
            return DungeonMap(l, heard);
        }

        [Fact]
        public void DungeonStagesAndItsBossAreFoughtFromTheLineUpAndTheMapShowsTheSavedStarsAndTheBosssHp()
        {
            InGuild();
            LegionCheckpointProxy proxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.Role founder = GameFixture.Store.FindByUserID(role.LeagueID).Role;
            uint lv = founder.LeaguePvebossLv, saves = role.PvebossSaveCount, bossFights = role.PvebossBossCount, damage = role.PvebossDamage;
            Listener l = new Listener("LeagueTests.DungeonFights", (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, NtfType.kLobbyGuildData);
            try
            {
                // The leader has opened the dungeon at its first difficulty.
                GameFixture.Store.Change(() => founder.LeaguePvebossLv = 1);
                NewGuildPreLobbyComponent lobby = OpenLobby();
                UICamera.Tap(lobby.guildTollgateBtn);
                HRSceneLegionCheckpointWndComponent comp = DungeonMap(l, 0);
                for (int i = 0; i < 2; i++)
                {
                    // A stage's button shows its panel, whose battle button fights it; back on the
                    // map the save panel offers the stars won, which its yes button keeps for the
                    // stage, lit on the map.
                    Transform stage = comp.mUILegionCheckpointMain.transform.Find("MapScrollView/nineState/" + i);
                    City.Press(stage.Find("StateSprite1").gameObject);
                    Transform ready = comp.mUILegionCheckpointBattleReadyPanel.transform;
                    Assert.True(ready.gameObject.activeSelf);
                    Assert.Equal("[b]" + Game.GetLanguageByKey("GuildDungeonSpotName1" + (i + 1)), ready.Find("PanelBg/Tips").GetComponent<UILabel>().text);
                    comp = Fight(ready.Find("PanelBg/battleBtn").gameObject, EmbattleProxy.EmbattleType.LegionCheckpoint, SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT, l);
                    uint stars = role.PvebossResult.Stars;
                    Assert.True(stars > 0);
                    Assert.True(comp.mUILegionCheckpointSavePanel.gameObject.activeSelf);
                    Assert.Equal(new Vector2(stars * 65, 62), comp.mUILegionCheckpointSavePanel.transform.Find("PanelBg/Star").GetComponent<UISprite>().localSize);
                    int heard = l.Heard.Count;
                    City.Press(comp.mUILegionCheckpointSavePanel.transform.Find("PanelBg/BtnSaveYes").gameObject);
                    Assert.True(EngineLoop.RunUntil(() => l.Heard.Count > heard && !comp.mUILegionCheckpointSavePanel.gameObject.activeSelf, 10f));
                    Assert.Equal(stars, proxy.GetTPVEBossSpotList()[i].stars);
                    stage = comp.mUILegionCheckpointMain.transform.Find("MapScrollView/nineState/" + i);
                    Assert.Equal(new Color(1, 1, 1), stage.Find("Star/Star" + stars).GetComponent<UISprite>().color);
                    Assert.Equal((uint)(i + 1), role.PvebossSaveCount);
                }

                // The stars saved reach the difficulty's mark (GuildDungeon 1): the boss is out at its
                // full hp. Its button shows its panel, whose battle button fights it; back on the map
                // its panel shows the hp the fight left and one boss fight fewer.
                Transform boss = comp.mUILegionCheckpointMain.transform.Find("MapScrollView/Boss");
                Assert.True(boss.gameObject.activeSelf);
                City.Press(boss.Find("StateSprite2").gameObject);
                Transform panel = comp.mUILegionCheckpointBossPanel.transform;
                uint hp = GameServerStandIn.LeagueHandlers.PvebossBossHp;
                Assert.Equal("[b]" + hp + "/" + hp, panel.Find("PanelBg/HP").GetComponent<UILabel>().text);
                comp = Fight(panel.Find("PanelBg/battleBtn").gameObject, EmbattleProxy.EmbattleType.LegionCheckpointBOSS, SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT, l);
                Assert.True(founder.LeaguePvebossHp < hp && founder.LeaguePvebossHp > 0);
                Assert.Equal(bossFights + 1, role.PvebossBossCount);
                City.Press(comp.mUILegionCheckpointMain.transform.Find("MapScrollView/Boss/StateSprite2").gameObject);
                panel = comp.mUILegionCheckpointBossPanel.transform;
                Assert.Equal("[b]" + founder.LeaguePvebossHp + "/" + hp, panel.Find("PanelBg/HP").GetComponent<UILabel>().text);
                Assert.EndsWith((GameServerStandIn.LeagueHandlers.PvebossBossFights - role.PvebossBossCount).ToString(), panel.Find("PanelBg/LessTime").GetComponent<UILabel>().text);
                City.Press(panel.Find("PanelBg/CloseBossPanel").gameObject);

                // The ranking button shows the members by the damage dealt to the boss, the log
                // button the stages won, with their member and stars; each closes by its button.
                Transform top = comp.mUILegionCheckpointMain.transform.Find("TopRight");
                City.Press(top.Find("RankingButton1").gameObject);
                UILabel ranks = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildWarRankWnd.NAME)
                    && (ranks = City.Wnd(GuildWarRankWnd.NAME).transform.Find("List").GetComponent<UILabel>()).text.Length > 0, 10f));
                Assert.Equal("1  " + GameFixture.Store.Find("tester").UserID + "  " + role.PvebossDamage, ranks.text);
                City.Press(City.Wnd(GuildWarRankWnd.NAME).transform.Find("Close").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(GuildWarRankWnd.NAME));
                City.Press(top.Find("RankingButton2").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TopPVPRecordWnd.NAME) && proxy.m_fightSpotLog != null, 10f));
                Transform log = City.Wnd(TopPVPRecordWnd.NAME).transform.Find("Pve/Wrap");
                Assert.True(log.parent.gameObject.activeSelf);
                TopPVPRecordItemLegionPve[] won = log.GetComponentsInChildren<TopPVPRecordItemLegionPve>();
                Assert.Equal(2, won.Length);
                Assert.All(won, w => Assert.Equal("[b]" + role.Name, w.m_name.text));
                Assert.Equal(new[] { "GuildDungeonSpotName12", "GuildDungeonSpotName11" }.Select(k => Game.GetLanguageByKey(k)), won.Select(w => w.m_nodeName.text));
                City.Press(City.Wnd(TopPVPRecordWnd.NAME).transform.Find("Close").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(TopPVPRecordWnd.NAME));

                // The leader's reset button, confirmed, resets the dungeon (once, GuildBase 121) and
                // leads back to the main city with the guild lobby open on its data.
                Listener back = new Listener("LeagueTests.DungeonLobby", NtfType.kLobbyGuildData);
                City.Press(top.Find("BtnReset").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerLegionCheckpointWnd.NAME) && GameFixture.InMainScene()
                    && Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME) && back.Has(NtfType.kLobbyGuildData), 10f));
                back.Remove();
                Assert.Equal(0u, founder.LeaguePvebossLv);
                Assert.Empty(founder.LeaguePvebossSpots);
                Assert.Equal(1u, founder.LeaguePvebossResets);
                CloseLobby();
            }
            finally
            {
                Game.GetUIManager().CloseWnd(PVEResultWnd.NAME, false);
                Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildWarRankWnd.NAME, false);
                Game.GetUIManager().CloseWnd(TopPVPRecordWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME, false);
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
                City.BackToMainScene();
                GameFixture.Store.Change(() =>
                {
                    founder.LeaguePvebossLv = lv;
                    founder.LeaguePvebossID = founder.LeaguePvebossHp = founder.LeaguePvebossOriHp = 0;
                    founder.LeaguePvebossSpots.Clear();
                    founder.LeaguePvebossLog.Clear();
                    founder.LeaguePvebossResets = 0;
                    role.PvebossSaveCount = saves;
                    role.PvebossBossCount = bossFights;
                    role.PvebossDamage = damage;
                    role.PvebossFight = role.PvebossResult = null;
                });
                // Asked fresh, as the other dungeon tests leave it.
                int heard = l.Heard.Count;
                proxy.SendReqPvebossBaseInfo();
                EngineLoop.RunUntil(() => l.Heard.Count > heard, 10f);
                proxy.LegionCheckPrompt = false;
                proxy.CommitCommPveBattleData = null;
                l.Remove();
            }
        }

        [Fact]
        public void ALockedDifficultyIsRefusedAndOpensNothing()
        {
            InGuild();
            LegionCheckpointProxy proxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.Role founder = GameFixture.Store.FindByUserID(role.LeagueID).Role;
            Listener l = new Listener("LeagueTests.LockedDungeon", (int)NET_ID_DEFINE.ID.AckOpenPveboss, (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, NotifyTypes.ErrorCodeHandle);
            try
            {
                // Difficulty 2 opens from level 30 (GuildDungeon 2): the level 1 leader is refused with
                // the error shown, and the proxy raises no opening for the window to follow; the
                // base info asked after it still has no dungeon.
                proxy.SendReqOpenPveboss(2);
                proxy.SendReqPvebossBaseInfo();
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.AckPvebossBaseInfo), 10f));
                Assert.Equal((int)GameServerStandIn.LeagueHandlers.Refused, l.Bodies(NotifyTypes.ErrorCodeHandle)[0]);
                Assert.False(l.Has((int)NET_ID_DEFINE.ID.AckOpenPveboss));
                Assert.Equal(0u, proxy.GetNGAckPvebossBaseInfo().pvebosslv);
                Assert.Equal(0u, founder.LeaguePvebossLv);
            }
            finally
            {
                l.Remove();
            }
        }

        [Fact]
        public void GuildDungeonStagesFollowTheTableAndPromptWhileSavesOrBossFightsRemain()
        {
            InGuild();
            LegionCheckpointProxy proxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
            System.Func<NGAckPvebossBaseInfo, bool> receive = ack =>
            {
                NetEventData data = new NetEventData { head = new MSGHead(), buf = CommonFunc.GetMSGStream(ack).ToArray() };
                proxy.HandleMSG(new Notification((int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, data));
                return proxy.LegionCheckPrompt;
            };
            Listener l = new Listener("LeagueTests.DungeonRules", (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo);
            try
            {
                // Difficulty 1 holds stages 11-13 (GuildDungeon 1): they come in the table's order, a
                // stage the server reports takes its stars, one outside the table is dropped.
                NGAckPvebossBaseInfo ack = new NGAckPvebossBaseInfo { pvebosslv = 1, savecount = 3 };
                ack.SpotList.Add(new TPVEBossSpot { spotid = 12, stars = 3 });
                ack.SpotList.Add(new TPVEBossSpot { spotid = 99, stars = 2 });
                // All 3 saves of the day (GuildBase 112) made and no boss: no prompt.
                Assert.False(receive(ack));
                Assert.Equal(new uint[] { 11, 12, 13 }, proxy.GetTPVEBossSpotList().ConvertAll(t => t.spotid));
                Assert.Equal(new uint[] { 0, 3, 0 }, proxy.GetTPVEBossSpotList().ConvertAll(t => t.stars));
                // A save left prompts.
                Assert.True(receive(new NGAckPvebossBaseInfo { pvebosslv = 1, savecount = 2 }));
                // A living boss prompts while fights are left of the 5 (GuildBase 113).
                Assert.True(receive(new NGAckPvebossBaseInfo { pvebosslv = 1, savecount = 3, bossid = 1, bosshp = 10, bosscount = 4 }));
                Assert.False(receive(new NGAckPvebossBaseInfo { pvebosslv = 1, savecount = 3, bossid = 1, bosshp = 10, bosscount = 5 }));
                Assert.False(receive(new NGAckPvebossBaseInfo { pvebosslv = 1, savecount = 3, bossid = 1, bosshp = 0, bosscount = 0 }));
            }
            finally
            {
                // Back to the server's state.
                int heard = l.Heard.Count;
                proxy.SendReqPvebossBaseInfo();
                EngineLoop.RunUntil(() => l.Heard.Count > heard, 10f);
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
        public void TheBeastsFightAnswerPlaysItsReport()
        {
            InGuild();
            GuildBeastProxy proxy = (GuildBeastProxy)Facade.Instance.RetrieveProxy(GuildBeastProxy.NAME);
            // The beast window's component, as the fight answer with a report reaches it.
            GuildBeastComponent beast = new GameObject("GuildBeast").AddComponent<GuildBeastComponent>();
            try
            {
                byte[] report = System.IO.File.ReadAllBytes(System.IO.Path.Combine(GameFixture.Root(), "data/FightReportData.bytes"));
                NGAckFightLeagueBossMonster ack = new NGAckFightLeagueBossMonster { battleReportBuf = report };
                NetEventData data = new NetEventData { head = new MSGHead(), buf = CommonFunc.GetMSGStream(ack).ToArray() };
                proxy.HandleMSG(new Notification((int)NET_ID_DEFINE.ID.AckFightLeagueBossMonster, data));
                beast.StartFight();
                BattleScene battle = Game.GetScenesManager().GetBattleScene();
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME) && battle.Reports.Count > 0, 10f));
                Assert.Equal(report, battle.Reports[0]);
                Assert.True(EngineLoop.RunUntil(() => battle.AllReportsPlayed, 30f));
            }
            finally
            {
                Object.Destroy(beast.gameObject);
                City.BackToMainScene();
            }
        }

        [Fact]
        public void TheTurntableSpinsForItsDiamondsAndItsPrizeGoesToTheBagAndTheLog()
        {
            City.Reach();
            LegionCheckpointProxy proxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
            PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            Listener l = new Listener("LeagueTests.Turntable", (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteBaseInfo, (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog, (int)NET_ID_DEFINE.ID.ID_GSTAckRoulette);
            try
            {
                City.Diamonds(100);
                // The main window's turntable button, shown while its event (10001) is on, opens it on its slots' prizes, prices and pool.
                Assert.True(EngineLoop.RunUntil(() => City.Main().activeTableBtn.activeSelf, 10f));
                City.Press(City.Main().activeTableBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTurntableWnd.NAME)
                    && l.Has((int)NET_ID_DEFINE.ID.ID_GSTAckRouletteBaseInfo) && l.Has((int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog), 10f));
                Transform wnd = City.Wnd(PlayerTurntableWnd.NAME).transform;
                Assert.Equal("[b]×3", wnd.Find("List/3/Pic/Num").GetComponent<UILabel>().text);
                Assert.Equal("[b]" + Game.GetLanguageByKey("ITEM_71001"), wnd.Find("List/3/Pic/BtnIcon").GetComponent<UIIconManager>().iconName.text);
                Assert.Equal("[b]20", wnd.Find("BtnTurn1/LabelGold").GetComponent<UILabel>().text);
                int pool = proxy.mNGAckRouletteBaseInfo.unPrizePool;
                Assert.Equal("[b]" + pool, wnd.GetComponent<HRSceneTurntableWndComponent>().awardPond.text);
                // With the wheel's turn skipped, a spin takes its diamonds and lands on a slot,
                // whose prize goes to the bag and to the log; the pool grows.
                City.Press(wnd.Find("SkeepBtn").gameObject);
                Assert.True(wnd.Find("SkeepBtn/Mark").gameObject.activeSelf);
                int items = bag.GetItemCountByID((int)GameServerStandIn.TurntableHandlers.PrizeItem);
                int logs = l.Bodies((int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog).Count;
                City.Press(wnd.Find("BtnTurn1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NET_ID_DEFINE.ID.ID_GSTAckRoulette)
                    && l.Bodies((int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog).Count > logs && bag.GetItemCountByID((int)GameServerStandIn.TurntableHandlers.PrizeItem) > items, 10f));
                PIDCOUNT won = Assert.Single(proxy.mRouletteList);
                Assert.Equal(items + (int)won.slot, bag.GetItemCountByID((int)GameServerStandIn.TurntableHandlers.PrizeItem));
                Assert.Equal(80u, role.Diamond);
                Assert.Equal("[b]" + (pool + 8), wnd.GetComponent<HRSceneTurntableWndComponent>().awardPond.text);
                Assert.Contains(string.Format(Game.GetLanguageByKey("LuckyTurntable006"), role.Name, Game.GetLanguageByKey("ITEM_71001")), wnd.Find("PanelShow/LabelList").GetComponent<UILabel>().text);
                City.Press(wnd.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerTurntableWnd.NAME));
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerTurntableWnd.NAME, false);
            }
        }

        [Fact]
        public void AReturningPlayerTakesAnEarnedLoginGiftFromTheBackGiftWindow()
        {
            City.Reach();
            GameServerStandIn.Role role = GameFixture.Role();
            Listener l = new Listener("LeagueTests.BackGift", (int)NET_ID_DEFINE.ID.AckBackGift);
            try
            {
                // The role came back a day ago and has earned the first day's login gift (BackLogin 1).
                GameFixture.Store.Change(() => role.BackGift = new GameServerStandIn.BackGiftState { ActLevel = 10, EndTime = GameServerStandIn.PlayerStore.Now() + 86400, Earned = { 1 } });
                City.Press(City.Main().backRewardBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBackGiftWnd.NAME) && l.Has((int)NET_ID_DEFINE.ID.AckBackGift), 10f));
                Transform wnd = City.Wnd(PlayerBackGiftWnd.NAME).transform;
                System.Func<string, Transform[]> rows = grid => wnd.Find(grid).GetComponentsInChildren<UILabel>().Select(label => label.transform.parent).ToArray();
                // The login gifts of its level (BackLogin 1 and 2), the first to claim; the charge
                // gift (BackPay 1) not earned.
                Assert.True(EngineLoop.RunUntil(() => rows("Login").Length == 2, 10f));
                Assert.Equal(new[] { "1", "2" }, rows("Login").Select(r => r.Find("Label").GetComponent<UILabel>().text));
                Assert.Equal(new[] { true, false }, rows("Login").Select(r => r.Find("GetBtn").gameObject.activeSelf));
                Assert.False(Assert.Single(rows("Charge")).Find("GetBtn").gameObject.activeSelf);
                // Its claim button takes it: the gift shows taken.
                int heard = l.Heard.Count;
                City.Press(rows("Login")[0].Find("GetBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => l.Heard.Count > heard && !rows("Login")[0].Find("GetBtn").gameObject.activeSelf, 10f));
                Assert.Equal(new uint[] { 1 }, role.BackGift.Taken);
                City.Press(wnd.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerBackGiftWnd.NAME));
            }
            finally
            {
                l.Remove();
                GameFixture.Store.Change(() => role.BackGift = null);
                Game.GetUIManager().CloseWnd(PlayerBackGiftWnd.NAME, false);
            }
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
                // The entry of the main scene's first menu.
                UICamera.Tap(main.mMainSceneWndComp.menuBtn);
                UICamera.Tap(button);
                Assert.False(main.mMainSceneWndComp.menuSpr.gameObject.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)CommandID.CMD_MSG_FRIEND_ACK_DATA) && Game.GetUIManager().IsWndOpen(FriendWnd.NAME), 10f));
                FriendWndComponent comp = ((FriendWnd)Game.GetUIManager().GetWnd(FriendWnd.NAME)).friendWndComp;
                Assert.True(EngineLoop.RunUntil(() => comp.gameObject.activeSelf, 10f));
                // The friend tab: the count of the proxy's friends against the cap (RoleBase 203).
                Assert.Equal("[b]" + fp.FriendDic.Count + "/50", comp.m_AllNum.text);
                Assert.True(comp.m_friendComp.gameObject.activeSelf);
                Assert.False(comp.m_refsComp.gameObject.activeSelf);
                // The hero lent to friends (the first hero until one is picked) shows by the count.
                Assert.NotNull(comp.m_icon.transform.Find("IconPrefab(Clone)"));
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

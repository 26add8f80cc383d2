using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The guild and friends with their blacklist, chat, mail and share, through the proxies NetManager registers.
    [Collection("EngineLoop")]
    public class SocialTests
    {
        static uint SelfID()
        {
            return ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.userID;
        }

        [Fact]
        public void GuildLobbyMemberListAndDonateRoundTrip()
        {
            GameFixture.LogIn();
            GuildProxy gp = (GuildProxy)Facade.Instance.RetrieveProxy(GuildProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            // The ids the guild windows and the main scene listen to.
            Listener l = new Listener("SocialTests.Guild", NtfType.kProGuildList, WindowMessage.MSG_ADD_FLY_SUCCESS_NOTICE, NtfType.kSendcreateLegion, NtfType.kLobbyGuildData, NtfType.kMemberPages, NtfType.kSendDonate, PlayerCommand.GetModulePrompt);
            try
            {
                if (player.playerBaseInfo.leagueID == 0)
                {
                    // The first menu's guild entry of a role without a guild: the guild screen and its list.
                    City.Enter(false, "NPC8", GuildPreWnd.NAME);
                    Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kProGuildList), 10f));
                    GuildPreWndComponent pre = ((GuildPreWnd)Game.GetUIManager().GetWnd(GuildPreWnd.NAME)).mGuildPreWndComp;
                    City.Press(pre.createGuildBtn.gameObject);
                    GuildSimpleCreateComponent create = pre.createGuildWnd;
                    Assert.True(create.gameObject.activeSelf);
                    // A blank name is refused with its notice; a name founds the guild for its
                    // diamonds, and the lobby takes the screen's place.
                    create.guildName.value = "  ";
                    UICamera.Tap(create.createGuildBtn.gameObject);
                    Assert.Contains(Game.GetLanguageByKey("GuildCreateUI0029"), l.Bodies(WindowMessage.MSG_ADD_FLY_SUCCESS_NOTICE));
                    int diamond = player.playerBaseInfo.diamond;
                    create.guildName.value = "Testers";
                    UICamera.Tap(create.createGuildBtn.gameObject);
                    Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kSendcreateLegion), 10f));
                    Assert.True(player.playerBaseInfo.diamond < diamond);
                }
                else
                {
                    // The entry of a role in a guild opens the lobby.
                    City.Enter(false, "NPC8", GuildPreLobbyWnd.NAME);
                }
                // The lobby's Start asks for the award state (whose answer asks for the lobby info,
                // which asks for the first member page) and the day's donations.
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildPreLobbyWnd.NAME), 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(GuildPreWnd.NAME));
                NewGuildPreLobbyComponent lobby = ((GuildPreLobbyWnd)Game.GetUIManager().GetWnd(GuildPreLobbyWnd.NAME)).mGuildPreLobbyComp;
                Assert.NotNull(lobby);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kLobbyGuildData) && l.Has(NtfType.kMemberPages) && gp.mainGuildInfo != null, 10f));
                Assert.Equal("[b]Testers[-]", lobby.guildName.text);
                Assert.Equal("[b]1/20[-]", lobby.guildSum.text);
                Assert.True(gp.lobbyGuildInfo.colonel);
                Assert.Contains((object)UpdateSytemType.UP_GUILD, l.Bodies(PlayerCommand.GetModulePrompt));
                Assert.Equal(0u, (uint)l.Bodies(NtfType.kMemberPages)[0]);
                GuildProxy.GuildMemberInfo.GuildMemberData me = Assert.Single(gp.guildMemberPages.data);
                Assert.Equal(player.playerBaseInfo.userID, me.serverInfo.uid);
                Assert.True(me.colonel);

                // The build button opens the donate view; its silver button donates once a day.
                UICamera.Tap(lobby.guildBuildBtn);
                GuildPreDonateWnd donate = lobby.donateWnd;
                Assert.True(donate.gameObject.activeSelf);
                Assert.Equal("[b]1/1[-]", donate.moneyDonateBtnSum.text);
                int silver = player.playerBaseInfo.silver;
                uint money = gp.lobbyGuildInfo.serverInfo.money;
                UICamera.Tap(donate.moneyDonateBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NtfType.kSendDonate), 10f));
                Assert.Equal(money + 100, gp.lobbyGuildInfo.serverInfo.money);
                Assert.Equal(silver - 1000, player.playerBaseInfo.silver);
                Assert.Equal(1u, gp.mainGuildInfo.donateCoinNum);
                Assert.Equal(gp.lobbyGuildInfo.serverInfo.gongExp, me.serverInfo.contrib);
                Assert.Equal("[b]0/1[-]", donate.moneyDonateBtnSum.text);
                Assert.Equal("[b]" + (money + 100) + "[-]", lobby.guildMoney.text);
                Assert.True(donate.moneyDonateBtn.GetComponent<BoxCollider>().enabled);
                // The day's donations are used up: the next one is refused with its notice and
                // sends nothing (the buttons stay unlocked).
                UICamera.Tap(donate.moneyDonateBtn);
                Assert.Contains(Game.GetLanguageByKey("GuildHallUI0021"), l.Bodies(NotifyDefine.Tooltip));
                Assert.True(donate.moneyDonateBtn.GetComponent<BoxCollider>().enabled);
                // The donate view's close button, then the lobby's.
                UICamera.Tap(donate.close);
                Assert.False(donate.gameObject.activeSelf);
                City.Leave(GuildPreLobbyWnd.NAME, "MainWnd/CloseBtn");
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
            }
        }

        [Fact]
        public void GuildPermissionsFollowTheRolesOfThePlayer()
        {
            GameFixture.LogIn();
            uint self = SelfID();
            // PowerSet 1 (AddNew) is given to roles 1 and 2, PowerSet 2 (Give) to role 1 alone; the
            // role values are GuildBase 201 (leader), 202 (tleader) and 203 (brainman).
            GuildLobbyData leader = new GuildLobbyData(new NGAckLeagueLobbyInfo { leaderID = self });
            Assert.True(leader.colonel);
            Assert.True(leader.tleaderPermissionDic[(uint)GuildSubUI.AddNew]);
            Assert.True(leader.tleaderPermissionDic[(uint)GuildSubUI.Give]);

            NGAckLeagueLobbyInfo info = new NGAckLeagueLobbyInfo { leaderID = self + 1 };
            info.tleaders.Add(self);
            GuildLobbyData tleader = new GuildLobbyData(info);
            Assert.False(tleader.colonel);
            Assert.True(tleader.tleader);
            Assert.True(tleader.tleaderPermissionDic[(uint)GuildSubUI.AddNew]);
            Assert.False(tleader.tleaderPermissionDic[(uint)GuildSubUI.Give]);

            info = new NGAckLeagueLobbyInfo { leaderID = self + 1 };
            info.brainmans.Add(self);
            GuildLobbyData brainman = new GuildLobbyData(info);
            Assert.True(brainman.brainman);
            Assert.False(brainman.tleaderPermissionDic[(uint)GuildSubUI.AddNew]);
        }

        /// <summary>
        /// A button of a panel just shown, pressed once its Start has wired it (a frame later).
        /// </summary>
        static void Press(GameObject button)
        {
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(button).onClick != null, 10f));
            UICamera.Tap(button);
        }

        /// <summary>
        /// The friend window as the main scene's friend button opens it, once the first-load data is in;
        /// the friend list it asks for shows it on the friend tab.
        /// </summary>
        internal static FriendWndComponent OpenFriends()
        {
            // The city shown (a test before may have left it for a scene just now) and its menu open, once
            // the main window's Start has wired its buttons.
            City.Reach();
            MainSceneWndComponent main = City.Main();
            if (!main.menuSpr.gameObject.activeSelf)
            {
                City.Press(main.menuBtn);
            }
            Listener l = new Listener("SocialTests.Friends", (int)CommandID.CMD_MSG_FRIEND_ACK_DATA);
            City.Press(main.menuSpr.transform.Find("好友").gameObject);
            Assert.True(EngineLoop.RunUntil(() => l.Has((int)CommandID.CMD_MSG_FRIEND_ACK_DATA) && Game.GetUIManager().IsWndOpen(FriendWnd.NAME)
                && Game.GetUIManager().GetWnd(FriendWnd.NAME).WndRootGameobject.activeSelf, 10f));
            l.Remove();
            FriendWndComponent friends = ((FriendWnd)Game.GetUIManager().GetWnd(FriendWnd.NAME)).friendWndComp;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(friends.m_refsBtn).onClick != null, 10f));
            return friends;
        }

        /// <summary>
        /// The search tab of the friend window: an id typed into its input and its find button
        /// pressed; returns the detail panel that the found row opens.
        /// </summary>
        static FriendDetailComponent FindPlayer(FriendWndComponent friends, uint uid)
        {
            UICamera.Tap(friends.m_refsBtn);
            RefsComponent refs = friends.m_refsComp;
            Assert.True(EngineLoop.RunUntil(() => refs.gameObject.activeSelf && UIEventListener.Get(refs.m_findBtn).onClick != null, 10f));
            UICamera.Tap(refs.m_input.gameObject);
            refs.m_input.value = uid.ToString();
            UICamera.Tap(refs.m_findBtn);
            Transform row = refs.m_PUI.transform.Find("Item0");
            Assert.True(EngineLoop.RunUntil(() => row.gameObject.activeSelf && row.GetComponent<FriendItem>().m_uid.text == "[b]ID " + uid
                && UIEventListener.Get(row.gameObject).onClick != null, 10f));
            UICamera.Tap(row.gameObject);
            FriendDetailComponent detail = friends.transform.Find("FriendDetailWnd").GetComponent<FriendDetailComponent>();
            Assert.True(detail.gameObject.activeSelf);
            return detail;
        }

        [Fact]
        public void FriendSearchFindsAPlayerByIdWhoIsWhisperedTwoLines()
        {
            GameFixture.LogIn();
            uint self = SelfID();
            GameServerStandIn.Role role = GameFixture.Role();
            List<GameServerStandIn.ChatLine> lines = role.ChatLines;
            HRSceneChatWndComponent chat = ((MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME)).mMainSceneWndComp.ChatWndComponent;
            Listener tips = new Listener("SocialTests.Search", MessageID.SHOW_FLOAT_TIPS);
            try
            {
                GameFixture.Store.Change(() => role.ChatLines = new List<GameServerStandIn.ChatLine>());
                FriendWndComponent friends = OpenFriends();
                // The search tab's find button stays off until something is typed.
                UICamera.Tap(friends.m_refsBtn);
                RefsComponent refs = friends.m_refsComp;
                Assert.True(EngineLoop.RunUntil(() => refs.gameObject.activeSelf && UIEventListener.Get(refs.m_findBtn).onClick != null, 10f));
                Assert.False(refs.m_findBtn.GetComponent<BoxCollider>().enabled);
                UICamera.Tap(refs.m_input.gameObject);
                refs.m_input.value = "abc";
                Assert.True(refs.m_findBtn.GetComponent<BoxCollider>().enabled);
                // Text that is no id is refused with a tip and sends nothing.
                UICamera.Tap(refs.m_findBtn);
                Assert.Equal(Game.GetLanguageByKey("TelmeLio1015080"), Assert.Single(tips.Bodies(MessageID.SHOW_FLOAT_TIPS)));

                // The player found by id opens its detail, whose chat button whispers to them from the
                // main scene's chat panel and closes the friend window.
                FriendDetailComponent detail = FindPlayer(friends, self);
                Press(detail.m_chatBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(FriendWnd.NAME));
                Assert.True(chat.chatWnd.activeSelf);
                Assert.Equal((int)ChatProxy.HeroState.Private, chat.channel);

                // Two lines typed and sent: each answer empties the input and the panel lists the line.
                foreach (string text in new[] { "hello there", "see you" })
                {
                    UICamera.Tap(chat.chatInput.gameObject);
                    chat.chatInput.value = text;
                    UICamera.Tap(chat.sendBtn);
                    Assert.True(EngineLoop.RunUntil(() => chat.chatInput.value == string.Empty, 10f));
                    Assert.EndsWith(text, chat.chatContent.text);
                }
                Assert.Contains("hello there\n", chat.chatContent.text);
                // The server keeps both lines for the player they went to, and its chat log (which no
                // window asks for) lists them as received.
                Assert.Equal(new[] { "hello there", "see you" }, role.ChatLines.ConvertAll(c => c.Text));
                Listener log = new Listener("SocialTests.ChatLog", SendMsgID.LGTELLCHAT_OP_GET_CHATPRIVATE);
                ChatProxy.SendReqChatLog();
                Assert.True(EngineLoop.RunUntil(() => log.Has(SendMsgID.LGTELLCHAT_OP_GET_CHATPRIVATE), 10f));
                log.Remove();
                ChatProxy chatProxy = (ChatProxy)Facade.Instance.RetrieveProxy(ChatProxy.NAME);
                Assert.Contains(chatProxy.GetGSTNotifyChatListAll(), c => c.data.text == "see you" && c.data.user.id == self);
            }
            finally
            {
                tips.Remove();
                chat.chatWnd.SetActive(false);
                GameFixture.Store.Change(() => role.ChatLines = lines);
                Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
            }
        }

        /// <summary>The shown row of a friend window's list that holds the player, or null.</summary>
        static FriendItem Row(PUIWrapContent list, uint uid)
        {
            foreach (FriendItem row in list.GetComponentsInChildren<FriendItem>())
            {
                if (row.gameObject.activeInHierarchy && row.friendData.idnm != null && row.friendData.idnm.uid == uid)
                {
                    return row;
                }
            }
            return null;
        }

        [Fact]
        public void TheRequestsTabAcceptsOneRequestAndRefusesAnother()
        {
            GameFixture.LogIn();
            uint self = SelfID();
            GameServerStandIn.Role role = GameFixture.Role();
            FriendProxy proxy = (FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
            // Two more players, each of whom asked the test account to be friends.
            GameServerStandIn.Account[] asking = new GameServerStandIn.Account[2];
            for (int i = 0; i < asking.Length; i++)
            {
                asking[i] = GameFixture.Store.Register("suitor" + i, "secret");
                GameFixture.Store.CreateRole(asking[i], "Suitor" + i, 1);
            }
            GameFixture.Store.Change(() => role.FriendInvites.AddRange(new[] { asking[0].UserID, asking[1].UserID }));
            try
            {
                // The requests tab asks for the requests and lists both.
                FriendWndComponent friends = OpenFriends();
                UICamera.Tap(friends.m_applyBtn);
                PUIWrapContent list = friends.m_applyComp.m_PUI;
                Assert.True(EngineLoop.RunUntil(() => Row(list, asking[0].UserID) != null && Row(list, asking[1].UserID) != null
                    && UIEventListener.Get(Row(list, asking[0].UserID).m_addBtn).onClick != null, 10f));
                Assert.Equal("[b]Suitor0", Row(list, asking[0].UserID).m_name.text);

                // The first row's add button accepts: both players are friends and the tab lists the other request alone.
                UICamera.Tap(Row(list, asking[0].UserID).m_addBtn);
                Assert.True(EngineLoop.RunUntil(() => Row(list, asking[0].UserID) == null, 10f));
                Assert.True(proxy.FriendDic.ContainsKey(asking[0].UserID));
                Assert.Equal(new[] { asking[0].UserID }, role.Friends.ToArray());
                Assert.Contains(self, asking[0].Role.Friends);

                // The other's delete button refuses: no friend is made and no request is left.
                UICamera.Tap(Row(list, asking[1].UserID).m_deleteBtn);
                Assert.True(EngineLoop.RunUntil(() => Row(list, asking[1].UserID) == null, 10f));
                Assert.Empty(proxy.ApplyDic);
                Assert.False(proxy.FriendDic.ContainsKey(asking[1].UserID));
                Assert.Empty(role.FriendInvites);
                Assert.Equal(new[] { asking[0].UserID }, role.Friends.ToArray());
                UICamera.Tap(friends.m_closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(FriendWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => role.FriendInvites.Clear());
                Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
            }
        }

        [Fact]
        public void TheRecommendTabListsTheOtherPlayersAndARowsAddButtonInvitesOne()
        {
            GameFixture.LogIn();
            uint self = SelfID();
            GameServerStandIn.Account neighbour = GameFixture.Store.Find("neighbour");
            try
            {
                // The recommend tab opens on the search's result; its back button shows the recommended
                // players, the other roles of the server, the test account's friends left out.
                FriendWndComponent friends = OpenFriends();
                UICamera.Tap(friends.m_refsBtn);
                RefsComponent refs = friends.m_refsComp;
                Assert.True(EngineLoop.RunUntil(() => refs.m_backRef.activeInHierarchy && UIEventListener.Get(refs.m_backRef).onClick != null, 10f));
                UICamera.Tap(refs.m_backRef);
                FriendProxy proxy = (FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
                Assert.DoesNotContain(self, proxy.RefDic.Keys);
                foreach (uint friend in GameFixture.Role().Friends)
                {
                    Assert.DoesNotContain(friend, proxy.RefDic.Keys);
                }
                FriendItem row = null;
                Assert.True(EngineLoop.RunUntil(() => (row = Row(refs.m_PUI, neighbour.UserID)) != null && UIEventListener.Get(row.m_addBtn).onClick != null, 10f));
                Assert.Equal("[b]Neighbour", row.m_name.text);
                Assert.True(row.m_addBtn.activeSelf);

                // The row's add button invites the player: the server keeps the request, and the row marks it.
                UICamera.Tap(row.m_addBtn);
                Assert.True(EngineLoop.RunUntil(() => row.m_havaApply.gameObject.activeSelf, 10f));
                Assert.False(row.m_addBtn.activeSelf);
                Assert.Contains(self, neighbour.Role.FriendInvites);
                UICamera.Tap(friends.m_closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(FriendWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => neighbour.Role.FriendInvites.Remove(self));
                Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
            }
        }

        [Fact]
        public void AFriendsRowOpensTheirPanelWhichBlacklistsThemTheBlacklistTakesThemOffAndTheDetailDeletesThem()
        {
            GameFixture.LogIn();
            uint self = SelfID();
            GameServerStandIn.Role role = GameFixture.Role();
            FriendProxy proxy = (FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
            GameServerStandIn.Account pal = GameFixture.Store.Register("pal", "secret");
            GameFixture.Store.CreateRole(pal, "Pal", 1);
            GameFixture.Store.Change(() =>
            {
                pal.Role.Heroes.Add(new GameServerStandIn.HeroState { Tid = 101, Level = 3 });
                pal.Role.Friends.Add(self);
                role.Friends.Add(pal.UserID);
            });
            try
            {
                // The friend tab shows the friend's row and the friends against the cap (RoleBase 203); the
                // employ observe after the list brings the hero the friend lends.
                FriendWndComponent friends = OpenFriends();
                FriendItem row = null;
                Assert.True(EngineLoop.RunUntil(() => (row = Row(friends.m_friendComp.m_PUI, pal.UserID)) != null
                    && proxy.FrEmployHero.Exists(h => h.heroData.uid == pal.UserID) && UIEventListener.Get(row.gameObject).onClick != null, 10f));
                Assert.Equal("[b]Pal", row.m_name.text);
                Assert.Equal("[b]" + role.Friends.Count + "/50", friends.m_AllNum.text);

                // The row opens the friend's detail with that hero's power; its look button opens the
                // player's panel on their role info, whose blacklist button puts them on the blacklist.
                UICamera.Tap(row.gameObject);
                FriendDetailComponent detail = friends.transform.Find("FriendDetailWnd").GetComponent<FriendDetailComponent>();
                Assert.Equal("[b]" + pal.Role.Power, detail.m_power.text);
                Press(detail.m_lookBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerRPGWnd.NAME)
                    && City.Wnd(PlayerRPGWnd.NAME).transform.Find("RoleData/mName").GetComponent<UILabel>().text == "[b]Pal", 10f));
                City.Press(City.Wnd(PlayerRPGWnd.NAME).transform.Find("Btn/Yes3").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerRPGWnd.NAME) && role.Blacklist.Contains(pal.UserID), 10f));

                // The blacklist tab opens the blacklist, which lists them; the row's button takes them off.
                UICamera.Tap(friends.m_BfriendBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBlackListWnd.NAME), 10f));
                Transform black = City.Wnd(PlayerBlackListWnd.NAME).transform;
                Assert.True(EngineLoop.RunUntil(() => black.Find("Panel/Wrap/0").gameObject.activeSelf
                    && black.Find("Panel/Wrap/0/Name").GetComponent<UILabel>().text == "[b]Pal", 10f));
                Assert.False(black.Find("PanelBg/Findnull").gameObject.activeSelf);
                City.Press(black.Find("Panel/Wrap/0/Buy").gameObject);
                Assert.True(EngineLoop.RunUntil(() => black.Find("PanelBg/Findnull").gameObject.activeSelf, 10f));
                Assert.Empty(role.Blacklist);

                // Back on the friend tab, the detail's delete button, once confirmed, ends the friendship on both sides.
                UICamera.Tap(friends.m_friendBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerBlackListWnd.NAME));
                UICamera.Tap(Row(friends.m_friendComp.m_PUI, pal.UserID).gameObject);
                Press(detail.m_deleteBtn);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => Row(friends.m_friendComp.m_PUI, pal.UserID) == null, 10f));
                Assert.DoesNotContain(pal.UserID, role.Friends);
                Assert.Empty(pal.Role.Friends);
                Assert.Equal("[b]" + role.Friends.Count + "/50", friends.m_AllNum.text);
                UICamera.Tap(friends.m_closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(FriendWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => { role.Friends.Remove(pal.UserID); role.Blacklist.Remove(pal.UserID); });
                Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
                Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
            }
        }

        [Fact]
        public void TheRecommendTabsRefreshButtonPaysItsPriceForAFreshList()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            FriendProxy proxy = (FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            uint diamond = role.Diamond;
            uint price = GameServerStandIn.SocialHandlers.RefreshPrices[System.Math.Min((int)role.FriendRefreshes, 1)];
            try
            {
                // The recommend tab's list (its back button leaves the search result), then its refresh
                // button: the price of RoleBase 208 is confirmed, paid, and the list comes anew.
                FriendWndComponent friends = OpenFriends();
                UICamera.Tap(friends.m_refsBtn);
                RefsComponent refs = friends.m_refsComp;
                Assert.True(EngineLoop.RunUntil(() => refs.m_backRef.activeInHierarchy && UIEventListener.Get(refs.m_backRef).onClick != null, 10f));
                UICamera.Tap(refs.m_backRef);
                uint used = proxy.useRefsTimes;
                Press(refs.m_changBtn);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => proxy.useRefsTimes == used + 1 && player.playerBaseInfo.diamond == diamond - price, 10f));
                Assert.Equal(diamond - price, role.Diamond);
                Assert.True(EngineLoop.RunUntil(() => Row(refs.m_PUI, GameFixture.Store.Find("neighbour").UserID) != null, 10f));
                UICamera.Tap(friends.m_closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(FriendWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => role.Diamond = diamond);
                Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
            }
        }

        /// <summary>The titles of the mails the mail window's rows show now.</summary>
        static List<string> MailTitles(GameObject mailRoot)
        {
            List<string> titles = new List<string>();
            foreach (PlayerMailItemComponent row in mailRoot.GetComponentsInChildren<PlayerMailItemComponent>())
            {
                titles.Add(row.theme.text);
            }
            return titles;
        }

        [Fact]
        public void MailsToAFoundPlayerAreRefusedWithoutABodyAndListedInTheMailWindow()
        {
            GameFixture.LogIn();
            uint self = SelfID();
            GameServerStandIn.Role role = GameFixture.Role();
            List<GameServerStandIn.MailState> mails = role.Mails;
            Listener l = new Listener("SocialTests.Mail", MSG_ID.MldMail_Send_RESP, MSG_ID.MldMail_Info_RESP);
            try
            {
                GameFixture.Store.Change(() => role.Mails = new List<GameServerStandIn.MailState>());
                FriendWndComponent friends = OpenFriends();
                foreach (string[] mail in new[] { new[] { "Greetings", "A line of mail" }, new[] { "Again", "Another line" } })
                {
                    // The found player's mail button opens the compose popup addressed to them.
                    FriendDetailComponent detail = FindPlayer(friends, self);
                    Press(detail.m_mailBtn);
                    Assert.False(detail.gameObject.activeSelf);
                    WriteMailWndComponent write = detail.m_writeMail;
                    Assert.True(write.gameObject.activeSelf);
                    Assert.Equal(self.ToString(), write.receiver.text);
                    UIInput title = write.theme.transform.parent.GetComponent<UIInput>();
                    UIInput body = write.content.transform.parent.GetComponent<UIInput>();
                    UICamera.Tap(title.gameObject);
                    title.value = mail[0];
                    UICamera.Tap(body.gameObject);
                    body.value = string.Empty;
                    // Without a body the send button sends nothing and the popup stays.
                    Press(write.sendBtn.gameObject);
                    EngineLoop.RunSeconds(0.3f);
                    Assert.True(write.gameObject.activeSelf);
                    Assert.False(l.Has(MSG_ID.MldMail_Send_RESP));
                    UICamera.Tap(body.gameObject);
                    body.value = mail[1];
                    UICamera.Tap(write.sendBtn.gameObject);
                    Assert.False(write.gameObject.activeSelf);
                    Assert.True(EngineLoop.RunUntil(() => l.Has(MSG_ID.MldMail_Send_RESP), 10f));
                    l.Heard.Clear();
                }
                UICamera.Tap(friends.m_closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(FriendWnd.NAME));
                Assert.Equal(new[] { "A line of mail", "Another line" }, role.Mails.ConvertAll(m => m.Body));

                // The main scene's postman asks for the mail ids and the mails not held yet: both
                // arrive as player mails (the mail window lists the system mails).
                MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
                UICamera.Tap(main.mMainSceneWndComp.mailBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerMailWnd.NAME) && l.Has(MSG_ID.MldMail_Info_RESP), 10f));
                MailProxy mp = (MailProxy)Facade.Instance.RetrieveProxy(MailProxy.NAME);
                List<string> received = new List<string>();
                foreach (NGTMailEntity m in mp.mails.Values)
                {
                    NGTMailText text = new NGTMailText();
                    CommonFunc.ReadMSGByStream(text, m.info);
                    if (m.type == (int)MailProxy.MailType.eUser)
                    {
                        received.Add(text.title + "/" + text.body);
                    }
                }
                Assert.Contains("Greetings/A line of mail", received);
                Assert.Contains("Again/Another line", received);
                Assert.DoesNotContain("[b]Greetings", MailTitles(Game.GetUIManager().GetWnd(PlayerMailWnd.NAME).WndRootGameobject));
                City.Leave(PlayerMailWnd.NAME, () => City.Wnd(PlayerMailWnd.NAME).GetComponent<PlayerMailWndComponent>().closeBtn.gameObject);
            }
            finally
            {
                l.Remove();
                GameFixture.Store.Change(() => role.Mails = mails);
                Game.GetUIManager().CloseWnd(PlayerMailWnd.NAME, false);
                Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
            }
        }

        [Fact]
        public void TheShareButtonReportsAShareWhichSendsAMailAndShowsThePlayerInfosShareButton()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            uint status = role.ShareStatus;
            List<GameServerStandIn.MailState> mails = role.Mails;
            FBShareProxy share = (FBShareProxy)Facade.Instance.RetrieveProxy(FBShareProxy.NAME);
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            Listener l = new Listener("SocialTests.Share", MsgID.MsgIDReqShareInfoSC, MsgID.MsgIDReqShareReportSC);
            try
            {
                GameFixture.Store.Change(() => { role.ShareStatus = 0; role.Mails = new List<GameServerStandIn.MailState>(); });
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                // The main scene's share button asks for the share state and opens the share panel on it.
                UICamera.Tap(main.mMainSceneWndComp.shareBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(MsgID.MsgIDReqShareInfoSC) && Game.GetUIManager().IsWndOpen(FBShareWnd.NAME), 10f));
                FBShareWndComponent panel = Game.GetUIManager().GetWnd(FBShareWnd.NAME).WndRootGameobject.GetComponent<FBShareWndComponent>();
                Assert.True(panel.shareBtn.activeSelf);
                Assert.False(panel.getBtn.activeSelf);
                // The reward grid holds the share's gift (ShareBase 1): an icon an item, named by the item's id.
                Assert.Equal(new[] { "60001", "70001" }, panel.gridItemSet.GetChildList().ConvertAll(t => t.name).ToArray());

                // Its share button posts the share; the report turns the panel to the reward button
                // and the server sends a mail about it.
                UICamera.Tap(panel.shareBtn);
                Assert.True(EngineLoop.RunUntil(() => l.Has(MsgID.MsgIDReqShareReportSC), 10f));
                Assert.Equal(1u, share.ackShareInfo.shareStatus);
                Assert.False(panel.shareBtn.activeSelf);
                Assert.True(panel.getBtn.activeSelf);
                Assert.Equal(1u, role.ShareStatus);
                Assert.Equal("Share", Assert.Single(role.Mails).Title);
                UICamera.Tap(panel.closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(FBShareWnd.NAME));

                // The postman's mail window lists that mail.
                UICamera.Tap(main.mMainSceneWndComp.mailBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerMailWnd.NAME)
                    && MailTitles(Game.GetUIManager().GetWnd(PlayerMailWnd.NAME).WndRootGameobject).Contains("[b]Share"), 10f));
                Press(Game.GetUIManager().GetWnd(PlayerMailWnd.NAME).WndRootGameobject.GetComponent<PlayerMailWndComponent>().closeBtn.gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerMailWnd.NAME));

                // With the share open, the player info shows its share button, which opens the panel too.
                UICamera.Tap(main.mMainSceneWndComp.showRoleInfo);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerInfoWnd.NAME), 10f));
                RoleInfoWndComponent info = ((PlayerInfoWnd)Game.GetUIManager().GetWnd(PlayerInfoWnd.NAME)).mPlayerInfoWndComp.roleInfocomp;
                Assert.True(EngineLoop.RunUntil(() => info.shareBtn.activeSelf, 10f));
                Press(info.shareBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(FBShareWnd.NAME), 10f));
            }
            finally
            {
                l.Remove();
                GameFixture.Store.Change(() => { role.ShareStatus = status; role.Mails = mails; });
                Game.GetUIManager().CloseWnd(FBShareWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerMailWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerInfoWnd.NAME, false);
            }
        }
    }
}

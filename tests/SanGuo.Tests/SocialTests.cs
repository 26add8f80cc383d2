using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Jobs 14 (guild) and 16 (friends, chat, mail, share), through the proxies NetManager registers.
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
                if (gp.lobbyGuildInfo == null)
                {
                    // The guild entry of a role without a guild: the guild screen and its list.
                    Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false, null, EUILayer.MaxLayer);
                    gp.SendReqProGuildList();
                    Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildPreWnd.NAME) && l.Has(NtfType.kProGuildList), 10f));
                    GuildPreWndComponent pre = ((GuildPreWnd)Game.GetUIManager().GetWnd(GuildPreWnd.NAME)).mGuildPreWndComp;
                    UICamera.Tap(pre.createGuildBtn.gameObject);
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
                    // A role in a guild opens the lobby.
                    Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME);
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

        [Fact]
        public void FriendChatShareAndMailListsRoundTrip()
        {
            GameFixture.LogIn();
            uint self = SelfID();
            FriendProxy fp = (FriendProxy)Facade.Instance.RetrieveProxy(FriendProxy.NAME);
            Listener l = new Listener("SocialTests.Friends", (int)CommandID.CMD_MSG_FRIEND_ACK_DATA, (int)CommandID.CMD_MSG_FRIEND_ACK_SEARCH, SendMsgID.LGTELLCHAT_OP_GET_CHATPRIVATE, SendMsgID.LGTELLCHATUC_OP_REQ_CHAT, MsgID.MsgIDReqShareInfoSC, MsgID.MsgIDReqShareReportSC, MSG_ID.MldMail_Info_RESP);
            try
            {
                // The friend button: the friend list, then the employ data it asks for.
                FriendProxy.SendReqFriendData();
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)CommandID.CMD_MSG_FRIEND_ACK_DATA), 10f));
                Assert.True(fp.IsRecvFriendData);
                // The search box with a user id.
                FriendProxy.SendReqFriendSearch(self);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)CommandID.CMD_MSG_FRIEND_ACK_SEARCH), 10f));
                Assert.Equal(self, fp.SearchFri.idnm.uid);

                // A private line, then the chat log that lists it.
                ChatProxy chat = (ChatProxy)Facade.Instance.RetrieveProxy(ChatProxy.NAME);
                ChatProxy.TChatMsgLK to = new ChatProxy.TChatMsgLK();
                to.data = new TChatMsg { user = new TChatUser { id = self } };
                chat.SendReqChat("hello there", (ushort)ChatProxy.HeroState.Private, to);
                Assert.True(EngineLoop.RunUntil(() => l.Has(SendMsgID.LGTELLCHATUC_OP_REQ_CHAT), 10f));
                ChatProxy.SendReqChatLog();
                Assert.True(EngineLoop.RunUntil(() => l.Has(SendMsgID.LGTELLCHAT_OP_GET_CHATPRIVATE), 10f));
                Assert.Contains(chat.GetGSTNotifyChatListAll(), c => c.data.text == "hello there" && c.data.user.id == self);

                // The share state, then the report of a share, which the server answers with a mail.
                FBShareProxy share = (FBShareProxy)Facade.Instance.RetrieveProxy(FBShareProxy.NAME);
                share.SendReqShareInfo();
                Assert.True(EngineLoop.RunUntil(() => l.Has(MsgID.MsgIDReqShareInfoSC), 10f));
                Assert.Equal(1u, share.ackShareInfo.shareOpen);
                share.SendReqShareReport();
                Assert.True(EngineLoop.RunUntil(() => l.Has(MsgID.MsgIDReqShareReportSC), 10f));
                Assert.Equal(1u, share.ackShareInfo.shareStatus);

                // The postman: the mail ids, the mails not held yet, then the mail window lists the
                // system mails.
                MailProxy mp = (MailProxy)Facade.Instance.RetrieveProxy(MailProxy.NAME);
                mp.isRecvData = false;
                mp.SendReqMailIDs();
                Game.GetUIManager().OpenWnd(PlayerMailWnd.NAME, true, true, null, EUILayer.MaxLayer);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerMailWnd.NAME) && l.Has(MSG_ID.MldMail_Info_RESP), 10f));
                GameObject mailRoot = Game.GetUIManager().GetWnd(PlayerMailWnd.NAME).WndRootGameobject;
                Assert.True(mailRoot.activeSelf);
                Assert.Contains(mailRoot.GetComponentsInChildren<PlayerMailItemComponent>(), row => row.theme.text == "[b]Share");
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerMailWnd.NAME, false);
            }
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go.AddComponent<T>();
        }

        [Fact]
        public void MailWithAnEmptyBodyIsRefusedAndASentMailIsListed()
        {
            GameFixture.LogIn();
            MailProxy mp = (MailProxy)Facade.Instance.RetrieveProxy(MailProxy.NAME);
            Listener l = new Listener("SocialTests.Mail", MSG_ID.MldMail_Send_RESP, MSG_ID.MldMail_Info_RESP, MSG_ID.MldMail_Operate_RESP);
            GameObject root = new GameObject("WriteMailWnd");
            try
            {
                // The compose popup of the mail window, kept across the scene loads of the start.
                Object.DontDestroyOnLoad(root);
                WriteMailWndComponent write = root.AddComponent<WriteMailWndComponent>();
                write.closeBtn = Child<UIButton>(root, "closeBtn");
                write.cancleBtn = Child<UIButton>(root, "cancleBtn");
                write.sendBtn = Child<UIButton>(root, "sendBtn");
                write.receiver = Child<UILabel>(root, "receiver");
                write.theme = Child<UILabel>(root, "theme");
                write.content = Child<UILabel>(root, "content");
                EngineLoop.RunFrames(2);
                write.ShowWithID(SelfID());
                write.theme.text = "Greetings";
                write.content.text = "";
                UICamera.Tap(write.sendBtn.gameObject);
                EngineLoop.RunSeconds(0.5f);
                Assert.True(root.activeSelf);
                Assert.False(l.Has(MSG_ID.MldMail_Send_RESP));

                write.content.text = "A line of mail";
                UICamera.Tap(write.sendBtn.gameObject);
                Assert.False(root.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => l.Has(MSG_ID.MldMail_Send_RESP), 10f));

                // The postman: the id list, then the bodies of the ids not held yet.
                mp.SendReqMailIDs();
                Assert.True(EngineLoop.RunUntil(() => l.Has(MSG_ID.MldMail_Info_RESP), 10f));
                NGTMailEntity mail = null;
                foreach (NGTMailEntity m in mp.mails.Values)
                {
                    NGTMailText text = new NGTMailText();
                    CommonFunc.ReadMSGByStream(text, m.info);
                    if (text.title == "Greetings" && text.body == "A line of mail") mail = m;
                }
                Assert.NotNull(mail);

                mp.SendReqOperateMail(MailProxy.MailOperateType.kDelete, mail.id);
                Assert.True(EngineLoop.RunUntil(() => l.Has(MSG_ID.MldMail_Operate_RESP), 10f));
                Assert.False(mp.mails.ContainsKey(mail.id));
            }
            finally
            {
                l.Remove();
                Object.Destroy(root);
            }
        }
    }
}

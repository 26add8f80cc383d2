using CALNEREN.Patterns;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The main city's menu, its level and its buildings; the rank window.
    [Collection("EngineLoop")]
    public class MainCityTests
    {
        [Fact]
        public void MenuEntriesWalkToTheirCharactersAndOpenTheirWindows()
        {
            City.Reach();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

            // The first menu: the camp (its choice for a role in no camp; its window is a blank one here),
            // the guild (its finder for a role in no guild) and the rank.
            string camp = player.playerBaseInfo.campID == 0 ? PlayerCampWnd.NAME : PlayerCampMainWnd.NAME;
            City.Enter(false, "NPC7", camp);
            City.Leave(camp, (string)null);
            bool inGuild = player.playerBaseInfo.leagueID != 0;
            City.Enter(false, "NPC8", inGuild ? GuildPreLobbyWnd.NAME : GuildPreWnd.NAME);
            City.Leave(inGuild ? GuildPreLobbyWnd.NAME : GuildPreWnd.NAME, inGuild ? "MainWnd/CloseBtn" : "CloseBtn");
            City.Enter(false, "NPC12", PlayerRankingWnd.NAME);
            City.Leave(PlayerRankingWnd.NAME, "CloseBtn");

            // The second menu: the arena, the top arena, the activities; the trial and the tower have
            // scenes of their own, whose close buttons lead back to the city.
            City.Enter(true, "NPC2", ArenaWnd.NAME);
            City.Leave(ArenaWnd.NAME, () => City.Wnd(ArenaWnd.NAME).GetComponent<ArenaWndComponent>().m_close);
            City.Enter(true, "NPC3", TopArenaMainWnd.NAME);
            City.Leave(TopArenaMainWnd.NAME, () => City.Wnd(TopArenaMainWnd.NAME).GetComponent<TopArenaMainWndComponent>().close);
            City.Enter(true, "NPC11", ActivityWnd.NAME);
            City.Leave(ActivityWnd.NAME, "CloseBtn");
            City.Enter(true, "NPC4", HeroTrialWnd.NAME);
            City.Leave(HeroTrialWnd.NAME, () => ((HeroTrialWnd)Game.GetUIManager().GetWnd(HeroTrialWnd.NAME)).mHeroTrailWndComp.closeBtn.gameObject);
            City.Enter(true, "NPC10", PlayerGetStarWnd.NAME);
            City.Leave(PlayerGetStarWnd.NAME, "MainPanel/TopLeft/BtnBack");

            // The mail entry opens the mail list where the player stands.
            UICamera.Tap(City.Main().mailBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerMailWnd.NAME), 10f));
            City.Leave(PlayerMailWnd.NAME, () => City.Wnd(PlayerMailWnd.NAME).GetComponent<PlayerMailWndComponent>().closeBtn.gameObject);
        }

        [Fact]
        public void TapOnACityCharacterWalksThePlayerThereAndOpensItsWindow()
        {
            City.Reach();
            City.TapCity("NPC2");
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(ArenaWnd.NAME), 10f));
            Vector3 at = CameraWay.MainSceneNPCWay["NPC2"];
            Vector3 stands = CameraWay.pCameraWay.NPC.transform.localPosition;
            Assert.True(new Vector2(at.x - stands.x, at.z - stands.z).magnitude <= 3f);
            City.Leave(ArenaWnd.NAME, () => City.Wnd(ArenaWnd.NAME).GetComponent<ArenaWndComponent>().m_close);
            City.WalkEnds();
        }

        [Fact]
        public void TheCityTakesTheNightLightingWhenTheDrawnStateIsNotTheDays()
        {
            City.Reach();
            // The shipped rising table draws no state, not the day's (1): the main window's blurred
            // backdrop takes its second texture for it, and the city its night set.
            Assert.NotEqual(1, CameraWay.Rans);
            Assert.True(CameraWay.pCameraWay.NPC.GetComponent<AgentLocomotion>().MainSceneModel.transform.Find("MainSceneModel1/Night").gameObject.activeSelf);
        }

        /// <summary>The guild board's shown row of the named guild.</summary>
        static Transform GuildRow(GameObject wnd, string name)
        {
            foreach (Transform row in wnd.transform.Find("PanelShowUnionList/List/Wrap"))
            {
                if (row.gameObject.activeSelf && row.Find("Item").localScale == Vector3.one && row.Find("Item/LabelName").GetComponent<UILabel>().text == "[b]" + name)
                {
                    return row;
                }
            }
            return null;
        }

        [Fact]
        public void TapOnTheRankBuildingOpensTheRankWindowWhoseLevelAndGuildBoardsListTheRolesAndTheRolesGuild()
        {
            // The role has a guild (made through the guild windows, as LeagueTests do).
            LeagueTests.InGuild();
            City.Reach();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            // The role has picked portrait 2.
            uint pic = GameFixture.Role().PicID;
            GameFixture.Store.Change(() => GameFixture.Role().PicID = 2);
            try
            {
                City.TapCity("procedure_need_rank");
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerRankingWnd.NAME), 10f));
                GameObject wnd = City.Wnd(PlayerRankingWnd.NAME);

                // The first board's answer shows the role's own row.
                UILabel own = wnd.transform.Find("PanelBG/Item/Item/LabelName").GetComponent<UILabel>();
                Assert.True(EngineLoop.RunUntil(() => !string.IsNullOrEmpty(own.text), 10f));
                Assert.Equal("[b]" + player.playerBaseInfo.name, own.text);

                // The level board: a ranked role's row fills once its profile is in. The test account's role is
                // first (the others, made after it, are no higher): tinted as the role's own, and shown as the
                // leader too, its portrait's model placed by the portrait's row (RoleAvatar 2's NewScale, lowered by 50).
                UICamera.Tap(wnd.transform.Find("PanelLeft/Button/2").gameObject);
                Transform row = wnd.transform.Find("PanelBG/SpriteBG/List/Wrap/0");
                UILabel name = row.Find("Item/LabelName").GetComponent<UILabel>();
                Assert.True(EngineLoop.RunUntil(() => row.gameObject.activeSelf && !string.IsNullOrEmpty(name.text), 10f));
                Assert.Equal("[b]" + GameFixture.Role().Name, name.text);
                Assert.Equal("[b]" + player.level, row.Find("Item/LabelFraction1").GetComponent<UILabel>().text);
                Assert.Equal(new Color(1, 1, 0.6f, 1), row.Find("SpriteBG").GetComponent<UISprite>().color);
                Assert.Equal("[b]" + GameFixture.Role().Name, wnd.transform.Find("PanelBG/SpriteBG/UnionList/HeroName").GetComponent<UILabel>().text);
                Transform model = wnd.transform.Find("PanelBG/SpriteBG/HeroModel/Camera");
                Assert.True(EngineLoop.RunUntil(() => model.childCount == 1, 10f));
                Assert.Equal(new Vector3(0, -50, 0), model.GetChild(0).localPosition);
                // The row's portrait opens the ranked role's panel on its role info.
                City.Press(row.Find("Item/SpriteIcon/Choose").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerRPGWnd.NAME)
                    && City.Wnd(PlayerRPGWnd.NAME).transform.Find("RoleData/mName").GetComponent<UILabel>().text == "[b]" + GameFixture.Role().Name, 10f));
                City.Press(City.Wnd(PlayerRPGWnd.NAME).transform.Find("Btn/No").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerRPGWnd.NAME), 10f));

                // The guild board: the guild list, paged in once the board's count is in, shows the role's guild
                // tinted as its own, with its leader.
                UICamera.Tap(wnd.transform.Find("PanelLeft/Button/10").gameObject);
                Assert.True(wnd.transform.Find("PanelShowUnionList").gameObject.activeSelf);
                GameServerStandIn.LeagueState guild = GameFixture.Store.FindByUserID(GameFixture.Role().LeagueID).Role.League;
                Transform guildRow = null;
                Assert.True(EngineLoop.RunUntil(() => (guildRow = GuildRow(wnd, guild.Name)) != null, 10f));
                Assert.Equal(new Color(1, 1, 0.6f, 1), guildRow.Find("SpriteBG").GetComponent<UISprite>().color);
                Assert.Equal(string.Format(Game.GetLanguageByKey("LingKai1015023"), GameFixture.Store.FindByUserID(guild.LeaderID).Role.Name), guildRow.Find("Item/LabelGang").GetComponent<UILabel>().text);
                // The level board again: the guild list gives way to the roles' list.
                UICamera.Tap(wnd.transform.Find("PanelLeft/Button/2").gameObject);
                Assert.False(wnd.transform.Find("PanelShowUnionList").gameObject.activeSelf);
                Assert.True(wnd.transform.Find("PanelBG/SpriteBG/List").gameObject.activeSelf);
                City.Leave(PlayerRankingWnd.NAME, "CloseBtn");
            }
            finally
            {
                GameFixture.Store.Change(() => GameFixture.Role().PicID = pic);
                Game.GetUIManager().CloseWnd(PlayerRankingWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME, false);
            }

            // The tap also sent the player walking to where it hit the city; the walk goes on with the city
            // shown again and ends there.
            City.WalkEnds();
        }

        [Fact]
        public void TapOnTheRecruitBuildingOpensTheRecruitWindowOnceItsFunctionIsOpen()
        {
            City.Reach();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            SanGuo.DB.FunctionOpen gate = SanGuo.DB.DBStore.instance.getFunctionOpen((int)SanGuo.DB.FunctionOpen.EnumKeys.FUNCTIONOPEN_PROCEDURE_NEED_RECRUIT);
            int level = gate.OpenLevel;
            Listener heard = new Listener("MainCityTests", 1114117, SanGuo.Protocol.MSG.HERO_RECRUIT_INFO);
            try
            {
                // Its function (FunctionOpen 3) opening a level above the role's: the tap only tips.
                gate.OpenLevel = player.level + 1;
                City.WalkEnds();
                City.TapCity("procedure_need_recruit");
                Assert.True(EngineLoop.RunUntil(() => heard.Has(1114117), 10f));
                Assert.EndsWith(gate.OpenLevel + Game.GetLanguageByKey("IngameUI0034"), (string)heard.Bodies(1114117)[0]);
                Assert.False(heard.Has(SanGuo.Protocol.MSG.HERO_RECRUIT_INFO) || Game.GetUIManager().IsWndOpen(HeroRecruitWnd.NAME));
            }
            finally
            {
                gate.OpenLevel = level;
            }

            // Open at the role's level: the recruit window on the recruit info it asks for.
            City.TapBuilding("procedure_need_recruit", HeroRecruitWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => heard.Has(SanGuo.Protocol.MSG.HERO_RECRUIT_INFO), 10f));
            heard.Remove();
            City.Leave(HeroRecruitWnd.NAME, () => ((HeroRecruitWnd)Facade.Instance.RetrieveMediator(HeroRecruitWnd.NAME)).heroRecruitWndComp.closeBtn);
            City.WalkEnds();
        }
    }
}

using CALNEREN.Patterns;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Issue 18: the main city's menu, its level and its buildings; job 20's rank window (issue 22).
    [Collection("EngineLoop")]
    public class MainCityTests
    {
        internal static MainSceneWndComponent MainWnd()
        {
            return Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>();
        }

        static GameObject Wnd(string name)
        {
            return Game.GetUIManager().GetWnd(name).WndRootGameobject;
        }

        static void ReachCity()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && CameraWay.pCameraWay != null && PlayerProxy.allInitDataLoaded, 10f));
        }

        // A menu entry tapped in its menu: the player walks to the entry's character in the city and the
        // character's window opens on arrival (at once when the player stands by it already).
        static void Enter(bool second, string entry, string wnd)
        {
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && CameraWay.pCameraWay != null, 10f));
            MainSceneWndComponent main = MainWnd();
            GameObject menu = second ? main.menuSpr2.gameObject : main.menuSpr.gameObject;
            UICamera.Tap(second ? main.menuBtn2 : main.menuBtn);
            Assert.True(menu.activeSelf);
            UICamera.Tap(menu.transform.Find(entry).gameObject);
            Assert.False(menu.activeSelf);
            // Where the player stands when the window opens (or when its scene replaces the city).
            Vector3 stands = Vector3.zero;
            Assert.True(EngineLoop.RunUntil(() =>
            {
                if (CameraWay.pCameraWay != null)
                {
                    stands = CameraWay.pCameraWay.NPC.transform.localPosition;
                }
                return Game.GetUIManager().IsWndOpen(wnd);
            }, 10f), entry + " opens " + wnd);
            Vector3 at = CameraWay.MainSceneNPCWay[entry];
            Assert.True(new Vector2(at.x - stands.x, at.z - stands.z).magnitude <= 3f, entry + " is reached");
        }

        static void Leave(string wnd, string closePath)
        {
            Leave(wnd, closePath == null ? null : (System.Func<GameObject>)(() => Wnd(wnd).transform.Find(closePath).gameObject));
        }

        static void Leave(string wnd, System.Func<GameObject> close)
        {
            if (close != null)
            {
                // Its component's Start wires the close button once the window has come up.
                Assert.True(EngineLoop.RunUntil(() =>
                {
                    UIEventListener listener = close().GetComponent<UIEventListener>();
                    UIButton button = close().GetComponent<UIButton>();
                    return (listener != null && listener.onClick != null) || (button != null && button.onClick.Count > 0);
                }, 10f), wnd + "'s close button is wired");
                UICamera.Tap(close());
            }
            else
            {
                Game.GetUIManager().CloseWnd(wnd);
            }
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(wnd) && GameFixture.InMainScene(), 10f), wnd + " leaves for the city");
        }

        [Fact]
        public void MenuEntriesWalkToTheirCharactersAndOpenTheirWindows()
        {
            ReachCity();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);

            // The first menu: the camp (its choice for a role in no camp; its window is a blank one here),
            // the guild (its finder for a role in no guild) and the rank.
            string camp = player.playerBaseInfo.campID == 0 ? PlayerCampWnd.NAME : PlayerCampMainWnd.NAME;
            Enter(false, "NPC7", camp);
            Leave(camp, (string)null);
            bool inGuild = player.playerBaseInfo.leagueID != 0;
            Enter(false, "NPC8", inGuild ? GuildPreLobbyWnd.NAME : GuildPreWnd.NAME);
            Leave(inGuild ? GuildPreLobbyWnd.NAME : GuildPreWnd.NAME, inGuild ? "MainWnd/CloseBtn" : "CloseBtn");
            Enter(false, "NPC12", PlayerRankingWnd.NAME);
            Leave(PlayerRankingWnd.NAME, "CloseBtn");

            // The second menu: the arena, the top arena, the activities; the trial and the tower have
            // scenes of their own, whose close buttons lead back to the city.
            Enter(true, "NPC2", ArenaWnd.NAME);
            Leave(ArenaWnd.NAME, () => Wnd(ArenaWnd.NAME).GetComponent<ArenaWndComponent>().m_close);
            Enter(true, "NPC3", TopArenaMainWnd.NAME);
            Leave(TopArenaMainWnd.NAME, () => Wnd(TopArenaMainWnd.NAME).GetComponent<TopArenaMainWndComponent>().close);
            Enter(true, "NPC11", ActivityWnd.NAME);
            Leave(ActivityWnd.NAME, "CloseBtn");
            Enter(true, "NPC4", HeroTrialWnd.NAME);
            Leave(HeroTrialWnd.NAME, () => ((HeroTrialWnd)Game.GetUIManager().GetWnd(HeroTrialWnd.NAME)).mHeroTrailWndComp.closeBtn.gameObject);
            Enter(true, "NPC10", PlayerGetStarWnd.NAME);
            Leave(PlayerGetStarWnd.NAME, "MainPanel/TopLeft/BtnBack");

            // The mail entry opens the mail list where the player stands.
            UICamera.Tap(MainWnd().mailBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerMailWnd.NAME), 10f));
            Leave(PlayerMailWnd.NAME, () => Wnd(PlayerMailWnd.NAME).GetComponent<PlayerMailWndComponent>().closeBtn.gameObject);
        }

        // A tap on the city where the named object shows, once the notice the login shows (which covers
        // the city) is closed by its button.
        static void TapCity(string name)
        {
            if (Game.GetUIManager().IsWndOpen(LoginNoticeWnd.NAME))
            {
                UICamera.Tap(Wnd(LoginNoticeWnd.NAME).GetComponent<LoginNoticeComponent>().sureBtn.gameObject);
            }
            // The city shows with the player's model in it.
            Assert.True(EngineLoop.RunUntil(() => GameObject.Find(name) != null && CameraWay.pCameraWay.NPC.GetComponent<AgentLocomotion>().anim != null, 10f));
            Input.Tap(Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position));
        }

        /// <summary>
        /// A tap on a building of the city, as the tests of the windows they open reach them: the building's
        /// window opens. The tap also sends the player walking to where it hit the city, a walk that goes on
        /// once the city shows again: a test ends it (WalkEnds) after closing the window.
        /// </summary>
        internal static void TapBuilding(string name, string wnd)
        {
            Stand();
            TapCity(name);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(wnd), 10f), name + " opens " + wnd);
        }

        /// <summary>
        /// A tap on a button of the main window that walks the player to its city character, whose window opens
        /// on arrival (ClickName), once the player stands: a walk sent elsewhere while one goes on is stopped.
        /// </summary>
        internal static void TapWalkButton(GameObject button)
        {
            Stand();
            UICamera.Tap(button);
        }

        static void Stand()
        {
            ReachCity();
            WalkEnds();
        }

        internal static void WalkEnds()
        {
            UnityEngine.AI.NavMeshAgent agent = CameraWay.pCameraWay.NPC.GetComponent<UnityEngine.AI.NavMeshAgent>();
            Assert.True(EngineLoop.RunUntil(() => !agent.hasPath, 10f));
        }

        [Fact]
        public void TapOnACityCharacterWalksThePlayerThereAndOpensItsWindow()
        {
            ReachCity();
            TapCity("NPC2");
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(ArenaWnd.NAME), 10f));
            Vector3 at = CameraWay.MainSceneNPCWay["NPC2"];
            Vector3 stands = CameraWay.pCameraWay.NPC.transform.localPosition;
            Assert.True(new Vector2(at.x - stands.x, at.z - stands.z).magnitude <= 3f);
            Leave(ArenaWnd.NAME, () => Wnd(ArenaWnd.NAME).GetComponent<ArenaWndComponent>().m_close);
            WalkEnds();
        }

        [Fact]
        public void TapOnTheRankBuildingOpensTheRankWindowWhoseLevelBoardListsTheRoles()
        {
            ReachCity();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            TapCity("procedure_need_rank");
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerRankingWnd.NAME), 10f));
            GameObject wnd = Wnd(PlayerRankingWnd.NAME);

            // The first board's answer shows the role's own row.
            UILabel own = wnd.transform.Find("PanelBG/Item/Item/LabelName").GetComponent<UILabel>();
            Assert.True(EngineLoop.RunUntil(() => !string.IsNullOrEmpty(own.text), 10f));
            Assert.Equal("[b]" + player.playerBaseInfo.name, own.text);

            // The level board: a ranked role's row fills once its profile is in. The test account's role is
            // the only one: first, tinted as the role's own, and shown as the leader too.
            UICamera.Tap(wnd.transform.Find("PanelLeft/Button/2").gameObject);
            Transform row = wnd.transform.Find("PanelBG/SpriteBG/List/Wrap/0");
            UILabel name = row.Find("Item/LabelName").GetComponent<UILabel>();
            Assert.True(EngineLoop.RunUntil(() => row.gameObject.activeSelf && !string.IsNullOrEmpty(name.text), 10f));
            Assert.Equal("[b]" + GameFixture.Role().Name, name.text);
            Assert.Equal("[b]" + player.level, row.Find("Item/LabelFraction1").GetComponent<UILabel>().text);
            Assert.Equal(new Color(1, 1, 0.6f, 1), row.Find("SpriteBG").GetComponent<UISprite>().color);
            Assert.False(wnd.transform.Find("PanelBG/SpriteBG/List/Wrap/1").gameObject.activeSelf);
            Assert.Equal("[b]" + GameFixture.Role().Name, wnd.transform.Find("PanelBG/SpriteBG/UnionList/HeroName").GetComponent<UILabel>().text);
            Leave(PlayerRankingWnd.NAME, "CloseBtn");

            // The tap also sent the player walking to where it hit the city; the walk goes on with the city
            // shown again and ends there.
            WalkEnds();
        }

        [Fact]
        public void TapOnTheRecruitBuildingOpensTheRecruitWindowOnceItsFunctionIsOpen()
        {
            ReachCity();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            SanGuo.DB.FunctionOpen gate = SanGuo.DB.DBStore.instance.getFunctionOpen((int)SanGuo.DB.FunctionOpen.EnumKeys.FUNCTIONOPEN_PROCEDURE_NEED_RECRUIT);
            int level = gate.OpenLevel;
            Listener heard = new Listener("MainCityTests", 1114117, SanGuo.Protocol.MSG.HERO_RECRUIT_INFO);
            try
            {
                // Its function (FunctionOpen 3) opening a level above the role's: the tap only tips.
                gate.OpenLevel = player.level + 1;
                Stand();
                TapCity("procedure_need_recruit");
                Assert.True(EngineLoop.RunUntil(() => heard.Has(1114117), 10f));
                Assert.EndsWith(gate.OpenLevel + Game.GetLanguageByKey("IngameUI0034"), (string)heard.Bodies(1114117)[0]);
                Assert.False(heard.Has(SanGuo.Protocol.MSG.HERO_RECRUIT_INFO) || Game.GetUIManager().IsWndOpen(HeroRecruitWnd.NAME));
            }
            finally
            {
                gate.OpenLevel = level;
            }

            // Open at the role's level: the recruit window on the recruit info it asks for.
            TapBuilding("procedure_need_recruit", HeroRecruitWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => heard.Has(SanGuo.Protocol.MSG.HERO_RECRUIT_INFO), 10f));
            heard.Remove();
            Leave(HeroRecruitWnd.NAME, () => ((HeroRecruitWnd)Facade.Instance.RetrieveMediator(HeroRecruitWnd.NAME)).heroRecruitWndComp.closeBtn);
            WalkEnds();
        }
    }
}

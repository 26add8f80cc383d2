using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The main city as a player goes through it: a menu entry walks the player to its character, whose
    // window opens on arrival; a window is left by its own close button.
    public static class City
    {
        public static MainSceneWndComponent Main()
        {
            return Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>();
        }

        public static GameObject Wnd(string name)
        {
            return Game.GetUIManager().GetWnd(name).WndRootGameobject;
        }

        /// <summary>
        /// A menu entry (named by its NPC key) tapped in the first or second menu: the player walks to
        /// the entry's character in the city and the character's window opens on arrival (at once when
        /// the player stands by it already).
        /// </summary>
        public static void Enter(bool second, string entry, string wnd)
        {
            Shown();
            MainSceneWndComponent main = Main();
            GameObject menu = second ? main.menuSpr2.gameObject : main.menuSpr.gameObject;
            if (!menu.activeSelf)
            {
                // (The window's Start wires its menu buttons, a frame or more after the window comes up.)
                Press(second ? main.menuBtn2 : main.menuBtn);
            }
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

        /// <summary>
        /// The button tapped once its window's component has wired it (its Start runs once the window
        /// has come up, however many frames that takes).
        /// </summary>
        public static void Press(GameObject button)
        {
            Assert.True(EngineLoop.RunUntil(() =>
            {
                UIEventListener listener = button.GetComponent<UIEventListener>();
                UIButton ngui = button.GetComponent<UIButton>();
                return (listener != null && (listener.onClick != null || listener.onPress != null)) || (ngui != null && ngui.onClick.Count > 0);
            }, 10f), button.name + " is wired");
            UICamera.Tap(button);
        }

        /// <summary>
        /// A fight whose answer the battle scene plays: its reports play to their end (each won, where won
        /// is asked) and the result window comes up with its buttons on the module's branch; returns the
        /// window's component.
        /// </summary>
        public static PVEUIResultWndComponent Played(SERVER_MODULE_ID module, bool won = true)
        {
            BattleScene battle = Game.GetScenesManager().GetBattleScene();
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME), 10f));
            Assert.True(EngineLoop.RunUntil(() => battle.AllReportsPlayed, 20f));
            if (won)
            {
                Assert.Equal(new[] { true }, battle.ReportResults);
            }
            PVEResultWnd result = null;
            Assert.True(EngineLoop.RunUntil(() => (result = CALNEREN.Patterns.Facade.Instance.RetrieveMediator(PVEResultWnd.NAME) as PVEResultWnd) != null
                && result.pveUIResultWndComp != null && result.pveUIResultWndComp.buttonPanel.activeSelf, 10f));
            Assert.Equal(module, ((PVEProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME)).openFightModule);
            return result.pveUIResultWndComp;
        }

        /// <summary>
        /// A test's cleanup where the test left the main city: the windows of the scene it was in closed, the
        /// main scene and its window back, as the next test finds them.
        /// </summary>
        public static void BackToMainScene()
        {
            if (GameFixture.InMainScene())
            {
                return;
            }
            Game.GetUIManager().CloseAllWndExceptTop();
            Game.GetScenesManager().ChangeScene(MainScene.NAME);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
            EngineLoop.RunUntil(() => GameFixture.InMainScene(), 10f);
        }

        /// <summary>Waits until the gains flying to the bag (ErrorCodeWnd's ItemCoinCollect copies) have all landed.</summary>
        public static void Landed()
        {
            GameObject flights = Wnd(ErrorCodeWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => flights.GetComponentsInChildren<ItemCoinCollectComponent>().Length == 0, 10f), "the gains land");
        }

        /// <summary>The role holds the diamonds, as its purse shows them (whatever earlier tests spent).</summary>
        public static void Diamonds(uint diamonds)
        {
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => role.Diamond = diamonds);
            ((PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.diamond = (int)diamonds;
        }

        /// <summary>The role at a level with its exp, as the server keeps it and the client shows it.</summary>
        public static void Level(int level, uint exp)
        {
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() =>
            {
                role.Level = level;
                role.Exp = exp;
            });
            PlayerBaseInfo info = ((PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo;
            info.level = level;
            info.curLevelExp = (int)exp;
            info.curLevelExpMax = SanGuo.DB.DBStore.instance.getRoleExp(level).ExpNeed;
        }

        /// <summary>The yes of the confirmation window (VIPProxy.OpenSecondaryConfirmation) once its buttons are wired.</summary>
        public static void Confirm()
        {
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME), 10f));
            Press(Wnd(PlayerTIPConfirmationWnd.NAME).transform.Find("Btn1").gameObject);
        }

        public static void Leave(string wnd, string closePath)
        {
            Leave(wnd, closePath == null ? null : (System.Func<GameObject>)(() => Wnd(wnd).transform.Find(closePath).gameObject));
        }

        /// <summary>
        /// The window's close button, which leads back to the main city; without one, the window closed.
        /// </summary>
        public static void Leave(string wnd, System.Func<GameObject> close)
        {
            if (close != null)
            {
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().GetWnd(wnd).WndRootGameobject != null && close() != null, 10f));
                Press(close());
            }
            else
            {
                Game.GetUIManager().CloseWnd(wnd);
            }
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(wnd) && GameFixture.InMainScene(), 10f), wnd + " leaves for the city");
        }

        // A tap on the city where the named object shows, once the notice the login shows (which covers
        // the city) is closed by its button.
        public static void TapCity(string name)
        {
            if (Game.GetUIManager().IsWndOpen(LoginNoticeWnd.NAME))
            {
                UICamera.Tap(City.Wnd(LoginNoticeWnd.NAME).GetComponent<LoginNoticeComponent>().sureBtn.gameObject);
            }
            // The city shows with the player's model in it.
            Assert.True(EngineLoop.RunUntil(() => GameObject.Find(name) != null && CameraWay.pCameraWay.NPC.GetComponent<AgentLocomotion>().anim != null, 10f));
            // Aimed once the camera, which eases after the player and a drag, shows the object where it showed a frame before,
            // and nothing stands before it there (the city's other players walk about).
            Vector3 seen = new Vector3(float.NaN, 0f, 0f);
            Assert.True(EngineLoop.RunUntil(() =>
            {
                Transform target = GameObject.Find(name).transform;
                Vector3 point = Camera.main.WorldToScreenPoint(target.position);
                bool still = point == seen;
                seen = point;
                RaycastHit hit;
                return still && Physics.Raycast(Camera.main.ScreenPointToRay(point), out hit) && hit.transform.IsChildOf(target);
            }, 30f));
            Input.Tap(seen);
        }

        /// <summary>
        /// A tap on a building of the city, as the tests of the windows they open reach them: the building's
        /// window opens. The tap also sends the player walking to where it hit the city, a walk that goes on
        /// once the city shows again: a test ends it (WalkEnds) after closing the window.
        /// </summary>
        public static void TapBuilding(string name, string wnd)
        {
            Stand();
            TapCity(name);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(wnd), 10f), name + " opens " + wnd);
        }

        /// <summary>
        /// A tap on a button of the main window that walks the player to its city character, whose window opens
        /// on arrival (ClickName), once the player stands: a walk sent elsewhere while one goes on is stopped.
        /// </summary>
        public static void TapWalkButton(GameObject button)
        {
            Stand();
            UICamera.Tap(button);
        }

        static void Stand()
        {
            Reach();
            WalkEnds();
        }

        /// <summary>The role logged in and the city shown with its data loaded.</summary>
        public static void Reach()
        {
            GameFixture.LogIn();
            Shown();
        }

        static void Shown()
        {
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && CameraWay.pCameraWay != null && PlayerProxy.allInitDataLoaded, 10f));
        }

        /// <summary>
        /// The player stands still: no walk left, and no other move (a roll eases out after its walk
        /// ends) between two frames, so the camera that follows the player stays where a tap is aimed.
        /// </summary>
        public static void WalkEnds()
        {
            GameObject player = CameraWay.pCameraWay.NPC;
            UnityEngine.AI.NavMeshAgent agent = player.GetComponent<UnityEngine.AI.NavMeshAgent>();
            Vector3 seen = player.transform.position;
            Assert.True(EngineLoop.RunUntil(() =>
            {
                bool still = player.transform.position == seen;
                seen = player.transform.position;
                return still && !agent.hasPath;
            }, 10f));
        }
    }
}

using System;
using System.IO;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The game as examples/Start starts it: GameEntry on a GameObject, the engine stand-in's frame loop pumped.
    public class GameFixture
    {
        public static string Root()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "SanGuo.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        public GameFixture()
        {
            string root = Root();
            EngineLoop.DataPath = Path.Combine(root, "data");
            EngineLoop.StreamingAssetsPath = Path.Combine(root, "data/StreamingAssets");
            EngineLoop.ResourcesPath = Path.Combine(root, "data/Resources");
            EngineLoop.PersistentDataPath = Path.Combine(Path.GetTempPath(), "SanGuoTests-" + Guid.NewGuid().ToString("N"));
            EngineLoop.RealTime = true;
            // The server stand-in on the port that the shipped Config.xml names, or on SANGUO_SERVER_PORT
            // with a copy of StreamingAssets whose addresses name that port.
            // The peak arena's stages last seconds (a season in minutes), unless the run names their length.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SANGUO_PEAK_STAGE_SECONDS")))
            {
                Environment.SetEnvironmentVariable("SANGUO_PEAK_STAGE_SECONDS", PeakStageSeconds.ToString());
            }
            // A guild war city's step likewise, unless the run names its length.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SANGUO_WAR_STEP_SECONDS")))
            {
                Environment.SetEnvironmentVariable("SANGUO_WAR_STEP_SECONDS", WarStepSeconds.ToString());
            }
            ServerSettings settings = ServerSettings.FromArgs(new string[0]);
            if (settings.Port != ServerSettings.DefaultPort)
            {
                string assets = Path.Combine(EngineLoop.PersistentDataPath, "StreamingAssets");
                foreach (string file in Directory.GetFiles(EngineLoop.StreamingAssetsPath, "*", SearchOption.AllDirectories))
                {
                    string to = Path.Combine(assets, Path.GetRelativePath(EngineLoop.StreamingAssetsPath, file));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.WriteAllText(to, File.ReadAllText(file).Replace(":" + ServerSettings.DefaultPort + "/", ":" + settings.Port + "/"));
                }
                EngineLoop.StreamingAssetsPath = assets;
            }
            Store = new PlayerStore(null);
            GameServer server = new GameServer(settings, Store);
            server.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            EngineLoop.Spawn<GameEntry>("GameEntry", g => { });
            LoginWndOpened = EngineLoop.RunUntil(() => Game.GetUIManager() != null && Game.GetUIManager().IsWndOpen(LoginWnd.NAME), 30f);
        }

        public static bool LoginWndOpened;
        // A peak arena stage's length: above the client's 5 seconds between progress requests.
        public const int PeakStageSeconds = 10;
        // A guild war city's step: long enough for a member to walk into the inner city and stand there.
        public const int WarStepSeconds = 15;
        // The server stand-in's player state, for tests that set a role up the way play would.
        public static PlayerStore Store;

        class TipListener : CALNEREN.Patterns.Mediator
        {
            readonly int mId;
            public object Tip;
            public int Count;
            public TipListener(int id = NotifyTypes.TipsMessage) : base("GameFixture.TipListener") { mId = id; }
            public override System.Collections.Generic.IList<int> ListNotificationInterests() { return new[] { mId }; }
            public override void HandleNotification(CALNEREN.Interfaces.INotification notification) { Tip = notification.Body; Count++; }
        }

        static bool sLoggedIn;
        public static object EmptyPasswordTip, WrongPasswordTip, RetriedTip;
        public static bool EmptyPasswordKeptPanel;
        public static string WelcomeName;

        /// <summary>A tap on a button the player sees, a frame after it shows (its panel has started).</summary>
        static void Press(GameObject button)
        {
            EngineLoop.Step();
            Assert.True(button.activeInHierarchy);
            UICamera.Tap(button);
        }

        /// <summary>
        /// The test account's role as the server stand-in keeps it.
        /// </summary>
        public static GameServerStandIn.Role Role()
        {
            return Store.Find("tester").Role;
        }

        /// <summary>
        /// The main city's level is loaded and its main window open, as a test leaves the game.
        /// </summary>
        public static bool InMainScene()
        {
            return Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME);
        }

        /// <summary>
        /// Run once for every test that needs a role in the main scene, through the login window's
        /// account panel and start panel: an empty password is refused on the panel; a wrong password is
        /// refused with its tip and the retry box, whose OK button tries again; the switch button leads back
        /// to the account panel, and the test account, unknown to the server, is registered, its role made
        /// and the main city reached; an empty role name is then refused with its tip in the error window.
        /// </summary>
        public static void LogIn()
        {
            if (sLoggedIn) return;
            sLoggedIn = true;
            LoginWnd login = (LoginWnd)Game.GetUIManager().GetWnd(LoginWnd.NAME);
            // Without a platform SDK the login window shows its account panel.
            Assert.True(EngineLoop.RunUntil(() => login.accountWndComp != null && login.accountWndComp.gameObject.activeInHierarchy, 10f));
            AccountWndComponent account = login.accountWndComp;
            LoginWndComponent start = login.loginComp;
            TipListener tips = new TipListener();
            CALNEREN.Patterns.Facade.Instance.RegisterMediator(tips);

            account.accountInput.value = "tester";
            Press(account.loginBtn);
            EmptyPasswordTip = tips.Tip;
            EmptyPasswordKeptPanel = account.gameObject.activeInHierarchy && !start.gameObject.activeInHierarchy;

            // Another player's account, typed with a wrong password.
            Store.Register("rival", "guarded");
            account.accountInput.value = "rival";
            account.passwordInput.value = "wrong";
            Press(account.loginBtn);
            Assert.True(EngineLoop.RunUntil(() => start.gameObject.activeInHierarchy && LoginWnd.selectedServer > 0, 10f));
            Press(start.enterBtn);
            Assert.True(EngineLoop.RunUntil(() => tips.Count == 2, 10f));
            WrongPasswordTip = tips.Tip;
            GameObject retry = login.tipsWnd.transform.Find("ButtonOK").gameObject;
            Assert.True(retry.activeInHierarchy);
            Press(retry);
            Assert.True(EngineLoop.RunUntil(() => tips.Count == 3, 10f));
            RetriedTip = tips.Tip;
            CALNEREN.Patterns.Facade.Instance.RemoveMediator(tips.MediatorName);
            Assert.False(Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME));

            Press(start.goSwithBtn);
            Assert.True(account.gameObject.activeInHierarchy && !start.gameObject.activeInHierarchy);
            account.accountInput.value = "tester";
            account.passwordInput.value = "secret";
            Press(account.loginBtn);
            Assert.True(EngineLoop.RunUntil(() => start.gameObject.activeInHierarchy, 10f));
            WelcomeName = start.welcomeNameLabel.text;
            Listener chapterLists = new Listener("GameFixture", SanGuo.Protocol.EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST);
            // The role's data held back after the login's answer, which starts the game loading: the main
            // city's level waits for it, then comes in and its objects start without an exception.
            Application.LogCallback exceptions = (condition, stack, type) => { if (type == LogType.Exception) CityEntryExceptions.Add(condition); };
            Application.logMessageReceived += exceptions;
            LoginHandlers.InitInfoGate.Reset();
            Press(start.enterBtn);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME), 30f));
            EngineLoop.RunSeconds(1f);
            CityWaitedForRole = !Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && CameraWay.pCameraWay == null;
            LoginHandlers.InitInfoGate.Set();
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && CameraWay.pCameraWay != null, 10f));
            EngineLoop.RunSeconds(1f);
            Application.logMessageReceived -= exceptions;
            // The game-loading bar ends with the main city's level: LoginWnd closes, the main window shows.
            EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(LoginWnd.NAME), 10f);
            LoginChapterLists = chapterLists.Heard.Count;
            chapterLists.Remove();

            // An empty role name, sent as LoginWnd sends the name on role creation, is refused with
            // its error code, which ErrorCodeWnd shows as a tip.
            ErrorCodeWndComponent errors = Game.GetUIManager().GetWnd(ErrorCodeWnd.NAME).WndRootGameobject.GetComponent<ErrorCodeWndComponent>();
            errors.ClearTipsText();
            ((GameServerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GameServerProxy.NAME)).SendReqCreateRole(1, "");
            Assert.True(EngineLoop.RunUntil(() => errors.tempTextTipsObj != null, 10f));
            EmptyNameTip = errors.tempTextTipsObj.GetComponent<TextTipsComponent>().contentLabel.text;

            // The guide, here because an open compulsory step turns other flows (the fight result) to the
            // guide: the progress asked for at login opens the level's step, whose first tip shows by
            // itself once the main city is reached; each tap on the tip moves on to the next sub-step,
            // and past the last one the step ends.
            GuideProxy guide = (GuideProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuideProxy.NAME);
            UI_GuideBottomTips tip = Game.GetUIManager().GetWnd(GuideWnd.NAME).WndRootGameobject.transform.Find("UI_BottomTips").GetComponent<UI_GuideBottomTips>();
            Assert.True(EngineLoop.RunUntil(() => tip.gameObject.activeSelf, 10f));
            TipListener shown = new TipListener(GuideRequest.RESPONSE_GUIDE);
            CALNEREN.Patterns.Facade.Instance.RegisterMediator(shown);
            for (int i = 0; i < 10 && tip.gameObject.activeSelf; i++)
            {
                GuideTrace.Add(guide.topForceGuideStep.guideID + "/" + guide.topForceGuideStep.curSubGuideID);
                Assert.Equal(Game.GetLanguageByKey("GuideTips" + guide.topForceGuideStep.curSubGuideID), tip.tipContent.text);
                UICamera.Tap(tip.bgSprite.gameObject);
            }
            guide.ReadyForGuide();
            GuideTrace.Add(guide.topForceGuideStep == null ? "ended" : "again");
            GuideShown = shown.Count;
            CALNEREN.Patterns.Facade.Instance.RemoveMediator(shown.MediatorName);

            // Another player of the server, who made a role after the test account's.
            Store.CreateRole(Store.Register("neighbour", "next door"), "Neighbour", 1);
        }

        public static string EmptyNameTip;
        public static bool CityWaitedForRole;
        public static System.Collections.Generic.List<string> CityEntryExceptions = new System.Collections.Generic.List<string>();
        // The campaign's chapter lists the client took in during the login, before any window asked.
        public static int LoginChapterLists;
        public static System.Collections.Generic.List<string> GuideTrace = new System.Collections.Generic.List<string>();
        public static int GuideShown;
    }

    [CollectionDefinition("EngineLoop")]
    public class EngineLoopCollection : ICollectionFixture<GameFixture> { }

    [Collection("EngineLoop")]
    public class StartTests
    {
        [Fact]
        public void StartRunsThroughPreloadToLoginWnd()
        {
            Assert.NotNull(SanGuo.DB.DBStore.instance);
            Assert.True(GameFixture.LoginWndOpened);
        }

        [Fact]
        public void WrongPasswordIsRefusedThenLoginCreatesRoleAndReachesMainScene()
        {
            GameFixture.LogIn();
            Assert.Equal(Game.GetLanguageByKey("LoginUI0002"), GameFixture.WrongPasswordTip);
            Assert.Equal(Game.GetLanguageByKey("LoginUI0002"), GameFixture.RetriedTip);
            Assert.Equal("tester", GameFixture.WelcomeName);
            Assert.NotNull(GameFixture.Role());
            Assert.True(Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME));
            Assert.True(!Game.GetUIManager().IsWndOpen(LoginWnd.NAME) && Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.activeInHierarchy);
        }

        [Fact]
        public void MainCityLevelWaitsForTheRolesDataAndComesInWithThePlayersModel()
        {
            GameFixture.LogIn();
            Assert.True(GameFixture.CityWaitedForRole);
            Assert.Empty(GameFixture.CityEntryExceptions);
            // The player's model, built from the role's data, shows once the login's notice over the city is closed.
            if (Game.GetUIManager().IsWndOpen(LoginNoticeWnd.NAME))
            {
                UICamera.Tap(City.Wnd(LoginNoticeWnd.NAME).GetComponent<LoginNoticeComponent>().sureBtn.gameObject);
            }
            Assert.True(EngineLoop.RunUntil(() => CameraWay.pCameraWay.NPC.GetComponent<AgentLocomotion>().anim != null, 10f));
        }

        [Fact]
        public void ATimedCallbackThatSetsItselfAgainFiresAgain()
        {
            GameFixture.LogIn();
            // As the peak arena's progress request puts itself off while it runs.
            int fired = 0;
            TimeManager.Callback again = null;
            again = () => { if (++fired == 1) Game.GetTimeManager().AddCallback(again, 0.5f); };
            Game.GetTimeManager().AddCallback(again, 0.5f);
            Assert.True(EngineLoop.RunUntil(() => fired == 2, 5f));
        }

        [Fact]
        public void EmptyPasswordIsRefusedOnTheAccountPanel()
        {
            GameFixture.LogIn();
            Assert.Equal(Game.GetLanguageByKey("LoginUI0002"), GameFixture.EmptyPasswordTip);
            Assert.True(GameFixture.EmptyPasswordKeptPanel);
        }

        [Fact]
        public void HeroPropertiesAreSummedOnceTheHomeAskedForAtLoginArrives()
        {
            GameFixture.LogIn();
            HeroProxy heroes = (HeroProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && HeroProxy.CultivateModuleBL[UpdateSytemType.UI_HOME] && heroes.HeroDataDic.Count > 0, 10f));
            foreach (RecruitHero hero in heroes.HeroDataDic.Values)
            {
                Assert.True(hero.AllProperty.ContainsKey(CommonDefine.HeroProperty.Anger));
                Assert.True(hero.AllProperty[CommonDefine.HeroProperty.HP] >= hero.HeroDB.HP);
            }
        }

        [Fact]
        public void EmptyRoleNameIsRefusedWithItsErrorTip()
        {
            GameFixture.LogIn();
            Assert.Equal(Game.GetLanguageByKey("Des0xB117"), GameFixture.EmptyNameTip);
        }
    }
}

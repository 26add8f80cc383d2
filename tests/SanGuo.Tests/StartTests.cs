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
            EngineLoop.DataPath = Path.Combine(root, "003_Battle/data");
            EngineLoop.StreamingAssetsPath = Path.Combine(root, "003_Battle/data/StreamingAssets");
            EngineLoop.ResourcesPath = Path.Combine(root, "003_Battle/data/Resources") + Path.PathSeparator + Path.Combine(root, "005_SanGuoDB/data");
            EngineLoop.PersistentDataPath = Path.Combine(Path.GetTempPath(), "SanGuoTests-" + Guid.NewGuid().ToString("N"));
            EngineLoop.RealTime = true;
            // The server stand-in on the port that the shipped Config.xml names.
            GameServer server = new GameServer(new ServerSettings(), new PlayerStore(null));
            server.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            EngineLoop.Spawn<GameEntry>("GameEntry", g => { });
            EngineLoop.RunUntil(() => Game.GetUIManager() != null && Game.GetUIManager().IsWndOpen(LoginWnd.NAME), 30f);
        }
    }

    [CollectionDefinition("EngineLoop")]
    public class EngineLoopCollection : ICollectionFixture<GameFixture> { }

    [Collection("EngineLoop")]
    public class StartTests
    {
        class TipListener : CALNEREN.Patterns.Mediator
        {
            public object Tip;
            public TipListener() : base("StartTests.TipListener") { }
            public override System.Collections.Generic.IList<int> ListNotificationInterests() { return new[] { NotifyTypes.TipsMessage }; }
            public override void HandleNotification(CALNEREN.Interfaces.INotification notification) { Tip = notification.Body; }
        }

        [Fact]
        public void StartRunsThroughPreloadToLoginWnd()
        {
            Assert.NotNull(SanGuo.DB.DBStore.instance);
            Assert.True(Game.GetUIManager().IsWndOpen(LoginWnd.NAME));
        }

        [Fact]
        public void WrongPasswordIsRefusedThenLoginCreatesRoleAndReachesMainScene()
        {
            LoginWnd login = (LoginWnd)Game.GetUIManager().GetWnd(LoginWnd.NAME);
            // As the account window does on its login button: the account to the SDK, then the login goes on.
            Game.GetSDKProxy().userID = "tester";
            Game.GetSDKProxy().password = "wrong";
            CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyTypes.LoginCallBack);
            Assert.True(EngineLoop.RunUntil(() => LoginWnd.selectedServer > 0, 10f));

            // The account is registered with another password; the login that follows registering uses the SDK's.
            TipListener tips = new TipListener();
            CALNEREN.Patterns.Facade.Instance.RegisterMediator(tips);
            login.SendRegistAccountLobby("tester", "secret", "");
            Assert.True(EngineLoop.RunUntil(() => tips.Tip != null, 10f));
            CALNEREN.Patterns.Facade.Instance.RemoveMediator(tips.MediatorName);
            Assert.Equal(Game.GetLanguageByKey("LoginUI0002"), tips.Tip);
            Assert.False(Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME));

            Game.GetSDKProxy().password = "secret";
            login.SendLoginLobby((uint)LoginWnd.selectedServer, "tester", "secret");
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME), 30f));
        }
    }
}

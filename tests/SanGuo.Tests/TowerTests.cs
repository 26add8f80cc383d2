using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Job 12: the tower window, opened from the main city's menu and fed by its proxy as the
    // program registers it, against the server stand-in.
    [Collection("EngineLoop")]
    public class TowerTests
    {
        static Listener Listen(params int[] ids)
        {
            return new Listener("TowerTests", ids);
        }

        static T Child<T>(GameObject root, string path) where T : Component
        {
            return PublicFunction.GetComponentByLocalPath<T>(root, path);
        }

        [Fact]
        public void TowerWndOpensFromTheMainSceneOnTheLayersMonstersAndLeavesForTheMainScene()
        {
            GameFixture.LogIn();
            GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            Listener window = Listen(NetEvent.S_NGAckGetStarBaseInfo);
            // The second menu's tower entry: the fade into the tower's scene, whose window asks for the layer.
            City.Enter(true, "NPC10", PlayerGetStarWnd.NAME);
            PlayerGetStarWnd wnd = null;
            Assert.True(EngineLoop.RunUntil(() =>
            {
                wnd = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd;
                return window.Heard.Count > 0 && wnd != null && wnd.WndRootGameobject != null
                    && !string.IsNullOrEmpty(Child<UILabel>(wnd.WndRootGameobject, "MainPanel/1/Name1").text);
            }, 10f));
            Facade.Instance.RemoveMediator(window.MediatorName);
            Assert.True(Game.GetScenesManager().IsSceneLoaded(GetStarScene.NAME));

            // A new role stands on layer 1 with its three monsters (Tower 11-13), in id order.
            Assert.Equal(1, proxy.mGetStarNowFloor);
            Assert.Equal(new uint[] { 11, 12, 13 }, proxy.mGetStarBaseInfo.vecMonster.ConvertAll(m => m.unMosterID).ToArray());
            GameObject root = wnd.WndRootGameobject;
            for (int i = 0; i < 3; i++)
            {
                TCurMonsterList monster = proxy.mGetStarBaseInfo.vecMonster[i];
                SanGuo.DB.Tower row = SanGuo.DB.DBStore.instance.getTower((int)monster.unMosterID);
                string slot = "MainPanel/" + (i + 1);
                Assert.True(Child<Transform>(root, slot).gameObject.activeSelf);
                Assert.Equal("[b]" + row.TypeName, Child<UILabel>(root, slot + "/Name1").text);
                // One still to fight shows its power and takes a click; a beaten one (after a sweep) does neither.
                bool open = monster.unMosterStatus == 1;
                Assert.Equal(open, Child<UILabel>(root, slot + "/Power").gameObject.activeSelf);
                Assert.Equal(open, Child<BoxCollider>(root, slot + "/BtnNPC").enabled);
                if (open)
                {
                    Assert.Equal("[b]" + row.Power, Child<UILabel>(root, slot + "/Power").text);
                }
            }

            // Its back button fades back to the main scene.
            GameObject back = Child<Transform>(root, "MainPanel/TopLeft/BtnBack").gameObject;
            UICamera.Tap(back);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME) && GameFixture.InMainScene(), 10f));
        }
    }
}

using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The tower window, opened from the main city's menu and fed by its proxy as the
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
        /// <summary>
        /// The ranking pop-up as the ranking's answer fills it, a line a rank: the role's line with its
        /// score among them; its close button closes it.
        /// </summary>
        internal static void RankShowsTheRole(System.Func<NGAckGetStarRank> ranking, uint score)
        {
            GuildWarRankWndComponent ranks = null;
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GuildWarRankWnd.NAME) && ranking() != null
                && (ranks = City.Wnd(GuildWarRankWnd.NAME).GetComponent<GuildWarRankWndComponent>()).m_rankList.text != "", 10f));
            TGetStarRank own = ranking().starrankList.Find(r => r.uid == ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.userID);
            Assert.Equal(score, own.score);
            Assert.Contains(own.rank + "  " + own.uid + "  " + score, ranks.m_rankList.text.Split('\n'));
            UICamera.Tap(ranks.m_close);
            Assert.False(Game.GetUIManager().IsWndOpen(GuildWarRankWnd.NAME));
        }

        [Fact]
        public void TowerRanksTheRoleGivesABeatenLayersAwardResetsItsLayerAndReplaysItsRecords()
        {
            GameFixture.LogIn();
            GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            GameServerStandIn.Role role = GameFixture.Role();
            uint layer = role.StarLayer;
            List<uint> beaten = new List<uint>(role.StarBeaten);
            List<GameServerStandIn.StarRecord> records = role.StarRecords;
            List<uint> gifts = role.StarGifts;
            // Layer 2 (the first beaten, its award not taken) with its first monster beaten, by a fight kept
            // as the role's records of that monster: of the lowest power and of the fewest rounds.
            byte[] report = GameServerStandIn.BattleResolver.Serialize(GameServerStandIn.BattleResolver.Resolve(role.Formation, role.Formation, true));
            GameFixture.Store.Change(() =>
            {
                role.StarLayer = 2;
                role.StarBeaten = new List<uint> { 21 };
                role.StarGifts = new List<uint>();
                role.StarRecords = new List<GameServerStandIn.StarRecord>
                {
                    new GameServerStandIn.StarRecord { Monster = 21, Type = 1, Power = 900, Rounds = 4, Report = report },
                    new GameServerStandIn.StarRecord { Monster = 21, Type = 2, Power = 900, Rounds = 4, Report = report },
                };
            });
            try
            {
                Listener info = Listen(NetEvent.S_NGAckGetStarBaseInfo);
                City.Enter(true, "NPC10", PlayerGetStarWnd.NAME);
                PlayerGetStarWnd wnd = null;
                Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null
                    && wnd.WndRootGameobject != null && info.Heard.Count > 0, 10f));
                GameObject root = wnd.WndRootGameobject;

                // The ranking button: the roles in the tower by the monsters they have beaten, the role's line among them.
                UICamera.Tap(Child<Transform>(root, "MainPanel/TopLeft/BtnLeft2").gameObject);
                RankShowsTheRole(() => proxy.mTGetStarRank, 4);

                // The awards button: a row a layer's award (TowerAward), the beaten first layer's to take;
                // its button takes it, its items reach the bag and the row shows it taken.
                PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                int held = bag.GetItemCountByID((int)GameServerStandIn.EmbattleHandlers.AwardItem);
                UICamera.Tap(Child<Transform>(root, "MainPanel/TopLeft/BtnLeft4").gameObject);
                Transform award = Child<Transform>(root, "GiftShow/PanelShow/Items/0");
                Assert.True(award.Find("BtnGetGift").gameObject.activeSelf);
                Assert.False(Child<Transform>(root, "GiftShow/PanelShow/Items/1/BtnGetGift").gameObject.activeSelf);
                UICamera.Tap(award.Find("BtnGetGift").gameObject);
                Assert.True(EngineLoop.RunUntil(() => award.Find("HasGift").gameObject.activeSelf, 10f));
                int count = SanGuo.DB.DBStore.instance.getTowerAward(1).WinAward[0].count;
                Assert.True(EngineLoop.RunUntil(() => bag.GetItemCountByID((int)GameServerStandIn.EmbattleHandlers.AwardItem) == held + count, 10f));
                UICamera.Tap(Child<Transform>(root, "GiftShow/BtnCloseGift").gameObject);

                // The reset button, confirmed, opens the layer's beaten monster again.
                info.Heard.Clear();
                UICamera.Tap(Child<Transform>(root, "Bottom/BtnDown2").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => info.Heard.Count > 0, 10f));
                info.Remove();
                Assert.Empty(role.StarBeaten);
                Assert.All(proxy.mGetStarBaseInfo.vecMonster, m => Assert.Equal(1, m.unMosterStatus));

                // The records button: the layer's log, a row a monster: monster 11's best fights, then the
                // monsters without any. The row's first replay plays the fight of the lowest power.
                UICamera.Tap(Child<Transform>(root, "MainPanel/TopLeft/BtnLeft3").gameObject);
                TopPVPRecordWndComponent log = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TopPVPRecordWnd.NAME)
                    && (log = City.Wnd(TopPVPRecordWnd.NAME).GetComponent<TopPVPRecordWndComponent>()).m_background2.activeSelf
                    && log.m_puiwarp2.maxNum == 3, 10f));
                TopPVPRecordItemGetStar row = log.m_puiwarp2.transform.GetChild(0).GetComponent<TopPVPRecordItemGetStar>();
                Assert.Equal("[b]" + role.Name, row.m_myname1.text);
                Assert.Equal("[b]900", row.m_power.text);
                Assert.Equal("[b]4", row.m_winNum.text);
                Assert.False(log.m_puiwarp2.transform.GetChild(1).GetComponent<TopPVPRecordItemGetStar>().m_labelParent.activeSelf);
                City.Press(row.m_record1);
                BattleScene battle = Game.GetScenesManager().GetBattleScene();
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME) && battle.Reports.Count > 0, 10f));
                Assert.Equal(report, battle.Reports[0]);
                // It plays to its end; its result window leads straight back to the tower, whose log opens again.
                Assert.True(EngineLoop.RunUntil(() => battle.AllReportsPlayed, 20f));
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(GetStarScene.NAME)
                    && Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME) && Game.GetUIManager().IsWndOpen(TopPVPRecordWnd.NAME)
                    && (log = City.Wnd(TopPVPRecordWnd.NAME).GetComponent<TopPVPRecordWndComponent>()).m_background2.activeSelf && log.m_puiwarp2.maxNum == 3, 10f));
                Assert.False(proxy.isShowFightReport);
                // (The tower's monsters come into its scene before the cleanup leaves it.)
                Assert.True(EngineLoop.RunUntil(() => PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/3/Hero") != null, 10f));
            }
            finally
            {
                GameFixture.Store.Change(() =>
                {
                    role.StarLayer = layer;
                    role.StarBeaten = beaten;
                    role.StarRecords = records;
                    role.StarGifts = gifts;
                });
                Game.GetUIManager().CloseWnd(PVEResultWnd.NAME);
                City.BackToMainScene();
            }
        }
    }
}

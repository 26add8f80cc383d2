using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Job 13: the invasion window and the world boss fight, each from where the game starts it,
    // through the proxies as the program registers them, against the server stand-in.
    [Collection("EngineLoop")]
    public class BossTests
    {
        static T Child<T>(GameObject root, string path) where T : Component
        {
            return PublicFunction.GetComponentByLocalPath<T>(root, path);
        }

        [Fact]
        public void BreakoutWndOpensFromTheMainSceneOnTheCastleAndTheFightsMadeInTheInvasion()
        {
            GameFixture.LogIn();
            InvadeProxy proxy = (InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
            Listener window = new Listener("BossTests", ID.ACK_INVADE_BASIC_INFO.GetMessageId(), ID.ACK_INVADE_FIGHT_AWARD_STATUS.GetMessageId());
            // The main scene's invasion button (BarbarianBase 15: open from level 1): the status, then the
            // window, which asks for the map and the fight awards on start.
            MainSceneWnd main = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
            try
            {
                // The button answers only once the login's first data are all in.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                main.ShowBarbarianBreakoutWnd(null);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME) && window.Heard.Count >= 2, 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME));

                InvadeProxy.InvadeData data = proxy.GetInvadeData;
                GameObject root = ((PlayerBreakoutWnd)Facade.Instance.RetrieveMediator(PlayerBreakoutWnd.NAME)).WndRootGameobject;
                // Closed: the castle stands whole (its most hp is BarbarianBase 3) with no wave on the map.
                Assert.Equal(InvadeProxy.InvadeData.InvadeState.close, data.GetInvadeState);
                Assert.Equal(string.Format("{0}/{1}", GameServerStandIn.BossHandlers.InvadeCastleHp, SanGuo.DB.DBStore.instance.getBarbarianBase(3).Value[0]), Child<UILabel>(root, "CityHp").text);
                Assert.Empty(data.GetMapEnemyDataDic);
                Assert.Equal("0", Child<UILabel>(root, "WaveNum").text);
                Assert.Equal(GameFixture.Role().InvadeFights.ToString(), Child<UILabel>(root, "FightNum").text);
                Assert.False(Child<Transform>(root, "AwardBtn/Tip").gameObject.activeSelf);
            }
            finally
            {
                window.Remove();
                // The window has no way back of its own: back to the main city's window.
                Game.GetUIManager().CloseWnd(PlayerBreakoutWnd.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME), 5f);
            }
        }

        [Fact]
        public void InvasionMapAddsNewWavesRecountsChangedOnesAndSumsTheEnemies()
        {
            GameFixture.LogIn();
            InvadeProxy.InvadeData data = new InvadeProxy.InvadeData();
            NGAckInvadeBasicInfo msg = new NGAckInvadeBasicInfo { castlehp = 7000, waveidx = 2 };
            msg.wave.Add(new TInvadeWave { line = 1, waveid = 1, alivecount = 3, borntime = 100 });
            msg.wave.Add(new TInvadeWave { line = 2, waveid = 2, alivecount = 5 });
            data.InitBasic(msg);
            Assert.Equal(7000, data.GetCityHp);
            Assert.Equal(10000, data.GetCityMaxHp);
            Assert.Equal(2, data.GetCurrWaveIndex);
            Assert.Equal(8, data.GetWaveNum);
            InvadeProxy.InvadeData.MapEnemyData first = data.GetMapEnemyDataDic[InvadeProxy.InvadeData.BattleLine.top][0];
            Assert.Equal(1, first.GetWaveidx);
            // A wave reaches the castle its BoomTime (Barbarian 1) after it is born.
            Assert.Equal(400, first.GetDieTime);

            // The next map: a wave already standing takes its new count, a new one joins its line and
            // one left out of the answer stays until it booms.
            msg.wave.Clear();
            msg.wave.Add(new TInvadeWave { line = 1, waveid = 1, alivecount = 1 });
            msg.wave.Add(new TInvadeWave { line = 1, waveid = 3, alivecount = 4 });
            data.InitBasic(msg);
            Assert.Equal(5, data.GetWaveNum);
            List<InvadeProxy.InvadeData.MapEnemyData> top = data.GetMapEnemyDataDic[InvadeProxy.InvadeData.BattleLine.top];
            Assert.Equal(new[] { 1, 3 }, top.ConvertAll(w => w.GetWaveidx));
            Assert.Equal(new[] { 1, 4 }, top.ConvertAll(w => w.GetAliveCount));
            Assert.Single(data.GetMapEnemyDataDic[InvadeProxy.InvadeData.BattleLine.mid]);
        }

        [Fact]
        public void InvasionWavesBoomsAndTheCastlesHpReachTheOpenWindowUnderTheIdsItHears()
        {
            GameFixture.LogIn();
            InvadeProxy proxy = (InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
            Listener opened = new Listener("BossTests", ID.ACK_INVADE_BASIC_INFO.GetMessageId());
            Listener map = new Listener("BossTests", MessageId.BARBARIAN_NPC_BUILD.GetMessageId(), MessageId.BARBARIAN_NPC_INIT.GetMessageId(), MessageId.BARBARIAN_NPC_DIE.GetMessageId());
            try
            {
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                ((MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME)).ShowBarbarianBreakoutWnd(null);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME) && opened.Heard.Count > 0, 10f));
                GameObject root = ((PlayerBreakoutWnd)Facade.Instance.RetrieveMediator(PlayerBreakoutWnd.NAME)).WndRootGameobject;

                // A map's answers on their own InvadeData: a new wave, its count changed, then its boom.
                InvadeProxy.InvadeData waves = new InvadeProxy.InvadeData();
                NGAckInvadeBasicInfo msg = new NGAckInvadeBasicInfo { castlehp = GameServerStandIn.BossHandlers.InvadeCastleHp };
                msg.wave.Add(new TInvadeWave { line = 1, waveid = 1, alivecount = 3 });
                waves.InitBasic(msg);
                msg.wave[0].alivecount = 2;
                waves.InitBasic(msg);
                NGAckInvadeWaveBoom boom = new NGAckInvadeWaveBoom { castlehp = GameServerStandIn.BossHandlers.InvadeCastleHp };
                boom.wave.Add(new InvadeWaveInfoBoom { line = 1, waveid = 1 });
                waves.InitWaveBoom(boom);
                Assert.Equal(new[] { MessageId.BARBARIAN_NPC_BUILD.GetMessageId(), MessageId.BARBARIAN_NPC_INIT.GetMessageId(), MessageId.BARBARIAN_NPC_DIE.GetMessageId() }, map.Heard.ConvertAll(n => n.ID).ToArray());
                Assert.Equal(3, ((List<HRSceneBreakoutWndComponent.SelfMapEnemyData>)map.Heard[0].Body)[0].MapEnemyData.GetAliveCount);
                Assert.Equal(2, ((List<HRSceneBreakoutWndComponent.SelfMapEnemyData>)map.Heard[1].Body)[0].MapEnemyData.GetAliveCount);
                Assert.Same(boom.wave[0], ((List<InvadeWaveInfoBoom>)map.Heard[2].Body)[0]);

                // A boom that hurts the castle: the window shows the proxy's new hp.
                proxy.GetInvadeData.InitWaveBoom(new NGAckInvadeWaveBoom { castlehp = 7000 });
                Assert.Equal(string.Format("7000/{0}", proxy.GetInvadeData.GetCityMaxHp), Child<UILabel>(root, "CityHp").text);
            }
            finally
            {
                proxy.GetInvadeData.InitWaveBoom(new NGAckInvadeWaveBoom { castlehp = GameServerStandIn.BossHandlers.InvadeCastleHp });
                opened.Remove();
                map.Remove();
                Game.GetUIManager().CloseWnd(PlayerBreakoutWnd.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME), 5f);
            }
        }

        const int BossInfo = (int)NET_ID_DEFINE.ID.AckWBossBaseInfo;
        const int BossFight = (int)NET_ID_DEFINE.ID.AckFightwbossBattleGround;

        /// <summary>
        /// The world boss window opened from the main scene's button, once its info has come.
        /// </summary>
        static GameObject OpenWorldBossWnd()
        {
            Listener info = new Listener("BossTests", BossInfo);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            ((MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME)).ShowWorldBossWnd(null);
            Assert.True(EngineLoop.RunUntil(() => info.Heard.Count > 0 && Game.GetUIManager().IsWndOpen(PlayerWorldBossWnd.NAME), 10f));
            info.Remove();
            return ((PlayerWorldBossWnd)Facade.Instance.RetrieveMediator(PlayerWorldBossWnd.NAME)).WndRootGameobject;
        }

        static void Click(GameObject root, string path)
        {
            GameObject button = Child<Transform>(root, path).gameObject;
            UICamera.Tap(button);
        }

        /// <summary>
        /// The world boss fight as the line-up window's fight button starts it, with the role's heroes.
        /// </summary>
        static NetEventData FightWorldBoss()
        {
            Listener fight = new Listener("BossTests", BossFight);
            HeroProxy heroes = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            Game.GetScenesManager().GetBattleScene().EnterWorldBoss(new List<ulong>(heroes.HeroDataDic.Keys).ConvertAll(uid => (uint)uid));
            Assert.True(EngineLoop.RunUntil(() => fight.Heard.Count > 0, 10f));
            fight.Remove();
            return (NetEventData)fight.Heard[0].Body;
        }

        static void CloseWorldBossWnds()
        {
            Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
            Game.GetUIManager().CloseWnd(PlayerWorldBossWnd.NAME);
            EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerWorldBossWnd.NAME) && !Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME), 5f);
        }

        [Fact]
        public void WorldBossFightButtonOpensTheLineUpAndAFightTakesOneOfTheFightsLeft()
        {
            GameFixture.LogIn();
            WorldBossProxy proxy = (WorldBossProxy)Facade.Instance.RetrieveProxy(WorldBossProxy.NAME);
            uint fights = GameFixture.Role().WorldBossFights;
            try
            {
                GameObject root = OpenWorldBossWnd();
                Assert.Equal(fights, proxy.GetNGAckWBossBaseInfo().remainfightcount);
                // The boss panel's fight button opens the line-up for this boss.
                Click(root, "PanelBg/Right/battleBtn");
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME), 5f));

                Listener window = new Listener("BossTests", BossInfo);
                NetEventData answer = FightWorldBoss();
                Assert.Equal(0u, answer.head.uMsgErrno);
                // The window asks for the boss again: one fight fewer.
                WorldBossProxy.ReqWBossBaseInfo();
                Assert.True(EngineLoop.RunUntil(() => window.Heard.Count > 0, 10f));
                window.Remove();
                Assert.Equal(fights - 1, proxy.GetNGAckWBossBaseInfo().remainfightcount);
            }
            finally
            {
                GameFixture.Store.Change(() => GameFixture.Role().WorldBossFights = fights);
                CloseWorldBossWnds();
            }
        }

        [Fact]
        public void WorldBossWithNoFightsLeftWarnsAtTheFightButtonAndTheServerRefusesAFight()
        {
            GameFixture.LogIn();
            uint fights = GameFixture.Role().WorldBossFights;
            Listener warn = new Listener("BossTests", NotifyDefine.MSG_WARN_INFO_SHOW);
            try
            {
                GameFixture.Store.Change(() => GameFixture.Role().WorldBossFights = 0);
                GameObject root = OpenWorldBossWnd();
                Click(root, "PanelBg/Right/battleBtn");
                EngineLoop.RunSeconds(0.5f);
                Assert.Equal(new object[] { Game.GetLanguageByKey("Des0xDC16") }, warn.Bodies(NotifyDefine.MSG_WARN_INFO_SHOW).ToArray());
                Assert.False(Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME));

                Assert.NotEqual(0u, FightWorldBoss().head.uMsgErrno);
            }
            finally
            {
                warn.Remove();
                GameFixture.Store.Change(() => GameFixture.Role().WorldBossFights = fights);
                CloseWorldBossWnds();
            }
        }

        [Fact]
        public void WorldBossIsOpenWithinItsHoursOnceItsNextOpeningHasCome()
        {
            GameFixture.LogIn();
            WorldBossProxy proxy = (WorldBossProxy)Facade.Instance.RetrieveProxy(WorldBossProxy.NAME);
            Listener info = new Listener("BossTests", BossInfo);
            WorldBossProxy.ReqWBossBaseInfo();
            Assert.True(EngineLoop.RunUntil(() => info.Heard.Count > 0, 10f));
            info.Remove();
            // No wait given by the server: open between the two times of WorldBossBase 1 (the role's
            // level passes WorldBossBase 14).
            List<int> hours = SanGuo.DB.DBStore.instance.getWorldBossBase(1).Value;
            int now = Game.GetTimeManager().serverRemainTime() % 86400;
            Assert.Equal(now >= hours[0] && now <= hours[1], proxy.GetWorldBossIsOpen());
            long next = proxy.NextOpenTime;
            try
            {
                proxy.NextOpenTime = (long)Game.GetTimeManager().serverTime + 3600;
                Assert.False(proxy.GetWorldBossIsOpen());
            }
            finally
            {
                proxy.NextOpenTime = next;
            }
        }
    }
}

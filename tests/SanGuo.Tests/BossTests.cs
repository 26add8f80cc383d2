using System.Collections.Generic;
using CALNEREN.Patterns;
using GameServerStandIn;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The invasion window, the world boss window and its fight, each from where the game starts it,
    // through the proxies as the program registers them, against the server stand-in.
    [Collection("EngineLoop")]
    public class BossTests
    {
        static T Child<T>(GameObject root, string path) where T : Component
        {
            return PublicFunction.GetComponentByLocalPath<T>(root, path);
        }

        [Fact]
        public void BreakoutWndOpensFromTheMainSceneOnTheCastleAndTheFightsMadeInTheInvasionAndTakesTheirAwards()
        {
            GameFixture.LogIn();
            InvadeProxy proxy = (InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
            Listener window = new Listener("BossTests", ID.ACK_INVADE_BASIC_INFO.GetMessageId(), ID.ACK_INVADE_FIGHT_AWARD_STATUS.GetMessageId());
            // The main scene's invasion button (BarbarianBase 15: open from level 1): the status, then the
            // window, which asks for the map and the fight awards on start.
            MainSceneWnd main = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint fights = role.InvadeFights;
            List<uint> awards = role.InvadeAwards;
            try
            {
                // Three fights made in the invasion, no fight award taken (BarbarianTimesAward: after 1 and 3).
                GameFixture.Store.Change(() =>
                {
                    role.InvadeFights = 3;
                    role.InvadeAwards = new List<uint>();
                });
                // The button answers only once the login's first data are all in.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && UIEventListener.Get(main.mMainSceneWndComp.barbarianBreakoutBtn).onClick != null, 10f));
                UICamera.Tap(main.mMainSceneWndComp.barbarianBreakoutBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME) && window.Heard.Count >= 2, 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME));

                InvadeProxy.InvadeData data = proxy.GetInvadeData;
                GameObject root = ((PlayerBreakoutWnd)Facade.Instance.RetrieveMediator(PlayerBreakoutWnd.NAME)).WndRootGameobject;
                // Closed: the castle stands whole (its most hp is BarbarianBase 3) with no wave on the map.
                Assert.Equal(InvadeProxy.InvadeData.InvadeState.close, data.GetInvadeState);
                Assert.Equal(string.Format("{0}/{1}", GameServerStandIn.BossHandlers.InvadeCastleHp, SanGuo.DB.DBStore.instance.getBarbarianBase(3).Value[0]), Child<UILabel>(root, "CityHp").text);
                Assert.Empty(data.GetMapEnemyDataDic);
                Assert.Equal("0", Child<UILabel>(root, "WaveNum").text);
                Assert.Equal("3", Child<UILabel>(root, "FightNum").text);
                // Both awards are to take: the award button takes one a tap, and its tip goes with the last.
                GameObject tip = Child<Transform>(root, "AwardBtn/Tip").gameObject;
                Assert.True(tip.activeSelf);
                UICamera.Tap(Child<Transform>(root, "AwardBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => data.GetFightAwardDic[1] == InvadeProxy.InvadeData.FightAwardEnum.Get, 10f));
                Assert.True(tip.activeSelf);
                UICamera.Tap(Child<Transform>(root, "AwardBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !tip.activeSelf, 10f));
                Assert.Equal(new List<uint>(GameServerStandIn.BossHandlers.InvadeAwardFights), role.InvadeAwards);
                // Its close button leads back to the main city.
                City.Leave(PlayerBreakoutWnd.NAME, "CloseBtn");
            }
            finally
            {
                GameFixture.Store.Change(() =>
                {
                    role.InvadeFights = fights;
                    role.InvadeAwards = awards;
                });
                window.Remove();
                LeaveBreakout();
            }
        }

        /// <summary>
        /// After a failed test: the invasion window, if still open, closed and the main city's window back.
        /// </summary>
        static void LeaveBreakout()
        {
            if (Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME))
            {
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
                MainSceneWnd main = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && UIEventListener.Get(main.mMainSceneWndComp.barbarianBreakoutBtn).onClick != null, 10f));
                UICamera.Tap(main.mMainSceneWndComp.barbarianBreakoutBtn);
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
                City.Leave(PlayerBreakoutWnd.NAME, "CloseBtn");
            }
            finally
            {
                proxy.GetInvadeData.InitWaveBoom(new NGAckInvadeWaveBoom { castlehp = GameServerStandIn.BossHandlers.InvadeCastleHp });
                opened.Remove();
                map.Remove();
                LeaveBreakout();
            }
        }

        [Fact]
        public void InvasionOpenedInTheGuildLobbyIsFoughtFromAWaveOnItsMapADeadHeroRevivedAndAWinTakingABarbarianOffTheWave()
        {
            LeagueTests.InGuild();
            InvadeProxy proxy = (InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint fights = role.InvadeFights, diamonds = role.Diamond;
            string lineUp = ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.userID + "InvadeForm";
            Listener heard = new Listener("BossTests", InvadeProto.ACK_INVADE_OPEN, ID.ACK_INVADE_BASIC_INFO.GetMessageId(), ID.ACK_INVADE_WAVE_INFO.GetMessageId());
            try
            {
                // The guild lobby's button opens the invasion; its invasion button shows it, with a
                // wave of the shipped Barbarian rows on each line.
                NewGuildPreLobbyComponent lobby = LeagueTests.OpenLobby();
                City.Press(lobby.transform.Find("MainWnd/entranceBtns/OpenInvadeBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => heard.Has(InvadeProto.ACK_INVADE_OPEN), 10f));
                Assert.Equal(InvadeProxy.InvadeData.InvadeState.underway, proxy.GetInvadeData.GetInvadeState);
                heard.Heard.Clear();
                City.Press(lobby.transform.Find("MainWnd/entranceBtns/InvadeBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME) && heard.Has(ID.ACK_INVADE_BASIC_INFO.GetMessageId()), 10f));
                GameObject root = ((PlayerBreakoutWnd)Facade.Instance.RetrieveMediator(PlayerBreakoutWnd.NAME)).WndRootGameobject;
                Assert.Equal("13", Child<UILabel>(root, "WaveNum").text);
                Assert.Equal("3", Child<UILabel>(root, "Lines/1/Enemy_1_1/Count").text);

                // A tap on the wave lists its barbarians; the first one's attack button opens the line-up
                // against its units, with the main formation's heroes placed but for a dead one.
                UICamera.Tap(Child<Transform>(root, "Lines/1/Enemy_1_1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => heard.Has(ID.ACK_INVADE_WAVE_INFO.GetMessageId()), 10f));
                Transform grid = Child<Transform>(root, "NPCWnd/Grid");
                Assert.True(grid.parent.gameObject.activeSelf);
                Assert.Equal(3, grid.childCount);
                // A hero an earlier fight of the invasion left dead (as a lost fight leaves it).
                uint dead = GameServerStandIn.HeroHandlers.Heroes(role)[0].Tid;
                GameFixture.Store.Change(() =>
                {
                    role.InvadeDead[dead] = GameServerStandIn.PlayerStore.Now();
                    role.Diamond = 100;
                });
                ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.diamond = 100;
                UICamera.Tap(grid.GetChild(0).Find("Atk").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(AttackEmbattleWnd.NAME), 10f));
                AttackEmbattleWnd embattle = (AttackEmbattleWnd)Facade.Instance.RetrieveMediator(AttackEmbattleWnd.NAME);
                GameObject wnd = embattle.WndRootGameobject;
                List<ulong> placed = GameServerStandIn.HeroHandlers.Form(role, GameServerStandIn.HeroHandlers.MainForm).Ids;
                for (int i = 0; i < 6; i++)
                {
                    Assert.Equal(placed[i] == dead ? 0 : placed[i], Child<EmbattleFormationPos>(wnd, "Attack/Hero_" + (i + 1)).muid);
                }
                Assert.NotNull(Child<EmbattleFormationPos>(wnd, "Defend/Hero_1").item);
                // The pre-battle names the dead hero: the revive-all button asks BarbarianBase 6's diamonds
                // for it and, confirmed, revives it.
                Assert.Equal("[b]" + GameServerStandIn.BossHandlers.InvadeReviveDiamonds, Child<UILabel>(wnd, "MainPal/AllResurgenceBtn/Gold").text);
                Listener revived = new Listener("BossTests", InvadeProto.ACK_INVADE_BATTLE_BUY_ALIVE);
                UICamera.Tap(Child<Transform>(wnd, "MainPal/AllResurgenceBtn/AllResurgenceBtn").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => revived.Heard.Count > 0, 10f));
                revived.Remove();
                Assert.Empty(role.InvadeDead);
                Assert.Equal(100u - GameServerStandIn.BossHandlers.InvadeReviveDiamonds, role.Diamond);
                Assert.False(proxy.GetInvadeData.GetHeroDataList.Exists(h => h.GetDie));

                // Its fight button: the barbarian's report plays and is committed; the result's continue
                // leads back to the map, the wave a barbarian fewer and the fight counted.
                // With a hero fewer than the line-up takes (the revived one not placed) it asks first.
                City.Press(Child<Transform>(wnd, "MainPal/ChallengeBtn").gameObject);
                City.Confirm();
                PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE);
                heard.Heard.Clear();
                UICamera.Tap(result.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME) && heard.Has(ID.ACK_INVADE_BASIC_INFO.GetMessageId()), 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(AttackEmbattleWnd.NAME));
                Assert.False(Game.GetUIManager().IsOpenModelWnd());
                root = ((PlayerBreakoutWnd)Facade.Instance.RetrieveMediator(PlayerBreakoutWnd.NAME)).WndRootGameobject;
                Assert.Equal("2", Child<UILabel>(root, "Lines/1/Enemy_1_1/Count").text);
                Assert.Equal("12", Child<UILabel>(root, "WaveNum").text);
                Assert.Equal(fights + 1, role.InvadeFights);
                Assert.True(EngineLoop.RunUntil(() => Child<UILabel>(root, "FightNum").text == (fights + 1).ToString(), 10f));
                City.Leave(PlayerBreakoutWnd.NAME, "CloseBtn");
            }
            finally
            {
                heard.Remove();
                GameFixture.Store.Change(() =>
                {
                    role.InvadeWaves.Clear();
                    role.InvadeBattle = null;
                    role.InvadeFights = fights;
                    role.InvadeDead.Clear();
                    role.Diamond = diamonds;
                });
                PlayerPrefs.DeleteKey(lineUp);
                Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME);
                LeaveBreakout();
            }
        }

        [Fact]
        public void InvasionMapShowsTheDefendingFriendsAndTheDamageRankFightsAnEventBarbarianAndIsLeft()
        {
            LeagueTests.InGuild();
            InvadeProxy proxy = (InvadeProxy)Facade.Instance.RetrieveProxy(InvadeProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint fights = role.InvadeFights, damage = role.InvadeDamage;
            uint self = ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.userID;
            // A friend who has fought in the invasion and dealt more damage than the role will.
            GameServerStandIn.Account guard = GameFixture.Store.Register("guard", "secret");
            GameFixture.Store.CreateRole(guard, "Guard", 1);
            GameFixture.Store.Change(() =>
            {
                guard.Role.InvadeFights = 2;
                guard.Role.InvadeDamage = 1000000;
                guard.Role.Friends.Add(self);
                role.Friends.Add(guard.UserID);
                role.InvadeDamage = 0;
            });
            Listener heard = new Listener("BossTests", InvadeProto.ACK_INVADE_OPEN, ID.ACK_INVADE_BASIC_INFO.GetMessageId(), InvadeProto.ACK_INVADE_ENEMY_EVENT_INFO);
            try
            {
                NewGuildPreLobbyComponent lobby = LeagueTests.OpenLobby();
                City.Press(lobby.transform.Find("MainWnd/entranceBtns/OpenInvadeBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => heard.Has(InvadeProto.ACK_INVADE_OPEN), 10f));
                City.Press(lobby.transform.Find("MainWnd/entranceBtns/InvadeBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME) && heard.Has(ID.ACK_INVADE_BASIC_INFO.GetMessageId()), 10f));
                GameObject root = City.Wnd(PlayerBreakoutWnd.NAME);

                // The guard button: the details window's garrison shows the defending friend.
                City.Press(root.transform.Find("GuardBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(BarbarianBreakoutDetailesWnd.NAME)
                    && Child<UILabel>(City.Wnd(BarbarianBreakoutDetailesWnd.NAME), "Garrison/Scroll/Wrap/Row0/Item/LabelName").text == "[b]Guard", 10f));
                GameObject details = City.Wnd(BarbarianBreakoutDetailesWnd.NAME);
                Assert.False(Child<Transform>(details, "KillList").gameObject.activeSelf);
                Assert.True(Child<Transform>(details, "Garrison").gameObject.activeSelf);
                Assert.False(Child<Transform>(details, "Garrison/Scroll/Wrap/Row1").gameObject.activeSelf);
                Assert.Equal(1, proxy.GetInvadeData.GetFriendNum);
                City.Press(Child<Transform>(details, "Garrison/CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(BarbarianBreakoutDetailesWnd.NAME));

                // The event button lists the event barbarians (BarbarianMonster rows, named from them); the
                // first one's attack opens the line-up, whose fight plays and is committed.
                City.Press(root.transform.Find("EventBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => heard.Has(InvadeProto.ACK_INVADE_ENEMY_EVENT_INFO), 10f));
                Transform grid = Child<Transform>(root, "NPCWnd/Grid");
                Assert.Equal(GameServerStandIn.BossHandlers.InvadeEventMonsters.Length, grid.childCount);
                Assert.Equal("[b]" + Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getBarbarianMonster(3).Name), Child<UILabel>(grid.GetChild(0).gameObject, "Name").text);
                UICamera.Tap(grid.GetChild(0).Find("Atk").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(AttackEmbattleWnd.NAME), 10f));
                GameObject wnd = ((AttackEmbattleWnd)Facade.Instance.RetrieveMediator(AttackEmbattleWnd.NAME)).WndRootGameobject;
                // The fight button; with fewer heroes placed than the line-up takes it asks first.
                City.Press(Child<Transform>(wnd, "MainPal/ChallengeBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME) || Game.GetUIManager().IsWndOpen(InvadeBattleWnd.NAME), 10f));
                if (Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME))
                {
                    City.Confirm();
                }
                PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE);
                heard.Heard.Clear();
                UICamera.Tap(result.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME) && heard.Has(ID.ACK_INVADE_BASIC_INFO.GetMessageId()), 10f));
                Assert.Equal(new List<uint> { 1, 2 }, role.InvadeEvents);
                Assert.True(role.InvadeDamage > 0);
                root = City.Wnd(PlayerBreakoutWnd.NAME);
                heard.Heard.Clear();
                City.Press(root.transform.Find("EventBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => heard.Has(InvadeProto.ACK_INVADE_ENEMY_EVENT_INFO) && Child<Transform>(root, "NPCWnd/Grid").childCount == 2, 10f));

                // The rank button: the kill list by damage, the friend first and the role second with its damage.
                heard.Heard.Clear();
                City.Press(root.transform.Find("RankBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(BarbarianBreakoutDetailesWnd.NAME)
                    && Child<UILabel>(City.Wnd(BarbarianBreakoutDetailesWnd.NAME), "KillList/Scroll/Wrap/Row1/Item/LabelName").text == "[b]" + role.Name, 10f));
                details = City.Wnd(BarbarianBreakoutDetailesWnd.NAME);
                Assert.Equal("[b]Guard", Child<UILabel>(details, "KillList/Scroll/Wrap/Row0/Item/LabelName").text);
                Assert.Equal("[b]" + role.Name, Child<UILabel>(details, "KillList/Scroll/Wrap/Row1/Item/LabelName").text);
                Assert.Equal("Sanguo_UI_Bleitai_nb2", Child<UISprite>(details, "KillList/Scroll/Wrap/Row1/Item/SpriteTop").spriteName);
                Assert.Equal("[b]2", Child<UILabel>(details, "KillList/MySelf/Item/LabelTop").text);
                Assert.Equal("[b]" + role.InvadeDamage, Child<UILabel>(details, "KillList/MySelf/Item/killValue").text);
                City.Press(Child<Transform>(details, "KillList/CloseBtn").gameObject);

                // The close button leaves the invasion: its answer takes the role out of it.
                Assert.True(proxy.GetInvadeData.GetIsJoin);
                City.Leave(PlayerBreakoutWnd.NAME, "CloseBtn");
                Assert.True(EngineLoop.RunUntil(() => !proxy.GetInvadeData.GetIsJoin, 10f));
            }
            finally
            {
                heard.Remove();
                GameFixture.Store.Change(() =>
                {
                    role.InvadeWaves.Clear();
                    role.InvadeEvents.Clear();
                    role.InvadeBattle = null;
                    role.InvadeFights = fights;
                    role.InvadeDamage = damage;
                    role.InvadeDead.Clear();
                    role.Friends.Remove(guard.UserID);
                });
                Game.GetUIManager().CloseWnd(BarbarianBreakoutDetailesWnd.NAME);
                Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME);
                LeaveBreakout();
                City.BackToMainScene();
            }
        }

        const int BossInfo = (int)NET_ID_DEFINE.ID.AckWBossBaseInfo;
        const int BossFight = (int)NET_ID_DEFINE.ID.AckFightwbossBattleGround;

        /// <summary>
        /// The client's clock at the given second of the game's day (of the day before when that is
        /// later than now), as the server's keep-alive answer sets it.
        /// </summary>
        static void ClockAt(int second)
        {
            // The keep-alive's answer sets the clock to the server's: one is sent and answered now, the next goes 30 s later.
            Listener alive = new Listener("BossTests", MsgID.MsgIDNotifyKeepAlive);
            Game.GetNetManager().StartKeepAlive();
            Assert.True(EngineLoop.RunUntil(() => alive.Heard.Count > 0, 10f));
            alive.Remove();
            TimeManager time = Game.GetTimeManager();
            double at = time.serverTime - time.serverRemainTime() + second;
            if (at > time.serverTime)
            {
                at -= 86400;
            }
            time.UpdateServerTime((uint)at);
        }

        /// <summary>
        /// The world boss window opened from the main city's button, once its info has come.
        /// </summary>
        static GameObject OpenWorldBossWnd()
        {
            Listener info = new Listener("BossTests", BossInfo);
            MainSceneWnd main = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && UIEventListener.Get(main.mMainSceneWndComp.worldBossBtn).onClick != null, 10f));
            UICamera.Tap(main.mMainSceneWndComp.worldBossBtn);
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
            Game.GetTimeManager().UpdateServerTime(PlayerStore.Now());
        }

        [Fact]
        public void WorldBossWndCountsDownToItsHoursAndThenShowsTheBoss()
        {
            GameFixture.LogIn();
            WorldBossProxy proxy = (WorldBossProxy)Facade.Instance.RetrieveProxy(WorldBossProxy.NAME);
            // WorldBossBase 1: the hours of the day the boss stands (WorldBossBase 14: open from level 1).
            List<int> hours = SanGuo.DB.DBStore.instance.getWorldBossBase(1).Value;
            try
            {
                // Two seconds before them the ready panel counts down to the opening.
                ClockAt(hours[0] - 2);
                GameObject root = OpenWorldBossWnd();
                GameObject bossPanel = Child<Transform>(root, "PanelBg").gameObject;
                GameObject readyPanel = Child<Transform>(root, "PanelReady").gameObject;
                Assert.False(bossPanel.activeSelf);
                Assert.True(readyPanel.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => !string.IsNullOrEmpty(Child<UILabel>(root, "PanelReady/ReadyLab").text), 1f));

                // At its end the window asks again and shows the boss with its hp and the role's fights left.
                Assert.True(EngineLoop.RunUntil(() => bossPanel.activeSelf && !readyPanel.activeSelf, 5f));
                NGAckWBossBaseInfo info = proxy.GetNGAckWBossBaseInfo();
                Assert.Equal("[b]" + GameFixture.Role().WorldBossFights, Child<UILabel>(root, "PanelBg/Right/Lesstime").text);
                Assert.Equal(string.Format("[b]{0}/{1}", info.hp, info.orihp), Child<UILabel>(root, "PanelBg/HPLabel").text);
                Click(root, "CloseBtn");
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerWorldBossWnd.NAME), 5f));
            }
            finally
            {
                CloseWorldBossWnds();
            }
        }

        [Fact]
        public void WorldBossIsFoughtTwiceFromItsLineUpEachReportPlayedAndCommittedTakingItsDamageFromTheBoss()
        {
            GameFixture.LogIn();
            WorldBossProxy proxy = (WorldBossProxy)Facade.Instance.RetrieveProxy(WorldBossProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint fights = role.WorldBossFights;
            uint damage = role.WorldBossDamage;
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            string lineUp = string.Format("{0}{1}", player.playerBaseInfo.userID, (int)EmbattleProxy.EmbattleType.WorldBoss + 1);
            try
            {
                ClockAt(SanGuo.DB.DBStore.instance.getWorldBossBase(1).Value[0] + 1800);
                GameObject root = OpenWorldBossWnd();
                uint total = damage;
                for (int fight = 1; fight <= 2; fight++)
                {
                    uint hp = proxy.GetNGAckWBossBaseInfo().hp;
                    // The boss panel's fight button opens the line-up for this boss on its attack panel,
                    // with the main formation's heroes placed (then with the line-up kept for the boss).
                    Click(root, "PanelBg/Right/battleBtn");
                    EmbattleSceneWnd embattle = null;
                    Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME)
                        && (embattle = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd).mEmbattleSceneWndCom != null, 5f));
                    NEWEmbattleWndComponent wnd = embattle.mEmbattleSceneWndCom;
                    Assert.Equal(EmbattleProxy.EmbattleType.WorldBoss, wnd.embattleType);
                    Assert.True(Child<Transform>(wnd.gameObject, "AttackWnd").gameObject.activeSelf);
                    if (fight == 1)
                    {
                        Assert.Equal(GameServerStandIn.HeroHandlers.Form(role, GameServerStandIn.HeroHandlers.MainForm).Ids, System.Array.ConvertAll(wnd.efp, p => p.muid));
                        // A hero dragged onto an empty slot fights there: the fight button keeps the
                        // line-up for this boss.
                        EmbattleFormationPos from = System.Array.Find(wnd.efp, p => p.muid != 0);
                        EmbattleFormationPos to = System.Array.FindLast(wnd.efp, p => p.muid == 0);
                        ulong uid = from.muid;
                        UICamera.Drag(from.gameObject, new Vector2(120, 0), to.gameObject);
                        Assert.Equal(uid, to.muid);
                        UICamera.Tap(wnd.combatBtn);
                        Assert.Equal(uid.ToString(), PlayerPrefs.GetString(lineUp).Split(',')[to.pos - 1]);
                    }
                    else
                    {
                        Assert.Equal(PlayerPrefs.GetString(lineUp), string.Join(",", System.Array.ConvertAll(wnd.efp, p => p.muid.ToString())));
                        UICamera.Tap(wnd.combatBtn);
                    }

                    // The fight's report plays to its end and is committed: the result window shows the
                    // world boss's result, whose continue leads back to the boss, lower by the damage the
                    // report carries, with one fight fewer.
                    PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS, false);
                    SanGuo.Battle.Report report;
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Game.GetScenesManager().GetBattleScene().Reports[0]))
                    {
                        report = (SanGuo.Battle.Report)new SanGuo.Battle.BattleSerializer().Deserialize(ms, null, typeof(SanGuo.Battle.Report));
                    }
                    uint dealt = 0;
                    report.stats.stats.ForEach(u => dealt += report.matchs[0].forms[0].units.Contains(u.unit) ? u.hurt_hp : 0);
                    Assert.True(dealt > 0);
                    total += dealt;
                    // Its damage counter shows, then reaches the self side's total in the played report.
                    Assert.True(result.worldBossDemageObj.activeInHierarchy);
                    Assert.True(EngineLoop.RunUntil(() => result.worldBossDemageLabel.text == "[b][i]" + dealt, 5f));
                    Listener info = new Listener("BossTests", BossInfo);
                    UICamera.Tap(result.nextCoustomBtn.gameObject);
                    Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && Game.GetUIManager().IsWndOpen(PlayerWorldBossWnd.NAME) && info.Heard.Count > 0, 10f));
                    info.Remove();
                    root = ((PlayerWorldBossWnd)Facade.Instance.RetrieveMediator(PlayerWorldBossWnd.NAME)).WndRootGameobject;
                    Assert.Equal(hp - dealt, proxy.GetNGAckWBossBaseInfo().hp);
                    Assert.Equal(total, proxy.GetNGAckWBossBaseInfo().curDamage);
                    Assert.Equal("[b]" + (fights - fight), Child<UILabel>(root, "PanelBg/Right/Lesstime").text);
                    Assert.Equal(string.Format("[b]{0}/{1}", hp - dealt, GameServerStandIn.BossHandlers.WorldBossHp), Child<UILabel>(root, "PanelBg/HPLabel").text);
                }
                Click(root, "CloseBtn");
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerWorldBossWnd.NAME), 5f));
            }
            finally
            {
                GameFixture.Store.Change(() =>
                {
                    role.WorldBossFights = fights;
                    role.WorldBossDamage = damage;
                });
                PlayerPrefs.DeleteKey(lineUp);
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
                ClockAt(SanGuo.DB.DBStore.instance.getWorldBossBase(1).Value[0] + 1800);
                GameObject root = OpenWorldBossWnd();
                Click(root, "PanelBg/Right/battleBtn");
                EngineLoop.RunSeconds(0.5f);
                Assert.Equal(new object[] { Game.GetLanguageByKey("Des0xDC16") }, warn.Bodies(NotifyDefine.MSG_WARN_INFO_SHOW).ToArray());
                Assert.False(Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME));

                // Sent without the window (which asks for none), the fight is refused.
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
            GameObject root = OpenWorldBossWnd();
            Click(root, "CloseBtn");
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerWorldBossWnd.NAME), 5f));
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
        [Fact]
        public void WorldBossRanksTheDamageSellsAFightOnceAndGivesTheRewardOfTheLevelTheRoleHurt()
        {
            GameFixture.LogIn();
            WorldBossProxy proxy = (WorldBossProxy)Facade.Instance.RetrieveProxy(WorldBossProxy.NAME);
            PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint fights = role.WorldBossFights, damage = role.WorldBossDamage, buys = role.WorldBossBuys, diamonds = role.Diamond;
            List<uint> rewards = role.WorldBossRewards;
            try
            {
                // The boss hurt by the role's fights, none of its fights bought yet.
                GameFixture.Store.Change(() =>
                {
                    role.WorldBossDamage = 5000;
                    role.WorldBossBuys = 0;
                    role.WorldBossRewards = new List<uint>();
                    role.Diamond = 100;
                });
                ClockAt(SanGuo.DB.DBStore.instance.getWorldBossBase(1).Value[0] + 1800);
                GameObject root = OpenWorldBossWnd();

                // The ranking button: the roles by the damage they did, the role's own row with its damage.
                Click(root, "PanelBg/Right/TopLeft/BtnLeft2");
                Assert.True(EngineLoop.RunUntil(() => Child<Transform>(root, "RankShow").gameObject.activeSelf, 10f));
                Assert.Equal(5000u, proxy.SelfWorldBossRankInfo.Score);
                Assert.Equal("[b]5000", Child<UILabel>(root, "RankShow/PanelRankBg/Item/LabelFraction").text);
                Assert.Equal("[b]" + role.Name, Child<UILabel>(root, "RankShow/PanelRankBg/Item/LabelName").text);
                Click(root, "RankShow/BtnCloseRank");
                Assert.False(Child<Transform>(root, "RankShow").gameObject.activeSelf);

                // The buy button, confirmed, buys a fight for WorldBossBase 902's first price: one more shown.
                // The next, with fewer diamonds than its price, is refused with its tip.
                Click(root, "PanelBg/Right/BtnBuyTime");
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => Child<UILabel>(root, "PanelBg/Right/Lesstime").text == "[b]" + (fights + 1), 10f));
                Assert.Equal(100u - (uint)SanGuo.DB.DBStore.instance.getWorldBossBase(902).Value[0], role.Diamond);
                GameFixture.Store.Change(() => role.Diamond = 5);
                ArenaTests.RefusedForWantOfDiamonds(Child<Transform>(root, "PanelBg/Right/BtnBuyTime").gameObject);
                Assert.Equal(fights + 1, role.WorldBossFights);

                // The rewards button: the boss level's reward (WorldBossLevelRewardShow 1) to take; its button
                // takes it, its items reach the bag and the row shows it taken.
                int held = bag.GetItemCountByID((int)GameServerStandIn.BossHandlers.WorldBossRewardItem);
                Click(root, "PanelBg/Right/TopLeft/BtnLeft3");
                GameObject row = Child<Transform>(root, "GiftShow/PanelShow/Items/0").gameObject;
                Assert.True(row.transform.Find("BtnGetGift").gameObject.activeSelf);
                UICamera.Tap(row.transform.Find("BtnGetGift").gameObject);
                Assert.True(EngineLoop.RunUntil(() => row.transform.Find("HasGift").gameObject.activeSelf, 10f));
                Assert.False(row.transform.Find("BtnGetGift").gameObject.activeSelf);
                int count = SanGuo.DB.DBStore.instance.getWorldBossLevelRewardShow(1).ServerReward[0].count;
                Assert.True(EngineLoop.RunUntil(() => bag.GetItemCountByID((int)GameServerStandIn.BossHandlers.WorldBossRewardItem) == held + count, 10f));
                Click(root, "GiftShow/BtnCloseGift");
                Click(root, "CloseBtn");
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerWorldBossWnd.NAME), 5f));
            }
            finally
            {
                GameFixture.Store.Change(() =>
                {
                    role.WorldBossFights = fights;
                    role.WorldBossDamage = damage;
                    role.WorldBossBuys = buys;
                    role.WorldBossRewards = rewards;
                    role.Diamond = diamonds;
                });
                CloseWorldBossWnds();
            }
        }
    }
}

using System.Collections.Generic;
using CALNEREN.Patterns;
using GameServerStandIn;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    [Collection("EngineLoop")]
    public class PveTests
    {
        static PVEProxy Pve()
        {
            return Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        }

        /// <summary>
        /// The chapter list as the world map asks for it after a fight.
        /// </summary>
        internal static NGAckChapterList ChapterList()
        {
            PVEProxy pve = Pve();
            pve.SendReqChapterList(true);
            Assert.True(EngineLoop.RunUntil(() => !pve.shouldRefresh, 10f));
            return pve.GetPVEData();
        }

        /// <summary>
        /// The world map as the main city's campaign building opens it, a region of the map tapped where
        /// the map's camera shows it and its chapter point pressed: the chapter's stage window on its
        /// newest open stage.
        /// </summary>
        internal static ChapterSceneWndComponent OpenStage()
        {
            bool opened = !Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME);
            if (opened)
            {
                City.TapBuilding("procedure_need_fight", PVEUIWnd.NAME);
            }
            PVEUIWnd map = null;
            Assert.True(EngineLoop.RunUntil(() => (map = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd) != null && map.WndRootGameobject != null, 10f));
            GameObject root = map.WndRootGameobject;
            GameObject point = root.GetComponent<PVEUIWndComponent>().chapterPoints[0];
            Assert.True(!opened || !point.activeSelf);
            // The map takes taps once its view has drawn it (on the map's own layer).
            Transform region = root.transform.Find("Map/1");
            Assert.True(EngineLoop.RunUntil(() => region.gameObject.layer == LayerMask.NameToLayer("PVEMap"), 10f));
            Input.Tap(root.transform.Find("Map/Camera").GetComponent<Camera>().WorldToScreenPoint(region.position));
            Assert.True(EngineLoop.RunUntil(() => point.activeSelf, 10f));
            UICamera.Tap(point);
            PVESceneWnd wnd = null;
            ChapterSceneWndComponent stage = null;
            Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd) != null
                && wnd.pveSceneWndComp != null && wnd.pveSceneWndComp.chapterSceneWnd.activeSelf
                && UIEventListener.Get((stage = wnd.pveSceneWndComp.chapterSceneWnd.GetComponent<ChapterSceneWndComponent>()).battleBtn.gameObject).onClick != null, 10f));
            return stage;
        }

        /// <summary>
        /// The stage window's fight button: the formation window on that stage.
        /// </summary>
        internal static NEWEmbattleWndComponent OpenFormation(ChapterSceneWndComponent stage)
        {
            UICamera.Tap(stage.battleBtn.gameObject);
            EmbattleSceneWnd wnd = null;
            Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                && wnd.mEmbattleSceneWndCom != null, 10f));
            Assert.Equal(EmbattleProxy.EmbattleType.PVE, wnd.mEmbattleSceneWndCom.embattleType);
            return wnd.mEmbattleSceneWndCom;
        }

        /// <summary>
        /// The formation window's fight button: the friend form's answer turns to the fight, whose
        /// report plays in the battle scene to the result window, which lists the stage's coins the win
        /// gave; its continue goes back to the world map, the stage and formation windows still open above it.
        /// </summary>
        static void Fight(NEWEmbattleWndComponent formation)
        {
            Role role = GameFixture.Role();
            uint silver = role.Silver;
            UICamera.Tap(formation.combatBtn);
            PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_CARBON);
            Assert.Equal(3, Pve().battleReultInfo.star);
            // The win title shows the three stars flown in.
            Assert.Contains(Object.FindObjectsOfType<BattleResultWinComponent>(), w => w.flyStar != null
                && System.Array.FindAll(w.flyStar.stars, s => s.activeSelf).Length == 3);
            Assert.True(result.bgSprite.gameObject.activeSelf);
            LeaderExp(result);
            Assert.Equal(silver + PveHandlers.SceneCoins, role.Silver);
            Assert.Equal((int)role.Silver, (Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy).silver);
            UIIconManager coins = Assert.Single(result.rewardAttachObj.GetComponentsInChildren<UIIconManager>());
            Assert.Equal(PveHandlers.SceneCoin.ToString(), coins.name);
            Assert.Equal("[b]" + PveHandlers.SceneCoins + "[-]", coins.quantity.text);
            // The statistics button shows what each side's units dealt and healed, its close hides them.
            City.Press(result.statisticsBtn.gameObject);
            BattleStatisticsComponent stats = result.statisticsPanel.GetComponent<BattleStatisticsComponent>();
            Assert.True(stats.gameObject.activeSelf);
            Assert.Equal(Pve().fightStats.selfUnitStatsList.Count, stats.selfStats.text.Split('\n').Length);
            Assert.StartsWith("[b]1  " + Pve().fightStats.enemyUnitStatsList[0].atk + "  ", stats.enemyStats.text);
            City.Press(stats.close);
            Assert.False(stats.gameObject.activeSelf);
            UICamera.Tap(result.nextCoustomBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME) && !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME), 10f));
            Assert.True(Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME) && Game.GetUIManager().IsWndOpen(PVESceneWnd.NAME));
        }

        /// <summary>
        /// A campaign (or activity) win's leader exp bar fills from the role's exp before the fight to its exp now,
        /// which the stage's stamina gave (exp); at the last level (RoleBase 1) the role's exp shows full. Where the
        /// role levelled up, the bar's end opens the level-up popup, closed by its button.
        /// </summary>
        internal static void LeaderExp(PVEUIResultWndComponent result, uint exp = PveHandlers.SceneStamina * PveHandlers.ExpPerStamina)
        {
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PVEProxy.BattleResultInfo.HeroInfo leader = Pve().battleReultInfo.leader;
            Assert.Equal(new[] { (uint)player.level, (uint)player.curLevelExp }, new[] { leader.curLevel, leader.curExp });
            Assert.Equal(GameFixture.Role().Level, player.level);
            Assert.True(leader.curLevel > leader.lastLevel || leader.curExp == (leader.curLevel == TaskHandlers.MaxLevel ? leader.curMaxExp : leader.lastExp + exp));
            UIProgressBar bar = result.leaderAttachObj.GetComponentInChildren<BattleHeroExpProgress>().progress;
            Assert.True(EngineLoop.RunUntil(() => bar.value == (float)leader.curExp / leader.curMaxExp, 10f));
            if (leader.curLevel > leader.lastLevel)
            {
                LevelUpClosed(leader.lastLevel, leader.curLevel);
            }
        }

        /// <summary>The level-up popup, from the level before to the level now, closed by its button.</summary>
        static void LevelUpClosed(uint from, uint to)
        {
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME), 10f));
            UI_UpgradeWnd popup = BaseWnd.GetWndByName(UpgradeWnd.NAME).WndRootGameobject.GetComponent<UI_UpgradeWnd>();
            Assert.Equal("[b]" + from + " → " + to, popup.levelLabel.text);
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(popup.closeBtn).onClick != null, 10f));
            UICamera.Tap(popup.closeBtn);
            Assert.False(Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME));
        }

        /// <summary>
        /// Back to the main city with the world map's return button.
        /// </summary>
        internal static void BackToMainScene()
        {
            PVEUIWnd map = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
            GameObject back = map.WndRootGameobject.GetComponent<StateWndComponentEx>().returnBtn.gameObject;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(back).onClick != null, 10f));
            UICamera.Tap(back);
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && !Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME), 10f));
        }

        [Fact]
        public void NewRoleFightsTwoStagesFromTheWorldMapAndTheFormationWindowFightsAgainAfterAFight()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            // The new role's chapter list came with the login, before anything asked for it.
            Assert.True(GameFixture.LoginChapterLists > 0);

            // The campaign as a new role starts it, with a new role's stamina (ten fights) and the
            // diamonds of the last stage's two resets; the role's stamina and diamonds are put back at
            // the end, its level stays where the fights took it.
            PVEProxy pve = Pve();
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            Role role = GameFixture.Role();
            uint power = role.Power, diamonds = role.Diamond;
            GameFixture.Store.Change(() =>
            {
                role.PveChapters = new List<PveChapter> { new PveChapter { ChapterID = 1, SceneID = 101 } };
                role.PvePassChapters.Clear();
                role.PveScenes.Clear();
                role.Power = 10 * PveHandlers.SceneStamina;
            });
            City.Diamonds(30);
            ChapterList();

            // The world map's chapter opens its stage window on the first stage; its fight button opens
            // the formation window, where a hero taken off its slot is put back from the hero list as a
            // click on its row does.
            ChapterSceneWndComponent stage = OpenStage();
            Assert.Equal(101, stage.mSceneInfo.scene.ID);
            // It shows the coins a win gives (the Scene row's first NumGet entry).
            Assert.Equal("[b]" + PveHandlers.SceneCoins, stage.coinLabel.text);
            NEWEmbattleWndComponent formation = OpenFormation(stage);
            EmbattleFormationPos slot = System.Array.Find(formation.efp, p => p.muid != 0);
            ulong uid = slot.muid;
            UICamera.Tap(slot.gameObject);
            Assert.Equal(0ul, slot.muid);
            foreach (UI_EmbattleHeroItem item in formation.wrap.GetComponentsInChildren<UI_EmbattleHeroItem>(false))
            {
                if (item.uid == uid)
                {
                    UICamera.Tap(item.gameObject);
                }
            }
            Assert.Contains(formation.efp, p => p.muid == uid);
            // The slots open at the role's level (Form rows: 3 from level 1).
            Assert.Equal(System.Array.FindAll(formation.efp, p => p.muid != 0).Length + "/3", formation.sumLab.text);

            // Its fight saves the formation as the fight's form; the win keeps the stage's three stars
            // and moves the frontier on.
            List<ulong> placed = new List<ulong>();
            foreach (EmbattleFormationPos p in formation.efp)
            {
                placed.Add(p.muid);
            }
            Fight(formation);
            Assert.Contains(role.Forms, f => f.Type == (uint)EmbattleProxy.EmbattleType.kTempFormId && string.Join(",", f.Ids) == string.Join(",", placed));
            Assert.Equal(3, pve.sceneStarDic[101]);
            Assert.Equal(102u, role.PveChapters.Find(c => c.ChapterID == 1).SceneID);

            // Back on the formation window the fight was started from, its fight button fights again
            // (once the friends' data the fight changed is in).
            Assert.True(EngineLoop.RunUntil(() => !formation.clickLock, 10f));
            Fight(formation);
            Assert.Equal(2, role.PveScenes.Find(s => s.SceneID == 101).Fights);

            // Formation and stage windows closed with their buttons, the world map's chapter opens the
            // next stage, fought the same way.
            UICamera.Tap(formation.close);
            UICamera.Tap(stage.closeBtn.gameObject);
            Assert.False(Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVESceneWnd.NAME));
            stage = OpenStage();
            Assert.Equal(102, stage.mSceneInfo.scene.ID);
            formation = OpenFormation(stage);
            Fight(formation);
            Assert.Contains(ChapterList().sceneStars, s => s.id == 102 && s.count == 3);
            Assert.Equal(103u, role.PveChapters.Find(c => c.ChapterID == 1).SceneID);

            // The chapter's last stage (three fights, then resets for diamonds), won once, leaves two fights,
            // which the role, at the sweep level by now (RoleBase ROLE_ID_SWEEP_LEVEL), sweeps from the stage
            // window: the sweep window lists each fight's exp and coins, which the role gets; past two fights
            // (after a reset from the window) its last row sums them up. Its close shows the stage's fights
            // used up at once.
            UICamera.Tap(formation.close);
            UICamera.Tap(stage.closeBtn.gameObject);
            stage = OpenStage();
            Assert.Equal(103, stage.mSceneInfo.scene.ID);
            formation = OpenFormation(stage);
            Fight(formation);
            UICamera.Tap(formation.close);
            UICamera.Tap(stage.closeBtn.gameObject);
            stage = OpenStage();
            Assert.True(player.level >= int.Parse(SanGuo.DB.DBStore.instance.getRoleBase((int)RoleBaseID.ROLE_ID_SWEEP_LEVEL).Value));
            System.Func<uint> allExp = () =>
            {
                uint sum = role.Exp;
                for (int l = 1; l < role.Level; l++)
                {
                    sum += TaskHandlers.ExpNeed(l);
                }
                return sum;
            };
            System.Action<uint, string> sweep = (uint fights, string nextReset) =>
            {
                uint exp = allExp(), silver = role.Silver, runExp = PveHandlers.SceneStamina * PveHandlers.ExpPerStamina;
                int level = role.Level;
                UICamera.Tap(stage.sweepBtn.gameObject);
                PVESweepDropWndComponent drops = null;
                Assert.True(EngineLoop.RunUntil(() => (drops = stage.transform.parent.GetComponentInChildren<PVESweepDropWndComponent>()) != null
                    && UIEventListener.Get(drops.bgSprite.gameObject).onClick != null, 10f));
                Transform table = drops.tableItems.transform;
                Assert.Equal(fights > 2 ? fights + 1 : fights, (uint)table.childCount);
                for (int i = 0; i < table.childCount; i++)
                {
                    uint runs = i < fights ? 1 : fights;
                    Assert.Equal("[b]" + runs * runExp, table.GetChild(i).Find("info/RoleExp").GetComponent<UILabel>().text);
                    Assert.Equal("[b]" + runs * PveHandlers.SceneCoins, table.GetChild(i).Find("info/coin").GetComponent<UILabel>().text);
                }
                // (At the last level the exp stays full.)
                if (role.Level == TaskHandlers.MaxLevel)
                {
                    Assert.Equal(TaskHandlers.ExpNeed(role.Level), role.Exp);
                }
                else
                {
                    Assert.Equal(exp + fights * runExp, allExp());
                }
                Assert.Equal(silver + fights * PveHandlers.SceneCoins, role.Silver);
                Assert.Equal(new[] { role.Level, (int)role.Exp, (int)role.Silver }, new[] { player.level, player.curLevelExp, player.silver });
                Assert.Equal(3, pve.GetSceneBySceneID(103).curFightCount);
                // (The sweep window shows the level-up popup of a sweep that levelled the role up.)
                if (role.Level > level)
                {
                    LevelUpClosed((uint)level, (uint)role.Level);
                }
                UICamera.Tap(drops.bgSprite.gameObject);
                Assert.True(drops == null);
                Assert.Equal("[b]0/3", stage.resetCountLabel.text);
                Assert.EndsWith(nextReset, stage.resetBtnLabel.text);
            };
            sweep(2, "10");
            UICamera.Tap(stage.resetBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => stage.resetCountLabel.text == "[b]3/3", 10f));
            sweep(3, "20");

            // Won again until the last level (RoleBase 1), the stage's fights reset for diamonds where its
            // window offers it; the last win's leader bar ends full.
            while (player.level < TaskHandlers.MaxLevel)
            {
                UICamera.Tap(stage.closeBtn.gameObject);
                stage = OpenStage();
                if (stage.resetBtn.gameObject.activeSelf)
                {
                    UICamera.Tap(stage.resetBtn.gameObject);
                    Assert.True(EngineLoop.RunUntil(() => !stage.resetBtn.gameObject.activeSelf, 10f));
                }
                formation = OpenFormation(stage);
                Fight(formation);
                UICamera.Tap(formation.close);
            }
            // The last level is the client's level cap and the last RoleExp row, its exp full: the stage window
            // shows the exp a fight gives at it, the role panel's bar the full exp.
            Assert.Equal(((HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME)).roleMaxLevel, player.level);
            Assert.Equal(player.curLevelExpMax, player.curLevelExp);
            UICamera.Tap(stage.closeBtn.gameObject);
            stage = OpenStage();
            Assert.Equal("[b]" + PveHandlers.SceneStamina * PveHandlers.ExpPerStamina, stage.roleExpLabel.text);
            UICamera.Tap(stage.closeBtn.gameObject);
            BackToMainScene();
            PlayerInfoWndComponent info = PlayerTests.OpenPlayerInfo();
            Assert.Equal("[b]" + player.curLevelExpMax + "/" + player.curLevelExpMax, info.roleInfocomp.levelSlider.GetComponentInChildren<UILabel>().text);
            UICamera.Tap(info.closeBtn.gameObject);
            Assert.False(Game.GetUIManager().IsWndOpen(PlayerInfoWnd.NAME));
            GameFixture.Store.Change(() => role.Power = power);
            City.Diamonds(diamonds);
        }

        [Fact]
        public void StageWindowOpensOnTheChaptersFrontierAndItsSweepWaitsForTheSweepLevel()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            PVEProxy pve = Pve();
            NGAckChapterList list = ChapterList();
            NGTChapRecord open = list.curChapters.Find(c => c.chapterID == 1);
            uint shown = open != null ? open.sceneID : 103;

            // The world map's chapter opens the stage window on its newest stage.
            ChapterSceneWndComponent stage = OpenStage();
            Assert.Equal((int)shown, stage.mSceneInfo.scene.ID);
            byte star;
            pve.sceneStarDic.TryGetValue(shown, out star);
            Assert.Equal(star, stage.mSceneInfo.curStar);
            Assert.Equal(star, stage.stars.FindAll(s => s.spriteName == "Sanguo_UI_BFuben_Star").Count);
            // The stage's stamina (Scene.SpiritNeed); the reset panel only for a stage with reset prices.
            Assert.Equal("[b]6", stage.powerUse.text);
            Assert.Equal(stage.mSceneInfo.scene.FightResetDiamond.Count > 0, stage.resetInfoObj.activeSelf);

            // The one-sweep button: below the sweep level (RoleBase ROLE_ID_SWEEP_LEVEL) a tip names
            // the level and no sweep is asked for.
            Listener tips = new Listener("PveTests", 1114117);
            GameObject sweep = stage.oneSweepBtn.gameObject;
            UICamera.Tap(sweep);
            tips.Remove();
            Assert.Single(tips.Heard);
            Assert.False(PlayerBagProxy.isInSweep);
            Assert.True(stage.sweepHasShow);

            GameObject close = stage.closeBtn.gameObject;
            UICamera.Tap(close);
            Assert.False(Game.GetUIManager().IsWndOpen(PVESceneWnd.NAME));
            BackToMainScene();
        }

        [Fact]
        public void SweepOfAThreeStarStageCountsEachRunAsAFightAndTakesItsStamina()
        {
            GameFixture.LogIn();
            PVEProxy pve = Pve();
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            Role role = GameFixture.Role();
            // Scene 101 as a three-star win leaves it, and stamina for two runs.
            GameFixture.Store.Change(() =>
            {
                PveScene won = role.PveScenes.Find(s => s.SceneID == 101);
                if (won == null)
                {
                    role.PveScenes.Add(won = new PveScene { SceneID = 101 });
                }
                won.Star = 3;
                if (role.Power < 12)
                {
                    role.Power = 12;
                }
            });
            uint power = role.Power;
            ChapterList();
            System.Func<uint, int> fights = id =>
            {
                NGTSceneReset r = pve.GetPVEData().sceneResetInfo.Find(x => x.sceneID == id);
                return r != null ? r.curFightCount : 0;
            };
            int before = fights(101);

            // As the stage window's sweep button does once its gates pass.
            Listener drops = new Listener("PveTests", EVENT_NET_DATA.MSG_ACK_PVE_SWEEP_DROP);
            pve.curSweepSceneID = 101;
            pve.SendReqPVESweep(1, 101, 2);
            Assert.True(EngineLoop.RunUntil(() => drops.Heard.Count == 1 && player.power == (int)power - 12, 10f));
            Assert.Equal(2, ((NGAckPVESweepDrop)drops.Bodies(EVENT_NET_DATA.MSG_ACK_PVE_SWEEP_DROP)[0]).dropList.Count);
            Assert.Equal(before + 2, fights(101));

            // Refused, with no run counted: a stage not won with all its stars, and more runs than
            // the stamina left pays for.
            pve.curSweepSceneID = 103;
            pve.SendReqPVESweep(1, 103, 1);
            Assert.True(EngineLoop.RunUntil(() => drops.Heard.Count == 2, 10f));
            GameFixture.Store.Change(() => role.Power = 6);
            pve.curSweepSceneID = 101;
            pve.SendReqPVESweep(1, 101, 2);
            Assert.True(EngineLoop.RunUntil(() => drops.Heard.Count == 3, 10f));
            GameFixture.Store.Change(() => role.Power = power - 12);
            drops.Remove();
            Assert.All(drops.Bodies(EVENT_NET_DATA.MSG_ACK_PVE_SWEEP_DROP).GetRange(1, 2), b => Assert.Empty(((NGAckPVESweepDrop)b).dropList));
            Assert.Equal(before + 2, fights(101));
            Assert.Equal(0, fights(103));

            // The server counts the same runs.
            Assert.Equal(before + 2, ChapterList().sceneResetInfo.Find(x => x.sceneID == 101).curFightCount);
        }

        [Fact]
        public void WinsMoveTheFrontierSceneByScenePassTheChapterAtItsLastAndKeepTheBestStars()
        {
            GameFixture.LogIn();
            PVEProxy pve = Pve();
            // A chapter list as the server sends it: chapter 1 open at 102, 101 won with three stars.
            NGAckChapterList list = new NGAckChapterList();
            list.curChapters.Add(new NGTChapRecord { chapterID = 1, sceneID = 102 });
            list.sceneStars.Add(new NGTSceneStar { id = 101, count = 3 });
            pve.DealPVEDataMsg(list);
            try
            {
                // A replay behind the frontier keeps the better stars and leaves the frontier.
                pve.PVEFightScene(1, 101);
                Assert.False(pve.WinChangeToNextPoint(2));
                Assert.Equal(3, pve.sceneStarDic[101]);
                Assert.Equal(101u, pve.willShowChap.sceneID);
                Assert.Equal(102u, pve.GetPVEData().curChapters[0].sceneID);

                // A win at the frontier moves it to the next scene.
                pve.PVEFightScene(1, 102);
                Assert.False(pve.WinChangeToNextPoint(2));
                Assert.Equal(103u, pve.willShowChap.sceneID);
                Assert.Equal(new[] { PVEProxy.ChapterScene.OpenSate.PASS, PVEProxy.ChapterScene.OpenSate.PASS, PVEProxy.ChapterScene.OpenSate.OPEN },
                    pve.GetScenesByChpaterID(1).ConvertAll(c => c.openSate).ToArray());

                // The chapter's last scene ends it: the list is to be asked for again.
                pve.PVEFightScene(1, 103);
                Assert.True(pve.WinChangeToNextPoint(3));
                Assert.Null(pve.curPveRecord);
                Assert.Equal(8, pve.GetChapterStars(SanGuo.DB.DBStore.instance.getChapter(1).Fights));
            }
            finally
            {
                ChapterList();
            }
        }

        [Fact]
        public void StarTowerSweepButtonAsksForNoSweepBeforeTheFirstLayerIsPassed()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            GetStarProxy star = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            // The tower from the end of the main scene's fade; the sweep (and then its result window,
            // GetStarSweepWnd) opens only above layer 1.
            ((MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME)).ToGetStarSceneFadeInSceneLoadingEnd();
            PlayerGetStarWnd wnd = null;
            GameObject sweep = null;
            Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null
                && wnd.WndRootGameobject != null && star.mGetStarBaseInfo != null
                && UIEventListener.Get(sweep = PublicFunction.GetComponentByLocalPath<Transform>(wnd.WndRootGameobject, "Bottom/BtnDown1").gameObject).onClick != null, 10f));
            Assert.Equal(1, star.mGetStarNowFloor);
            NGAckGetStarSweet last = star.mGetStarSweet;
            Listener tips = new Listener("PveTests", 1114117);
            UICamera.Tap(sweep);
            EngineLoop.RunSeconds(0.3f);
            tips.Remove();
            Assert.Single(tips.Heard);
            Assert.Same(last, star.mGetStarSweet);
            Assert.False(Game.GetUIManager().IsWndOpen(GetStarSweepWnd.NAME));

            GameObject back = PublicFunction.GetComponentByLocalPath<Transform>(wnd.WndRootGameobject, "MainPanel/TopLeft/BtnBack").gameObject;
            UICamera.Tap(back);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME) && GameFixture.InMainScene(), 10f));
        }

        [Fact]
        public void StarTowerSweepFromAPassedLayerIsConfirmedClimbsAndOpensTheSweepWindowOnTheLayersBelow()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            GetStarProxy star = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            Role role = GameFixture.Role();
            // Layer 1 passed and no sweep made yet; the role's tower state is put back at the end.
            uint layer = role.StarLayer == 0 ? 1 : role.StarLayer;
            List<uint> beaten = new List<uint>(role.StarBeaten);
            uint sweeps = role.StarSweeps;
            List<StarRecord> records = new List<StarRecord>(role.StarRecords);
            GameFixture.Store.Change(() =>
            {
                role.StarLayer = 2;
                role.StarBeaten = new List<uint>();
                role.StarSweeps = 0;
            });

            // The tower from the main city's module jump, which shows the layer its base info gives.
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_GETSTAR);
            PlayerGetStarWnd wnd = null;
            GameObject sweep = null;
            Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null
                && wnd.WndRootGameobject != null && star.mGetStarBaseInfo != null && star.mGetStarNowFloor == 2 && star.mGetStarNowFloorShow == 2
                && UIEventListener.Get(sweep = PublicFunction.GetComponentByLocalPath<Transform>(wnd.WndRootGameobject, "Bottom/BtnDown1").gameObject).onClick != null, 10f));
            Assert.Equal(2, star.mGetStarNowFloorShow);
            Assert.True(sweep.GetComponent<BoxCollider>().enabled);

            // Its sweep button asks for a confirmation, whose yes sends the sweep.
            UICamera.Tap(sweep);
            HRSceneTipConfirmationWndComponent confirm = null;
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME)
                && (confirm = ((PlayerTIPConfirmationWnd)Facade.Instance.RetrieveMediator(PlayerTIPConfirmationWnd.NAME)).WndRootGameobject.GetComponent<HRSceneTipConfirmationWndComponent>()) != null
                && UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(confirm.gameObject, "Btn1").gameObject).onClick != null, 10f));
            GameObject yes = PublicFunction.GetComponentByLocalPath<Transform>(confirm.gameObject, "Btn1").gameObject;
            UICamera.Tap(yes);
            Assert.False(Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME));

            // The answer clears the layers below: the tower climbs to the layer and then opens the sweep window.
            GetStarSweepWnd result = null;
            Assert.True(EngineLoop.RunUntil(() => (result = Facade.Instance.RetrieveMediator(GetStarSweepWnd.NAME) as GetStarSweepWnd) != null
                && Game.GetUIManager().IsWndOpen(GetStarSweepWnd.NAME), 10f));
            // The layer's monsters stay to be fought, as the window shows them.
            Assert.Empty(role.StarBeaten);
            Assert.True(star.mGetStarBaseInfo.vecMonster.TrueForAll(m => m.unMosterStatus == FightHandlers.StarMonsterOpen));
            Assert.Equal(1u, role.StarSweeps);
            GetStarSweepWndComponent shown = result.WndRootGameobject.GetComponent<GetStarSweepWndComponent>();
            // The rewards of the layers below (TowerNormalAward 1's win award; the VIP award needs
            // the VIP level of RoleBase 154).
            Assert.Equal(1, shown.Long1);
            Assert.Equal(0, shown.Long2);
            UIIconManager icon = PublicFunction.GetComponentByLocalPath<UIIconManager>(shown.wrap.gameObject, "0/Item/Icon/Icon/IconPrefab(Clone)");
            Assert.Equal("[b]" + Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getItem(60001).ItemName), icon.iconName.text);
            Assert.Equal("[b]1[-]", icon.quantity.text);
            // The tower under it is back at rest, its sweep button off with no sweep left.
            Assert.True(PublicFunction.GetComponentByLocalPath<Transform>(wnd.WndRootGameobject, "Bottom").gameObject.activeSelf);
            Assert.False(sweep.GetComponent<BoxCollider>().enabled);

            UICamera.Tap(shown.m_close);
            Assert.False(Game.GetUIManager().IsWndOpen(GetStarSweepWnd.NAME));

            // The layer's first monster, fought from the window with the heroes placed from the list, is
            // the server's to fight too: the fight is played and committed, and its result leads back to the tower.
            City.Press(PublicFunction.GetComponentByLocalPath<Transform>(wnd.WndRootGameobject, "MainPanel/1/BtnNPC").gameObject);
            EmbattleSceneWnd embattle = null;
            Assert.True(EngineLoop.RunUntil(() => (embattle = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                && embattle.mEmbattleSceneWndCom != null, 10f));
            NEWEmbattleWndComponent formation = embattle.mEmbattleSceneWndCom;
            foreach (ulong uid in new List<ulong>(((HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME)).HeroDataDic.Keys))
            {
                UICamera.Tap(EmbattleTests.ListItem(formation, uid));
            }
            UICamera.Tap(formation.combatBtn);
            PVEUIResultWndComponent fought = City.Played(SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT);
            Assert.Equal(new uint[] { 21 }, role.StarBeaten.ToArray());
            UICamera.Tap(fought.nextCoustomBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(GetStarScene.NAME)
                && (wnd = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null && wnd.WndRootGameobject != null
                && PublicFunction.GetComponentByLocalPath<Transform>(null, "Scene/3/Hero") != null, 10f));
            PlayerPrefs.DeleteKey(string.Format("{0}{1}{2}", 1, SanGuo.DB.DBStore.instance.getTower(21).AvailableHeroNum,
                ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.userID));
            GameFixture.Store.Change(() =>
            {
                role.StarLayer = layer;
                role.StarBeaten = beaten;
                role.StarSweeps = sweeps;
                role.StarRecords = records;
            });
            GameObject back = PublicFunction.GetComponentByLocalPath<Transform>(wnd.WndRootGameobject, "MainPanel/TopLeft/BtnBack").gameObject;
            UICamera.Tap(back);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME) && GameFixture.InMainScene(), 10f));
            // Entered once more the same way, the tower shows the role's layer again.
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_GETSTAR);
            Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null
                && wnd.WndRootGameobject != null && star.mGetStarNowFloor == (int)layer && star.mGetStarNowFloorShow == (int)layer, 10f));
            back = PublicFunction.GetComponentByLocalPath<Transform>(wnd.WndRootGameobject, "MainPanel/TopLeft/BtnBack").gameObject;
            UICamera.Tap(back);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME) && GameFixture.InMainScene(), 10f));
        }

        [Fact]
        public void StageWithResetPricesStopsFightingAtItsCapUntilAResetForDiamonds()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            PVEProxy pve = Pve();
            Role role = GameFixture.Role();
            // The role's chapters as the chapter list makes them, then chapter 1 at its last scene (103: 3 fights, resets for 10 then 20 diamonds, Scene row),
            // its three fights made, as play leaves them.
            ChapterList();
            GameFixture.Store.Change(() =>
            {
                PveChapter chapter = role.PveChapters.Find(c => c.ChapterID == 1);
                if (chapter != null)
                {
                    chapter.SceneID = 103;
                }
                PveScene scene = role.PveScenes.Find(s => s.SceneID == 103);
                if (scene == null)
                {
                    role.PveScenes.Add(scene = new PveScene { SceneID = 103 });
                }
                scene.Fights = 3;
                scene.Resets = 0;
                if (role.Diamond < 10)
                {
                    role.Diamond = 10;
                }
            });
            uint diamonds = role.Diamond;
            ChapterList();
            ChapterSceneWndComponent stage = OpenStage();
            Assert.Equal(103, stage.mSceneInfo.scene.ID);
            // No fight left: the reset panel shows 0 of 3 with the first reset's price.
            Assert.True(stage.resetInfoObj.activeSelf);
            Assert.Equal("[b]0/3", stage.resetCountLabel.text);
            Assert.True(stage.resetBtn.gameObject.activeSelf);
            Assert.EndsWith("10", stage.resetBtnLabel.text);

            // The fight button only posts the cap's tip.
            Listener tips = new Listener("PveTests", 1114117);
            GameObject fight = stage.battleBtn.gameObject;
            UICamera.Tap(fight);
            tips.Remove();
            Assert.Single(tips.Heard);
            EngineLoop.RunSeconds(0.2f);
            Assert.False(Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME));

            // The reset button, the diamonds sufficing: the fights come back, and the stage redraws on
            // the diamonds' update.
            Listener reset = new Listener("PveTests", EVENT_NET_DATA.MSG_ACK_RESET_PVE_FIGHT_COUNT);
            UICamera.Tap(stage.resetBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => reset.Heard.Count == 1 && stage.resetCountLabel.text == "[b]3/3", 10f));
            reset.Remove();
            PVEProxy.ChapterScene shown = pve.GetSceneBySceneID(103);
            Assert.Equal(0, shown.curFightCount);
            Assert.Equal(1, shown.curResetCount);
            Assert.False(stage.resetBtn.gameObject.activeSelf);
            Assert.Equal(diamonds - 10, role.Diamond);

            GameObject close = stage.closeBtn.gameObject;
            UICamera.Tap(close);
            BackToMainScene();
        }

        [Fact]
        public void OneSweepOfAThreeStarStageWithItsFightsUsedUpOnlyTipsTheCap()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 10f));
            Role role = GameFixture.Role();
            // The role at the sweep level (RoleBase ROLE_ID_SWEEP_LEVEL) at least, chapter 1 at its last
            // scene (103: 3 fights), won with three stars and its three fights made.
            int level = role.Level;
            uint exp = role.Exp;
            int sweepLevel = int.Parse(SanGuo.DB.DBStore.instance.getRoleBase((int)RoleBaseID.ROLE_ID_SWEEP_LEVEL).Value);
            ChapterList();
            PveChapter chapter = role.PveChapters.Find(c => c.ChapterID == 1);
            uint frontier = chapter != null ? chapter.SceneID : 0;
            PveScene kept = role.PveScenes.Find(s => s.SceneID == 103);
            PveScene scene = new PveScene { SceneID = 103, Star = PveHandlers.SceneStars, Fights = 3 };
            GameFixture.Store.Change(() =>
            {
                if (chapter != null)
                {
                    chapter.SceneID = 103;
                }
                role.PveScenes.Remove(kept);
                role.PveScenes.Add(scene);
            });
            try
            {
                if (level < sweepLevel)
                {
                    City.Level(sweepLevel, 0);
                }
                ChapterList();
                ChapterSceneWndComponent stage = OpenStage();
                Assert.Equal(103, stage.mSceneInfo.scene.ID);
                Assert.Equal("[b]0/3", stage.resetCountLabel.text);

                // The one-sweep button, as the sweep button: the cap's tip, and no sweep asked for.
                Listener tips = new Listener("PveTests", 1114117);
                UICamera.Tap(stage.oneSweepBtn.gameObject);
                tips.Remove();
                Assert.Equal(new object[] { Game.GetLanguageByKey("CustomsPointUI00000021") }, tips.Bodies(1114117));
                Assert.False(PlayerBagProxy.isInSweep);
                Assert.True(stage.sweepHasShow);

                UICamera.Tap(stage.closeBtn.gameObject);
                BackToMainScene();
            }
            finally
            {
                City.Level(level, exp);
                GameFixture.Store.Change(() =>
                {
                    if (chapter != null)
                    {
                        chapter.SceneID = frontier;
                    }
                    role.PveScenes.Remove(scene);
                    if (kept != null)
                    {
                        role.PveScenes.Add(kept);
                    }
                });
                ChapterList();
            }
        }
    }
}

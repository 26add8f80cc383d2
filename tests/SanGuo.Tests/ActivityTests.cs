using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Activities and the trial, world boss, invasion and snowman, and the camp,
    // through their windows' buttons where the game shows them, else through the proxy as the program
    // registers it, against the server stand-in.
    [Collection("EngineLoop")]
    public class ActivityTests
    {
        static Listener Listen(params int[] ids)
        {
            return new Listener("ActivityTests", ids);
        }

        static T Proxy<T>(string name) where T : class
        {
            return Facade.Instance.RetrieveProxy(name) as T;
        }

        [Fact]
        public void ActivityWndOpensOnTheListOfTheKindAskedForWithTodaysFightsAndLevelGatedStages()
        {
            GameFixture.LogIn();
            ActivityProxy proxy = Proxy<ActivityProxy>(ActivityProxy.NAME);
            UI_ActivityWndComponent view = EnterActivities();
            Assert.Equal(ActivityProxy.ActType._ACTIVITY, proxy.nActType);
            Assert.Equal(new[] { 1, 2 }, proxy.ActivityCurrentBaseDic.ConvertAll(a => a.tollgateID));
            Assert.Same(proxy.ActivityCurrentBaseDic[0], proxy.ActivityResourceBaseDic[0]);
            ActivityBaseInfo first = proxy.ActivityCurrentBaseDic[0];
            Assert.True(first.openBl);
            Assert.Equal((int)GameServerStandIn.ActivityHandlers.FightsPerActivity, first.fightNum);
            // Stage 101 opens at level 1, stage 102 at level 10: the new role has the first only.
            Assert.Equal(new[] { 101, 102 }, first.littleTollgate);
            Assert.Equal(new[] { true, false }, first.littleTollgateBl);
            // Fights left today light the main scene's activity prompt.
            PlayerProxy player = Proxy<PlayerProxy>(PlayerProxy.NAME);
            Assert.True(player.ShowMainPrompt[UpdateSytemType.UI_ACTIVITY]);

            // The first activity's button: its stage stars are asked for and its stages shown, the
            // second closed at this level.
            Listener stars = Listen(ProtocolIdentifier.CMD_GetActiveFightStartList);
            Tap(view.activityBtns[0]);
            Assert.True(EngineLoop.RunUntil(() => stars.Heard.Count > 0, 10f));
            stars.Remove();
            Assert.Equal(1u, first.fightStartList.unActID);
            Assert.True(view.fightPanel.activeSelf);
            Assert.False(view.fightBtns[1].GetComponent<UIButton>().isEnabled);
            // Its close button goes back to the list, then closes the window.
            Tap(view.closeBtn);
            Assert.True(view.activityListPanel.activeSelf);
            UICamera.Tap(view.closeBtn);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(ActivityWnd.NAME), 2f));
        }

        [Fact]
        public void CrusadeBuildingOpensTheActivityWndOnTheMaterialsList()
        {
            GameFixture.LogIn();
            ActivityProxy proxy = Proxy<ActivityProxy>(ActivityProxy.NAME);
            // The city's crusade building: the materials' list (asked only as the crusade, not again as
            // activities by the window).
            Listener list = Listen(ProtocolIdentifier.CMD_GetActivityList);
            City.TapBuilding("procedure_need_crusade", ActivityWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => list.Heard.Count > 0, 10f));
            UI_ActivityWndComponent view = ((ActivityWnd)Facade.Instance.RetrieveMediator(ActivityWnd.NAME)).WndRootGameobject.GetComponent<UI_ActivityWndComponent>();
            EngineLoop.RunSeconds(0.3f);
            list.Remove();
            Assert.Single(list.Heard);
            Assert.Equal(ActivityProxy.ActType._MATERIAL, proxy.nActType);
            Assert.Equal(new[] { 3 }, proxy.ActivityCurrentBaseDic.ConvertAll(a => a.tollgateID));
            Assert.Same(proxy.ActivityCurrentBaseDic[0], proxy.ActivityMaterialBaseDic[0]);
            Assert.True(view.activityBtns[0].activeSelf);
            Assert.False(view.activityBtns[1].activeSelf);
            Tap(view.closeBtn);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(ActivityWnd.NAME), 2f));
            City.WalkEnds();
        }

        /// <summary>
        /// The activity window as a task's jump opens it, once its list (asked for by the jump) is in.
        /// </summary>
        static UI_ActivityWndComponent OpenActivityWnd(ModuleJumpManager.MODULE module)
        {
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            Listener list = Listen(ProtocolIdentifier.CMD_GetActivityList);
            Game.GetModuleJumpManager().JumpToModule(module);
            Assert.True(EngineLoop.RunUntil(() => list.Heard.Count > 0 && Game.GetUIManager().IsWndOpen(ActivityWnd.NAME), 10f));
            list.Remove();
            return ((ActivityWnd)Facade.Instance.RetrieveMediator(ActivityWnd.NAME)).WndRootGameobject.GetComponent<UI_ActivityWndComponent>();
        }

        /// <summary>
        /// The activity window from the second menu's activity entry, once the list it asks for is in.
        /// </summary>
        static UI_ActivityWndComponent EnterActivities()
        {
            Listener list = Listen(ProtocolIdentifier.CMD_GetActivityList);
            City.Enter(true, "NPC11", ActivityWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => list.Heard.Count > 0, 10f));
            list.Remove();
            return City.Wnd(ActivityWnd.NAME).GetComponent<UI_ActivityWndComponent>();
        }

        static void Tap(GameObject button)
        {
            // (A panel binds its buttons in its Start, once shown.)
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(button).onClick != null, 10f));
            UICamera.Tap(button);
        }

        [Fact]
        public void ActivityStageFightsFromItsLineUpAndTakesOneOfTodaysFights()
        {
            GameFixture.LogIn();
            ActivityProxy proxy = Proxy<ActivityProxy>(ActivityProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint power = role.Power, exp = role.Exp;
            int level = role.Level;
            List<GameServerStandIn.ActivityFights> fights = role.ActivityFights.ConvertAll(f => new GameServerStandIn.ActivityFights { ActID = f.ActID, Remain = f.Remain });
            // The role a level below its last (where its exp shows full and the leader bar stays), with no exp yet.
            City.Level(GameServerStandIn.TaskHandlers.MaxLevel - 1, 0);
            // The line-up opens on the one kept for the activity under the role's id (the main
            // formation's key for activity 1): a new user has none.
            string kept = Proxy<PlayerProxy>(PlayerProxy.NAME).playerBaseInfo.userID + "1";
            string keptTeam = PlayerPrefs.GetString(kept);
            PlayerPrefs.DeleteKey(kept);
            try
            {
                EnterActivities();
                int left = proxy.ActivityCurrentBaseDic[0].fightNum;
                // Twice, each fight won moving the leader bar by the role exp its introduction shows.
                for (int i = 1; i <= 2; i++)
                {
                    // The first activity's button, then its first stage's: the stage's introduction.
                    UI_ActivityWndComponent view = City.Wnd(ActivityWnd.NAME).GetComponent<UI_ActivityWndComponent>();
                    Tap(view.activityBtns[0]);
                    Assert.True(view.fightPanel.activeSelf);
                    Tap(view.fightBtns[0]);
                    Assert.True(view.fightIntroduceWnd.gameObject.activeSelf);
                    Assert.Equal("[b]" + GameServerStandIn.ActivityHandlers.ActivityStamina + "[-]", view.fightIntroduceWnd.spiritExpend.text);
                    uint shown = uint.Parse(view.fightIntroduceWnd.roleExpLabel.text.Substring("[b]".Length));
                    Assert.Equal(GameServerStandIn.ActivityHandlers.ActivityStamina * GameServerStandIn.PveHandlers.ExpPerStamina, shown);

                    // Its line-up button: the line-up panel lists the heroes; a hero's card places it.
                    Tap(view.fightIntroduceWnd.embattleBtn);
                    UI_ActivityEmbattleWnd lineUp = view.activityEmbattleWnd;
                    Assert.True(lineUp.gameObject.activeSelf);
                    GameObject card = lineUp.wrap.transform.GetChild(0).Find("Item").gameObject;
                    // The list of all heroes (activity 1 limits none) starts with the strongest.
                    List<RecruitHero> heroes = new List<RecruitHero>(Proxy<HeroProxy>(HeroProxy.NAME).HeroDataDic.Values);
                    heroes.Sort(CommonDefine.SortHeroList);
                    Assert.Equal(heroes[0].Uid, card.GetComponent<UI_EmbattleHeroItem>().uid);
                    Tap(card);
                    Assert.Equal("1/3", lineUp.sumLab.text);
                    Assert.NotNull(System.Array.Find(lineUp.efp, p => p.item != null));

                    // The fight button: the stage's report plays, its submit brings the result, whose leader
                    // bar moves by that exp, and the result's continue leads back to the activity list with
                    // one fight fewer.
                    Tap(lineUp.combatBtn);
                    PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE);
                    PveTests.LeaderExp(result, shown);
                    Assert.Equal(i * shown, role.Exp);
                    Listener list = Listen(ProtocolIdentifier.CMD_GetActivityList);
                    UICamera.Tap(result.nextCoustomBtn.gameObject);
                    Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && Game.GetUIManager().IsWndOpen(ActivityWnd.NAME) && list.Heard.Count > 0, 10f));
                    list.Remove();
                    Assert.Equal(left - i, proxy.ActivityCurrentBaseDic[0].fightNum);
                    Assert.Equal(power - i * GameServerStandIn.ActivityHandlers.ActivityStamina, role.Power);
                }
                City.Leave(ActivityWnd.NAME, "CloseBtn");
            }
            finally
            {
                City.Level(level, exp);
                GameFixture.Store.Change(() =>
                {
                    role.Power = power;
                    role.ActivityFights = fights;
                });
                if (keptTeam != string.Empty)
                {
                    PlayerPrefs.SetString(kept, keptTeam);
                }
                Game.GetUIManager().CloseWnd(ActivityWnd.NAME);
                EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(ActivityWnd.NAME), 2f);
            }
        }

        [Fact]
        public void ActivityLineUpLeftWithoutAFightOpensAgainEmptyAndItsEmptiedSlotTakesNoHeroOff()
        {
            GameFixture.LogIn();
            // No line-up kept for activity 1, so the line-up opens empty each time.
            string kept = Proxy<PlayerProxy>(PlayerProxy.NAME).playerBaseInfo.userID + "1";
            string keptTeam = PlayerPrefs.GetString(kept);
            PlayerPrefs.DeleteKey(kept);
            try
            {
                // The first stage's line-up: a hero's card places it in a slot.
                UI_ActivityWndComponent view = EnterActivities();
                Tap(view.activityBtns[0]);
                Tap(view.fightBtns[0]);
                Tap(view.fightIntroduceWnd.embattleBtn);
                UI_ActivityEmbattleWnd lineUp = view.activityEmbattleWnd;
                Tap(lineUp.wrap.transform.GetChild(0).Find("Item").gameObject);
                EmbattleFormationPos slot = System.Array.Find(lineUp.efp, p => p.item != null);
                Assert.StartsWith("1/", lineUp.sumLab.text);

                // Its close button goes back to the stage's introduction without a fight; opened again, the
                // line-up is empty, and a tap on the slot the hero stood in takes nobody off.
                Tap(lineUp.close);
                Assert.True(view.fightIntroduceWnd.gameObject.activeSelf);
                Tap(view.fightIntroduceWnd.embattleBtn);
                Assert.True(slot.item == null);
                string count = lineUp.sumLab.text;
                Assert.StartsWith("0/", count);
                UICamera.Tap(slot.gameObject);
                Assert.Equal(count, lineUp.sumLab.text);
            }
            finally
            {
                if (keptTeam != string.Empty)
                {
                    PlayerPrefs.SetString(kept, keptTeam);
                }
                Game.GetUIManager().CloseWnd(ActivityWnd.NAME);
                EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(ActivityWnd.NAME), 2f);
            }
        }

        [Fact]
        public void HeroTrialSceneOpensHeroTrialWndOnTheStageWithItsCurrentEnemyAndLeavesForTheMainScene()
        {
            GameFixture.LogIn();
            HeroTrialProxy proxy = Proxy<HeroTrialProxy>(HeroTrialProxy.NAME);
            Listener window = Listen(MessageDefine.SC_HANDLE_HERO_STENGTH);
            // The second menu's trial entry: the main scene's trial fade, then the trial scene.
            City.Enter(true, "NPC4", HeroTrialWnd.NAME);
            HeroTrialWnd wnd = null;
            Assert.True(EngineLoop.RunUntil(() =>
            {
                wnd = Facade.Instance.RetrieveMediator(HeroTrialWnd.NAME) as HeroTrialWnd;
                return window.Heard.Count > 0 && wnd != null && wnd.mHeroTrailWndComp != null && wnd.mHeroTrailWndComp.mTollgateCount.text != "";
            }, 10f));
            Facade.Instance.RemoveMediator(window.MediatorName);
            Assert.True(Game.GetScenesManager().IsSceneLoaded(HeroTrialScene.NAME));

            HeroTrialProxy.TrialTollgate stage = proxy.trialTollgate;
            // No enemy beaten: stage 0 of history/RoleBase 56, the first record is the one to fight.
            Assert.Equal(0, stage.tollgateCount);
            Assert.Equal("0", wnd.mHeroTrailWndComp.mTollgateCount.text);
            Assert.Equal(stage.trialsRecordList[0].unUserID, (uint)stage.currentEmeny);
            Assert.False(stage.accomplish);
            Assert.True(wnd.mHeroTrailWndComp.mEnemyBtn.activeSelf);
            Assert.Equal(HeroTrialProxy.DropPrizeBox.OpenSate.CLOSE, stage.box.openSate);
            Assert.False(stage.ISSweep());

            // The enemy button: the enemy's detail, then its formation, fill the enemy panel.
            UI_HeroTrailWndComponent view = wnd.mHeroTrailWndComp;
            Listener detail = Listen(MessageDefine.SC_HANDLE_HERO_STRENGTH_DEFENSER, MessageDefine.SC_HANDLE_HERO_STRENGTH_SCAN_SUCCESS);
            UICamera.Tap(view.mEnemyBtn);
            Assert.True(EngineLoop.RunUntil(() => detail.Heard.Count > 0, 10f));
            HeroTrialProxy.TrialEnemyHero enemy = proxy.trialEnemyHero;
            Assert.Equal(stage.currentEmeny, enemy.unUserID);
            Assert.True(view.mEnemyObj.activeSelf);
            Assert.NotEmpty(view.mEnemyName.text);
            Assert.Equal(enemy.name, view.mEnemyName.text);
            Assert.True(enemy.unBattlePower > 0);
            Assert.Equal(enemy.unBattlePower.ToString(), view.mEnemyFight.text);
            Assert.NotEmpty(Assert.Single(enemy.campHeroList.roles).heros);

            // No stage of an earlier best lies past the current one: the sweep is refused and
            // no reward is shown.
            detail.Heard.Clear();
            UICamera.Tap(view.mSweepBtn);
            EngineLoop.RunSeconds(0.5f);
            detail.Remove();
            Assert.Empty(detail.Heard);

            // Its close button fades back to the main scene.
            GameObject close = wnd.mHeroTrailWndComp.closeBtn.gameObject;
            UICamera.Tap(close);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(HeroTrialWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME), 10f));
            Assert.True(Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME));
        }

        [Fact]
        public void TrialStageCountsFinishedStagesAndOpensItsBoxWhenAllEnemiesAreBeaten()
        {
            GameFixture.LogIn();
            NGAckTrials info = new NGAckTrials { nHistoryCount = 6, lasttpoint = 9, sweetcount = 1 };
            info.TrialsRecordList.Add(new TTrialsRecod { unUserID = 7, nState = 1 });
            HeroTrialProxy.TrialTollgate done = new HeroTrialProxy.TrialTollgate(info);
            Assert.Equal(2, done.tollgateCount);
            Assert.True(done.accomplish);
            Assert.Equal(HeroTrialProxy.DropPrizeBox.OpenSate.OPEN, done.box.openSate);
            // Record 9 is past stage 2 and at least two stages: a sweep is offered.
            Assert.True(done.ISSweep());

            info.nBoxState = 1;
            Assert.Equal(HeroTrialProxy.DropPrizeBox.OpenSate.PASS, new HeroTrialProxy.TrialTollgate(info).box.openSate);
            // The last stage (TrialBase 22 / TrialBase 7) with its box taken is cleared.
            info.nHistoryCount = 30;
            Assert.Equal(HeroTrialProxy.DropPrizeBox.OpenSate.Cleared, new HeroTrialProxy.TrialTollgate(info).box.openSate);
        }

        /// <summary>
        /// The trial window as the trial scene opens it, once the stage and the role's trial heroes are in.
        /// </summary>
        static UI_HeroTrailWndComponent TrialWnd(Listener stage)
        {
            HeroTrialProxy proxy = Proxy<HeroTrialProxy>(HeroTrialProxy.NAME);
            HeroTrialWnd wnd = null;
            Assert.True(EngineLoop.RunUntil(() => stage.Has(MessageDefine.SC_HANDLE_HERO_STENGTH) && stage.Has(MessageDefine.SC_HANDLE_HERO_STENGTH_INFO)
                && (wnd = Facade.Instance.RetrieveMediator(HeroTrialWnd.NAME) as HeroTrialWnd) != null && wnd.mHeroTrailWndComp != null
                && wnd.mHeroTrailWndComp.mTollgateCount.text != "", 10f));
            stage.Remove();
            Assert.True(Game.GetScenesManager().IsSceneLoaded(HeroTrialScene.NAME));
            return wnd.mHeroTrailWndComp;
        }

        /// <summary>
        /// A trial fight from the window: the enemy button shows the current enemy, the fight button opens
        /// the line-up (where the heroes not yet standing are placed from the hero list) and its challenge
        /// sets the camp and fights; the report plays, is submitted, and the result window's continue leads
        /// back to the trial window.
        /// </summary>
        static UI_HeroTrailWndComponent TrialFight(UI_HeroTrailWndComponent view)
        {
            HeroTrialProxy proxy = Proxy<HeroTrialProxy>(HeroTrialProxy.NAME);
            UICamera.Tap(view.mEnemyBtn);
            Assert.True(EngineLoop.RunUntil(() => proxy.trialEnemyHero != null && proxy.trialEnemyHero.unUserID == proxy.trialTollgate.currentEmeny, 10f));
            Tap(view.mFightBtn);
            UI_TrialFightWnd lineUp = view.fightWnd;
            Assert.True(lineUp.gameObject.activeSelf);
            Assert.Equal("[b]" + proxy.trialEnemyHero.name + "[-]", lineUp.enemyName.text);
            foreach (Transform card in lineUp.wrapContent.transform)
            {
                TrialHeroItem hero = card.GetComponent<TrialHeroItem>();
                if (card.gameObject.activeSelf && !System.Array.Exists(lineUp.efp, p => p.muid == hero.uid))
                {
                    UICamera.Tap(card.gameObject);
                }
            }
            Assert.Contains(lineUp.efp, p => p.muid != 0);
            Tap(lineUp.challengeBtn);
            Assert.False(lineUp.gameObject.activeSelf);
            PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_TRIALS);
            Listener stage = Listen(MessageDefine.SC_HANDLE_HERO_STENGTH, MessageDefine.SC_HANDLE_HERO_STENGTH_INFO);
            UICamera.Tap(result.nextCoustomBtn.gameObject);
            return TrialWnd(stage);
        }

        /// <summary>
        /// The role's trial state, put back after a test.
        /// </summary>
        static System.Action KeepTrial(GameServerStandIn.Role role)
        {
            uint point = role.TrialPoint, best = role.TrialBest, day = role.TrialDay, box = role.TrialBox, relives = role.TrialRelives, diamonds = role.Diamond;
            List<uint> camp = new List<uint>(role.TrialCamp);
            Dictionary<uint, uint> hp = new Dictionary<uint, uint>(role.TrialHp);
            return () => GameFixture.Store.Change(() =>
            {
                role.TrialPoint = point;
                role.TrialBest = best;
                role.TrialDay = day;
                role.TrialBox = box;
                role.TrialRelives = relives;
                role.Diamond = diamonds;
                role.TrialCamp = camp;
                role.TrialHp = hp;
            });
        }

        [Fact]
        public void TrialFightsAStageFromItsLineUpOpensItsBoxAndOnANewDaySweepsTheStagesUpToItsBestOnce()
        {
            GameFixture.LogIn();
            HeroTrialProxy proxy = Proxy<HeroTrialProxy>(HeroTrialProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            System.Action restore = KeepTrial(role);
            PlayerBagProxy bag = Proxy<PlayerBagProxy>(PlayerBagProxy.NAME);
            uint item = GameServerStandIn.ActivityHandlers.TrialBoxItem;
            try
            {
                // Begun over on the day's first trial request: the window opens on the first enemy.
                GameFixture.Store.Change(() =>
                {
                    role.TrialDay = 0;
                    role.TrialBest = 0;
                });
                Listener stage = Listen(MessageDefine.SC_HANDLE_HERO_STENGTH, MessageDefine.SC_HANDLE_HERO_STENGTH_INFO);
                City.Enter(true, "NPC4", HeroTrialWnd.NAME);
                UI_HeroTrailWndComponent view = TrialWnd(stage);
                ulong first = proxy.trialTollgate.currentEmeny;
                Assert.Equal(first, proxy.trialTollgate.trialsRecordList[0].unUserID);

                // The first enemy beaten, the trial stands on the next one, the best point with it.
                view = TrialFight(view);
                Assert.Equal(first + 1, proxy.trialTollgate.currentEmeny);
                Assert.Equal(1, proxy.trialTollgate.trialsInfo.nHistoryCount);
                Assert.Equal(1u, proxy.trialTollgate.trialsInfo.lasttpoint);
                // The line-up opens again on the camp it set: the second enemy is fought with it, then the
                // third, which clears the stage: it stays shown, its enemies beaten and its box (the stage's
                // shipped Dropbox row) to open.
                view = TrialFight(view);
                Assert.Equal(first + 2, proxy.trialTollgate.currentEmeny);
                view = TrialFight(view);
                HeroTrialProxy.TrialTollgate cleared = proxy.trialTollgate;
                Assert.True(cleared.accomplish);
                Assert.Equal(HeroTrialProxy.DropPrizeBox.OpenSate.OPEN, cleared.box.openSate);
                Assert.Equal(SanGuo.DB.DBStore.instance.getDropbox((int)GameServerStandIn.ActivityHandlers.TrialBoxBase + 1), cleared.box.box);

                // The box's tap opens it: its row's items reach the bag.
                int held = bag.GetItemCountByID((int)item);
                Listener opened = Listen(MessageDefine.SC_HANDLE_HERO_STRENGTH_BATTLE_END);
                UICamera.Tap(view.treasureBox.mBoxBtn);
                Assert.True(EngineLoop.RunUntil(() => opened.Heard.Count > 0 && bag.GetItemCountByID((int)item) > held, 10f));
                opened.Remove();
                Assert.Equal(HeroTrialProxy.DropPrizeBox.OpenSate.CUT, cleared.box.openSate);
                Assert.Equal(held + cleared.box.box.Items[0].count, bag.GetItemCountByID((int)item));
                // The trial's state follows with the box opened: the window goes on to the next stage, on its first enemy.
                Assert.True(EngineLoop.RunUntil(() => proxy.trialTollgate != cleared && view.mEnemyBtn.activeSelf && !view.mClearanceObj.activeSelf, 10f));
                Assert.Equal(first + 3, proxy.trialTollgate.currentEmeny);

                // A day later (the role's stored day set back) with the best point two stages on, the sweep
                // begins the trial over and clears the stages up to the best point, giving each stage's box
                // row: the trial stands at the best stage. A second sweep finds no stage left and is refused.
                GameFixture.Store.Change(() =>
                {
                    role.TrialDay--;
                    role.TrialBest = 2 * GameServerStandIn.ActivityHandlers.TrialEnemiesPerStage;
                });
                held = bag.GetItemCountByID((int)item);
                Listener sweep = Listen(MessageDefine.SC_HANDLE_HERO_STRENGTH_SCAN_SUCCESS);
                UICamera.Tap(view.mSweepBtn);
                Assert.True(EngineLoop.RunUntil(() => sweep.Heard.Count > 0, 10f));
                List<string> counts = new List<string>();
                foreach (Transform reward in view.treasureBox.mRewardGrid.transform)
                {
                    Assert.NotNull(reward.GetComponentInChildren<UIIconManager>());
                    counts.Add(reward.Find("Count").GetComponent<UILabel>().text);
                }
                Assert.Equal(new[] { "1", "2" }, counts);
                Assert.Equal(role.TrialBest, role.TrialPoint);
                Assert.True(EngineLoop.RunUntil(() => bag.GetItemCountByID((int)item) == held + 3, 10f));
                sweep.Heard.Clear();
                UICamera.Tap(view.mSweepBtn);
                EngineLoop.RunSeconds(0.5f);
                sweep.Remove();
                Assert.Empty(sweep.Heard);

                UICamera.Tap(view.closeBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(HeroTrialWnd.NAME) && GameFixture.InMainScene(), 10f));
            }
            finally
            {
                restore();
                City.BackToMainScene();
            }
        }

        [Fact]
        public void TrialLineUpRevivesAHeroTheDaysFightsLeftDeadForItsDiamonds()
        {
            GameFixture.LogIn();
            HeroTrialProxy proxy = Proxy<HeroTrialProxy>(HeroTrialProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            System.Action restore = KeepTrial(role);
            try
            {
                Listener stage = Listen(MessageDefine.SC_HANDLE_HERO_STENGTH, MessageDefine.SC_HANDLE_HERO_STENGTH_INFO);
                City.Enter(true, "NPC4", HeroTrialWnd.NAME);
                UI_HeroTrailWndComponent view = TrialWnd(stage);
                // A hero the day's fights left without hp, as a lost fight leaves it; the line-up learns it
                // from the camp history sent after its camp is set, here by its close button.
                uint dead = GameServerStandIn.HeroHandlers.Heroes(role)[0].Tid;
                GameFixture.Store.Change(() => role.TrialHp[dead] = 0);
                UI_TrialFightWnd lineUp = view.fightWnd;
                Tap(view.mFightBtn);
                Listener history = Listen(MessageDefine.SC_HANDLE_HERO_STENGTH_INFO);
                Tap(lineUp.close);
                Assert.True(EngineLoop.RunUntil(() => history.Heard.Count > 0 && proxy.trialOneselfHeroList[dead].isDie, 10f));
                history.Remove();

                // Opened again, the line-up shows the hero dead; its tap offers the revive (TrialRebornCost 1),
                // refused by the client without the diamonds for it.
                Tap(view.mFightBtn);
                GameObject card = null;
                foreach (Transform c in lineUp.wrapContent.transform)
                {
                    if (c.gameObject.activeSelf && c.GetComponent<TrialHeroItem>().uid == dead)
                    {
                        card = c.gameObject;
                    }
                }
                Assert.True(card.GetComponent<TrialHeroItem>().die.gameObject.activeSelf);
                PlayerProxy player = Proxy<PlayerProxy>(PlayerProxy.NAME);
                GameFixture.Store.Change(() => role.Diamond = 0);
                player.playerBaseInfo.diamond = 0;
                ErrorCodeWndComponent errors = City.Wnd(ErrorCodeWnd.NAME).GetComponent<ErrorCodeWndComponent>();
                errors.ClearTipsText();
                Listener revived = Listen(MessageDefine.SC_HANDLE_HERO_STENGTH_INFO, (int)NET_ID_DEFINE.ID.AckTrialsReliveHero);
                UICamera.Tap(card);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => errors.tempTextTipsObj != null, 10f));
                EngineLoop.RunSeconds(0.3f);
                Assert.Empty(revived.Heard);

                // With them it is sent: the hero comes back with all its hp, for the revive's diamonds.
                uint diamonds = 100;
                GameFixture.Store.Change(() => role.Diamond = diamonds);
                player.playerBaseInfo.diamond = (int)diamonds;
                UICamera.Tap(card);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => !proxy.trialOneselfHeroList[dead].isDie, 10f));
                revived.Remove();
                Assert.Equal(diamonds - (uint)SanGuo.DB.DBStore.instance.getTrialRebornCost(1).CoinCost, role.Diamond);
                Assert.False(role.TrialHp.ContainsKey(dead));
                Assert.Equal(1, proxy.trialTollgate.reliveCount);
                errors.ClearTipsText();

                Tap(lineUp.close);
                UICamera.Tap(view.closeBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(HeroTrialWnd.NAME) && GameFixture.InMainScene(), 10f));
            }
            finally
            {
                restore();
                City.BackToMainScene();
            }
        }

        [Fact]
        public void WorldBossInfoArrivesWithFightsLeftAndTheNextOpening()
        {
            GameFixture.LogIn();
            WorldBossProxy proxy = Proxy<WorldBossProxy>(WorldBossProxy.NAME);
            Listener window = Listen((int)NET_ID_DEFINE.ID.AckWBossBaseInfo);
            // The main city's world boss button opens its window, whose Start asks for the boss.
            City.Press(City.Main().worldBossBtn);
            Assert.True(EngineLoop.RunUntil(() => window.Heard.Count > 0 && Game.GetUIManager().IsWndOpen(PlayerWorldBossWnd.NAME), 10f));
            Facade.Instance.RemoveMediator(window.MediatorName);
            City.Leave(PlayerWorldBossWnd.NAME, "CloseBtn");

            NGAckWBossBaseInfo info = proxy.GetNGAckWBossBaseInfo();
            Assert.Equal(GameServerStandIn.ActivityHandlers.WorldBossFightsPerDay, info.remainfightcount);
            Assert.Equal(info.orihp, info.hp);
            Assert.Empty(proxy.GetRewardInfoDic());
            Assert.False(proxy.GetWorldBossHasGift());
        }

        [Fact]
        public void InvadeStatusOfAClosedInvasionSetsItsNextOpening()
        {
            GameFixture.LogIn();
            InvadeProxy proxy = Proxy<InvadeProxy>(InvadeProxy.NAME);
            Listener window = Listen(InvadeProto.ACK_INVADE_STATUS);
            // The main city's invasion button asks for the status, whose answer opens the invasion window.
            City.Press(City.Main().barbarianBreakoutBtn);
            Assert.True(EngineLoop.RunUntil(() => window.Heard.Count > 0 && Game.GetUIManager().IsWndOpen(PlayerBreakoutWnd.NAME), 10f));
            Facade.Instance.RemoveMediator(window.MediatorName);
            City.Leave(PlayerBreakoutWnd.NAME, "CloseBtn");

            InvadeProxy.InvadeData data = proxy.GetInvadeData;
            Assert.Equal(InvadeProxy.InvadeData.InvadeState.close, data.GetInvadeState);
            // Closed today: it opens again at BarbarianBase 22 (20:00) of a later open weekday (21).
            double wait = data.NextOpenTime - Game.GetTimeManager().serverTime;
            Assert.InRange(wait, 20 * 3600 - 60, 44 * 3600 + 60);
            // PlayerBreakoutWnd listens for the invasion answers under the ids the proxy raises them with.
            Assert.Equal(InvadeProto.ACK_INVADE_BASIC_INFO, ID.ACK_INVADE_BASIC_INFO.GetMessageId());
            Assert.Equal(InvadeProto.ACK_INVADE_ENEMY_EVENT_INFO, ID.ACK_INVADE_EVENT_INFO.GetMessageId());
            Assert.Equal(InvadeProto.ACK_INVADE_GET_FIGHT_AWARD_STATUS, ID.ACK_INVADE_FIGHT_AWARD_STATUS.GetMessageId());
        }

        [Fact]
        public void SnowManWndShowsTheQuizWhoseQuestionsAreDrawnOnceAndKeptByTheServer()
        {
            GameFixture.LogIn();
            SnowManProxy proxy = Proxy<SnowManProxy>(SnowManProxy.NAME);
            Listener window = Listen(MessageID.OpenSnowManWnd);
            // The main city's snowman building; a role without questions draws and reports them first.
            City.TapBuilding("procedure_need_Snowman", SnowManWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => window.Heard.Count > 0, 10f));
            List<uint> drawn = new List<uint>(proxy.SnowBaseInfo.ques);
            Assert.NotEmpty(drawn);
            Assert.True(drawn.Count <= 10);
            Assert.All(drawn, q => Assert.True(q > 11000000));
            SnowManWnd wnd = (SnowManWnd)Facade.Instance.RetrieveMediator(SnowManWnd.NAME);
            UILabel tips = wnd.WndRootGameobject.GetComponent<SnowManWndComponent>().m_tips;

            window.Heard.Clear();
            SnowManProxy.SendReqSnowBaseInfo();
            Assert.True(EngineLoop.RunUntil(() => window.Heard.Count > 0, 10f));
            Facade.Instance.RemoveMediator(window.MediatorName);
            Assert.Equal(drawn, proxy.SnowBaseInfo.ques);
            // Standing on the first question of a quiz not yet begun: not started, nothing answered,
            // the window offers question 1 with the full answer time (SnowmanBase 7).
            Assert.Equal((uint)SnowManProxy.snowStatus.NOTSTART, proxy.SnowBaseInfo.status);
            Assert.False(SnowManProxy.haveAns);
            Assert.Equal(string.Format(Game.GetLanguageByKey("Snowman10000002"), 1), tips.text);
            Assert.Equal(30u, proxy.SnowBaseInfo.curremaintime);

            // The ranking button: the roles with their quiz drawn by their score, the role's line among them.
            UICamera.Tap(wnd.WndRootGameobject.GetComponent<SnowManWndComponent>().m_rank);
            TowerTests.RankShowsTheRole(() => proxy.SnowRank, GameFixture.Role().SnowScore);

            Game.GetUIManager().CloseWnd(SnowManWnd.NAME);
            EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(SnowManWnd.NAME), 2f);
            City.WalkEnds();
        }

        [Fact]
        public void SnowManAnswerButtonShowsTheQuestionAndItsRightAnswerScores()
        {
            GameFixture.LogIn();
            SnowManProxy proxy = Proxy<SnowManProxy>(SnowManProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            Listener window = Listen(MessageID.OpenSnowManWnd);
            try
            {
                // The main city's snowman building: the quiz, drawn on the first visit.
                City.TapBuilding("procedure_need_Snowman", SnowManWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => window.Heard.Count > 0, 10f));
                SnowManWndComponent main = ((SnowManWnd)Facade.Instance.RetrieveMediator(SnowManWnd.NAME)).WndRootGameobject.GetComponent<SnowManWndComponent>();
                SnowManQuestionWndComponent ques = main.snowQueComp;
                uint first = proxy.SnowBaseInfo.ques[0];

                // The answer button starts the first question: the question window shows it with its four answers.
                Listener opened = Listen(MessageID.OpenQues, MessageID.OpenResult);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(main.m_answerQ).onClick != null, 10f));
                UICamera.Tap(main.m_answerQ);
                Assert.True(EngineLoop.RunUntil(() => opened.Has(MessageID.OpenQues), 10f));
                Assert.Equal(first, role.SnowCurrent);
                Assert.True(main.m_questionWnd.activeSelf);
                SanGuo.DB.SnowmanQuestion row = SanGuo.DB.DBStore.instance.getSnowmanQuestion((int)first);
                Assert.Equal("[b]" + row.Question, ques.m_question.text);
                GameObject right = ques.m_answerList.Find(a => a.GetComponentInChildren<UILabel>().text == "[b]" + row.Answer);
                Assert.NotNull(right);

                // The right answer's button: the result shows it right, with its score.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(right).onClick != null, 10f));
                UICamera.Tap(right);
                Assert.True(EngineLoop.RunUntil(() => opened.Has(MessageID.OpenResult), 10f));
                opened.Remove();
                Assert.Equal(2u, proxy.CurAnsResult.anwsstatus);
                Assert.True(ques.m_resultObj.activeSelf);
                Assert.Equal("[b]" + GameServerStandIn.ActivityHandlers.SnowScorePerRight, ques.m_score.text);
                Assert.Equal(GameServerStandIn.ActivityHandlers.SnowScorePerRight, role.SnowScore);
                Assert.True(role.SnowAnswered);
            }
            finally
            {
                window.Remove();
                GameFixture.Store.Change(() =>
                {
                    role.SnowCurrent = 0;
                    role.SnowAnswered = false;
                    role.SnowScore = 0;
                });
                Game.GetUIManager().CloseWnd(SnowManWnd.NAME);
                EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(SnowManWnd.NAME), 2f);
            }
            City.WalkEnds();
        }

        [Fact]
        public void SnowManQuizHoldsAsManyDifferentQuestionsAsSnowmanBaseFiveSaysOrEveryQuestionOfAShorterTable()
        {
            GameFixture.LogIn();
            SnowManProxy proxy = Proxy<SnowManProxy>(SnowManProxy.NAME);
            Listener window = Listen(MessageID.OpenSnowManWnd);
            // The main city's snowman building; a role without questions draws and reports them first.
            City.TapBuilding("procedure_need_Snowman", SnowManWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => window.Heard.Count > 0, 10f));
            window.Remove();
            int configured = int.Parse(SanGuo.DB.DBStore.instance.getSnowmanBase(5).Value);
            int questions = SanGuo.DB.DBStore.instance.SnowmanQuestionDic().Count;
            List<uint> drawn = new List<uint>(proxy.SnowBaseInfo.ques);
            Assert.Equal(System.Math.Min(configured, questions), drawn.Count);
            Assert.Equal(drawn.Count, new HashSet<uint>(drawn).Count);
            Assert.All(drawn, q => Assert.NotNull(SanGuo.DB.DBStore.instance.getSnowmanQuestion((int)q)));

            Game.GetUIManager().CloseWnd(SnowManWnd.NAME);
            EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(SnowManWnd.NAME), 2f);
            City.WalkEnds();
        }

        [Fact]
        public void CampDatasGiveHeadCountsAndTheCampaignStageWithItsTableBounds()
        {
            GameFixture.LogIn();
            CampProxy camp = Proxy<CampProxy>(CampProxy.NAME);
            CampThroughProxy through = Proxy<CampThroughProxy>(CampThroughProxy.NAME);
            Listener window = Listen((int)NoticeType.NGAckCampRolesNum, (int)ProtoCode.MSG_ACK_CAMP_THROUGH_INFO);
            // The first menu's camp entry, for a role in no camp yet: the camp datas, then the camp choice.
            City.Enter(false, "NPC7", PlayerCampWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => window.Heard.Count >= 2, 10f));
            Facade.Instance.RemoveMediator(window.MediatorName);
            City.Leave(PlayerCampWnd.NAME, "Anchor/CloseBtn");

            Assert.Equal(new[] { 1, 2, 3, 4 }, camp.CampRolesNumData.ConvertAll(c => c.campId));
            Assert.Equal(1u, through.campThroughInfo.curTollgateID);
            Assert.Equal(GameServerStandIn.ActivityHandlers.CampThroughTries, through.campThroughInfo.remainTimeofNums);
            Assert.True(through.ShowCampThroughHit());
            // CampBase 27, 28 and 4: first and last stage, cost cap of one more try.
            Assert.Equal(1, CampThroughProxy.startThroughID);
            Assert.Equal(8, CampThroughProxy.endThroughID);
            Assert.Equal(100, through.maxOneMoreCost);
            Assert.Equal(8, through.TotalCampThrough());
        }

        [Fact]
        public void CampaignPassesToTheNextStageOnceItsCardIsAmongFiveDraws()
        {
            GameFixture.LogIn();
            CampThroughProxy through = Proxy<CampThroughProxy>(CampThroughProxy.NAME);
            NGAckCampThroughInfo msg = new NGAckCampThroughInfo { curTollgateID = 3 };
            for (uint i = 0; i < 4; i++) msg.records.Add(new NGTRunalotteryRecord { type = 3 });
            through.CheckAndDealPass(msg);
            Assert.Equal(3u, msg.curTollgateID);

            msg.records.Add(new NGTRunalotteryRecord { type = 1 });
            through.CheckAndDealPass(msg);
            Assert.Equal(4u, msg.curTollgateID);
            Assert.Empty(msg.records);

            // The last stage has no next one: back to the first.
            msg.curTollgateID = 8;
            for (uint i = 0; i < 5; i++) msg.records.Add(new NGTRunalotteryRecord { type = 8 });
            through.CheckAndDealPass(msg);
            Assert.Equal((uint)CampThroughProxy.startThroughID, msg.curTollgateID);
        }

        [Fact]
        public void CampGrainSceneOpensCampGrainWndOnTheCartsAndLeavesForTheCampChoice()
        {
            GameFixture.LogIn();
            CampGrainProxy proxy = Proxy<CampGrainProxy>(CampGrainProxy.NAME);
            // The carts on the road are in once their owners' show info is (the proxy's session 50688).
            Listener window = Listen(NotificationConsts.SHOW_BATTLE_RESULT);
            // As the camp main window's convoy button does once its fade has run.
            CampGrainScene scene = Game.GetScenesManager().GetCampGrainScene();
            scene.EnterScene(CampGrainScene.NAME);
            CampGrainWnd wnd = null;
            Assert.True(EngineLoop.RunUntil(() =>
            {
                wnd = Facade.Instance.RetrieveMediator(CampGrainWnd.NAME) as CampGrainWnd;
                return window.Bodies(NotificationConsts.SHOW_BATTLE_RESULT).Contains(50688u) && wnd != null && wnd.WndRootGameobject != null;
            }, 10f));
            Facade.Instance.RemoveMediator(window.MediatorName);
            CampGrainWndComponent view = wnd.WndRootGameobject.GetComponent<CampGrainWndComponent>();
            // No own cart on the road: the rob count shows and a convoy can be started.
            Assert.False(proxy.CampGrainCars.ContainsKey(((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.userID));
            Assert.Equal(proxy.PropCampGrainInfo.robCount.ToString(), view.m_robCount.text);
            Assert.True(view.m_transButton.activeSelf);

            // Its close button fades back to the main scene and, for a role in no camp, the camp choice.
            UICamera.Tap(view.m_close);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(CampGrainWnd.NAME)
                && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(PlayerCampWnd.NAME), 10f));
            Game.GetUIManager().CloseWnd(PlayerCampWnd.NAME);
            EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerCampWnd.NAME), 2f);
        }

        [Fact]
        public void MineButtonOpensTheMinesWhosePopOutMenuUpgradesSpeedsUpAndCollectsTheGuidesFirstMine()
        {
            GameFixture.LogIn();
            CampResProxy proxy = Proxy<CampResProxy>(CampResProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint silver = role.Silver;
            Listener window = Listen((int)ProtoIndexs.NGAckMineList, (int)ProtoIndexs.NGAckMineUnlock, (int)ProtoIndexs.NGAckMineLevelUp, (int)ProtoIndexs.NGAckMineSpeedUp, (int)ProtoIndexs.NGAckMineHarvest);
            try
            {
                // Once the login's data is in, the main scene's mine button fades into the mine scene,
                // whose window asks for the mines.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                MainSceneWnd main = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
                UICamera.Tap(main.mMainSceneWndComp.mineBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(CampResScene.NAME) && Game.GetUIManager().IsWndOpen(CampResWnd.NAME)
                    && window.Has((int)ProtoIndexs.NGAckMineList), 10f));
                Assert.False(proxy.mNewCampResDataDic.ContainsKey(101));

                // As the guide's step does: the first mine of the kind in MineUnlock (101 for MINE).
                CampResWnd wnd = (CampResWnd)Facade.Instance.RetrieveMediator(CampResWnd.NAME);
                HRSceneCampResWndComponent view = wnd.mCampResWndCmp;
                view.NewHandUnlock(LivingResType.MINE);
                Assert.True(EngineLoop.RunUntil(() => window.Has((int)ProtoIndexs.NGAckMineUnlock), 10f));
                Assert.Equal(1u, proxy.mNewCampResDataDic[101].leve);

                // The mine's menu (MoveTest) picks it and shows its level; once its buttons have popped
                // out, the upgrade button is lit (MineProduction has level 2, the role reaches level 1).
                Transform mine = view.transform.Find("Map/Mines/101");
                GameObject upgrade = mine.Find("Menu/Btn3").gameObject;
                UICamera.Tap(mine.Find("Menu/BtnOpen").gameObject);
                Assert.Equal(101u, view.mMainResSignNow);
                Assert.Equal("[b]Lv.1", mine.Find("Name").GetComponent<UILabel>().text);
                Assert.True(EngineLoop.RunUntil(() => upgrade.GetComponent<BoxCollider>().enabled, 5f));
                Assert.True(upgrade.transform.Find("Case").GetComponent<UISprite>().enabled);
                // The upgrade starts for its silver; while it runs, the reopened menu's upgrade is dark.
                UICamera.Tap(upgrade);
                Assert.True(EngineLoop.RunUntil(() => window.Has((int)ProtoIndexs.NGAckMineLevelUp), 10f));
                Assert.Equal(silver - 100, role.Silver);
                Assert.True(view.GetLessUpLvTime(101) > 0);
                UICamera.Tap(mine.Find("Menu/BtnOpen").gameObject);
                Assert.True(EngineLoop.RunUntil(() => upgrade.GetComponent<BoxCollider>().enabled, 5f));
                Assert.False(upgrade.transform.Find("Case").GetComponent<UISprite>().enabled);
                // Speeding up makes it produce faster for a while.
                UICamera.Tap(mine.Find("Menu/Btn2").gameObject);
                Assert.True(EngineLoop.RunUntil(() => window.Has((int)ProtoIndexs.NGAckMineSpeedUp), 10f));
                Assert.True(proxy.mNewCampResDataDic[101].speedtime > proxy.mNewCampResDataDic[101].harvesttime);
                // Collecting restarts the mine's production.
                uint harvested = proxy.mNewCampResDataDic[101].harvesttime;
                UICamera.Tap(mine.Find("Menu/Btn1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => window.Has((int)ProtoIndexs.NGAckMineHarvest), 10f));
                Assert.True(proxy.mNewCampResDataDic[101].harvesttime >= harvested);

                // The server keeps it, upgrading: the next list has it.
                proxy.mNewCampResDataDic.Clear();
                window.Heard.Clear();
                proxy.ReqMineList();
                Assert.True(EngineLoop.RunUntil(() => window.Has((int)ProtoIndexs.NGAckMineList), 10f));
                Assert.Contains(101u, proxy.mNewCampResDataDic.Keys);
                Assert.True(proxy.mNewCampResDataDic[101].leveluptime > 0);

                // Its back button fades back to the main scene and, for a role in no camp, the camp choice.
                UICamera.Tap(view.transform.Find("BtnBack").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(CampResWnd.NAME)
                    && GameFixture.InMainScene() && Game.GetUIManager().IsWndOpen(PlayerCampWnd.NAME), 10f));
            }
            finally
            {
                window.Remove();
                Game.GetUIManager().CloseWnd(PlayerCampWnd.NAME);
                Game.GetUIManager().CloseWnd(CampResWnd.NAME);
                GameFixture.Store.Change(() =>
                {
                    role.CampMines.RemoveAll(m => m.ID == 101);
                    role.Silver = silver;
                });
                proxy.mNewCampResDataDic.Remove(101);
                Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(MainScene.NAME), 10f);
            }
        }

        [Fact]
        public void PlayerCampNewBattleWndAsksForTheMapAndDrawsTheCampsCities()
        {
            GameFixture.LogIn();
            PlayerCampNewBattleProxy proxy = Proxy<PlayerCampNewBattleProxy>(PlayerCampNewBattleProxy.NAME);
            Listener window = Listen((int)PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT);
            // As the PVE result does after a camp battle fight.
            Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
            Assert.True(EngineLoop.RunUntil(() => window.Heard.Count > 0, 10f));
            Facade.Instance.RemoveMediator(window.MediatorName);

            Assert.Equal(GameServerStandIn.CampHandlers.MapCities.Length, proxy.mNGAckCampNewBattleInitData.city.Count);
            Assert.Equal(2u, proxy.mMapPoinDic[2].camp);
            // A role in no camp has no team on the map.
            PlayerCampNewBattleWnd wnd = (PlayerCampNewBattleWnd)Facade.Instance.RetrieveMediator(PlayerCampNewBattleWnd.NAME);
            Assert.Empty(proxy.mTeamstatusDic);
            Assert.Empty(wnd.WndRootGameobject.GetComponent<HRSceneCampNewBattleWndComponent>().mSelfPointDic);

            CampTests.CloseMap();
        }
    }
}

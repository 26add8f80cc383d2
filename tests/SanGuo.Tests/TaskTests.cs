using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Tasks, seven-day tasks and the level-up; travel, team PVE, home, offices (the rank window: MainCityTests).
    [Collection("EngineLoop")]
    public class TaskTests
    {
        static TaskProxy Tasks()
        {
            return (TaskProxy)Facade.Instance.RetrieveProxy(TaskProxy.NAME);
        }

        static PlayerProxy Player()
        {
            return (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        }

        static TaskComponent OpenTaskWnd(TaskProxy.TaskType type)
        {
            if (type == TaskProxy.TaskType.DailyTask)
            {
                // The main scene's task button asks for the lists and opens the window on the daily tasks.
                MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                // Each list the window asks for (the daily tasks, then the main tasks) redraws it and forgets
                // a claim pressed before: a player claims once both are in.
                SanGuo.Tests.Listener list = new SanGuo.Tests.Listener("TaskTests", (int)TaskWindowNotify.RES_DAILY_TASK_DATA, TaskWindowNotify.CloseForRefresh);
                UICamera.Tap(main.mMainSceneWndComp.taskBtn);
                Assert.True(EngineLoop.RunUntil(() => list.Has((int)TaskWindowNotify.RES_DAILY_TASK_DATA) && list.Has(TaskWindowNotify.CloseForRefresh), 10f));
                list.Remove();
            }
            else
            {
                // The main tasks' list, which only the guide opens (GuideWnd's task step): the lists asked for,
                // then the window opened, as the task button does.
                TaskWnd.s_taskType = type;
                Tasks().SendReqDailyTaskList();
                Tasks().SendReqTaskList();
                Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
            }
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TaskWnd.NAME), 10f));
            return Game.GetUIManager().GetWnd(TaskWnd.NAME).WndRootGameobject.GetComponent<TaskComponent>();
        }

        static void CloseTaskWnd(TaskComponent comp)
        {
            UICamera.Tap(comp.m_close);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(TaskWnd.NAME), 10f));
            TaskWnd.s_taskType = TaskProxy.TaskType.None;
        }

        static TaskSingleTask Row(TaskComponent comp, uint taskId)
        {
            foreach (TaskSingleTask row in comp.m_grid.GetComponentsInChildren<TaskSingleTask>())
            {
                if (row.m_taskName.text == Game.GetLanguageByKey("Task" + taskId))
                {
                    return row;
                }
            }
            return null;
        }

        static NGTTaskItem Find(List<NGTTaskItem> list, uint taskId)
        {
            return list.Find(t => t.taskID == taskId);
        }

        [Fact]
        public void DailyTaskListShowsInTaskWndAndItsRewardRoundTrips()
        {
            GameFixture.LogIn();
            TaskComponent comp = OpenTaskWnd(TaskProxy.TaskType.DailyTask);
            try
            {
                Assert.True(EngineLoop.RunUntil(() => Tasks().isRecvDaliyData && Row(comp, 200001) != null, 10f));
                TaskSingleTask row = Row(comp, 200001);
                NGTTaskItem daily = Find(Tasks().dailyTaskList, 200001);
                // A level-up heard while the task window was open (the main task's reward) waits for this flight.
                bool levelUp = daily.status == TaskProxy.TASK_DONE && TaskWnd.s_levelUpdate;
                if (daily.status == TaskProxy.TASK_DONE)
                {
                    // A finished task shows its claim button; the click asks for the reward.
                    Assert.True(row.m_getRewardBtn.activeSelf);
                    Assert.False(row.m_goBtn.activeSelf);
                    int diamond = Player().diamond;
                    UICamera.Tap(row.m_getRewardBtn);
                    Assert.True(EngineLoop.RunUntil(() => Find(Tasks().dailyTaskList, 200001).status == TaskProxy.TASK_REWARDED, 10f));
                    Assert.True(EngineLoop.RunUntil(() => Player().diamond == diamond + 5, 10f));
                }
                // Taken: once the reward has flown to the bag the list is rebuilt and the row's claim button is gone.
                Assert.True(EngineLoop.RunUntil(() => Row(comp, 200001) != null && !Row(comp, 200001).m_getRewardBtn.activeSelf, 10f));
                if (levelUp)
                {
                    // The flight's end shows the level-up popup, closed by its button.
                    Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME), 10f));
                    UI_UpgradeWnd popup = BaseWnd.GetWndByName(UpgradeWnd.NAME).WndRootGameobject.GetComponent<UI_UpgradeWnd>();
                    Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(popup.closeBtn).onClick != null, 10f));
                    UICamera.Tap(popup.closeBtn);
                    Assert.False(Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME));
                }
                // The server keeps it taken.
                Tasks().SendReqDailyTaskList();
                Assert.True(EngineLoop.RunUntil(() => Find(Tasks().dailyTaskList, 200001) != daily, 10f));
                Assert.Equal(TaskProxy.TASK_REWARDED, Find(Tasks().dailyTaskList, 200001).status);
                Assert.Equal(0, Tasks().CheckDailyTaskUpdata());
            }
            finally
            {
                CloseTaskWnd(comp);
            }
        }

        [Fact]
        public void MainTaskRewardGivesExperienceAndTheLevelUpArrives()
        {
            GameFixture.LogIn();
            TaskComponent comp = OpenTaskWnd(TaskProxy.TaskType.Task);
            try
            {
                Assert.True(EngineLoop.RunUntil(() => Tasks().taskList.Count > 0 && comp.m_grid.transform.childCount > 0, 10f));
                if (Find(Tasks().taskList, 100001) != null)
                {
                    TaskSingleTask row = Row(comp, 100001);
                    Assert.True(row.m_getRewardBtn.activeSelf);
                    int level = Player().level;
                    UICamera.Tap(row.m_getRewardBtn);
                    // 150 experience at level 1 (100 needed) gives level 2; the chain goes on to 100002.
                    Assert.True(EngineLoop.RunUntil(() => Player().level == level + 1, 10f));
                    PlayerLvUpProxy lvUp = (PlayerLvUpProxy)Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME);
                    Assert.True(EngineLoop.RunUntil(() => lvUp.playerLvUpData != null && lvUp.playerLvUpData.nLevel == level + 1, 10f));
                    Assert.Equal((uint)level, lvUp.playerLvUpData.oLevel);
                    Assert.True(EngineLoop.RunUntil(() => Find(Tasks().taskList, 100002) != null && Row(comp, 100002) != null, 10f));
                }
                // The next task counts the level against its goal of 3 and is not claimable yet.
                TaskSingleTask next = Row(comp, 100002);
                Assert.Equal(TaskProxy.TASK_DOING, Find(Tasks().taskList, 100002).status);
                Assert.False(next.m_getRewardBtn.activeSelf);
                // Its go button (a jump to the hero screen) shows from level 6 only.
                Assert.Equal(Player().level >= 6, next.m_goBtn.activeSelf);
                Assert.Equal("[b]" + Player().level + "/3", next.m_finishStateLabel.text);
                Assert.Equal(0, Tasks().CheckTaskUpdata());
            }
            finally
            {
                CloseTaskWnd(comp);
            }
        }

        [Fact]
        public void RewardOfAnUnfinishedTaskIsRefused()
        {
            GameFixture.LogIn();
            TaskComponent comp = OpenTaskWnd(TaskProxy.TaskType.Task);
            try
            {
                Assert.True(EngineLoop.RunUntil(() => Tasks().taskList.Count > 0, 10f));
                int diamond = Player().diamond;
                // A row the client takes for finished while the server counts it unfinished.
                NGTTaskItem task = new NGTTaskItem { taskID = 100002, status = TaskProxy.TASK_DONE };
                comp.ClickGogoTask(task, null);
                EngineLoop.RunSeconds(1f);
                Assert.Equal(TaskProxy.TASK_DONE, task.status);
                Assert.Equal(diamond, Player().diamond);
            }
            finally
            {
                CloseTaskWnd(comp);
            }
        }

        [Fact]
        public void SevenDayTasksShowInTheirWindowAndARewardRoundTrips()
        {
            GameFixture.LogIn();
            // The main scene's seven-day button, shown from the seven-day tasks the login brings, opens the window and asks for the tasks.
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && main.mMainSceneWndComp.fiveOpenBtn.activeSelf, 10f));
            UICamera.Tap(main.mMainSceneWndComp.fiveOpenBtn);
            SevenTaskWndComponent wnd = null;
            try
            {
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(SevenTaskWnd.NAME), 10f));
                wnd = Game.GetUIManager().GetWnd(SevenTaskWnd.NAME).WndRootGameobject.GetComponent<SevenTaskWndComponent>();
                // Its close button is wired once the window has started.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.m_close).onClick != null, 10f));
                Assert.True(EngineLoop.RunUntil(() => Tasks().isRecvSevenData && Row(wnd.taskComp, 300001) != null, 10f));
                Assert.Equal(1u, Tasks().sevenBaseInfo.today);
                Assert.InRange(Tasks().mSevenLessTimeOver(), 6 * 86400.0, 7 * 86400.0);
                // The window shows the whole days left: 7 in the second the role was made, 6 after it.
                Assert.Equal("[b]" + (Tasks().sevenBaseInfo.left_time / 86400), wnd.m_day.text);
                if (Find(Tasks().sevenBaseInfo.tasks, 300001).status == TaskProxy.TASK_DONE)
                {
                    // Task 300001 (day 1, title 1) is finished: its reward waits, day 1's dot shows.
                    Assert.Equal(1, Tasks().GetHotDot(false, 1, true, 1));
                    Assert.True(wnd.m_hotDotList.transform.Find("1").gameObject.activeSelf);
                    int diamond = Player().diamond;
                    UICamera.Tap(Row(wnd.taskComp, 300001).m_getRewardBtn);
                    Assert.True(EngineLoop.RunUntil(() => Find(Tasks().sevenBaseInfo.tasks, 300001).status == TaskProxy.TASK_REWARDED, 10f));
                    Assert.True(EngineLoop.RunUntil(() => Player().diamond == diamond + 10, 10f));
                }
                // Taken: the list is rebuilt without the claim button and the day's dot is off.
                Assert.True(EngineLoop.RunUntil(() => Row(wnd.taskComp, 300001) != null && !Row(wnd.taskComp, 300001).m_getRewardBtn.activeSelf, 10f));
                Assert.Equal(0, Tasks().GetHotDot(true, 0, false, 0));
                Assert.False(wnd.m_hotDotList.transform.Find("1").gameObject.activeSelf);
            }
            finally
            {
                if (wnd != null) UICamera.Tap(wnd.m_close);
                else Game.GetUIManager().CloseWnd(SevenTaskWnd.NAME);
                EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(SevenTaskWnd.NAME), 10f);
                TaskWnd.s_taskType = TaskProxy.TaskType.None;
            }
        }

        static Transform TravelPanel()
        {
            return Game.GetUIManager().GetWnd(PlayerTravelWnd.NAME).WndRootGameobject.transform.Find("MainPanel");
        }

        /// <summary>
        /// The level's monster fought from the travel window: its button opens the formation window, whose
        /// fight (with the heroes the list places when the formation comes up empty) plays the answer's
        /// report and submits it; the result leads back to the travel scene, whose window shows the monster
        /// beaten.
        /// </summary>
        static void FightTravelMonster(TravelProxy travel, uint level)
        {
            UICamera.Tap(TravelPanel().Find("1/BtnNPC").gameObject);
            EmbattleSceneWnd embattle = null;
            Assert.True(EngineLoop.RunUntil(() => (embattle = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                && Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME) && embattle.mEmbattleSceneWndCom != null, 10f));
            NEWEmbattleWndComponent formation = embattle.mEmbattleSceneWndCom;
            Assert.Equal(EmbattleProxy.EmbattleType.TravelForm, formation.embattleType);
            HeroProxy heroes = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            if (System.Array.TrueForAll(formation.efp, p => p.muid == 0))
            {
                foreach (ulong uid in new List<ulong>(heroes.HeroDataDic.Keys))
                {
                    UICamera.Tap(EmbattleTests.ListItem(formation, uid));
                }
            }
            Assert.Equal("3/3", formation.sumLab.text);
            UICamera.Tap(formation.combatBtn);
            PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_TRAVEL_FIGHT);
            Assert.Equal(level, travel.curMonsterID);
            UICamera.Tap(result.nextCoustomBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(TravelScene.NAME) && Game.GetUIManager().IsWndOpen(PlayerTravelWnd.NAME)
                && travel.mNGAckTravelBasicInfo.monster[0].count == 1 && !TravelPanel().Find("1").gameObject.activeSelf, 10f));
            Assert.Equal("[b]" + level, TravelPanel().Find("TopRight/LabelNum").GetComponent<UILabel>().text);
        }

        [Fact]
        public void TravelWindowFightsItsLevelsMonstersTakesTheStageAwardOnceShowsTheRankAndRecordsAndLeavesForTheMainScene()
        {
            GameFixture.LogIn();
            TravelProxy travel = (TravelProxy)Facade.Instance.RetrieveProxy(TravelProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            NGAckTravelBasicInfo before = travel.mNGAckTravelBasicInfo;
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            // The line-up kept for the travel's first monster place (none for a new user). The travel is set back
            // at the end; the awards taken stay in the bag, as the client has them.
            string lineUp = string.Format("{0}{1}{2}{3}", 1, 3, Player().playerBaseInfo.userID, 140u);
            PlayerPrefs.DeleteKey(lineUp);
            uint awards = GameServerStandIn.ShopHandlers.BagCount(role, GameServerStandIn.TaskHandlers.TravelLevelAward);
            try
            {
                // The main scene's travel button fades into the travel scene, which opens its window; the window asks for the info.
                UICamera.Tap(main.mMainSceneWndComp.travelBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTravelWnd.NAME) && travel.mNGAckTravelBasicInfo != null && travel.mNGAckTravelBasicInfo != before, 10f));
                Assert.True(Game.GetScenesManager().IsSceneLoaded(TravelScene.NAME));
                Assert.Equal(1u, travel.mNGAckTravelBasicInfo.towerlevel);
                Assert.Empty(travel.GetDieHeroList());
                Assert.Equal("TravelScene1", TravelScene.SceneNameMain);
                // With the travel scene's model in, the window shows level 1 and its monster (TravelMonster 1), not the last level's mark.
                Transform panel = TravelPanel();
                Assert.True(EngineLoop.RunUntil(() => panel.Find("TopRight/LabelNum").GetComponent<UILabel>().text == "[b]1" && panel.Find("1").gameObject.activeSelf, 10f));
                Assert.Equal("[b]300", panel.Find("1/Power").GetComponent<UILabel>().text);
                Assert.False(panel.Find("Top/TopLabel").gameObject.activeSelf);
                Assert.False(panel.Find("BtnOutGift").gameObject.activeSelf);

                // Its monster beaten, the level's award is taken, then the go-on button leads to level 2.
                FightTravelMonster(travel, 1);
                Assert.Equal(1u, role.TravelBeaten);
                Assert.Empty(role.TravelDeadHeroes);
                Assert.True(TravelPanel().Find("BtnOutGift").gameObject.activeSelf);
                Assert.False(TravelPanel().Find("BtnOutGo").gameObject.activeSelf);
                UICamera.Tap(TravelPanel().Find("BtnOutGift").gameObject);
                Assert.True(EngineLoop.RunUntil(() => TravelPanel().Find("BtnOutGo").gameObject.activeSelf, 10f));
                Assert.Equal(awards + 1, GameServerStandIn.ShopHandlers.BagCount(role, GameServerStandIn.TaskHandlers.TravelLevelAward));
                // The award comes in the tip's closed chest, opened by a tap and left by its close button.
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBagTipWnd.NAME), 10f));
                Transform tip = Game.GetUIManager().GetWnd(PlayerBagTipWnd.NAME).WndRootGameobject.transform;
                City.Press(tip.Find("Box1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => tip.Find("PanelShow").gameObject.activeSelf, 10f));
                City.Press(tip.Find("PanelShow/CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerBagTipWnd.NAME));

                // The level's award opens its stage award (TravelStageAward 1), marked on its button, whose panel
                // takes it; a second take, tapped before the answer, is refused: the award comes once.
                Assert.True(EngineLoop.RunUntil(() => TravelPanel().Find("TopLeft/BtnLeft4/BtnLeft4Spr").gameObject.activeSelf, 10f));
                UICamera.Tap(TravelPanel().Find("TopLeft/BtnLeft4").gameObject);
                Transform gift = Game.GetUIManager().GetWnd(PlayerTravelWnd.NAME).WndRootGameobject.transform.Find("GiftShow");
                Transform stage = gift.Find("PanelShow/Items/0");
                Assert.True(gift.gameObject.activeSelf && stage.Find("BtnGetGift").gameObject.activeSelf);
                Assert.False(stage.Find("HasGift").gameObject.activeSelf);
                SanGuo.Tests.Listener refused = new SanGuo.Tests.Listener("TaskTests.Stage", NotifyTypes.ErrorCodeHandle);
                UICamera.Tap(stage.Find("BtnGetGift").gameObject);
                UICamera.Tap(stage.Find("BtnGetGift").gameObject);
                Assert.True(EngineLoop.RunUntil(() => refused.Has(NotifyTypes.ErrorCodeHandle) && stage.Find("HasGift").gameObject.activeSelf, 10f));
                refused.Remove();
                Assert.Equal((int)GameServerStandIn.TaskHandlers.TravelRefused, refused.Bodies(NotifyTypes.ErrorCodeHandle)[0]);
                Assert.False(stage.Find("BtnGetGift").gameObject.activeSelf);
                Assert.False(TravelPanel().Find("TopLeft/BtnLeft4/BtnLeft4Spr").gameObject.activeSelf);
                Assert.Equal(awards + 2, GameServerStandIn.ShopHandlers.BagCount(role, GameServerStandIn.TaskHandlers.TravelLevelAward));
                UICamera.Tap(gift.Find("BtnCloseGift").gameObject);
                Assert.False(gift.gameObject.activeSelf);
                UICamera.Tap(TravelPanel().Find("BtnOutGo").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTravelWnd.NAME) && travel.mNGAckTravelBasicInfo.towerlevel == 2
                    && TravelPanel().Find("TopRight/LabelNum").GetComponent<UILabel>().text == "[b]2" && TravelPanel().Find("1").gameObject.activeSelf, 10f));
                // Level 2 is the last (TravelBase 4): its mark shows. Its monster's formation opens on the line-up kept.
                Assert.True(TravelPanel().Find("Top/TopLabel").gameObject.activeSelf);
                FightTravelMonster(travel, 2);
                Assert.Equal(2u, role.TravelLevel);
                Assert.False(TravelPanel().Find("BtnOutGo").gameObject.activeSelf);

                // The rank button lists the roles by the level reached: the role first, on level 2.
                Transform wnd = Game.GetUIManager().GetWnd(PlayerTravelWnd.NAME).WndRootGameobject.transform;
                UICamera.Tap(TravelPanel().Find("TopLeft/BtnLeft2").gameObject);
                Transform first = wnd.Find("RankShow/PanelShow/Items/0");
                Assert.True(EngineLoop.RunUntil(() => wnd.Find("RankShow").gameObject.activeSelf && first.gameObject.activeSelf, 10f));
                Assert.Equal("[b]" + role.Name, first.Find("nameLabel").GetComponent<UILabel>().text);
                Assert.Equal("[b]2", first.Find("layerLabel").GetComponent<UILabel>().text);
                UICamera.Tap(wnd.Find("RankShow/BtnCloseRank").gameObject);
                Assert.False(wnd.Find("RankShow").gameObject.activeSelf);

                // The report button shows the level's records: the role's win, with the buttons that replay it.
                UICamera.Tap(TravelPanel().Find("TopLeft/BtnLeft3").gameObject);
                Transform record = wnd.Find("ReportShow/PanelShow/Items/0");
                UILabel holder = record.Find("Name1").GetComponent<UILabel>();
                Assert.True(EngineLoop.RunUntil(() => record.gameObject.activeSelf && !string.IsNullOrEmpty(holder.text), 10f));
                Assert.Equal("[b]" + role.Name, holder.text);
                Assert.True(record.Find("SeeRecord1").gameObject.activeSelf);
                Assert.Equal("[b]" + travel.mTravelReportSummaryList[0].round, record.Find("Num").GetComponent<UILabel>().text);
                Assert.False(record.Find("Null").gameObject.activeSelf);
                // Its replay plays the win; its result window leads straight back to the travel window on level 2.
                UICamera.Tap(record.Find("SeeRecord1").gameObject);
                BattleScene battle = Game.GetScenesManager().GetBattleScene();
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME), 10f));
                Assert.True(EngineLoop.RunUntil(() => battle.AllReportsPlayed, 20f));
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(TravelScene.NAME)
                    && Game.GetUIManager().IsWndOpen(PlayerTravelWnd.NAME) && TravelPanel().Find("TopRight/LabelNum").GetComponent<UILabel>().text == "[b]2", 10f));
                Assert.False(travel.isShowFightReport);

                // The reset button, confirmed, brings the level's beaten monster back.
                City.Press(Game.GetUIManager().GetWnd(PlayerTravelWnd.NAME).WndRootGameobject.transform.Find("Bottom/BtnDown2").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => travel.mNGAckTravelBasicInfo.monster[0].count == 0 && TravelPanel().Find("1").gameObject.activeSelf, 10f));
                Assert.Equal(0u, role.TravelBeaten);

                // Its back button fades back to the main scene.
                UICamera.Tap(TravelPanel().Find("TopLeft/BtnBack").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerTravelWnd.NAME) && GameFixture.InMainScene(), 10f));
            }
            finally
            {
                GameFixture.Store.Change(() =>
                {
                    role.TravelLevel = 1;
                    role.TravelBeaten = 0;
                    role.TravelGotAward = 0;
                    role.TravelDeadHeroes.Clear();
                    role.TravelStagesTaken.Clear();
                });
                PlayerPrefs.DeleteKey(lineUp);
                Game.GetUIManager().CloseWnd(PlayerBagTipWnd.NAME, false);
                City.BackToMainScene();
            }
        }

        [Fact]
        public void TeamRoomMadeFromTheLobbyFightsAMonsterFromItsLineUpIsResetAndKicksAMemberAndIsLeftByItsButton()
        {
            City.Reach();
            TeamPVEProxy team = (TeamPVEProxy)Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME);
            GameServerStandIn.Account mate = GameFixture.Store.Find("neighbour");
            try
            {
                // The main scene's team button asks for the basic info (which asks for the room list) and opens the lobby.
                Transform lobby = OpenTeamLobby();
                Assert.Equal((int)GameServerStandIn.TaskHandlers.TeamAwardsPerDay, team.TeamChallenge.SurplusNum);
                // No room yet: the empty-list mark shows. The boss list shows boss 7 (TeamChallengeLevel), picked by its row.
                Assert.True(lobby.Find("RoomWnd/NullRoom").gameObject.activeSelf);
                Transform boss = lobby.Find("BossLevel/BossLevelPanel/Grid/Row0");
                Assert.Equal("7", boss.GetComponent<UILabel>().text);
                UICamera.Tap(boss.Find("BG").gameObject);
                Assert.Equal(7, team.TeamChallenge.getRoomLobby.GetLobbyType);
                Assert.True(boss.Find("Checked").gameObject.activeSelf);

                // The lobby's add button opens the creation window for the boss picked; confirm makes the room,
                // whose window replaces the lobby.
                UICamera.Tap(lobby.Find("Btns/AddRoom").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TeamEstablishRoomWnd.NAME), 10f));
                TeamEstablishRoomComponent comp = Game.GetUIManager().GetWnd(TeamEstablishRoomWnd.NAME).WndRootGameobject.GetComponent<TeamEstablishRoomComponent>();
                UICamera.Tap(comp.confirmBtn);
                Assert.True(EngineLoop.RunUntil(() => team.TeamChallenge.Room.RoomID != 0 && Game.GetUIManager().IsWndOpen(PlayerTeamStrongholdWnd.NAME), 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(TeamEstablishRoomWnd.NAME));
                Assert.False(Game.GetUIManager().IsWndOpen(TeamPVERoomLobbyWnd.NAME));
                Assert.Equal(7u, team.TeamChallenge.Room.RoomSummary.bossid);
                Assert.Equal(Player().playerBaseInfo.userID, team.TeamChallenge.Room.Leaberid);

                // The room window, once its scene part is found, shows the room: its one member (the
                // leader, who may start), two free places and boss 7's two monsters.
                Transform room = Game.GetUIManager().GetWnd(PlayerTeamStrongholdWnd.NAME).WndRootGameobject.transform;
                Transform member = room.Find("UIPanel/BottomRight/0/Data");
                Assert.True(EngineLoop.RunUntil(() => member.gameObject.activeSelf && room.Find("MovePanel/Boss/1").gameObject.activeSelf, 10f));
                Assert.Equal("[b]" + GameFixture.Role().Name, member.Find("Name").GetComponent<UILabel>().text);
                Assert.Equal("[b]" + Player().level, member.Find("Lv").GetComponent<UILabel>().text);
                Assert.True(room.Find("UIPanel/BottomRight/1/Invite").gameObject.activeSelf);
                Assert.False(room.Find("UIPanel/BottomRight/2").gameObject.activeSelf);
                Assert.True(room.Find("MovePanel/Boss/0").gameObject.activeSelf);
                Assert.False(room.Find("MovePanel/Boss/2").gameObject.activeSelf);
                Assert.True(room.Find("UIPanel/Bottom/BtnStart").gameObject.activeSelf);

                // A second player joins, which the leader hears: the room shows the member. The leader's start begins
                // the room's fight. A monster's place opens the line-up against it, where the three heroes are placed and the challenge sent.
                GameServerStandIn.TaskHandlers.JoinRoom(GameFixture.Store, mate, team.TeamChallenge.Room.RoomID, 0);
                Assert.True(EngineLoop.RunUntil(() => room.Find("UIPanel/BottomRight/1/Data").gameObject.activeSelf && team.TeamChallenge.Room.MemberList.Count == 2, 10f));
                Assert.Equal("[b]Neighbour", room.Find("UIPanel/BottomRight/1/Data/Name").GetComponent<UILabel>().text);
                UICamera.Tap(room.Find("UIPanel/Bottom/BtnStart").gameObject);
                Assert.True(EngineLoop.RunUntil(() => team.TeamChallenge.Room.RoomStatue == TeamRoomData.RoomState.Figth
                    && room.Find("UIPanel/BottomLeft/BtnReset").gameObject.activeSelf && room.Find("UIPanel/BottomRight/1/Data").gameObject.activeSelf, 10f));
                UICamera.Tap(room.Find("MovePanel/Boss/0/BtnChooseBoss").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(AttackEmbattleWnd.NAME), 10f));
                AttackEmbattleWndComponent lineUp = ((AttackEmbattleWnd)Game.GetUIManager().GetWnd(AttackEmbattleWnd.NAME)).mAttackEmbattleWndCom;
                for (int i = 0; i < 3; i++)
                {
                    UICamera.Tap(lineUp.wrapContent.transform.GetChild(i).gameObject);
                }
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(lineUp.challengeBtn).onClick != null, 10f));
                UICamera.Tap(lineUp.challengeBtn);

                // The fight's report plays and is submitted; the result's continue leads back to the room,
                // where the monster is beaten by the member, who has one win.
                PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE);
                UICamera.Tap(result.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTeamStrongholdWnd.NAME), 10f));
                room = Game.GetUIManager().GetWnd(PlayerTeamStrongholdWnd.NAME).WndRootGameobject.transform;
                Assert.True(EngineLoop.RunUntil(() => room.Find("UIPanel/BottomRight/0/Data").gameObject.activeSelf
                    && room.Find("MovePanel/Boss/1").gameObject.activeSelf, 10f));
                Assert.True(team.TeamChallenge.Room.ChallengePoint.GetMonsterInID(701).DieBl);
                Assert.False(team.TeamChallenge.Room.ChallengePoint.GetMonsterInID(702).DieBl);
                Assert.False(room.Find("MovePanel/Boss/0/hp").gameObject.activeSelf);
                Assert.True(room.Find("MovePanel/Boss/1/hp").gameObject.activeSelf);
                Assert.Equal("[b]1", room.Find("UIPanel/BottomRight/0/Data/Kill").GetComponent<UILabel>().text);
                Assert.Equal(3, team.TeamChallenge.MyPlayer.Heroused.Count);
                // A beaten monster is fought no more: its place opens no line-up.
                UICamera.Tap(room.Find("MovePanel/Boss/0/BtnChooseBoss").gameObject);
                EngineLoop.RunSeconds(1f);
                Assert.False(Game.GetUIManager().IsWndOpen(AttackEmbattleWnd.NAME));

                // The leader's reset, confirmed, brings the monster back and the room back to waiting for the start.
                City.Press(room.Find("UIPanel/BottomLeft/BtnReset").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => room.Find("UIPanel/Bottom/BtnStart").gameObject.activeSelf && room.Find("MovePanel/Boss/0/hp").gameObject.activeSelf, 10f));
                Assert.False(team.TeamChallenge.Room.ChallengePoint.GetMonsterInID(701).DieBl);
                Assert.False(room.Find("UIPanel/BottomLeft/BtnReset").gameObject.activeSelf);

                // The other member's data button shows the leader its kick button, which, confirmed, sends the member off.
                UICamera.Tap(room.Find("UIPanel/BottomRight/1/Data/BtnData").gameObject);
                Assert.True(room.Find("TipsPanel/BtnOut").gameObject.activeSelf);
                UICamera.Tap(room.Find("TipsPanel/BtnOut").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => room.Find("UIPanel/BottomRight/1/Invite").gameObject.activeSelf && team.TeamChallenge.Room.MemberList.Count == 1, 10f));
                Assert.Equal(0u, mate.Role.TeamRoomId);
                // The member joins again and leaves on its own, which the leader hears: its place is free again.
                GameServerStandIn.TaskHandlers.JoinRoom(GameFixture.Store, mate, team.TeamChallenge.Room.RoomID, 0);
                Assert.True(EngineLoop.RunUntil(() => room.Find("UIPanel/BottomRight/1/Data").gameObject.activeSelf && team.TeamChallenge.Room.MemberList.Count == 2, 10f));
                GameServerStandIn.TaskHandlers.LeaveRoom(GameFixture.Store, mate);
                Assert.True(EngineLoop.RunUntil(() => room.Find("UIPanel/BottomRight/1/Invite").gameObject.activeSelf && team.TeamChallenge.Room.MemberList.Count == 1, 10f));

                // Its close button asks, and the yes leaves the room back to the main scene.
                LeaveTeamRoom(team, room);
            }
            finally
            {
                GameServerStandIn.TaskHandlers.LeaveRoom(GameFixture.Store, mate);
                TeamPVEProxy.SendRoomLeave();
                EngineLoop.RunUntil(() => team.TeamChallenge.Room.RoomID == 0, 10f);
                Game.GetUIManager().CloseWnd(PlayerTeamStrongholdWnd.NAME);
                Game.GetUIManager().CloseWnd(TeamEstablishRoomWnd.NAME);
                Game.GetUIManager().CloseWnd(TeamPVERoomLobbyWnd.NAME, false);
                Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME, false);
                EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerTeamStrongholdWnd.NAME), 10f);
                City.BackToMainScene();
            }
        }

        [Fact]
        public void TeamLobbysAwardIsTakenOrGivenUpAndItsAutoJoinEntersAnotherPlayersRoom()
        {
            City.Reach();
            TeamPVEProxy team = (TeamPVEProxy)Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME);
            PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameServerStandIn.Account mate = GameFixture.Store.Find("neighbour");
            uint[] award = GameServerStandIn.TaskHandlers.TeamBossAward;
            // Another player's room for boss 7; the award a boss beaten before left the tester; the camp battle's sign on.
            GameServerStandIn.TaskHandlers.OpenRoom(GameFixture.Store, mate, 7);
            GameFixture.Store.Change(() => { role.TeamReward = new List<uint>(award); role.CampBattleSign = 1; });
            int held = bag.GetItemCountByID((int)award[0]);
            try
            {
                // The lobby lists the room under its leader's name and shows the award button; the award's
                // confirmation lists the award, and its yes takes it: one of the day's awards used, the items in the bag.
                Transform lobby = OpenTeamLobby();
                Transform row = lobby.Find("RoomWnd/RoomWndPanel/Grid/Row0");
                Assert.True(row.gameObject.activeSelf);
                Assert.Equal("[b]Neighbour" + Game.GetLanguageByKey("TeamChallenge00064"), row.Find("Name").GetComponent<UILabel>().text);
                GameObject awardBtn = lobby.Find("BG/AwardBtn").gameObject;
                Assert.True(awardBtn.activeSelf);
                City.Press(awardBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TipsConsumWnd.NAME), 10f));
                Assert.Single(City.Wnd(TipsConsumWnd.NAME).transform.Find("Consum").GetComponentsInChildren<UIIconManager>());
                City.Press(City.Wnd(TipsConsumWnd.NAME).transform.Find("YesBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !awardBtn.activeSelf && bag.GetItemCountByID((int)award[0]) == held + (int)award[1], 10f));
                string awardsLeft = "[b]" + Game.GetLanguageByKey("TeamChallenge00015");
                Assert.Equal(awardsLeft + (GameServerStandIn.TaskHandlers.TeamAwardsPerDay - 1), lobby.Find("BG/AwardNum").GetComponent<UILabel>().text);

                // Another award, seen on the lobby opened again, is given up by the confirmation's no: the day's awards stay.
                City.Press(lobby.Find("BG/Close").gameObject);
                GameFixture.Store.Change(() => role.TeamReward = new List<uint>(award));
                lobby = OpenTeamLobby();
                awardBtn = lobby.Find("BG/AwardBtn").gameObject;
                City.Press(awardBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TipsConsumWnd.NAME), 10f));
                City.Press(City.Wnd(TipsConsumWnd.NAME).transform.Find("NoBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !awardBtn.activeSelf && role.TeamReward.Count == 0, 10f));
                Assert.Equal(held + (int)award[1], bag.GetItemCountByID((int)award[0]));
                Assert.Equal(awardsLeft + (GameServerStandIn.TaskHandlers.TeamAwardsPerDay - 1), lobby.Find("BG/AwardNum").GetComponent<UILabel>().text);

                // The auto-join enters the other player's room, whose window shows its leader and the tester,
                // who waits for the leader's start; the join turned the camp battle's sign off.
                City.Press(lobby.Find("Btns/AutoAddRoom").gameObject);
                Assert.True(EngineLoop.RunUntil(() => team.TeamChallenge.Room.MemberList.Count == 2 && Game.GetUIManager().IsWndOpen(PlayerTeamStrongholdWnd.NAME), 10f));
                Transform room = City.Wnd(PlayerTeamStrongholdWnd.NAME).transform;
                Assert.True(EngineLoop.RunUntil(() => room.Find("UIPanel/BottomRight/1/Data").gameObject.activeSelf, 10f));
                Assert.Equal("[b]Neighbour", room.Find("UIPanel/BottomRight/0/Data/Name").GetComponent<UILabel>().text);
                Assert.Equal("[b]" + role.Name, room.Find("UIPanel/BottomRight/1/Data/Name").GetComponent<UILabel>().text);
                Assert.True(room.Find("UIPanel/Bottom/Ready").gameObject.activeSelf);
                Assert.False(room.Find("UIPanel/Bottom/BtnStart").gameObject.activeSelf);
                Assert.Equal(0u, role.CampBattleSign);

                // The leader kicks the tester, who hears it: its room window closes on the city, the room left to the other player.
                Assert.True(GameServerStandIn.TaskHandlers.KickMember(GameFixture.Store, mate, Player().playerBaseInfo.userID));
                Assert.True(EngineLoop.RunUntil(() => team.TeamChallenge.Room.RoomID == 0 && !Game.GetUIManager().IsWndOpen(PlayerTeamStrongholdWnd.NAME) && GameFixture.InMainScene(), 10f));
                Assert.NotEqual(0u, mate.Role.TeamRoomId);
            }
            finally
            {
                GameServerStandIn.TaskHandlers.LeaveRoom(GameFixture.Store, mate);
                if (role.TeamRoomId != 0)
                {
                    TeamPVEProxy.SendRoomLeave();
                    EngineLoop.RunUntil(() => team.TeamChallenge.Room.RoomID == 0, 10f);
                }
                GameFixture.Store.Change(() => { role.TeamReward.Clear(); role.TeamAwardsLeft = GameServerStandIn.TaskHandlers.TeamAwardsPerDay; });
                Game.GetUIManager().CloseWnd(TipsConsumWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerTeamStrongholdWnd.NAME);
                Game.GetUIManager().CloseWnd(TeamPVERoomLobbyWnd.NAME, false);
                City.BackToMainScene();
            }
        }

        /// <summary>The room window's close button, confirmed: the role is out of the room, back in the main scene.</summary>
        static void LeaveTeamRoom(TeamPVEProxy team, Transform room)
        {
            City.Press(room.Find("UIPanel/TopLeft/BtnClose").gameObject);
            City.Confirm();
            Assert.True(EngineLoop.RunUntil(() => team.TeamChallenge.Room.RoomID == 0 && !Game.GetUIManager().IsWndOpen(PlayerTeamStrongholdWnd.NAME) && GameFixture.InMainScene(), 10f));
            Assert.Equal(0u, GameFixture.Role().TeamRoomId);
        }

        /// <summary>The main window's team button: the lobby opens on the room list the basic info asks for.</summary>
        static Transform OpenTeamLobby()
        {
            bool listed = false;
            Listener roomList = new Listener((int)RES.RES_GS_PVE_ROOM_LIST, () => listed = true);
            Facade.Instance.RegisterMediator(roomList);
            UICamera.Tap(City.Main().teamPVEBtn);
            Assert.True(EngineLoop.RunUntil(() => listed && Game.GetUIManager().IsWndOpen(TeamPVERoomLobbyWnd.NAME), 10f));
            Facade.Instance.RemoveMediator(roomList.MediatorName);
            return City.Wnd(TeamPVERoomLobbyWnd.NAME).transform;
        }

        [Fact]
        public void HomeButtonOpensTheHomeWhichAsksForItsBuildingsAndStoresItsMarketTradesFoodForWoodAndItsProductionBuildingTakesAHero()
        {
            GameFixture.LogIn();
            HomeProxy home = (HomeProxy)Facade.Instance.RetrieveProxy(HomeProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            long food = role.Food;
            // A hundred food in store (as sweeps bring it), no wood.
            GameFixture.Store.Change(() => { role.Food = 100; role.Wood = 0; });
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            bool arrived = false;
            Listener listener = new Listener(MessageDefine.SC_PLAYER_HOME_FAMILIES, () => arrived = true);
            Facade.Instance.RegisterMediator(listener);
            try
            {
                // The main scene's home button opens the home; its view asks for the home's info as it starts.
                UICamera.Tap(main.mMainSceneWndComp.homeBtn);
                Assert.True(EngineLoop.RunUntil(() => arrived && Game.GetUIManager().IsWndOpen(PlayerHomeWnd.NAME), 10f));
                GameObject root = Game.GetUIManager().GetWnd(PlayerHomeWnd.NAME).WndRootGameobject;
                Assert.Equal("[b]" + Player().playerBaseInfo.silver, root.transform.Find("PanelBg/TopRight/Sliver/Sliver").GetComponent<UILabel>().text);
                Assert.Equal("[b]0/0", root.transform.Find("PanelBg/TopRight/UIGrid/BtnWood/Num").GetComponent<UILabel>().text);
                Assert.Equal(5, home.mHomeDataDic.Count);
                Assert.Equal(1, home.mHomeDataDic[(uint)HomeProxy.BuildEnum.Military].level);
                Assert.Equal(0L, home.wood);
                // Each building shows under its id with its HomeBuildingSlot row's name, and its level where it has more than one (the wall).
                for (int id = 1; id <= 5; id++)
                {
                    Transform build = root.transform.Find("PanelMove/" + id);
                    Assert.True(build.gameObject.activeSelf);
                    Assert.Equal("[b]" + Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getHomeBuildingSlot(id).NameLanguage) + (id == 2 ? " Lv.1" : ""), build.Find("Name").GetComponent<UILabel>().text);
                }

                // The market's button opens the market on the stores, at the rate of HomeBase 8. Food given and wood
                // taken offer the least trade (HomeBase 18: 50 food) for 25 wood; the trade button makes it.
                City.Press(root.transform.Find("PanelMove/4/BtnSprite").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(HomeMarketWnd.NAME), 10f));
                HomeMarketWndComponent market = City.Wnd(HomeMarketWnd.NAME).GetComponent<HomeMarketWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => market.foodCount.text == "[b]100", 10f));
                Assert.Equal("[b]0", market.woodCount.text);
                Assert.Equal("[b]2:1", market.percent.text);
                City.Press(market.foodL);
                City.Press(market.woodR);
                Assert.True(market.curCost.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => market.curRightCount.text == "[b]25", 10f));
                Assert.Equal("[b]50", market.curLeftCount.text);
                City.Press(market.sureBtn);
                Assert.True(EngineLoop.RunUntil(() => market.foodCount.text == "[b]50" && market.woodCount.text == "[b]25", 10f));
                Assert.False(market.curCost.activeSelf);
                Assert.Equal(25L, role.Wood);
                City.Press(market.closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(HomeMarketWnd.NAME));

                // The production building's (5) panel offers its heroes' places; the first opens the heroes to appoint, where a
                // hero's tap appoints it: the list closes, the place shows the hero and the building's gain (HomeBuildingType 5: 10%
                // a hero). The place's tap takes the hero off.
                City.Press(root.transform.Find("PanelMove/5/BtnSprite").gameObject);
                Transform works = root.transform.Find("PanelBuild/BuildType1");
                Assert.True(works.gameObject.activeSelf && works.Find("BtnHero1").gameObject.activeSelf && works.Find("BtnMaxLv").gameObject.activeSelf);
                Assert.False(works.Find("BtnHero1/hero").gameObject.activeSelf);
                City.Press(works.Find("BtnHero1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(HomeCommissionedWnd.NAME), 10f));
                Transform first = City.Wnd(HomeCommissionedWnd.NAME).transform.Find("Scroll View/Items/0/Icon");
                City.Press(first.gameObject);
                uint hero = uint.Parse(first.GetComponent<UILabel>().text);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(HomeCommissionedWnd.NAME) && works.Find("BtnHero1/hero").gameObject.activeSelf, 10f));
                Assert.Equal(5u, role.HomeHeroes[hero]);
                Assert.Equal(string.Format(Game.GetLanguageByKey("HomeChallenge0013"), 10), works.Find("buff").GetComponent<UILabel>().text);
                City.Press(works.Find("BtnHero1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !works.Find("BtnHero1/hero").gameObject.activeSelf && !role.HomeHeroes.ContainsKey(hero), 10f));
                UICamera.Tap(root.transform.Find("PanelBuild/ClosePanelBuild").gameObject);
                UICamera.Tap(root.transform.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerHomeWnd.NAME));
            }
            finally
            {
                Facade.Instance.RemoveMediator(listener.MediatorName);
                GameFixture.Store.Change(() => { role.Food = food; role.Wood = 0; role.HomeHeroes.Clear(); });
                Game.GetUIManager().CloseWnd(HomeCommissionedWnd.NAME);
                Game.GetUIManager().CloseWnd(HomeMarketWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerHomeWnd.NAME);
            }
        }

        [Fact]
        public void HomeChallengeFoughtFromTheHomeWindowIsPlayedSubmittedAndOpensTheNext()
        {
            GameFixture.LogIn();
            HomeProxy home = (HomeProxy)Facade.Instance.RetrieveProxy(HomeProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            try
            {
                // The home's challenge button opens the challenges on the first, which its fight button lines up.
                UICamera.Tap(main.mMainSceneWndComp.homeBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerHomeWnd.NAME) && home.curBattleID == 1, 10f));
                GameObject battleBtn = Game.GetUIManager().GetWnd(PlayerHomeWnd.NAME).WndRootGameobject.transform.Find("BtnBattle").gameObject;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(battleBtn).onClick != null, 10f));
                UICamera.Tap(battleBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(HomeChallengeWnd.NAME), 10f));
                HomeChallengeComp challenges = ((HomeChallengeWnd)Game.GetUIManager().GetWnd(HomeChallengeWnd.NAME)).mHomeChallengeComp;
                Assert.Equal("[b]" + Game.GetLanguageByKey("HomeChallengePreName1"), challenges.curUnLockBtn.GetComponentInChildren<UILabel>().text);
                Assert.False(challenges.sweepBtn.activeSelf);
                // No challenge beaten yet: no sweep's reward is due.
                Assert.False(challenges.getSweepRewardBtn.activeSelf);
                UICamera.Tap(challenges.battleBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME), 10f));

                // The line-up (the main formation's heroes) fights: the report plays and is submitted; the
                // result window's continue leads back to the home and its challenges, now on the second.
                GameObject combat = Game.GetUIManager().GetWnd(EmbattleSceneWnd.NAME).WndRootGameobject.transform.Find("HomeBattleWnd/Lift/CombatBtn").gameObject;
                UICamera.Tap(combat);
                PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_HOME_BATTLE);
                Assert.Equal(2u, role.HomeBattleID);
                UICamera.Tap(result.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && Game.GetUIManager().IsWndOpen(PlayerHomeWnd.NAME)
                    && Game.GetUIManager().IsWndOpen(HomeChallengeWnd.NAME)
                    && (challenges = ((HomeChallengeWnd)Game.GetUIManager().GetWnd(HomeChallengeWnd.NAME)).mHomeChallengeComp).curBattleID == 2, 10f));
                Assert.Equal("[b]" + Game.GetLanguageByKey("HomeChallengePreName2"), challenges.curUnLockBtn.GetComponentInChildren<UILabel>().text);
                Assert.True(challenges.sweepBtn.activeSelf);
                GameObject close = challenges.closeObj;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(close).onClick != null, 10f));
                UICamera.Tap(close);
                Assert.False(Game.GetUIManager().IsWndOpen(HomeChallengeWnd.NAME));
                UICamera.Tap(Game.GetUIManager().GetWnd(PlayerHomeWnd.NAME).WndRootGameobject.transform.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerHomeWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => { role.HomeBattleID = 1; role.HomeSweepTime = 0; role.HomeFightID = 0; });
                Game.GetUIManager().CloseWnd(HomeChallengeWnd.NAME);
                Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerHomeWnd.NAME);
                City.BackToMainScene();
            }
        }

        [Fact]
        public void HomeSweepsAndExtortsItsBeatenChallengeAndRaisesABuildingForTheFoodWhoseLevelUpIsSeenInTheQueueCancelledStartedAgainAndSpedUpAndBuysAQueue()
        {
            GameFixture.LogIn();
            HomeProxy home = (HomeProxy)Facade.Instance.RetrieveProxy(HomeProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            long food = role.Food;
            uint diamonds = role.Diamond;
            // Challenge 1 was beaten two hours ago: two sweeps of its award (HomeChallenge 1: 50 food, HomeBase 2: an hour) wait.
            GameFixture.Store.Change(() => { role.HomeBattleID = 2; role.HomeSweepTime = GameServerStandIn.PlayerStore.Now() - 2 * 3600 - 60; });
            try
            {
                UICamera.Tap(City.Main().homeBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerHomeWnd.NAME) && home.curBattleID == 2, 10f));
                Transform wnd = City.Wnd(PlayerHomeWnd.NAME).transform;
                City.Press(wnd.Find("BtnBattle").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(HomeChallengeWnd.NAME), 10f));
                HomeChallengeComp challenges = ((HomeChallengeWnd)Game.GetUIManager().GetWnd(HomeChallengeWnd.NAME)).mHomeChallengeComp;
                Assert.True(EngineLoop.RunUntil(() => challenges.getSweepRewardBtn.activeSelf && challenges.sweepCoinGrid.transform.childCount == 1, 10f));
                Assert.Equal("[b]100", challenges.sweepCoinGrid.transform.GetChild(0).GetComponentInChildren<UILabel>().text);
                City.Press(challenges.getSweepRewardBtn);
                Assert.True(EngineLoop.RunUntil(() => !challenges.getSweepRewardBtn.activeSelf && role.Food == food + 100, 10f));
                Assert.True(home.lastSweepGetTime > 0 && Game.GetTimeManager().serverTime - home.lastSweepGetTime < 60);

                // The raid button shows the extortion, once a day: two hours' sweep at once (HomeBase 11: 100 food) for
                // 20 diamonds (HomeBase 7, as no HomeBase 6 item is held); its button takes them and shows the gains.
                City.Diamonds(100);
                City.Press(challenges.rakedBtn);
                Assert.True(challenges.rakedPannel.activeSelf && challenges.rakedYBIcon.gameObject.activeSelf);
                Assert.Equal("[b]20", challenges.costLabel.text);
                Assert.Equal("[b]" + Game.GetLanguageByKey("HomeChallenge0001", 1), challenges.countLabel.text);
                City.Press(challenges.getRakedBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerShowGetGiftAllWnd.NAME) && Player().diamond == 80, 10f));
                Assert.Equal(food + 200, role.Food);
                Assert.Equal("[b]" + Game.GetLanguageByKey("HomeChallenge0001", 0), challenges.countLabel.text);
                City.Press(City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Close").gameObject);
                City.Press(challenges.rakedCloseBtn);
                City.Press(challenges.closeObj);
                Assert.False(Game.GetUIManager().IsWndOpen(HomeChallengeWnd.NAME));

                // The home opened again shows the food. The wall's panel offers its level-up for 50 food and 10 minutes
                // (HomeBuildingLevel 2); its button starts it.
                UICamera.Tap(wnd.Find("CloseBtn").gameObject);
                UICamera.Tap(City.Main().homeBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerHomeWnd.NAME) && home.food == food + 200, 10f));
                wnd = City.Wnd(PlayerHomeWnd.NAME).transform;
                Transform wall = wnd.Find("PanelMove/2");
                City.Press(wall.Find("BtnSprite").gameObject);
                Transform panel = wnd.Find("PanelBuild/BuildType2");
                Assert.True(panel.gameObject.activeSelf && panel.Find("BtnUpLv").gameObject.activeSelf);
                Assert.Equal("[b][825B34]50", panel.Find("BtnUpLv/UIGrid/1").GetComponent<UILabel>().text);
                Assert.Equal("[b][ff9900]" + PublicFunction.TransTimeSecondIntToString(600), panel.Find("BtnUpLv/UIGrid/0").GetComponent<UILabel>().text);
                UICamera.Tap(panel.Find("BtnUpLv").gameObject);
                Assert.True(EngineLoop.RunUntil(() => panel.Find("BtnUpLvIng").gameObject.activeSelf && wall.Find("LessTime").gameObject.activeSelf, 10f));
                Assert.Equal(food + 150, role.Food);
                // The first build queue shows it; its cancel, confirmed, gives half the cost back (HomeBase 20) and frees the queue.
                Transform queue = wnd.Find("PanelBg/TopLeft/Ranks1");
                Assert.True(queue.Find("Doing").gameObject.activeSelf && !queue.Find("Idle").gameObject.activeSelf);
                Assert.Equal("[b]" + Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getHomeBuildingSlot(2).NameLanguage) + " Lv.2", queue.Find("Doing/Name").GetComponent<UILabel>().text);
                City.Press(panel.Find("BtnUpLvIng/BtnNoUpLvIng").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => queue.Find("Idle").gameObject.activeSelf && panel.Find("BtnUpLv").gameObject.activeSelf, 10f));
                Assert.False(queue.Find("Doing").gameObject.activeSelf);
                Assert.False(wall.Find("LessTime").gameObject.activeSelf);
                Assert.Equal(food + 175, role.Food);
                // Started again, it fills the queue anew.
                UICamera.Tap(panel.Find("BtnUpLv").gameObject);
                Assert.True(EngineLoop.RunUntil(() => panel.Find("BtnUpLvIng").gameObject.activeSelf && queue.Find("Doing").gameObject.activeSelf, 10f));
                Assert.Equal(food + 125, role.Food);

                // Its speed-up, confirmed, costs 10 diamonds (HomeBase 3 an hour or part of one, HomeBase 16) and ends it: level 2, the last.
                int diamond = Player().diamond;
                UICamera.Tap(panel.Find("BtnUpLvIng").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME), 10f));
                City.Press(City.Wnd(PlayerTIPConfirmationWnd.NAME).transform.Find("Btn1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => home.mHomeDataDic[2].level == 2 && Player().diamond == diamond - 10, 10f));
                Assert.False(wall.Find("LessTime").gameObject.activeSelf);
                Assert.EndsWith(" Lv.2", wall.Find("Name").GetComponent<UILabel>().text);
                Assert.True(panel.Find("BtnMaxLv").gameObject.activeSelf);
                Assert.True(queue.Find("Idle").gameObject.activeSelf);
                // The second queue's add button, confirmed, buys it for 50 diamonds (HomeWorkingSlot 2): the third offers itself next.
                Transform second = wnd.Find("PanelBg/TopLeft/Ranks2");
                Assert.True(second.Find("Add").gameObject.activeSelf);
                City.Press(second.Find("Add/BtnAdd1").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => second.Find("Idle").gameObject.activeSelf && wnd.Find("PanelBg/TopLeft/Ranks3/Add").gameObject.activeSelf && Player().diamond == diamond - 60, 10f));
                Assert.Equal(2u, role.HomeCdq);
                UICamera.Tap(wnd.Find("PanelBuild/ClosePanelBuild").gameObject);
                UICamera.Tap(wnd.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerHomeWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => { role.HomeBattleID = 1; role.HomeSweepTime = 0; role.HomeExtorts = 0; role.Food = food; role.HomeBuilds[2] = 1; role.HomeBuildEnds.Clear(); role.HomeCdq = 0; });
                City.Diamonds(diamonds);
                Game.GetUIManager().CloseWnd(PlayerShowGetGiftAllWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME);
                Game.GetUIManager().CloseWnd(HomeChallengeWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerHomeWnd.NAME);
            }
        }

        [Fact]
        public void OfficeWindowShowsPrestigeAndOfficesAndItsButtonsOpenAnOfficeAndAppointAHero()
        {
            GameFixture.LogIn();
            HeroOfficeProxy office = (HeroOfficeProxy)Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME);
            HeroOfficeProxy.OfficeData before = office.MyOfficeData;
            GameServerStandIn.Role role = GameFixture.Role();
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            try
            {
                // The main scene's office button asks for the office info and opens the window, which its answer redraws.
                UICamera.Tap(main.mMainSceneWndComp.appointBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(AppointWnd.NAME) && office.MyOfficeData != null && office.MyOfficeData != before, 10f));
                AppointWndComponent view = ((AppointWnd)Game.GetUIManager().GetWnd(AppointWnd.NAME)).mAppointWndComponent;
                Assert.Equal(1, office.MyOfficeData.GetProstigeLv);
                // No office opened: one level-0 entry per office of the table; type 1 (the shown one) has one.
                Assert.Equal(2, office.MyOfficeData.OfficBasicList.Count);
                Assert.True(EngineLoop.RunUntil(() => view.prestigeLvLabel.text == "1", 10f));
                Assert.Equal("0", view.openCountLabel.text);
                Assert.Equal("0/1", view.detailLabel.text);

                // The open button opens office 1 (type 1) to level 1; the appoint button gives it the strongest hero it takes.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(view.openBtn).onClick != null, 10f));
                UICamera.Tap(view.openBtn);
                Assert.True(EngineLoop.RunUntil(() => view.detailLabel.text == "1/1", 10f));
                Assert.Equal(1, office.MyOfficeData.GetOfficInOfficId(1).GetOfficLv);
                Assert.Equal("1", view.openCountLabel.text);
                Assert.Equal("0", view.heroCountLabel.text);
                UICamera.Tap(view.appointBtn);
                Assert.True(EngineLoop.RunUntil(() => view.heroCountLabel.text == "1", 10f));
                int hero = office.MyOfficeData.GetOfficInOfficId(1).GetOfficHeroId;
                Assert.Contains((uint)hero, new uint[] { 101, 102, 103 });
                Assert.Equal((uint)hero, role.Offices.Find(o => o.Id == 1).HeroId);
                UICamera.Tap(view.closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(AppointWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => role.Offices.Clear());
                HeroOfficeProxy.SendReqOfficInfo();
                Game.GetUIManager().CloseWnd(AppointWnd.NAME);
                EngineLoop.RunSeconds(0.5f);
            }
        }

        class Listener : CALNEREN.Patterns.Mediator
        {
            readonly int mId;
            readonly System.Action mOnNotify;
            public Listener(int id, System.Action onNotify) : base("TaskTests.Listener" + id) { mId = id; mOnNotify = onNotify; }
            public override IList<int> ListNotificationInterests() { return new[] { mId }; }
            public override void HandleNotification(CALNEREN.Interfaces.INotification notification) { mOnNotify(); }
        }
    }
}

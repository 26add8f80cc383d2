using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The camp, through its windows: the camp choice, the camp main window, the camp battle
    // map, the mine window with a mine's pop-out menu and the grain convoy.
    [Collection("EngineLoop")]
    public class CampTests
    {
        static T Wnd<T>(string name) where T : Component
        {
            BaseWnd wnd = Game.GetUIManager().GetWnd(name);
            return wnd != null && wnd.WndRootGameobject != null ? wnd.WndRootGameobject.GetComponent<T>() : null;
        }

        /// <summary>
        /// The camp main window's card of an activity (CampProxy's activity ids: 3 the mines, 5 the camp battle).
        /// </summary>
        static GameObject Card(int act)
        {
            CampProxy camp = (CampProxy)Facade.Instance.RetrieveProxy(CampProxy.NAME);
            HRSceneCampMainWndComponent main = Wnd<HRSceneCampMainWndComponent>(PlayerCampMainWnd.NAME);
            int index = camp.mActIdList.FindIndex(a => a.campId == act);
            return main.CampShow.transform.Find(index + "/Choose1").gameObject;
        }

        /// <summary>
        /// A collider of the camp battle map, tapped where the map's own camera shows it once the map has
        /// started: the tap is cast from that camera onto it.
        /// </summary>
        static void TapMap(string name)
        {
            Transform map = Wnd<HRSceneCampNewBattleWndComponent>(PlayerCampNewBattleWnd.NAME).transform.Find("Map/Move");
            UICampNewBattleMove move = map.GetComponent<UICampNewBattleMove>();
            Assert.True(EngineLoop.RunUntil(() => move.MainCamera != null, 10f));
            Input.Tap(move.MainCamera.GetComponent<Camera>().WorldToScreenPoint(map.Find(name).position));
        }

        /// <summary>
        /// The camp battle map's close button, tapped on the map.
        /// </summary>
        internal static void CloseMap()
        {
            TapMap("BtnClose");
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerCampNewBattleWnd.NAME) && GameFixture.InMainScene(), 10f));
        }

        static GameObject Panel(HRSceneCampNewBattleWndComponent map, string path)
        {
            return map.transform.Find("Panel/" + path).gameObject;
        }

        /// <summary>
        /// A camp team formed: its button on the map opens its line-up, where heroes of the list are placed and
        /// saved with the fight button (after the confirmation); the team then stands on the map.
        /// </summary>
        static void FormTeam(HRSceneCampNewBattleWndComponent map, uint form, params ulong[] heroes)
        {
            PlayerPrefs.DeleteKey(((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo.userID + form.ToString());
            UICamera.Tap(Panel(map, "Teams/Team" + form));
            EmbattleSceneWnd lineUp = null;
            Assert.True(EngineLoop.RunUntil(() => (lineUp = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                && Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME) && lineUp.mEmbattleSceneWndCom != null && EmbattleTests.ListItem(lineUp.mEmbattleSceneWndCom, heroes[0]) != null, 10f));
            Assert.Equal((EmbattleProxy.EmbattleType)form, lineUp.mEmbattleSceneWndCom.embattleType);
            foreach (ulong hero in heroes)
            {
                UICamera.Tap(EmbattleTests.ListItem(lineUp.mEmbattleSceneWndCom, hero));
            }
            City.Press(lineUp.mEmbattleSceneWndCom.combatBtn);
            City.Confirm();
            PlayerCampNewBattleProxy battle = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME) && battle.mTeamstatusDic.ContainsKey(form), 10f));
        }

        /// <summary>
        /// A camp team chosen by its button and put on a point of the map, the point's panel showing it there.
        /// </summary>
        static void PutTeam(HRSceneCampNewBattleWndComponent map, uint form, string point)
        {
            UICamera.Tap(Panel(map, "Teams/Team" + form));
            TapMap(point);
            Assert.True(EngineLoop.RunUntil(() => map.mPointData != null && map.mPointData.cityid.ToString() == point && Panel(map, "Point").activeSelf, 10f));
            UICamera.Tap(Panel(map, "Point/BtnPut"));
            Assert.True(EngineLoop.RunUntil(() => map.mSelfPointDic.ContainsKey(uint.Parse(point)) && map.mSelfPointDic[uint.Parse(point)] == form
                && map.mPointData.teams.Exists(t => t.formid == form), 10f));
        }

        /// <summary>
        /// A campaign card flipped: the window's background tapped where the level's camera shows the card.
        /// </summary>
        static void Flip(NewCampThroughWndComponent through, int card)
        {
            Input.Tap(Camera.main.WorldToScreenPoint(GameObject.FindObjectOfType<CampThroughSceneComp>().allCardItems[card].transform.position));
            UICamera.Tap(through.bgSprite.gameObject);
        }

        /// <summary>
        /// The convoy's cart of an owner, as its window lists it.
        /// </summary>
        static CampGrainSingleCar Cart(CampGrainWndComponent convoy, uint owner)
        {
            return System.Array.Find(convoy.m_carGrid.GetComponentsInChildren<CampGrainSingleCar>(false), c => c.m_carInfo.roleId == owner);
        }

        /// <summary>
        /// A cart on the road tapped and robbed through the line-up its rob button opens: the line-up's
        /// fight button saves it, whose answer sends the rob.
        /// </summary>
        static void Rob(CampGrainWndComponent convoy, uint owner)
        {
            UICamera.Tap(Cart(convoy, owner).gameObject);
            Assert.True(convoy.m_carInfo.activeSelf);
            City.Press(convoy.m_robButton);
            EmbattleSceneWnd lineUp = null;
            Assert.True(EngineLoop.RunUntil(() => (lineUp = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                && Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME) && lineUp.mEmbattleSceneWndCom != null, 10f));
            Assert.Equal(EmbattleProxy.EmbattleType.CarriageAttack, lineUp.mEmbattleSceneWndCom.embattleType);
            City.Press(lineUp.mEmbattleSceneWndCom.combatBtn);
        }

        [Fact]
        public void ChosenCampOpensTheCampMainWindowWhoseCardsOpenTheBattleMapTheMinesAndTheConvoyAndItsCloseButtonLeavesIt()
        {
            GameFixture.LogIn();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            CampGrainProxy grain = (CampGrainProxy)Facade.Instance.RetrieveProxy(CampGrainProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint silver = role.Silver;
            int level = role.Level;
            uint exp = role.Exp, power = role.Power;
            Listener l = new Listener("CampTests.Camp", (int)NoticeType.NGAckCampRolesNum, (int)NoticeType.NGAckCampJoin, (int)NoticeType.NGAckCampActs,
                (int)PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT, (int)ProtoIndexs.NGAckMineList, (int)PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_POINT_DATA_RESULT);
            try
            {
                // The first menu's camp entry, for a role in no camp: the camp datas, then the camp choice.
                City.Enter(false, "NPC7", PlayerCampWnd.NAME);
                HRSceneCampWndComponent choice = null;
                Assert.True(EngineLoop.RunUntil(() => (choice = Wnd<HRSceneCampWndComponent>(PlayerCampWnd.NAME)) != null && l.Has((int)NoticeType.NGAckCampRolesNum) && choice.mChooseCampSign != 0
                    && UIEventListener.Get(choice.transform.Find("2/Choose1").gameObject).onClick != null, 10f));
                // With no member in any camp yet, the first is suggested and framed.
                Assert.Equal(1, choice.mChooseCampSign);
                Assert.True(choice.transform.Find("1/Background").gameObject.activeSelf);
                Assert.False(choice.transform.Find("2/Background").gameObject.activeSelf);
                // Camp 2 is picked, then joined after the confirmation.
                UICamera.Tap(choice.transform.Find("2/Choose1").gameObject);
                Assert.Equal(2, choice.mCamp);
                UICamera.Tap(choice.transform.Find("Choose11").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)NoticeType.NGAckCampJoin) && Game.GetUIManager().IsWndOpen(PlayerCampMainWnd.NAME)
                    && l.Has((int)NoticeType.NGAckCampActs), 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerCampWnd.NAME));
                Assert.Equal(2, role.CampID);
                Assert.Equal(2, player.playerBaseInfo.campID);
                // Once started, the window shows the four activity cards (the turntable's is left out).
                Assert.True(EngineLoop.RunUntil(() => Wnd<HRSceneCampMainWndComponent>(PlayerCampMainWnd.NAME) != null && UIEventListener.Get(Card(5)).onClick != null, 10f));
                Assert.Equal(4, Wnd<HRSceneCampMainWndComponent>(PlayerCampMainWnd.NAME).CampShow.maxNum);
                // Its weekly scores and titles: the camp's roles with the role among them, known by name.
                CampProxy camp = (CampProxy)Facade.Instance.RetrieveProxy(CampProxy.NAME);
                uint self = player.playerBaseInfo.userID;
                Assert.True(EngineLoop.RunUntil(() => camp.mWeekDicInfo1.ContainsKey(self) && camp.mWeekDicInfo2.ContainsKey(self), 10f));
                Assert.Equal(role.Name, camp.mWeekDicInfo2[self].roleName);
                Assert.Contains(camp.mWeekListInfo2, s => s.roleId == self && s.score == role.CampScore);
                Assert.Contains(camp.mWeekListInfo1, s => s.roleId == self);

                // The camp battle's card opens the camp battle map in its place.
                UICamera.Tap(Card(5));
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerCampNewBattleWnd.NAME) && l.Has((int)PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT), 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerCampMainWnd.NAME));
                // A new member has no camp team yet: two are formed from their buttons' line-ups, of its heroes, and
                // stand in the camp's capital.
                HRSceneCampNewBattleWndComponent map = Wnd<HRSceneCampNewBattleWndComponent>(PlayerCampNewBattleWnd.NAME);
                PlayerCampNewBattleProxy battle = (PlayerCampNewBattleProxy)Facade.Instance.RetrieveProxy(PlayerCampNewBattleProxy.NAME);
                Assert.Empty(map.mSelfPointDic);
                List<ulong> heroes = new List<ulong>(((HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME)).HeroDataDic.Keys);
                FormTeam(map, 60, heroes[0]);
                FormTeam(map, 61, heroes[1], heroes[2]);
                Assert.True(EngineLoop.RunUntil(() => map.mSelfPointDic.ContainsKey(2) && map.transform.Find("Panel/Teams/Team61/Label").GetComponent<UILabel>().text == "2", 10f));

                // Team 60 is put on point 5, between the camps, and takes it with a hit; team 61 is put on camp 3's
                // capital, where that camp's defender stands: the point is at war, and its hit is refused.
                PutTeam(map, 60, "5");
                UICamera.Tap(Panel(map, "Point/BtnHit"));
                Assert.True(EngineLoop.RunUntil(() => battle.mMapPoinDic[5].camp == 2, 10f));
                // Team 60 moves on from point 5 to point 6, on the road between them.
                TapMap("6");
                Assert.True(EngineLoop.RunUntil(() => map.mPointData.cityid == 6, 10f));
                UICamera.Tap(Panel(map, "Point/BtnMove"));
                Assert.True(EngineLoop.RunUntil(() => map.mSelfPointDic.ContainsKey(6) && map.mSelfPointDic[6] == 60 && !map.mSelfPointDic.ContainsKey(5), 10f));
                Assert.Equal(6u, role.CampTeamCity[60]);
                PutTeam(map, 61, "3");
                Assert.True(EngineLoop.RunUntil(() => map.mPointData.teams.Count == 2 && Panel(map, "Point/Battle").activeSelf, 10f));
                Assert.Equal(2u, role.CampGhosts);
                UICamera.Tap(Panel(map, "Point/BtnHit"));
                Assert.False(EngineLoop.RunUntil(() => battle.mMapPoinDic[3].camp == 2, 1f));
                CloseMap();

                // The city's camp entry opens the camp main window for a member, where the mines' card
                // fades into the mine scene, whose window asks for the role's mines.
                City.Enter(false, "NPC7", PlayerCampMainWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => Wnd<HRSceneCampMainWndComponent>(PlayerCampMainWnd.NAME) != null && UIEventListener.Get(Card(3)).onClick != null, 10f));
                UICamera.Tap(Card(3));
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(CampResScene.NAME) && Game.GetUIManager().IsWndOpen(CampResWnd.NAME) && l.Has((int)ProtoIndexs.NGAckMineList), 10f));
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerCampMainWnd.NAME));

                // The mine window's back button fades back to the city and the camp main window.
                City.Press(City.Wnd(CampResWnd.NAME).transform.Find("BtnBack").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(CampResWnd.NAME) && GameFixture.InMainScene()
                    && Game.GetUIManager().IsWndOpen(PlayerCampMainWnd.NAME), 10f));

                // The campaign's card fades into its scene, whose window shows the cards once they are in; on the
                // first visit of the day its start button moves them in.
                CampThroughProxy campaign = (CampThroughProxy)Facade.Instance.RetrieveProxy(CampThroughProxy.NAME);
                PlayerPrefs.DeleteKey(CampThroughProxy.START_CAMPTHROUGH_KEY);
                UICamera.Tap(Card(1));
                NewCampThroughWndComponent through = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(CampThroughScene.NAME)
                    && (through = Wnd<NewCampThroughWndComponent>(NewCampThroughWnd.NAME)) != null && through.infoWnd.activeSelf, 10f));
                City.Press(through.infoWnd.GetComponent<CampThroughRewardComponent>().rewardButton.gameObject);
                Assert.True(EngineLoop.RunUntil(() => through.oneClickBtn.gameObject.activeSelf, 10f));
                // A merit card: its merit is the role's contribution, one try is gone.
                int mark = GameServerStandIn.CampHandlers.MarkCard(1) - 1;
                Flip(through, mark == 0 ? 1 : 0);
                Assert.True(EngineLoop.RunUntil(() => campaign.campThroughInfo.records.Count == 1 && player.playerBaseInfo.nationContribute == GameServerStandIn.CampHandlers.MeritPerCard, 10f));
                Assert.Equal(GameServerStandIn.ActivityHandlers.CampThroughTries - 1, campaign.campThroughInfo.remainTimeofNums);
                // The stage's mark passes it: its reward panel's button leads on to the next stage.
                Flip(through, mark);
                Assert.True(EngineLoop.RunUntil(() => through.rewardWnd.activeSelf, 10f));
                Assert.Equal(2u, role.CampThroughStage);
                City.Press(through.levelWinGetRewardBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => campaign.campThroughInfo.curTollgateID == 2 && through.oneClickBtn.gameObject.activeSelf, 10f));
                UICamera.Tap(through.returnBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(NewCampThroughWnd.NAME) && GameFixture.InMainScene()
                    && Wnd<HRSceneCampMainWndComponent>(PlayerCampMainWnd.NAME) != null, 10f));

                // The convoy's card fades into the grain scene, whose window lists the stand-in's carts on the road.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(Card(4)).onClick != null, 10f));
                UICamera.Tap(Card(4));
                CampGrainWndComponent convoy = null;
                uint owner = GameServerStandIn.CampHandlers.ConvoyBase + 1;
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(CampGrainScene.NAME)
                    && (convoy = Wnd<CampGrainWndComponent>(CampGrainWnd.NAME)) != null && Cart(convoy, owner) != null, 10f));

                // The start panel's first cart is started for its silver: the role's cart runs, green on the road,
                // and no other can be started.
                City.Press(convoy.m_transButton);
                Transform trans = convoy.m_trans.transform;
                UICamera.Tap(trans.Find("SecondBack/C_1").gameObject);
                Assert.True(trans.Find("SecondBack/C_1/case").gameObject.activeSelf);
                UICamera.Tap(trans.Find("BtnStart").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Cart(convoy, self) != null && !convoy.m_transButton.activeSelf, 10f));
                Assert.Equal("[b][00ff00]" + role.Name + "[-]", Cart(convoy, self).m_roleName.text);
                Assert.Equal(silver - 100, role.Silver);
                // The own cart's button shows it, with its grain whole.
                UICamera.Tap(convoy.m_selfCarButton);
                Assert.True(EngineLoop.RunUntil(() => convoy.m_selfCar.gameObject.activeSelf && convoy.m_selfCar.m_remainCount.text == "[b]" + GameServerStandIn.CampHandlers.GrainLoad[1], 10f));
                Assert.Equal("[b]0", convoy.m_selfCar.m_robbedCount.text);

                // A convoy cart robbed through the line-up: the fight plays, the result leads back to the convoy,
                // which counts the rob; the grain taken is the role's score, which the rankings show.
                Rob(convoy, owner);
                PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN);
                Assert.Equal(1u, role.GrainRobs);
                Assert.Equal(GameServerStandIn.CampHandlers.GrainLoad[1] * GameServerStandIn.CampHandlers.GrainRobPercent / 100, role.CampScore);
                UICamera.Tap(result.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(CampGrainScene.NAME)
                    && (convoy = Wnd<CampGrainWndComponent>(CampGrainWnd.NAME)) != null && convoy.m_robCount.text == "1" && Cart(convoy, owner) != null, 10f));
                City.Press(convoy.mRankingButton);
                Transform ranking = convoy.m_ranking.transform;
                Assert.True(EngineLoop.RunUntil(() => ranking.Find("Camps").childCount == 4 && ranking.Find("Self/Name").GetComponent<UILabel>().text == "[b]" + role.Name, 10f));
                Assert.Equal("[b]1", ranking.Find("Self/Rank").GetComponent<UILabel>().text);

                // Once the robs are spent the rob is refused with its tip, and no fight starts.
                ErrorCodeWndComponent errors = City.Wnd(ErrorCodeWnd.NAME).GetComponent<ErrorCodeWndComponent>();
                errors.ClearTipsText();
                GameFixture.Store.Change(() => role.GrainRobs = GameServerStandIn.CampHandlers.GrainRobsPerDay);
                Rob(convoy, owner);
                Assert.True(EngineLoop.RunUntil(() => errors.tempTextTipsObj != null && !Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME), 10f));
                Assert.Equal(Game.GetLanguageByKey("Des0xA104"), errors.tempTextTipsObj.GetComponent<TextTipsComponent>().contentLabel.text);
                Assert.True(Game.GetScenesManager().IsSceneLoaded(CampGrainScene.NAME));

                // The convoy's close button fades back to the camp main window, whose close button leaves it.
                UICamera.Tap(convoy.m_close);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(CampGrainWnd.NAME) && GameFixture.InMainScene()
                    && Wnd<HRSceneCampMainWndComponent>(PlayerCampMainWnd.NAME) != null, 10f));
                City.Leave(PlayerCampMainWnd.NAME, "CloseBtn");

                // The daily task that leads to the camp's turntable (its go button shows from level 6): the role gets
                // there in the campaign, its stage won again until the wins' exp has levelled it up; then the jump
                // opens the camp main window and asks for the turntable's items, whose answer opens the turntable.
                GameFixture.Store.Change(() => role.Power = 5 * GameServerStandIn.PveHandlers.SceneStamina);
                player.playerBaseInfo.power = (int)role.Power;
                PveTests.ChapterList();
                ChapterSceneWndComponent stage = PveTests.OpenStage();
                NEWEmbattleWndComponent formation = PveTests.OpenFormation(stage);
                while (player.level < 6)
                {
                    Assert.True(EngineLoop.RunUntil(() => !formation.clickLock, 10f));
                    UICamera.Tap(formation.combatBtn);
                    // (A line-up not full is confirmed.)
                    EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME) || Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME), 10f);
                    if (Game.GetUIManager().IsWndOpen(PlayerTIPConfirmationWnd.NAME))
                    {
                        City.Confirm();
                    }
                    PVEUIResultWndComponent win = City.Played(SERVER_MODULE_ID.ID_MODULE_CARBON);
                    PveTests.LeaderExp(win);
                    UICamera.Tap(win.nextCoustomBtn.gameObject);
                    Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME) && !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME), 10f));
                }
                UICamera.Tap(formation.close);
                UICamera.Tap(stage.closeBtn.gameObject);
                PveTests.BackToMainScene();
                UICamera.Tap(City.Main().taskBtn);
                TaskSingleTask task = null;
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TaskWnd.NAME) && (task = System.Array.Find(City.Wnd(TaskWnd.NAME).GetComponentsInChildren<TaskSingleTask>(),
                    r => r.m_taskName.text == Game.GetLanguageByKey("Task200002"))) != null && task.m_goBtn.activeSelf, 10f));
                UICamera.Tap(task.m_goBtn);
                HRSceneCampTurntableWndComponent wheel = null;
                Assert.True(EngineLoop.RunUntil(() => (wheel = Wnd<HRSceneCampTurntableWndComponent>(PlayerCampTurntableWnd.NAME)) != null
                    && UIEventListener.Get(wheel.transform.Find("BtnShowTip").gameObject).onClick != null, 10f));
                Assert.True(Game.GetUIManager().IsWndOpen(PlayerCampMainWnd.NAME));
                Assert.Equal("[b]" + GameServerStandIn.CampHandlers.TurnStock[0], wheel.transform.Find("BtnShow/Goods1/Tips").GetComponent<UILabel>().text);
                // The first roll is free: the wheel stops on the slot won, whose prize is in the bag and in the winners' log.
                UICamera.Tap(wheel.transform.Find("BtnShowTip").gameObject);
                UILabel log = wheel.transform.Find("SpriteBG/LabelText1").GetComponent<UILabel>();
                Assert.True(EngineLoop.RunUntil(() => role.TurnCount == 1 && log.gameObject.activeSelf && camp.mTurnEventListInfo.Exists(e => e.roleName == role.Name), 30f));
                uint won = GameServerStandIn.CampHandlers.TurnPrizes[wheel.Signs];
                Assert.True(GameServerStandIn.ShopHandlers.BagCount(role, won) > 0);
                // The next costs contribution: short of it the roll is refused with its tip and nothing turns.
                GameFixture.Store.Change(() => role.CampMerit = 0);
                player.playerBaseInfo.nationContribute = 0;
                errors.ClearTipsText();
                UICamera.Tap(wheel.transform.Find("BtnShowTip").gameObject);
                Assert.True(EngineLoop.RunUntil(() => errors.tempTextTipsObj != null, 10f));
                Assert.Equal(Game.GetLanguageByKey("BagUIName00000007"), errors.tempTextTipsObj.GetComponent<TextTipsComponent>().contentLabel.text);
                EngineLoop.RunUntil(() => role.TurnCount > 1, 1f);
                Assert.Equal(1u, role.TurnCount);
                // With its cost held the second roll is made and paid.
                GameFixture.Store.Change(() => role.CampMerit = GameServerStandIn.CampHandlers.TurnCost);
                player.playerBaseInfo.nationContribute = (int)GameServerStandIn.CampHandlers.TurnCost;
                UICamera.Tap(wheel.transform.Find("BtnShowTip").gameObject);
                Assert.True(EngineLoop.RunUntil(() => role.TurnCount == 2 && player.playerBaseInfo.nationContribute == 0 && camp.mTurnEventListInfo.FindAll(e => e.roleName == role.Name).Count == 2, 30f));
                Assert.Equal(0u, role.CampMerit);
                UICamera.Tap(wheel.transform.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerCampTurntableWnd.NAME));

                // Back on the map from the camp battle's card, camp 3's capital shows its defender's row, which team 61
                // provokes: the fight plays in the battle scene, whose result leads back to the map, where the defender
                // is gone and team 61 has half its hp.
                UICamera.Tap(Card(5));
                Assert.True(EngineLoop.RunUntil(() => (map = Wnd<HRSceneCampNewBattleWndComponent>(PlayerCampNewBattleWnd.NAME)) != null && map.mSelfPointDic.ContainsKey(3), 10f));
                UICamera.Tap(Panel(map, "Teams/Team61"));
                TapMap("3");
                Assert.True(EngineLoop.RunUntil(() => map.mPointData != null && map.mPointData.cityid == 3 && map.mPointData.teams.Count == 2, 10f));
                CampNewBattlePointTeam defender = map.mPointData.teams.Find(t => t.camp == 3);
                UICamera.Tap(map.transform.Find("Panel/Point/Teams/" + map.mPointData.teams.IndexOf(defender) + "/BtnProvoke").gameObject);
                PVEUIResultWndComponent fight = City.Played(SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE);
                Assert.Equal(50u, role.CampTeamHp[61]);
                int maps = l.Bodies((int)PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT).Count;
                UICamera.Tap(fight.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && l.Bodies((int)PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT).Count > maps
                    && (map = Wnd<HRSceneCampNewBattleWndComponent>(PlayerCampNewBattleWnd.NAME)) != null && map.mSelfPointDic.ContainsKey(3), 10f));
                TapMap("3");
                Assert.True(EngineLoop.RunUntil(() => map.mPointData != null && map.mPointData.cityid == 3 && map.mPointData.teams.Count == 1, 10f));

                // The rank shows the role first, by its hit and its win.
                UICamera.Tap(Panel(map, "BtnRank"));
                Assert.True(EngineLoop.RunUntil(() => Panel(map, "Rank").activeSelf && Panel(map, "Rank/Self").GetComponent<UILabel>().text == "1", 10f));
                Assert.Equal(role.Name, Panel(map, "Rank/List/0/Name").GetComponent<UILabel>().text);

                // The national task's gift waits while the camp holds point 5: taken once, its button then hides.
                int diamonds = player.playerBaseInfo.diamond;
                UICamera.Tap(Panel(map, "BtnTask"));
                Assert.True(EngineLoop.RunUntil(() => Panel(map, "Task").activeSelf && Panel(map, "Task/BtnNationalGift").activeSelf, 10f));
                UICamera.Tap(Panel(map, "Task/BtnNationalGift"));
                Assert.True(EngineLoop.RunUntil(() => !Panel(map, "Task/BtnNationalGift").activeSelf
                    && player.playerBaseInfo.diamond == diamonds + (int)GameServerStandIn.CampHandlers.NationGiftDiamonds, 10f));

                // Team 61's full hp, for its diamonds.
                UICamera.Tap(Panel(map, "Teams/Team61"));
                UICamera.Tap(Panel(map, "BtnFullHp"));
                Assert.True(EngineLoop.RunUntil(() => !role.CampTeamHp.ContainsKey(61) && battle.fullHpformid == 61
                    && player.playerBaseInfo.diamond == diamonds + (int)(GameServerStandIn.CampHandlers.NationGiftDiamonds - GameServerStandIn.CampHandlers.FullHpDiamonds), 10f));
                // The map's close button leaves it (for the main scene the fight's result went back to).
                TapMap("BtnClose");
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerCampNewBattleWnd.NAME), 10f));
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(CampGrainWnd.NAME, false);
                Game.GetUIManager().CloseWnd(NewCampThroughWnd.NAME, false);
                Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME, false);
                grain.Reset();
                Game.GetUIManager().CloseWnd(PlayerCampWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerCampNewBattleWnd.NAME, false);
                Game.GetUIManager().CloseWnd(CampResWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerCampTurntableWnd.NAME, false);
                Game.GetUIManager().CloseWnd(TaskWnd.NAME, false);
                // Back to a role in no camp, as the other camp tests find it.
                GameFixture.Store.Change(() =>
                {
                    role.CampID = 0;
                    role.Silver = silver;
                    role.GrainRobs = 0;
                    role.GrainCart = null;
                    role.CampScore = 0;
                    role.CampThroughStage = 1;
                    role.CampThroughUsed = 0;
                    role.CampMerit = 0;
                    role.CampCards.Clear();
                    role.TurnCount = 0;
                    role.TurnStock = null;
                    role.Power = power;
                    role.Forms.RemoveAll(f => f.Type >= 60 && f.Type <= 62);
                    role.CampTeamCity.Clear();
                    role.CampTeamHp.Clear();
                    role.CampGhosts = 0;
                    role.CampBattleScore = 0;
                    role.CampNationGiftTaken = false;
                    GameServerStandIn.CampHandlers.ResetMap();
                });
                player.playerBaseInfo.campID = 0;
                City.Level(level, exp);
                player.playerBaseInfo.power = (int)power;
                // (Where the test stopped short of the map's close, the city comes back with its window, wired.)
                City.BackToMainScene();
                EngineLoop.RunUntil(() => GameFixture.InMainScene() && UIEventListener.Get(City.Main().mineBtn).onClick != null, 10f);
            }
        }

        [Fact]
        public void MatchedOpponentsMineIsFoughtFromTheMineWindowsFormationAndTakenOnAWin()
        {
            GameFixture.LogIn();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            CampResProxy proxy = (CampResProxy)Facade.Instance.RetrieveProxy(CampResProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint stamina = role.Stamina;
            // A member of camp 2, matched with the defender of camp 3.
            GameFixture.Store.Change(() => role.CampID = 2);
            player.playerBaseInfo.campID = 2;
            Listener l = new Listener("CampTests.Mine", (int)ProtoIndexs.NGAckMineList, (int)ProtoIndexs.GSTAckGroundCampRes);
            try
            {
                // The main scene's mine button fades into the mine scene; its match button finds the opponent,
                // whose three mines show.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                UICamera.Tap(City.Main().mineBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(CampResWnd.NAME) && l.Has((int)ProtoIndexs.NGAckMineList), 10f));
                Transform wnd = City.Wnd(CampResWnd.NAME).transform;
                City.Press(wnd.Find("BtnMatch").gameObject);
                Assert.True(EngineLoop.RunUntil(() => wnd.Find("Enemy").gameObject.activeSelf, 10f));
                Assert.Equal(3, proxy.mGSTAckMatchMineData.campid);
                Assert.True(wnd.Find("Enemy/1").gameObject.activeSelf && wnd.Find("Enemy/3").gameObject.activeSelf);

                // Mine 1's attack asks for its defence, which the formation shows: the role's heroes where its
                // formation puts them, against the defender's two.
                UICamera.Tap(wnd.Find("Enemy/1/BtnAttack").gameObject);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)ProtoIndexs.GSTAckGroundCampRes) && wnd.Find("Embattle").gameObject.activeSelf, 10f));
                UI_CampEmbattle embattle = wnd.Find("Embattle").GetComponent<UI_CampEmbattle>();
                Assert.Equal(GameServerStandIn.ActivityHandlers.MineDefenderBase + 3, proxy.mGSTAckGround.unUserID);
                Assert.Equal("[b]" + proxy.mGSTAckGround.szName, embattle.enemyName.text);
                Assert.Equal(3, System.Array.FindAll(embattle.myEFP, p => p.muid != 0).Length);
                Assert.Equal(2, System.Array.FindAll(embattle.enemyEFP, p => p.item != null).Length);

                // Its fight: the report plays in the battle scene and is submitted; the result leads back to
                // the mine scene, where the mine taken is no longer the opponent's.
                City.Press(embattle.combatBtn);
                PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_CAMP_MINE);
                Assert.Equal(new uint[] { 1 }, role.MinesTaken.ToArray());
                Assert.Equal(stamina - GameServerStandIn.ActivityHandlers.MineFightStamina, role.Stamina);
                UICamera.Tap(result.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(CampResScene.NAME) && Game.GetUIManager().IsWndOpen(CampResWnd.NAME)
                    && City.Wnd(CampResWnd.NAME).transform.Find("Enemy").gameObject.activeSelf, 10f));
                wnd = City.Wnd(CampResWnd.NAME).transform;
                Assert.False(wnd.Find("Enemy/1").gameObject.activeSelf);
                Assert.True(wnd.Find("Enemy/2").gameObject.activeSelf);
                // The server keeps it taken: the next match offers the other two.
                GSTAckMatchMineCampRes matched = proxy.mGSTAckMatchMineData;
                City.Press(wnd.Find("BtnMatch").gameObject);
                Assert.True(EngineLoop.RunUntil(() => proxy.mGSTAckMatchMineData != matched, 10f));
                Assert.Equal(new uint[] { 2, 3 }, proxy.mGSTAckMatchMineData.mines.ConvertAll(m => m.id).ToArray());
                Assert.False(wnd.Find("Enemy/1").gameObject.activeSelf);

                City.Press(wnd.Find("BtnBack").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(CampResWnd.NAME) && GameFixture.InMainScene()
                    && Game.GetUIManager().IsWndOpen(PlayerCampMainWnd.NAME), 10f));
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerCampMainWnd.NAME, false);
                Game.GetUIManager().CloseWnd(CampResWnd.NAME, false);
                GameFixture.Store.Change(() =>
                {
                    role.CampID = 0;
                    role.Stamina = stamina;
                    role.MinesTaken.Clear();
                });
                player.playerBaseInfo.campID = 0;
                proxy.mGSTAckMatchMineData = null;
                proxy.oMineInfoDic.Clear();
                City.BackToMainScene();
            }
        }
    }
}

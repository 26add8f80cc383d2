using System.Collections.Generic;
using CALNEREN.Patterns;
using GameServerStandIn;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The formation window (EmbattleSceneWnd) opened where the game opens it,
    // a hero placed as its hero list places one or dragged from slot to slot, and its fight button;
    // the campaign line-up with a friend's lent hero.
    [Collection("EngineLoop")]
    public class EmbattleTests
    {
        static void Click(GameObject go)
        {
            UICamera.Tap(go);
        }

        /// <summary>
        /// The hero list's row showing the hero uid.
        /// </summary>
        internal static GameObject ListItem(NEWEmbattleWndComponent wnd, ulong uid)
        {
            foreach (UI_EmbattleHeroItem item in wnd.wrap.GetComponentsInChildren<UI_EmbattleHeroItem>(false))
            {
                if (item.uid == uid)
                {
                    return item.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// The main formation from the main city's formation button.
        /// </summary>
        static NEWEmbattleWndComponent OpenMainFormation()
        {
            MainSceneWnd main = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(main.mMainSceneWndComp.emBattleBtn).onClick != null, 10f));
            Click(main.mMainSceneWndComp.emBattleBtn);
            EmbattleSceneWnd wnd = null;
            Assert.True(EngineLoop.RunUntil(() => (wnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                && Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME) && wnd.mEmbattleSceneWndCom != null, 10f));
            return wnd.mEmbattleSceneWndCom;
        }

        /// <summary>
        /// A slot's hero dragged onto another slot, as a finger moves it there, and the formation saved
        /// with the fight button, which closes the window; the save's answer places the hero there.
        /// </summary>
        static void DragAndSave(NEWEmbattleWndComponent wnd, EmbattleFormationPos from, EmbattleFormationPos to)
        {
            ulong uid = from.muid;
            UICamera.Drag(from.gameObject, new Vector2(120, 0), to.gameObject);
            Assert.Equal(uid, to.muid);
            Assert.Equal(0ul, from.muid);
            Assert.Empty(wnd.movePar.transform.GetComponentsInChildren<UI_EmbattleHeroItem>(true));
            Click(wnd.combatBtn);
            HeroProxy heroes = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME)
                && HeroHandlers.Form(GameFixture.Role(), HeroHandlers.MainForm).Ids[to.pos - 1] == uid
                && heroes.HeroDataDic[uid].MainEmbattlePos == to.pos, 10f));
        }

        [Fact]
        public void MainCityFormationButtonOpensTheMainFormationWhereADraggedHeroIsSavedAndComesBack()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            NEWEmbattleWndComponent wnd = OpenMainFormation();
            Assert.Equal(EmbattleProxy.EmbattleType.kMainFormId, wnd.embattleType);
            GameObject defend = PublicFunction.GetComponentByLocalPath<Transform>(wnd.gameObject, "DefendWnd").gameObject;
            Assert.True(defend.activeSelf);
            Assert.Same(defend.transform, wnd.efp[0].transform.parent.parent);
            // The role's main formation stands on the slots as the server keeps it.
            List<ulong> start = HeroHandlers.Form(GameFixture.Role(), HeroHandlers.MainForm).Ids;
            Assert.Equal(start, System.Array.ConvertAll(wnd.efp, p => p.muid));

            // A placed hero dragged onto an empty slot is saved there and stands there when the window opens again.
            EmbattleFormationPos from = System.Array.Find(wnd.efp, p => p.muid != 0);
            EmbattleFormationPos to = System.Array.Find(wnd.efp, p => p.muid == 0);
            ulong uid = from.muid;
            DragAndSave(wnd, from, to);
            Assert.True(GameFixture.InMainScene());
            wnd = OpenMainFormation();
            Assert.Equal(uid, wnd.efp[to.pos - 1].muid);
            Assert.Equal(0ul, wnd.efp[from.pos - 1].muid);

            // Dropped back on its first slot and saved again: the formation as it was.
            DragAndSave(wnd, wnd.efp[to.pos - 1], wnd.efp[from.pos - 1]);
            Assert.Equal(start, HeroHandlers.Form(GameFixture.Role(), HeroHandlers.MainForm).Ids);
            Assert.True(GameFixture.InMainScene());
        }

        [Fact]
        public void MainFormationWithNobodyPlacedIsNotSavedAndItsCloseButtonKeepsTheSavedOne()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            List<ulong> start = HeroHandlers.Form(GameFixture.Role(), HeroHandlers.MainForm).Ids;
            NEWEmbattleWndComponent wnd = OpenMainFormation();
            // Every hero taken off its slot: the fight button refuses with a tip and the window stays.
            foreach (EmbattleFormationPos p in wnd.efp)
            {
                if (p.muid != 0)
                {
                    Click(p.gameObject);
                }
            }
            Assert.All(wnd.efp, p => Assert.Equal(0ul, p.muid));
            Listener tips = new Listener("EmbattleTests", WndMsg.SHOW_ERROR_MSG);
            Click(wnd.combatBtn);
            tips.Remove();
            Assert.Equal(new object[] { Game.GetLanguageByKey("FormationError001") }, tips.Bodies(WndMsg.SHOW_ERROR_MSG).ToArray());
            Assert.True(Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME));

            // Its close button leaves the saved formation as it was, as the window shows it again.
            Click(wnd.close);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME), 5f));
            EngineLoop.RunSeconds(0.3f);
            Assert.Equal(start, HeroHandlers.Form(GameFixture.Role(), HeroHandlers.MainForm).Ids);
            wnd = OpenMainFormation();
            Assert.Equal(start, System.Array.ConvertAll(wnd.efp, p => p.muid));
            Click(wnd.close);
            Assert.True(EngineLoop.RunUntil(GameFixture.InMainScene, 5f));
        }

        /// <summary>The tower's window, entered from the second menu, with its base info answered.</summary>
        static PlayerGetStarWnd OpenTower()
        {
            Listener info = new Listener("EmbattleTests", NetEvent.S_NGAckGetStarBaseInfo);
            City.Enter(true, "NPC10", PlayerGetStarWnd.NAME);
            PlayerGetStarWnd tower = null;
            Assert.True(EngineLoop.RunUntil(() => (tower = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null
                && tower.WndRootGameobject != null && info.Heard.Count > 0, 10f));
            info.Remove();
            return tower;
        }

        [Fact]
        public void TowerMonsterOpensAnEmptyFormationWhoseFightWithADraggedHeroBeatsTheLastMonsterAndClimbsALayer()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            Role role = GameFixture.Role();
            GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            // Layer 1 with its first two monsters beaten and its last still to fight; the role's tower
            // state is put back at the end.
            uint layer = role.StarLayer;
            List<uint> beaten = new List<uint>(role.StarBeaten);
            GameFixture.Store.Change(() =>
            {
                role.StarLayer = 1;
                role.StarBeaten = new List<uint> { 11, 12 };
            });
            PlayerGetStarWnd tower = OpenTower();
            TCurMonsterList monster = proxy.mGetStarBaseInfo.vecMonster.Find(m => m.unMosterID == 13);
            Assert.Equal(FightHandlers.StarMonsterOpen, monster.unMosterStatus);
            int who = proxy.mGetStarBaseInfo.vecMonster.IndexOf(monster) + 1;
            GameObject npc = PublicFunction.GetComponentByLocalPath<Transform>(tower.WndRootGameobject, "MainPanel/" + who + "/BtnNPC").gameObject;
            Click(npc);
            EmbattleSceneWnd embattle = null;
            Assert.True(EngineLoop.RunUntil(() => (embattle = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                && embattle.mEmbattleSceneWndCom != null, 10f));
            NEWEmbattleWndComponent wnd = embattle.mEmbattleSceneWndCom;
            Assert.Equal(EmbattleProxy.EmbattleType.TowerFormId, wnd.embattleType);

            // A monster not fought before opens on an empty formation (a monster below six heroes
            // takes no main formation), which is refused with a tip and no fight asked for.
            Assert.All(wnd.efp, p => Assert.Equal(0ul, p.muid));
            Listener tips = new Listener("EmbattleTests", WndMsg.SHOW_ERROR_MSG, NetEvent.S_NGAckGetStarFight);
            Click(wnd.combatBtn);
            Assert.True(tips.Has(WndMsg.SHOW_ERROR_MSG));

            // The heroes placed from the hero list, as many as the monster's row (Tower.AvailableHeroNum)
            // allows, and the first dragged from its slot onto the last slot.
            int slots = SanGuo.DB.DBStore.instance.getTower((int)monster.unMosterID).AvailableHeroNum;
            HeroProxy heroes = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            foreach (ulong uid in new List<ulong>(heroes.HeroDataDic.Keys))
            {
                Click(ListItem(wnd, uid));
            }
            Assert.Equal(string.Format("{0}/{1}", System.Math.Min(slots, heroes.HeroDataDic.Count), slots), wnd.sumLab.text);
            EmbattleFormationPos first = wnd.efp[0];
            ulong dragged = first.muid;
            Assert.NotEqual(0ul, dragged);
            UICamera.Drag(first.gameObject, new Vector2(0, -120), wnd.efp[5].gameObject);
            Assert.Equal(dragged, wnd.efp[5].muid);
            Assert.Equal(0ul, first.muid);

            // Its fight asks for the tower fight with the heroes where they stand; the answer carries
            // the fight's report, played in the battle scene as a star fight and committed at its end.
            // The committed win beats the layer's last monster, which raises the role a layer, and the
            // line-up is kept for the next visit.
            Click(wnd.combatBtn);
            Assert.True(EngineLoop.RunUntil(() => tips.Has(NetEvent.S_NGAckGetStarFight) && proxy.inFight, 10f));
            NetEventData answer = (NetEventData)tips.Bodies(NetEvent.S_NGAckGetStarFight)[0];
            tips.Remove();
            SanGuo.Battle.Report report = new SanGuo.Battle.Report();
            CommonFunc.ReadMSGByStream(report, answer.buf);
            Assert.Equal(SanGuo.Battle.Result.kWin, report.matchs[0].result);
            Assert.Equal(1u, role.StarLayer);
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            string lineUp = string.Format("{0}{1}{2}", who, slots, player.playerBaseInfo.userID);
            Assert.Equal(dragged.ToString(), PlayerPrefs.GetString(lineUp).Split(',')[5]);
            BattleScene battle = Game.GetScenesManager().GetBattleScene();
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME), 10f));
            Assert.Equal(answer.buf, battle.Reports[0]);
            Assert.True(EngineLoop.RunUntil(() => battle.AllReportsPlayed, 10f));
            Assert.True(battle.ReportResults[0]);
            Assert.True(EngineLoop.RunUntil(() => role.StarLayer == 2, 10f));
            Assert.Empty(role.StarBeaten);

            // Its result window leads back to the tower scene, whose window shows the next layer.
            PVEResultWnd result = null;
            Assert.True(EngineLoop.RunUntil(() => (result = Facade.Instance.RetrieveMediator(PVEResultWnd.NAME) as PVEResultWnd) != null
                && result.pveUIResultWndComp != null && result.pveUIResultWndComp.buttonPanel.activeSelf, 10f));
            Click(result.pveUIResultWndComp.nextCoustomBtn.gameObject);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(GetStarScene.NAME)
                && (tower = Facade.Instance.RetrieveMediator(PlayerGetStarWnd.NAME) as PlayerGetStarWnd) != null && tower.WndRootGameobject != null
                && proxy.mGetStarNowFloor == 2, 10f));
            Assert.Equal(new uint[] { 21, 22, 23 }, proxy.mGetStarBaseInfo.vecMonster.ConvertAll(m => m.unMosterID).ToArray());

            // The passed layer's rewards come in the tip's closed chest: a tap on the chest opens it on
            // the rewards, and the tip's close button leaves it for the tower.
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBagTipWnd.NAME), 10f));
            Transform tip = Game.GetUIManager().GetWnd(PlayerBagTipWnd.NAME).WndRootGameobject.transform;
            RecyclingProxy gains = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            int rewards = gains.mRecyclingGoodsList.Count;
            Assert.True(rewards > 0);
            Assert.False(tip.Find("PanelShow").gameObject.activeSelf);
            Click(tip.Find("Box1").gameObject);
            Assert.True(tip.Find("Box1").GetComponent<TweenRotation>().enabled);
            Assert.True(EngineLoop.RunUntil(() => tip.Find("PanelShow").gameObject.activeSelf, 10f));
            Assert.Equal(rewards, tip.Find("PanelShow/ScrollView/Grid").GetComponentsInChildren<UIIconManager>().Length);
            Click(tip.Find("PanelShow/CloseBtn").gameObject);
            Assert.False(Game.GetUIManager().IsWndOpen(PlayerBagTipWnd.NAME));

            GameFixture.Store.Change(() =>
            {
                role.StarLayer = layer;
                role.StarBeaten = beaten;
            });
            PlayerPrefs.DeleteKey(lineUp);
            PlayerPrefs.DeleteKey(lineUp + "Skill");
            Listener restored = new Listener("EmbattleTests", NetEvent.S_NGAckGetStarBaseInfo);
            proxy.SendAckGetStarBaseInfo();
            // The layer shown again loads its monsters' models, which land on the tower scene's anchors a frame later.
            Assert.True(EngineLoop.RunUntil(() => restored.Heard.Count > 0, 10f));
            restored.Remove();
            EngineLoop.RunFrames(3);
            // (The rewards' flights end on the tower's wheel, which turns to the next layer: the tower is left once they have landed.)
            City.Landed();
            Click(PublicFunction.GetComponentByLocalPath<Transform>(tower.WndRootGameobject, "MainPanel/TopLeft/BtnBack").gameObject);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME) && GameFixture.InMainScene(), 10f));
        }

        [Fact]
        public void TowerMonstersFormationClosesOnATapOnItsOwnBackground()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            Role role = GameFixture.Role();
            GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            // Layer 1 with its first monster still to fight; the role's tower state is put back at the end.
            uint layer = role.StarLayer;
            List<uint> beaten = new List<uint>(role.StarBeaten);
            GameFixture.Store.Change(() =>
            {
                role.StarLayer = 1;
                role.StarBeaten = new List<uint>();
            });
            try
            {
                PlayerGetStarWnd tower = OpenTower();
                Click(PublicFunction.GetComponentByLocalPath<Transform>(tower.WndRootGameobject, "MainPanel/1/BtnNPC").gameObject);
                EmbattleSceneWnd embattle = null;
                Assert.True(EngineLoop.RunUntil(() => (embattle = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd) != null
                    && embattle.mEmbattleSceneWndCom != null && Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME), 10f));
                NEWEmbattleWndComponent wnd = embattle.mEmbattleSceneWndCom;
                Assert.Equal(EmbattleProxy.EmbattleType.TowerFormId, wnd.embattleType);

                // The tower panel shows over its own background (the main panel is hidden); a tap on that
                // background closes the formation and leaves the tower's window.
                GameObject bg = PublicFunction.GetComponentByLocalPath<Transform>(wnd.gameObject, "TowerWnd/BG/BG").gameObject;
                Assert.True(bg.activeInHierarchy);
                Click(bg);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME), 5f));
                Assert.True(Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME));
                Click(PublicFunction.GetComponentByLocalPath<Transform>(tower.WndRootGameobject, "MainPanel/TopLeft/BtnBack").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerGetStarWnd.NAME) && GameFixture.InMainScene(), 10f));
            }
            finally
            {
                GameFixture.Store.Change(() =>
                {
                    role.StarLayer = layer;
                    role.StarBeaten = beaten;
                });
                Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
                City.BackToMainScene();
            }
        }

        [Fact]
        public void CampaignLineUpFightsWithAFriendsLentHeroDraggedToASlotAndTheHeroTheFriendLendsNow()
        {
            City.Reach();
            Role role = GameFixture.Role();
            FriendProxy friends = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
            PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            uint self = player.playerBaseInfo.userID;
            uint power = role.Power;
            // A friend who lends hero 103 (and holds 102), and the campaign at its first stage with the stamina of a
            // fight, as the role's purse shows it.
            Account ally = GameFixture.Store.Register("ally", "secret");
            GameFixture.Store.CreateRole(ally, "Ally", 1);
            GameFixture.Store.Change(() =>
            {
                ally.Role.Heroes.Add(new HeroState { Tid = 103, Level = 3, Star = 1 });
                ally.Role.Heroes.Add(new HeroState { Tid = 102, Level = 3, Star = 1 });
                ally.Role.EmployHero = 103;
                ally.Role.Friends.Add(self);
                role.Friends.Add(ally.UserID);
                role.PveChapters = new List<PveChapter> { new PveChapter { ChapterID = 1, SceneID = 101 } };
                role.PvePassChapters.Clear();
                role.PveScenes.Clear();
                role.Power = PveHandlers.SceneStamina;
            });
            player.playerBaseInfo.power = (int)PveHandlers.SceneStamina;
            try
            {
                // The friend window loads the friends' data with the hero the friend lends.
                UICamera.Tap(SocialTests.OpenFriends().m_closeBtn);
                Assert.True(EngineLoop.RunUntil(() => friends.FrEmployHero.Exists(h => h.heroData.uid == ally.UserID), 10f));
                PveTests.ChapterList();
                ChapterSceneWndComponent stage = PveTests.OpenStage();
                NEWEmbattleWndComponent wnd = PveTests.OpenFormation(stage);

                // The role's own 103 taken off its slot (a hero stands once in a line-up), the friend's row places
                // the lent 103, which is dragged to the last slot.
                EmbattleFormationPos own = System.Array.Find(wnd.efp, p => p.muid == 103);
                if (own != null)
                {
                    Click(own.gameObject);
                }
                UI_EmbattleHeroItem lent = System.Array.Find(wnd.friendWrap.GetComponentsInChildren<UI_EmbattleHeroItem>(), i => i.playerID == ally.UserID);
                Click(lent.gameObject);
                EmbattleFormationPos placed = System.Array.Find(wnd.efp, p => p.playerID == ally.UserID);
                Assert.Equal(103ul, placed.muid);
                UICamera.Drag(placed.gameObject, new Vector2(0, -120), wnd.efp[5].gameObject);
                Assert.Equal(ally.UserID, wnd.efp[5].playerID);
                Assert.Equal(0ul, placed.muid);

                // Meanwhile the friend lends 102: the fight button's form is refused, the client asks for its friends'
                // data again, which brings the hero now lent, and no fight starts.
                GameFixture.Store.Change(() => ally.Role.EmployHero = 102);
                Listener observed = new Listener("EmbattleTests", (int)CommandID.CMD_MSG_EMPLOY_ACK_OBSERVE);
                Click(wnd.combatBtn);
                Assert.True(EngineLoop.RunUntil(() => observed.Heard.Count > 0 && !wnd.clickLock, 10f));
                observed.Remove();
                Assert.Equal(102u, friends.FrEmployHero.Find(h => h.heroData.uid == ally.UserID).heroData.heroid);
                // The friend's row shows the hero lent now.
                Assert.Equal(102ul, System.Array.Find(wnd.friendWrap.GetComponentsInChildren<UI_EmbattleHeroItem>(), i => i.playerID == ally.UserID).uid);
                Assert.Empty(role.EmployForm);
                Assert.True(Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME) && !Game.GetScenesManager().IsSceneLoaded(BattleScene.NAME));

                // The role's own 102 taken off its slot, the line-up not full is confirmed: the form is accepted with the
                // friend's 102 on the last slot and the fight plays.
                Click(System.Array.Find(wnd.efp, p => p.muid == 102 && p.playerID == 0).gameObject);
                Click(wnd.combatBtn);
                City.Confirm();
                PVEUIResultWndComponent result = City.Played(SERVER_MODULE_ID.ID_MODULE_CARBON);
                MsgEmployForm form = Assert.Single(role.EmployForm);
                Assert.Equal(new ulong[] { ally.UserID, 102, 5 }, new ulong[] { form.uid, form.heroID, (ulong)form.pos });
                PveTests.LeaderExp(result);
                // The result's continue leads back to the world map, whose windows are left by their buttons.
                Click(result.nextCoustomBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME) && !Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME), 10f));
                Click(wnd.close);
                Click(stage.closeBtn.gameObject);
                PveTests.BackToMainScene();
            }
            finally
            {
                GameFixture.Store.Change(() =>
                {
                    role.Friends.Remove(ally.UserID);
                    ally.Role.Friends.Remove(self);
                    role.Power = power;
                });
                player.playerBaseInfo.power = (int)power;
                City.BackToMainScene();
            }
        }
    }
}

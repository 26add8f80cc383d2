using System.Collections.Generic;
using System.Linq;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;
using HeroProperty = CommonDefine.HeroProperty;

namespace SanGuo.Tests
{
    // Artifacts (ArtifactProxy, ArtifactSwitchWnd) and relics (RelicsProxy); the hero recruit draw
    // (HeroRecruitProxy, HeroRecruitWnd), the magic box, the lottery (LotteryProxy, LotteryWnd), the talent card draw and
    // the treasure box (TreasureProxy, TreasureDrawCardWnd).
    [Collection("EngineLoop")]
    public class EquipTests
    {
        class Heard : Mediator
        {
            readonly int mId;
            public int Count;
            public readonly List<object> Bodies = new List<object>();
            public Heard(int id) : base("EquipTests.Heard" + id) { mId = id; }
            public override IList<int> ListNotificationInterests() { return new[] { mId }; }
            public override void HandleNotification(INotification notification) { Count++; Bodies.Add(notification.Body); }
        }

        static ArtifactProxy Artifacts()
        {
            return (ArtifactProxy)Facade.Instance.RetrieveProxy(ArtifactProxy.NAME);
        }

        /// <summary>
        /// The hero artifact window on the piece in the hero screen's artifact slot 1, as its tap opens it.
        /// </summary>
        static UI_ArtifactWnd OpenArtifactSlot(HeroSceneWndComponent screen)
        {
            GameObject slot = screen.heroArtifactWnd.slotLabels[0].gameObject;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(slot).onClick != null, 10f));
            UICamera.Tap(slot);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(HeroArtifactWnd.NAME), 10f));
            UI_ArtifactWnd wnd = ((HeroArtifactWnd)Facade.Instance.RetrieveMediator(HeroArtifactWnd.NAME)).mAtrifacrWnd;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.mainWnd.replaceBtn).onClick != null, 10f));
            return wnd;
        }

        [Fact]
        public void AHeroWearsAnArtifactFromTheHeroScreenAndItsWindowStrengthensIt()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            // The login asks for the artifact list (ResourceManager.DealBaseCacheData); the role's piece is in the bag.
            ArtifactProxy proxy = Artifacts();
            Assert.True(EngineLoop.RunUntil(() => proxy.BagArtufactDic != null && proxy.BagArtufactDic.Count > 0, 10f));
            HeroProxy heroes = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            RecruitHero hero = heroes.GetRecruitHero(101);
            Assert.Empty(hero.ArtifactBaseDic);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            int silver = player.silver;
            UIManager ui = Game.GetUIManager();
            ArtifactProxy.EquipBase piece = null;
            try
            {
                // The hero screen's artifact tab; its empty slot 1 lists the bag's pieces.
                HeroSceneWndComponent screen = HeroTests.OpenHeroScreen(hero.Uid);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(screen.artifactBtn).onClick != null, 10f));
                UICamera.Tap(screen.artifactBtn);
                GameObject slot = screen.heroArtifactWnd.slotLabels[0].gameObject;
                Assert.Equal(string.Empty, screen.heroArtifactWnd.slotLabels[0].text);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(slot).onClick != null, 10f));
                UICamera.Tap(slot);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(SelectArtifactWnd.NAME), 10f));
                Assert.False(ui.IsWndOpen(HeroArtifactWnd.NAME));
                piece = proxy.BagArtufactDic.Values.OrderBy(p => p.ServerEquipInfo.dwStrength).First();
                uint level = piece.ServerEquipInfo.dwStrength;

                // The weakest piece of the list is worn at slot 1: the hero screen closes both windows and shows it in the slot.
                PickArtifact(piece.ServerEquipInfo.qwEquipId);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(SelectArtifactWnd.NAME) && !ui.IsWndOpen(HeroArtifactWnd.NAME)
                    && screen.heroArtifactWnd.slotLabels[0].text == "30001", 10f));
                Assert.Same(piece, hero.ArtifactBaseDic[piece.ServerEquipInfo.qwEquipId]);
                Assert.Equal(1u, piece.ServerEquipInfo.dwWearPosition);

                // The slot opens the worn piece; the strengthen button shows the strengthen panel, whose button raises it a level.
                UI_ArtifactWnd wnd = OpenArtifactSlot(screen);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.mainWnd.intensifyBtn).onClick != null, 10f));
                UICamera.Tap(wnd.mainWnd.intensifyBtn);
                ArtifactIntensifyWnd intensify = wnd.intensifyWnd;
                Assert.True(intensify.gameObject.activeSelf);
                Assert.Equal(level.ToString(), intensify.levelLabel.text);
                // The ArtifactStrengthen row of the next level names its silver (coin 2).
                SanGuo.DB.ArtifactStrengthen row = SanGuo.DB.DBStore.instance.getArtifactStrengthenbyTypeAndLevel(piece.Artifact.StrengthenId, (int)level + 1);
                Assert.Equal(row.CostResourse[0].count.ToString(), intensify.costLabel.text);
                UICamera.Tap(intensify.intensifyBtn);
                Assert.True(EngineLoop.RunUntil(() => intensify.levelLabel.text == (level + 1).ToString(), 10f));
                Assert.Equal(level + 1, piece.ServerEquipInfo.dwStrength);
                Assert.True(EngineLoop.RunUntil(() => player.silver == silver - row.CostResourse[0].count, 10f));
                // Up to the last ArtifactStrengthen row; there the panel offers no strengthen any more.
                while (SanGuo.DB.DBStore.instance.getArtifactStrengthenbyTypeAndLevel(piece.Artifact.StrengthenId, (int)piece.ServerEquipInfo.dwStrength + 1) != null)
                {
                    uint now = piece.ServerEquipInfo.dwStrength;
                    Assert.True(intensify.intensifyBtn.activeSelf);
                    UICamera.Tap(intensify.intensifyBtn);
                    Assert.True(EngineLoop.RunUntil(() => intensify.levelLabel.text == (now + 1).ToString(), 10f));
                }
                Assert.False(intensify.intensifyBtn.activeSelf);
                UICamera.Tap(wnd.close);
                Assert.False(ui.IsWndOpen(HeroArtifactWnd.NAME));

                // The take-off button gives the piece back to the bag.
                wnd = OpenArtifactSlot(screen);
                UICamera.Tap(wnd.mainWnd.dischargeBtn);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(HeroArtifactWnd.NAME) && screen.heroArtifactWnd.slotLabels[0].text == string.Empty, 10f));
                Assert.Same(piece, proxy.BagArtufactDic[piece.ServerEquipInfo.qwEquipId]);
                Assert.Empty(hero.ArtifactBaseDic);
            }
            finally
            {
                ui.CloseWnd(SelectArtifactWnd.NAME);
                ui.CloseWnd(HeroArtifactWnd.NAME);
                HeroTests.CloseHeroScreen();
            }
        }

        /// <summary>
        /// Taps the select window's row of a bag piece (one row a piece, in the bag's order) and waits for the window to close.
        /// </summary>
        static void PickArtifact(ulong equipId)
        {
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(SelectArtifactWnd.NAME), 10f));
            ArtifactSelectWnd select = ((SelectArtifactWnd)Facade.Instance.RetrieveMediator(SelectArtifactWnd.NAME)).mArtifactSelect;
            int row = Artifacts().BagArtufactDic.Keys.ToList().IndexOf(equipId);
            UICamera.Tap(select.artifactGrid.transform.GetChild(row).gameObject);
            Assert.False(Game.GetUIManager().IsWndOpen(SelectArtifactWnd.NAME));
        }

        /// <summary>
        /// Hero 101's screen with the bag piece worn at its artifact slot 1 (picked in the select window its empty slot
        /// opens), and the slot's window opened on it.
        /// </summary>
        static UI_ArtifactWnd WearAtSlotOne(ulong equipId, out HeroSceneWndComponent screen)
        {
            screen = HeroTests.OpenHeroScreen(101);
            HeroSceneWndComponent hero = screen;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(hero.artifactBtn).onClick != null, 10f));
            UICamera.Tap(screen.artifactBtn);
            GameObject slot = screen.heroArtifactWnd.slotLabels[0].gameObject;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(slot).onClick != null, 10f));
            UICamera.Tap(slot);
            PickArtifact(equipId);
            Assert.True(EngineLoop.RunUntil(() => hero.heroArtifactWnd.slotLabels[0].text == "30001", 10f));
            return OpenArtifactSlot(screen);
        }

        [Fact]
        public void TheWornPiecesSwitchButtonSwapsItsStrengthWithABagPieceChosenInTheSelectWindow()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            ArtifactProxy proxy = Artifacts();
            UIManager ui = Game.GetUIManager();
            if (proxy.BagArtufactDic.Count < 2)
            {
                // A second piece from the magic box's silver single box.
                MagicalBoxWndComponent box = OpenMagicBox();
                UICamera.Tap(box.m_oneN);
                Assert.True(EngineLoop.RunUntil(() => proxy.BagArtufactDic.Count >= 2 && box.m_oneShowWnd.activeSelf, 10f));
                UICamera.Tap(box.m_close);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(MagicalBoxWnd.NAME) && GameFixture.InMainScene(), 10f));
            }
            List<ArtifactProxy.EquipBase> pieces = proxy.BagArtufactDic.Values.OrderBy(p => p.ServerEquipInfo.dwStrength).ToList();
            ArtifactProxy.EquipBase from = pieces[pieces.Count - 1], to = pieces[0];
            uint fromStrength = from.ServerEquipInfo.dwStrength, toStrength = to.ServerEquipInfo.dwStrength;
            try
            {
                // One piece worn at hero 101's slot 1; its window's switch button opens the switch window on it.
                HeroSceneWndComponent screen;
                UI_ArtifactWnd artifact = WearAtSlotOne(from.ServerEquipInfo.qwEquipId, out screen);
                UICamera.Tap(artifact.mainWnd.inheritEqupBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(ArtifactSwitchWnd.NAME), 10f));
                ArtifactSwitchWnd wnd = (ArtifactSwitchWnd)BaseWnd.GetWndByName(ArtifactSwitchWnd.NAME);
                Assert.Same(from, wnd.fromEquip);

                // The other side's button lists the bag's pieces; the one chosen fills that side.
                UICamera.Tap(wnd.mSwitchWndComp.mToBtn);
                PickArtifact(to.ServerEquipInfo.qwEquipId);
                Assert.Same(to, wnd.toEquip);
                Assert.Equal(toStrength.ToString(), wnd.mSwitchWndComp.mToStrength.text);

                UICamera.Tap(wnd.mSwitchWndComp.mSwitchBtn);
                Assert.True(EngineLoop.RunUntil(() => wnd.mSwitchWndComp.mSuccessObj.activeSelf, 10f));
                Assert.Equal(toStrength, from.ServerEquipInfo.dwStrength);
                Assert.Equal(fromStrength, to.ServerEquipInfo.dwStrength);
                Assert.Equal(toStrength.ToString(), wnd.mSwitchWndComp.mFromStrength.text);
                ui.CloseWnd(ArtifactSwitchWnd.NAME);

                // The worn piece taken off again.
                UICamera.Tap(artifact.mainWnd.dischargeBtn);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(HeroArtifactWnd.NAME) && screen.heroArtifactWnd.slotLabels[0].text == string.Empty, 10f));
            }
            finally
            {
                ui.CloseWnd(ArtifactSwitchWnd.NAME);
                ui.CloseWnd(SelectArtifactWnd.NAME);
                ui.CloseWnd(HeroArtifactWnd.NAME);
                HeroTests.CloseHeroScreen();
            }
        }

        [Fact]
        public void TheWornArtifactsStarButtonRaisesItsStarItsWashIsKeptOnSaveAndItsAutoWashKeepsAChosenPropertysBetterRoll()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            ArtifactProxy proxy = Artifacts();
            PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            UIManager ui = Game.GetUIManager();
            // A new role's star stone and wash stones (the ArtifactStar and ArtifactWash rows' items).
            const int starStone = 31001, washStone = 31002;
            int stars = 0;
            Assert.True(EngineLoop.RunUntil(() => (stars = bag.GetItemCountByID(starStone)) > 0 && bag.GetItemCountByID(washStone) == 5, 10f));
            ArtifactProxy.EquipBase piece = proxy.BagArtufactDic.Values.First(p => p.ServerEquipInfo.dwStar == 0);
            try
            {
                HeroSceneWndComponent screen;
                UI_ArtifactWnd wnd = WearAtSlotOne(piece.ServerEquipInfo.qwEquipId, out screen);

                // The star panel prices the step as the ArtifactStar row of star 1 says; its button takes it to star 1.
                int silver = player.silver;
                SanGuo.DB.ArtifactStar row = SanGuo.DB.DBStore.instance.getArtifactStarbyTypeAndStar(piece.Artifact.StarId, 1);
                UICamera.Tap(wnd.mainWnd.starBtn);
                Assert.True(wnd.starWnd.gameObject.activeSelf);
                Assert.Equal("[b]" + row.CostResourse[0].count, wnd.starWnd.consume.text);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.starWnd.starBtn).onClick != null, 10f));
                UICamera.Tap(wnd.starWnd.starBtn);
                Assert.True(EngineLoop.RunUntil(() => piece.ServerEquipInfo.dwStar == 1 && ui.IsWndOpen(UpgradeWnd.NAME), 10f));
                Assert.Equal("SG_UI_ACustomsPass_Star", wnd.mainWnd.star[0].spriteName);
                Assert.Equal("SG_UI_ACustomsPass_StarB", wnd.mainWnd.star[1].spriteName);
                Assert.True(EngineLoop.RunUntil(() => bag.GetItemCountByID(starStone) == stars - 1 && player.silver == silver - row.CostResourse[0].count, 10f));
                ui.CloseWnd(UpgradeWnd.NAME);

                // The train panel's wash rolls the properties; the save window counts them up and its save keeps them.
                UICamera.Tap(wnd.mainWnd.washBtn);
                Assert.True(wnd.washWnd.gameObject.activeSelf);
                UILabel value = wnd.washWnd.propertyS[0].transform.Find("NValue").GetComponent<UILabel>();
                Assert.Equal("[b]0", value.text);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.washWnd.washBtn).onClick != null, 10f));
                UICamera.Tap(wnd.washWnd.washBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroArtifactSaveWashWnd.NAME), 10f));
                ArtifactWashSaveWnd save = BaseWnd.GetWndByName(HeroArtifactSaveWashWnd.NAME).WndRootGameobject.GetComponent<ArtifactWashSaveWnd>();
                uint rolled = piece.ServerEquipInfo.vecSteelInfoTemp[0].dwCount;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(save.saveBtn).onClick != null, 10f));
                Assert.Contains(rolled + "(+", save.propertyName[0].transform.Find("PropertyValue").GetComponent<UILabel>().text);
                UICamera.Tap(save.saveBtn);
                Assert.False(ui.IsWndOpen(HeroArtifactSaveWashWnd.NAME));
                Assert.True(EngineLoop.RunUntil(() => value.text == "[b]" + rolled, 10f));
                Assert.Equal(rolled, piece.ServerEquipInfo.vecSteelInfo[0].dwCount);
                Assert.True(EngineLoop.RunUntil(() => bag.GetItemCountByID(washStone) == 4, 10f));

                // The third wash takes five stones, more than the four left: the window shows where stones come from.
                UICamera.Tap(wnd.washWnd.consumeIconPar3.GetComponentInChildren<UIIconManager>().gameObject);
                UICamera.Tap(wnd.washWnd.washBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(ItemCoinGetWnd.NAME), 10f));
                Assert.Equal("4", BaseWnd.GetWndByName(ItemCoinGetWnd.NAME).WndRootGameobject.GetComponent<ItemGetWndComponent>().countLabel.text);
                Assert.False(ui.IsWndOpen(HeroArtifactSaveWashWnd.NAME));
                ui.CloseWnd(ItemCoinGetWnd.NAME);

                // The auto wash of the first type for the chosen life, at its most already: each of the four
                // stones is washed, none kept. With three stones more and attack chosen too, at 0, the first is kept.
                GameServerStandIn.ArtifactPiece held = GameFixture.Role().Artifacts.Find(a => a.EquipId == piece.ServerEquipInfo.qwEquipId);
                GameFixture.Store.Change(() => held.Wash = new List<GameServerStandIn.WashValue> { new GameServerStandIn.WashValue { Id = 9, Count = 0 }, new GameServerStandIn.WashValue { Id = 6, Count = 500 } });
                UICamera.Tap(wnd.washWnd.consumeIconPar1.GetComponentInChildren<UIIconManager>().gameObject);
                City.Press(wnd.washWnd.autoWashBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(ArtifactAutoWashWnd.NAME), 10f));
                ArtifactAutoWashWndComp auto = City.Wnd(ArtifactAutoWashWnd.NAME).GetComponent<ArtifactAutoWashWndComp>();
                UICamera.Tap(auto.propertyToggles[1].gameObject);
                City.Press(auto.washBtn);
                Assert.True(EngineLoop.RunUntil(() => auto.resultLabel.text == "0/4", 10f));
                Assert.True(EngineLoop.RunUntil(() => bag.GetItemCountByID(washStone) == 0, 10f));
                GameFixture.Store.Change(() => GameServerStandIn.ShopHandlers.AddToBag(GameFixture.Role(), (uint)washStone, 3));
                UICamera.Tap(auto.propertyToggles[0].gameObject);
                UICamera.Tap(auto.washBtn);
                Assert.True(EngineLoop.RunUntil(() => auto.resultLabel.text == "1/1", 10f));
                Assert.Equal(held.Wash.Find(v => v.Id == 9).Count, piece.ServerEquipInfo.vecSteelInfo.Find(v => v.dwId == 9).dwCount);
                Assert.True(piece.ServerEquipInfo.vecSteelInfo.Find(v => v.dwId == 9).dwCount > 0);
                City.Press(auto.closeBtn);
                Assert.False(ui.IsWndOpen(ArtifactAutoWashWnd.NAME));
                UICamera.Tap(wnd.close);
                UICamera.Tap(OpenArtifactSlot(screen).mainWnd.dischargeBtn);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(HeroArtifactWnd.NAME) && screen.heroArtifactWnd.slotLabels[0].text == string.Empty, 10f));
            }
            finally
            {
                ui.CloseWnd(ItemCoinGetWnd.NAME);
                ui.CloseWnd(ArtifactAutoWashWnd.NAME);
                ui.CloseWnd(UpgradeWnd.NAME);
                ui.CloseWnd(HeroArtifactSaveWashWnd.NAME);
                ui.CloseWnd(SelectArtifactWnd.NAME);
                ui.CloseWnd(HeroArtifactWnd.NAME);
                HeroTests.CloseHeroScreen();
            }
        }

        [Fact]
        public void ArtifactPropertyAddsStrengthenToBornAndStrengthenStopsAtLastRow()
        {
            GameFixture.LogIn();
            // Born attack 50, strengthen rows of type 1 give 10 attack a level, star 0 keeps it whole.
            ArtifactProxy.EquipBase one = new ArtifactProxy.EquipBase(new StEquipInfo { qwEquipId = 900001, dwItemId = 30001, dwStrength = 1 });
            ArtifactProxy.EquipBase three = new ArtifactProxy.EquipBase(new StEquipInfo { qwEquipId = 900002, dwItemId = 30001, dwStrength = 3 });
            Assert.Equal(60, one.InitialProperty[HeroProperty.Atk]);
            Assert.Equal(80, three.InitialProperty[HeroProperty.Atk]);
            // A next row within the player's silver allows strengthening; level 3 is the last row.
            Assert.True(one.ISIntensifyBool);
            Assert.False(three.ISIntensifyBool);
            Assert.Equal(three.InitialProperty[HeroProperty.Atk], one.MaxProperty[HeroProperty.Atk]);
        }

        /// <summary>
        /// The relic window's slot rows as it shows them: each slot's level and its exp against the next level's need.
        /// </summary>
        static List<string> RelicSlotRows(GameObject wnd)
        {
            List<string> rows = new List<string>();
            foreach (Transform row in wnd.transform.Find("UnLock/RelicsStrongPar"))
            {
                rows.Add(row.Find("Level").GetComponent<UILabel>().text + " " + row.Find("Exp/ExpLabel").GetComponent<UILabel>().text);
            }
            return rows;
        }

        [Fact]
        public void TheRelicsWindowsStrengthenButtonRaisesTheSlotsForItsSilverAndPromptsTheMainScene()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            // The login asks for the relics (ResourceManager.DealBaseCacheData); relic 1 is open with slots 1 and 2.
            RelicsProxy proxy = (RelicsProxy)Facade.Instance.RetrieveProxy(RelicsProxy.NAME);
            Assert.True(EngineLoop.RunUntil(() => proxy.RelicsList.Count > 0, 10f));
            RelicsProxy.RelicsData relics = proxy.RelicsList.First(r => r.RelicsID == 1);
            Assert.True(relics.IsOpen);
            List<uint> before = relics.StrengthProList.Select(p => p.level * 100 + p.need).ToList();
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            int silver = player.silver;
            UIManager ui = Game.GetUIManager();

            // The main city's relics button opens the window; MainSceneWnd hears the relic prompt.
            MainSceneWnd main = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
            Assert.Contains(PlayerCommand.GetModulePrompt, main.ListNotificationInterests());
            Heard strengthened = new Heard(62980);
            Heard prompt = new Heard(PlayerCommand.GetModulePrompt);
            Facade.Instance.RegisterMediator(strengthened);
            Facade.Instance.RegisterMediator(prompt);
            try
            {
                Assert.True(main.mMainSceneWndComp.artifactBtn.activeInHierarchy);
                UICamera.Tap(main.mMainSceneWndComp.artifactBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(RelicsWnd.NAME), 10f));
                GameObject wnd = BaseWnd.GetWndByName(RelicsWnd.NAME).WndRootGameobject;
                GameObject streng = wnd.transform.Find("UnLock/RelicsUpgradeObj/Streng").gameObject;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(streng).onClick != null, 10f));
                // One row a slot: its level and its exp against the next level's need (RelicsStrength ExpNeed).
                Assert.Equal(relics.StrengthProList.Select(p => "[b]" + p.level + " [b]" + p.need + "/10").ToList(), RelicSlotRows(wnd));

                UICamera.Tap(streng);
                Assert.True(EngineLoop.RunUntil(() => strengthened.Count > 0, 10f));
                EngineLoop.RunFrames(1);
                // The window's open asked for the relics again: the proxy's rows are new.
                relics = proxy.RelicsList.First(r => r.RelicsID == 1);
                Assert.Equal(relics.StrengthProList.Select(p => "[b]" + p.level + " [b]" + p.need + "/10").ToList(), RelicSlotRows(wnd));

                UICamera.Tap(wnd.transform.Find("BG/Close").gameObject);
                Assert.False(ui.IsWndOpen(RelicsWnd.NAME));
            }
            finally
            {
                Facade.Instance.RemoveMediator(strengthened.MediatorName);
                Facade.Instance.RemoveMediator(prompt.MediatorName);
                ui.CloseWnd(RelicsWnd.NAME);
            }
            Assert.Contains(UpdateSytemType.UI_RELICS, prompt.Bodies.OfType<UpdateSytemType>());
            // One step: every slot below the relic's LevelMax gains its GetExp (5); 10 exp (ExpNeed) make a level.
            List<uint> after = relics.StrengthProList.Select(p => p.level * 100 + p.need).ToList();
            Assert.Equal(before.Select(v => v % 100 + 5 >= 10 ? (v / 100 + 1) * 100 : v + 5), after);
            Assert.Equal(silver - 50, player.silver);
        }

        /// <summary>
        /// The relics window as the main city's relics button opens it, once its arrows are wired.
        /// </summary>
        static GameObject OpenRelics()
        {
            UICamera.Tap(City.Main().artifactBtn);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(RelicsWnd.NAME), 10f));
            GameObject wnd = BaseWnd.GetWndByName(RelicsWnd.NAME).WndRootGameobject;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.transform.Find("Main/GameObject/RightBtn").gameObject).onClick != null, 10f));
            return wnd;
        }

        [Fact]
        public void TheRelicsWindowGradesTheOpenRelicWhichUnlocksTheLockedOne()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            RelicsProxy proxy = (RelicsProxy)Facade.Instance.RetrieveProxy(RelicsProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            UIManager ui = Game.GetUIManager();
            List<GameServerStandIn.RelicsState> relics = GameFixture.Role().Relics;
            List<GameServerStandIn.RelicsSlot> slots = relics[0].Slots;
            // Relic 1's slots at level 3 (its grade's UpgradeCondition), as strengthen steps leave them; relic 2 locked.
            GameFixture.Store.Change(() => relics[0].Slots = slots.ConvertAll(x => new GameServerStandIn.RelicsSlot { SlotID = x.SlotID, Level = 3 }));
            Listener tips = new Listener("EquipTests", NotifyTypes.TipsMessage);
            try
            {
                GameObject wnd = OpenRelics();
                GameObject right = wnd.transform.Find("Main/GameObject/RightBtn").gameObject;
                GameObject unlock = wnd.transform.Find("Main/Condition/UnLockBtn").gameObject;
                // Relic 2's condition (relic 1 at grade 1) is not met yet: its unlock button only says so.
                UICamera.Tap(right);
                UICamera.Tap(unlock);
                Assert.Equal("Des0xF310", Assert.Single(tips.Bodies(NotifyTypes.TipsMessage)));
                UICamera.Tap(right);

                // Relic 1's grade button opens the grade window, whose confirm takes it to its last grade for 500 silver.
                int silver = player.silver;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.transform.Find("UnLock/RelicsGradeObj/GradeBtn").gameObject).onClick != null, 10f));
                UICamera.Tap(wnd.transform.Find("UnLock/RelicsGradeObj/GradeBtn").gameObject);
                Transform grade = wnd.transform.Find("UnLock/RelicsGradeWnd");
                Assert.True(grade.gameObject.activeSelf);
                UICamera.Tap(grade.Find("Confirm").gameObject);
                Assert.True(EngineLoop.RunUntil(() => wnd.transform.Find("UnLock/GradeMax").gameObject.activeSelf, 10f));
                Assert.Equal(1u, proxy.ServerBase.First(r => r.relicsid == 1).grade);
                Assert.False(wnd.transform.Find("UnLock/RelicsGradeObj").gameObject.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => player.silver == silver - 500, 10f));
                UICamera.Tap(wnd.transform.Find("BG/Close").gameObject);

                // Opened again, relic 2's condition is met: its unlock button opens it with its slots.
                wnd = OpenRelics();
                UICamera.Tap(wnd.transform.Find("Main/GameObject/RightBtn").gameObject);
                UICamera.Tap(wnd.transform.Find("Main/Condition/UnLockBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => proxy.RelicsList.First(r => r.RelicsID == 2).IsOpen && wnd.transform.Find("UnLock").gameObject.activeSelf, 10f));
                Assert.Equal(new[] { "[b]1 [b]0/10", "[b]1 [b]0/10" }, RelicSlotRows(wnd));
                UICamera.Tap(wnd.transform.Find("BG/Close").gameObject);
                Assert.False(ui.IsWndOpen(RelicsWnd.NAME));
            }
            finally
            {
                tips.Remove();
                ui.CloseWnd(RelicsWnd.NAME);
                // The window opens on the relic unlocked last, which it keeps by the player.
                PlayerPrefs.DeleteKey(player.playerBaseInfo.userID + "49676");
                GameFixture.Store.Change(() =>
                {
                    relics[0].Slots = slots;
                    relics[0].Grade = 0;
                    relics[1] = new GameServerStandIn.RelicsState { RelicsID = 2 };
                });
                RelicsProxy.SendReqRelicsInfo();
                EngineLoop.RunUntil(() => proxy.ServerBase.First(r => r.relicsid == 1).relicsSubList[0].level == slots[0].Level
                    && proxy.ServerBase.First(r => r.relicsid == 2).state == 0, 10f);
            }
        }

        [Fact]
        public void TheRelicsWindowsOneClickStrengthenRaisesTheOtherSlotsWhileOneIsAtItsLastLevel()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            RelicsProxy proxy = (RelicsProxy)Facade.Instance.RetrieveProxy(RelicsProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            UIManager ui = Game.GetUIManager();
            List<GameServerStandIn.RelicsSlot> slots = GameFixture.Role().Relics[0].Slots;
            // Relic 1's first slot at its last level (LevelMax 3), its second at level 1.
            GameFixture.Store.Change(() => GameFixture.Role().Relics[0].Slots = new List<GameServerStandIn.RelicsSlot>
            {
                new GameServerStandIn.RelicsSlot { SlotID = slots[0].SlotID, Level = 3 },
                new GameServerStandIn.RelicsSlot { SlotID = slots[1].SlotID, Level = 1 },
            });
            try
            {
                GameObject wnd = OpenRelics();
                GameObject auto = wnd.transform.Find("UnLock/RelicsUpgradeObj/AutoStreng").gameObject;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(auto).onClick != null
                    && RelicSlotRows(wnd).SequenceEqual(new[] { "[b]3 [b]10/10", "[b]1 [b]0/10" }), 10f));
                int silver = player.silver;

                // Four steps of 5 exp take the second slot to level 3; the first stays at its last level.
                UICamera.Tap(auto);
                Assert.True(EngineLoop.RunUntil(() => RelicSlotRows(wnd).SequenceEqual(new[] { "[b]3 [b]10/10", "[b]3 [b]10/10" }), 10f));
                Assert.True(EngineLoop.RunUntil(() => player.silver == silver - 200, 10f));
                UICamera.Tap(wnd.transform.Find("BG/Close").gameObject);
                Assert.False(ui.IsWndOpen(RelicsWnd.NAME));
            }
            finally
            {
                ui.CloseWnd(RelicsWnd.NAME);
                GameFixture.Store.Change(() => GameFixture.Role().Relics[0].Slots = slots);
                RelicsProxy.SendReqRelicsInfo();
                EngineLoop.RunUntil(() => proxy.ServerBase.First(r => r.relicsid == 1).relicsSubList[0].level == slots[0].Level, 10f);
            }
        }

        [Fact]
        public void TheMainWindowsLotteryButtonOpensTheLotteryWhichDrawsTwoTiersInTurn()
        {
            GameFixture.LogIn();
            City.Diamonds(1000);
            LotteryProxy proxy = (LotteryProxy)Facade.Instance.RetrieveProxy(LotteryProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            // The lottery's event (6001) is on: once the login lottery is over (as its window's count-down ends it), the
            // main window shows its lottery button, which asks for the lottery's info and opens the window.
            MainSceneWndComponent main = City.Main();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && main.loginLotteryBtn.activeSelf, 10f));
            proxy.loginLotteryOpen = false;
            main.handleLoginLotteryBtn();
            main.handleLotteryBtn();
            Assert.True(main.lotteryBtn.activeSelf);
            City.Press(main.lotteryBtn);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(LotteryWnd.NAME) && proxy.lotteryInfo != null, 10f));
            LotteryWndComponent comp = City.Wnd(LotteryWnd.NAME).GetComponent<LotteryWndComponent>();
            LotteryEffectWnd reveal = comp.m_effectWnd.GetComponent<LotteryEffectWnd>();
            Heard won = new Heard(ArtifactProent.REQ_LOTTERYINFR);
            Facade.Instance.RegisterMediator(won);
            try
            {
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(comp.m_lotteryBtn).onClick != null, 10f));
                for (int draw = 1; draw <= 2; draw++)
                {
                    // The window shows the next tier's cost (Lottery row unCurLottery + 1) against the player's diamonds.
                    uint tier = proxy.lotteryInfo.unCurLottery + 1;
                    SanGuo.DB.Lottery row = SanGuo.DB.DBStore.instance.getLottery((int)tier);
                    int diamonds = player.diamond;
                    Assert.Equal((diamonds < row.Cost[0].count ? "[b][ff0000]" : "[b][FFFFFF]") + row.Cost[0].count, comp.m_needDiam.text);
                    Assert.Equal("[b]" + row.Largest, comp.m_maygetDiam.text);

                    // The draw button's answer opens the reveal, which shows what was won; its close button
                    // leads back to the window on the tier after.
                    UICamera.Tap(comp.m_lotteryBtn);
                    Assert.True(EngineLoop.RunUntil(() => won.Count == draw && comp.m_effectWnd.activeSelf, 10f));
                    int got = (int)proxy.lotteryGet.unDiamondCount;
                    Assert.InRange(got, row.Cost[0].count, row.Largest);
                    Assert.True(EngineLoop.RunUntil(() => reveal.m_close.activeSelf, 10f));
                    Assert.Equal("[b]" + got, reveal.m_getDiamLabel.text);
                    Assert.Equal(diamonds - row.Cost[0].count + got, player.diamond);
                    UICamera.Tap(reveal.m_close);
                    Assert.False(comp.m_effectWnd.activeSelf);
                    Assert.Equal(tier, proxy.lotteryInfo.unCurLottery);
                }
                UICamera.Tap(comp.m_close);
                Assert.False(Game.GetUIManager().IsWndOpen(LotteryWnd.NAME));
            }
            finally
            {
                Facade.Instance.RemoveMediator(won.MediatorName);
                Game.GetUIManager().CloseWnd(LotteryWnd.NAME);
                // On again, as the login brought it.
                proxy.loginLotteryOpen = true;
                main.handleLoginLotteryBtn();
                main.handleLotteryBtn();
            }
        }

        [Fact]
        public void TheMainWindowsLoginLotteryButtonDrawsItsTiersUntilNoneIsLeft()
        {
            GameFixture.LogIn();
            City.Diamonds(1000);
            LotteryProxy proxy = (LotteryProxy)Facade.Instance.RetrieveProxy(LotteryProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            // The login lottery's info, which the login brings, shows the main window's login lottery button (the diamond
            // lottery's shows while it is off); the button asks again and opens the lottery window on the login lottery.
            MainSceneWndComponent main = City.Main();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && main.loginLotteryBtn.activeSelf, 10f));
            City.Press(main.loginLotteryBtn);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(LotteryWnd.NAME) && proxy.loginLotteryInfo != null, 10f));
            LotteryWndComponent comp = City.Wnd(LotteryWnd.NAME).GetComponent<LotteryWndComponent>();
            Assert.True(comp.isLogin);
            LotteryEffectWnd reveal = comp.m_effectWnd.GetComponent<LotteryEffectWnd>();
            Listener heard = new Listener("EquipTests", ArtifactProent.REQ_LOGINLOTTERYINFR, ArtifactProent.UI_ALARM_WND);
            try
            {
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(comp.m_lotteryBtn).onClick != null, 10f));
                int tiers = SanGuo.DB.DBStore.instance.LoginLotteryDic().Count;
                for (uint tier = proxy.loginLotteryInfo.unCurLottery + 1; tier <= tiers; tier++)
                {
                    // Each tier's cost is its LoginLottery row's; the reveal shows what was won.
                    SanGuo.DB.LoginLottery row = SanGuo.DB.DBStore.instance.getLoginLottery((int)tier);
                    int diamonds = player.diamond;
                    Assert.EndsWith("]" + row.Cost[0].count, comp.m_needDiam.text);
                    UICamera.Tap(comp.m_lotteryBtn);
                    Assert.True(EngineLoop.RunUntil(() => heard.Bodies(ArtifactProent.REQ_LOGINLOTTERYINFR).Count == tier && reveal.m_close.activeSelf, 10f));
                    int got = (int)proxy.loginLotteryGet.unDiamondCount;
                    Assert.InRange(got, row.Cost[0].count, row.Largest);
                    Assert.Equal("[b]" + got, reveal.m_getDiamLabel.text);
                    Assert.Equal(diamonds - row.Cost[0].count + got, player.diamond);
                    UICamera.Tap(reveal.m_close);
                }
                // Every tier drawn: the button only says so.
                UICamera.Tap(comp.m_lotteryBtn);
                Assert.Equal("Lottery1000009", Assert.Single(heard.Bodies(ArtifactProent.UI_ALARM_WND)));
                UICamera.Tap(comp.m_close);
                Assert.False(Game.GetUIManager().IsWndOpen(LotteryWnd.NAME));
            }
            finally
            {
                heard.Remove();
                Game.GetUIManager().CloseWnd(LotteryWnd.NAME);
            }
        }

        [Fact]
        public void TalentCardDrawRoundTrips()
        {
            GameFixture.LogIn();
            City.Diamonds(1000);
            TalentChooseCardProxy proxy = (TalentChooseCardProxy)Facade.Instance.RetrieveProxy(TalentChooseCardProxy.NAME);
            Heard info = new Heard((int)NET_ID_DEFINE.ID.ID_GSTAckExtractGiftBaseInfo);
            Heard drawn = new Heard((int)NET_ID_DEFINE.ID.ID_GSTAckExtractGift);
            Facade.Instance.RegisterMediator(info);
            Facade.Instance.RegisterMediator(drawn);
            try
            {
                // As TalentChooseCardWndComponent asks on start and draws on its draw button.
                proxy.SendReqTalentChooseCardBaseInfo(false);
                Assert.True(EngineLoop.RunUntil(() => info.Count > 0, 10f));
                Assert.NotEmpty(proxy.mTalentChooseCardBaseList);
                proxy.SendReqChooseCard(1, TalentChooseCardWnd.specialitemID);
                Assert.True(EngineLoop.RunUntil(() => drawn.Count > 0, 10f));
            }
            finally
            {
                Facade.Instance.RemoveMediator(info.MediatorName);
                Facade.Instance.RemoveMediator(drawn.MediatorName);
            }
            Assert.Equal(1, proxy.curType);
            TExtGiftRwd card = Assert.Single(proxy.mChooseCardAwardList);
            Assert.InRange(card.slotid, 0, proxy.mTalentChooseCardBaseList.Count - 1);
        }

        /// <summary>
        /// The main window's magic button: the player walks to the box keeper, whose arrival shows the panel of the
        /// magic box, the talent cards and the treasure box.
        /// </summary>
        static MainSceneWndComponent OpenMagicPanel()
        {
            MainSceneWndComponent main = City.Main();
            Assert.False(main.magicalBoxAndTalentChooseCard.activeInHierarchy);
            City.TapWalkButton(main.magicBtn);
            Assert.True(EngineLoop.RunUntil(() => main.magicalBoxAndTalentChooseCard.activeInHierarchy, 10f));
            return main;
        }

        /// <summary>
        /// The magic panel's box button: its box scene and window, on its main view once the box info the scene
        /// asks for and the scene's boxes are in.
        /// </summary>
        static MagicalBoxWndComponent OpenMagicBox()
        {
            MainSceneWndComponent main = OpenMagicPanel();
            UICamera.Tap(main.magicBtn_Magic);
            MagicalBoxWndComponent comp = null;
            Assert.True(EngineLoop.RunUntil(() => Game.GetScenesManager().IsSceneLoaded(MagicalBoxScene.NAME) && Game.GetUIManager().IsWndOpen(MagicalBoxWnd.NAME)
                && (comp = ((MagicalBoxWnd)Facade.Instance.RetrieveMediator(MagicalBoxWnd.NAME)).mMagicalBoxWndComp).magicalSceneComp != null
                && UIEventListener.Get(comp.m_oneN).onClick != null, 10f));
            return comp;
        }

        [Fact]
        public void TheMagicBoxButtonOpensTheBoxSceneWhoseSilverBoxShowsTheArtifactItGives()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            HeroRecruitProxy proxy = (HeroRecruitProxy)Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            UIManager ui = Game.GetUIManager();
            MagicalBoxWndComponent comp = OpenMagicBox();
            Heard used = new Heard(MSG.TEQUIP_MAGICALBOX);
            Facade.Instance.RegisterMediator(used);
            try
            {
                // The silver box's cost (RoleBase 183) against the player's silver.
                int cost = int.Parse(SanGuo.DB.DBStore.instance.getRoleBase(183).Value);
                Assert.Equal((player.silver >= cost ? "[b]" : "[b][ff0000]") + cost, comp.m_oneUseN.text);
                int silver = player.silver, bag = Artifacts().BagArtufactDic.Count, pool = proxy.SilverTotal, cycle = proxy.MagicalNomalRemainTime;

                // The silver single box opens, and its artifact flies into the one result page.
                UICamera.Tap(comp.m_oneN);
                Assert.True(EngineLoop.RunUntil(() => used.Count > 0 && comp.m_oneShowWnd.activeSelf, 10f));
                Assert.False(comp.m_mainShowWnd.activeSelf);
                Assert.Equal(1, proxy.magicalBox.type);
                Assert.Equal(1, Assert.Single(proxy.magicalBox.vecItemInfo).count);
                MagicalBoxItem item = System.Array.Find(comp.m_oneShowWnd.GetComponentsInChildren<MagicalBoxItem>(), i => i.gameObject.activeSelf);
                Assert.Equal("[b]" + Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getItem(proxy.magicalBox.vecItemInfo[0].id).ItemName), item.m_name.text);
                // The box's artifact reaches the artifact bag; the day's silver boxes (RoleBase 901) go down by one and
                // the guarantee counter steps 10 down to 1, then wraps.
                Assert.Equal(bag + 1, Artifacts().BagArtufactDic.Count);
                Assert.True(EngineLoop.RunUntil(() => player.silver == silver - cost, 10f));

                // Return shows the main view again with the box info asked afresh; close leads back to the main city.
                GameObject back = comp.m_oneShowWnd.GetComponent<MagicalBoxOneComp>().m_return;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(back).onClick != null, 10f));
                UICamera.Tap(back);
                Assert.True(comp.m_mainShowWnd.activeSelf && !comp.m_oneShowWnd.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => proxy.SilverTotal == pool - 1, 10f));
                Assert.Equal(cycle == 1 ? 10 : cycle - 1, proxy.MagicalNomalRemainTime);
                UICamera.Tap(comp.m_close);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(MagicalBoxWnd.NAME) && GameFixture.InMainScene(), 10f));
            }
            finally
            {
                Facade.Instance.RemoveMediator(used.MediatorName);
            }
        }

        [Fact]
        public void TheMagicBoxsFreeFirstDiamondTenTappedTwiceBeforeItsAnswerIsAskedOnce()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            GameServerStandIn.Role role = GameFixture.Role();
            UIManager ui = Game.GetUIManager();
            MagicalBoxWndComponent comp = OpenMagicBox();
            Heard used = new Heard(MSG.TEQUIP_MAGICALBOX);
            Facade.Instance.RegisterMediator(used);
            Listener refused = new Listener("EquipTests", NotifyTypes.ErrorCodeHandle);
            uint draws = role.MagicalDiamDraws;
            try
            {
                // The role's first diamond ten is free, as its button says; a second tap before the answer asks
                // nothing more: the ten boxes open once and no free ten is refused.
                Assert.True(comp.m_firstFreeTenR.gameObject.activeSelf);
                UICamera.Tap(comp.m_tenR);
                UICamera.Tap(comp.m_tenR);
                Assert.True(EngineLoop.RunUntil(() => used.Count > 0 && comp.m_tenShowWnd.activeSelf, 10f));
                EngineLoop.RunSeconds(1f);
                Assert.Equal(1, used.Count);
                Assert.Empty(refused.Heard);
                Assert.Equal(draws + 10, role.MagicalDiamDraws);
                UICamera.Tap(comp.m_close);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(MagicalBoxWnd.NAME) && GameFixture.InMainScene(), 10f));
            }
            finally
            {
                refused.Remove();
                Facade.Instance.RemoveMediator(used.MediatorName);
                GameFixture.Store.Change(() => role.MagicalFirstTenUsed = false);
                ui.CloseWnd(MagicalBoxWnd.NAME);
            }
        }

        [Fact]
        public void RecruitDrawShowsTheNewHeroThenItsCardInTheRecruitWindow()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            HeroRecruitProxy proxy = (HeroRecruitProxy)Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME);
            UIManager ui = Game.GetUIManager();
            // The main window's recruit button: the player walks to the recruiter, whose window opens on arrival.
            City.TapWalkButton(City.Main().recruitBtn);
            Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroRecruitWnd.NAME) && proxy.heroRecInfo != null, 10f));
            HeroRecruitWndComponent comp = ((HeroRecruitWnd)Facade.Instance.RetrieveMediator(HeroRecruitWnd.NAME)).heroRecruitWndComp;
            try
            {
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(comp.oneBtn).onClick != null, 10f));
                // A new role's first draw is free and brings a whole hero: the new hero's panel names it.
                UICamera.Tap(comp.oneBtn);
                Assert.True(EngineLoop.RunUntil(() => proxy.heroRec != null && proxy.heroRec.Count == 1 && comp.purplewnd.activeSelf, 10f));
                NGTRecruitHero drawn = proxy.heroRec[0];
                Assert.Equal(0, drawn.type);
                string name = "[b]" + Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getHero((int)drawn.tid).NameID);
                ShowPurpleHeroInfo purple = comp.purplewnd.GetComponent<ShowPurpleHeroInfo>();
                Assert.True(EngineLoop.RunUntil(() => purple.name.gameObject.activeSelf && purple.name.text == name, 10f));
                Assert.False(comp.one.activeSelf || comp.main.activeSelf);
                Assert.False(comp.closeBtn.transform.parent.gameObject.activeSelf);

                // A tap on the panel, once it takes taps, leads back to the one-hero page with the hero's card.
                EngineLoop.RunSeconds(2.1f);
                UICamera.Tap(purple.texture.gameObject);
                Assert.True(EngineLoop.RunUntil(() => !comp.purplewnd.activeSelf && comp.one.activeSelf, 10f));
                HeroInfo card = System.Array.Find(comp.one.GetComponentsInChildren<HeroInfo>(), c => c.gameObject.activeSelf);
                Assert.Equal(name, card.name.text);
                Assert.True(comp.closeBtn.transform.parent.gameObject.activeSelf);
                // The page prices the next draw against the player's diamonds.
                ShowOneHeroWndComponent one = comp.one.GetComponent<ShowOneHeroWndComponent>();
                PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
                Assert.Equal((player.diamond >= comp.m_oneUse ? "[b][FFFFFF]" : "[b][ff0000]") + comp.m_oneUse, one.diaUSE.text);

                // Its confirm button leads back to the main page; the close button shuts the window.
                UICamera.Tap(one.sureBtn);
                Assert.True(comp.main.activeSelf && !comp.one.activeSelf);
                UICamera.Tap(comp.closeBtn);
                Assert.False(ui.IsWndOpen(HeroRecruitWnd.NAME));
            }
            finally
            {
                ui.CloseWnd(HeroRecruitWnd.NAME);
            }
        }

        [Fact]
        public void ARecruitOfAHeroDrawnBeforeShowsItsFragmentsCard()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            GameServerStandIn.Role role = GameFixture.Role();
            List<uint> drawn = role.DrawnHeroes;
            uint freeAt = role.FreeRecruitAt;
            UIManager ui = Game.GetUIManager();
            // A role that has drawn every hero of the pool, its free draw come round again.
            GameFixture.Store.Change(() => { role.DrawnHeroes = new List<uint>(GameServerStandIn.EquipHandlers.RecruitPool); role.FreeRecruitAt = 0; });
            try
            {
                City.TapWalkButton(City.Main().recruitBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroRecruitWnd.NAME), 10f));
                HeroRecruitWndComponent comp = ((HeroRecruitWnd)Facade.Instance.RetrieveMediator(HeroRecruitWnd.NAME)).heroRecruitWndComp;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(comp.oneBtn).onClick != null && comp.oneUseLabel.text == "[b][FFFFFF]0", 10f));

                // The draw brings the hero's fragments: the one-hero page shows their card, with its icon, and
                // takes another draw.
                UICamera.Tap(comp.oneBtn);
                HeroInfo card = null;
                Assert.True(EngineLoop.RunUntil(() => comp.one.activeSelf
                    && (card = System.Array.Find(comp.one.GetComponentsInChildren<HeroInfo>(), c => c.gameObject.activeSelf)) != null && card.heroIcon.transform.childCount == 1, 10f));
                NGTRecruitHero fragments = Assert.Single(((HeroRecruitProxy)Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME)).heroRec);
                Assert.Equal(1, fragments.type);
                SanGuo.DB.Item item = SanGuo.DB.DBStore.instance.getItem((int)fragments.tid);
                Assert.Equal("[b]" + Game.GetLanguageByKey(item.ItemName) + "X10", card.name.text);
                Assert.False(comp.purplewnd.activeSelf);
                Assert.False(comp.sendNews);
                UICamera.Tap(comp.one.GetComponent<ShowOneHeroWndComponent>().sureBtn);
                UICamera.Tap(comp.closeBtn);
                Assert.False(ui.IsWndOpen(HeroRecruitWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => { role.DrawnHeroes = drawn; role.FreeRecruitAt = freeAt; });
                ui.CloseWnd(HeroRecruitWnd.NAME);
            }
        }

        [Fact]
        public void TheMainWindowsLimitedRecruitPicksHeroesAndItsFirstBoxOpensAfterAPick()
        {
            GameFixture.LogIn();
            City.Diamonds(1000);
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            HeroRecruitProxy proxy = (HeroRecruitProxy)Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            List<uint> drawn = role.DrawnHeroes;
            int since = role.LegendSinceHero;
            UIManager ui = Game.GetUIManager();
            // A role that has drawn every hero of the pool but the legend hero, one pick short of its guaranteed pick.
            GameFixture.Store.Change(() =>
            {
                role.DrawnHeroes = new List<uint>(GameServerStandIn.EquipHandlers.RecruitPool);
                role.DrawnHeroes.Remove(GameServerStandIn.EquipHandlers.LegendHero);
                role.LegendSinceHero = GameServerStandIn.EquipHandlers.LegendGuarantee - 1;
            });
            try
            {
                // The main window's limited recruit button, shown while its event (7001) is on, opens the recruit window on the limited recruit's panel.
                Assert.True(EngineLoop.RunUntil(() => City.Main().starPavilionBtn.activeSelf, 10f));
                City.Press(City.Main().starPavilionBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroRecruitWnd.NAME) && proxy.activeRecInfo != null, 10f));
                HeroRecruitWndComponent wnd = ((HeroRecruitWnd)Facade.Instance.RetrieveMediator(HeroRecruitWnd.NAME)).heroRecruitWndComp;
                LimitRecruitWndComponent limit = wnd.limitRecruitWnd.GetComponent<LimitRecruitWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => limit.gameObject.activeSelf && UIEventListener.Get(limit.oneBtn).onClick != null, 10f));
                // The legend hero's portrait (its Hero row's AngerIcon).
                Assert.True(EngineLoop.RunUntil(() => limit.heroSpr.mainTexture != null && limit.heroSpr.mainTexture.name == "AngerIcon_103", 10f));
                int price = proxy.activeRecInfo.onceprice, diamonds = player.diamond, picks = proxy.activeTotalPickCount;
                Assert.Equal("[b][ffdb00]" + price, limit.diaUseOne.text);
                GameObject box = limit.m_grid.transform.Find("1").gameObject;
                Assert.False(box.transform.Find("light").gameObject.activeSelf);

                // The pick brings the legend hero whole: the new hero's panel shows it with its portrait, and a tap, once it
                // takes taps, leads to the one-hero page with its card, whose again button picks once more.
                UICamera.Tap(limit.oneBtn);
                Assert.True(EngineLoop.RunUntil(() => wnd.purplewnd.activeSelf && proxy.activeRec != null, 10f));
                TLegendRecruitReward got = proxy.activeRec.rewardlist[0];
                Assert.Equal(GameServerStandIn.EquipHandlers.LegendHero, got.heroid);
                string name = "[b]" + Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getHero((int)got.heroid).NameID);
                ShowPurpleHeroInfo purple = wnd.purplewnd.GetComponent<ShowPurpleHeroInfo>();
                Assert.True(EngineLoop.RunUntil(() => purple.name.gameObject.activeSelf && purple.name.text == name
                    && purple.heroSpr.mainTexture != null && purple.heroSpr.mainTexture.name == "AngerIcon_103", 10f));
                EngineLoop.RunSeconds(2.1f);
                UICamera.Tap(purple.texture.gameObject);
                Assert.True(EngineLoop.RunUntil(() => !wnd.purplewnd.activeSelf && wnd.one.activeSelf
                    && System.Array.Exists(wnd.one.GetComponentsInChildren<HeroInfo>(), c => c.gameObject.activeSelf && c.name.text == name), 10f));
                Assert.True(EngineLoop.RunUntil(() => player.diamond == diamonds - price, 10f));
                ShowOneHeroWndComponent one = wnd.one.GetComponent<ShowOneHeroWndComponent>();
                UICamera.Tap(one.againBtn);
                Assert.True(EngineLoop.RunUntil(() => proxy.activeTotalPickCount == picks + 2 && player.diamond == diamonds - 2 * price, 10f));

                // Its confirm button asks for the info again: the first box (one pick) lights, and its pop-up's get button
                // takes what it gives.
                Assert.True(EngineLoop.RunUntil(() => one.sureBtn.activeInHierarchy && !wnd.sendNews, 10f));
                UICamera.Tap(one.sureBtn);
                Assert.True(EngineLoop.RunUntil(() => limit.main.activeSelf && box.transform.Find("light").gameObject.activeSelf, 10f));
                int stones = bag.GetItemCountByID(31001);
                UICamera.Tap(box.transform.Find("box").gameObject);
                Assert.True(limit.limitRecruitbox.gameObject.activeSelf);
                Assert.Equal("31001 x1", limit.limitRecruitbox.rewardLabel.text);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(limit.limitRecruitbox.getBtn).onClick != null, 10f));
                UICamera.Tap(limit.limitRecruitbox.getBtn);
                Assert.True(EngineLoop.RunUntil(() => !limit.limitRecruitbox.gameObject.activeSelf && bag.GetItemCountByID(31001) == stones + 1, 10f));
                Assert.Equal(2, proxy.activelastReward.Find(b => b.boxid == 1).status);
                UICamera.Tap(limit.m_close);
                Assert.False(ui.IsWndOpen(HeroRecruitWnd.NAME));
            }
            finally
            {
                GameFixture.Store.Change(() => { role.DrawnHeroes = drawn; role.LegendSinceHero = since; });
                ui.CloseWnd(HeroRecruitWnd.NAME);
            }
        }

        [Fact]
        public void TreasureBoxDrawIsShownInTreasureDrawWindow()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene() && PlayerProxy.allInitDataLoaded, 10f));
            TreasureProxy proxy = (TreasureProxy)Facade.Instance.RetrieveProxy(TreasureProxy.NAME);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Store.FindByUserID(player.playerBaseInfo.userID).Role;
            int cost = SanGuo.DB.DBStore.instance.getTreasureBase(10).Value[0];
            uint fusion = role.Fusion;
            List<IdCount> drawn = null;
            Listener heard = new Listener("EquipTests", SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_OPENBOOK_ACK);
            try
            {
                // A new role holds the fusion coin of one box; the treasure list asked for at login brings it to the proxy.
                Assert.True(EngineLoop.RunUntil(() => proxy.GetFusion == cost, 10f));

                // As the magic panel's treasure box button opens it; the window shows the coin held and the coin a box takes.
                MainSceneWndComponent main = OpenMagicPanel();
                UICamera.Tap(main.magicBtn_TreasureDrawCard);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TreasureDrawCardWnd.NAME), 10f));
                Assert.False(main.magicalBoxAndTalentChooseCard.activeSelf);
                EngineLoop.RunFrames(2);
                TreasureDrawCardWndComponent comp = ((TreasureDrawCardWnd)Facade.Instance.RetrieveMediator(TreasureDrawCardWnd.NAME)).mTreasureDrawCardWndComp;
                Assert.Equal("[b]" + cost, comp.treasureCoin.text);
                Assert.Equal("[b]" + cost, comp.needTreasureCoin.text);

                // The open button: the box opens and its treasure flies into the first slot, lit in its colour.
                UICamera.Tap(comp.openBtn);
                Assert.True(EngineLoop.RunUntil(() => heard.Has(SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_OPENBOOK_ACK), 10f));
                drawn = (List<IdCount>)heard.Bodies(SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_OPENBOOK_ACK)[0];
                IdCount treasure = Assert.Single(drawn);
                Assert.NotNull(proxy.GetTreasureDataInUID(treasure.count));
                Assert.Equal("[b]0", comp.treasureCoin.text);
                TreasureOpenItemComponent open = comp.treasureOpenItemComp;
                Assert.True(EngineLoop.RunUntil(() => open.gameObject.activeSelf && open.m_ReturnBtn.activeSelf, 10f));
                Transform slot = open.cItem.transform.GetChild(0);
                Assert.True(slot.gameObject.activeSelf);
                TreasureItem item = slot.GetChild(0).GetComponent<TreasureItem>();
                Assert.True(item.m_light.gameObject.activeSelf);

                // Return puts the box back; close shuts the window.
                UICamera.Tap(open.m_ReturnBtn);
                Assert.True(EngineLoop.RunUntil(() => !open.gameObject.activeSelf && comp.closeBtn.activeSelf, 10f));
                UICamera.Tap(comp.closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(TreasureDrawCardWnd.NAME));
            }
            finally
            {
                heard.Remove();
                Game.GetUIManager().CloseWnd(TreasureDrawCardWnd.NAME);
                GameFixture.Store.Change(() =>
                {
                    role.Fusion = fusion;
                    role.Treasures.RemoveAll(t => drawn != null && drawn.Exists(d => d.count == t.Uid));
                });
                proxy.SendReqGetCimeliaList();
                EngineLoop.RunUntil(() => proxy.GetFusion == fusion && (drawn == null || drawn.TrueForAll(d => proxy.GetTreasureDataInUID(d.count) == null)), 10f);
            }
        }

        [Fact]
        public void TreasureBoxButtonBelowTheLevelGateOnlyHints()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => GameFixture.InMainScene(), 10f));
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            SanGuo.DB.TreasureBase gate = SanGuo.DB.DBStore.instance.getTreasureBase(7);
            int open = gate.Value[0];
            Listener hint = new Listener("EquipTests", (int)Notifacation.SYSTEM_CHAT_HINT);
            MainSceneWndComponent main = null;
            try
            {
                // TreasureBase 7 is the level the box opens at; one above the player's level.
                gate.Value[0] = player.level + 1;
                main = OpenMagicPanel();
                UICamera.Tap(main.magicBtn_TreasureDrawCard);
                EngineLoop.RunFrames(2);
            }
            finally
            {
                gate.Value[0] = open;
                hint.Remove();
            }
            // The panel stays up until its close button.
            Assert.True(main.magicalBoxAndTalentChooseCard.activeSelf);
            UICamera.Tap(main.CloseMagicalBoxAndTalBtn);
            Assert.False(main.magicalBoxAndTalentChooseCard.activeSelf);
            Assert.False(Game.GetUIManager().IsWndOpen(TreasureDrawCardWnd.NAME));
            Assert.Contains(" " + (player.level + 1) + " ", (string)Assert.Single(hint.Bodies((int)Notifacation.SYSTEM_CHAT_HINT)));
        }
    }
}

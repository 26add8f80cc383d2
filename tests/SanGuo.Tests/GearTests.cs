/*
 * Runs the hero equipment, treasure and fuse screens end to end on the engine loop. Each UI test
 * logs in or reaches the city, then opens windows by tapping their buttons. It waits with
 * EngineLoop.RunUntil for the server's answers and checks proxies, labels and silver against the
 * DB tables. The Facade, its proxies and the UI manager are shared across tests, so every test
 * closes what it opened in a finally block, and the xUnit collection keeps these tests from
 * running in parallel with others in it. Two tests build HeroEquip and TreasureData straight from
 * protocol objects to check the rules without any window.
 */
using System.Collections.Generic;
using System.Linq;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Hero equipment (EquipmentProxy, the upgrade popup UpgradeWnd), treasures (TreasureProxy) and the fuse
    // window (PlayerFuseWnd).
    [Collection("EngineLoop")]
    public class GearTests
    {
        /// <summary>
        /// Mediator that counts the notifications of one id; its name carries the id, so Heards for
        /// different ids can be registered side by side.
        /// </summary>
        class Heard : Mediator
        {
            /// <summary>
            /// The single id returned by ListNotificationInterests.
            /// </summary>
            readonly int mId;
            public int Count;
            public Heard(int id) : base("GearTests.Heard" + id) { mId = id; }
            public override IList<int> ListNotificationInterests() { return new[] { mId }; }
            /// <summary>
            /// Counts every notification without reading its body; callers only ask whether Count
            /// is above zero.
            /// </summary>
            public override void HandleNotification(INotification notification) { Count++; }
        }

        static HeroProxy Heroes()
        {
            return (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
        }

        /// <summary>
        /// Taps the button and waits until the notification of the id is heard (and then, until done).
        /// </summary>
        static void TapAndHear(GameObject button, int id, System.Func<bool> done = null)
        {
            // Registered before the tap, so an answer raised during the tap itself is still
            // counted.
            Heard heard = new Heard(id);
            Facade.Instance.RegisterMediator(heard);
            try
            {
                UICamera.Tap(button);
                // One predicate waits for the notification first and then for done, within 10
                // seconds; with done null the notification alone ends the wait, and a timeout
                // fails the test.
                Assert.True(EngineLoop.RunUntil(() => heard.Count > 0 && (done == null || done()), 10f));
            }
            finally
            {
                // Removed in finally even when the assert throws, so a later call with the same id
                // can register a fresh Heard under the same name.
                Facade.Instance.RemoveMediator(heard.MediatorName);
            }
        }

        /// <summary>
        /// Builds an EquipKV holding only the template id and position, the inputs the HeroEquip
        /// constructor is given in these tests.
        /// </summary>
        static EquipKV Piece(uint tid, int pos)
        {
            return new EquipKV { equipment = new Equipment { tid = tid }, pos = pos };
        }

        /// <summary>
        /// The equipment window's upgrade button, then the upgrade popup closed with its button: the
        /// piece the part now holds.
        /// </summary>
        static int UpgradeAndClosePopup(EquipmentSceneWndComponent comp, HeroEquip piece)
        {
            // Keeps the tid from before the upgrade so the old row's PlateNewID can be compared
            // with the piece afterwards.
            int from = piece.Tid;
            // The wait also covers the popup opening, which may come after the acknowledgement.
            TapAndHear(comp.primBtn, MsgID.MsgIDAckEquipUpgradeSC, () => Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME));
            UI_UpgradeWnd popup = BaseWnd.GetWndByName(UpgradeWnd.NAME).WndRootGameobject.GetComponent<UI_UpgradeWnd>();
            Assert.True(popup.heroPanel.activeSelf);
            // The same HeroEquip object is changed in place: its Tid becomes the old row's
            // PlateNewID, for example 10001's row leading to 10002.
            Assert.Equal(SanGuo.DB.DBStore.instance.getEquip(from).PlateNewID, piece.Tid);
            // The close handler is attached only after the popup opens; a tap made before that
            // would be ignored.
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(popup.closeBtn).onClick != null, 10f));
            // Closing the popup refreshes the equipment window beneath on the new piece.
            UICamera.Tap(popup.closeBtn);
            Assert.False(Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME));
            // The window still holds the same piece object, and the consume label now shows "[b]"
            // plus the first cost count of the new row.
            Assert.Same(piece, comp.currentEquip);
            Assert.Equal("[b]" + piece.EquipDB.Cost[0].count, comp.consume.text);
            // Returns the new tid so the caller can check each step of the chain.
            return piece.Tid;
        }

        [Fact]
        public void TheEquipmentWindowsUpgradeButtonTakesAPieceToItsLastLevelAndEachPopupCloses()
        {
            GameFixture.LogIn();
            // The hero list asked for at login carries each hero's pieces (THeroCard.equips).
            HeroProxy heroes = Heroes();
            // The hero list arrives after login, so this waits for the init data and for hero
            // 103's two pieces before reading them.
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && heroes.GetRecruitHero(103) != null
                && heroes.GetRecruitHero(103).HeroEquipList.Count == 2, 10f));
            RecruitHero hero = heroes.GetRecruitHero(103);
            HeroEquip piece = hero.HeroEquipList.First(e => e.Pos == 0);
            // Starting piece at position 0; the two upgrades below lead it through 10002 to 10003.
            Assert.Equal(10001, piece.Tid);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            // Silver before any upgrade, against which the total spend is checked later.
            int silver = player.silver;
            UIManager ui = Game.GetUIManager();
            try
            {
                // The hero screen's equipment tab, then the part's slot opens the equipment window on it.
                HeroSceneWndComponent screen = HeroTests.OpenHeroScreen(hero.Uid);
                // Each tap waits first for its button's onClick handler, since a tap before the
                // handler exists does nothing.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(screen.equipTypeBtn).onClick != null, 10f));
                UICamera.Tap(screen.equipTypeBtn);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(screen.heroEquip.equipItemS[0].gameObject).onClick != null, 10f));
                UICamera.Tap(screen.heroEquip.equipItemS[0].gameObject);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(EquipmentWnd.NAME), 10f));
                EquipmentSceneWndComponent comp = BaseWnd.GetWndByName(EquipmentWnd.NAME).WndRootGameobject.GetComponent<EquipmentSceneWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(comp.primBtn).onClick != null, 10f));
                // The window was opened on the very object in the hero's list, which is why its
                // in-place changes are visible here.
                Assert.Same(piece, comp.currentEquip);

                // Two upgrades: 10001 to 10002 to 10003, each for the silver its Equip row names (coin 2).
                Assert.Equal(10002, UpgradeAndClosePopup(comp, piece));
                Assert.Equal(2, piece.EquipDB.Star);
                Assert.Equal(10003, UpgradeAndClosePopup(comp, piece));
                // Each upgrade charges the row of the piece it starts from: 10001's cost plus
                // 10002's, not 10003's.
                int cost = SanGuo.DB.DBStore.instance.getEquip(10001).Cost[0].count + SanGuo.DB.DBStore.instance.getEquip(10002).Cost[0].count;
                // Waited for rather than asserted at once, as the silver change may arrive after
                // the upgrade acknowledgement.
                Assert.True(EngineLoop.RunUntil(() => player.silver == silver - cost, 10f));

                // At the last piece the button only tells so; closing windows above still refreshes the window.
                Listener told = new Listener("GearTests", NotifyTypes.TipsMessage);
                try
                {
                    UICamera.Tap(comp.primBtn);
                    // Checked without waiting: the tip must be raised during the tap itself.
                    Assert.Contains(Game.GetLanguageByKey("FateTitle00105"), told.Bodies(NotifyTypes.TipsMessage));
                }
                finally
                {
                    // Removed in finally so it hears no tips from later steps or tests.
                    told.Remove();
                }
                UICamera.Tap(comp.close);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(EquipmentWnd.NAME), 10f));
            }
            finally
            {
                // Also reached on failure, closing the equipment window and the hero screen that
                // the try block may have left open.
                ui.CloseWnd(EquipmentWnd.NAME);
                HeroTests.CloseHeroScreen();
            }
        }

        [Fact]
        public void AnUpgradeWaitsForItsHeroLevelAndAPieceTwoStarsAboveAnotherIsHeld()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            // Piece 20002 opens its upgrade at hero level 30 (PlateOpenLevel).
            List<EquipKV> pair = new List<EquipKV> { Piece(10002, 1), Piece(20002, 2) };
            // The second argument is the hero level; 29 and 30 straddle the boundary at which
            // 20002's upgrade opens.
            Assert.False(new HeroEquip(pair[1], 29, pair).PlateBl);
            Assert.True(new HeroEquip(pair[1], 30, pair).PlateBl);

            // Three stars above one star reaches EquipBase 24 (2): the higher piece waits for the other.
            List<EquipKV> apart = new List<EquipKV> { Piece(10003, 1), Piece(20001, 2) };
            // 10003 and 20001 are two stars apart: the higher piece is at its level cap, may not
            // upgrade, and MinEquipID names the lagging piece.
            HeroEquip high = new HeroEquip(apart[0], 30, apart);
            Assert.True(high.LevelMaxBl);
            Assert.False(high.PlateBl);
            Assert.Equal(20001, high.MinEquipID);
            // The lower piece is neither capped nor held, so only the higher one has to wait.
            HeroEquip low = new HeroEquip(apart[1], 30, apart);
            Assert.False(low.LevelMaxBl);
            Assert.True(low.PlateBl);
        }
        [Fact]
        public void AHeroWearsATreasureFromTheHeroScreenWhoseWindowsRaiseAndReplaceIt()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            // The login asks for the treasures (ResourceManager.DealBaseCacheData); hero 102 wears none.
            TreasureProxy proxy = (TreasureProxy)Facade.Instance.RetrieveProxy(TreasureProxy.NAME);
            // The treasure list arrives after login, so the test waits until it holds any key.
            Assert.True(EngineLoop.RunUntil(() => proxy.GetAllTreasureDataKeys.Count > 0, 10f));
            RecruitHero hero = Heroes().GetRecruitHero(102);
            // Wearing nothing makes the slot open the choice window rather than the worn
            // treasure's window.
            Assert.Null(hero.GetHeroTreasure);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            // Silver and fusion before any change, compared after the upgrade.
            int silver = player.silver, fusion = proxy.GetFusion;
            UIManager ui = Game.GetUIManager();
            TreasureProxy.TreasureData treasure = null;
            try
            {
                // The hero screen's treasure slot opens the choice of treasures; its button puts the chosen one on.
                HeroSceneWndComponent screen = HeroTests.OpenHeroScreen(hero.Uid);
                // The slot is found by its path under the hero info, so a change in that hierarchy
                // breaks the lookup.
                GameObject slot = screen.currentHeroInfo.transform.Find("HeroWnd/CurrentHero/Anchor/TreasureBtn/BG").gameObject;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(slot).onClick != null, 10f));
                UICamera.Tap(slot);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(SelectTreasureWnd.NAME), 10f));
                GameObject select = BaseWnd.GetWndByName(SelectTreasureWnd.NAME).WndRootGameobject;
                // Wearing is answered by MSG_HERO_WEAR_CIMELIA_ACK, which the take-off below also
                // uses.
                TapAndHear(select.transform.Find("Btn").gameObject, SanGuo.Protocol.MSG.MSG_HERO_WEAR_CIMELIA_ACK);
                treasure = hero.GetHeroTreasure;
                Assert.NotNull(treasure);
                // GetWearHeroID is cast to ulong to compare with the hero's Uid.
                Assert.Equal(hero.Uid, (ulong)treasure.GetWearHeroID);
                UICamera.Tap(select.transform.Find("BG/Close").gameObject);
                Assert.False(ui.IsWndOpen(SelectTreasureWnd.NAME));

                // The slot now opens the worn treasure's window, whose upgrade button opens the upgrade window.
                UICamera.Tap(slot);
                // With a treasure worn, the same slot now opens HeroTreasureWnd instead of the
                // choice window.
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroTreasureWnd.NAME), 10f));
                GameObject worn1 = BaseWnd.GetWndByName(HeroTreasureWnd.NAME).WndRootGameobject;
                UICamera.Tap(worn1.transform.Find("Btns/UpgradeBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroTreasureUpgradeWnd.NAME), 10f));
                GameObject upgrade = BaseWnd.GetWndByName(HeroTreasureUpgradeWnd.NAME).WndRootGameobject;
                // Level 2 takes no other treasure (TreasureLevel CostTreasure 0), only its silver.
                SanGuo.DB.TreasureLevel next = SanGuo.DB.DBStore.instance.getTreasureLevelbyTemplateIdAndLevel(treasure.GetTreasureDB.UpgradeId, 2);
                // Table precondition: with CostTreasure 0, the upgrade spends silver alone.
                Assert.Equal(0, next.CostTreasure);
                UILabel coin = upgrade.transform.Find("MainWnd/Right/UpgradeCoinPar/CoinNum").GetComponent<UILabel>();
                Assert.Equal("[b]" + next.CostResourse[0].count, coin.text);

                // The wait also covers the silver change, which may come after the
                // acknowledgement.
                TapAndHear(upgrade.transform.Find("MainWnd/Right/UpgradeCoinPar/UpgradeBtn").gameObject, SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_UP_ACK, () => player.silver != silver);
                // The level is read from the same TreasureData object, so the proxy updates it in
                // place.
                Assert.Equal(2, treasure.GetTreasureLevelDB.Level);
                Assert.Equal(silver - next.CostResourse[0].count, player.silver);
                // Fusion is unchanged, showing this upgrade does not spend it.
                Assert.Equal(fusion, proxy.GetFusion);
                // The window now prices level 3; the level-up notice opens above it and closes on a tap on its background.
                Assert.Equal("[b]" + SanGuo.DB.DBStore.instance.getTreasureLevelbyTemplateIdAndLevel(treasure.GetTreasureDB.UpgradeId, 3).CostResourse[0].count, coin.text);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroArmsUpGradeWnd.NAME), 10f));
                GameObject notice = BaseWnd.GetWndByName(HeroArmsUpGradeWnd.NAME).WndRootGameobject;
                Assert.Equal(Game.GetLanguageByKey("Treasure0023"), notice.transform.Find("Tips").GetComponent<UILabel>().text);
                UICamera.Tap(notice.transform.Find("BG").gameObject);
                Assert.False(ui.IsWndOpen(HeroArmsUpGradeWnd.NAME));
                // Closing the upgrade window leaves the worn treasure's window open for the
                // replace button below.
                UICamera.Tap(upgrade.transform.Find("MainWnd/BG/Close").gameObject);
                Assert.False(ui.IsWndOpen(HeroTreasureUpgradeWnd.NAME));

                // The replace button lists the other treasures; the choice's button puts the first on in this one's place.
                UICamera.Tap(worn1.transform.Find("Btns/ReplaceBtn").gameObject);
                // The choice window is fetched again because this is a new opening of it.
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(SelectTreasureWnd.NAME), 10f));
                select = BaseWnd.GetWndByName(SelectTreasureWnd.NAME).WndRootGameobject;
                // After the replace, the old object's wear id is 0, and the hero's treasure is a
                // different object at level 1.
                TapAndHear(select.transform.Find("Btn").gameObject, SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_REPLACE_ACK);
                Assert.Equal(0u, treasure.GetWearHeroID);
                treasure = hero.GetHeroTreasure;
                Assert.Equal(hero.Uid, (ulong)treasure.GetWearHeroID);
                Assert.Equal(1, treasure.GetTreasureLevelDB.Level);
                // Closed through the manager, not by its button.
                ui.CloseWnd(SelectTreasureWnd.NAME);
                // The worn window is closed and reopened from the slot, so worn1 points at a
                // window built for the new treasure.
                UICamera.Tap(worn1.transform.Find("BG/Close").gameObject);
                UICamera.Tap(slot);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroTreasureWnd.NAME), 10f));
                worn1 = BaseWnd.GetWndByName(HeroTreasureWnd.NAME).WndRootGameobject;

                // The take-off button gives the treasure back to the bag.
                TapAndHear(worn1.transform.Find("Btns/DischargeBtn").gameObject, SanGuo.Protocol.MSG.MSG_HERO_WEAR_CIMELIA_ACK);
                // Take-off leaves the hero with no treasure and clears the wear id of the treasure
                // just removed.
                Assert.Null(hero.GetHeroTreasure);
                Assert.Equal(0u, treasure.GetWearHeroID);
                UICamera.Tap(worn1.transform.Find("BG/Close").gameObject);
                Assert.False(ui.IsWndOpen(HeroTreasureWnd.NAME));
            }
            finally
            {
                // Closes whatever a failed step may have left open, from the topmost window down,
                // then the hero screen.
                ui.CloseWnd(HeroArmsUpGradeWnd.NAME);
                ui.CloseWnd(HeroTreasureUpgradeWnd.NAME);
                ui.CloseWnd(HeroTreasureWnd.NAME);
                ui.CloseWnd(SelectTreasureWnd.NAME);
                HeroTests.CloseHeroScreen();
            }
        }

        [Fact]
        public void TheBagsMergeButtonOpensTheFuseWindowWhichCompoundsThreeArtifactsAndMeltsATreasure()
        {
            // Reaches the city instead of calling LogIn; the bag button used below is on the main
            // window.
            City.Reach();
            GameServerStandIn.Role role = GameFixture.Role();
            ArtifactProxy artifacts = (ArtifactProxy)Facade.Instance.RetrieveProxy(ArtifactProxy.NAME);
            TreasureProxy treasures = (TreasureProxy)Facade.Instance.RetrieveProxy(TreasureProxy.NAME);
            UIManager ui = Game.GetUIManager();
            // Three pieces and a treasure besides (as draws give them), which the proxies learn, and the compound's silver.
            List<ulong> fresh = new List<ulong>();
            // Fusion before the melt, restored on the role in finally.
            uint fusion = role.Fusion;
            GameFixture.Store.Change(() =>
            {
                // One new artifact per piece a compound takes; their ids are kept to check that
                // the proxy learned them.
                for (int i = 0; i < GameServerStandIn.FuseHandlers.CompoundPieces; i++)
                {
                    fresh.Add(GameServerStandIn.EquipHandlers.NewArtifact(role).EquipId);
                }
                GameServerStandIn.GearHandlers.Treasures(role);
                GameServerStandIn.GearHandlers.NewTreasure(role, GameServerStandIn.GearHandlers.StarterTreasure);
                // Adds the silver the compound needs on the server's side.
                role.Silver += GameServerStandIn.FuseHandlers.CompoundSilver;
            });
            // The client proxies see the server-side additions only after these two requests are
            // answered.
            ArtifactProxy.SendReqChangeEquip(fresh);
            treasures.SendReqGetCimeliaList();
            // Waits until every new id is in the bag and the treasure list matches the role's
            // treasures with Hero 0, that is, those worn by nobody.
            Assert.True(EngineLoop.RunUntil(() => fresh.TrueForAll(artifacts.BagArtufactDic.ContainsKey)
                && treasures.GetAllTreasureList().Count == role.Treasures.FindAll(t => t.Hero == 0).Count, 10f));
            // Counts before the melt and the compound, used for the expected drops.
            int pieces = artifacts.BagArtufactDic.Count, melted = treasures.GetAllTreasureList().Count;
            Listener heard = new Listener("fuse", NotifyTypes.TipsMessage);
            try
            {
                // The main window's bag, its artifact tab and the picked piece's merge button open the fuse window.
                UICamera.Tap(City.Main().bagButton);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(PlayerBagWnd.NAME), 10f));
                PackageWndComponent bag = City.Wnd(PlayerBagWnd.NAME).GetComponent<PackageWndComponent>();
                City.Press(bag.ArtifactBtn.gameObject);
                City.Press(bag.transform.Find("ArtifactObject/PanelBG/TopNode/BtnMerge").gameObject);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(PlayerFuseWnd.NAME) && !ui.IsWndOpen(PlayerBagWnd.NAME), 10f));
                Transform fuse = City.Wnd(PlayerFuseWnd.NAME).transform;
                // Slot area and the list's first row, reused across the treasure and artifact
                // tabs.
                Transform slots = fuse.Find("PanelBg/WindegetBg1"), row = fuse.Find("PanelShow1/ScrollView/Items/0/Item");

                // The treasure tab lists the treasures; one picked shows its coin, and its melt adds that coin.
                City.Press(fuse.Find("PanelBg/BtnChoose5").gameObject);
                // Picks the first treasure in the list.
                City.Press(row.Find("Buy1").gameObject);
                // The picked treasure's coin shows as 50, which is the amount the melt must add to
                // fusion.
                Assert.EndsWith("[b]50", slots.Find("BtnRefinery/Cost").GetComponent<UILabel>().text);
                UICamera.Tap(slots.Find("BtnRefinery").gameObject);
                // Both the fusion gain and one fewer treasure are waited for in one predicate.
                Assert.True(EngineLoop.RunUntil(() => treasures.GetFusion == fusion + 50 && treasures.GetAllTreasureList().Count == melted - 1, 10f));
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(PlayerShowGetGiftAllWnd.NAME), 10f));
                City.Press(City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Close").gameObject);
                // After the reward window closes, the first slot's icon is empty again.
                Assert.False(slots.Find("BtnGift0/Icon1/Icon1").gameObject.activeSelf);

                // Back on the artifacts, a piece picked fills a slot; refining it alone asks for the colour's three.
                City.Press(fuse.Find("PanelBg/BtnChoose1").gameObject);
                City.Press(row.Find("Buy1").gameObject);
                // The row shows its picked mark and the first slot shows the piece.
                Assert.True(row.Find("BuyAn").gameObject.activeSelf && slots.Find("BtnGift0/Icon1/Icon1").gameObject.activeSelf);
                // Artifact cost label with no "[b]" prefix, unlike the treasure's.
                Assert.Equal("1000", slots.Find("BtnRefinery/Cost").GetComponent<UILabel>().text);
                UICamera.Tap(slots.Find("BtnRefinery").gameObject);
                // Refining a single piece posts exactly one tip, the format filled with 3;
                // Assert.Single fails on zero or several.
                Assert.Equal(string.Format(Game.GetLanguageByKey("Artifact00134"), 3), Assert.Single(heard.Bodies(NotifyTypes.TipsMessage)));
                // The fill button picks two more; the refine makes one new piece of the three, shown once the skull has turned.
                UICamera.Tap(slots.Find("BtnRefineryAdd").gameObject);
                // The fill button filled slots up to the third one, BtnGift2.
                Assert.True(slots.Find("BtnGift2/Icon1/Icon1").gameObject.activeSelf);
                UICamera.Tap(slots.Find("BtnRefinery").gameObject);
                // Three consumed and one made leaves two fewer, for example 10 pieces becoming 8,
                // and BoneIng shows while the skull turns.
                Assert.True(EngineLoop.RunUntil(() => artifacts.BagArtufactDic.Count == pieces - 2 && slots.Find("BoneIng").gameObject.activeSelf, 10f));
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(PlayerBagTipWnd.NAME), 10f));
                RecyclingProxy made = (RecyclingProxy)Facade.Instance.RetrieveProxy(RecyclingProxy.NAME);
                Assert.Equal(GameServerStandIn.EquipHandlers.StarterArtifact, Assert.Single(made.mRecyclingGoodsList).tid);
                // Once it has turned, Bone is shown and the first slot is empty.
                Assert.True(slots.Find("Bone").gameObject.activeSelf && !slots.Find("BtnGift0/Icon1/Icon1").gameObject.activeSelf);
                ui.CloseWnd(PlayerBagTipWnd.NAME);

                // The close button leads back to the bag, on its artifacts, with no error logged.
                List<string> errors = new List<string>();
                // Collects only errors and exceptions logged while the fuse window closes and the
                // bag reopens.
                Application.LogCallback logged = (condition, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(condition); };
                Application.logMessageReceived += logged;
                UICamera.Tap(fuse.Find("CloseBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(PlayerFuseWnd.NAME) && ui.IsWndOpen(PlayerBagWnd.NAME), 10f));
                // One more frame after the switch, so an error logged on the next frame is still
                // caught before the handler is removed.
                EngineLoop.Step();
                // Unhooked before the assert, so a failure does not leave the handler attached.
                Application.logMessageReceived -= logged;
                Assert.Empty(errors);
                // The picked piece's sell button takes it for its Item row's RecycleItem silver.
                PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
                Transform sell = City.Wnd(PlayerBagWnd.NAME).transform.Find("ArtifactObject/PanelBG/TopNode/BtnSell");
                // The sell button's collider becomes enabled only once a piece is picked, so the
                // test waits for it.
                Assert.True(EngineLoop.RunUntil(() => sell.GetComponent<BoxCollider>().enabled, 10f));
                int silver = player.silver, held = artifacts.BagArtufactDic.Count;
                City.Press(sell.gameObject);
                // The sale must drop one piece and add item 30001's first RecycleItem count to
                // silver.
                Assert.True(EngineLoop.RunUntil(() => artifacts.BagArtufactDic.Count == held - 1 && player.silver == silver + SanGuo.DB.DBStore.instance.getItem(30001).RecycleItem[0].count, 10f));
                City.Press(City.Wnd(PlayerBagWnd.NAME).GetComponent<PackageWndComponent>().closeBtn.gameObject);
                Assert.False(ui.IsWndOpen(PlayerBagWnd.NAME));
            }
            finally
            {
                heard.Remove();
                ui.CloseWnd(PlayerShowGetGiftAllWnd.NAME);
                ui.CloseWnd(PlayerBagTipWnd.NAME);
                ui.CloseWnd(PlayerFuseWnd.NAME);
                ui.CloseWnd(PlayerBagWnd.NAME);
                // Restores the role's fusion, then asks for the treasure list again so the proxy's
                // fusion follows. The wait is not asserted, so cleanup cannot hide an earlier
                // failure.
                GameFixture.Store.Change(() => role.Fusion = fusion);
                treasures.SendReqGetCimeliaList();
                EngineLoop.RunUntil(() => treasures.GetFusion == fusion, 10f);
            }
        }

        [Fact]
        public void ATreasureLevelScalesItsRolledPropertyByTheLevelGrowth()
        {
            GameFixture.LogIn();
            // Growth 100000 is whole; level 2 (120000) and level 3 (150000) raise 33 attack, rounded up.
            uint[] expected = { 0, 33, 40, 50 };
            for (uint level = 1; level <= 3; level++)
            {
                // A fresh protocol treasure per level with its own cmlgid, one attack property of
                // 33 and the level as upgradeLv.
                TOneCimelia one = new TOneCimelia { cmlgid = 900000 + level, color = 1, itemid = 50001, upgradeLv = level };
                one.cimeliaPro.Add(new CimeliaPro { proid = (uint)CommonDefine.HeroProperty.Atk, climeliaPro = new CimeliaProValue { value = 33, color = 1 } });
                TreasureProxy.TreasureData data = new TreasureProxy.TreasureData(one);
                // TreasureData computes the property in its constructor; the uint expectation is
                // cast to int to match AllProperty.
                Assert.Equal((int)expected[level], data.GetAllTreasureProperty[CommonDefine.HeroProperty.Atk].AllProperty);
            }
        }
    }
}

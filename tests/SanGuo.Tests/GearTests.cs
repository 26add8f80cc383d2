using System.Collections.Generic;
using System.Linq;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Job 7: hero equipment (EquipmentProxy, the upgrade popup UpgradeWnd) and treasures (TreasureProxy).
    [Collection("EngineLoop")]
    public class GearTests
    {
        class Heard : Mediator
        {
            readonly int mId;
            public int Count;
            public Heard(int id) : base("GearTests.Heard" + id) { mId = id; }
            public override IList<int> ListNotificationInterests() { return new[] { mId }; }
            public override void HandleNotification(INotification notification) { Count++; }
        }

        static HeroProxy Heroes()
        {
            return (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
        }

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
            int from = piece.Tid;
            Heard upgraded = new Heard(MsgID.MsgIDAckEquipUpgradeSC);
            Facade.Instance.RegisterMediator(upgraded);
            try
            {
                UICamera.Tap(comp.primBtn);
                Assert.True(EngineLoop.RunUntil(() => upgraded.Count > 0 && Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME), 10f));
            }
            finally
            {
                Facade.Instance.RemoveMediator(upgraded.MediatorName);
            }
            UI_UpgradeWnd popup = BaseWnd.GetWndByName(UpgradeWnd.NAME).WndRootGameobject.GetComponent<UI_UpgradeWnd>();
            Assert.True(popup.heroPanel.activeSelf);
            Assert.Equal(SanGuo.DB.DBStore.instance.getEquip(from).PlateNewID, piece.Tid);
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(popup.closeBtn).onClick != null, 10f));
            // Closing the popup refreshes the equipment window beneath on the new piece.
            UICamera.Tap(popup.closeBtn);
            Assert.False(Game.GetUIManager().IsWndOpen(UpgradeWnd.NAME));
            Assert.Same(piece, comp.currentEquip);
            Assert.Equal("[b]" + piece.EquipDB.Cost[0].count, comp.consume.text);
            return piece.Tid;
        }

        [Fact]
        public void TheEquipmentWindowsUpgradeButtonTakesAPieceToItsLastLevelAndEachPopupCloses()
        {
            GameFixture.LogIn();
            // The hero list asked for at login carries each hero's pieces (THeroCard.equips).
            HeroProxy heroes = Heroes();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && heroes.GetRecruitHero(103) != null
                && heroes.GetRecruitHero(103).HeroEquipList.Count == 2, 10f));
            RecruitHero hero = heroes.GetRecruitHero(103);
            HeroEquip piece = hero.HeroEquipList.First(e => e.Pos == 0);
            Assert.Equal(10001, piece.Tid);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            int silver = player.silver;
            UIManager ui = Game.GetUIManager();
            try
            {
                // The hero screen's equipment tab, then the part's slot opens the equipment window on it.
                HeroSceneWndComponent screen = HeroTests.OpenHeroScreen(hero.Uid);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(screen.equipTypeBtn).onClick != null, 10f));
                UICamera.Tap(screen.equipTypeBtn);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(screen.heroEquip.equipItemS[0].gameObject).onClick != null, 10f));
                UICamera.Tap(screen.heroEquip.equipItemS[0].gameObject);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(EquipmentWnd.NAME), 10f));
                EquipmentSceneWndComponent comp = BaseWnd.GetWndByName(EquipmentWnd.NAME).WndRootGameobject.GetComponent<EquipmentSceneWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(comp.primBtn).onClick != null, 10f));
                Assert.Same(piece, comp.currentEquip);

                // Two upgrades: 10001 to 10002 to 10003, each for the silver its Equip row names (coin 2).
                Assert.Equal(10002, UpgradeAndClosePopup(comp, piece));
                Assert.Equal(2, piece.EquipDB.Star);
                Assert.Equal(10003, UpgradeAndClosePopup(comp, piece));
                int cost = SanGuo.DB.DBStore.instance.getEquip(10001).Cost[0].count + SanGuo.DB.DBStore.instance.getEquip(10002).Cost[0].count;
                Assert.True(EngineLoop.RunUntil(() => player.silver == silver - cost, 10f));

                // At the last piece the button only tells so; closing windows above still refreshes the window.
                Listener told = new Listener("GearTests", NotifyTypes.TipsMessage);
                try
                {
                    UICamera.Tap(comp.primBtn);
                    Assert.Contains(Game.GetLanguageByKey("FateTitle00105"), told.Bodies(NotifyTypes.TipsMessage));
                }
                finally
                {
                    told.Remove();
                }
                UICamera.Tap(comp.close);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(EquipmentWnd.NAME), 10f));
            }
            finally
            {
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
            Assert.False(new HeroEquip(pair[1], 29, pair).PlateBl);
            Assert.True(new HeroEquip(pair[1], 30, pair).PlateBl);

            // Three stars above one star reaches EquipBase 24 (2): the higher piece waits for the other.
            List<EquipKV> apart = new List<EquipKV> { Piece(10003, 1), Piece(20001, 2) };
            HeroEquip high = new HeroEquip(apart[0], 30, apart);
            Assert.True(high.LevelMaxBl);
            Assert.False(high.PlateBl);
            Assert.Equal(20001, high.MinEquipID);
            HeroEquip low = new HeroEquip(apart[1], 30, apart);
            Assert.False(low.LevelMaxBl);
            Assert.True(low.PlateBl);
        }
        [Fact]
        public void TreasureListArrivesAtLoginAndAnUpgradeRoundTrips()
        {
            GameFixture.LogIn();
            // The login asks for the treasures (ResourceManager.DealBaseCacheData).
            TreasureProxy proxy = (TreasureProxy)Facade.Instance.RetrieveProxy(TreasureProxy.NAME);
            Assert.True(EngineLoop.RunUntil(() => proxy.GetAllTreasureDataKeys.Count > 0, 10f));
            TreasureProxy.TreasureData treasure = proxy.GetAllTreasureDataKeys.Select(proxy.GetTreasureDataInUID)
                .First(t => t.GetTreasureLevelDB != null && t.GetTreasureLevelDB.Level == 1);
            PlayerProxy player = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            int silver = player.silver;
            SanGuo.DB.TreasureLevel next = SanGuo.DB.DBStore.instance.getTreasureLevelbyTemplateIdAndLevel(treasure.GetTreasureDB.UpgradeId, 2);
            Assert.Equal(0, next.CostTreasure);

            // As TreasureUpgradeWndComponent.MSGUpgrade sends it when the next level takes no other treasure.
            Heard upgraded = new Heard(SanGuo.Protocol.MSG.MSG_HERO_CIMELIA_UP_ACK);
            Facade.Instance.RegisterMediator(upgraded);
            try
            {
                proxy.SendReqCimeliaUpgrade(new NGReqCimeliaUpgrade { cmuuid = treasure.GetTreasureUID });
                Assert.True(EngineLoop.RunUntil(() => upgraded.Count > 0 && player.silver != silver, 10f));
            }
            finally
            {
                Facade.Instance.RemoveMediator(upgraded.MediatorName);
            }
            Assert.Equal(2, treasure.GetTreasureLevelDB.Level);
            Assert.Equal(silver - next.CostResourse[0].count, player.silver);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(HeroArmsUpGradeWnd.NAME), 10f));
            Game.GetUIManager().CloseWnd(HeroArmsUpGradeWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(HeroArmsUpGradeWnd.NAME), 10f));
        }

        [Fact]
        public void ATreasureLevelScalesItsRolledPropertyByTheLevelGrowth()
        {
            GameFixture.LogIn();
            // Growth 100000 is whole; level 2 (120000) and level 3 (150000) raise 33 attack, rounded up.
            uint[] expected = { 0, 33, 40, 50 };
            for (uint level = 1; level <= 3; level++)
            {
                TOneCimelia one = new TOneCimelia { cmlgid = 900000 + level, color = 1, itemid = 50001, upgradeLv = level };
                one.cimeliaPro.Add(new CimeliaPro { proid = (uint)CommonDefine.HeroProperty.Atk, climeliaPro = new CimeliaProValue { value = 33, color = 1 } });
                TreasureProxy.TreasureData data = new TreasureProxy.TreasureData(one);
                Assert.Equal((int)expected[level], data.GetAllTreasureProperty[CommonDefine.HeroProperty.Atk].AllProperty);
            }
        }
    }
}

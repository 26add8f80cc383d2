/*
 * Covers gem inlay, one-press inlay and compose through the facade's proxies and the equipment and
 * bag windows, plus two tests that build HeroEquip directly to check slot opening, cell fit and
 * property sums. The UI tests wait on Listener for protocol acknowledgements or notices and
 * compare bag counts before and after. They close windows in finally, and the one-press test takes
 * every gem back, so later tests find the slots empty. The level-2 attack gem may already be in
 * the bag from an earlier compose, so expectations pick it whenever the bag holds one.
 */
using System.Collections.Generic;
using System.Linq;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Gems in the hero's equipment (EquipmentProxy, the equipment window EquipmentWnd).
    [Collection("EngineLoop")]
    public class GemTests
    {
        /// <summary>
        /// Template ids of the level-1 and level-2 attack gems and the life gem used throughout.
        /// </summary>
        const int AttackGem = 70001;
        const int AttackGem2 = 70002;
        const int LifeGem = 70101;

        /// <summary>
        /// Fetched from the facade on every use.
        /// </summary>
        static PlayerBagProxy Bag { get { return (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME); } }

        /// <summary>
        /// The hero's piece at position 1; First throws if there is none, so callers wait for the
        /// hero list first.
        /// </summary>
        static HeroEquip Part1(RecruitHero hero)
        {
            return hero.HeroEquipList.First(e => e.Pos == 1);
        }

        [Fact]
        public void TheEquipmentWindowSetsABagGemInASlotAndTakesItBack()
        {
            GameFixture.LogIn();
            HeroProxy heroes = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            // The bag at login holds the starting gems; the hero list carries each piece's slots.
            Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(AttackGem) > 0 && heroes.GetRecruitHero(101) != null
                && heroes.GetRecruitHero(101).HeroEquipList.Any(e => e.Pos == 1 && e.GemList.Count == 2), 10f));
            RecruitHero hero = heroes.GetRecruitHero(101);
            HeroEquip piece = Part1(hero);
            // Precondition: the first slot starts empty.
            Assert.Equal(0, piece.GemList[0].GemID);

            // Inserting and taking out are both answered by MsgIDAckEquipGemInsertSC.
            Listener inlaid = new Listener("gem", MsgID.MsgIDAckEquipGemInsertSC);
            try
            {
                // The hero screen's equipment tab; the slot of the hero's part 1 opens the equipment window on it.
                HeroSceneWndComponent screen = HeroTests.OpenHeroScreen(hero.Uid);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(screen.equipTypeBtn).onClick != null, 10f));
                UICamera.Tap(screen.equipTypeBtn);
                // The slot is found by the piece it shows rather than by a fixed index.
                GameObject slot = System.Array.Find(screen.heroEquip.equipItemS, i => i.equip == piece).gameObject;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(slot).onClick != null, 10f));
                UICamera.Tap(slot);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(EquipmentWnd.NAME), 10f));
                EquipmentSceneWndComponent comp = BaseWnd.GetWndByName(EquipmentWnd.NAME).WndRootGameobject.GetComponent<EquipmentSceneWndComponent>();
                Assert.Same(piece, comp.currentEquip);
                // The first slot is open for this piece.
                Assert.True(comp.gem1.haveBl);
                // The second slot opens with the next piece: it shows the lock.
                Assert.Equal("SG2_UI_BGeneral_Lock", comp.gem2.Add.spriteName);
                // The open slot lists the bag's gems that fit its cell, highest level first: an attack
                // gem (level 2 once one was composed), not the life gem.
                UICamera.Tap(comp.gem1.gameObject);
                Assert.True(comp.GemWnd.activeSelf);
                // guideGemID is the gem the list puts on top, the one tapped below.
                int gem = comp.guideGemID;
                // The level-2 attack gem ranks first when the bag holds one, otherwise the level-1
                // one.
                Assert.Equal(Bag.GetItemCountByID(AttackGem2) > 0 ? AttackGem2 : AttackGem, gem);
                int held = Bag.GetItemCountByID(gem);
                // The list's first row is named after its gem id.
                GameObject row = comp.wrap.transform.GetChild(0).gameObject;
                Assert.Equal(gem.ToString(), row.name);
                UICamera.Tap(row);
                // The wait covers both the acknowledgement and the slot showing the gem.
                Assert.True(EngineLoop.RunUntil(() => inlaid.Has(MsgID.MsgIDAckEquipGemInsertSC) && comp.gem1.tid == gem, 10f));
                Assert.Equal(gem, piece.GemList[0].GemID);
                // One gem left the bag for the slot.
                Assert.Equal(held - 1, Bag.GetItemCountByID(gem));

                // A slot holding a gem gives it back to the bag when clicked.
                inlaid.Heard.Clear();
                // The earlier acknowledgement was cleared just above, so Has now sees only the
                // answer to the take-out.
                UICamera.Tap(comp.gem1.gameObject);
                Assert.True(EngineLoop.RunUntil(() => inlaid.Has(MsgID.MsgIDAckEquipGemInsertSC) && comp.gem1.tid == 0, 10f));
                Assert.Equal(0, piece.GemList[0].GemID);
                // Taking it out puts the bag back at its starting count.
                Assert.Equal(held, Bag.GetItemCountByID(gem));
            }
            finally
            {
                inlaid.Remove();
                Game.GetUIManager().CloseWnd(EquipmentWnd.NAME);
                HeroTests.CloseHeroScreen();
            }
        }

        [Fact]
        public void TheHeroScreensOnePressSetsTheBestBagGemsInTheOpenSlotsAndTipsOnce()
        {
            GameFixture.LogIn();
            HeroProxy heroes = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(AttackGem) > 0 && heroes.GetRecruitHero(101) != null
                && heroes.GetRecruitHero(101).HeroEquipList.Count == 2, 10f));
            RecruitHero hero = heroes.GetRecruitHero(101);
            // Precondition: every slot is empty; the finally block below restores this for later
            // runs.
            Assert.All(hero.HeroEquipList.SelectMany(e => e.GemList), g => Assert.Equal(0, g.GemID));
            // Hears the insert acknowledgement and the pop-message notices that carry the tips.
            Listener heard = new Listener("onepress", MsgID.MsgIDAckEquipGemInsertSC, NotificationID.POP_MESSAGE_NOTICE);
            try
            {
                HeroSceneWndComponent comp = HeroTests.OpenHeroScreen(hero.Uid);
                // The equipment tab, then its one-press button.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(comp.equipTypeBtn).onClick != null, 10f));
                UICamera.Tap(comp.equipTypeBtn);
                UI_HeroEquip panel = comp.heroEquip;
                Assert.True(panel.gameObject.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(panel.autoGemEquipBtn).onClick != null, 10f));
                // The first piece's socket sprite is drawn before the press and hidden once a gem
                // is shown there.
                UISprite socket = panel.equipItemS[0].gem.transform.Find("1").GetComponent<UISprite>();
                Assert.True(socket.enabled);

                // The first piece's first slot (an attack cell) takes the bag's highest attack gem;
                // every open slot takes a gem its cell lists, each from the bag.
                int best = Bag.GetItemCountByID(AttackGem2) > 0 ? AttackGem2 : AttackGem;
                // Total of all three gem kinds, since the press may set any of them.
                int held = Bag.GetItemCountByID(AttackGem) + Bag.GetItemCountByID(AttackGem2) + Bag.GetItemCountByID(LifeGem);
                UICamera.Tap(panel.autoGemEquipBtn);
                // The flag is set during the press itself and cleared once the answer is handled.
                Assert.True(EquipmentProxy.autoEquipGem);
                Assert.True(EngineLoop.RunUntil(() => heard.Has(MsgID.MsgIDAckEquipGemInsertSC) && !EquipmentProxy.autoEquipGem, 10f));
                List<Gem> open = hero.HeroEquipList.SelectMany(e => e.GemList).Where(g => g.OpenGem).ToList();
                // Each open slot holds a gem that fits its cell.
                Assert.All(open, g => Assert.True(g.GemID != 0 && g.JudgeSuitable(g.GemID)));
                Assert.Equal(best, hero.HeroEquipList.First(e => e.Pos == 0).GemList[0].GemID);
                // One gem leaves the bag per open slot: for example, 10 held and 3 open slots
                // leave 7.
                Assert.Equal(held - open.Count, Bag.GetItemCountByID(AttackGem) + Bag.GetItemCountByID(AttackGem2) + Bag.GetItemCountByID(LifeGem));
                // The screen drew the gem in the first piece's socket, and the tip came once.
                Assert.False(socket.enabled);
                // Exactly one tip, with the text of GemUI0000019.
                Assert.Equal(new object[] { Game.GetLanguageByKey("GemUI0000019") }, heard.Bodies(NotificationID.POP_MESSAGE_NOTICE));

                // Nothing left to set or raise: the press sends nothing and says so.
                heard.Heard.Clear();
                UICamera.Tap(panel.autoGemEquipBtn);
                // With nothing to set, the press does not raise the flag.
                Assert.False(EquipmentProxy.autoEquipGem);
                Assert.Equal(new object[] { Game.GetLanguageByKey("GemUI0000018") }, heard.Bodies(NotificationID.POP_MESSAGE_NOTICE));
                // Half a second gives a stray request time to be answered before asserting that
                // none was.
                EngineLoop.RunSeconds(0.5f);
                Assert.False(heard.Has(MsgID.MsgIDAckEquipGemInsertSC));
            }
            finally
            {
                // The role's slots and bag as before: every set gem taken back, as UI_HeroEquip.SendAutoUnGem asks.
                List<GemItem> back = hero.HeroEquipList.SelectMany(e => e.GemList.Where(g => g.GemID != 0)
                    .Select(g => new GemItem { part = (uint)e.Pos, index = (uint)g.Pos, gemID = 0 })).ToList();
                // Each set gem is sent as gemID 0 for its part and index; nothing is sent when no
                // gem was set.
                if (back.Count > 0)
                {
                    heard.Heard.Clear();
                    EquipmentProxy.SendEquipGemInsert(hero.Uid, back);
                    // Not asserted in cleanup; the check after finally reports whether the
                    // take-back worked.
                    EngineLoop.RunUntil(() => heard.Has(MsgID.MsgIDAckEquipGemInsertSC), 10f);
                }
                heard.Remove();
                HeroTests.CloseHeroScreen();
            }
            // Runs after cleanup to confirm every slot is empty again.
            Assert.All(hero.HeroEquipList.SelectMany(e => e.GemList), g => Assert.Equal(0, g.GemID));
        }

        [Fact]
        public void TheBagsComposeWindowMakesALevel2GemOfThreeAndSendsNothingWithFewer()
        {
            GameFixture.LogIn();
            // At least three attack gems are needed for one compose.
            Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(AttackGem) >= 3, 10f));
            int held = Bag.GetItemCountByID(AttackGem);
            // Level-2 count before, so the gain can be checked.
            int made = Bag.GetItemCountByID(AttackGem2);
            Listener heard = new Listener("compose", MessageID.GEMOPEALLSUCCESS, NotifyName.ShowTip);
            // The main scene's bag button, its gem tab, the attack gem's row and its combine button open the compose window on it.
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            UICamera.Tap(main.mMainSceneWndComp.bagButton);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBagWnd.NAME), 10f));
            PackageWndComponent bag = BaseWnd.GetWndByName(PlayerBagWnd.NAME).WndRootGameobject.GetComponent<PackageWndComponent>();
            try
            {
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(bag.babyBtn.gameObject).onClick != null, 10f));
                UICamera.Notify(bag.babyBtn.gameObject, "OnClick", null);
                // Picks the attack gem's icon from the bag list by its tid.
                UICamera.Tap(bag.wrap.GetComponentsInChildren<UIIconManager>().First(i => i.tid == AttackGem).gameObject);
                UICamera.Tap(bag.leftWnd.GetComponent<PackLeftWndComponent>().gemCombineBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GemCompoundWnd.NAME), 10f));
                UI_GemCompoundWndComponent comp = BaseWnd.GetWndByName(GemCompoundWnd.NAME).WndRootGameobject.GetComponent<UI_GemCompoundWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(comp.compoundBtn).onClick != null, 10f));
                Assert.True(comp.openUI.activeSelf);
                // The label shows how many level-2 gems the bag's stock makes: held / 3, for
                // example "2" for 7 held.
                Assert.Equal((held / 3).ToString(), comp.number.text);

                UICamera.Tap(comp.compoundBtn);
                // The wait covers both the success message and the bag gaining held / 3; with 7
                // held, 2 are made and 1 stays.
                Assert.True(EngineLoop.RunUntil(() => heard.Has(MessageID.GEMOPEALLSUCCESS) && Bag.GetItemCountByID(AttackGem2) == made + held / 3, 10f));
                Assert.Equal(held % 3, Bag.GetItemCountByID(AttackGem));
                // Fewer than three left: the window shows 0 and its compound button tips instead of asking.
                Assert.True(EngineLoop.RunUntil(() => comp.number.text == "0", 10f));
                heard.Heard.Clear();
                UICamera.Tap(comp.compoundBtn);
                // The tip is raised during the tap itself.
                Assert.True(heard.Has(NotifyName.ShowTip));
                EngineLoop.RunSeconds(0.5f);
                Assert.False(heard.Has(MessageID.GEMOPEALLSUCCESS));
                // The remainder, held % 3, is untouched.
                Assert.Equal(held % 3, Bag.GetItemCountByID(AttackGem));
            }
            finally
            {
                heard.Remove();
                Game.GetUIManager().CloseWnd(GemCompoundWnd.NAME);
                // The bag is closed by its own button; the wait after finally checks that both
                // windows closed.
                UICamera.Tap(bag.closeBtn.gameObject);
            }
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(GemCompoundWnd.NAME) && !Game.GetUIManager().IsWndOpen(PlayerBagWnd.NAME), 10f));
        }

        [Fact]
        public void ASlotOpensWithItsPieceAndTakesOnlyTheGemsItsCellLists()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            // Piece 20001 opens its first slot (cell 1); the second opens with the next piece, 20002 (cell 2).
            List<EquipKV> pieces = new List<EquipKV> { new EquipKV { equipment = new Equipment { tid = 20001 }, pos = 2 } };
            // Two empty stone entries give the piece its two slots.
            pieces[0].equipment.stones.AddRange(new uint[] { 0, 0 });
            // Hero level 1.
            HeroEquip low = new HeroEquip(pieces[0], 1, pieces);
            Assert.True(low.GemList[0].OpenGem);
            Assert.False(low.GemList[1].OpenGem);
            Assert.True(low.GemList[0].JudgeSuitable(AttackGem));
            Assert.False(low.GemList[0].JudgeSuitable(LifeGem));
            // Raising the piece to 20002 reevaluates the slots, so the second one opens with cell
            // 2.
            low.EequipPlateUpgrade(20002, 1, pieces);
            Assert.True(low.GemList[1].OpenGem);
            Assert.True(low.GemList[1].JudgeSuitable(LifeGem));
            Assert.False(low.GemList[1].JudgeSuitable(AttackGem));
        }

        [Fact]
        public void APiecesPropertyAddsItsGemsProperty()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            // Piece 10002 gives 40 attack; its attack gem of level 2 adds 30 and its life gem 50 life.
            EquipKV kv = new EquipKV { equipment = new Equipment { tid = 10002 }, pos = 1 };
            // The first slot holds AttackGem2 and the second the life gem.
            kv.equipment.stones.AddRange(new uint[] { 70002, (uint)LifeGem });
            HeroEquip piece = new HeroEquip(kv, 1, new List<EquipKV> { kv });
            // 40 from the piece plus 30 from the level-2 attack gem gives 70.
            Assert.Equal(70, piece.HeroEquipProperty[CommonDefine.HeroProperty.Atk].AllProperty);
            Assert.Equal(50, piece.HeroEquipProperty[CommonDefine.HeroProperty.HP].AllProperty);
            // After this SetGem call, attack falls back to the piece's own 40, so the level-2 gem
            // no longer counts.
            piece.SetGem(0, 0, 1);
            Assert.Equal(40, piece.HeroEquipProperty[CommonDefine.HeroProperty.Atk].AllProperty);
        }
    }
}

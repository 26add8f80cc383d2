/*
 * Drives the logged-in client through the shared engine loop to check the mount from end to end.
 * It covers the mount info pushed at login, the refetch when the window opens through a module
 * jump, star and grade upgrades from simulated taps, the skin preview, and the property arithmetic
 * of MountBaseInfo. Each window test opens the window and waits with EngineLoop.RunUntil, bounded
 * at 10 seconds, for messenger events caught by a Listener. In finally it removes the listener,
 * restores any role state it changed through GameFixture.Store, and closes the window, so the next
 * test in the EngineLoop collection starts from the same state.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The mount (MountProxy, MountWnd).
    [Collection("EngineLoop")]
    public class MountTests
    {
        /// <summary>
        /// Item ID of the star material counted in the bag; the first test expects two held at
        /// login and none after one star step.
        /// </summary>
        const int StarStone = 71101;

        /// <summary>
        /// Looked up on every read, so each assertion sees the mountBaseInfo current at that
        /// moment, which the window's refetch replaces with a new object.
        /// </summary>
        static MountProxy Mounts { get { return (MountProxy)Facade.Instance.RetrieveProxy(MountProxy.NAME); } }
        static PlayerBagProxy Bag { get { return (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME); } }

        [Fact]
        public void MountArrivesAtLoginTheWindowAsksAgainAndAStarStepRoundTrips()
        {
            GameFixture.LogIn();
            // Pushed after the login's init info.
            Assert.True(EngineLoop.RunUntil(() => Mounts.mountBaseInfo != null && Bag.isRecvData, 10f));
            // Kept to prove by reference (NotSame below) that opening the window brings a fresh
            // MountBaseInfo rather than reusing the login one.
            MountBaseInfo before = Mounts.mountBaseInfo;

            // As the module jump opens it: the proxy asks for the mount again, the window hears the answer.
            Listener got = new Listener("mount", (int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_GET, (int)SanGuo.Common.EMessengerType.ON_MOUNT_CHANGESKIN_LVUP);
            try
            {
                Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_MOUNT);
                // Both conditions are needed: the window can be open before the refetch answer
                // lands, and the labels read below would then show stale data.
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(MountWnd.NAME) && got.Has((int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_GET), 10f));
                Assert.NotSame(before, Mounts.mountBaseInfo);
                Assert.True(Mounts.mountBaseInfo.hasInit);
                // The role's starting mount is star 0 with skin 1; the star step below depends on
                // star 0.
                Assert.Equal(0u, Mounts.mountBaseInfo.DWStar);
                Assert.Equal(1u, Mounts.mountBaseInfo.NSkin);

                // The window shows the mount: star material held over needed, grade, fight power.
                MountSceneWndComponent wnd = BaseWnd.GetWndByName(MountWnd.NAME).WndRootGameobject.GetComponent<MountSceneWndComponent>();
                int stones = Bag.GetItemCountByID(StarStone);
                // The label is held over needed: with 2 stones held and 2 needed for star 0, it
                // reads "[b]2/2".
                Assert.Equal(string.Format("[b]{0}/2", stones), wnd.rightWnd.maxGrowLb.text);
                Assert.Equal("[b]+0", wnd.rightWnd.gradeLab.text);
                Assert.Equal("[b]" + Mounts.mountBaseInfo.mountAllFight, wnd.centreWnd.fight.text);

                // The star button, as the player presses it: two stones take star 0 to star 1.
                Assert.Equal(2, stones);
                // The click handler is attached only once the window has filled, and a tap before
                // onClick is set would do nothing.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.rightWnd.upgradeStarBtn).onClick != null, 10f));
                UICamera.Tap(wnd.rightWnd.upgradeStarBtn);
                // The star answer raises ON_MOUNT_CHANGESKIN_LVUP, so DWStar is checked only after
                // it arrives.
                Assert.True(EngineLoop.RunUntil(() => got.Has((int)SanGuo.Common.EMessengerType.ON_MOUNT_CHANGESKIN_LVUP), 10f));
                Assert.Equal(1u, Mounts.mountBaseInfo.DWStar);
                // The bag count changes apart from the mount answer and can trail it by frames, so
                // it gets its own wait.
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(StarStone) == 0, 10f));
                // Star 1 grows the grade-0 training attack of 100 by 150000 over 100000, giving
                // 150, the same figure the third test computes.
                Assert.Equal(150, Mounts.mountBaseInfo.MountProperty[CommonDefine.HeroProperty.Atk]);
                // With star 1, only the first star indicator is lit.
                Assert.True(wnd.centreWnd.stars[0].gameObject.activeSelf);
                Assert.False(wnd.centreWnd.stars[1].gameObject.activeSelf);
                Assert.Equal("[b]" + Mounts.mountBaseInfo.mountAllFight, wnd.centreWnd.fight.text);
            }
            finally
            {
                // The listener is removed before closing so that messages raised during teardown
                // are not recorded.
                got.Remove();
                Game.GetUIManager().CloseWnd(MountWnd.NAME);
                // Waiting for the close keeps the next test's IsWndOpen check from seeing this
                // window.
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(MountWnd.NAME), 10f));
            }
        }
        [Fact]
        public void TheGradeButtonWithEverySlotWornRaisesTheGradeAndThePreviewChangesTheSkin()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => Mounts.mountBaseInfo != null, 10f));
            // The original slots and skin are saved because the changes below persist in the role
            // state that later tests share.
            GameServerStandIn.MountState mount = GameFixture.Role().Mount;
            byte[] worn = mount.Equips;
            uint skin = mount.Skin;
            // The six slots worn, as six worn pieces leave them.
            GameFixture.Store.Change(() => mount.Equips = new byte[] { 1, 1, 1, 1, 1, 1 });
            // TipsMessage is captured so that refusal texts can be read back with Bodies.
            Listener got = new Listener("mount", (int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_GET, NotifyTypes.TipsMessage);
            try
            {
                Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_MOUNT);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(MountWnd.NAME) && got.Has((int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_GET), 10f));
                MountSceneWndComponent wnd = BaseWnd.GetWndByName(MountWnd.NAME).WndRootGameobject.GetComponent<MountSceneWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.rightWnd.upgradeGradeBtn).onClick != null, 10f));
                Assert.Equal("[b]+0", wnd.rightWnd.gradeLab.text);
                // Slot 1 shows equipment ID 1, confirming the forced worn state reached the
                // window.
                Assert.Equal(1, wnd.centreWnd.equip_1.tid);

                // The grade button: grade 1 with its MountsTrain row's power, and the window's slots empty again.
                UICamera.Tap(wnd.rightWnd.upgradeGradeBtn);
                // Both are in one wait because the grade answer and the clearing of the window's
                // slots may land in different frames.
                Assert.True(EngineLoop.RunUntil(() => Mounts.mountBaseInfo.DWGrade == 1 && wnd.centreWnd.equip_1.tid == 0, 10f));
                // Grade 1 takes HP from MountsTrain row 1, which is 2000 here.
                Assert.Equal(2000, Mounts.mountBaseInfo.MountProperty[CommonDefine.HeroProperty.HP]);
                // Raising the grade leaves every slot unworn, which is why the next tap is
                // refused.
                Assert.All(Mounts.mountBaseInfo.mountEquip.Values, e => Assert.False(e.openBl));

                // Pressed again, the window asks for the slots to be worn first.
                UICamera.Tap(wnd.rightWnd.upgradeGradeBtn);
                // Single proves that only this second tap showed a tip; the first grade tap
                // produced none.
                Assert.Equal("MountLackingEquip", Assert.Single(got.Bodies(NotifyTypes.TipsMessage)));

                // The preview lists the other skin (Skin 2); picked there, the return button takes it.
                UICamera.Tap(wnd.previewBtn);
                // The preview swaps panels at once on the tap, so no wait is needed.
                Assert.True(wnd.previewWnd.gameObject.activeSelf && !wnd.mainWnd.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(wnd.previewWnd.returnBtn).onClick != null, 10f));
                // The first entry in the preview list is the other skin; picking it only updates
                // the preview's name label.
                UICamera.Tap(wnd.previewWnd.wrapCont.transform.GetChild(0).gameObject);
                Assert.Equal("SKIN_2", wnd.previewWnd.name.text);
                UICamera.Tap(wnd.previewWnd.returnBtn);
                // The skin changes only after the return button, not on the pick, so NSkin is
                // checked here.
                Assert.True(EngineLoop.RunUntil(() => Mounts.mountBaseInfo.NSkin == 2 && !wnd.previewWnd.gameObject.activeSelf && wnd.mainWnd.activeSelf, 10f));
            }
            finally
            {
                got.Remove();
                // The grade goes back to 0 together with the saved slots and skin so that later
                // tests see the login mount.
                GameFixture.Store.Change(() => { mount.Grade = 0; mount.Equips = worn; mount.Skin = skin; });
                Game.GetUIManager().CloseWnd(MountWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(MountWnd.NAME), 10f));
            }
        }

        /// <summary>
        /// Calls the MountBaseInfo calculations directly, with no window involved.
        /// </summary>
        [Fact]
        public void AStarsGrowthScalesTheTrainingPowerItNamesAndWornSlotsAddTheirEquipment()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => Mounts.mountBaseInfo != null, 10f));
            MountBaseInfo info = Mounts.mountBaseInfo;
            // Training grade 0 gives HP 1000 and attack 100; star 0 grows attack by 100000 (whole), star 1
            // by 150000; HP has no growth rate and counts whole.
            Dictionary<CommonDefine.HeroProperty, int> star0 = info.CalculateMountProperty(0, 0);
            Dictionary<CommonDefine.HeroProperty, int> star1 = info.CalculateMountProperty(0, 1);
            Assert.Equal(1000, star0[CommonDefine.HeroProperty.HP]);
            Assert.Equal(100, star0[CommonDefine.HeroProperty.Atk]);
            Assert.Equal(1000, star1[CommonDefine.HeroProperty.HP]);
            Assert.Equal(150, star1[CommonDefine.HeroProperty.Atk]);

            // Each worn slot adds its MountsEquipment property (HP 50); an unworn one adds nothing.
            MountsTrain train = DBStore.instance.getMountsTrain(0);
            // The third argument marks a slot as worn; the third slot is left unworn to show it
            // adds nothing.
            List<MountBaseInfo.MountEquipData> slots = new List<MountBaseInfo.MountEquipData>
            {
                info.SelectMountEquip(train, 0, true), info.SelectMountEquip(train, 1, true), info.SelectMountEquip(train, 2, false)
            };
            Dictionary<CommonDefine.HeroProperty, int> equip = info.CalculateMountEquipProperty(slots);
            // Two worn slots at HP 50 each give 100.
            Assert.Equal(100, equip[CommonDefine.HeroProperty.HP]);
            // Equipment contributes only the properties it has, so Atk is absent rather than
            // stored as zero.
            Assert.False(equip.ContainsKey(CommonDefine.HeroProperty.Atk));

            // The whole mount sums both, and its fight power is that of the sums.
            Dictionary<CommonDefine.HeroProperty, int> all = info.CalculateMountAllProperty(star1, equip);
            // Star HP 1000 plus equipment HP 100 gives 1100; attack comes from the star side only.
            Assert.Equal(1100, all[CommonDefine.HeroProperty.HP]);
            Assert.Equal(150, all[CommonDefine.HeroProperty.Atk]);
            int fight = CommonDefine.ComputeFight(new Dictionary<CommonDefine.HeroProperty, int>
            {
                { CommonDefine.HeroProperty.HP, 1100 }, { CommonDefine.HeroProperty.Atk, 150 }
            });
            // A positive value rules out a match in which both sides are simply zero.
            Assert.True(fight > 0);
            Assert.Equal(fight, all[CommonDefine.HeroProperty.Fight]);
        }

        [Fact]
        public void ASlotOpensAtItsRequiredLevel()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => Mounts.mountBaseInfo != null, 10f));
            // The player's current level is used, so the test holds whatever level the fixture
            // logs in with.
            int level = ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).level;
            // Slot 1 needs exactly the current level, so it is reached; slot 2 needs one more, so
            // it is not.
            MountsTrain train = new MountsTrain { Slot1EquipId = 1, Slot1RequiredLevel = level, Slot2EquipId = 1, Slot2RequiredLevel = level + 1 };
            // Index 0 reads the Slot1 fields and index 1 reads the Slot2 fields.
            MountBaseInfo.MountEquipData reached = Mounts.mountBaseInfo.SelectMountEquip(train, 0);
            MountBaseInfo.MountEquipData above = Mounts.mountBaseInfo.SelectMountEquip(train, 1);
            Assert.True(reached.lvBl);
            Assert.False(above.lvBl);
            // openLv reports the required level even when the slot is locked.
            Assert.Equal(level + 1, above.openLv);
            // The slot index decides the type: 0 is Horsehair and 1 is Armor.
            Assert.Equal(MountBaseInfo.mountEquipType.Horsehair, reached.equipType);
            Assert.Equal(MountBaseInfo.mountEquipType.Armor, above.equipType);
            Assert.Equal(1, above.equip.ID);
        }

        [Fact]
        public void TheWindowRefusesAGradeWithSlotsUnwornOrAtTheLastGradeAndAStarAtTheLastStar()
        {
            GameFixture.LogIn();
            Assert.True(EngineLoop.RunUntil(() => Mounts.mountBaseInfo != null, 10f));
            Listener got = new Listener("mount", (int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_GET, NotifyTypes.TipsMessage);
            try
            {
                Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_MOUNT);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(MountWnd.NAME) && got.Has((int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_GET), 10f));
                // The right panel is driven directly with a hand-built MountBaseInfo, so no server
                // answer is involved in these refusals.
                UI_MountRightWnd right = BaseWnd.GetWndByName(MountWnd.NAME).WndRootGameobject.GetComponent<MountSceneWndComponent>().rightWnd;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(right.upgradeStarBtn).onClick != null, 10f));

                // Grade 0 with nothing worn: every slot must be worn first.
                MountBaseInfo info = new MountBaseInfo(new NGAckGetMountInfo { vecEquips = new byte[6] });
                right.SetMountRightData(info);
                UICamera.Tap(right.upgradeGradeBtn);
                // The last grade is the count of MountsTrain rows (two), whatever is worn.
                info.DWGrade = 2;
                UICamera.Tap(right.upgradeGradeBtn);
                // Star 1 reaches the count the star button compares with.
                info.DWStar = 1;
                right.SetMountRightData(info);
                UICamera.Tap(right.upgradeStarBtn);
                // The tips must come in tap order, one per tap, which also shows that no tap
                // showed a second tip.
                Assert.Equal(new object[] { "MountLackingEquip", "MountLevelMax", "MountStarMax" }, got.Bodies(NotifyTypes.TipsMessage));
            }
            finally
            {
                got.Remove();
                Game.GetUIManager().CloseWnd(MountWnd.NAME);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(MountWnd.NAME), 10f));
            }
        }
    }
}

/*
 * Hero features are driven end to end: each test logs in through GameFixture and waits on
 * EngineLoop until the hero list and the first-load data have arrived. It then sends requests
 * through the proxies or taps the real buttons with UICamera and City, and catches the answers
 * with a Listener that hears one event ID and, usually, NotifyTypes.ErrorCodeHandle. All tests
 * share the fixture's Role and change it only inside GameFixture.Store.Change, putting levels,
 * currencies, formation and skills back in finally blocks so later tests start from the same
 * heroes. OpenHeroScreen and CloseHeroScreen walk the main scene, the hero list and the hero
 * screen. LevelUp, SaveMainForm and SkillTreeAnswer each wrap a single request and return its
 * listener.
 */
using System.Collections.Generic;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using GameServerStandIn;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;
using HeroProperty = CommonDefine.HeroProperty;
using PropertyData = Assets.Scripts.View.UI.Hero.CalculateProperty.HeroPropertyData;

namespace SanGuo.Tests
{
    // Heroes. The hero list the login asks for, a level-up round trip, and the property and
    // fight-power sums the hero screens show. The main formation read and saved.
    [Collection("EngineLoop")]
    public class HeroTests
    {
        /// <summary>
        /// Every test begins here; other tests in the "EngineLoop" collection do not run alongside
        /// these ones, so the shared loop and role are not touched in parallel.
        /// </summary>
        static HeroProxy Proxy()
        {
            GameFixture.LogIn();
            // The cast assumes whatever is registered under HeroProxy.NAME is a HeroProxy;
            // anything else throws InvalidCastException here rather than failing an assert later.
            HeroProxy proxy = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            // The login's first-load requests answered, so no other answer's error code mixes in.
            Assert.True(EngineLoop.RunUntil(() => proxy.HasAckHeroList && PlayerProxy.allInitDataLoaded, 10f));
            return proxy;
        }

        /// <summary>
        /// The hero's level-up answer (or its error code) after the hero screen's level-up panel's
        /// one-level (maxLv 0) or as-far-as-it-goes (1) button, with the role's level set for the
        /// request and put back after it.
        /// </summary>
        static Listener LevelUp(ulong uid, int maxLv, int roleLevel)
        {
            Role role = GameFixture.Role();
            // The role's level before the call, kept so the finally block can restore it whatever
            // happens in between.
            int level = role.Level;
            // Created before any tap so that an answer arriving during the taps is not missed. It
            // hears either the level-up answer or an error notification, whichever comes first,
            // and callers tell them apart by Heard[0].ID.
            Listener listener = new Listener("HeroTests", UIEvent.NGAckHeroLevelUp, NotifyTypes.ErrorCodeHandle);
            // The role's level is the cap the level-up is checked against. With a hero at level 7,
            // a roleLevel of 12 leaves five levels of room, while a roleLevel of 7 gets
            // ErrHeroLevelCap (see LevelUpIsRefusedAtTheRoleLevelOrWithoutCrystals).
            GameFixture.Store.Change(() => role.Level = roleLevel);
            try
            {
                UI_CurrentHeroInfo info = OpenHeroScreen(uid).currentHeroInfo;
                // Tapping before the button's click handler is wired would do nothing, so the wait
                // is for onClick, not for the button's existence.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(info.upgradeBtn).onClick != null, 10f));
                UICamera.Tap(info.upgradeBtn);
                UI_UpgradeLevelWnd panel = info.heroUpgradeLevelWnd;
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(panel.upOneBtn).onClick != null, 10f));
                // A maxLv of 0 taps the one-level button; any other value, not just 1, taps the
                // as-far-as-it-goes button.
                UICamera.Tap(maxLv == 0 ? panel.upOneBtn : panel.upMaxBtn);
                // Only the first notification is awaited; anything heard after it is neither
                // waited for nor checked.
                Assert.True(EngineLoop.RunUntil(() => listener.Heard.Count > 0, 10f));
            }
            finally
            {
                // Closing runs even when an assert above fails, so the next test starts from the
                // main scene; the role's level is restored only after the screens are shut.
                CloseHeroScreen();
                GameFixture.Store.Change(() => role.Level = level);
                // Removed so that notifications from later tests do not pile up in this listener;
                // Heard keeps what arrived before removal and is what the caller reads.
                listener.Remove();
            }
            return listener;
        }

        [Fact]
        public void HeroListArrivesWithTheRoleHeroesInTheFormation()
        {
            HeroProxy proxy = Proxy();
            Role role = GameFixture.Role();
            // Compares the dictionary's enumeration order as well as its contents: the three hero
            // IDs must come out in ascending order.
            Assert.Equal(new ulong[] { 101, 102, 103 }, new List<ulong>(proxy.HeroDataDic.Keys).ToArray());
            // Each unit the fight side holds in the role's formation must match the client's hero
            // in level and hit points, and be flagged as in the main formation.
            foreach (FormationUnit unit in role.Formation)
            {
                RecruitHero hero = proxy.GetRecruitHero(unit.Tid);
                Assert.Equal(unit.Level, hero.Level);
                // The unit's Hp is cast to int to compare with the hero row's HP; a fractional
                // value would be truncated.
                Assert.Equal((int)unit.Hp, hero.HeroDB.HP);
                Assert.True(hero.MainEmbattleBL);
            }
            // Three heroes in the formation, matching the three places
            // FormationIsReadAndSavedWithTheHeroPlaces restores in its finally block.
            Assert.Equal(3, proxy.EmbattleHero.Count);
        }

        [Fact]
        public void LevelUpRaisesTheHeroOneLevelForItsCrystals()
        {
            HeroProxy proxy = Proxy();
            Role role = GameFixture.Role();
            RecruitHero hero = proxy.GetRecruitHero(102);
            // Level, crystals and hit points are read before the request so the assertions can
            // compare the values before and after.
            uint level = hero.Level;
            uint soul = role.Soul;
            int hp = hero.HeroProperty[HeroProperty.HP].AllProperty;

            // The role's level is set five above the hero's so the cap cannot refuse, and maxLv 0
            // asks for a single level.
            Listener answer = LevelUp(102, 0, (int)level + 5);

            // The first thing heard must be the level-up answer itself, not an error notification.
            Assert.Equal(UIEvent.NGAckHeroLevelUp, answer.Heard[0].ID);
            Assert.Equal(level + 1, proxy.GetRecruitHero(102).Level);
            // The crystals the client counts for the step: the level's exp need over the exp a crystal gives.
            int need = DBStore.instance.getHeroExpbyExpIndexAndLevel(hero.HeroDB.ExpIndex, (int)level).Exp;
            int crystal = int.Parse(DBStore.instance.getRoleBase(62).Value);
            Assert.Equal(soul - (uint)((need + crystal - 1) / crystal), role.Soul);
            // Hit points grow by the star's growth times the growth factor for each level.
            HeroStar star = DBStore.instance.getHeroStarbyHeroIDAndStar(102, hero.Star);
            // The reference value comes from before the request, and the new value is read through
            // GetRecruitHero afresh. One level adds HpGrowth × factor: with a growth of 3 and a
            // factor of 10, 480 becomes 510.
            Assert.Equal(hp + star.HpGrowth * DBStore.instance.getHeroBase(1).Value, proxy.GetRecruitHero(102).HeroProperty[HeroProperty.HP].AllProperty);
            // The fight side's formation unit must carry the same level as the client's hero after
            // the round trip.
            Assert.Equal(role.Formation.Find(u => u.Tid == 102).Level, proxy.GetRecruitHero(102).Level);
        }

        [Fact]
        public void LevelUpIsRefusedAtTheRoleLevelOrWithoutCrystals()
        {
            HeroProxy proxy = Proxy();
            Role role = GameFixture.Role();
            uint level = proxy.GetRecruitHero(103).Level;
            uint soul = role.Soul;

            // Role level equal to the hero's level leaves no room, so even the as-far-as-it-goes
            // button (maxLv 1) is refused.
            Listener capped = LevelUp(103, 1, (int)level);
            Assert.Equal(NotifyTypes.ErrorCodeHandle, capped.Heard[0].ID);
            // The error notification's Body carries the handler's code as an int, hence the cast
            // on the expected constant.
            Assert.Equal((int)HeroHandlers.ErrHeroLevelCap, capped.Heard[0].Body);

            // Zero crystals is set inside Store.Change, and the finally block puts the saved
            // amount back even if the refusal is not heard.
            GameFixture.Store.Change(() => role.Soul = 0);
            try
            {
                // The role's level is one above the hero's, so the cap leaves a level of room and
                // only the empty crystal count can refuse.
                Listener poor = LevelUp(103, 0, (int)level + 1);
                Assert.Equal((int)HeroHandlers.ErrSoulShort, poor.Heard[0].Body);
            }
            finally
            {
                GameFixture.Store.Change(() => role.Soul = soul);
            }
            // Neither refusal may move the hero's level.
            Assert.Equal(level, proxy.GetRecruitHero(103).Level);
        }

        [Fact]
        public void PropertyAndFightPowerAreSummedFromTheTables()
        {
            HeroProxy proxy = Proxy();
            RecruitHero hero = proxy.GetRecruitHero(101);
            Hero row = DBStore.instance.getHero(101);
            HeroStar star = DBStore.instance.getHeroStarbyHeroIDAndStar(101, hero.Star);
            int level = (int)hero.Level;

            // Base value of the hero row plus star growth times the growth factor per level.
            Dictionary<HeroProperty, PropertyData> property = CalculateProperty.GetInstance().HeroProperty(101, hero.Star, level);
            // The base value plus growth times factor times level: a row HP of 500, a growth of 3,
            // a factor of 10 and level 4 give 500 + 3 × 10 × 4 = 620. Atk and DEF follow the same
            // pattern with their own growths and factors.
            Assert.Equal(row.HP + star.HpGrowth * DBStore.instance.getHeroBase(1).Value * level, property[HeroProperty.HP].AllProperty);
            Assert.Equal(row.Atk + star.PatkGrowth * DBStore.instance.getHeroBase(2).Value * level, property[HeroProperty.Atk].AllProperty);
            Assert.Equal(row.DEF + star.PdefGrowth * DBStore.instance.getHeroBase(3).Value * level, property[HeroProperty.DEF].AllProperty);
            // Speed has no growth term, so the row's value must come out unchanged at any level.
            Assert.Equal(row.Speed, property[HeroProperty.Speed].AllProperty);

            // Fight power: each property times its factor in the hero base table; no other system adds.
            Dictionary<HeroProperty, PropertyData> none = new Dictionary<HeroProperty, PropertyData>();
            Dictionary<HeroProperty, int> all = CalculateProperty.GetInstance().NewCalculateAllProperty(101, hero.HeroProperty, none,
                none, none, none, none, none, none, none, none, none, none, none);
            // Fight power uses each property's ABSProperty, not AllProperty, weighted by six
            // consecutive rows of the hero base table, one row per property.
            int fight = hero.HeroProperty[HeroProperty.HP].ABSProperty * DBStore.instance.getHeroBase(6).Value
                + hero.HeroProperty[HeroProperty.Atk].ABSProperty * DBStore.instance.getHeroBase(7).Value
                + hero.HeroProperty[HeroProperty.DEF].ABSProperty * DBStore.instance.getHeroBase(8).Value
                + hero.HeroProperty[HeroProperty.Matk].ABSProperty * DBStore.instance.getHeroBase(9).Value
                + hero.HeroProperty[HeroProperty.MDEF].ABSProperty * DBStore.instance.getHeroBase(10).Value
                + hero.HeroProperty[HeroProperty.Speed].ABSProperty * DBStore.instance.getHeroBase(11).Value;
            Assert.Equal(fight, all[HeroProperty.Fight]);
            // With every other source empty, the total HP must equal the hero's own AllProperty.
            Assert.Equal(hero.HeroProperty[HeroProperty.HP].AllProperty, all[HeroProperty.HP]);
        }
        /// <summary>
        /// The formation answer (or the error code) after saving the six places as the embattle
        /// windows do.
        /// </summary>
        static Listener SaveMainForm(params ulong[] ids)
        {
            // The formation answer's ID is a protocol enum and is cast to the int the listener
            // takes; refusals arrive as ErrorCodeHandle instead.
            Listener listener = new Listener("HeroTests", (int)NET_ID_DEFINE.ID.AckHeroSaveCamp, NotifyTypes.ErrorCodeHandle);
            try
            {
                // The six IDs fill the six places in order, and 0 leaves a place empty.
                EmbattleProxy.SendNewSaveFrom(ids, 0, EmbattleProxy.EmbattleType.kMainFormId);
                Assert.True(EngineLoop.RunUntil(() => listener.Heard.Count > 0, 10f));
            }
            finally
            {
                listener.Remove();
            }
            return listener;
        }

        [Fact]
        public void FormationIsReadAndSavedWithTheHeroPlaces()
        {
            HeroProxy heroes = Proxy();
            EmbattleProxy embattle = (EmbattleProxy)Facade.Instance.RetrieveProxy(EmbattleProxy.NAME);
            Role role = GameFixture.Role();

            // This listener hears only the formation answer, not error codes, so a refusal here
            // shows up as a timeout on the wait below.
            Listener read = new Listener("HeroTests", (int)NET_ID_DEFINE.ID.AckMatrixForm);
            EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kMainFormId);
            Assert.True(EngineLoop.RunUntil(() => read.Heard.Count > 0, 10f));
            read.Remove();
            // id1 to id3 are the first three places, which the login formation fills with 101, 102
            // and 103.
            Assert.Equal(101ul, embattle.MainEmbattle.heros.id1);
            Assert.Equal(102ul, embattle.MainEmbattle.heros.id2);
            Assert.Equal(103ul, embattle.MainEmbattle.heros.id3);

            try
            {
                // Places are counted from 1: 103 goes into place 2 and 101 into place 4, and 102
                // is left out.
                Listener saved = SaveMainForm(0, 103, 0, 101, 0, 0);
                Assert.Equal((int)NET_ID_DEFINE.ID.AckHeroSaveCamp, saved.Heard[0].ID);
                Assert.Equal(103ul, embattle.MainEmbattle.heros.id2);
                // Each hero's ServerInfo.pos must match the place it was saved in.
                Assert.Equal(2, heroes.GetRecruitHero(103).ServerInfo.pos);
                Assert.Equal(4, heroes.GetRecruitHero(101).ServerInfo.pos);
                Assert.False(heroes.GetRecruitHero(102).MainEmbattleBL);
                Assert.Equal(2, heroes.EmbattleHero.Count);
                // The fight reads the saved order.
                Assert.Equal(new uint[] { 103, 101 }, role.Formation.ConvertAll(u => u.Tid).ToArray());

                // The same hero in two places is refused.
                Listener twice = SaveMainForm(101, 101, 0, 0, 0, 0);
                Assert.Equal((int)HeroHandlers.ErrFormHero, twice.Heard[0].Body);
                // An ID with no recruited hero is refused with the same code.
                Listener unknown = SaveMainForm(101, 999, 0, 0, 0, 0);
                Assert.Equal((int)HeroHandlers.ErrFormHero, unknown.Heard[0].Body);
                // Both refusals must leave the saved two-hero formation as it was.
                Assert.Equal(2, heroes.EmbattleHero.Count);
            }
            finally
            {
                // Puts the login formation back even when an assert fails; its answer is not
                // checked here but by the two assertions after the block.
                SaveMainForm(101, 102, 103, 0, 0, 0);
            }
            Assert.Equal(new uint[] { 101, 102, 103 }, role.Formation.ConvertAll(u => u.Tid).ToArray());
            Assert.Equal(3, heroes.EmbattleHero.Count);
        }
        /// <summary>
        /// The skill tree after a request, as the skill window's calls send them.
        /// </summary>
        static Listener SkillTreeAnswer(System.Action send)
        {
            // Hears the skill window's completion message or an error notification, whichever
            // comes first.
            Listener listener = new Listener("HeroTests", WndMsgID.WND_MSG_GET_CURSKILL_COMPLETE, NotifyTypes.ErrorCodeHandle);
            try
            {
                // The request is sent only after the listener is registered, so a fast answer is
                // still caught.
                send();
                Assert.True(EngineLoop.RunUntil(() => listener.Heard.Count > 0, 10f));
            }
            finally
            {
                listener.Remove();
            }
            return listener;
        }

        [Fact]
        public void SkillTreeArrivesAndALearntPositionOpensTheNext()
        {
            // Called only for the login and the first-load wait; the hero proxy itself is not used
            // here.
            Proxy();
            SkillTreeProxy tree = (SkillTreeProxy)Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME);
            Role role = GameFixture.Role();
            // The tree is reset first so the test starts with nothing learnt, whatever earlier
            // runs left behind.
            SkillTreeAnswer(() => SkillTreeProxy.SendResetRoleSkills());
            SkillTreeAnswer(() => tree.SendReqRoleSkills(0));
            Assert.True(tree.isRecvData);
            int points = tree.giftPointCount;
            // The gift points the tree shows must equal the role's skill points.
            Assert.Equal((int)role.SkillPoints, points);
            // Before learning anything, position 1 is open and position 2 is closed.
            Assert.Equal(SkillTreeProxy.RoleSkill.OpenSate.OPEN, tree.roleSkillDic[1].openSate);
            Assert.Equal(SkillTreeProxy.RoleSkill.OpenSate.CLOSE, tree.roleSkillDic[2].openSate);
            // Slots open by the role's level (1 here).
            Assert.Equal(SkillTreeProxy.RoleEqSkill.OpenSate.OPEN, tree.roleEqSkillDic[1].openSate);
            Assert.Equal(SkillTreeProxy.RoleEqSkill.OpenSate.CLOSE, tree.roleEqSkillDic[2].openSate);
            try
            {
                // Learning position 1 at level 1, with the first equipped slot filled and the
                // other three left empty.
                List<NGTRoleSkill> learnt = new List<NGTRoleSkill> { new NGTRoleSkill { pos = 1, level = 1 } };
                // Sending the unchanged point count is refused: the count sent must already have
                // the spent point taken off.
                Listener wrong = SkillTreeAnswer(() => SkillTreeProxy.SendUpdateRoleSkills(learnt, new List<byte> { 1, 0, 0, 0 }, points));
                Assert.Equal((int)HeroHandlers.ErrSkillPoints, wrong.Heard[0].Body);

                // With one point taken off, the same request is accepted.
                SkillTreeAnswer(() => SkillTreeProxy.SendUpdateRoleSkills(learnt, new List<byte> { 1, 0, 0, 0 }, points - 1));
                Assert.Equal(points - 1, tree.giftPointCount);
                // The learnt position becomes active, position 2 opens because of it, and equipped
                // slot 1 shows as filled.
                Assert.Equal(SkillTreeProxy.RoleSkill.OpenSate.ACTIVE, tree.roleSkillDic[1].openSate);
                Assert.Equal(SkillTreeProxy.RoleSkill.OpenSate.OPEN, tree.roleSkillDic[2].openSate);
                Assert.Equal(SkillTreeProxy.RoleEqSkill.OpenSate.FILL, tree.roleEqSkillDic[1].openSate);
            }
            finally
            {
                // The reset in the finally block returns the spent point whether or not the
                // asserts passed.
                SkillTreeAnswer(() => SkillTreeProxy.SendResetRoleSkills());
            }
            Assert.Equal(points, tree.giftPointCount);
        }
        /// <summary>
        /// The hero screen on a hero, as a player reaches it: the main scene's hero button opens the
        /// hero list, whose hero slot opens the screen.
        /// </summary>
        internal static HeroSceneWndComponent OpenHeroScreen(ulong uid)
        {
            UIManager ui = Game.GetUIManager();
            MainSceneWndComponent main = ((MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME)).mMainSceneWndComp;
            // The hero button must already be active, so the caller must be in the main scene.
            Assert.True(main.heroBtn.activeInHierarchy);
            UICamera.Tap(main.heroBtn);
            Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(AllHeroWnd.NAME), 10f));
            GameObject list = BaseWnd.GetWndByName(AllHeroWnd.NAME).WndRootGameobject;
            UI_FragmentHeroItem slot = null;
            // The slot is assigned inside the predicate so the match escapes the lambda. The
            // search is repeated each frame because the list fills over several frames, and only
            // an active slot with an icon and the wanted uid counts.
            Assert.True(EngineLoop.RunUntil(() => (slot = System.Array.Find(list.GetComponentsInChildren<UI_FragmentHeroItem>(),
                s => s.heroIcon && (ulong)s.uid == uid && s.gameObject.activeInHierarchy)) != null, 10f));
            UICamera.Tap(slot.gameObject);
            // Waits for the hero screen to open and for the hero list to close, since both happen
            // on one tap.
            Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroSceneWnd.NAME) && !ui.IsWndOpen(AllHeroWnd.NAME), 10f));
            return ((HeroSceneWnd)Facade.Instance.RetrieveMediator(HeroSceneWnd.NAME)).mHeroSceneWndComp;
        }

        /// <summary>
        /// The hero screen's close button leads back to the hero list, whose close button leads back
        /// to the main scene.
        /// </summary>
        internal static void CloseHeroScreen()
        {
            UIManager ui = Game.GetUIManager();
            // The hero screen's close button is tapped only when that screen is open; either way,
            // the list must be open afterwards.
            if (ui.IsWndOpen(HeroSceneWnd.NAME))
            {
                UICamera.Tap(((HeroSceneWnd)Facade.Instance.RetrieveMediator(HeroSceneWnd.NAME)).mHeroSceneWndComp.close);
            }
            Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(AllHeroWnd.NAME), 10f));
            UICamera.Tap(BaseWnd.GetWndByName(AllHeroWnd.NAME).WndRootGameobject.GetComponent<UI_AllHeroWnd>().close);
            // Done only when both windows are shut and the fixture reports the main scene.
            Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(HeroSceneWnd.NAME) && !ui.IsWndOpen(AllHeroWnd.NAME) && GameFixture.InMainScene(), 10f));
        }

        [Fact]
        public void AJobFilterTappedWhileTheHeroListStillFillsItsRowShowsEachSlotOnce()
        {
            Proxy();
            UIManager ui = Game.GetUIManager();
            MainSceneWndComponent main = ((MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME)).mMainSceneWndComp;
            UICamera.Tap(main.heroBtn);
            Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(AllHeroWnd.NAME), 10f));
            UI_AllHeroWnd list = BaseWnd.GetWndByName(AllHeroWnd.NAME).WndRootGameobject.GetComponent<UI_AllHeroWnd>();
            try
            {
                // The row makes its slots a frame each; the attack filter is tapped as soon as it takes taps.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(list.atkTypeBtn.gameObject).onClick != null, 10f));
                UICamera.Tap(list.atkTypeBtn.gameObject);
                // One second lets the row finish filling, so that slots made after the filter tap
                // are counted too.
                EngineLoop.RunSeconds(1f);
                // Five slots a row, the attacker 102 alone shown.
                UI_FragmentHeroItem[] slots = list.TestsWrap.transform.GetChild(0).Find("Item").GetComponentsInChildren<UI_FragmentHeroItem>(true);
                Assert.Equal(5, slots.Length);
                // Exactly one slot may be active; a slot shown twice or left visible by the filter
                // would break Assert.Single.
                UI_FragmentHeroItem shown = Assert.Single(System.Array.FindAll(slots, s => s.gameObject.activeInHierarchy));
                Assert.Equal(102, shown.uid);
            }
            finally
            {
                UICamera.Tap(list.close);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(AllHeroWnd.NAME) && GameFixture.InMainScene(), 10f));
            }
        }

        /// <summary>A window's button (by its path) tapped once the window is up and the button wired.</summary>
        static void Confirm(string wnd, string yes)
        {
            GameObject button = null;
            // The predicate is checked every frame until the window is open and the button at that
            // path has its click handler wired, and it keeps the button it found.
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(wnd)
                && (button = City.Wnd(wnd).transform.Find(yes).gameObject) != null && UIEventListener.Get(button).onClick != null, 10f));
            UICamera.Tap(button);
        }

        [Fact]
        public void TheStarButtonSpendsTheFragmentsOnASecondStarAndTheRebirthGivesTheLevelsCrystalsBack()
        {
            HeroProxy proxy = Proxy();
            Role role = GameFixture.Role();
            PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
            // The fragment item ID for hero 101 comes from the handlers, not from the tables.
            uint frag = HeroGrowthHandlers.Frag(101);
            // The bag must show ten fragments, the cost of the next star according to the star bar
            // checked below.
            Assert.True(EngineLoop.RunUntil(() => bag.GetItemNum(frag) == 10, 10f));
            // Hero 101 is raised to level 3 if it is below it, so the rebirth has levels to give
            // back; maxLv 1 with a role level of 3.
            if (proxy.GetRecruitHero(101).Level < 3)
            {
                LevelUp(101, 1, 3);
            }
            uint level = proxy.GetRecruitHero(101).Level;
            uint diamond = role.Diamond;
            // Hears error codes only, and is registered before any taps so that the diamond
            // refusal further down is caught.
            Listener refused = new Listener("HeroTests", NotifyTypes.ErrorCodeHandle);
            try
            {
                // Hero 101's star bar shows the ten fragments its next star takes; the star button asks to
                // confirm their cost, whose yes spends them on the second star.
                UI_CurrentHeroInfo info = OpenHeroScreen(101).currentHeroInfo;
                // The bar reads fragments held over fragments needed.
                Assert.Equal("[b]10/10", info.starLab.text);
                City.Press(info.starBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(TipsConsumWnd.NAME), 10f));
                // The cost window lists a single cost icon, for the fragments.
                Assert.Single(City.Wnd(TipsConsumWnd.NAME).transform.Find("Consum").GetComponentsInChildren<UIIconManager>());
                Confirm(TipsConsumWnd.NAME, "YesBtn");
                // After the star, the bar counts toward the next star's twenty fragments from
                // zero.
                Assert.True(EngineLoop.RunUntil(() => proxy.GetRecruitHero(101).Star == 2 && info.starLab.text == "[b]0/20", 10f));
                Assert.Equal(0u, bag.GetItemNum(frag));
                // The role's own hero record must carry the new star as well.
                Assert.Equal(2u, role.Heroes.Find(h => h.Tid == 101).Star);

                // The rebirth without the diamonds it costs is refused, and the hero keeps its level.
                GameObject rebirth = info.transform.Find("HeroWnd/CurrentHero/Anchor/RebirthBtn").gameObject;
                // One diamond short of the rebirth price.
                GameFixture.Store.Change(() => role.Diamond = HeroGrowthHandlers.RebirthDiamond - 1);
                City.Press(rebirth);
                // The rebirth takes two confirmations: the rebirth window's button, then the
                // confirmation window's first button.
                Confirm(HeroRebirthWnd.NAME, "RebirthBtn");
                Confirm(PlayerTIPConfirmationWnd.NAME, "Btn1");
                Assert.True(EngineLoop.RunUntil(() => refused.Heard.Count > 0, 10f));
                Assert.Equal((int)HeroGrowthHandlers.ErrDiamondShort, refused.Heard[0].Body);
                Assert.Equal(level, proxy.GetRecruitHero(101).Level);

                // With them, the hero goes back to level 1 and the crystals its levels took come back as exp items.
                GameFixture.Store.Change(() => role.Diamond = diamond);
                // The rebirth window is still open after the refusal, so its button is confirmed
                // again without pressing the hero screen's rebirth button.
                Confirm(HeroRebirthWnd.NAME, "RebirthBtn");
                Confirm(PlayerTIPConfirmationWnd.NAME, "Btn1");
                // Waits for level 1, the gift window being open and the rebirth window being
                // closed, all in the same frame.
                Assert.True(EngineLoop.RunUntil(() => proxy.GetRecruitHero(101).Level == 1 && Game.GetUIManager().IsWndOpen(PlayerShowGetGiftAllWnd.NAME)
                    && !Game.GetUIManager().IsWndOpen(HeroRebirthWnd.NAME), 10f));
                // The exp-item count the handlers give back for the levels the hero held before
                // the rebirth.
                int exp = (int)HeroGrowthHandlers.RecycleExp(level);
                Transform gains = City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Gift");
                // The first gift slot is shown a frame or more after the window opens.
                Assert.True(EngineLoop.RunUntil(() => gains.Find("0").gameObject.activeSelf, 10f));
                // The first gift slot's outData must hold the same count.
                Assert.Equal(exp, gains.Find("0/BtnIcon").GetComponent<UIIconManager>().outData);
                City.Press(City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Close").gameObject);
                // The exp items reach the bag by the time the gift window is closed and the bag
                // updates.
                Assert.True(EngineLoop.RunUntil(() => bag.GetItemCountByID((int)HeroGrowthHandlers.ExpItem) == exp, 10f));
                // The price is charged once: the refusal took nothing.
                Assert.Equal(diamond - HeroGrowthHandlers.RebirthDiamond, role.Diamond);
                // The fight side's formation unit drops to level 1 with the hero.
                Assert.Equal(1u, role.Formation.Find(u => u.Tid == 101).Level);
            }
            finally
            {
                refused.Remove();
                // Max keeps at least the after-rebirth amount: starting with 500 and a price of
                // 100, a failure after the short-diamond step still leaves 400.
                GameFixture.Store.Change(() => role.Diamond = System.Math.Max(role.Diamond, diamond - HeroGrowthHandlers.RebirthDiamond));
                Game.GetUIManager().CloseWnd(PlayerShowGetGiftAllWnd.NAME);
                Game.GetUIManager().CloseWnd(HeroRebirthWnd.NAME);
                CloseHeroScreen();
            }
        }

        [Fact]
        public void AHeroStarredUpToItsTopStarShowsTheSoulButtonWhoseWindowRaisesItsSoulForItsFragments()
        {
            HeroProxy proxy = Proxy();
            Role role = GameFixture.Role();
            PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
            // SoulHero is the hero the handlers give a soul, and its fragments pay for both the
            // stars and the soul.
            uint frag = HeroGrowthHandlers.Frag(HeroGrowthHandlers.SoulHero);
            UIManager ui = Game.GetUIManager();
            try
            {
                // Hero 103's star button, each star's cost confirmed, takes it star by star to its top star.
                UI_CurrentHeroInfo info = OpenHeroScreen(HeroGrowthHandlers.SoulHero).currentHeroInfo;
                RecruitHero hero = proxy.GetRecruitHero(HeroGrowthHandlers.SoulHero);
                // One press per missing star: from star 1 to a top star of 3 takes two presses.
                for (uint star = hero.Star; star < HeroGrowthHandlers.TopStar; star++)
                {
                    City.Press(info.starBtn);
                    Confirm(TipsConsumWnd.NAME, "YesBtn");
                    // The wait runs within the same pass of the loop, so the star it captures is
                    // the current one. It also waits for the cost window to close so the next
                    // Confirm does not find the old window.
                    Assert.True(EngineLoop.RunUntil(() => proxy.GetRecruitHero(HeroGrowthHandlers.SoulHero).Star == star + 1 && !ui.IsWndOpen(TipsConsumWnd.NAME), 10f));
                }
                // There the star button gives way to the soul button, which shows the soul's level.
                Assert.True(EngineLoop.RunUntil(() => info.heroSoulBtn.activeSelf && !info.starBtn.activeSelf, 10f));
                // The label is the language text followed by a space and the soul's level, 0
                // before any level.
                Assert.Equal(Game.GetLanguageByKey("HeroSoulShow001") + " 0", info.heroSoulBtn.transform.Find("Label").GetComponent<UILabel>().text);
                // The fragments left after the stars are exactly what the soul's first level
                // costs.
                Assert.Equal(HeroGrowthHandlers.SoulStones[1], bag.GetItemNum(frag));

                // Its window lists the soul at level 0 of 2 with the fragments its next level takes; the soul's
                // button spends them on level 1, which the row and the window's soul level show.
                City.Press(info.heroSoulBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroSoulWnd.NAME), 10f));
                HeroSoulWndComponent soul = City.Wnd(HeroSoulWnd.NAME).GetComponent<HeroSoulWndComponent>();
                Transform row = soul.PUIWC.transform.GetChild(0);
                UILabel level = row.Find("Level").GetComponent<UILabel>();
                // The row's level reads current over highest, 0 of 2.
                Assert.Equal("[b]0/2", level.text);
                // The row's fragment count shows the next level's cost.
                Assert.Equal("[b]" + HeroGrowthHandlers.SoulStones[1], row.Find("DebrisNum").GetComponent<UILabel>().text);
                City.Press(row.Find("Btn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => level.text == "[b]1/2", 10f));
                // The window's soul level ends with the language text and the new level; EndsWith
                // allows for any text before it.
                Assert.EndsWith(Game.GetLanguageByKey("Upgrade000002") + "1", soul.heroSoulLv.text);
                Assert.Equal(0u, bag.GetItemNum(frag));
                // The role's hero record holds the soul's level under the Soul key.
                Assert.Equal(1u, role.Heroes.Find(h => h.Tid == HeroGrowthHandlers.SoulHero).Souls[HeroGrowthHandlers.Soul]);
                City.Press(soul.closeBtn);
                Assert.True(EngineLoop.RunUntil(() => !ui.IsWndOpen(HeroSoulWnd.NAME), 10f));
            }
            finally
            {
                // The windows are closed before leaving the hero screen, so CloseHeroScreen finds
                // only the hero screen and the list.
                ui.CloseWnd(TipsConsumWnd.NAME);
                ui.CloseWnd(HeroSoulWnd.NAME);
                CloseHeroScreen();
            }
        }

        [Fact]
        public void TheHeroScreensBreakThroughSkillArmsAwakeAndSkinButtonsRaiseTheHeroes()
        {
            HeroProxy proxy = Proxy();
            Role role = GameFixture.Role();
            // Silver and diamonds are saved for the spending checks, and diamonds are also put
            // back in the finally block.
            uint silver = role.Silver, diamond = role.Diamond;
            UIManager ui = Game.GetUIManager();
            // Hears error codes only, and the same listener serves every refusal below.
            Listener refused = new Listener("HeroTests", NotifyTypes.ErrorCodeHandle);
            try
            {
                // The equipment tab's break-through button takes hero 102 to rank 1: its name turns green, "+1";
                // the rank-up popup shows a second later, closed by its button.
                HeroSceneWndComponent comp = OpenHeroScreen(102);
                UI_CurrentHeroInfo info = comp.currentHeroInfo;
                City.Press(comp.equipTypeBtn);
                City.Press(comp.heroEquip.breakBtn);
                string name = Game.GetLanguageByKey(proxy.GetRecruitHero(102).NAMEID);
                Assert.True(EngineLoop.RunUntil(() => proxy.GetRecruitHero(102).EvolutionID == 1
                    && info.name.text == "[b]" + CommonDefine.NameColor(1, name + " +1") + "[-]", 10f));
                // The popup must be both registered as open and active in the scene.
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(UpgradeWnd.NAME) && City.Wnd(UpgradeWnd.NAME).activeSelf, 10f));
                City.Press(City.Wnd(UpgradeWnd.NAME).GetComponent<UI_UpgradeWnd>().closeBtn);
                // Its close button shuts the popup within the same tap, with no wait.
                Assert.False(ui.IsWndOpen(UpgradeWnd.NAME));

                // The skill tab's row button raises the gift one level for its silver (refused short of it);
                // the auto button raises it as far as its levels go.
                City.Press(comp.skillTypeBtn);
                UILabel gift = comp.heroSkillwnd.skillLevelLabels[0];
                // The gift starts at level 0.
                Assert.Equal("0", gift.text);
                // One silver short of level 1's cost.
                GameFixture.Store.Change(() => role.Silver = HeroGrowthHandlers.GiftSilver[1] - 1);
                City.Press(comp.heroSkillwnd.upgradeBtns[0]);
                Assert.True(EngineLoop.RunUntil(() => refused.Heard.Count > 0, 10f));
                Assert.Equal((int)HeroGrowthHandlers.ErrSilverShort, refused.Heard[0].Body);
                // Cleared so that the arms refusal further down is read from Heard[0] and not
                // mistaken for this one.
                refused.Heard.Clear();
                // Restores the saved silver before the real level-up.
                GameFixture.Store.Change(() => role.Silver = silver);
                City.Press(comp.heroSkillwnd.upgradeBtns[0]);
                Assert.True(EngineLoop.RunUntil(() => gift.text == "1", 10f));
                City.Press(comp.heroSkillwnd.autoUpgradeBtn);
                // The auto button takes the gift to level 2, the top of its levels here.
                Assert.True(EngineLoop.RunUntil(() => gift.text == "2", 10f));

                // The arms panel: its level-up is refused without the stones, and with them raises the arms to level 2.
                City.Press(info.transform.Find("HeroWnd/Anchor/ArmsBtn").gameObject);
                // The arms panel lives under the hero info's parent, not under the info itself.
                UI_HeroArmsWnd arms = info.transform.parent.Find("HeroArmsAnchor/HeroArmsWnd").GetComponent<UI_HeroArmsWnd>();
                // The arms start at level 1.
                Assert.Equal("[b]1", arms.levelLabel.text);
                City.Press(arms.upgradeBtn);
                Assert.True(EngineLoop.RunUntil(() => refused.Heard.Count > 0, 10f));
                Assert.Equal((int)HeroGrowthHandlers.ErrItemShort, refused.Heard[0].Body);
                // Ten stones are added directly to the role's bag, and the upgrade must use all of
                // them.
                GameFixture.Store.Change(() => ShopHandlers.AddToBag(role, HeroGrowthHandlers.ArmsStone, 10));
                City.Press(arms.upgradeBtn);
                Assert.True(EngineLoop.RunUntil(() => arms.levelLabel.text == "[b]2" && ui.IsWndOpen(HeroArmsUpGradeWnd.NAME), 10f));
                Assert.Equal(0u, ShopHandlers.BagCount(role, HeroGrowthHandlers.ArmsStone));
                // Tapping the popup's background closes it.
                City.Press(City.Wnd(HeroArmsUpGradeWnd.NAME).transform.Find("BG").gameObject);

                // Its skill button lists the skills level 2 opens; the second one's select button picks it.
                City.Press(arms.skillBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroArmsSkillSelWnd.NAME), 10f));
                // The child named "2" in the skill list, the second skill that level 2 opens.
                Transform second = City.Wnd(HeroArmsSkillSelWnd.NAME).transform.Find("SkillPar/SkillScroll/2");
                Assert.True(second.Find("SelBtn").gameObject.activeSelf);
                City.Press(second.Find("SelBtn").gameObject);
                // The pick is done when the hero's arms carry skill 2 and the select window has
                // closed.
                Assert.True(EngineLoop.RunUntil(() => proxy.GetRecruitHero(102).GetHeroArms.GetArmsSkillID == 2 && !ui.IsWndOpen(HeroArmsSkillSelWnd.NAME), 10f));

                // The talent tab's button opens the talent window: its level-up button raises the talent for its
                // silver (refused short of it); its awake button opens the awakening window, whose button awakens
                // the hero for its silver.
                City.Press(comp.talentBtn);
                City.Press(comp.heroTalentWnd.talentBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroTalentWnd.NAME), 10f));
                HeroTalentWndComponent talent = City.Wnd(HeroTalentWnd.NAME).GetComponent<HeroTalentWndComponent>();
                Assert.Equal("0", talent.talentLevelLabel.text);
                // The silver left after the two gift levels, put back after the refusal.
                uint left = role.Silver;
                refused.Heard.Clear();
                // One silver short of the talent's level-1 cost, and Heard was just cleared so
                // Heard[0] is this refusal.
                GameFixture.Store.Change(() => role.Silver = HeroGrowthHandlers.TalentSilver[1] - 1);
                City.Press(talent.levelUpBtn);
                Assert.True(EngineLoop.RunUntil(() => refused.Heard.Count > 0, 10f));
                Assert.Equal((int)HeroGrowthHandlers.ErrSilverShort, refused.Heard[0].Body);
                GameFixture.Store.Change(() => role.Silver = left);
                City.Press(talent.levelUpBtn);
                Assert.True(EngineLoop.RunUntil(() => talent.talentLevelLabel.text == "1", 10f));
                // The awake level starts at 0.
                Assert.Equal("0", talent.awakeLevelLabel.text);
                City.Press(talent.awakeBtn);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(HeroAwakeWnd.NAME), 10f));
                City.Press(City.Wnd(HeroAwakeWnd.NAME).transform.Find("ConsumeNum/AwakeBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => ui.IsWndOpen(UpgradeWnd.NAME) && City.Wnd(UpgradeWnd.NAME).activeSelf, 10f));
                // The awake window closes as the upgrade popup opens.
                Assert.False(ui.IsWndOpen(HeroAwakeWnd.NAME));
                // The popup names the hero without the rank suffix.
                Assert.Equal(name, City.Wnd(UpgradeWnd.NAME).GetComponent<UI_UpgradeWnd>().heroNameLabel.text);
                Assert.Equal(1, proxy.GetRecruitHero(102).HeroTalentData.AwakeLevel);
                Assert.Equal("1", talent.awakeLevelLabel.text);
                // All four spends are charged exactly once: with gift costs of 100 and 200, a
                // talent cost of 300 and an awake cost of 400, 5000 silver becomes 4000.
                Assert.Equal(silver - HeroGrowthHandlers.GiftSilver[1] - HeroGrowthHandlers.GiftSilver[2] - HeroGrowthHandlers.TalentSilver[1] - HeroGrowthHandlers.AwakeSilver[1], role.Silver);
                City.Press(City.Wnd(UpgradeWnd.NAME).GetComponent<UI_UpgradeWnd>().closeBtn);

                // Hero 103's skin button shows its looks; the one on offer shows its price, and its buy
                // button is refused without the diamonds and with them buys it.
                UICamera.Tap(System.Array.Find(comp.wrapContent.GetComponentsInChildren<UIIconManager>(), m => m.uid == 103).gameObject);
                City.Press(comp.skinBtn);
                Assert.True(EngineLoop.RunUntil(() => comp.heroSkinPar.activeSelf, 10f));
                // Child "1" is the look on offer; child "0" is the hero's own look.
                City.Press(comp.skinWrapContent.transform.Find("1/BtnIcon").gameObject);
                GameObject buy = comp.heroSkinPar.transform.Find("BuyBtn").gameObject;
                // The buy button's Sum label shows the price in diamonds.
                Assert.Equal("[b]" + HeroGrowthHandlers.SkinDiamond, buy.transform.Find("Sum").GetComponent<UILabel>().text);
                GameFixture.Store.Change(() => role.Diamond = HeroGrowthHandlers.SkinDiamond - 1);
                City.Press(buy);
                // Heard is not cleared after the talent refusal, so the skin refusal is looked for
                // anywhere in the list.
                Assert.True(EngineLoop.RunUntil(() => refused.Heard.Exists(n => Equals(n.Body, (int)HeroGrowthHandlers.ErrDiamondShort)), 10f));
                // The price is added to the starting diamonds, so after the purchase the role
                // holds exactly the starting amount.
                GameFixture.Store.Change(() => role.Diamond = diamond + HeroGrowthHandlers.SkinDiamond);
                City.Press(buy);
                // The buy button hides once the look is owned.
                Assert.True(EngineLoop.RunUntil(() => !buy.activeSelf && role.Fashions.Contains(HeroGrowthHandlers.Skin), 10f));
                Assert.Equal(diamond, role.Diamond);
                // The close button leads back to the hero wearing the look: the skin button opens on it. Its own
                // look again, worn the same way.
                City.Press(comp.heroSkinPar.transform.Find("CloseBtn").gameObject);
                // The main part of the screen shows again at once, with no wait.
                Assert.True(comp.heroMainPar.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => proxy.GetRecruitHero(103).SkinID == HeroGrowthHandlers.Skin, 10f));
                City.Press(comp.skinBtn);
                UILabel look = comp.heroSkinPar.transform.Find("Name/Label").GetComponent<UILabel>();
                Assert.True(EngineLoop.RunUntil(() => comp.heroSkinPar.activeSelf
                    && look.text == Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getHero((int)HeroGrowthHandlers.Skin).NameID), 10f));
                // Choosing the hero's own look and closing gives SkinID 103 back and sets the
                // role's fashion for the hero to 0.
                City.Press(comp.skinWrapContent.transform.Find("0/BtnIcon").gameObject);
                City.Press(comp.heroSkinPar.transform.Find("CloseBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => proxy.GetRecruitHero(103).SkinID == 103 && role.Heroes.Find(h => h.Tid == 103).Fashion == 0, 10f));
            }
            finally
            {
                refused.Remove();
                // Diamonds go back to their starting value even if the buy was never reached.
                GameFixture.Store.Change(() => role.Diamond = diamond);
                ui.CloseWnd(HeroAwakeWnd.NAME);
                ui.CloseWnd(HeroTalentWnd.NAME);
                ui.CloseWnd(HeroArmsSkillSelWnd.NAME);
                ui.CloseWnd(HeroArmsUpGradeWnd.NAME);
                CloseHeroScreen();
            }
        }

        [Fact]
        public void TheHeroScreensLevelUpButtonsRaiseOneHeroALevelAndAnotherAsFarAsTheRoleAllows()
        {
            HeroProxy proxy = Proxy();
            Role role = GameFixture.Role();
            RecruitHero first = proxy.GetRecruitHero(101);
            uint soul = role.Soul;
            Dictionary<uint, uint> levels = new Dictionary<uint, uint>();
            // The levels are read from the role's own hero records, before any taps.
            role.Heroes.ForEach(h => levels[h.Tid] = h.Level);
            // The role's level is set three above the higher of the two heroes, so both have room:
            // with 101 at level 3 and 103 at level 1, the role's level becomes 6.
            uint roleLevel = System.Math.Max(levels[101], levels[103]) + 3;
            int oldRoleLevel = role.Level;
            GameFixture.Store.Change(() => role.Level = (int)roleLevel);
            try
            {
                HeroSceneWndComponent comp = OpenHeroScreen(101);
                UI_CurrentHeroInfo info = comp.currentHeroInfo;
                UI_UpgradeLevelWnd panel = info.heroUpgradeLevelWnd;
                // The hero's name in its evolution colour (HeroEvolutionColor of evolution 0: white).
                Assert.Equal("[b][ffffff]" + Game.GetLanguageByKey(first.NAMEID) + "[-][-]", info.name.text);
                // Its model (the Hero row's Model) stands in the screen's model place.
                Assert.True(EngineLoop.RunUntil(() => info.moderPlace.Find(first.HeroDB.Model + "(Clone)") != null, 10f));

                // The level-up button shows the panel; its one-level button raises the hero one level.
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(info.upgradeBtn).onClick != null, 10f));
                UICamera.Tap(info.upgradeBtn);
                Assert.True(panel.gameObject.activeInHierarchy);
                Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(panel.upOneBtn).onClick != null, 10f));
                UICamera.Tap(panel.upOneBtn);
                // Waits on the RecruitHero object fetched before the tap, so that same object must
                // be updated, not swapped for another.
                Assert.True(EngineLoop.RunUntil(() => first.Level == levels[101] + 1, 10f));
                Assert.True(EngineLoop.RunUntil(() => panel.levelLabel.text == "[b]" + (levels[101] + 1), 10f));

                // Another hero from the screen's strip; the as-far-as-it-goes button takes it to the role's level.
                Transform icon = System.Array.Find(comp.wrapContent.GetComponentsInChildren<UIIconManager>(), m => m.uid == 103).transform;
                UICamera.Tap(icon.gameObject);
                string name = Game.GetLanguageByKey(proxy.GetRecruitHero(103).HeroDB.NameID);
                // The panel moves to hero 103, and shows its name and its level before any
                // level-up.
                Assert.True(EngineLoop.RunUntil(() => panel.nameLabel.text == name && panel.levelLabel.text == "[b]" + levels[103], 10f));
                UICamera.Tap(panel.upMaxBtn);
                // The as-far-as-it-goes button stops at the role's level exactly.
                Assert.True(EngineLoop.RunUntil(() => proxy.GetRecruitHero(103).Level == roleLevel && panel.levelLabel.text == "[b]" + roleLevel, 10f));
                // The crystals of each level taken: its exp need over the exp a crystal gives, rounded up.
                int crystal = int.Parse(DBStore.instance.getRoleBase(62).Value), crystals = 0;
                // One rounded-up crystal count is added per level taken, from 103's old level up
                // to one below the role's level: levels 1 to 5 when going from 1 to 6.
                for (uint level = levels[103]; level < roleLevel; level++)
                {
                    crystals += (DBStore.instance.getHeroExpbyExpIndexAndLevel(first.HeroDB.ExpIndex, (int)level).Exp + crystal - 1) / crystal;
                }
                // Adds the single level hero 101 took earlier in the test, read at its old level.
                crystals += (DBStore.instance.getHeroExpbyExpIndexAndLevel(first.HeroDB.ExpIndex, (int)levels[101]).Exp + crystal - 1) / crystal;
                Assert.Equal(soul - (uint)crystals, role.Soul);

                // The panel's close button hides it within the same tap.
                UICamera.Tap(panel.closeBtn);
                Assert.False(panel.gameObject.activeSelf);
            }
            finally
            {
                CloseHeroScreen();
                // The role's level is restored only after the screens are shut, as in LevelUp.
                GameFixture.Store.Change(() => role.Level = oldRoleLevel);
            }
        }
    }
}

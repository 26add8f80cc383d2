using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The guide; the player's settings, from the windows that send them.
    [Collection("EngineLoop")]
    public class PlayerTests
    {
        static PlayerProxy Player()
        {
            return (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        }

        /// <summary>
        /// ChangeNameWnd as the role info panel opens it (not from the guide), ready for clicks.
        /// </summary>
        static ChangeNameWndComponent OpenChangeName()
        {
            Game.GetUIManager().OpenWnd(ChangeNameWnd.NAME, true, false, false, EUILayer.MaxLayer);
            ChangeNameWnd wnd = (ChangeNameWnd)Facade.Instance.RetrieveMediator(ChangeNameWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => wnd.mChangeNameWndComp != null && UIEventListener.Get(wnd.mChangeNameWndComp.sureBtn.gameObject).onClick != null, 10f));
            return wnd.mChangeNameWndComp;
        }

        static void Click(UIButton button)
        {
            UICamera.Tap(button.gameObject);
        }

        [Fact]
        public void RenameFromTheWindowRoundTripsAndClosesIt()
        {
            GameFixture.LogIn();
            ChangeNameWndComponent comp = OpenChangeName();
            string name = Player().name == "LiuBei" ? "GuanYu" : "LiuBei";
            comp.name.value = name;
            Click(comp.sureBtn);
            Assert.True(EngineLoop.RunUntil(() => Player().name == name, 10f));
            Assert.False(Player().playerBaseInfo.isOrgimalName);
            Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(ChangeNameWnd.NAME), 10f));
        }

        [Fact]
        public void EmptyShortOrLongNameIsRefusedWithItsTip()
        {
            GameFixture.LogIn();
            ChangeNameWndComponent comp = OpenChangeName();
            string before = Player().name;
            Listener tips = new Listener("PlayerTests", NotifyTypes.TipsMessage);
            try
            {
                // RoleNameBase: at least 2 and at most 7 characters.
                foreach (string name in new[] { "", "A", "Abcdefgh" })
                {
                    comp.name.value = name;
                    Click(comp.sureBtn);
                }
                EngineLoop.RunSeconds(0.5f);
                Assert.Equal(new object[]
                {
                    Game.GetLanguageByKey("Des0xB117"),
                    string.Format(Game.GetLanguageByKey("RoleInformCode0001"), 2),
                    string.Format(Game.GetLanguageByKey("RoleInformCode0002"), 7),
                }, tips.Bodies(NotifyTypes.TipsMessage));
                Assert.Equal(before, Player().name);
                Assert.True(Game.GetUIManager().IsWndOpen(ChangeNameWnd.NAME));
            }
            finally
            {
                tips.Remove();
                Game.GetUIManager().CloseWnd(ChangeNameWnd.NAME, false);
            }
        }

        /// <summary>
        /// The guide, run by the login (GameFixture.LogIn): the level's compulsory step (GuideStep
        /// 101126, two sub-steps) opens with its first tip shown once the main city is reached, each
        /// tap on the tip shows the next sub-step, and past the last the step ends and is not picked again.
        /// </summary>
        [Fact]
        public void GuideStepStartsAndAdvancesOnItsNotification()
        {
            GameFixture.LogIn();
            Assert.Equal(new[] { "101126/1261", "101126/1262", "ended" }, GameFixture.GuideTrace);
            Assert.Equal(1, GameFixture.GuideShown);
        }

        /// <summary>
        /// The player info window as the main scene's portrait opens it, once its view has started.
        /// </summary>
        internal static PlayerInfoWndComponent OpenPlayerInfo()
        {
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            UICamera.Tap(main.mMainSceneWndComp.showRoleInfo);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerInfoWnd.NAME), 10f));
            PlayerInfoWndComponent info = ((PlayerInfoWnd)Game.GetUIManager().GetWnd(PlayerInfoWnd.NAME)).mPlayerInfoWndComp;
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(info.systemSettingBtn.gameObject).onClick != null && UIEventListener.Get(info.roleInfocomp.icon.gameObject).onClick != null, 10f));
            return info;
        }

        [Fact]
        public void PortraitButtonShowsThePortraitListWhosePickedPortraitBecomesTheRoles()
        {
            GameFixture.LogIn();
            PlayerProxy player = Player();
            uint before = player.playerPicID;
            uint pic = before == 2 ? 1u : 2u;
            PlayerInfoWndComponent info = OpenPlayerInfo();
            try
            {
                // The portrait asks for the portraits the role may take; their answer shows the list. No hero has
                // the three stars a hero portrait needs, so it holds the rank portraits (RoleAvatar rows).
                RoleInfoWndComponent role = info.roleInfocomp;
                UICamera.Tap(role.icon.gameObject);
                Assert.True(EngineLoop.RunUntil(() => role.changeIconWnd.activeSelf, 10f));
                ChangeIconWndComponent list = role.changeIconWnd.GetComponent<ChangeIconWndComponent>();
                Assert.Equal(0, list.Long2);
                Assert.Equal(SanGuo.DB.DBStore.instance.RoleAvatarDic().Count, list.Long1);
                // Each cell's label holds its place among the rank portraits, which go by VIP level, then id.
                List<ChangeIconItem> shown = new List<ChangeIconItem>(list.wrap.GetComponentsInChildren<ChangeIconItem>());
                Assert.Equal(new[] { "0", "1" }, shown.ConvertAll(c => c.GetComponent<UILabel>().text).ToArray());

                // A portrait tapped shows its preview, whose confirm button sends it and closes the list.
                ChangeIconItem cell = shown.Find(c => c.GetComponent<UILabel>().text == (pic - 1).ToString());
                UICamera.Tap(cell.transform.Find("Icon/IconPrefab(Clone)").gameObject);
                Transform preview = role.changeIconWnd.transform.Find("Show");
                Assert.True(preview.gameObject.activeSelf);
                UICamera.Tap(preview.Find("ShowModBtn").gameObject);
                Assert.False(role.changeIconWnd.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => player.playerPicID == pic, 10f));
                Assert.Equal(pic, GameFixture.Role().PicID);
                UICamera.Tap(info.closeBtn.gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerInfoWnd.NAME));
            }
            finally
            {
                Game.GetUIManager().CloseWnd(PlayerInfoWnd.NAME, false);
                player.ReqModPic(before);
                EngineLoop.RunUntil(() => player.playerPicID == before, 10f);
            }
        }

        [Fact]
        public void FriendWindowsLentHeroIconPicksTheHeroToLend()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            uint lent = role.EmployHero;
            FriendWndComponent wnd = SocialTests.OpenFriends();
            try
            {
                // The lent hero's icon asks for the heroes to pick from; their answer shows the role's three heroes.
                UICamera.Tap(wnd.m_icon);
                Assert.True(EngineLoop.RunUntil(() => wnd.m_changeHero.gameObject.activeSelf, 10f));
                Assert.Equal(3, wnd.m_changeHero.Long2);
                UIIconManager[] icons = null;
                Assert.True(EngineLoop.RunUntil(() => (icons = wnd.m_changeHero.wrap.GetComponentsInChildren<UIIconManager>()).Length == 3, 10f));

                // A tap on hero 102's icon lends it: the choice closes and the window's icon shows it.
                UICamera.Tap(System.Array.Find(icons, i => i.tid == 102).gameObject);
                Assert.False(wnd.m_changeHero.gameObject.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => wnd.m_icon.GetComponentInChildren<UIIconManager>().tid == 102, 10f));
                Assert.Equal(102u, role.EmployHero);
            }
            finally
            {
                GameFixture.Store.Change(() => role.EmployHero = lent);
                Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
            }
        }

        [Fact]
        public void SettingsTabSwitchesTheMusicAndAPushSwitchThatTheServerKeeps()
        {
            GameFixture.LogIn();
            PlayerProxy player = Player();
            AudioManager audio = Game.GetAudioManager();
            bool music = audio.isPlayMusic;
            PlayerInfoWndComponent info = OpenPlayerInfo();
            Listener listed = new Listener("PlayerTests", ENotify.TID_SC_GET_PUSH_LIST, ENotify.TID_SC_ENABLE_PUSH);
            try
            {
                // The settings tab asks for the push list and shows each switch as the server keeps it.
                UICamera.Tap(info.systemSettingBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => listed.Has(ENotify.TID_SC_GET_PUSH_LIST), 10f));
                AudioSetWndComponent settings = info.setWnd.GetComponent<AudioSetWndComponent>();
                Assert.True(settings.gameObject.activeSelf);
                SetToggleComponent push = settings.toglist.transform.Find("setting/4").GetComponent<SetToggleComponent>();
                uint on = player.pushDic[4].count;
                // Each switch is named by its SysSwitch row.
                Assert.Equal(Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getSysSwitch(4).Name), push.togname.text);
                Assert.Equal(on == 1 ? "SG2_UI_BSet_kaiguan1" : "SG2_UI_BSet_kaiguan2", push.toggleSp.spriteName);

                // The music switch turns the music off and on again.
                SetToggleComponent musicTog = settings.musicTog.GetComponent<SetToggleComponent>();
                Assert.Equal(music ? "SG2_UI_BSet_kaiguan1" : "SG2_UI_BSet_kaiguan2", musicTog.toggleSp.spriteName);
                Assert.Equal(Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getSysSwitch(1).Name), musicTog.togname.text);
                UICamera.Tap(settings.musicTog);
                Assert.Equal(!music, audio.isPlayMusic);
                Assert.Equal(music ? "SG2_UI_BSet_kaiguan2" : "SG2_UI_BSet_kaiguan1", musicTog.toggleSp.spriteName);
                UICamera.Tap(settings.musicTog);
                Assert.Equal(music, audio.isPlayMusic);

                // The push switch flipped is sent as the tab is left; the list asked again shows it as the server keeps it.
                UICamera.Tap(push.gameObject);
                UICamera.Tap(info.playerInfoBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => listed.Has(ENotify.TID_SC_ENABLE_PUSH), 10f));
                Assert.Equal(1 - on, GameFixture.Role().PushSwitches[4]);
                listed.Heard.Clear();
                UICamera.Tap(info.systemSettingBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => listed.Has(ENotify.TID_SC_GET_PUSH_LIST), 10f));
                Assert.Equal(1 - on, player.pushDic[4].count);
                Assert.Equal(on == 1 ? "SG2_UI_BSet_kaiguan2" : "SG2_UI_BSet_kaiguan1", push.toggleSp.spriteName);
                UICamera.Tap(info.closeBtn.gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerInfoWnd.NAME));
            }
            finally
            {
                listed.Remove();
                Game.GetUIManager().CloseWnd(PlayerInfoWnd.NAME, false);
                audio.isPlayMusic = music;
            }
        }

        [Fact]
        public void TheBattleEffectSwitchTurnedOnShowsItsSpriteUnturned()
        {
            GameFixture.LogIn();
            GameConfig.GraphicPerformanceMode mode = GameConfig.Instance.graphicPerformanceMode;
            PlayerInfoWndComponent info = OpenPlayerInfo();
            Listener listed = new Listener("PlayerTests", ENotify.TID_SC_GET_PUSH_LIST);
            try
            {
                // The battle effect switch off (the smooth mode) shows its sprite half a turn round.
                GameConfig.Instance.graphicPerformanceMode = GameConfig.GraphicPerformanceMode.Smooth;
                UICamera.Tap(info.systemSettingBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => listed.Has(ENotify.TID_SC_GET_PUSH_LIST), 10f));
                AudioSetWndComponent settings = info.setWnd.GetComponent<AudioSetWndComponent>();
                SetToggleComponent effect = settings.battleeffTog.GetComponent<SetToggleComponent>();
                Assert.True(effect.toggleSp.transform.localRotation == new Quaternion(0, 180, 0, 0));

                // Turned on, it is shown on as the tab opens again: the sprite stands unturned.
                UICamera.Tap(settings.battleeffTog);
                Assert.Equal(GameConfig.GraphicPerformanceMode.Perfect, GameConfig.Instance.graphicPerformanceMode);
                listed.Heard.Clear();
                UICamera.Tap(info.playerInfoBtn.gameObject);
                UICamera.Tap(info.systemSettingBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => listed.Has(ENotify.TID_SC_GET_PUSH_LIST), 10f));
                Assert.True(effect.toggleSp.transform.localRotation == Quaternion.identity);
                UICamera.Tap(info.closeBtn.gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerInfoWnd.NAME));
            }
            finally
            {
                listed.Remove();
                Game.GetUIManager().CloseWnd(PlayerInfoWnd.NAME, false);
                GameConfig.Instance.graphicPerformanceMode = mode;
            }
        }
    }
}

using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Job 21: the guide; job 22: the player's settings, from the windows that send them.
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

        [Fact]
        public void PortraitChangeRoundTripsToThePlayerInfoPanel()
        {
            GameFixture.LogIn();
            PlayerProxy player = Player();
            uint before = player.playerPicID;
            uint pic = before == 2 ? 3u : 2u;
            Listener changed = new Listener("PlayerTests", ENotify.LOBBY_PLAYERINFOWND_CHANGEICON);
            try
            {
                // As ChangeIconItem does when a portrait is clicked.
                player.ReqModPic(pic);
                Assert.True(EngineLoop.RunUntil(() => player.playerPicID == pic, 10f));
                Assert.Single(changed.Bodies(ENotify.LOBBY_PLAYERINFOWND_CHANGEICON));
            }
            finally
            {
                changed.Remove();
                player.ReqModPic(before);
                EngineLoop.RunUntil(() => player.playerPicID == before, 10f);
            }
        }

        [Fact]
        public void PushSwitchSetInTheSettingsPanelComesBackInItsList()
        {
            GameFixture.LogIn();
            PlayerProxy player = Player();
            NGTCodeBackItem old;
            uint on = player.pushDic.TryGetValue(4, out old) && old.count == 1 ? 0u : 1u;
            // As the settings panel sends its changed switches on closing, then lists them when its tab opens.
            Listener listed = new Listener("PlayerTests", ENotify.TID_SC_GET_PUSH_LIST);
            try
            {
                player.SengReqEnablePush(new List<NGTCodeBackItem> { new NGTCodeBackItem { tid = 4, count = on } });
                player.SendReqPushList();
                Assert.True(EngineLoop.RunUntil(() => listed.Has(ENotify.TID_SC_GET_PUSH_LIST), 10f));
                Assert.Equal(on, player.pushList.Find(i => i.tid == 4).count);
                Assert.Equal(on, player.pushDic[4].count);
            }
            finally
            {
                listed.Remove();
            }
        }
    }
}

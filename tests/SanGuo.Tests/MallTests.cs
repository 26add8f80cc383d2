using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // The shop window's list, the sign-in record, the exp shop, the promotions, the city's other players and redeem codes against the server stand-in.
    [Collection("EngineLoop")]
    public class MallTests
    {
        const int SilverPouch = 60001;   // shop 1: 200 silver; item quality 1
        const int StaminaFlask = 60002;  // shop 1: 20 diamonds; item quality 2

        static VIPProxy Vip { get { return (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME); } }
        static PlayerProxy Player { get { return (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME); } }
        static PlayerBagProxy Bag { get { return (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME); } }

        static string Text(GameObject root, string path)
        {
            return root.transform.Find(path).GetComponent<UILabel>().text;
        }

        [Fact]
        public void ShopWindowShowsTheListWithPricesAndWhatIsLeft()
        {
            GameFixture.LogIn();
            MallProxy mall = (MallProxy)Facade.Instance.RetrieveProxy(MallProxy.NAME);
            // As the main city's shop building opens it; its component fills the goods rows once the list arrives.
            City.TapBuilding("procedure_need_shop", PlayerShopWnd.NAME);
            Assert.True(EngineLoop.RunUntil(() => mall.isRecvData, 10f));
            GameObject root = Game.GetUIManager().GetWnd(PlayerShopWnd.NAME).WndRootGameobject;
            Assert.NotNull(root.GetComponent<HRSceneShopWndComponent>());
            Assert.True(EngineLoop.RunUntil(() => root.transform.Find("ScrollView/Items/Row/Item0") != null
                && root.transform.Find("ScrollView/Items/Row/Item0").gameObject.activeSelf, 10f));

            // Four goods a row: the two goods of shop 1 in the first row, each with its price and whether any is left.
            Assert.Equal("[b]200", Text(root, "ScrollView/Items/Row/Item/Gold/Gold"));
            Assert.Equal("[b]20", Text(root, "ScrollView/Items/Row/Item0/Gold/Gold"));
            int left = MallProxy.GetShopItemDataById(StaminaFlask, 1).Count;
            Assert.Equal(left <= 0, root.transform.Find("ScrollView/Items/Row/Item0/HasNone").gameObject.activeSelf);
            Assert.Equal(1, root.transform.Find("ScrollView/Items").GetComponent<PUIWrapContent>().maxNum);
            Game.GetUIManager().CloseWnd(PlayerShopWnd.NAME);
            City.WalkEnds();
        }

        [Fact]
        public void GoodsNamesTakeTheColourOfTheirQuality()
        {
            GameFixture.LogIn();
            // The colour one above the item's quality: quality 1 green, 2 blue; an id no table holds keeps its text.
            Assert.Equal("[4bff00]pouch[-]", PlayerShopWnd.AddColourWithLabel("pouch", SilverPouch));
            Assert.Equal("[009eff]flask[-]", PlayerShopWnd.AddColourWithLabel("flask", StaminaFlask));
            Assert.Equal("none", PlayerShopWnd.AddColourWithLabel("none", 1));
        }

        [Fact]
        public void TheSignInWindowSignsTodayAndItsGiftsTabsGiveTheLoginAndTheLevelGift()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => { role.SignedDays.Clear(); role.SignedOn = 0; role.SignDays = 0; role.PreSigns = 0; role.LoginGiftsTaken.Clear(); role.LevelGiftsTaken.Clear(); });
            int pouches = Bag.GetItemCountByID(SilverPouch), flasks = Bag.GetItemCountByID(StaminaFlask);
            Listener l = new Listener("record", new[] { NotifyDefine.NG_ACK_ACT_GIFTRECORD });
            try
            {
                // The sign button opens this month's calendar, a cell a day, the first one (today's sign) to take.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                City.Press(City.Main().signBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerGiftWnd.NAME), 10f));
                Transform root = City.Wnd(PlayerGiftWnd.NAME).transform, day = root.Find("PanelShow1/Scroll/Items/0");
                Assert.True(EngineLoop.RunUntil(() => day.Find("Icon1/BtnIcon") != null && !day.Find("An").gameObject.activeSelf, 10f));
                Assert.True(day.Find("Buy").GetComponent<BoxCollider>().enabled);
                Assert.Equal(System.DateTime.Now.Month, VIPProxy.mMon);
                Assert.Equal(System.DateTime.DaysInMonth(System.DateTime.Now.Year, System.DateTime.Now.Month), VIPProxy.mMonDays);
                Assert.False(root.Find("PanelShow1/Scroll/Items/1/Buy").GetComponent<BoxCollider>().enabled);
                City.Press(day.Find("Buy").gameObject);
                Assert.True(EngineLoop.RunUntil(() => day.Find("An").gameObject.activeSelf && Bag.GetItemCountByID(SilverPouch) == pouches + 1, 10f));
                Assert.False(day.Find("Buy").GetComponent<BoxCollider>().enabled);
                // Its close button asks for the record again; the gifts button waits for its answer, as a player would.
                l.Heard.Clear();
                City.Leave(PlayerGiftWnd.NAME, "CloseBtn");
                Assert.True(EngineLoop.RunUntil(() => l.Heard.Count > 0, 10f));
                l.Heard.Clear();

                // The gifts button (shown from the level gifts' record) opens the tabs on the login gifts: the first
                // day's is taken, the second's not yet come.
                Assert.True(City.Main().haoliBtn.activeSelf);
                City.Press(City.Main().haoliBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerGiftWnd.NAME) && l.Heard.Count > 0, 10f));
                root = City.Wnd(PlayerGiftWnd.NAME).transform;
                Transform first = root.Find("PanelShow/Scroll/Items/0");
                Assert.True(first.Find("Buy/Spr").gameObject.activeSelf && !first.Find("Buy/Label").gameObject.activeSelf);
                Assert.Equal("1", root.Find("PanelShow/Scroll/Items/1").GetComponent<UILabel>().text);
                Assert.True(root.Find("PanelShow/Scroll/Items/1/Black").gameObject.activeSelf);
                City.Press(first.Find("Buy").gameObject);
                Assert.True(EngineLoop.RunUntil(() => first.Find("Buy/Label").gameObject.activeSelf && Bag.GetItemCountByID(SilverPouch) == pouches + 2, 10f));

                // The level gifts' tab: level 1's gift is taken.
                City.Press(root.Find("PanelBg/WindegetBg/GameObject1/Grid/Typ2").gameObject);
                Assert.True(first.Find("Buy/Spr").gameObject.activeSelf && !first.Find("Buy/Label").gameObject.activeSelf);
                City.Press(first.Find("Buy").gameObject);
                Assert.True(EngineLoop.RunUntil(() => first.Find("Buy/Label").gameObject.activeSelf && Bag.GetItemCountByID(StaminaFlask) == flasks + 1, 10f));
                Assert.False(first.Find("Buy").GetComponent<BoxCollider>().enabled);
                City.Landed();
                City.Leave(PlayerGiftWnd.NAME, "CloseBtn");
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerGiftWnd.NAME, false);
            }
        }

        [Fact]
        public void RedeemCodeGivesItsItemsOnceAndUnknownOrUsedCodesAreRefused()
        {
            GameFixture.LogIn();
            Assert.True(Bag.isRecvData);
            int before = Bag.GetItemCountByID(SilverPouch);
            Listener l = new Listener("code", new[] { (int)ENotify.TID_SC_RECYCLING_ITEM_LIST, NotifyTypes.ErrorCodeHandle });

            // As the redeem dialog's confirm button sends the typed code.
            Player.ReqActCode("WELCOME");
            Assert.True(EngineLoop.RunUntil(() => l.Heard.Count > 0 && Bag.GetItemCountByID(SilverPouch) == before + 2, 10f));
            Assert.True(l.Has((int)ENotify.TID_SC_RECYCLING_ITEM_LIST));
            Assert.Equal(SilverPouch, (int)Player.itemList[0].tid);
            Assert.Equal(2u, Player.itemList[0].count);

            // The same code again, and a code nobody gave: refused with the codes the error window describes.
            l.Heard.Clear();
            Player.ReqActCode("WELCOME");
            Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyTypes.ErrorCodeHandle), 10f));
            int used = (int)l.Heard.Find(n => n.ID == NotifyTypes.ErrorCodeHandle).Body;
            l.Heard.Clear();
            Player.ReqActCode("NOSUCHCODE");
            Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyTypes.ErrorCodeHandle), 10f));
            int unknown = (int)l.Heard.Find(n => n.ID == NotifyTypes.ErrorCodeHandle).Body;
            l.Remove();
            Assert.NotEqual(used, unknown);
            Assert.True(SanGuo.DB.DBStore.instance.ErrorcodeDic().ContainsKey(used));
            Assert.True(SanGuo.DB.DBStore.instance.ErrorcodeDic().ContainsKey(unknown));
            Assert.Equal(before + 2, Bag.GetItemCountByID(SilverPouch));
        }

        [Fact]
        public void PortraitOpensThePlayerInfoWhoseRedeemDialogTakesACode()
        {
            GameFixture.LogIn();
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            int before = Bag.GetItemCountByID(StaminaFlask);
            Listener l = new Listener("info", new[] { (int)ENotify.TID_SC_RECYCLING_ITEM_LIST });
            try
            {
                // The portrait tapped (its listener is set when the main scene shows), once
                // the first-load data is in.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                UICamera.Tap(main.mMainSceneWndComp.showRoleInfo);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerInfoWnd.NAME), 10f));
                PlayerInfoWndComponent info = ((PlayerInfoWnd)Game.GetUIManager().GetWnd(PlayerInfoWnd.NAME)).mPlayerInfoWndComp;
                RoleInfoWndComponent role = info.roleInfocomp;
                // The profile tab shows the role; the server takes codes, so the redeem button shows.
                Assert.True(info.personalInfoWnd.activeSelf);
                Assert.Equal("[b]" + Player.playerBaseInfo.userID, role.id.text);
                Assert.Equal("[b]" + Player.playerBaseInfo.level, role.level.text);
                Assert.True(role.redeemCodeBtn.gameObject.activeSelf);

                UICamera.Tap(role.redeemCodeBtn.gameObject);
                Assert.True(role.redeemCodeWnd.activeSelf);
                EngineLoop.RunSeconds(0.1f);
                RedeemCodeWndComponent dialog = role.redeemCodeWnd.GetComponent<RedeemCodeWndComponent>();
                dialog.code.value = "STAMINA";
                UICamera.Tap(dialog.sureBtn.gameObject);
                Assert.False(role.redeemCodeWnd.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => l.Heard.Count > 0 && Bag.GetItemCountByID(StaminaFlask) == before + 1, 10f));
                // The window hands what the code gave to the bag tip's list.
                RecyclingProxy recycling = (RecyclingProxy)Facade.Instance.RetrieveProxy(RecyclingProxy.NAME);
                Assert.Equal(StaminaFlask, recycling.mRecyclingGoodsList[0].tid);
                Assert.Equal(1, recycling.mRecyclingGoodsList[0].count);
                // The rewards-received panel shows it and closes with its own button.
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBagTipWnd.NAME), 10f));
                Transform tip = Game.GetUIManager().GetWnd(PlayerBagTipWnd.NAME).WndRootGameobject.transform;
                Assert.True(EngineLoop.RunUntil(() => tip.Find("PanelShow/ScrollView/Grid/0") != null, 10f));
                Assert.Single(tip.Find("PanelShow/ScrollView/Grid").GetComponentsInChildren<UIIconManager>());
                UIIconManager icon = tip.Find("PanelShow/ScrollView/Grid/0/Item/Icon/BtnIcon").GetComponent<UIIconManager>();
                Assert.Equal("[b]" + Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.getItem(StaminaFlask).ItemName), icon.iconName.text);
                Assert.Equal("[b]1[-]", icon.quantity.text);
                GameObject close = tip.Find("PanelShow/CloseBtn").gameObject;
                UICamera.Tap(close);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerBagTipWnd.NAME));
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerBagTipWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerInfoWnd.NAME, false);
            }
        }

        [Fact]
        public void PlayerInfosExpShopListsTheGoodsAndSellsForTheRolesExp()
        {
            GameFixture.LogIn();
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            SnowManProxy snow = (SnowManProxy)Facade.Instance.RetrieveProxy(SnowManProxy.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            uint exp = role.Exp;
            List<GameServerStandIn.ExpShopBought> bought = role.ExpShopBought;
            int before = Bag.GetItemCountByID(StaminaFlask);
            Listener l = new Listener("exp", new[] { (int)GMsgID.NG_ACK_SNOW_EXPSHOP_INFO, NotifyTips.SHOW_TIPS });
            try
            {
                GameFixture.Store.Change(() => { role.Exp = 150; role.ExpShopBought = new List<GameServerStandIn.ExpShopBought>(); });
                // The portrait asks for the exp shop as it opens the player info window; exp to spend shows its button.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                UICamera.Tap(main.mMainSceneWndComp.showRoleInfo);
                Assert.True(EngineLoop.RunUntil(() => l.Has((int)GMsgID.NG_ACK_SNOW_EXPSHOP_INFO) && snow.ExpShopInfo.curExp == 150, 10f));
                GameObject shopBtn = ((PlayerInfoWnd)Game.GetUIManager().GetWnd(PlayerInfoWnd.NAME)).mPlayerInfoWndComp.roleInfocomp.expShopBtn;
                Assert.True(shopBtn.activeSelf);
                UICamera.Tap(shopBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(ExpChangeWnd.NAME), 10f));
                ExpChangeWndComponent shop = Game.GetUIManager().GetWnd(ExpChangeWnd.NAME).WndRootGameobject.GetComponent<ExpChangeWndComponent>();
                Assert.Equal("[b]150", shop.m_expLabel.text);

                // Two goods a row in the Exchange rows' order, each with its exp cost.
                Transform row = shop.wrap.transform.Find("Row");
                Assert.True(EngineLoop.RunUntil(() => row.Find("Item0") != null && row.Find("Item0").GetComponent<ExpChangeItem>().itemIndex == 1, 10f));
                Assert.Equal("[b]100", row.Find("Item").GetComponent<ExpChangeItem>().m_cost.text);
                Assert.Equal("[b]50", row.Find("Item0").GetComponent<ExpChangeItem>().m_cost.text);

                GameObject flask = row.Find("Item").gameObject;
                UICamera.Tap(flask);
                ExpChangeBuyWnd buy = shop.m_expChangeBuyWnd.GetComponent<ExpChangeBuyWnd>();
                Assert.True(buy.gameObject.activeSelf);
                EngineLoop.RunSeconds(0.1f);
                // Two flasks cost more exp than the role has: the cost shows red and the buy button refuses.
                UICamera.Tap(buy.m_add);
                Assert.Equal("[b][ff0000]200", buy.m_useExp.text);
                UICamera.Tap(buy.m_sureBuy);
                Assert.Equal(Game.GetLanguageByKey("Exchange003"), Assert.Single(l.Bodies(NotifyTips.SHOW_TIPS)));
                // One flask: the answer closes the buy panel, the flask is in the bag and its exp is taken.
                UICamera.Tap(buy.m_subtract);
                UICamera.Tap(buy.m_sureBuy);
                Assert.True(EngineLoop.RunUntil(() => !buy.gameObject.activeSelf && Bag.GetItemCountByID(StaminaFlask) == before + 1, 10f));
                Assert.Equal(50u, role.Exp);
                // The flask flies to the bag; the flight's end counts it off the shop's exp.
                City.Landed();
                Assert.Equal("[b]50", shop.m_expLabel.text);
            }
            finally
            {
                l.Remove();
                GameFixture.Store.Change(() => { role.Exp = exp; role.ExpShopBought = bought; });
                Game.GetUIManager().CloseWnd(ExpChangeWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerInfoWnd.NAME, false);
            }
        }

        [Fact]
        public void TheActivityShopsBuyDialogBuysGoodsForDiamonds()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => role.ShopBought.RemoveAll(b => b.ShopType == GameServerStandIn.MallHandlers.ActiveShopEvent));
            int diamond = Player.playerBaseInfo.diamond, before = Bag.GetItemCountByID(SilverPouch);
            try
            {
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && City.Main().activeShopBtn.activeSelf, 10f));
                UICamera.Tap(City.Main().activeShopBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(ActiveShopWnd.NAME), 10f));
                ActiveShopWndComponent shop = City.Wnd(ActiveShopWnd.NAME).GetComponent<ActiveShopWndComponent>();
                Transform row = shop.wrap.transform.Find("Row");
                Assert.True(EngineLoop.RunUntil(() => row.Find("Item0") != null && row.Find("Item0").GetComponent<ActiveShopItem>().itemIndex == 1, 10f));
                // The pouch (10 diamonds, 3 a role) tapped opens its dialog; two of them bought.
                UICamera.Tap(row.Find("Item0").gameObject);
                ActiveShopBuyWnd buy = shop.m_activeShopBuyWnd.GetComponent<ActiveShopBuyWnd>();
                Assert.True(buy.gameObject.activeSelf);
                City.Press(buy.m_Add);
                Assert.Equal("[b]20", buy.m_useExp.text);
                UICamera.Tap(buy.m_sureBuy);
                Assert.True(EngineLoop.RunUntil(() => !buy.gameObject.activeSelf && Bag.GetItemCountByID(SilverPouch) == before + 2 && Player.playerBaseInfo.diamond == diamond - 20, 10f));
                // Once the pouches have flown to the bag, the shop counts them as bought.
                City.Landed();
                Assert.Equal(2u, ((ActiveShopProxy)Facade.Instance.RetrieveProxy(ActiveShopProxy.NAME)).mShopInfo.itemList[1].personhadbuy);
                UICamera.Tap(shop.m_close);
                Assert.False(Game.GetUIManager().IsWndOpen(ActiveShopWnd.NAME));
            }
            finally
            {
                Game.GetUIManager().CloseWnd(ActiveShopWnd.NAME);
            }
        }

        [Fact]
        public void TheOnlineRewardIsTakenOnceItsTimeHasPassedAndTheNextCountsDown()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => { role.OnlineGearsTaken.Clear(); role.OnlineLast = 0; });
            int before = Bag.GetItemCountByID(SilverPouch);
            try
            {
                // The first reward (a pouch, no wait) shows its claim button, which takes it and closes the window.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && City.Main().ActiveGiftBtn.activeSelf, 10f));
                City.Press(City.Main().ActiveGiftBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerActiveGiftWnd.NAME), 10f));
                Transform left = City.Wnd(PlayerActiveGiftWnd.NAME).transform.Find("UISprbgLeft");
                Assert.True(EngineLoop.RunUntil(() => left.Find("BtnGetGift").gameObject.activeSelf && left.Find("Grid/BtnIcon") != null, 10f));
                City.Press(left.Find("BtnGetGift").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerActiveGiftWnd.NAME) && Bag.GetItemCountByID(SilverPouch) == before + 1, 10f));
                // (The claim's answer asks for the reward's info again, which comes before the window is opened again.)
                Assert.True(EngineLoop.RunUntil(() => Vip.nowOnlineRewardD == 2, 10f));

                // Opened again, the next reward (a flask, ten minutes on) counts down, with no claim button.
                City.Press(City.Main().ActiveGiftBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerActiveGiftWnd.NAME), 10f));
                left = City.Wnd(PlayerActiveGiftWnd.NAME).transform.Find("UISprbgLeft");
                Assert.True(EngineLoop.RunUntil(() => Vip.nowOnlineRewardD == 2 && !string.IsNullOrEmpty(left.Find("Time").GetComponent<UILabel>().text), 10f));
                Assert.False(left.Find("BtnGetGift").gameObject.activeSelf);
                City.Leave(PlayerActiveGiftWnd.NAME, "CloseBtn");
            }
            finally
            {
                Game.GetUIManager().CloseWnd(PlayerActiveGiftWnd.NAME, false);
            }
        }

        [Fact]
        public void TheWelfareButtonShowsWhatTheRoleRechargedTowardItAndUnpaidOnlyItsTopUp()
        {
            GameFixture.LogIn();
            try
            {
                // The main window asks for the welfare's status and shows its button; billing unpaid, the role has
                // recharged nothing of the 6 it needs: the progress view, its claim not shown.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && City.Main().wareFareBtn.activeSelf, 10f));
                City.Press(City.Main().wareFareBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(WareFareWnd.NAME), 10f));
                WareFareWndComponent wnd = City.Wnd(WareFareWnd.NAME).GetComponent<WareFareWndComponent>();
                Assert.True(wnd.buyNode.activeSelf);
                Assert.False(wnd.rewardNode.activeSelf);
                Assert.Equal("[b]0/" + GameServerStandIn.GiftHandlers.WareFareNeed, wnd.buyProgressBar.progressLabel.text);

                // Its top-up button leaves for the VIP window's recharge panel.
                City.Press(wnd.goToBuyBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(WareFareWnd.NAME) && Game.GetUIManager().IsWndOpen(PlayerVIPWnd.NAME), 10f));
                HRSceneVIPWndComponent vip = City.Wnd(PlayerVIPWnd.NAME).GetComponent<HRSceneVIPWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => vip.PanelRecharge.activeSelf, 10f));
                City.Leave(PlayerVIPWnd.NAME, "CloseBtn");
            }
            finally
            {
                Game.GetUIManager().CloseWnd(WareFareWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerVIPWnd.NAME);
                VIPProxy.mPanelRechargeSign = false;
            }
        }

        [Fact]
        public void TheBunInItsHoursShowsAndItsCharacterGivesItsStamina()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => role.BunNoonDay = 0);
            uint power = role.Power;
            // The noon bun's hours (RoleBase 139, read by the client and the stand-in) set to the whole day, as a row may ship them: now among them.
            SanGuo.DB.RoleBase noon = SanGuo.DB.DBStore.instance.getRoleBase(139);
            string hours = noon.Value;
            noon.Value = GameServerStandIn.GiftHandlers.BunTimes[0] = "0:00,24:00";
            try
            {
                // The bun's state asked again, as the city asks it when the bun's character loads: not eaten, its button shows.
                City.Reach();
                Player.SendReqGetBunState();
                Assert.True(EngineLoop.RunUntil(() => City.Main().barbecueBtn.activeSelf, 10f));
                // The button walks the player to the bun's character, whose bun gives its stamina; the button goes.
                City.TapWalkButton(City.Main().barbecueBtn);
                Assert.True(EngineLoop.RunUntil(() => Player.playerBaseInfo.power == power + GameServerStandIn.GiftHandlers.BunPower && Player.bunState.bunStateAM == 1, 10f));
                Assert.False(City.Main().barbecueBtn.activeSelf);
                City.WalkEnds();
            }
            finally
            {
                noon.Value = GameServerStandIn.GiftHandlers.BunTimes[0] = hours;
            }
        }

        [Fact]
        public void ThePromotionsButtonListsTheKindsInTheirTablesOrderWithTheRolesFigures()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            uint spent = role.DiamondsSpent, today = role.SpentToday, day = role.SpentDay;
            PromotionsProxy promotions = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);
            MainSceneWndComponent main = City.Main();
            List<string> logged = new List<string>();
            Application.LogCallback log = (text, trace, type) => { if (text.Contains("ToolResult")) logged.Add(text); };
            Application.logMessageReceived += log;
            try
            {
                // Diamonds spent as play would have spent them: 120 in all, 30 of them today.
                GameFixture.Store.Change(() => { role.DiamondsSpent = 120; role.SpentToday = 30; role.SpentDay = GameServerStandIn.PlayerStore.Now() / 86400; });
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && main.promotionsBtn.activeSelf, 10f));
                UICamera.Tap(main.promotionsBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PromotionsWnd.NAME)
                    && promotions.accDiamondUse.costsum == 120 && promotions.SingleDay.costsum == 30 && promotions.RecruitList.recruitData.Count == 2, 10f));

                // Each kind the stand-in lists, then the activity shop's, the lottery's, the limited recruit's and the
                // turntable's events, in the Turn order of their DB/ToolResult rows; no ToolResult lookup is missed on the way.
                List<int> listed = promotions.TopAcTiveData.ConvertAll(d => (int)d.m_TopActive.activeID);
                List<int> byTurn = new List<int>(listed);
                byTurn.Sort((a, b) => SanGuo.DB.DBStore.instance.getToolResult(a).Turn - SanGuo.DB.DBStore.instance.getToolResult(b).Turn);
                Assert.Equal(GameServerStandIn.PromotionHandlers.Kinds.Length + 4, listed.Count);
                Assert.Equal(byTurn, listed);
                Assert.Equal((int)SanGuo.DB.ToolResult.EnumKeys.DayData, listed[0]);
                Assert.Equal(new[] { 40001, 6001, 7001, 10001 }, listed.GetRange(listed.Count - 4, 4));
                Assert.Empty(logged);

                // The role's figures: the days it came in, and the recruit tiers against the heroes it recruited.
                Assert.Equal(role.LoginDays, (uint)promotions.DailyLogin.logindays);
                Assert.True(role.LoginDays >= 1);
                Assert.Equal(new uint[] { 1, 5 }, promotions.RecruitList.recruitData.ConvertAll(r => r.unRecruitCount).ToArray());
                Assert.Equal(role.DrawnHeroes.Count >= 1 ? 1u : 0u, promotions.RecruitList.recruitData[0].status);
                City.Press(City.Wnd(PromotionsWnd.NAME).GetComponent<PromotionsWndComponent>().closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(PromotionsWnd.NAME));
            }
            finally
            {
                Application.logMessageReceived -= log;
                GameFixture.Store.Change(() => { role.DiamondsSpent = spent; role.SpentToday = today; role.SpentDay = day; });
                Game.GetUIManager().CloseWnd(PromotionsWnd.NAME);
            }
        }

        [Fact]
        public void TheExchangePromptHoldsOnlyWhileTheBagCoversEveryCostOfAnEntry()
        {
            GameFixture.LogIn();
            PromotionsProxy promotions = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);
            NGAckGetExChangeRecord kept = promotions.ExchangeRecord;
            System.Action<NGAckGetExChangeRecord> receive = ack => promotions.HandleMSG(new Notification(GlobalSendNotification.MsgReqExChangeRecord,
                new NetEventData { head = new MSGHead(), buf = CommonFunc.GetMSGStream(ack).ToArray() }));
            System.Func<uint, bool> hint = flasks =>
            {
                // One entry costing the pouches the bag holds and the given flasks.
                NGAckGetExChangeRecord ack = new NGAckGetExChangeRecord();
                STExchange exchange = new STExchange { ID = 1 };
                exchange.CostItem.Add(new IdCount { id = SilverPouch, count = (uint)Bag.GetItemCountByID(SilverPouch) });
                exchange.CostItem.Add(new IdCount { id = StaminaFlask, count = flasks });
                ack.items.Add(exchange);
                receive(ack);
                return promotions.ExchangeHint();
            };
            try
            {
                uint held = (uint)Bag.GetItemCountByID(StaminaFlask);
                Assert.False(hint(held + 1));
                Assert.True(hint(held));
            }
            finally
            {
                receive(kept);
            }
        }

        [Fact]
        public void APromotionKindsTabShowsTheRolesFigureAndItsTiersAndItsAwardIsTakenOnceReachedAndRefusedBefore()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            uint spent = role.DiamondsSpent, today = role.SpentToday, day = role.SpentDay;
            List<string> taken = role.PromotionsTaken;
            PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
            GameServerStandIn.PromotionHandlers.Tier first = GameServerStandIn.PromotionHandlers.CostTiers[0];
            GameServerStandIn.PromotionHandlers.Tier second = GameServerStandIn.PromotionHandlers.CostTiers[1];
            Listener errors = new Listener("promotions", new[] { NotifyTypes.ErrorCodeHandle });
            try
            {
                // Diamonds spent as play would have spent them: past the first tier of the spending kind, short of the second.
                GameFixture.Store.Change(() => { role.DiamondsSpent = first.Need + 20; role.SpentToday = 30; role.SpentDay = GameServerStandIn.PlayerStore.Now() / 86400; role.PromotionsTaken = new List<string>(); });
                MainSceneWndComponent main = City.Main();
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && main.promotionsBtn.activeSelf, 10f));
                UICamera.Tap(main.promotionsBtn);
                Transform root = null;
                string costSum = ((int)SanGuo.DB.ToolResult.EnumKeys.CostSum).ToString();
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PromotionsWnd.NAME) && (root = City.Wnd(PromotionsWnd.NAME).transform).Find("Grid/" + costSum) != null, 10f));

                // The spending kind's tab: the diamonds spent, its tiers, the first reached and the second not.
                City.Press(root.Find("Grid/" + costSum).gameObject);
                Assert.True(EngineLoop.RunUntil(() => root.Find("Figure").GetComponent<UILabel>().text == (first.Need + 20).ToString() && root.Find("Awards/" + second.Need) != null, 10f));
                Assert.Equal("1", root.Find("Awards/" + first.Need + "/State").GetComponent<UILabel>().text);
                Assert.Equal("0", root.Find("Awards/" + second.Need + "/State").GetComponent<UILabel>().text);
                // The second's award is refused with its tip; the first's goes to the bag and its row shows it taken.
                int held = bag.GetItemCountByID((int)first.ItemID);
                City.Press(root.Find("Awards/" + second.Need + "/AwardBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => errors.Has(NotifyTypes.ErrorCodeHandle), 10f));
                Assert.Equal((int)GameServerStandIn.GiftHandlers.ErrTaken, errors.Bodies(NotifyTypes.ErrorCodeHandle)[0]);
                Assert.Empty(role.PromotionsTaken);
                City.Press(root.Find("Awards/" + first.Need + "/AwardBtn").gameObject);
                Assert.True(EngineLoop.RunUntil(() => root.Find("Awards/" + first.Need) != null && root.Find("Awards/" + first.Need + "/State").GetComponent<UILabel>().text == "2", 10f));
                Assert.Equal(held + (int)first.Count, bag.GetItemCountByID((int)first.ItemID));

                // The daily login's tab: the days the role came in; the accumulated charge's: nothing recharged,
                // billing leaving it unpaid, no tier reached.
                City.Press(root.Find("Grid/" + (int)SanGuo.DB.ToolResult.EnumKeys.DayData).gameObject);
                Assert.Equal(role.LoginDays.ToString(), root.Find("Figure").GetComponent<UILabel>().text);
                City.Press(root.Find("Grid/" + (int)SanGuo.DB.ToolResult.EnumKeys.AccChargeSum).gameObject);
                Assert.Equal("0", root.Find("Figure").GetComponent<UILabel>().text);
                Assert.True(EngineLoop.RunUntil(() => root.Find("Awards/" + GameServerStandIn.PromotionHandlers.ChargeTiers[0].Need) != null, 10f));
                Assert.Equal("0", root.Find("Awards/" + GameServerStandIn.PromotionHandlers.ChargeTiers[0].Need + "/State").GetComponent<UILabel>().text);
                City.Press(City.Wnd(PromotionsWnd.NAME).GetComponent<PromotionsWndComponent>().closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(PromotionsWnd.NAME));
            }
            finally
            {
                errors.Remove();
                GameFixture.Store.Change(() => { role.DiamondsSpent = spent; role.SpentToday = today; role.SpentDay = day; role.PromotionsTaken = taken; });
                Game.GetUIManager().CloseWnd(PromotionsWnd.NAME);
            }
        }

        [Fact]
        public void ASecondPlayerAtTheArenasCharacterIsAmongTheCitysPlayersWhenTheTesterWalksThere()
        {
            City.Reach();
            GameServerStandIn.Role role = GameFixture.Role();
            MallProxy mall = (MallProxy)Facade.Instance.RetrieveProxy(MallProxy.NAME);
            uint arena = mall.GetNPCIdFromName("NPC2");
            // A second player in the city, by the arena's character.
            GameServerStandIn.Account visitor = GameFixture.Store.Register("visitor", "secret");
            GameFixture.Store.CreateRole(visitor, "Visitor", 1);
            GameFixture.Store.Change(() => visitor.Role.Module = arena);
            // Room by the character for the visitor, whatever players in no module the city has walked there before.
            SanGuo.DB.NPC npc = SanGuo.DB.DBStore.instance.NPCDic()[(int)arena];
            int room = npc.MaxPlayerNum;
            npc.MaxPlayerNum = room + mall.mClientPersonInfoDic.Count;
            try
            {
                // The rank's character first, then the arena's: once the arena's is the nearest, the
                // city leaves the module before, joins the arena's and lists its players.
                // (The city, shown again once a window is left, looks for the nearest character every two seconds.)
                City.Enter(false, "NPC12", PlayerRankingWnd.NAME);
                Kept();
                City.Leave(PlayerRankingWnd.NAME, "CloseBtn");
                Assert.True(EngineLoop.RunUntil(() => role.Module == mall.GetNPCIdFromName("NPC12"), 10f));
                City.Enter(true, "NPC2", ArenaWnd.NAME);
                Kept();
                City.Leave(ArenaWnd.NAME, () => City.Wnd(ArenaWnd.NAME).GetComponent<ArenaWndComponent>().m_close);
                Assert.True(EngineLoop.RunUntil(() => mall.mClientPersonInfoDic.ContainsKey(visitor.UserID), 10f));
                Assert.Equal("Visitor", mall.mClientPersonInfoDic[visitor.UserID].Info.name);
                // The tester is in the arena's module now, where the visitor's own list finds it.
                Assert.Equal(arena, role.Module);

                // The visitor's character walks the city under its uid, its name over it; a tap on it opens its
                // panel, whose portrait opens the player's role panel on its role info.
                string uid = visitor.UserID.ToString();
                City.TapCity("OtherPlayers/" + uid);
                // The name tags are built again one a frame whenever the city starts them over.
                Assert.True(EngineLoop.RunUntil(() => City.Main().transform.Find("UIOtherPlayers/" + uid + "/Name") != null
                    && Text(City.Main().gameObject, "UIOtherPlayers/" + uid + "/Name") == "Visitor", 10f));
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerOtherPlayersWnd.NAME), 10f));
                Transform panel = City.Wnd(PlayerOtherPlayersWnd.NAME).transform;
                Assert.True(EngineLoop.RunUntil(() => panel.Find("PanelWnd1/Icon/BtnIcon") != null, 10f));
                Assert.Equal("[b]Visitor", Text(panel.gameObject, "PanelWnd1/Name"));
                City.Press(panel.Find("PanelWnd1/Icon/BtnIcon").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerRPGWnd.NAME) && !Game.GetUIManager().IsWndOpen(PlayerOtherPlayersWnd.NAME)
                    && Text(City.Wnd(PlayerRPGWnd.NAME), "RoleData/mName") == "[b]Visitor", 10f));
                City.Press(City.Wnd(PlayerRPGWnd.NAME).transform.Find("Btn/No").gameObject);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(PlayerRPGWnd.NAME), 10f));
            }
            finally
            {
                npc.MaxPlayerNum = room;
                GameFixture.Store.Change(() => visitor.Role.Module = 0);
                Game.GetUIManager().CloseWnd(PlayerRankingWnd.NAME);
                Game.GetUIManager().CloseWnd(ArenaWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerOtherPlayersWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME, false);
            }
        }

        /// <summary>
        /// The city, shown again once a window is left, puts the player back where it last stored the player's
        /// place (AgentLocomotion.mMainSelfVector, every half second), which may lie on the walk before the
        /// character: the window opened on arrival is left once the place stored is where the player stands.
        /// </summary>
        static void Kept()
        {
            Transform player = CameraWay.pCameraWay.NPC.transform;
            Assert.True(EngineLoop.RunUntil(() => AgentLocomotion.mMainSelfVector[Player.playerBaseInfo.userID] == player.localPosition, 10f));
        }

        [Fact]
        public void RedeemDialogSendsNoCodeThatIsEmptyOrHoldsASpace()
        {
            GameFixture.LogIn();
            // The player info window's redeem dialog with its input and buttons.
            GameObject dialog = new GameObject("RedeemCode");
            RedeemCodeWndComponent comp = dialog.AddComponent<RedeemCodeWndComponent>();
            comp.code = new GameObject("Code").AddComponent<UIInput>();
            comp.sureBtn = new GameObject("SureBtn").AddComponent<UIButton>();
            comp.cancleBtn = new GameObject("CancleBtn").AddComponent<UIButton>();
            EngineLoop.RunSeconds(0.1f);
            Listener l = new Listener("dialog", new[] { NotifyTips.SHOW_TIPS, (int)ENotify.TID_SC_RECYCLING_ITEM_LIST, NotifyTypes.ErrorCodeHandle });

            comp.code.value = "WEL COME";
            UICamera.Tap(comp.sureBtn.gameObject);
            comp.code.value = string.Empty;
            UICamera.Tap(comp.sureBtn.gameObject);
            EngineLoop.RunSeconds(0.5f);
            l.Remove();
            Assert.Single(l.Heard);
            Assert.Equal(Game.GetLanguageByKey("RoleInformCode0007"), l.Heard[0].Body);
            Assert.True(dialog.activeSelf);
            Object.Destroy(dialog);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    // Shops, VIP, recharge, promotions, and the bag and recycling with the bag window, against the server stand-in.
    [Collection("EngineLoop")]
    public class ShopTests
    {
        const int SilverPouch = 60001;   // shop 1: 200 silver, 5 per role; use: +100 silver; sells for 50
        const int StaminaFlask = 60002;  // shop 1: 20 diamonds, 2 per role
        const int FragmentBox = 30002;   // the seven-day shop's first bundle of day 1: two for 20 diamonds; one opens on 10 of hero 104's fragments
        const int Fragment104 = 1104;    // 20 make hero 104

        static PlayerBaseInfo Player { get { return ((PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME)).playerBaseInfo; } }
        static MallProxy Mall { get { return (MallProxy)Facade.Instance.RetrieveProxy(MallProxy.NAME); } }
        static PlayerBagProxy Bag { get { return (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME); } }

        /// <summary>The shop as the main window's shop button opens it: the player walks to the shopkeeper, whose window opens on arrival.</summary>
        static Shopitem OpenShop(int itemId)
        {
            City.TapWalkButton(City.Main().shopBtn);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerShopWnd.NAME), 10f));
            Assert.True(EngineLoop.RunUntil(() => Mall.isRecvData, 10f));
            return MallProxy.GetShopItemDataById(itemId, 1);
        }

        /// <summary>A purchase as the shop window's buy button sends it; returns whether it went through.</summary>
        static bool Buy(int itemId, int count)
        {
            Listener l = new Listener("buy", new[] { (int)NET_ID_DEFINE.ID.AckShopDataGet, NotifyTypes.ErrorCodeHandle });
            MallProxy.SendShopingFrag(itemId, count, new GameObject("BuyBtn"), ErrorCodeWnd.POSANCHOR.RIGHT);
            Assert.True(EngineLoop.RunUntil(() => l.Heard.Count > 0, 10f));
            l.Remove();
            // A good bought flies to the bag first; its end redraws the shop's list.
            City.Landed();
            Game.GetUIManager().CloseWnd(PlayerShopWnd.NAME);
            return l.Has((int)NET_ID_DEFINE.ID.AckShopDataGet);
        }

        /// <summary>
        /// Buys one pouch; the bag (listed at login through ResourceManager's SendReqBagItems) takes
        /// it from the pushed bag change. Returns the count held.
        /// </summary>
        static int BuyPouchIntoBag()
        {
            Assert.True(Bag.isRecvData);
            int before = Bag.GetItemCountByID(SilverPouch);
            OpenShop(SilverPouch);
            Assert.True(Buy(SilverPouch, 1));
            Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(SilverPouch) == before + 1, 10f));
            return before + 1;
        }

        /// <summary>The bag as the main scene's bag button opens it (MainSceneWnd.ShowBagWnd), once its view has started.</summary>
        static PackageWndComponent OpenBag()
        {
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            UICamera.Tap(main.mMainSceneWndComp.bagButton);
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerBagWnd.NAME), 10f));
            PackageWndComponent bag = BaseWnd.GetWndByName(PlayerBagWnd.NAME).WndRootGameobject.GetComponent<PackageWndComponent>();
            Assert.True(EngineLoop.RunUntil(() => UIEventListener.Get(bag.babyBtn.gameObject).onClick != null, 10f));
            return bag;
        }

        /// <summary>The item icons the bag's grid shows now (their tid is the item's).</summary>
        static List<UIIconManager> Shown(PackageWndComponent bag)
        {
            return bag.wrap.GetComponentsInChildren<UIIconManager>().ToList();
        }

        /// <summary>The bag's entries a tab lists: those whose Item row keeps them under that tab (ItemSave).</summary>
        static List<int> Held(int itemSave)
        {
            return Bag.packItems.Values.Where(p => p.clientInfo.ItemSave == itemSave).Select(p => (int)p.serverInfo.tid).OrderBy(t => t).ToList();
        }

        static void CloseBag(PackageWndComponent bag)
        {
            UICamera.Tap(bag.closeBtn.gameObject);
            Assert.False(Game.GetUIManager().IsWndOpen(PlayerBagWnd.NAME));
        }

        [Fact]
        public void TheBagFromItsButtonListsTheBagByTabAndItsGemRowOpensTheComposeWindow()
        {
            GameFixture.LogIn();
            PackageWndComponent bag = OpenBag();
            try
            {
                // It opens on the items tab, which lists the bag's items and not its gems.
                Assert.Equal(Held(1), Shown(bag).Select(i => i.tid).OrderBy(t => t).ToList());

                // The gem tab, tapped, lists the bag's gems.
                UICamera.Tap(bag.babyBtn.gameObject);
                Assert.Equal(PackageWndComponent.ButtonState.GEM_ITEMS, PackageWndComponent.buttonState);
                List<int> gems = Held(3);
                Assert.NotEmpty(gems);
                Assert.Equal(gems, Shown(bag).Select(i => i.tid).OrderBy(t => t).ToList());

                // A gem picked in the grid shows beside it with its combine button, which opens the compose window on it.
                UIIconManager row = Shown(bag)[0];
                UICamera.Tap(row.gameObject);
                PackLeftWndComponent left = bag.leftWnd.GetComponent<PackLeftWndComponent>();
                Assert.Equal(row.tid, (int)left.packItem.serverInfo.tid);
                Assert.True(left.combineItemObj.activeSelf);
                UICamera.Tap(left.gemCombineBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(GemCompoundWnd.NAME), 10f));
                UI_GemCompoundWndComponent compose = BaseWnd.GetWndByName(GemCompoundWnd.NAME).WndRootGameobject.GetComponent<UI_GemCompoundWndComponent>();
                UILabel shownName = compose.openUI.activeSelf ? compose.gemMaterialName : compose.maxItemName;
                Assert.Contains(Game.GetLanguageByKey(left.packItem.clientInfo.ItemName), shownName.text);

                // The items tab, tapped again, lists the items once more.
                Game.GetUIManager().CloseWnd(GemCompoundWnd.NAME);
                UICamera.Tap(bag.packTtemBtn.gameObject);
                Assert.Equal(PackageWndComponent.ButtonState.PACK_ITEMS, PackageWndComponent.buttonState);
                Assert.Equal(Held(1), Shown(bag).Select(i => i.tid).OrderBy(t => t).ToList());
            }
            finally
            {
                Game.GetUIManager().CloseWnd(GemCompoundWnd.NAME);
                CloseBag(bag);
            }
        }

        [Fact]
        public void TheBagsUseButtonUsesUpToTheStackAndTheGridRedraws()
        {
            GameFixture.LogIn();
            BuyPouchIntoBag();
            int silver = Player.silver;
            PackageWndComponent bag = OpenBag();
            try
            {
                // The pouch picked in the grid shows beside it with the use counter at 1.
                UIIconManager pouch = Shown(bag).Find(i => i.tid == SilverPouch);
                UICamera.Tap(pouch.gameObject);
                PackLeftWndComponent left = bag.leftWnd.GetComponent<PackLeftWndComponent>();
                Assert.True(left.countUseObj.activeSelf);
                Assert.Equal("1", left.useCount.text);

                // Max raises the counter to the stack held (the row has no per-use cap), no further.
                int held = Bag.GetItemCountByID(SilverPouch);
                UICamera.Tap(left.maxCountBtn.gameObject);
                UICamera.Tap(left.addCountBtn.gameObject);
                Assert.Equal(held.ToString(), left.useCount.text);
                Assert.False(left.addCountBtn.GetComponent<BoxCollider>().enabled);

                // Use sends them all; the answer shows what they gave (their silver, one gain), left by its close
                // button, and with the bag change the grid redraws without the pouch.
                UICamera.Tap(left.useCountBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerShowGetGiftAllWnd.NAME), 10f));
                Transform gains = City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Gift");
                Assert.True(EngineLoop.RunUntil(() => gains.Find("0").gameObject.activeSelf, 10f));
                Assert.Equal(100 * held, gains.Find("0/BtnIcon").GetComponent<UIIconManager>().outData);
                Assert.False(gains.Find("1").gameObject.activeSelf);
                City.Press(City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Close").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerShowGetGiftAllWnd.NAME));
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(SilverPouch) == 0 && !Shown(bag).Exists(i => i.tid == SilverPouch), 10f));
                Assert.Equal(Held(1), Shown(bag).Select(i => i.tid).OrderBy(t => t).ToList());
                Assert.True(EngineLoop.RunUntil(() => Player.silver == silver + 100 * held, 10f));
            }
            finally
            {
                Game.GetUIManager().CloseWnd(PlayerShowGetGiftAllWnd.NAME);
                CloseBag(bag);
            }
        }

        [Fact]
        public void ShopListArrivesAndPurchaseCostsPriceTimesCountWithinLimit()
        {
            GameFixture.LogIn();
            Shopitem pouch = OpenShop(SilverPouch);
            Assert.NotNull(pouch);
            int left = pouch.Count;
            int silver = Player.silver;

            Assert.True(Buy(SilverPouch, 1));
            Assert.Equal(SilverPouch, Mall.BuyIDRet);
            Assert.True(EngineLoop.RunUntil(() => Player.silver == silver - 200, 10f));
            Assert.Equal(left - 1, MallProxy.GetShopItemDataById(SilverPouch, 1).Count);

            // The shop list read again tells the same count left.
            Assert.Equal(left - 1, OpenShop(SilverPouch).Count);
            Game.GetUIManager().CloseWnd(PlayerShopWnd.NAME);
        }

        [Fact]
        public void PurchaseBeyondWhatIsLeftIsRefusedAndCostsNothing()
        {
            GameFixture.LogIn();
            Shopitem flask = OpenShop(StaminaFlask);
            int diamond = Player.diamond;
            Assert.False(Buy(StaminaFlask, flask.Count + 1));
            EngineLoop.RunSeconds(0.3f);
            Assert.Equal(diamond, Player.diamond);
        }

        [Fact]
        public void TheShopsResetIsRefusedForWantOfDiamondsThenMakesItsGoodsWholeAndTheMysticShopRefreshes()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            // The honour shop's pouch bought up (the reset waits for a good bought), 10 diamonds held.
            GameFixture.Store.Change(() =>
            {
                role.ShopResets.Clear();
                role.ShopBought.RemoveAll(b => b.ShopType == 3);
                role.ShopBought.Add(new GameServerStandIn.ShopBought { ShopType = 3, ItemID = SilverPouch, Count = 2 });
                role.Diamond = 10;
            });
            Listener l = new Listener("reset", new[] { NotifyTypes.ErrorCodeHandle, NotifyTips.SHOW_TIPS });
            try
            {
                OpenShop(SilverPouch);
                Transform root = City.Wnd(PlayerShopWnd.NAME).transform;
                GameObject refresh = root.Find("RefreshRow/Refresh").gameObject;
                City.Press(root.Find("PanelBg/WindegetBg/line/BtnSign3").gameObject);
                Assert.True(EngineLoop.RunUntil(() => PlayerShopWnd.mTypeSign == 3 && MallProxy.GetShopItemDataById(SilverPouch, 3).Count == 0 && MallProxy.pMainShopR, 10f));
                Assert.True(EngineLoop.RunUntil(() => root.Find("ScrollView/Items/Row/Item/HasNone").gameObject.activeSelf, 10f));

                // The reset, confirmed, asks for 20 diamonds: refused, the error window tells why.
                UICamera.Tap(refresh);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyTypes.ErrorCodeHandle), 10f));
                Assert.Equal((int)GameServerStandIn.GiftHandlers.ErrNoDiamond, l.Bodies(NotifyTypes.ErrorCodeHandle)[0]);
                Assert.True(SanGuo.DB.DBStore.instance.ErrorcodeDic().ContainsKey((int)GameServerStandIn.GiftHandlers.ErrNoDiamond));
                // With 100 the reset takes 20 and the list read again shows the pouch to buy.
                GameFixture.Store.Change(() => role.Diamond = 100);
                UICamera.Tap(refresh);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => MallProxy.GetShopItemDataById(SilverPouch, 3).Count == 2 && Player.diamond == 80, 10f));
                Assert.Contains(Game.GetLanguageByKey("Code1000002"), l.Bodies(NotifyTips.SHOW_TIPS));
                Assert.Equal(1, Mall.mHaveReftimeNum);
                Assert.True(EngineLoop.RunUntil(() => !root.Find("ScrollView/Items/Row/Item/HasNone").gameObject.activeSelf, 10f));

                // The mystic shop shows its good at its Mysticshop row's price; its refresh takes the first refresh's 10;
                // the button then asks the next one's 20.
                City.Press(root.Find("PanelBg/WindegetBg/line/BtnSign2").gameObject);
                Assert.True(EngineLoop.RunUntil(() => PlayerShopWnd.mTypeSign == 2 && !HRSceneShopWndComponent.SendSign, 10f));
                Assert.True(EngineLoop.RunUntil(() => MallProxy.GetShopItemDataById(StaminaFlask, 2) != null
                    && root.Find("ScrollView/Items/Row/Item/Gold/Gold").GetComponent<UILabel>().text == "[b]" + SanGuo.DB.DBStore.instance.getMysticshop(1).CostValue[1], 10f));
                UICamera.Tap(refresh);
                Assert.True(EngineLoop.RunUntil(() => Player.diamond == 70 && l.Bodies(NotifyTips.SHOW_TIPS).Contains(Game.GetLanguageByKey("Code1000001")), 10f));
                Assert.Equal(string.Format(Game.GetLanguageByKey("ShopUI00000012"), 20), refresh.transform.Find("Label").GetComponent<UILabel>().text);
                City.Press(root.Find("PanelBg/WindegetBg/line/BtnSign1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => PlayerShopWnd.mTypeSign == 1 && !HRSceneShopWndComponent.SendSign, 10f));
                City.Leave(PlayerShopWnd.NAME, "CloseBtn");
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME, false);
                Game.GetUIManager().CloseWnd(PlayerShopWnd.NAME);
            }
        }

        [Fact]
        public void TheVipPagesFreeGiftIsTakenOnceAndItsDayGiftOnceADay()
        {
            GameFixture.LogIn();
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => { role.VipDayGiftDay = 0; role.VipGiftsTaken.Clear(); });
            int pouches = Bag.GetItemCountByID(SilverPouch), flasks = Bag.GetItemCountByID(StaminaFlask);
            Listener l = new Listener("vipgift", new[] { NotifyTypes.ErrorCodeHandle, NotifyTips.SHOW_TIPS });
            try
            {
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                UICamera.Tap(main.mMainSceneWndComp.tVIPBtn);
                Transform root = VipWindow();
                Transform page = root.Find("PanelBuy/Scroll/Wrap/0");
                Assert.True(EngineLoop.RunUntil(() => page.Find("Side4/Icon1/BtnIcon") != null && page.Find("Side4/Buy1").gameObject.activeSelf, 10f));
                // Level 0's free gift (a flask) beside its pack flies to the bag; the page, redrawn as it lands, shows it taken.
                Assert.NotNull(page.Find("Side2/Icon1/BtnIcon"));
                City.Press(page.Find("Side4/Buy1").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(StaminaFlask) == flasks + 1, 10f));
                City.Landed();
                Assert.True(page.Find("Side4/Buy1An1").gameObject.activeSelf);
                Assert.False(page.Find("Side4/Buy1").gameObject.activeSelf);
                // Level 0's day gift (a pouch and a flask) flies to the bag with its tip.
                City.Press(page.Find("Side1/GetDayGift").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(SilverPouch) == pouches + 1 && Bag.GetItemCountByID(StaminaFlask) == flasks + 2, 10f));
                Assert.Contains(string.Format(Game.GetLanguageByKey("VipError10000003"), 0), l.Bodies(NotifyTips.SHOW_TIPS));
                // Again the same day: refused, the error window tells why.
                UICamera.Tap(page.Find("Side1/GetDayGift").gameObject);
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyTypes.ErrorCodeHandle), 10f));
                Assert.Equal((int)GameServerStandIn.GiftHandlers.ErrTaken, l.Bodies(NotifyTypes.ErrorCodeHandle)[0]);
                Assert.Equal(pouches + 1, Bag.GetItemCountByID(SilverPouch));
                City.Landed();
                UICamera.Tap(root.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerVIPWnd.NAME));
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerVIPWnd.NAME);
            }
        }

        [Fact]
        public void TheVipPagesPackIsRefusedShortOfItsDiamondsThenBoughtOnce()
        {
            GameFixture.LogIn();
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => role.VipPacksBought.Clear());
            City.Diamonds(49);
            int pouches = Bag.GetItemCountByID(SilverPouch), flasks = Bag.GetItemCountByID(StaminaFlask);
            Listener l = new Listener("vippack", new[] { NotifyTips.SHOW_TIPS, (int)NET_ID_DEFINE.ID.AckShopDataGet });
            try
            {
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                UICamera.Tap(City.Main().tVIPBtn);
                Transform page = VipWindow().Find("PanelBuy/Scroll/Wrap/0");
                GameObject buy = page.Find("Side2/Buy1").gameObject;
                // Level 0's pack (Shopitem 11: Dropbox 9001, a pouch and a flask) shows its diamonds and its buy button.
                Assert.True(EngineLoop.RunUntil(() => page.Find("Side2/Icon2/BtnIcon") != null && buy.activeSelf, 10f));
                Assert.Equal("[b][4E9E12]50", page.Find("Side2/Text2").GetComponent<UILabel>().text);
                // With 49 diamonds the client says they are short and asks nothing.
                City.Press(buy);
                Assert.Contains(Game.GetLanguageByKey("BagUIName00000007"), l.Bodies(NotifyTips.SHOW_TIPS));
                EngineLoop.RunSeconds(0.3f);
                Assert.False(l.Has((int)NET_ID_DEFINE.ID.AckShopDataGet));
                // With 100 it is bought: its items fly to the bag and the page, redrawn as they land, shows it bought.
                City.Diamonds(100);
                City.Press(buy);
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(SilverPouch) == pouches + 1 && Bag.GetItemCountByID(StaminaFlask) == flasks + 1 && Player.diamond == 50, 10f));
                City.Landed();
                Assert.True(page.Find("Side2/Buy1An").gameObject.activeSelf);
                Assert.False(buy.activeSelf);
                City.Leave(PlayerVIPWnd.NAME, "CloseBtn");
            }
            finally
            {
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerVIPWnd.NAME);
            }
        }

        [Fact]
        public void TheSpecialShopFromItsButtonBuysAGoodForDiamonds()
        {
            GameFixture.LogIn();
            City.Diamonds(100);
            GameServerStandIn.Role role = GameFixture.Role();
            GameFixture.Store.Change(() => role.ShopBought.RemoveAll(b => b.ShopType == GameServerStandIn.SpecialShopHandlers.SpecialShop));
            int diamond = Player.diamond, pouches = Bag.GetItemCountByID(SilverPouch);
            try
            {
                // Its list lays the goods out: the pouch first, 5 diamonds, 3 to buy.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && City.Main().shopSpecialBtn.activeSelf, 10f));
                City.Press(City.Main().shopSpecialBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerShopSpecialWnd.NAME), 10f));
                Transform root = City.Wnd(PlayerShopSpecialWnd.NAME).transform, item = root.Find("ScrollView/Items/Row/Item");
                string left = "[b]" + Game.GetLanguageByKey("ShopUI00000015");
                Assert.True(EngineLoop.RunUntil(() => item.gameObject.activeSelf && item.Find("Gold/Text").GetComponent<UILabel>().text == string.Format(left, 3), 10f));
                Assert.Equal("[b]5", item.Find("Gold/Gold").GetComponent<UILabel>().text);

                // Its buy button opens the buy panel; two of them bought.
                City.Press(item.Find("Buy").gameObject);
                HRSceneShopSpecialWndComponent shop = root.GetComponent<HRSceneShopSpecialWndComponent>();
                Assert.True(shop.mPanelBuy.activeSelf);
                City.Press(root.Find("PanelBuy/PanelBuy/Add").gameObject);
                Assert.Equal("[b]10", shop.mBuyText5.text);
                City.Press(root.Find("PanelBuy/PanelBuy/Yes").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(SilverPouch) == pouches + 2 && Player.diamond == diamond - 10, 10f));
                // Once the pouches have flown to the bag, the row tells the one left.
                City.Landed();
                Assert.Equal(string.Format(left, 1), item.Find("Gold/Text").GetComponent<UILabel>().text);
                Assert.Equal(string.Format("[b]{0}", diamond - 10), shop.mLabelShowGold.text);
                City.Leave(PlayerShopSpecialWnd.NAME, "CloseBtn");
            }
            finally
            {
                Game.GetUIManager().CloseWnd(PlayerShopSpecialWnd.NAME);
            }
        }

        /// <summary>The VIP window's root once it is open and its Start has wired its buttons.</summary>
        static Transform VipWindow()
        {
            Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerVIPWnd.NAME)
                && UIEventListener.Get(Game.GetUIManager().GetWnd(PlayerVIPWnd.NAME).WndRootGameobject.transform.Find("CloseBtn").gameObject).onClick != null, 10f));
            return Game.GetUIManager().GetWnd(PlayerVIPWnd.NAME).WndRootGameobject.transform;
        }

        /// <summary>The item a gift slot shows: its icon's tap reads the id from the slot's hidden label.</summary>
        static int IconTid(Transform slot)
        {
            Assert.NotNull(slot.Find("BtnIcon"));
            return int.Parse(slot.GetComponent<UILabel>().text);
        }

        [Fact]
        public void TheVipButtonShowsTheLevelPagesWithTheirGiftsAndAPayItemStaysUnpaid()
        {
            GameFixture.LogIn();
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            int diamond = Player.diamond;
            List<string> sdk = new List<string>();
            System.Action<string> heard = e => sdk.Add(e);
            SDKProxy.SDKEvent += heard;
            Listener l = new Listener("vip", new[] { NotifyDefine.GET_VIP_DATA_LIST });
            try
            {
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                UICamera.Tap(main.mMainSceneWndComp.tVIPBtn);
                Transform root = VipWindow();
                HRSceneVIPWndComponent vip = root.GetComponent<HRSceneVIPWndComponent>();
                Assert.False(vip.PanelRecharge.activeSelf);
                // The gift list its Start asks for lays a page out a VIP level (VipGift rows): the
                // daily and free gifts of its dropboxes; the player at level 0 needs 60 for the next.
                Assert.True(EngineLoop.RunUntil(() => l.Has(NotifyDefine.GET_VIP_DATA_LIST) && root.Find("PanelBuy/Scroll/Wrap/1/Side1/Icon1/BtnIcon") != null, 10f));
                Assert.Equal("[b]0/60", vip.mLabelTip3.text);
                Transform page = root.Find("PanelBuy/Scroll/Wrap/0");
                Assert.Equal(new[] { 60001, 60002 }, new[] { IconTid(page.Find("Side1/Icon1")), IconTid(page.Find("Side1/Icon2")) });
                Assert.False(page.Find("Side1/Icon3").gameObject.activeSelf);
                Assert.Equal(60002, IconTid(page.Find("Side4/Icon1")));
                Assert.False(page.Find("Side4/Icon2").gameObject.activeSelf);
                page = root.Find("PanelBuy/Scroll/Wrap/1");
                Assert.Equal("[b]2", page.Find("Side1/Icon1/BtnIcon").GetComponent<UIIconManager>().quantity.text);
                Assert.Equal("[b]2", page.Find("Side4/Icon1/BtnIcon").GetComponent<UIIconManager>().quantity.text);

                // The recharge button opens the pay items (the Pay rows), one a slot with its index.
                UICamera.Tap(root.Find("BtnGoToCharge").gameObject);
                Assert.True(vip.PanelRecharge.activeSelf);
                Transform item = root.Find("PanelRecharge/Scroll/Wrap/Row/Item");
                Assert.Equal("0", item.GetComponent<UILabel>().text);
                Assert.False(root.Find("PanelRecharge/Scroll/Wrap/Row/Item0").gameObject.activeSelf);
                // Its buy button has the pay server make the order, which billing leaves unpaid.
                UICamera.Tap(item.Find("BuyRecharge").gameObject);
                Assert.True(EngineLoop.RunUntil(() => sdk.Contains(SDKProxy.EVENT_PAY_FAILED), 10f));
                EngineLoop.RunSeconds(0.3f);
                Assert.Equal(diamond, Player.diamond);

                UICamera.Tap(root.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerVIPWnd.NAME));
            }
            finally
            {
                SDKProxy.SDKEvent -= heard;
                l.Remove();
                Game.GetUIManager().CloseWnd(PlayerVIPWnd.NAME);
                VIPProxy.mPanelRechargeSign = false;
            }
        }

        [Fact]
        public void TheAddDiamondButtonOpensThePayItemsOnThePayStatusAndTheirBackButtonTheLevelPages()
        {
            GameFixture.LogIn();
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            try
            {
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
                // Recharge is open (pushed at login): the window opens on its recharge panel, filled
                // once the pay status its Start asks for arrives.
                Assert.True(VIPProxy.IsOpenPay);
                UICamera.Tap(main.mMainSceneWndComp.addDiamondBtn);
                Transform root = VipWindow();
                HRSceneVIPWndComponent vip = root.GetComponent<HRSceneVIPWndComponent>();
                Assert.True(vip.PanelRecharge.activeSelf);
                Transform item = root.Find("PanelRecharge/Scroll/Wrap/Row/Item");
                Assert.True(EngineLoop.RunUntil(() => item.GetComponent<UILabel>().text == "0", 10f));
                // The level pages wait behind it until its back button.
                Transform page = root.Find("PanelBuy/Scroll/Wrap/0");
                Assert.True(EngineLoop.RunUntil(() => page.Find("Side1/Icon1/BtnIcon") == null && vip.mLabelTip3.text == "[b]0/60", 10f));
                UICamera.Tap(root.Find("PanelRecharge/BtnGoToVIP").gameObject);
                Assert.False(vip.PanelRecharge.activeSelf);
                Assert.False(VIPProxy.mPanelRechargeSign);
                Assert.Equal(60001, IconTid(page.Find("Side1/Icon1")));
            }
            finally
            {
                Game.GetUIManager().CloseWnd(PlayerVIPWnd.NAME);
                VIPProxy.mPanelRechargeSign = false;
            }
        }

        [Fact]
        public void ThePromotionsPushedAtLoginShowTheirButtonsWhichOpenThePromotionsAndTheActivityShop()
        {
            GameFixture.LogIn();
            MainSceneWnd main = (MainSceneWnd)Game.GetUIManager().GetWnd(MainSceneWnd.NAME);
            MainSceneWndComponent comp = main.mMainSceneWndComp;
            Listener mainIds = new Listener("main", main.ListNotificationInterests());
            Listener list = new Listener("promotions", new[] { GlobalSendNotification.MsgReqGMTActiveList });
            try
            {
                // The promotion kinds, the activity shop's, the turntable's, the lottery's and the limited recruit's events are on: both buttons show.
                Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded && comp.promotionsBtn.activeSelf && comp.activeShopBtn.activeSelf, 10f));
                PromotionsProxy promotions = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);
                Assert.Equal(4 + GameServerStandIn.PromotionHandlers.Kinds.Length, promotions.PromotionsNum);
                Assert.True(promotions.PromotionISOpenDic[40001]);

                // The promotions button opens the window and asks for the list again; its prompt
                // reaches the main scene.
                UICamera.Tap(comp.promotionsBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PromotionsWnd.NAME) && list.Heard.Count > 0, 10f));
                Assert.True(Game.GetUIManager().GetWnd(PromotionsWnd.NAME).WndRootGameobject.activeSelf);
                Assert.Contains(mainIds.Heard, n => n.ID == PlayerCommand.GetModulePrompt && (UpdateSytemType)n.Body == UpdateSytemType.UP_PROMOTIONS);
                City.Press(City.Wnd(PromotionsWnd.NAME).GetComponent<PromotionsWndComponent>().closeBtn);
                Assert.False(Game.GetUIManager().IsWndOpen(PromotionsWnd.NAME));

                // The activity shop button opens the shop on its goods (two a row) and the time left.
                UICamera.Tap(comp.activeShopBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(ActiveShopWnd.NAME), 10f));
                ActiveShopWndComponent shop = Game.GetUIManager().GetWnd(ActiveShopWnd.NAME).WndRootGameobject.GetComponent<ActiveShopWndComponent>();
                Transform row = shop.wrap.transform.Find("Row");
                Assert.True(EngineLoop.RunUntil(() => row.Find("Item0") != null && row.Find("Item0").gameObject.activeSelf
                    && row.Find("Item0").GetComponent<ActiveShopItem>().itemIndex == 1, 10f));
                Assert.Equal("[b]15", row.Find("Item").GetComponent<ActiveShopItem>().m_costNow.text);
                Assert.Equal("[b]10", row.Find("Item0").GetComponent<ActiveShopItem>().m_costNow.text);
                Assert.Equal("[b]" + Player.diamond, shop.m_diamLabel.text);
                Assert.True(Game.GetUIManager().IsWndOpen(ActiveShopWnd.NAME));
                UICamera.Tap(shop.m_close);
                Assert.False(Game.GetUIManager().IsWndOpen(ActiveShopWnd.NAME));
            }
            finally
            {
                list.Remove();
                mainIds.Remove();
                Game.GetUIManager().CloseWnd(PromotionsWnd.NAME);
                Game.GetUIManager().CloseWnd(ActiveShopWnd.NAME);
            }
        }

        /// <summary>The Buy button of the recycling list's cell that shows the item (the cell's label holds its list index).</summary>
        static GameObject RecycleCell(HRSceneRecyclingWndComponent comp, int itemId)
        {
            string index = HRSceneRecyclingWndComponent.mListRecycling.FindIndex(x => x.ID == itemId).ToString();
            UILabel cell = comp.wrap.GetComponentsInChildren<UILabel>().FirstOrDefault(l => l.name.StartsWith("Item") && l.text == index);
            return cell == null ? null : cell.transform.Find("Buy").gameObject;
        }

        [Fact]
        public void TheRecyclingWindowSellsTheCountSetInItsSlotAndMoreThanHeldIsRefused()
        {
            GameFixture.LogIn();
            while (Bag.GetItemCountByID(SilverPouch) < 2)
            {
                BuyPouchIntoBag();
            }
            int held = Bag.GetItemCountByID(SilverPouch);
            int silver = Player.silver;
            HRSceneRecyclingWndComponent comp = null;
            Listener refused = new Listener("sell", NotifyID.RECYCLING_FAIL);
            try
            {
                // The city's recycling building opens the recycling window; its items tab lists the pouch held.
                City.TapBuilding("procedure_need_refiningAndChemicals", PlayerRecyclingWnd.NAME);
                comp = BaseWnd.GetWndByName(PlayerRecyclingWnd.NAME).WndRootGameobject.GetComponent<HRSceneRecyclingWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => comp.wrap.updateItemCallback != null, 10f));
                Transform gifts = comp.ChooseObj.transform;
                UICamera.Tap(comp.transform.Find("PanelBg/WindegetBg/BtnType3").gameObject);
                GameObject pouch = RecycleCell(comp, SilverPouch);
                Assert.Equal(string.Format(Game.GetLanguageByKey("ItemRecycle0000001"), held), pouch.transform.Find("Num").GetComponent<UILabel>().text.Replace("[b]", ""));

                // The pouch picked twice fills two slots with all that is held: the sale asks for twice that and is refused.
                UICamera.Tap(pouch);
                UICamera.Tap(RecycleCell(comp, SilverPouch));
                Assert.Equal("[b]" + held, gifts.Find("BtnGift1/LabelNum1").GetComponent<UILabel>().text);
                UICamera.Tap(gifts.Find("BtnRefinery").gameObject);
                Assert.True(comp.mBigBlackBand.activeSelf);
                Assert.True(EngineLoop.RunUntil(() => refused.Has(NotifyID.RECYCLING_FAIL) && !comp.mBigBlackBand.activeSelf, 10f));
                Assert.Equal(held, Bag.GetItemCountByID(SilverPouch));

                // The second slot set to 0 in its popup empties; the first set to 2 sells two for their recycle price.
                UICamera.Tap(gifts.Find("BtnGift1").gameObject);
                Transform popup = comp.mObjRecyclingFly.transform;
                Assert.Equal(0f, popup.localPosition.y);
                UICamera.Tap(popup.Find("App5").gameObject);
                UICamera.Tap(popup.Find("Yes").gameObject);
                Assert.False(gifts.Find("BtnGift1/Bg/Pic").gameObject.activeSelf);
                UICamera.Tap(gifts.Find("BtnGift0").gameObject);
                UICamera.Tap(popup.Find("App5").gameObject);
                UICamera.Tap(popup.Find("Add").gameObject);
                UICamera.Tap(popup.Find("Add").gameObject);
                Assert.Equal("[b]2", popup.Find("mBuyText").GetComponent<UILabel>().text);
                UICamera.Tap(popup.Find("Yes").gameObject);
                Assert.Equal("[b]2", gifts.Find("BtnGift0/LabelNum0").GetComponent<UILabel>().text);
                Assert.Equal("[b][FFF9C5]100", comp.LabelHunyu.text);
                UICamera.Tap(gifts.Find("BtnRefinery").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(SilverPouch) == held - 2 && Player.silver == silver + 100, 10f));
                // Once the gain has flown to the bag the slot empties and the list tells what is left.
                Assert.True(EngineLoop.RunUntil(() => !comp.mBigBlackBand.activeSelf && !gifts.Find("BtnGift0/Bg/Pic").gameObject.activeSelf, 10f));
                Assert.Equal(held - 2, HRSceneRecyclingWndComponent.mListRecycling.Where(x => x.ID == SilverPouch).Sum(x => x.Count));
                UICamera.Tap(comp.transform.Find("PanelBg/CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerRecyclingWnd.NAME));
                City.WalkEnds();
            }
            finally
            {
                refused.Remove();
                Game.GetUIManager().CloseWnd(PlayerRecyclingWnd.NAME);
            }
        }

        [Fact]
        public void TheSevenDayBundlesBoxesOpenTogetherIntoFragmentsThatCombineIntoAHeroWhichTheRecyclingWindowRecyclesAsItMeltsAnArtifact()
        {
            GameFixture.LogIn();
            HeroProxy heroes = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
            TaskProxy tasks = (TaskProxy)Facade.Instance.RetrieveProxy(TaskProxy.NAME);
            Assert.True(EngineLoop.RunUntil(() => PlayerProxy.allInitDataLoaded, 10f));
            int diamond = Player.diamond;
            int boxes = Bag.GetItemCountByID(FragmentBox);
            PackageWndComponent bag = null;
            HRSceneRecyclingWndComponent recycling = null;
            try
            {
                // The main window's seven-day button opens the window; its shop title shows the day's first bundle, bought by its button.
                Assert.True(EngineLoop.RunUntil(() => City.Main().fiveOpenBtn.activeSelf, 10f));
                UICamera.Tap(City.Main().fiveOpenBtn);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(SevenTaskWnd.NAME), 10f));
                SevenTaskWndComponent seven = City.Wnd(SevenTaskWnd.NAME).GetComponent<SevenTaskWndComponent>();
                GameObject shopTitle = seven.m_titleList.transform.Find("4").gameObject;
                Assert.True(EngineLoop.RunUntil(() => tasks.isRecvSevenData && UIEventListener.Get(shopTitle).onClick != null, 10f));
                UICamera.Tap(shopTitle);
                Assert.True(seven.shopComp.gameObject.activeSelf);
                Assert.Equal("[b]20", seven.shopComp.m_price.text);
                UICamera.Tap(seven.shopComp.m_get);
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemCountByID(FragmentBox) == boxes + 2 && Player.diamond == diamond - 20, 10f));
                // Once the bundle has flown to the bag the panel shows the day's second bundle.
                Assert.True(EngineLoop.RunUntil(() => seven.shopComp.m_price.text == "[b]30", 10f));
                UICamera.Tap(seven.m_close);
                Assert.True(EngineLoop.RunUntil(() => !Game.GetUIManager().IsWndOpen(SevenTaskWnd.NAME), 10f));

                // The boxes picked in the bag, the counter at two, open on the chosen reward: 2 x 10 fragments.
                bag = OpenBag();
                UICamera.Tap(Shown(bag).Find(i => i.tid == FragmentBox).gameObject);
                PackLeftWndComponent left = bag.leftWnd.GetComponent<PackLeftWndComponent>();
                UICamera.Tap(left.addCountBtn.gameObject);
                Assert.Equal("2", left.useCount.text);
                UICamera.Tap(left.useCountBtn.gameObject);
                Transform choose = left.mUIItemOpenChoose.transform;
                Assert.True(choose.gameObject.activeSelf);
                UICamera.Tap(choose.Find("Grid/0/BtnCloose").gameObject);
                Assert.Equal(string.Format(Game.GetLanguageByKey("BoxN002"), " " + Game.GetLanguageByKey("ITEM_1104") + " *20"), choose.Find("ChooseLabel").GetComponent<UILabel>().text);
                UICamera.Tap(choose.Find("BboxUse").gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerShowGetGiftAllWnd.NAME), 10f));
                Transform gains = City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Gift");
                Assert.True(EngineLoop.RunUntil(() => gains.Find("0").gameObject.activeSelf, 10f));
                UIIconManager gain = gains.Find("0/BtnIcon").GetComponent<UIIconManager>();
                Assert.Equal(20, gain.outData);
                Assert.False(gains.Find("1").gameObject.activeSelf);
                // The gain's icon carries its item: a tap opens that item's tip, left by its close button.
                Assert.Equal(Fragment104, gain.tid);
                UICamera.Tap(gain.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerTIPWnd.NAME), 10f));
                Transform tip = City.Wnd(PlayerTIPWnd.NAME).transform;
                Assert.True(EngineLoop.RunUntil(() => tip.Find("Name").GetComponent<UILabel>().text.Contains(Game.GetLanguageByKey("ITEM_1104")) && tip.Find("Icon/BtnIcon") != null, 10f));
                Assert.Equal(Fragment104, tip.Find("Icon/BtnIcon").GetComponent<UIIconManager>().tid);
                City.Press(tip.Find("CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerTIPWnd.NAME));
                City.Press(City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Close").gameObject);
                Assert.Equal(boxes, Bag.GetItemCountByID(FragmentBox));
                Assert.Equal(20u, Bag.GetItemNum(Fragment104));

                // The fragment tab lists them; their combine button makes the hero, whose recruit window opens.
                UICamera.Tap(bag.heroBtn.gameObject);
                UICamera.Tap(Shown(bag).Find(i => i.tid == Fragment104).gameObject);
                Assert.True(left.heroCombineObj.activeSelf);
                UICamera.Tap(left.heroCombineBtn.gameObject);
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(HeroRecruitWnd.NAME) && heroes.GetRecruitHero(104) != null, 10f));
                Assert.True(EngineLoop.RunUntil(() => Bag.GetItemNum(Fragment104) == 0 && !Shown(bag).Exists(i => i.tid == Fragment104), 10f));
                Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME);
                CloseBag(bag);
                bag = null;

                // The recycling building's window opens on the heroes; the new hero picked and recycled leaves for jade.
                int jade = Player.jade;
                City.TapBuilding("procedure_need_refiningAndChemicals", PlayerRecyclingWnd.NAME);
                recycling = City.Wnd(PlayerRecyclingWnd.NAME).GetComponent<HRSceneRecyclingWndComponent>();
                Assert.True(EngineLoop.RunUntil(() => recycling.wrap.updateItemCallback != null && RecycleCell(recycling, 104) != null, 10f));
                UICamera.Tap(RecycleCell(recycling, 104));
                UICamera.Tap(recycling.ChooseObj.transform.Find("BtnRefinery").gameObject);
                Assert.True(EngineLoop.RunUntil(() => heroes.GetRecruitHero(104) == null && Player.jade == jade + 100, 10f));
                Assert.True(EngineLoop.RunUntil(() => !recycling.mBigBlackBand.activeSelf && RecycleCell(recycling, 104) == null, 10f));

                // A piece the role has drawn besides (as the magic box gives it), which the bag learns.
                GameServerStandIn.Role role = GameFixture.Role();
                ArtifactProxy artifacts = (ArtifactProxy)Facade.Instance.RetrieveProxy(ArtifactProxy.NAME);
                ulong drawn = 0;
                GameFixture.Store.Change(() => role.Artifacts.Add(new GameServerStandIn.ArtifactPiece { EquipId = drawn = ++role.LastEquipId, ItemId = GameServerStandIn.EquipHandlers.StarterArtifact, Strength = 1 }));
                ArtifactProxy.SendReqChangeEquip(new List<ulong> { drawn });
                Assert.True(EngineLoop.RunUntil(() => artifacts.BagArtufactDic.ContainsKey(drawn), 10f));
                int pieces = artifacts.BagArtufactDic.Count;
                int benediction = Player.dwEquipBenediction;
                // The fuse tab lists the bag's pieces with their gain (Item 30001's Recycle); one picked fills a
                // slot and the total, and its melt, confirmed, leaves the bag for equipment benediction.
                UICamera.Tap(recycling.transform.Find("PanelBg/WindegetBg/BtnType4").gameObject);
                Transform fuse = recycling.transform.Find("PlayerFuseWnd");
                Transform piece = fuse.Find("PanelBg/ScrollView/Items/0");
                Assert.True(fuse.gameObject.activeSelf && piece.gameObject.activeSelf);
                Assert.Equal("[b]10", piece.Find("Buy/Gold").GetComponent<UILabel>().text);
                UICamera.Tap(piece.Find("Buy").gameObject);
                Assert.True(piece.Find("BuyAn").gameObject.activeSelf && fuse.Find("PanelBg/WindegetBg1/BtnGift0/Icon1/Icon1").gameObject.activeSelf);
                Assert.Equal("[b]10", fuse.Find("PanelBg/WindegetBg1/Text").GetComponent<UILabel>().text);
                UICamera.Tap(fuse.Find("PanelBg/WindegetBg1/BtnRefinery").gameObject);
                City.Confirm();
                Assert.True(EngineLoop.RunUntil(() => artifacts.BagArtufactDic.Count == pieces - 1 && Player.dwEquipBenediction == benediction + 10, 10f));
                // Once the gain has flown, the list is drawn again without the piece and the gain shows.
                Assert.True(EngineLoop.RunUntil(() => Game.GetUIManager().IsWndOpen(PlayerShowGetGiftAllWnd.NAME), 10f));
                Transform gained = City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Gift");
                Assert.True(EngineLoop.RunUntil(() => gained.Find("0").gameObject.activeSelf, 10f));
                Assert.Equal(10, gained.Find("0/BtnIcon").GetComponent<UIIconManager>().outData);
                City.Press(City.Wnd(PlayerShowGetGiftAllWnd.NAME).transform.Find("SaveGift/Close").gameObject);
                Assert.False(fuse.Find("PanelBg/WindegetBg1/BtnGift0/Icon1/Icon1").gameObject.activeSelf);
                Assert.Equal(pieces - 1 > 0, piece.gameObject.activeSelf);
                UICamera.Tap(recycling.transform.Find("PanelBg/CloseBtn").gameObject);
                Assert.False(Game.GetUIManager().IsWndOpen(PlayerRecyclingWnd.NAME));
                City.WalkEnds();
            }
            finally
            {
                Game.GetUIManager().CloseWnd(SevenTaskWnd.NAME);
                Game.GetUIManager().CloseWnd(PlayerShowGetGiftAllWnd.NAME);
                Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME);
                if (bag != null) CloseBag(bag);
                Game.GetUIManager().CloseWnd(PlayerRecyclingWnd.NAME);
            }
        }
    }
}

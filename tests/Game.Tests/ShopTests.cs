/*
 * Checks coin and money purchases, pay channels, ads, gift packs, the N2O and coin shops and the
 * daily sign-in through the game's own views and managers. StartShop wipes saves, clears the
 * cached SDK objects and pay platform by reflection, and loads MainScene. The billing side is
 * steered through UnityPayNovAcademic (PaidAnswer, Purchases, the recorded Charges), and a
 * finished video is signalled by a handleResult message to AdVedioCallBack. Each ad request shows
 * up in UnityApiNovAcademic.Events. Money purchases are mostly tried twice, first unpaid with
 * nothing granted, then with PaidAnswer set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MeldaLioSdk;
using UnityEngine;
using Xunit;

// Issue 4: purchases, pay channels, ads, gift packs, N2O shop and daily sign-in, run through the game's own
// code down to the SDK stand-ins (billing answers unpaid unless the test's own call says paid; no ad is ready),
// on the Player's own prefabs and scenes.
[Collection("Game")]
public class ShopTests
{
    /// <summary>
    /// Lets the reflection below find static fields whether public or private.
    /// </summary>
    const BindingFlags STATIC = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static;

    // ---- set-up ----

    // A fresh game started as the Player starts it, from no saves, into MainScene.
    private static void StartShop()
    {
        PlayerPrefs.DeleteAll();
        // What the game caches across scenes: the Java classes (bound to the stand-ins at their creation) and the
        // SDK wrapper that creates the callback objects; a new game process starts without them.
        typeof(MeldaLio).GetField("mAdClass", STATIC).SetValue(null, null);
        typeof(MeldaLio).GetField("mPayClass", STATIC).SetValue(null, null);
        typeof(Adunion4Unity).GetField("mInstance", STATIC).SetValue(null, null);
        // The pay platform goes back to the default too, in case an earlier test left one set.
        SetPlatform(null);
        Play.ToMainScene();
    }

    // The store product that ControllerTool sells a good as.
    private static string Sku(int shopId)
    {
        // Looks the good up by shop id in ControllerTool's product list; the name found is what
        // the billing side records first in each charge.
        return Array.Find(ControllerTool.Instance.productName, good => good.shopId == shopId).productName;
    }

    // Clicks a shop's video button; the test's own call answers the ad as watched to the end.
    private static void WatchTheVideo(UIButton button)
    {
        Play.Click(button);
        // AdVedioCallBack receives handleResult "1", the answer treated as a fully watched video;
        // two frames let the reward land.
        AndroidJNIHost.UnitySendMessage("AdVedioCallBack", "handleResult", "1");
        PlayerLoop.Frames(2);
    }

    // The title bar, as a screen creates it on the panel root.
    private static NewTitleBarInfoWidget TitleBar()
    {
        GameObject panelRoot = GameObject.FindGameObjectWithTag("PanelRoot");
        NewTitleBarInfoWidget.Create(panelRoot, SceneConstant.CommonController, SceneConstant.CommonController);
        PlayerLoop.Frame();
        // Found by the "(Clone)" suffix Unity gives instantiated prefabs, after a frame to let it
        // set up.
        return panelRoot.transform.FindChild("TitleBarInfo(Clone)").GetComponent<NewTitleBarInfoWidget>();
    }

    // PlatformUtil's platform (the phone's side of the pay plug-ins): null puts back the default one.
    private static void SetPlatform(PlatformInterface platform)
    {
        // Writes the platform field directly; null makes PlatformUtil use its default.
        typeof(PlatformUtil).GetField("platformImp", STATIC).SetValue(null, platform);
    }

    // The phone's pay side for a given channel: the active plug-in id and the charge orders it receives.
    private class ChannelPlatform : PlatformEditor, PlatformInterface
    {
        /// <summary>
        /// Returned as the active plug-in id, which PreparePayChannel reads to choose the shop
        /// table.
        /// </summary>
        public int payWay;
        public int pluginId;
        public readonly List<string[]> orders = new List<string[]>();

        /// <summary>
        /// Only these three members are replaced, through explicit interface implementation; the
        /// rest comes from PlatformEditor.
        /// </summary>
        int PlatformInterface.Pay_GetActivePluginID() { return payWay; }
        int PlatformInterface.Pay_GetPluginID() { return pluginId; }
        /// <summary>
        /// Each order's code, name, ext and desc are kept in call order, so a test can check
        /// exactly what was charged.
        /// </summary>
        void PlatformInterface.Pay_Order(string code, string name, string ext, string desc) { orders.Add(new[] { code, name, ext, desc }); }
    }

    // Opens the sign-in view from MainScene's controller and returns it, the one the start opened closed.
    private static SignInView ShowSignIn()
    {
        // DestroyImmediate rather than Destroy, so the view the start opened is gone before
        // FindObjectOfType below and cannot be returned in place of the new one.
        foreach (SignInView shown in UnityEngine.Object.FindObjectsOfType<SignInView>()) UnityEngine.Object.DestroyImmediate(shown.gameObject);
        SignInController.ShowSignIn(SceneConstant.CommonController, null);
        PlayerLoop.Frame();
        return UnityEngine.Object.FindObjectOfType<SignInView>();
    }

    private static float WealthMultiples()
    {
        // Sign-in rewards are a day's count times this multiplier, cut to an integer: a count of
        // 100 with 1.5 gives 150.
        return WealthLevelData.datas[WealthManager.GetWealthLevel()].multiples;
    }

    // ---- buy with coins ----

    [Fact]
    public void BuyingWithCoinsTakesTheCoinsAndGrantsTheItem()
    {
        StartShop();
        // 30000 coins cover the Tesla, so the buy goes straight through without a top-up dialog.
        GameSettings.CountCoin = 30000;
        BuyInfo tesla = ShopInfoData.datas[ShopInfoData.GOOD_TESLA].BuyInfo;
        // Currency type 1 marks a coin price.
        Assert.Equal(1, tesla.TypeCurrency);
        string granted = null;
        bool failed = false;

        // The 2 and 9999 given to Buy reappear at the end of the consume event.
        BuyInfoModel.Buy(tesla, 2, 9999, null, msg => granted = msg, go => failed = true);

        Assert.Equal(30000 - tesla.Currency, GameSettings.CountCoin);
        // The new balance is saved at once, as a string under count_coin.
        Assert.Equal((30000 - tesla.Currency).ToString(), PlayerPrefs.GetString("count_coin"));
        Assert.Equal(tesla.Desc, granted);
        Assert.False(failed);
        Assert.Contains("consumeGoods:Coin," + tesla.Currency + ",2,9999", UnityApiNovAcademic.Events);
        // A coin purchase charges no money.
        Assert.Empty(UnityPayNovAcademic.Charges);
    }

    [Fact]
    public void LackOfCoinsSuggestsTheSmallestCoinPackThatCoversTheGapAndBuysItWithMoney()
    {
        StartShop();
        BuyInfo tesla = ShopInfoData.datas[ShopInfoData.GOOD_TESLA].BuyInfo;
        // 10000 coins fall short, so Buy opens a dialog offering a coin pack instead.
        GameSettings.CountCoin = 10000;
        string granted = null;
        int fails = 0;

        BuyInfoModel.Buy(tesla, 2, 9999, null, msg => granted = msg, go => fails++);
        PlayerLoop.Frame();

        DialogBuyWithCoinView dialog = UnityEngine.Object.FindObjectOfType<DialogBuyWithCoinView>();
        Assert.NotNull(dialog);
        ShopInfo coinPack = ShopInfoData.datas[ShopInfoData.GOOD_COIN_1];
        // The smallest pack covering the gap is offered; its price shows divided by 100 (600 would
        // read 6) beside its coin amount.
        Assert.Equal(string.Format(i18n.GetString(525), coinPack.PharseCurrency / 100f, coinPack.GoodAmountOrId), dialog.labelSuggestCoin.text);
        Assert.Equal(10000, GameSettings.CountCoin);

        // confirm: the pack is a money purchase; the billing side answers unpaid
        Play.Click(dialog.btnConfirm);
        PlayerLoop.Frames(2);
        // A pack bought from the dialog is charged with 0,0 after its product name, not the 2,9999
        // given to Buy; the unpaid answer fails once and grants nothing.
        Assert.Contains(Sku(ShopInfoData.GOOD_COIN_1) + ",0,0", UnityPayNovAcademic.Charges);
        Assert.Equal(10000, GameSettings.CountCoin);
        Assert.Null(granted);
        Assert.Equal(1, fails);

        // again, this time the test's own call has the billing side answer paid: the pack, then the car
        BuyInfoModel.Buy(tesla, 2, 9999, null, msg => granted = msg, go => fails++);
        PlayerLoop.Frame();
        dialog = UnityEngine.Object.FindObjectOfType<DialogBuyWithCoinView>();
        // Set after the dialog opens and before confirming, so it answers the pack's charge.
        UnityPayNovAcademic.PaidAnswer = true;
        Play.Click(dialog.btnConfirm);
        PlayerLoop.Frames(2);
        // Paid, the pack's coins arrive and the Tesla is then bought from them: 10000 plus the
        // pack minus the price; the failure count stays 1.
        Assert.Equal(10000 + coinPack.GoodAmountOrId - tesla.Currency, GameSettings.CountCoin);
        Assert.Equal(tesla.Desc, granted);
        Assert.Equal(1, fails);
    }

    [Fact]
    public void GetSuitedShopInfoPicksTheSmallestPackCoveringTheGapOrElseTheLargestCoinPack()
    {
        StartShop();
        string coin = ShopInfoManager.ShopType.SHOP_COIN.ToString();
        string n2o = ShopInfoManager.ShopType.SHOP_N2O.ToString();

        // A gap of 0 needs no pack; 1 to 50000 take coin pack 1; 50001 takes pack 2; 200000 takes
        // pack 3. A coin gap beyond every pack still gets pack 3, while an N2O gap of 1000 gets
        // none.
        Assert.Null(ShopInfoManager.GetSuitedShopInfo(coin, 0));
        Assert.Equal(ShopInfoData.GOOD_COIN_1, ShopInfoManager.GetSuitedShopInfo(coin, 1).Id);
        Assert.Equal(ShopInfoData.GOOD_COIN_1, ShopInfoManager.GetSuitedShopInfo(coin, 50000).Id);
        Assert.Equal(ShopInfoData.GOOD_COIN_2, ShopInfoManager.GetSuitedShopInfo(coin, 50001).Id);
        Assert.Equal(ShopInfoData.GOOD_COIN_3, ShopInfoManager.GetSuitedShopInfo(coin, 200000).Id);
        Assert.Equal(ShopInfoData.GOOD_COIN_3, ShopInfoManager.GetSuitedShopInfo(coin, 9000000).Id);
        Assert.Equal(ShopInfoData.GOOD_N2O_2, ShopInfoManager.GetSuitedShopInfo(n2o, 31).Id);
        Assert.Null(ShopInfoManager.GetSuitedShopInfo(n2o, 1000));
        // An unknown shop type yields an empty list, not null.
        Assert.Empty(ShopInfoManager.GetShopInfoByShopType("SHOP_NONE"));
    }

    // ---- buy with money ----

    [Fact]
    public void AMoneyPurchaseUnpaidGrantsNothingAndAPaidOneGrantsThePack()
    {
        StartShop();
        // Index 1 of the N2O list is GOOD_N2O_2, as its product name in the charge shows.
        ShopInfo n2oPack = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[1];
        int n2o = GameSettings.CountN2O;
        string granted = null;
        int fails = 0;

        BuyInfoModel.Buy(n2oPack.BuyInfo, 3, 9999, null, msg => granted = msg, go => fails++);
        PlayerLoop.Frames(3);

        // Exactly one charge is recorded, ending in the 3 and 9999 given to Buy.
        Assert.Equal(new[] { Sku(ShopInfoData.GOOD_N2O_2) + ",3,9999" }, UnityPayNovAcademic.Charges);
        Assert.Equal(n2o, GameSettings.CountN2O);
        Assert.Null(granted);
        Assert.Equal(1, fails);
        // IsPrice is written only once a money purchase is paid.
        Assert.Equal(string.Empty, PlayerPrefs.GetString("IsPrice"));

        UnityPayNovAcademic.PaidAnswer = true;
        BuyInfoModel.Buy(n2oPack.BuyInfo, 3, 9999, null, msg => granted = msg, go => fails++);
        PlayerLoop.Frames(3);

        Assert.Equal(n2o + n2oPack.GoodAmountOrId, GameSettings.CountN2O);
        Assert.Equal(string.Format(i18n.GetString(457), n2oPack.GoodAmountOrId), granted);
        Assert.Equal(1, fails);
        Assert.Equal("true", PlayerPrefs.GetString("IsPrice"));
        // The paid answer is used up by the charge it answers, so each paid purchase needs it set
        // again.
        Assert.False(UnityPayNovAcademic.PaidAnswer);
    }

    [Fact]
    public void RestoreAsksTheBillingSideAndUnlocksTheCarsItHolds()
    {
        StartShop();
        NewSettingView view = NewSettingController.Create(go => { }).GetComponent<NewSettingView>();
        PlayerLoop.Frame();

        // With no purchases held, restore unlocks nothing; once the billing side holds the 911's
        // product, restore unlocks car 2.
        Play.Click(view.restoreButton);
        PlayerLoop.Frames(2);
        Assert.True(CarInfoManager.GetCarInfoById(2).IsLocked);

        UnityPayNovAcademic.Purchases.Add(Sku(ShopInfoData.GOOD_PSCH911));
        Play.Click(view.restoreButton);
        PlayerLoop.Frames(2);
        Assert.False(CarInfoManager.GetCarInfoById(2).IsLocked);
    }

    // ---- pay channels ----

    [Fact]
    public void ThePayChannelChoosesItsShopTableAndThePlugInOrdersAtThatPrice()
    {
        StartShop();
        ShopInfo[] baseTable = ShopInfoData.datas;
        ChannelPlatform platform = new ChannelPlatform();
        try
        {
            // editor/default channel: the base table stays
            ShopInfoManager.PreparePayChannel();
            // Assert.Same checks the very table object: the editor platform leaves the base table
            // in place.
            Assert.Same(baseTable, ShopInfoData.datas);

            platform.payWay = Payment.mmPayment;
            SetPlatform(platform);
            ShopInfoManager.PreparePayChannel();
            // The MM channel swaps in its own table, matching the base one row for row in id and
            // amount, with its first coin pack priced 100.
            Assert.Same(ShopInfoMMData.datas, ShopInfoData.datas);
            Assert.Equal(ShopInfoData._ID_MAX, ShopInfoMMData.datas.Length);
            Assert.Equal(100, ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString())[0].PharseCurrency);
            for (int i = 0; i < ShopInfoData._ID_MAX; i++)
            {
                Assert.Equal(i, ShopInfoMMData.datas[i].Id);
                Assert.Equal(baseTable[i].GoodAmountOrId, ShopInfoMMData.datas[i].GoodAmountOrId);
            }

            // The kaixin MM pay way with this plug-in id selects the IN table, where coin pack 1
            // costs 60.
            platform.payWay = Payment.kaixinMM;
            platform.pluginId = 0x80000;
            // The base table is put back before each switch, so every channel is chosen starting
            // from the same table.
            ShopInfoData.datas = baseTable;
            ShopInfoManager.PreparePayChannel();
            Assert.Same(ShopInfoINData.datas, ShopInfoData.datas);
            Assert.Equal(60, ShopInfoData.datas[ShopInfoData.GOOD_COIN_1].PharseCurrency);

            // Paying the coin-4 buy point reaches the plug-in as a single order with code 5001;
            // the first '&'-separated part of its ext field parses to 0.6, compared to three
            // places.
            Payment.PayPlugin.Pay(PaymentSettings.GetPayPointFromBuyID((int)BuyFlag.BUY_COIN_4));
            string[] order = Assert.Single(platform.orders);
            Assert.Equal("5001", order[0]);
            Assert.Equal(0.6, double.Parse(order[2].Split('&')[0]), 3);

            platform.payWay = Payment.alixPayment;
            ShopInfoData.datas = baseTable;
            ShopInfoManager.PreparePayChannel();
            Assert.Same(ShopInfoAXData.datas, ShopInfoData.datas);
        }
        finally
        {
            // Platform and base table are restored and prepared again even after a failure, as
            // other tests read these statics.
            SetPlatform(null);
            ShopInfoData.datas = baseTable;
            ShopInfoManager.PreparePayChannel();
        }
    }

    // ---- gift packs ----

    [Fact]
    public void AGiftPackGrantsItsCoinsN2OAndCarOnlyWhenPaidAndStopsAds()
    {
        StartShop();
        int giftId = ShopInfoData.GOOD_GIFT_2;
        ShopInfo gift = ShopInfoData.datas[giftId];
        int coins = GameSettings.CountCoin;
        int n2o = GameSettings.CountN2O;
        // giftBagObj holds the opened popup, so its manager can be read from it.
        GiftShowManager.instance.ShowGiftPopup(2, null);
        GiftBuyManager manager = GiftShowManager.giftBagObj.GetComponent<GiftBuyManager>();
        Assert.Equal(giftId, manager.giftId);

        Play.Click(manager.transform.FindChild("btnBuy").gameObject);
        PlayerLoop.Frames(2);
        // Unpaid: no coins, the pack stays not got, car 5 stays locked and no_ads stays 0.
        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.False(gift.IsGot);
        Assert.True(CarInfoManager.GetCarInfoById(5).IsLocked);
        Assert.Equal(0, PlayerPrefs.GetInt("no_ads"));

        UnityPayNovAcademic.PaidAnswer = true;
        Play.Click(manager.transform.FindChild("btnBuy").gameObject);
        PlayerLoop.Frames(2);
        // Paid: the first good adds coins, the second adds N2O, car 5 unlocks, the pack is marked
        // got, no_ads becomes 1 and the popup closes.
        Assert.Equal(coins + gift.GoodAmountOrId, GameSettings.CountCoin);
        Assert.Equal(n2o + gift.GoodAmountOrId2, GameSettings.CountN2O);
        Assert.False(CarInfoManager.GetCarInfoById(5).IsLocked);
        Assert.True(gift.IsGot);
        Assert.Equal(1, PlayerPrefs.GetInt("no_ads"));
        Assert.True(manager == null);
        // The charge ends with 2 and 9999 after the product name.
        Assert.Contains(Sku(ShopInfoData.GOOD_GIFT_2) + ",2,9999", UnityPayNovAcademic.Charges);
    }

    [Fact]
    public void TheMainMenuGiftButtonOpensItsPackAndHidesOnceBought()
    {
        StartShop();
        GiftShowManager shows = GiftShowManager.instance;
        MainView menu = UnityEngine.Object.FindObjectOfType<MainView>();
        Assert.True(menu.btnGiftFirst.gameObject.activeSelf);

        // the random pick for a new player is one of the three packs
        shows.ShowGiftPopup(-1, null);
        // A -1 pick is random and may open nothing; any pack it opens is GOOD_GIFT_1 or later.
        Assert.True(GiftShowManager.giftBagObj == null || GiftShowManager.giftBagObj.GetComponent<GiftBuyManager>().giftId >= ShopInfoData.GOOD_GIFT_1);
        if (GiftShowManager.giftBagObj != null)
        {
            // The random popup is removed and the shared field cleared so the button opens a fresh
            // popup; a frame lets the destroy take effect.
            UnityEngine.Object.Destroy(GiftShowManager.giftBagObj);
            GiftShowManager.giftBagObj = null;
            PlayerLoop.Frame();
        }

        Play.Click(menu.btnGiftFirst);
        GiftBuyManager pack = GiftShowManager.giftBagObj.GetComponent<GiftBuyManager>();
        Assert.Equal(ShopInfoData.GOOD_GIFT_1, pack.giftId);
        int coins = GameSettings.CountCoin;

        UnityPayNovAcademic.PaidAnswer = true;
        Play.Click(pack.transform.FindChild("btnBuy").gameObject);
        PlayerLoop.Frames(2);
        Assert.Equal(coins + ShopInfoData.datas[ShopInfoData.GOOD_GIFT_1].GoodAmountOrId, GameSettings.CountCoin);
        // Pack 1 unlocks car 3 and swaps the menu to the second gift button, but unlike pack 2
        // leaves no_ads at 0.
        Assert.False(CarInfoManager.GetCarInfoById(3).IsLocked);
        Assert.False(menu.btnGiftFirst.gameObject.activeSelf);
        Assert.True(menu.btnGiftSecond.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("no_ads"));
    }

    [Fact]
    public void TheVideoGiftBagAsksForAnAdAndGrantsNothingWithoutOne()
    {
        StartShop();
        // Opens the video bag's panel at index 1.
        GiftShowManager.instance.ShowVideoBag(null, 1);
        GiftBuyManager bag = UnityEngine.Object.FindObjectOfType<GiftBuyManager>();
        Assert.True(bag.bags[1].activeSelf);
        int coins = GameSettings.CountCoin;

        Play.Click(bag.bags[1].transform.FindChild("btnVideo").gameObject);
        PlayerLoop.Frames(2);

        // The bag asks for VideoAd14 with 2 after the type; with no answer no coins come and the
        // bag stays open.
        Assert.Contains("newShowAd:" + (int)AdTool.AdShowType.VideoAd14 + ",2", UnityApiNovAcademic.Events);
        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.True(bag != null);
    }

    [Fact]
    public void ACopyOfAGiftPackKeepsItsSecondGood()
    {
        StartShop();
        ShopInfo pack = ShopInfoData.datas[ShopInfoData.GOOD_GIFT_1];
        // Pack 1 has a second good, so the copy has a non-zero amount to compare.
        Assert.NotEqual(0, pack.GoodAmountOrId2);

        ShopInfo copy = new ShopInfo(pack);
        Assert.Equal(pack.GoodType2.Id, copy.GoodType2.Id);
        Assert.Equal(pack.GoodAmountOrId2, copy.GoodAmountOrId2);
    }

    // ---- N2O shop ----

    [Fact]
    public void FreeN2OByVideoNeedsAWatchedAdAndCoolsDownAfterTheSecond()
    {
        StartShop();
        NewTitleBarInfoWidget bar = TitleBar();
        StoreN20Manager shop = bar.n20shop;
        Play.Click(bar.btnN2O);
        Assert.True(shop.N20Shop.activeSelf);
        int n2o = GameSettings.CountN2O;

        // no ad is ready: nothing
        Play.Click(shop.VideoButton);
        PlayerLoop.Frames(2);
        Assert.Equal(n2o, GameSettings.CountN2O);
        // After an unanswered video the shop still shows index 1 and "Free".
        Assert.Equal(1, shop.index);
        Assert.Equal("Free", shop.CoolTime.text);

        // the test's own call answers each ad as watched to the end: +2, then +3 and the cool-down
        WatchTheVideo(shop.VideoButton);
        // First watched video: +2 N2O, the saved index moves to 2, the button stays usable.
        Assert.Equal(n2o + 2, GameSettings.CountN2O);
        Assert.Equal(2, PlayerPrefs.GetInt("saveindex_n20"));
        Assert.True(shop.VideoButton.enabled);

        WatchTheVideo(shop.VideoButton);
        // Second: +3 more, the index returns to 1 and an end time about 30 minutes ahead is saved
        // as a date string; the range allows for the time the test takes.
        Assert.Equal(n2o + 5, GameSettings.CountN2O);
        Assert.Equal(1, shop.index);
        DateTime until = DateTime.Parse(PlayerPrefs.GetString("savedata_n20"));
        Assert.InRange((until - DateTime.Now).TotalMinutes, 29, 30.1);
        // During the cool-down the video button is disabled, Button_1 hidden and the label counts
        // down from 00:29.
        Assert.False(shop.VideoButton.enabled);
        Assert.False(shop.Button_1.activeSelf);
        Assert.NotEqual("Free", shop.CoolTime.text);
        Assert.StartsWith("00:29", shop.CoolTime.text);
    }

    [Fact]
    public void TheN2OShopSellsItsPacksAsMoneyPurchases()
    {
        StartShop();
        NewTitleBarInfoWidget bar = TitleBar();
        StoreN20Manager shop = bar.n20shop;
        Play.Click(bar.btnN2O);
        int n2o = GameSettings.CountN2O;

        // btnBuy3 sells GOOD_N2O_3; the first, unpaid click adds nothing.
        Play.Click(shop.N20Shop.transform.FindChild("btnBuy3").gameObject);
        PlayerLoop.Frames(2);
        Assert.Equal(n2o, GameSettings.CountN2O);

        UnityPayNovAcademic.PaidAnswer = true;
        Play.Click(shop.N20Shop.transform.FindChild("btnBuy3").gameObject);
        PlayerLoop.Frames(2);
        Assert.Equal(n2o + ShopInfoData.datas[ShopInfoData.GOOD_N2O_3].GoodAmountOrId, GameSettings.CountN2O);
    }

    // ---- coin shop and shop list item ----

    [Fact]
    public void TheCoinShopSellsItsPacksAndGivesNoFreeCoinsWithoutAnAd()
    {
        StartShop();
        NewTitleBarInfoWidget bar = TitleBar();
        StoreCoinManager shop = bar.coinshop;
        // The coin shop panel stays hidden until the title bar's coin button is clicked.
        Assert.False(shop.CoinShop.activeSelf);
        Play.Click(bar.btnCoin);
        Assert.True(shop.CoinShop.activeSelf);
        int coins = GameSettings.CountCoin;

        Play.Click(shop.VideoButton);
        PlayerLoop.Frames(2);
        // The coin video asks for VideoAd03; unanswered it grants nothing and keeps "Free".
        Assert.Contains("newShowAd:" + (int)AdTool.AdShowType.VideoAd03 + ",9999", UnityApiNovAcademic.Events);
        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.Equal("Free", shop.CoolTime.text);

        // btnBuy2 sells GOOD_COIN_2, first unpaid, then paid.
        Play.Click(shop.CoinShop.transform.FindChild("btnBuy2").gameObject);
        PlayerLoop.Frames(2);
        Assert.Equal(coins, GameSettings.CountCoin);

        UnityPayNovAcademic.PaidAnswer = true;
        Play.Click(shop.CoinShop.transform.FindChild("btnBuy2").gameObject);
        PlayerLoop.Frames(2);
        Assert.Equal(coins + ShopInfoData.datas[ShopInfoData.GOOD_COIN_2].GoodAmountOrId, GameSettings.CountCoin);
        Assert.Contains(Sku(ShopInfoData.GOOD_COIN_2) + ",2,9999", UnityPayNovAcademic.Charges);

        // a second watched video (answered by the test's own call) starts the cool-down
        WatchTheVideo(shop.VideoButton);
        WatchTheVideo(shop.VideoButton);
        // The two watched videos add videoCoins[0] then videoCoins[1] on top of the pack, and the
        // second starts the cool-down.
        Assert.Equal(coins + ShopInfoData.datas[ShopInfoData.GOOD_COIN_2].GoodAmountOrId + shop.videoCoins[0] + shop.videoCoins[1], GameSettings.CountCoin);
        Assert.False(shop.VideoButton.enabled);
    }

    [Fact]
    public void TheCoinShopsVideoButtonComesBackWhenTheCoolDownEndedUnseen()
    {
        StartShop();
        NewTitleBarInfoWidget bar = TitleBar();
        StoreCoinManager shop = bar.coinshop;
        Play.Click(bar.btnCoin);
        for (int i = 0; i < 2; i++) WatchTheVideo(shop.VideoButton);
        Assert.False(shop.VideoButton.enabled);

        // the cool-down ends while no frame runs (the game in the background)
        shop.date = DateTime.Now.AddSeconds(-5).ToString();
        // An end time five seconds past stands for a cool-down that ran out while no frames ran;
        // two frames later the shop has re-enabled the button.
        PlayerLoop.Frames(2);
        Assert.Equal("Free", shop.CoolTime.text);
        Assert.True(shop.VideoButton.enabled);
        Assert.True(shop.Button_1.activeSelf);
    }

    [Fact]
    public void AShopItemShowsItsPackAndBuysIt()
    {
        StartShop();
        ShopInfo pack = ShopInfoData.datas[ShopInfoData.GOOD_COIN_1];
        int updates = 0;
        // The callback counts how often the item reports a finished purchase.
        ItemNewStoreGoodsWidget item = ItemNewStoreGoodsWidget.Create(null, GameObject.FindGameObjectWithTag("PanelRoot"), pack, 0, go => updates++);
        PlayerLoop.Frame();
        Assert.Equal("x" + pack.GoodAmountOrId, item.labelItem.text);
        // The buy label formats the price divided by 100.
        Assert.Equal(string.Format(i18n.GetString(StringName.SHOP_BUY), pack.PharseCurrency / 100f), item.labelPurchase.text);
        Assert.False(item.widgetBenefit.activeSelf);
        int coins = GameSettings.CountCoin;

        Play.Click(item);
        PlayerLoop.Frames(2);
        Assert.Equal(coins, GameSettings.CountCoin);
        // Unpaid, the callback is not called.
        Assert.Equal(0, updates);

        UnityPayNovAcademic.PaidAnswer = true;
        Play.Click(item);
        PlayerLoop.Frames(2);
        Assert.Equal(coins + pack.GoodAmountOrId, GameSettings.CountCoin);
        Assert.Equal(1, updates);
        // Paid, the coins arrive, the callback runs once and a toast names the amount.
        Assert.Equal(string.Format(i18n.GetString(453), pack.GoodAmountOrId), UnityEngine.Object.FindObjectOfType<ToastWidget>().label.text);
    }

    // ---- daily sign-in ----

    [Fact]
    public void SigningInTodayGrantsTheFirstDaysRewardAndSavesTheRun()
    {
        StartShop();
        int coins = GameSettings.CountCoin;

        SignInView view = ShowSignIn();
        Assert.True(view.btnSignIn.gameObject.activeSelf);
        // A fresh save starts at day index 0, which doubleCount shows.
        Assert.Equal(0, view.doubleCount);
        Assert.Equal(i18n.GetString((int)ConstStringKey.SIGNIN_TITLE), view.labelTitle.text);

        // the double-reward button asks for an ad; none is ready: nothing
        Play.Click(view.btnDoubleSignIn);
        PlayerLoop.Frames(2);
        // The double-reward button asks for VideoAd12; unanswered, no coins.
        Assert.Contains("newShowAd:" + (int)AdTool.AdShowType.VideoAd12 + ",9999", UnityApiNovAcademic.Events);
        Assert.Equal(coins, GameSettings.CountCoin);

        Play.Click(view.btnSignIn);
        PlayerLoop.Frame();

        DailyInfo day1 = DailyInfoData.datas[0];
        Assert.Equal(TypeInfoData.TYPE_COIN, day1.GoodType.Id);
        // Day 1 pays coins: its count times the wealth multiplier, cut to an integer.
        Assert.Equal(coins + (int)(day1.GoodCount * WealthMultiples()), GameSettings.CountCoin);
        // The saved date is today's date at midnight as DateTime.ToString writes it; the day index
        // stays 0 and the run becomes 1.
        Assert.Equal(DateTime.Now.Date.ToString(), PlayerPrefs.GetString("signin_date_time"));
        Assert.Equal(0, PlayerPrefs.GetInt("count_signin"));
        Assert.Equal(1, PlayerPrefs.GetInt("count_signin_continue"));
        Assert.False(view.btnSignIn.gameObject.activeSelf);
    }

    [Fact]
    public void SigningInAgainTheSameDayGrantsNothing()
    {
        StartShop();
        SignInView view = ShowSignIn();
        Play.Click(view.btnSignIn);
        PlayerLoop.Frame();
        int coins = GameSettings.CountCoin;
        int n2o = GameSettings.CountN2O;
        // The first view is destroyed and a frame run, so ShowSignIn opens a new one that reads
        // the saved state.
        UnityEngine.Object.Destroy(view.gameObject);
        PlayerLoop.Frame();

        view = ShowSignIn();

        // The same day the button stays hidden, nothing is granted and the index stays 0.
        Assert.False(view.btnSignIn.gameObject.activeSelf);
        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.Equal(n2o, GameSettings.CountN2O);
        Assert.Equal(0, GameSettings.CountSignIn);
    }

    [Fact]
    public void SigningInTheNextDayGrantsTheNextDaysReward()
    {
        StartShop();
        // A sign-in yesterday at index 0 with a run of 1, as the first day leaves them.
        GameSettings.SignInDataTime = DateTime.Now.Date.AddDays(-1).ToString();
        GameSettings.CountSignIn = 0;
        GameSettings.CountSigninContinue = 1;
        int n2o = GameSettings.CountN2O;

        SignInView view = ShowSignIn();
        // Opens on index 1; signing in pays day 2's N2O, sets the index to 1 and the run to 2.
        Assert.Equal(1, view.doubleCount);
        Play.Click(view.btnSignIn);
        PlayerLoop.Frame();

        DailyInfo day2 = DailyInfoData.datas[1];
        Assert.Equal(TypeInfoData.TYPE_N2O, day2.GoodType.Id);
        Assert.Equal(n2o + (int)(day2.GoodCount * WealthMultiples()), GameSettings.CountN2O);
        Assert.Equal(1, GameSettings.CountSignIn);
        Assert.Equal(2, GameSettings.CountSigninContinue);
    }

    [Fact]
    public void TheSignInDayWrapsAfterTheSeventhAndRestartsAfterAGap()
    {
        StartShop();
        // Seven days, indexes 0 to 6.
        Assert.Equal(7, DailyInfoData.datas.Length);

        // yesterday was the seventh day: today is the first again
        GameSettings.SignInDataTime = DateTime.Now.Date.AddDays(-1).ToString();
        // After index 6 yesterday the view opens at 0 and the index stays 0, while the run keeps
        // counting to 8.
        GameSettings.CountSignIn = 6;
        GameSettings.CountSigninContinue = 7;
        SignInView view = ShowSignIn();
        Assert.Equal(0, view.doubleCount);
        Play.Click(view.btnSignIn);
        PlayerLoop.Frame();
        Assert.Equal(0, GameSettings.CountSignIn);
        Assert.Equal(8, GameSettings.CountSigninContinue);
        UnityEngine.Object.Destroy(view.gameObject);
        PlayerLoop.Frame();

        // a day missed: back to the first day and a run of one
        GameSettings.SignInDataTime = DateTime.Now.Date.AddDays(-2).ToString();
        // A two-day gap breaks the run: index 3 is ignored, the view opens at 0 and the run
        // restarts at 1.
        GameSettings.CountSignIn = 3;
        view = ShowSignIn();
        Assert.Equal(0, view.doubleCount);
        Assert.True(view.btnSignIn.gameObject.activeSelf);
        Play.Click(view.btnSignIn);
        PlayerLoop.Frame();
        Assert.Equal(1, GameSettings.CountSigninContinue);
    }

    // The sign-in that the game's start opened over the level map, if any.
    private static SignInView SignInAtStart()
    {
        // Reloads MainScene as a new start; the level map controller must exist, and null comes
        // back when the start opened no sign-in.
        Play.ToMainScene();
        Assert.NotNull(LevelInfoController.instance);
        return UnityEngine.Object.FindObjectOfType<SignInView>();
    }

    [Fact]
    public void TheStartOpensTheSignIn_WhileItsSwitchIsOnAndTodaysRewardIsNotTaken()
    {
        StartShop();
        // On a fresh save the start itself opened the sign-in.
        SignInView view = UnityEngine.Object.FindObjectOfType<SignInView>();
        Assert.Equal(0, view.doubleCount);
        Play.Click(view.btnSignIn);
        Play.Click(view.btnClose);
        // After signing in and closing, the view is gone within 20 frames.
        PlayerLoop.Frames(20);
        Assert.Null(UnityEngine.Object.FindObjectOfType<SignInView>());
        NewTitleBarInfoWidget bar = LevelInfoController.instance.GetComponent<LevelView>().titleBar;
        // The title bar shows 10000 starting coins plus day 1's count times the multiplier.
        Assert.Equal((10000 + (int)(DailyInfoData.datas[0].GoodCount * WealthMultiples())).ToString(), bar.btnCoin.label.text);

        // a second start the same day
        Assert.Null(SignInAtStart());

        // the next day, with the switch off, then on
        GameSettings.SignInDataTime = DateTime.Now.Date.AddDays(-1).ToString();
        // The next day, with the auto alert disabled the start opens nothing; switched back on it
        // opens at index 1.
        GameSettings.DailyCheckinAutoAlert = (int)ObscuredDailyCheckinAutoAlert.Disable;
        Assert.Null(SignInAtStart());
        GameSettings.DailyCheckinAutoAlert = (int)ObscuredDailyCheckinAutoAlert.Open;
        Assert.Equal(1, SignInAtStart().doubleCount);
    }

    [Fact]
    public void TheAutoAlertBoxSwitchesTheDailyCheckinAutoAlert()
    {
        StartShop();
        // Open by default on a fresh save; the checkmark follows the switch.
        Assert.Equal((int)ObscuredDailyCheckinAutoAlert.Open, GameSettings.DailyCheckinAutoAlert);
        SignInView view = ShowSignIn();
        Assert.True(view.checkAutoAlert.activeSelf);

        Play.Click(view.btnAutoAlert);
        // Each click saves the new value straight to prefs under daily_checkin_auto_alert.
        Assert.Equal((int)ObscuredDailyCheckinAutoAlert.Disable, PlayerPrefs.GetInt("daily_checkin_auto_alert"));
        Assert.False(view.checkAutoAlert.activeSelf);

        Play.Click(view.btnAutoAlert);
        Assert.Equal((int)ObscuredDailyCheckinAutoAlert.Open, GameSettings.DailyCheckinAutoAlert);
        Assert.True(view.checkAutoAlert.activeSelf);
    }

    // ---- SDK start-up ----

    [Fact]
    public void TheSdksStartThroughControllerToolAndNeverGrantOnTheirOwn()
    {
        StartShop();

        // After the start, both SDKs hold their callback object names, the pay SDK holds the Unity
        // activity class, and both callback singletons exist.
        Assert.Equal("PayCallback", UnityPayNovAcademic.HandleName);
        Assert.Equal("AdVedioCallBack", UnityApiNovAcademic.HandleName);
        Assert.Equal(AndroidJavaClass.Activity, UnityPayNovAcademic.Activity.JavaClassName);
        Assert.NotNull(AdPayCallback.Instance);
        Assert.NotNull(AdVedioCallBack.Instance);

        bool rewarded = false;
        // With no ad ready and no answer, the reward callback never runs.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, 9999, () => rewarded = true);
        PlayerLoop.Frames(2);
        Assert.False(rewarded);

        // no_ads stops the delayed ads from being asked for at all
        PlayerPrefs.SetInt("no_ads", 1);
        // Cleared after setting no_ads, so only a request from the delayed call could appear.
        UnityApiNovAcademic.Events.Clear();
        ControllerTool.Instance.StartCoroutine(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd01, 0.1f));
        // Ten frames cover the 0.1 s delay, and still no request is made.
        PlayerLoop.Frames(10);
        Assert.Empty(UnityApiNovAcademic.Events);
    }

    [Fact]
    public void ADelayedAdWatchedToTheEndRunsItsSuccess()
    {
        StartShop();
        bool shown = false;
        ControllerTool.Instance.StartCoroutine(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd01, 0.1f, () => shown = true));
        string asked = "newShowAd:" + (int)AdTool.AdShowType.TableScreenAd01 + ",9999";
        // The delayed request appears within 20 frames, but the success callback waits for the
        // answer.
        Assert.True(PlayerLoop.RunUntil(() => UnityApiNovAcademic.Events.Contains(asked), 20));
        PlayerLoop.Frames(2);
        Assert.False(shown);

        // the test's own call answers the ad as watched to the end
        AndroidJNIHost.UnitySendMessage("AdVedioCallBack", "handleResult", "1");
        PlayerLoop.Frames(2);
        Assert.True(shown);
    }

    [Fact]
    public void TheAdunionWrappersAdCallsThrowNothing()
    {
        StartShop();
        // Each wrapper call must return without throwing; any exception fails the test.
        Adunion4Unity ads = Adunion4Unity.Instance;
        ads.ShowBanner("1");
        ads.CloseBanner();
        ads.ShowFullScreenAd("1");
        ads.ShowVideoAd("1");
        ads.MoreGame();
        ads.Toast("1");
    }
}

/*
 * Drives the garage screen of MainScene through its own scene, prefabs and buttons and checks both
 * the screen and the saved state. OpenGarage clears PlayerPrefs, the SDK singletons and the
 * per-car and per-paint fields. Then it loads screen 1, so every test starts from a new player
 * with 10000 coins who owns only car 0. ReopenGarage loads the scene again without clearing
 * anything, so a test can check what survives a reload. Ad and payment answers come from the test
 * harness, where by default no ad is ready and no charge is paid.
 */
using System.Linq;
using System.Reflection;
using MeldaLioSdk;
using UnityEngine;
using Xunit;

// Issue 9: the garage (MainScene's screen 1) opened from the program's own start, scenes and prefabs:
// browse, unlock a car, ad discount, upgrade, paint, video coins, the main button and back.
[Collection("Game")]
public class CarTests
{
    /// <summary>
    /// Covers private and public static fields, because the singleton fields cleared below are
    /// looked up by name with reflection.
    /// </summary>
    const BindingFlags STATIC = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static;

    // The garage as the program opens MainScene's screen 1, from fresh saves, as a new game process: the
    // SDK wrappers create their callback objects anew, and the car and paint rows (static tables that
    // read their saves once a process) go back to empty saves.
    private static CarView OpenGarage(CarView.EntryEnum entry = CarView.EntryEnum.normal)
    {
        // Clears every save first, because the car and paint rows read their saved state from
        // PlayerPrefs. Without this, values left by one test would leak into the next.
        PlayerPrefs.DeleteAll();
        // Nulling these cached instances makes the next SDK call build new ones, so no callback
        // object from an earlier scene is reused.
        typeof(MeldaLio).GetField("mAdClass", STATIC).SetValue(null, null);
        typeof(MeldaLio).GetField("mPayClass", STATIC).SetValue(null, null);
        typeof(Adunion4Unity).GetField("mInstance", STATIC).SetValue(null, null);
        // Each field is set to its fresh value: bool fields to true (locked), int fields to 0, and
        // any other type to null. For delUpdateUI that drops the UI callback that an earlier scene
        // hooked in.
        foreach (CarInfo car in CarInfoData.datas)
            Reset(car, "bIsLocked", "mCurrentMaxSpeedLevel", "mCurrentAcceleLevel", "mCurrentSelectedPaint", "mDiscount", "freeUpgrade", "mVideoTimes", "delUpdateUI");
        foreach (PaintInfo paint in PaintInfoData.datas.SelectMany(p => p))
            Reset(paint, "bIsLocked", "mNowVideoTimes", "delUpdateUI");
        // 0 means the paint list starts folded;
        // ThePaintListUnfoldsAndAPaintIsSelectedBoughtAndKept expects the items hidden until
        // btnPaint sets it to 1.
        ItemPaintWidget.unfold = 0;
        // Set before the scene loads, so the garage opened below starts with this entry mode; the
        // class tabs test passes EntryEnum.garage.
        CarView.entry = (int)entry;
        return ReopenGarage();
    }

    /// <summary>
    /// Loads screen 1 without clearing saves, so the view it returns shows whatever the previous
    /// run of the screen saved.
    /// </summary>
    private static CarView ReopenGarage()
    {
        Play.ToMainScene(1);
        return Object.FindObjectOfType<CarView>();
    }

    /// <summary>
    /// Each name must be a private instance field of the row's own type; GetField otherwise returns
    /// null and the SetValue call throws.
    /// </summary>
    private static void Reset(object row, params string[] fields)
    {
        foreach (string name in fields)
        {
            FieldInfo f = row.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            // The value is chosen by the field's type: true for bool, 0 for int, and null for
            // anything else.
            f.SetValue(row, f.FieldType == typeof(bool) ? (object)true : f.FieldType == typeof(int) ? (object)0 : null);
        }
    }

    /// <summary>
    /// Clicks next until the wanted car is current. The id must be one that btnNext reaches as it
    /// wraps round all cars, or the loop does not end.
    /// </summary>
    private static void ShowCar(CarView view, int id)
    {
        while (CarInfoManager.CurrentCarId() != id) Play.Click(view.btnNext);
    }

    private static GameObject ShownCar()
    {
        // The car model that the showcase shows; its name is the prefab's name plus "(Clone)", so
        // it tells which car was spawned.
        return SceneConstant.CommonController.carShowWidget.carCube;
    }

    private static ItemPaintWidget[] PaintItems(CarView view)
    {
        // Passing true includes inactive items, so the paint rows are found even while the list is
        // folded.
        return view.containerItemPaint.GetComponentsInChildren<ItemPaintWidget>(true);
    }

    private static string Toast()
    {
        // Takes the last ToastWidget found, or null when no toast exists.
        ToastWidget toast = Object.FindObjectsOfType<ToastWidget>().LastOrDefault();
        return toast == null ? null : toast.label.text;
    }

    private static void AssertNoException()
    {
        // Searches the whole log, not just this test's part, for any line containing "Exception".
        Assert.DoesNotContain(Debug.Logs, l => l.Contains("Exception"));
    }

    // ---- browse ----

    [Fact]
    public void NextAndPreviousShowEachCarInTheGarageAndTheShowcaseAndTheCarIsKept()
    {
        // Car 0 is the one owned at start, so its lock image is hidden.
        CarView view = OpenGarage();
        Assert.Equal(CarInfoData.datas[0].CarName, view.labelCarName.text);
        Assert.False(view.imgLock.activeSelf);

        Play.Click(view.btnNext);
        CarInfo car = CarInfoData.datas[1];
        // The shown car's index is saved under this key at once, which is why the reopened garage
        // below shows the same car.
        Assert.Equal(1, PlayerPrefs.GetInt("index_car_item"));
        Assert.Equal(car.CarName, view.labelCarName.text);
        Assert.Equal("Icon" + car.ClassType.ClassTypeName, view.imgClass.spriteName);
        Assert.Equal(car.UpgradeInfos[0].MaxSpeed.ToString(), view.labelRealMaxSpeed.text);
        // The first acceleration bar shows what the next level adds: the level-1 value minus the
        // level-0 value.
        Assert.Equal("+" + (car.UpgradeInfos[1].Accele - car.UpgradeInfos[0].Accele), view.progressAccele[0].label.text);
        Assert.True(view.imgLock.activeSelf);
        // A locked coin car offers only the coin unlock button, not the money one.
        Assert.True(view.btnUnlockCarCoin.gameObject.activeSelf);
        Assert.False(view.btnUnlockCarRMB.gameObject.activeSelf);
        Assert.Equal(car.PaintArray.Length, PaintItems(view).Length);
        Assert.Equal("V02(Clone)", ShownCar().name);

        // before the first car comes the last
        Play.Click(view.btnPrev);
        // The first click goes from car 1 to car 0; the second wraps round to the last car, index
        // 15 of the 16 in the table.
        Play.Click(view.btnPrev);
        Assert.Equal(CarInfoData.datas[15].CarName, view.labelCarName.text);
        Assert.Equal("V16(Clone)", ShownCar().name);

        // Reloading without clearing saves keeps car 15 both in the label and in the showcase
        // model.
        view = ReopenGarage();
        Assert.Equal(CarInfoData.datas[15].CarName, view.labelCarName.text);
        Assert.Equal("V16(Clone)", ShownCar().name);
        AssertNoException();
    }

    [Fact]
    public void TheClassTabsAndTheVideoCarShortcutJumpToACar()
    {
        // the tabs serve the garage's own entry
        CarView view = OpenGarage(CarView.EntryEnum.garage);

        // In the garage entry mode the S tab jumps to car 11 and lights its own foreground sprite.
        Play.Click(view.titleBar.btnS);
        Assert.Equal(CarInfoData.datas[11].CarName, view.labelCarName.text);
        Assert.True(view.titleBar.btnS.imgFG.gameObject.activeSelf);
        Play.Click(view.titleBar.btnB);
        // Going by GameSettings.IndexCarItem, the B tab lands on car 3, and the S tab's highlight
        // goes off.
        Assert.Equal(3, GameSettings.IndexCarItem);
        Assert.False(view.titleBar.btnS.imgFG.gameObject.activeSelf);

        // one shortcut shows: the first car that videos unlock, still locked
        Assert.True(view.btnToVideoCar[0].gameObject.activeSelf);
        // Only the first video shortcut is shown here, because the car it leads to is still
        // locked.
        Assert.False(view.btnToVideoCar[1].gameObject.activeSelf);
        Play.Click(view.titleBar.btnC);
        // The shortcut shows car 3 by name, and the showcase spawns prefab V06.
        Play.Click(view.btnToVideoCar[0]);
        Assert.Equal(CarInfoData.datas[3].CarName, view.labelCarName.text);
        Assert.Equal("V06(Clone)", ShownCar().name);
        AssertNoException();
    }

    [Fact]
    public void ChangeCarWrapsOverEveryCarAndFindsItsPlaceInItsClassList()
    {
        OpenGarage();
        // Starts from car 0, so each ChangeCar offset below is traced from a known id.
        CarInfoManager.ChangeCarById(0);

        // An offset of -1 from car 0 wraps to car 15, which is index 4 in class list 0.
        CarInfoManager.ChangeCar(-1);
        Assert.Equal(15, CarInfoManager.CurrentCarId());
        Assert.Equal(0, CarInfoManager.CurrentCarClassIndex());
        Assert.Equal(4, CarInfoManager.CurrentCarIndex());

        // An offset of +1 from car 15 wraps back to car 0, which is the first car of class list 3.
        CarInfoManager.ChangeCar(1);
        Assert.Equal(0, CarInfoManager.CurrentCarId());
        Assert.Equal(3, CarInfoManager.CurrentCarClassIndex());
        Assert.Equal(0, CarInfoManager.CurrentCarIndex());

        // The offset is relative: +3 from car 0 gives car 3, which heads its class list and is
        // saved as IndexCarItem 3.
        CarInfoManager.ChangeCar(3);
        Assert.Equal(3, CarInfoManager.CurrentCarId());
        Assert.Equal(0, CarInfoManager.CurrentCarIndex());
        Assert.Equal(3, GameSettings.IndexCarItem);

        // a class tab picks the first car of its list (list 0 is class C)
        CarInfoManager.ChangeCarByClassId(1);
        Assert.Equal(3, CarInfoManager.CurrentCarId());
        CarInfoManager.ChangeCarByClassId(3);
        Assert.Equal(11, CarInfoManager.CurrentCarId());
    }

    // ---- unlock a car ----

    // Issue 17: an owned car offers no unlock button, a locked one those that its price calls for.
    [Fact]
    public void ACarBoughtWithCoinsIsUnlockedAndTheCoinsTakenAndItsUnlockButtonsGo()
    {
        CarView view = OpenGarage();
        // Kept as GameObjects so that activeInHierarchy also counts buttons whose parent is
        // hidden.
        GameObject[] unlock = { view.btnUnlockCarCoin.gameObject, view.btnUnlockCarRMB.gameObject, view.btnUnlockCarVideo.gameObject };
        Assert.DoesNotContain(unlock, b => b.activeInHierarchy);
        // The start balance of 10000 plus 250000 makes 260000, enough for car 8's price of 250000
        // and 10000 left after the purchase.
        GameSettings.AddCountCoin(250000);
        ShowCar(view, 8);
        Assert.Equal("250000", view.btnUnlockCarCoin.label.text);
        // A coin-priced car shows only the coin button.
        Assert.Equal(new[] { true, false, false }, unlock.Select(b => b.activeInHierarchy));

        Play.Click(view.btnUnlockCarCoin);
        // One frame is allowed for the purchase to reach the screen before the asserts run.
        PlayerLoop.Frame();
        Assert.False(CarInfoData.datas[8].IsLocked);
        // After the unlock, this save key holds 1, and the balance is back to 260000 − 250000 =
        // 10000.
        Assert.Equal(1, PlayerPrefs.GetInt("Car_Locked8"));
        Assert.Equal(10000, GameSettings.CountCoin);
        Assert.False(view.imgLock.activeSelf);
        Assert.DoesNotContain(unlock, b => b.activeInHierarchy);
        // An owned car's main button shows the sprite named by string 644.
        Assert.Equal(i18n.GetString(644), view.btnMain.imgFG.spriteName);
        AssertNoException();
    }

    [Fact]
    public void ACarForMoneyStaysLockedWhenUnpaid()
    {
        CarView view = OpenGarage();
        // Clearing the charge log first means the Single check below counts only this purchase.
        UnityPayNovAcademic.Charges.Clear();
        ShowCar(view, 2);
        Assert.True(view.btnUnlockCarRMB.gameObject.activeSelf);
        // Car 2 is sold for money, so the money button shows its price instead of a coin amount.
        Assert.Equal("$ 0.99", view.btnUnlockCarRMB.label.text);

        Play.Click(view.btnUnlockCarRMB);
        // Five frames give the payment round trip time to answer; unpaid, nothing changes and no
        // coins are taken.
        PlayerLoop.Frames(5);
        Assert.Single(UnityPayNovAcademic.Charges);
        Assert.True(CarInfoData.datas[2].IsLocked);
        Assert.Equal(0, PlayerPrefs.GetInt("Car_Locked2"));
        Assert.True(view.imgLock.activeSelf);
        Assert.Equal(10000, GameSettings.CountCoin);
        AssertNoException();
    }

    [Fact]
    public void ACarForVideosShowsItsCountAndHintAndStaysLockedWithNoAdReady()
    {
        CarView view = OpenGarage();
        ShowCar(view, 6);
        Assert.True(view.btnUnlockCarVideo.gameObject.activeSelf);
        Assert.False(view.btnUnlockCarCoin.gameObject.activeSelf);
        // The label reads videos watched over videos required, so 0 of 10 for a fresh save.
        Assert.Equal("0/10", view.btnUnlockCarVideo.label.text);
        // level 1-6 not passed yet: the hint says so
        Assert.True(view.unlockCarByLevel.activeSelf);
        // The hint names the level still to pass, found through its "describe" child label.
        Assert.Contains("1 - 6", view.unlockCarByLevel.transform.FindChild("describe").GetComponent<UILabel>().text);

        Play.Click(view.btnUnlockCarVideo);
        Assert.True(view.watchVideoPanel.activeSelf);
        // With none watched yet, all 10 videos remain.
        Assert.Equal("10", view.carRemindVideo.text);
        Play.Click(view.watchVideoPanel.transform.FindChild("btnYes").gameObject);
        // With no ad ready the watch request yields nothing: the count stays at 0 and the car
        // stays locked.
        PlayerLoop.Frames(5);
        Assert.Equal(0, CarInfoData.datas[6].VideoTimes);
        Assert.True(CarInfoData.datas[6].IsLocked);
        Play.Click(view.watchVideoPanel.transform.FindChild("btnNo").gameObject);
        Assert.False(view.watchVideoPanel.activeSelf);
        AssertNoException();
    }

    // ---- ad discount ----

    [Fact]
    public void TheDiscountButtonsAskForAVideoAndWithNoneThePriceStays()
    {
        CarView view = OpenGarage();
        ShowCar(view, 1);
        // Car 1's full coin price before any discount.
        Assert.Equal("28000", view.btnUnlockCarCoin.label.text);

        Play.Click(view.BtnDiscount[0]);
        // The first discount button reveals the second and previews the price after one view:
        // 28000 × 0.95 = 26600.
        Assert.True(view.BtnDiscount[1].activeSelf);
        Assert.Equal("26600", view.btnUnlockCarCoin.label.text);
        Play.Click(view.BtnDiscount[1]);
        PlayerLoop.Frames(5);
        // No video is ready, so the discount is not granted and the shop entry keeps the full
        // price.
        Assert.Equal(0, CarInfoData.datas[1].Discount);
        Assert.Equal(28000, CarInfoData.datas[1].BuyShopInfo.BuyInfo.Currency);
        AssertNoException();
    }

    [Fact]
    public void EachDiscountViewLowersThePriceTheShopHolds()
    {
        CarView view = OpenGarage();
        CarInfo car = CarInfoData.datas[1];
        ShowCar(view, 1);

        // Each pair gives the discount count set and the price expected: 1400 (5% of 28000) comes
        // off per view, so 1 gives 26600, 2 gives 25200, and 0 restores 28000.
        foreach (var (views, price) in new[] { (1, 26600), (2, 25200), (0, 28000) })
        {
            car.Discount = views;
            // Stepping away and back re-shows car 1, which rebuilds its price from the Discount
            // just set.
            Play.Click(view.btnNext);
            Play.Click(view.btnPrev);
            Assert.Equal(price.ToString(), view.btnUnlockCarCoin.label.text);
            // Car 1 is the shop's GOOD_TESLA item, whose stored price follows the discount in both
            // fields.
            Assert.Equal(price, ShopInfoData.datas[ShopInfoData.GOOD_TESLA].BuyInfo.Currency);
            Assert.Equal(price, ShopInfoData.datas[ShopInfoData.GOOD_TESLA].PharseCurrency);
        }
        // Setting Discount directly writes no save; the key is still 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Discount1"));
    }

    // ---- upgrade ----

    [Fact]
    public void AnUpgradeTakesItsCoinsAndRaisesBothLevelsAndTheBars()
    {
        CarView view = OpenGarage();
        CarInfo car = CarInfoData.datas[0];
        // The first upgrade of car 0 costs 400.
        Assert.Equal("400", view.btnUpgrade.label.text);

        Play.Click(view.btnUpgrade);
        PlayerLoop.Frame();
        // 10000 − 400 = 9600, and one click raises both the max-speed level and the acceleration
        // level to 1, each saved under its own key.
        Assert.Equal(9600, GameSettings.CountCoin);
        Assert.Equal(1, PlayerPrefs.GetInt("Car_Current_MaxSpeed_Level0"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car_Current_Accele_Level0"));
        Assert.Equal(car.UpgradeInfos[1].MaxSpeed.ToString(), view.labelRealMaxSpeed.text);
        // The first max-speed bar fills, and the second acceleration bar now shows the next step's
        // gain.
        Assert.True(view.progressMaxspeed[0].imgFG.gameObject.activeSelf);
        Assert.True(view.progressAccele[1].label.gameObject.activeSelf);
        AssertNoException();
    }

    [Fact]
    public void TooFewCoinsOpenTheFreeUpgradePanelWhoseVideoIsNeverReady()
    {
        CarView view = OpenGarage();
        // 100 coins is below the 400 that the upgrade costs, so the click opens the free-upgrade
        // offer instead of buying.
        GameSettings.CountCoin = 100;

        Play.Click(view.btnUpgrade);
        Assert.True(view.freeUpgradePanel.activeSelf);
        Play.Click(view.freeUpgradePanel.transform.FindChild("yesBtn").gameObject);
        // With no ad ready, the offer's yes leaves the level at 0.
        PlayerLoop.Frames(5);
        Assert.Equal(0, CarInfoData.datas[0].CurrentMaxSpeedLevel);
        Play.Click(view.freeUpgradePanel.transform.FindChild("closeBtn").gameObject);
        Assert.False(view.freeUpgradePanel.activeSelf);

        // closed, the car upgrades again once the coins are there
        GameSettings.CountCoin = 1000;
        // With 1000 coins the click buys at once, leaving 1000 − 400 = 600, and the panel is not
        // shown again.
        Play.Click(view.btnUpgrade);
        Assert.Equal(1, CarInfoData.datas[0].CurrentMaxSpeedLevel);
        Assert.Equal(600, GameSettings.CountCoin);
        AssertNoException();
    }

    [Fact]
    public void UpgradeCarAsksOnceAtLevelFourThenBuysAndStopsAtTheLastLevel()
    {
        CarView view = OpenGarage();
        CarInfo car = CarInfoData.datas[0];
        CarController controller = view.GetComponent<CarController>();
        GameSettings.CountCoin = 100000;
        // Calls the purchase directly four times: levels 0 to 3 cost 400 each and the fourth step
        // costs 900, so 100000 − 1200 − 900 = 97900 remain.
        for (int i = 0; i < 4; i++) car.UpgradeCar(controller, controller.UpgradeSuccess);
        Assert.Equal(4, car.CurrentMaxSpeedLevel);
        Assert.Equal(100000 - 3 * 400 - 900, GameSettings.CountCoin);

        // the first try at level 4 offers the free upgrade, even with the coins
        car.UpgradeCar(controller, controller.UpgradeSuccess);
        Assert.True(view.freeUpgradePanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("upgradelala0"));
        Play.Click(view.freeUpgradePanel.transform.FindChild("closeBtn").gameObject);
        Assert.Equal(4, car.CurrentMaxSpeedLevel);

        Play.Click(view.btnUpgrade);
        // Level 5 is the last: both levels reach 5, the max text shows, and the price label is
        // hidden.
        Assert.Equal(5, car.CurrentMaxSpeedLevel);
        Assert.Equal(5, car.CurrentAcceleLevel);
        Assert.True(view.textMax.activeSelf);
        Assert.False(view.btnUpgrade.label.gameObject.activeSelf);

        int coins = GameSettings.CountCoin;
        // At the last level a click neither raises the level nor takes coins.
        Play.Click(view.btnUpgrade);
        Assert.Equal(5, car.CurrentMaxSpeedLevel);
        Assert.Equal(coins, GameSettings.CountCoin);

        // a locked car is not upgraded: toast 104
        ShowCar(view, 1);
        // Car 1 is locked, so the upgrade is refused with toast 104 and its level stays 0.
        Play.Click(view.btnUpgrade);
        Assert.Equal(i18n.GetString(104), Toast());
        Assert.Equal(0, CarInfoData.datas[1].CurrentMaxSpeedLevel);
        AssertNoException();
    }

    [Fact]
    public void AWatchedFreeUpgradeVideoRunsTheSuccessAndNotTheFailure()
    {
        CarView view = OpenGarage();
        CarInfo car = CarInfoData.datas[0];
        // Too few coins, so the click opens the free-upgrade panel.
        GameSettings.CountCoin = 100;
        Play.Click(view.btnUpgrade);
        Assert.True(view.freeUpgradePanel.activeSelf);
        int failed = 0;
        // Replaces the panel's handlers: success upgrades car 0 at once, and failure only counts.
        CarView.SetUpgrade(car.UpgradeInfos[1].UpgradeBuyInfo, car.UpgradeImmediately, go => failed++);

        // the test's own call answers the ad as watched to the end
        Play.Click(view.freeUpgradePanel.transform.FindChild("yesBtn").gameObject);
        // The harness delivers the ad result message that the SDK's callback object receives; "1"
        // stands for a watched video.
        AndroidJNIHost.UnitySendMessage("AdVedioCallBack", "handleResult", "1");
        PlayerLoop.Frames(2);
        // The video upgrade raises the level to 1, counts one free upgrade, closes the panel, and
        // never calls the failure handler.
        Assert.Equal(1, car.CurrentMaxSpeedLevel);
        Assert.Equal(1, car.FreeUpgrade);
        Assert.False(view.freeUpgradePanel.activeSelf);
        Assert.Equal(0, failed);
    }

    [Fact]
    public void AnUpgradeAfterTheAccelerationReachedItsLastLevelKeepsItThere()
    {
        CarView view = OpenGarage();
        CarInfo car = CarInfoData.datas[0];
        CarController controller = view.GetComponent<CarController>();
        GameSettings.CountCoin = 1000000;
        // Raises only acceleration, five times, to its last level, while max speed stays at 0.
        for (int i = 0; i < 5; i++) car.UpgradeCarAccele(controller, controller.BuyCarSuccess);
        Assert.Equal(5, car.CurrentAcceleLevel);

        // The main upgrade still raises max speed to 1, while acceleration stays capped at
        // MaxAccele.
        Play.Click(view.btnUpgrade);
        Assert.Equal(1, car.CurrentMaxSpeedLevel);
        Assert.Equal(5, car.CurrentAcceleLevel);
        Assert.Equal(car.MaxAccele, car.CurrentAccele);
        AssertNoException();
    }

    // ---- paint ----

    [Fact]
    public void ThePaintListUnfoldsAndAPaintIsSelectedBoughtAndKept()
    {
        CarView view = OpenGarage();
        GameSettings.AddCountCoin(5000);
        ItemPaintWidget[] items = PaintItems(view);
        // Car 0 has seven paints, all hidden while the list is folded.
        Assert.Equal(7, items.Length);
        Assert.False(items[0].gameObject.activeSelf);

        Play.Click(view.btnPaint);
        Assert.Equal(1, ItemPaintWidget.unfold);
        Assert.True(items.All(i => i.gameObject.activeSelf));
        // Paint 0 is the one in use at start.
        Assert.True(items[0].curUse.activeSelf);

        // a locked paint is shown on the car with its price, then bought with coins
        PaintInfo paint = CarInfoData.datas[0].PaintArray[2];
        // Selecting a locked paint still makes it current and saves index 2, so the car shows it
        // before it is bought.
        Play.Click(items[2]);
        Assert.Equal(2, PlayerPrefs.GetInt("Current_Selected_Paint0"));
        Assert.Contains("Current Paint Id is : " + paint.Id, Debug.Logs.Last(l => l.Contains("Current Paint Id")));
        Assert.True(items[2].btnUnlock.gameObject.activeSelf);
        Assert.Equal("12000", items[2].btnUnlock.label.text);
        // Paint 2 costs 12000; the start's 10000 plus the 5000 added make 15000, leaving 3000.
        Play.Click(items[2].btnUnlock);
        PlayerLoop.Frame();
        Assert.False(paint.IsLocked);
        // The unlock is saved under the paint's Id, not under its index in the car's list.
        Assert.Equal(1, PlayerPrefs.GetInt("PaintUnlocked" + paint.Id));
        Assert.Equal(3000, GameSettings.CountCoin);
        Assert.True(items[2].curUse.activeSelf);

        // a paint for videos: none is ready, it stays locked
        PaintInfo video = CarInfoData.datas[0].PaintArray[3];
        Play.Click(items[3]);
        // The paint's unlock button shows videos watched over videos required, 0 of 5.
        Assert.Equal("0/5", items[3].btnUnlock.label.text);
        Play.Click(items[3].btnUnlock);
        PlayerLoop.Frames(5);
        Assert.True(video.IsLocked);
        Assert.Equal(0, video.NowVideoTimes);

        // Re-selecting the bought paint and folding the list before reloading checks that the
        // selection survives the reload.
        Play.Click(items[2]);
        Play.Click(view.btnPaint);
        Assert.Equal(0, ItemPaintWidget.unfold);
        view = ReopenGarage();
        Assert.Equal(2, CarInfoData.datas[0].GetCurrentSelectedPaintIndex());
        Assert.True(PaintItems(view)[2].curUse.activeSelf);
        AssertNoException();
    }

    [Fact]
    public void ALockedPaintWithTooFewCoinsStaysLockedWhenItsCoinPackIsUnpaid()
    {
        CarView view = OpenGarage();
        UnityPayNovAcademic.Charges.Clear();
        Play.Click(view.btnPaint);
        ItemPaintWidget item = PaintItems(view)[1];
        PaintInfo paint = CarInfoData.datas[0].PaintArray[1];
        Play.Click(item);
        // Paint 1 costs 33000, more than the 10000 held, so its unlock goes through the
        // buy-with-coins dialog.
        Assert.Equal("33000", item.btnUnlock.label.text);

        Play.Click(item.btnUnlock);
        PlayerLoop.Frame();
        // Confirming the dialog asks to pay for a coin pack, which the harness leaves unpaid, so
        // the paint stays locked and the balance stays 10000.
        Play.Click(Object.FindObjectOfType<DialogBuyWithCoinView>().btnConfirm);
        PlayerLoop.Frames(5);
        Assert.Single(UnityPayNovAcademic.Charges);
        Assert.True(paint.IsLocked);
        Assert.Equal(10000, GameSettings.CountCoin);
        Assert.True(item.btnUnlock.gameObject.activeSelf);
        AssertNoException();
    }

    [Fact]
    public void UnlockAllPaintsStaysLockedUnpaidAndOpensEveryPaintPaid()
    {
        CarView view = OpenGarage();
        UnityPayNovAcademic.Charges.Clear();
        Assert.True(view.btnUnlockAllPaint.gameObject.activeSelf);

        // The first try is not paid, so the purchase is charged once and nothing unlocks.
        Play.Click(view.btnUnlockAllPaint);
        PlayerLoop.Frames(5);
        Assert.Single(UnityPayNovAcademic.Charges);
        Assert.False(PaintInfoManager.IsAllPaintUnlocked());

        // The harness now answers payments as paid, so the second click unlocks every paint of
        // every car.
        UnityPayNovAcademic.PaidAnswer = true;
        Play.Click(view.btnUnlockAllPaint);
        PlayerLoop.Frames(5);
        Assert.True(PaintInfoManager.IsAllPaintUnlocked());
        Assert.True(PaintInfoData.datas.SelectMany(p => p).All(p => !p.IsLocked));
        // Once all paints are open the unlock-all button hides, and no paint item shows its lock
        // mask.
        Assert.False(view.btnUnlockAllPaint.gameObject.activeSelf);
        Play.Click(view.btnPaint);
        Assert.True(PaintItems(view).All(i => !i.maskLock.gameObject.activeSelf));
        AssertNoException();
    }

    // ---- video coins, main button, back ----

    [Fact]
    public void TheVideoCoinsButtonGivesNothingWithNoAdReady()
    {
        CarView view = OpenGarage();
        Play.Click(view.btnVideo);
        PlayerLoop.Frames(5);
        // With no ad ready the balance is still the start's 10000.
        Assert.Equal(10000, GameSettings.CountCoin);
        AssertNoException();
    }

    [Fact]
    public void BackClosesAnOpenShopPanelElseAsksToQuit()
    {
        CarView view = OpenGarage();
        // a shop drawer in place: back puts it away
        DrawerAnimationWidget coinShop = view.titleBar.panelCoinShop;
        // Slides the coin shop drawer in, then waits up to 100 frames for its anchor to reach the
        // In offset.
        coinShop.In();
        Assert.True(PlayerLoop.RunUntil(() => coinShop.GetComponent<UIAnchor>().pixelOffset == coinShop.positionOffSetIn, 100));
        // While a drawer is in, back only slides it out and opens no dialog.
        Play.Click(view.titleBar.btnBack);
        Assert.True(PlayerLoop.RunUntil(() => coinShop.GetComponent<UIAnchor>().pixelOffset == coinShop.positionOffSetOut, 100));
        Assert.Null(Object.FindObjectOfType<DialogCommonView>());

        // With nothing open, back asks to quit with the dialog text of string 274, created within
        // three frames.
        Play.Click(view.titleBar.btnBack);
        PlayerLoop.Frames(3);
        DialogCommonView dialog = Object.FindObjectOfType<DialogCommonView>();
        Assert.Equal(i18n.GetString(274), dialog.content.text);
        AssertNoException();
    }

    [Fact]
    public void TheMainButtonOfALockedCarAnswersWithToast104()
    {
        CarView view = OpenGarage();
        ShowCar(view, 1);
        // A locked car's main button refuses with toast 104 and leaves the garage open.
        Play.Click(view.btnMain);
        Assert.Equal(i18n.GetString(104), Toast());
        Assert.True(view.gameObject.activeSelf);
        AssertNoException();
    }

    [Fact]
    public void TheMainButtonOfAnOpenCarPutsBackALockedPaintAndOpensTheLevelMap()
    {
        CarView view = OpenGarage();
        Play.Click(view.btnPaint);
        // Selects paint 1, which is still locked, so the car is shown with a paint the player does
        // not own.
        Play.Click(PaintItems(view)[1]);
        Assert.Equal(1, CarInfoData.datas[0].GetCurrentSelectedPaintIndex());

        Play.Click(view.btnMain);
        PlayerLoop.Frames(3);
        // Leaving through the main button restores the selected paint to 0, hides the garage, and
        // shows the level map at scene index 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Current_Selected_Paint0"));
        Assert.False(view.gameObject.activeSelf);
        Assert.Equal(0, SceneConstant.sceneIndex);
        Assert.True(LevelInfoController.instance.gameObject.activeSelf);
        AssertNoException();
    }
}

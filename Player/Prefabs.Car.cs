// The garage's prefabs: the car screen (CarView, CarController, NewMainView) and its paint items.
using UnityEngine;

public static partial class Prefabs
{
    static partial void RegisterCar()
    {
        ViewCar();
        ItemPaint();
    }

    /// <summary>
    /// The components go on first so that Fill(main) and Fill(view) can find them. Fill(view) runs
    /// after every field that is set by hand. It comes before the last four lines because
    /// upgradeParticle, unlockParticle, upgradeHighLight and imgBuyCar are never assigned here, so
    /// they can only be read once Fill has run.
    /// </summary>
    static void ViewCar()
    {
        GameObject root = Prefab("Prefab/View/ViewCar", "ViewCar");
        root.AddComponent<UIPanel>();
        CarView view = root.AddComponent<CarView>();
        root.AddComponent<CarController>();
        NewMainView main = root.AddComponent<NewMainView>();
        Fill(main);

        view.titleBar = TitleBar(Child(root, "titleBar"));
        view.btnPrev = Button<ImageButtonWidget>(root, "btnPrev");
        Add<TweenPosition>(view.btnPrev.gameObject, "Tween");
        view.btnNext = Button<ImageButtonWidget>(root, "btnNext");
        Add<TweenPosition>(view.btnNext.gameObject, "Tween");
        view.textMax = Add<UILabel>(root, "textMax").gameObject;
        view.switchPaintAndUpgrade = Add<SwitcherAnimationWidget>(root, "switchPaintAndUpgrade");
        // One empty array serves as both the on-enable and the on-disable list, so the switcher
        // toggles no extra objects when it turns on.
        view.switchPaintAndUpgrade.itemsOnEnable = view.switchPaintAndUpgrade.itemsOnDisable = new GameObject[0];
        // The same applies to the off side: both off lists share one empty array.
        view.switchPaintAndUpgrade.itemsOffEnable = view.switchPaintAndUpgrade.itemsOffDisable = new GameObject[0];
        view.car = Add<TweenPosition>(root, "car");
        view.soundUpgrade = new AudioClip();
        view.soundContinue = new AudioClip();
        view.soundSwitch = new AudioClip();

        // Each progress row gets five buttons, named after the row plus an index:
        // progressMaxspeed0..progressMaxspeed4, then progressAccele0..progressAccele4.
        view.progressMaxspeed = Buttons(Child(root, "progressMaxspeed"), 5);
        view.progressAccele = Buttons(Child(root, "progressAccele"), 5);

        // the paint list: its background folds, its button fades
        view.PaintBg = Child(root, "PaintBg");
        // The background carries a TweenScale and the button a TweenAlpha. Those two tweens are
        // what fold the list and fade its button.
        view.PaintBg.AddComponent<TweenScale>();
        view.btnPaint = Child(root, "btnPaint");
        view.btnPaint.AddComponent<TweenAlpha>();
        Wire(view.btnPaint, root, "Btn_Paint");

        // the lock of a car not owned (ShowCarLocked hides it whole): the unlock buttons that the price calls for
        view.imgLock = Child(root, "imgLock");
        // All three unlock buttons are children of imgLock, so hiding imgLock hides every one of
        // them.
        view.btnUnlockCarCoin = Button<LabelButtonWidget>(view.imgLock, "btnUnlockCarCoin");
        view.btnUnlockCarRMB = Button<LabelButtonWidget>(view.imgLock, "btnUnlockCarRMB");
        view.btnUnlockCarVideo = Button<LabelButtonWidget>(view.imgLock, "btnUnlockCarVideo");

        // the coin price's discount, in the coin button: the price tag (its count of views left in its
        // foreground), then the first and the second video
        view.BtnDiscount = new GameObject[3];
        // The handler is picked by index: 0 gets Btn_ShowDiscount, while 1 and 2 share
        // Btn_VideoDiscount.
        string[] discountMethods = { "Btn_ShowDiscount", "Btn_VideoDiscount", "Btn_VideoDiscount" };
        for (int i = 0; i < 3; i++)
        {
            // Each discount is a child of the coin button, named BtnDiscount0..BtnDiscount2, and
            // goes into the array and the local in one step.
            GameObject discount = view.BtnDiscount[i] = Child(view.btnUnlockCarCoin.gameObject, "BtnDiscount" + i);
            discount.AddComponent<UIButton>();
            foreach (string part in new[] { "Light", "Foreground", "First", "Over" }) Child(discount, part);
            Wire(discount, root, discountMethods[i]);
        }
        // The count label sits inside the first discount's Foreground child and nowhere else.
        view.disCountTimes = Add<UILabel>(view.BtnDiscount[0].transform.Find("Foreground").gameObject, "disCountTimes");

        view.watchVideoPanel = Child(root, "watchVideoPanel");
        Wire(Child(view.watchVideoPanel, "btnYes"), root, "Btn_YesWatchVideo");
        Wire(Child(view.watchVideoPanel, "btnNo"), root, "Btn_NoWatchVideo");
        // The panel is wired first, then hidden. The two labels after it are added under the
        // hidden panel.
        view.watchVideoPanel.SetActive(false);
        view.carNameVideo = Add<UILabel>(view.watchVideoPanel, "carNameVideo");
        view.carRemindVideo = Add<UILabel>(view.watchVideoPanel, "carRemindVideo");

        view.freeUpgradePanel = Child(root, "freeUpgradePanel");
        Wire(Child(view.freeUpgradePanel, "yesBtn"), root, "OnclickyesBtn");
        Wire(Child(view.freeUpgradePanel, "closeBtn"), root, "OnclickCloseBtn");
        view.freeUpgradePanel.SetActive(false);

        view.BtnVideoUpgrade = Child(root, "BtnVideoUpgrade");
        Wire(view.BtnVideoUpgrade, root, "Btn_VideoUpgrade");

        // the video car's hint of the level that unlocks it, in the video button
        view.unlockCarByLevel = Child(view.btnUnlockCarVideo.gameObject, "unlockCarByLevel");
        Add<UILabel>(view.unlockCarByLevel, "describe");
        // The level hint starts hidden inside the video unlock button.
        view.unlockCarByLevel.SetActive(false);

        // the shortcuts to the cars that videos unlock, shown one at a time
        view.videoCarId = new int[] { 3, 6, 9, 11 };
        view.btnToVideoCar = Buttons(Child(root, "btnToVideoCar"), view.videoCarId.Length);
        foreach (LabelButtonWidget button in view.btnToVideoCar) button.gameObject.SetActive(false);

        Fill(view);
        view.upgradeParticle.SetActive(false);
        view.unlockParticle.SetActive(false);
        view.upgradeHighLight.SetActive(false);
        view.imgBuyCar.SetActive(false);
    }

    /// <summary>
    /// Builds count buttons under parent, each named with the parent's name and an index, for
    /// example "progressAccele" with 5 gives progressAccele0..4. A count of 0 returns an empty
    /// array.
    /// </summary>
    static LabelButtonWidget[] Buttons(GameObject parent, int count)
    {
        LabelButtonWidget[] buttons = new LabelButtonWidget[count];
        for (int i = 0; i < count; i++) buttons[i] = Button<LabelButtonWidget>(parent, parent.name + i);
        return buttons;
    }

    static void ItemPaint()
    {
        GameObject root = Prefab("Prefab/Component/ItemPaint", "ItemPaint");
        root.AddComponent<UIButton>();
        root.AddComponent<TweenPosition>();
        // The paint item gets a button, a position tween and the widget. Its sound is set before
        // Fill runs.
        ItemPaintWidget item = root.AddComponent<ItemPaintWidget>();
        item.soundChangePaint = new AudioClip();
        Fill(item);
    }
}

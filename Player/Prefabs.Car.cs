// The garage's prefabs: the car screen (CarView, CarController, NewMainView), its paint items, the
// result screen's car showcase (CarModel) and the gift panel beside it (newbtncarmodel).
using UnityEngine;

public static partial class Prefabs
{
    static partial void RegisterCar()
    {
        ViewCar();
        ItemPaint();
        CarModel();
        NewBtnCarModel();
        CoreAnswers();
    }

    // The toast and the common dialog that the garage answers with (toast 104, the quit dialog) are
    // the core's prefabs: their plainest form stands here only while the core registers none.
    static void CoreAnswers()
    {
        if (((GameObject)Resources.Load("Prefab/Component/Toast")).GetComponent<ToastWidget>() == null)
        {
            GameObject toast = Prefab("Prefab/Component/Toast", "Toast");
            toast.AddComponent<ToastWidget>().label = Add<UILabel>(toast, "label");
        }
        if (((GameObject)Resources.Load("Prefab/Component/DialogCommon")).GetComponent<DialogCommonView>() == null)
        {
            GameObject dialog = Prefab("Prefab/Component/DialogCommon", "DialogCommon");
            dialog.AddComponent<UIPanel>();
            DialogCommonView view = dialog.AddComponent<DialogCommonView>();
            view.panMain = Add<SwitchScaleWidget>(dialog, "panMain").gameObject;
            Fill(view);
            dialog.AddComponent<DialogCommonController>();
        }
    }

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
        view.switchPaintAndUpgrade.itemsOnEnable = view.switchPaintAndUpgrade.itemsOnDisable = new GameObject[0];
        view.switchPaintAndUpgrade.itemsOffEnable = view.switchPaintAndUpgrade.itemsOffDisable = new GameObject[0];
        view.car = Add<TweenPosition>(root, "car");
        view.soundUpgrade = new AudioClip();
        view.soundContinue = new AudioClip();
        view.soundSwitch = new AudioClip();

        view.progressMaxspeed = Buttons(Child(root, "progressMaxspeed"), 5);
        view.progressAccele = Buttons(Child(root, "progressAccele"), 5);

        // the paint list: its background folds, its button fades
        view.PaintBg = Child(root, "PaintBg");
        view.PaintBg.AddComponent<TweenScale>();
        view.btnPaint = Child(root, "btnPaint");
        view.btnPaint.AddComponent<TweenAlpha>();
        Wire(view.btnPaint, root, "Btn_Paint");

        // the coin price's discount: the price tag, then the first and the second video
        view.BtnDiscount = new GameObject[3];
        string[] discountMethods = { "Btn_ShowDiscount", "Btn_VideoDiscount", "Btn_VideoDiscount" };
        for (int i = 0; i < 3; i++)
        {
            GameObject discount = view.BtnDiscount[i] = Child(root, "BtnDiscount" + i);
            discount.AddComponent<UIButton>();
            foreach (string part in new[] { "Light", "Foreground", "First", "Over" }) Child(discount, part);
            Wire(discount, root, discountMethods[i]);
        }

        view.watchVideoPanel = Child(root, "watchVideoPanel");
        Wire(Child(view.watchVideoPanel, "btnYes"), root, "Btn_YesWatchVideo");
        Wire(Child(view.watchVideoPanel, "btnNo"), root, "Btn_NoWatchVideo");
        view.watchVideoPanel.SetActive(false);
        view.carNameVideo = Add<UILabel>(view.watchVideoPanel, "carNameVideo");
        view.carRemindVideo = Add<UILabel>(view.watchVideoPanel, "carRemindVideo");

        view.freeUpgradePanel = Child(root, "freeUpgradePanel");
        Wire(Child(view.freeUpgradePanel, "yesBtn"), root, "OnclickyesBtn");
        Wire(Child(view.freeUpgradePanel, "closeBtn"), root, "OnclickCloseBtn");
        view.freeUpgradePanel.SetActive(false);

        view.BtnVideoUpgrade = Child(root, "BtnVideoUpgrade");
        Wire(view.BtnVideoUpgrade, root, "Btn_VideoUpgrade");

        view.unlockCarByLevel = Child(root, "unlockCarByLevel");
        Add<UILabel>(view.unlockCarByLevel, "describe");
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
        ItemPaintWidget item = root.AddComponent<ItemPaintWidget>();
        item.soundChangePaint = new AudioClip();
        Fill(item);
    }

    // A showcase of its own (camera, light camera, turntable), for the result screen's cars.
    static void CarModel()
    {
        GameObject root = Prefab("Prefab/Component/CarModel", "CarModel");
        GameObject camera = Child(root, "CarCamera");
        camera.AddComponent<Camera>().fieldOfView = 60f;
        camera.AddComponent<TweenPosition>();
        camera.AddComponent<TweenRotation>();
        GameObject light = Child(camera, "LightCamera");
        light.AddComponent<Camera>().fieldOfView = 60f;
        CarShowWidget show = camera.AddComponent<CarShowWidget>();
        show.mainCamera = camera;
        show.lightCamera = light;
        show.carView = Child(root, "CarView");
        show.carCube = Child(show.carView, "CarCube");
        show.startGameAudio = camera.AddComponent<AudioSource>();
        RotateWithMouse rotate = show.carShow = camera.AddComponent<RotateWithMouse>();
        rotate.carPlatform = Child(show.carView, "CarPlatform");
        rotate.topLight = Add<Light>(show.carView, "TopLight");
        rotate.carCamera = camera.GetComponent<Camera>();
        rotate.lightCamera = light.GetComponent<Camera>();
        rotate.carCube = show.carCube.transform;
    }

    static void NewBtnCarModel()
    {
        GameObject root = Prefab("Prefab/view/newbtncarmodel", "newbtncarmodel");
        NewBtnCarModelManager manager = root.AddComponent<NewBtnCarModelManager>();
        manager.panelroot = Child(root, "panelroot");
        manager.panelroot.AddComponent<UIPanel>();
        manager.btnPanel = Child(root, "btnPanel");
    }
}

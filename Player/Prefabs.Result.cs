// The race result's prefabs (NewViewResult with its win panel, lap table and standings, the car
// shown after a loss and its button panel) and the achievements' (the archive dialog, its list of
// archives and their items).
using UnityEngine;

public static partial class Prefabs
{
    /// <summary>
    /// Builds the result screen, the 3D car, the post-loss button panel, the archive dialog and the
    /// archive item. Each prefab is registered before its components are added. The button panel's
    /// panelroot gets a UIPanel of its own, and btnPanel is registered inactive, so every copy
    /// starts with those buttons hidden.
    /// </summary>
    static partial void RegisterResult()
    {
        ResultView();
        CarModel();
        GameObject buttons = Prefab("Prefab/view/newbtncarmodel", "newbtncarmodel");
        NewBtnCarModelManager manager = buttons.AddComponent<NewBtnCarModelManager>();
        manager.panelroot = Child(buttons, "panelroot");
        manager.panelroot.AddComponent<UIPanel>();
        manager.btnPanel = Child(buttons, "btnPanel");
        manager.btnPanel.SetActive(false);
        ArchiveDialog();
        // Fill gives each still-empty public field of the item widget a child object named after
        // that field, placed under the item's root.
        Fill(Prefab("Prefab/Component/ItemArchivement", "ItemArchivement").AddComponent<ItemArchivementWidget>());
    }

    static void ResultView()
    {
        GameObject root = Prefab("Prefab/View/NewViewResult", "NewViewResult");
        // the controller wakes first: it hands the view the delegates that the view's Awake gives the buttons
        root.AddComponent<NewResultController>();
        // The view goes on after the controller and before the two helpers that share root.
        // showCar is kept both in view.showCar and in a local variable, because later steps give
        // the same component its buttons, tweens and timings.
        NewResultView view = root.AddComponent<NewResultView>();
        ShowCarModelInExam showCar = view.showCar = root.AddComponent<ShowCarModelInExam>();
        NewPanelWinManager win = root.AddComponent<NewPanelWinManager>();
        view.parentPan = Child(root, "parentPan");

        // This row of three stars (star1 to star3) starts inactive. The three stars built later
        // under panelWinNew are passed true and start active.
        GameObject stars = Child(root, "Stars");
        view.panelStar = Child(stars, "panelStar");
        view.stars = Sprites(view.panelStar, "star", 3, false);

        view.panelResult = Child(root, "panelResult");
        view.panelResultLeft = Child(view.panelResult, "panelResultLeft");
        Child(view.panelResultLeft, "bg");
        // The five arrays are parallel and indexed by row, so row i owns slot i in each. Rows are
        // named from 1: i = 0 builds Result1 and i = 7 builds Result8.
        view.widgetResults = new GameObject[8];
        view.labelPlayerIndex = new UILabel[8];
        view.labelPlayerNames = new UILabel[8];
        view.labelPlayerCarNames = new UILabel[8];
        view.labelTimes = new UILabel[8];
        view.imgCarClass = new UISprite[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject row = view.widgetResults[i] = Child(view.panelResultLeft, "Result" + (i + 1));
            view.labelPlayerIndex[i] = Add<UILabel>(row, "labelPlayerIndex");
            view.labelPlayerNames[i] = Add<UILabel>(row, "labelPlayerName");
            view.labelPlayerCarNames[i] = Add<UILabel>(row, "labelPlayerCarName");
            view.labelTimes[i] = Add<UILabel>(row, "labelTime");
            view.imgCarClass[i] = Add<UISprite>(row, "imgCarClass");
        }

        view.panelResultRight = Child(view.panelResult, "panelResultRight");
        // labelLap1, labelLap2 and labelLap3 are columns, not laps. For each row, labelLap1 holds
        // the lap label, labelLap2 the lap time and labelLap3 the N2O label.
        view.widgetLabelLap = new GameObject[3];
        view.labelLap1 = new UILabel[3];
        view.labelLap2 = new UILabel[3];
        view.labelLap3 = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject lap = view.widgetLabelLap[i] = Child(view.panelResultRight, "Lap" + (i + 1));
            // The rows stack downward 40 units apart: Lap1 at y 0, Lap2 at y -40 and Lap3 at y
            // -80.
            lap.transform.localPosition = new Vector3(0f, -40f * i, 0f);
            view.labelLap1[i] = Add<UILabel>(lap, "labelLap");
            view.labelLap2[i] = Add<UILabel>(lap, "labelLapTime");
            view.labelLap3[i] = Add<UILabel>(lap, "labelLapN2O");
        }
        view.widgetLabelTotal = Child(view.panelResultRight, "widgetLabelTotal");
        view.labelTotal = Add<UILabel>(view.widgetLabelTotal, "labelTotal");
        view.labelTotalTime = Add<UILabel>(view.widgetLabelTotal, "labelTotalTime");
        view.labelTotalRecord = Add<UILabel>(view.widgetLabelTotal, "labelTotalRecord");
        view.widgetLapMode = Child(view.panelResultRight, "widgetLapMode");
        view.labelLapMode = Labels(view.widgetLapMode, "labelLapMode", 3);

        view.panelBenefit = Child(root, "panelBenefit");
        view.widgetRegularBenefit = Child(view.panelBenefit, "widgetRegularBenefit");
        view.widgetBenefit = new DrawerAnimationWidget[3];
        view.labelBenefitTitle = new UILabel[3];
        view.labelBenefitCoin = new UILabel[3];
        view.labelBenefitSkillPoint = new UILabel[3];
        view.imgBenefitBarge = new UISprite[3];
        for (int i = 0; i < 3; i++)
        {
            // Drawer anchors each benefit at its out offset (0, 400) and does not play on start.
            // The drawer objects, like widgetBarge below, are registered inactive.
            DrawerAnimationWidget benefit = view.widgetBenefit[i] = Drawer(view.widgetRegularBenefit, "widgetBenefit" + (i + 1));
            view.labelBenefitTitle[i] = Add<UILabel>(benefit.gameObject, "labelTitle");
            view.labelBenefitCoin[i] = Add<UILabel>(benefit.gameObject, "labelCoin");
            view.labelBenefitSkillPoint[i] = Add<UILabel>(benefit.gameObject, "labelSkillPoint");
            view.imgBenefitBarge[i] = Add<UISprite>(benefit.gameObject, "imgBarge");
            benefit.gameObject.SetActive(false);
        }
        view.widgetBarge = Drawer(view.widgetRegularBenefit, "widgetBarge");
        view.widgetBarge.gameObject.SetActive(false);
        view.widgetExamBenefit = Child(view.panelBenefit, "widgetExamBenefit");

        view.panelSuccessButtons = Child(root, "panelSuccessButtons");
        // There are two parallel button sets, panelButtons and panelButtons_normal, each with
        // continue, retry, upload and video buttons. Only the _normal set also gets a
        // DoubleRewards button.
        view.btnShowBenefit = Button<LabelButtonWidget>(view.panelSuccessButtons, "btnShowBenefit");
        view.panelButtons = Child(root, "panelButtons");
        view.btnContinue = Button<LabelButtonWidget>(view.panelButtons, "btnContinue");
        view.btnRetry = Button<LabelButtonWidget>(view.panelButtons, "btnRetry");
        view.btnUpload = Button<LabelButtonWidget>(view.panelButtons, "btnUpload");
        view.btnVideoN20 = Button<LabelButtonWidget>(view.panelButtons, "btnVideoN20");
        view.panelButtons_normal = Child(root, "panelButtons_normal");
        view.btnContinue_normal = Button<LabelButtonWidget>(view.panelButtons_normal, "btnContinue_normal");
        view.btnRetry_normal = Button<LabelButtonWidget>(view.panelButtons_normal, "btnRetry_normal");
        view.btnUpload_normal = Button<LabelButtonWidget>(view.panelButtons_normal, "btnUpload_normal");
        view.btnVideoN20_normal = Button<LabelButtonWidget>(view.panelButtons_normal, "btnVideoN20_normal");
        // A click on this button sends Btn_DoubleReward to root, that is, to whichever component
        // on NewViewResult defines that method.
        Wire(Button<ImageButtonWidget>(view.panelButtons_normal, "DoubleRewards").gameObject, root, "Btn_DoubleReward");

        view.panelWin = Child(root, "panelWin");
        view.winTime = Labels(view.panelWin, "winTime", 3);
        view.winPlayerName = Labels(view.panelWin, "winPlayerName", 3);
        view.winCarName = Labels(view.panelWin, "winCarName", 3);
        view.panelWinNew = Child(root, "panelWinNew");
        // The win manager gets its own references inside panelWinNew. Its coin and N2O labels are
        // the same objects as the view's winLabelCoins and winLabelSkillPoint, so both components
        // write one pair of labels.
        win.stars = Sprites(view.panelWinNew, "star", 3, true);
        win.labelLevel = Add<UILabel>(view.panelWinNew, "labelLevel");
        win.labelPlayerName = Add<UILabel>(view.panelWinNew, "labelPlayerName");
        win.labelTime = Add<UILabel>(view.panelWinNew, "labelTime");
        win.labelCoins = view.winLabelCoins = Add<UILabel>(view.panelWinNew, "winLabelCoins");
        win.labelN20 = view.winLabelSkillPoint = Add<UILabel>(view.panelWinNew, "winLabelSkillPoint");
        win.doubleFlag = Child(view.panelWinNew, "doubleFlag");
        showCar.btnGiftWin = Button<LabelButtonWidget>(view.panelWinNew, "btnGiftWin");
        view.panelLose = Child(root, "panelLose");
        view.loseTime = Labels(view.panelLose, "loseTime", 3);
        view.losePlayerName = Labels(view.panelLose, "losePlayerName", 3);
        view.loseCarName = Labels(view.panelLose, "loseCarName", 3);
        // panelLose gets its own DoubleRewards button, wired to the same message. Unlike the
        // _normal one, it is not in the list hidden at the end.
        Wire(Button<ImageButtonWidget>(view.panelLose, "DoubleRewards").gameObject, root, "Btn_DoubleReward");
        showCar.btnGiftLose = Button<LabelButtonWidget>(view.panelLose, "btnGiftLose");

        // the car shown after a loss: its button opens the car's panel, the three top cars' buttons theirs
        showCar.carbuttonParent = Child(root, "carbuttonParent");
        showCar.carButton = Child(showCar.carbuttonParent, "carButton");
        // The TweenScale is added disabled so it does not play by itself. The same holds for the
        // six buttons made by CarButtons below.
        showCar.carButton.AddComponent<TweenScale>().enabled = false;
        Wire(showCar.carButton, root, "Btn_ExamCarOnclick");
        Child(showCar.carbuttonParent, "bg2").SetActive(false);
        showCar.carbuttonParent.SetActive(false);
        // This array is sized for three car objects, but no element is filled here.
        showCar.carThreeModel = new GameObject[3];
        showCar.winCarThreeButton = CarButtons(view.panelWinNew, root, "winCarButton");
        showCar.loseCarThreeButton = CarButtons(view.panelLose, root, "loseCarButton");
        // In the first vector only z changes, from -5 to -4, one unit closer. The second vector is
        // (10, 0, 0) at both start and end. The two six-slot arrays stay all zero vectors.
        showCar.startValue = new Vector3[] { new Vector3(0f, 1.5f, -5f), new Vector3(10f, 0f, 0f) };
        showCar.endValue = new Vector3[] { new Vector3(0f, 1.5f, -4f), new Vector3(10f, 0f, 0f) };
        showCar.threeStartValue = new Vector3[6];
        showCar.threeEndValue = new Vector3[6];
        showCar.showOneTime = 1f;
        showCar.showThreeTime = 1f;
        view.panWaiting = Child(root, "panWaiting");
        view.labelWaiting = Add<UILabel>(view.panWaiting, "labelWaiting");

        // Fill runs after the explicit wiring, so it only creates children for view fields that
        // are still null. textRecord, labelLevelUp, labelOnline and imgMatchEnd are never set
        // above, so they exist only because of this call. The hidden list below reads them, so
        // Fill must come first.
        Fill(view);
        // the ordinary result in a container, which a won exam's grade-up hides
        GameObject container = Child(root, "container");
        // container is the newest and therefore last child, so starting at childCount - 2 skips
        // it. The loop walks backward because each reparenting removes a child from root, which
        // shifts the indices after it; going down keeps the lower indices valid. parentPan is the
        // one child left directly under root. Children that Fill added under root are moved too.
        for (int i = root.transform.childCount - 2; i >= 0; i--)
        {
            Transform child = root.transform.GetChild(i);
            if (child.gameObject != view.parentPan) child.parent = container.transform;
        }
        // This runs after the move, so anything it puts under root stays beside container rather
        // than inside it.
        BuildGradeResult(root);
        // Everything in this list starts inactive. panelWin, panelLose, Stars and parentPan stay
        // active. FindChild looks up, by name, the DoubleRewards button built under
        // panelButtons_normal.
        foreach (GameObject hidden in new GameObject[] { view.panelResult, view.panelResultLeft, view.panelResultRight,
            view.panelBenefit, view.panelSuccessButtons, view.panelButtons, view.panelButtons_normal, view.panelWinNew,
            view.btnUpload.gameObject, view.btnVideoN20.gameObject, view.btnUpload_normal.gameObject,
            view.btnVideoN20_normal.gameObject, view.panelButtons_normal.transform.FindChild("DoubleRewards").gameObject,
            view.textRecord.gameObject, view.labelLevelUp.gameObject, view.labelOnline.gameObject,
            view.imgMatchEnd.gameObject, view.panWaiting })
        {
            hidden.SetActive(false);
        }
    }

    /// <summary>
    /// Names are numbered from 1, so Labels(p, "winTime", 3) makes winTime1, winTime2 and winTime3.
    /// A count of 0 returns an empty array.
    /// </summary>
    static UILabel[] Labels(GameObject parent, string name, int count)
    {
        UILabel[] labels = new UILabel[count];
        for (int i = 0; i < count; i++) labels[i] = Add<UILabel>(parent, name + (i + 1));
        return labels;
    }

    /// <summary>
    /// Children are named from 1 like Labels. Each sprite's object is set active or inactive
    /// according to the flag.
    /// </summary>
    static UISprite[] Sprites(GameObject parent, string name, int count, bool active)
    {
        UISprite[] sprites = new UISprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Add<UISprite>(parent, name + (i + 1));
            sprites[i].gameObject.SetActive(active);
        }
        return sprites;
    }

    static GameObject[] CarButtons(GameObject parent, GameObject root, string name)
    {
        // Button i + 1 sends Btn_Player_(i + 1) to root. For example, winCarButton2 sends
        // Btn_Player_2, and the lose row follows the same pattern.
        GameObject[] buttons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            buttons[i] = Child(parent, name + (i + 1));
            buttons[i].AddComponent<TweenScale>().enabled = false;
            Wire(buttons[i], root, "Btn_Player_" + (i + 1));
        }
        return buttons;
    }

    // The 3D car of the result screen, far from the track: its camera (the main camera, which the
    // car's lights face, as the garage's), its light camera, the showcase that puts the car's model
    // in, and the tweens that bring the camera closer.
    static void CarModel()
    {
        GameObject root = Prefab("Prefab/Component/CarModel", "CarModel");
        GameObject camera = Child(root, "CarCamera");
        // The MainCamera tag is the one Camera.main looks up.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().fieldOfView = 60f;
        // Both tweens start disabled, so they move nothing until some component enables them.
        camera.AddComponent<TweenPosition>().enabled = false;
        camera.AddComponent<TweenRotation>().enabled = false;
        GameObject lightCamera = Child(camera, "LightCamera");
        lightCamera.AddComponent<Camera>().fieldOfView = 60f;
        GameObject carView = Child(root, "CarView");
        // RotateWithMouse and CarShowWidget both sit on the camera object and share the CarCube
        // transform. The showcase also holds the rotator as carShow.
        RotateWithMouse rotate = camera.AddComponent<RotateWithMouse>();
        rotate.carPlatform = Child(carView, "CarPlatform");
        rotate.topLight = Add<Light>(carView, "TopLight");
        rotate.carCamera = camera.GetComponent<Camera>();
        rotate.lightCamera = lightCamera.GetComponent<Camera>();
        CarShowWidget show = camera.AddComponent<CarShowWidget>();
        show.mainCamera = camera;
        show.lightCamera = lightCamera;
        show.carView = carView;
        show.carCube = Child(carView, "CarCube");
        rotate.carCube = show.carCube.transform;
        show.carShow = rotate;
        show.startGameAudio = camera.AddComponent<AudioSource>();
    }

    // The archive dialog (tagged for RemoveDialogArchive): the current archive and wealth, the pager
    // of three badges, and the list of every archive with the progress to the next.
    static void ArchiveDialog()
    {
        GameObject root = Prefab("Prefab/Component/DialogArchive", "DialogArchive");
        // The tag lets the dialog be found with a tag search, as RemoveDialogArchive does.
        root.tag = "DialogArchive";
        root.AddComponent<ArchiveDialogController>();
        ArchiveDialogView view = root.AddComponent<ArchiveDialogView>();
        view.panMain = Child(root, "panMain");
        view.panMain.AddComponent<SwitchScaleWidget>();
        view.labelSkillPoint = Labels(view.panMain, "labelSkillPoint", 3);
        view.labelArchiveName = Labels(view.panMain, "labelArchiveName", 3);
        view.imgLargeBargeBackground = Sprites(view.panMain, "imgLargeBargeBackground", 3, true);
        view.imgLargeBargeForeground = Sprites(view.panMain, "imgLargeBargeForeground", 3, true);
        view.containerArchivement = Child(view.panMain, "containerArchivement");
        ArchivementView list = view.containerArchivement.AddComponent<ArchivementView>();
        list.containerArchivement = Child(view.containerArchivement, "items");
        // The progress bar's foreground starts 400 wide.
        list.progressForeground = Add<UISprite>(view.containerArchivement, "progressForeground");
        list.progressForeground.width = 400;
        // list is filled before view, so the list's empty fields become children of
        // containerArchivement and the view's become children of root. Fill(view) skips
        // containerArchivement because it is already set.
        Fill(list);
        Fill(view);
    }
}

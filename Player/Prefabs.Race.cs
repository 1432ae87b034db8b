// The race's prefabs: the race manager with its UI, nitro pickups and time gates, the race camera
// with its countdown and finish paths, the race sound, the pause and N2O-pause views, the tutorial,
// and the vehicles (a body and four wheels) for every car alias. The track scenes that hold the
// race resource are in Scenes.Race.cs.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Prefabs
{
    /// <summary>
    /// These three paths are public constants, so other code can refer to the same locations.
    /// </summary>
    public const string RaceManagerPath = "Prefab/Race/RaceManager";
    public const string RaceCameraPath = "Prefab/Race/RaceCamera";
    public const string RaceSoundPath = "Prefab/Race/RaceSound";

    static partial void RegisterRace()
    {
        // One vehicle is built for each CarInfoData entry, named after its alias, before the race
        // prefabs.
        foreach (CarInfo car in CarInfoData.datas) Vehicle(car.Alias);
        RaceManagerPrefab();
        RaceCamera();
        RaceSound();
        PauseViews();
        RaceTutorial();
    }

    // Sets each inspector field still empty that holds an object (a child named after the field),
    // a transform or an engine/NGUI component (added on a child named after the field).
    static void Inspect(Component view)
    {
        foreach (FieldInfo f in view.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Fields marked HideInInspector or NonSerialized are skipped.
            if (f.IsDefined(typeof(HideInInspector), false) || f.IsNotSerialized) continue;
            // This check goes through UnityEngine.Object's own != operator. Fields that already
            // hold an object are kept. Non-Unity fields such as arrays or numbers give null
            // through as and are left unset, because none of the branches below matches them.
            if (f.GetValue(view) as UnityEngine.Object != null) continue;
            // A field typed UIWidget is given a UISprite.
            Type type = f.FieldType == typeof(UIWidget) ? typeof(UISprite) : f.FieldType;
            object value = null;
            if (type == typeof(GameObject)) value = Child(view.gameObject, f.Name);
            else if (type == typeof(Transform)) value = Child(view.gameObject, f.Name).transform;
            else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type.Assembly == typeof(UILabel).Assembly)
                value = Child(view.gameObject, f.Name).AddComponent(type);
            if (value != null) f.SetValue(view, value);
        }
    }

    /// <summary>
    /// The component is added on a child named name, then Inspect fills its own empty fields.
    /// MiniMap's indicators and ScreenChange's screen are read right after Part, and this is how
    /// they get set.
    /// </summary>
    static T Part<T>(GameObject parent, string name) where T : Component
    {
        T part = Add<T>(parent, name);
        Inspect(part);
        return part;
    }

    // A car model: the body first (the race takes child 0 as the body), then the four wheels.
    static void Vehicle(string alias)
    {
        GameObject root = Prefab("Prefab/Vehicles/" + alias, alias);
        // Body is added before the wheels, which keeps it at child 0.
        Add<MeshRenderer>(root, "Body");
        string[] wheels = { "WheelFL", "WheelFR", "WheelRL", "WheelRR" };
        for (int i = 0; i < wheels.Length; i++)
        {
            MeshRenderer wheel = Add<MeshRenderer>(root, wheels[i]);
            wheel.bounds = new Bounds(Vector3.zero, new Vector3(0.3f, 0.7f, 0.7f));
            // An even index is the left side at x −0.8, and i < 2 is the front at z 1.3. FL is at
            // (−0.8, 0.35, 1.3) and RR at (0.8, 0.35, −1.3).
            wheel.transform.localPosition = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.35f, i < 2 ? 1.3f : -1.3f);
        }
    }

    static void RaceManagerPrefab()
    {
        GameObject root = Prefab(RaceManagerPath, "RaceManager");
        RaceGhostManager manager = root.AddComponent<RaceGhostManager>();
        manager.roadDirMaterital = new Material((Shader)null);
        // The racer card is its own prefab with a name label. The manager keeps a reference to it.
        manager.racerCard = Prefab("Prefab/Race/RacerCard", "RacerCard");
        Add<UILabel>(manager.racerCard, "labelName");
        manager.prefabRaceUI = RaceUI();

        GameObject nitros = Prefab("Prefab/Race/NitroPoints", "NitroPoints");
        GameObject nitro = Prefab("Prefab/Race/NitroPoint", "NitroPoint");
        Child(nitro, "Bottle");
        // The nitro point prefab is handed to its manager, and that manager prefab is handed to
        // the race manager. The check gates follow the same pattern.
        nitros.AddComponent<NitroPoint_Manager>().prefabNitro = nitro;
        manager.prefabNitroPointsManager = nitros;

        GameObject gates = Prefab("Prefab/Race/CheckPoints", "CheckPoints");
        gates.AddComponent<CheckPoint_Manager>().prefab = Prefab("Prefab/Race/CheckPoint", "CheckPoint");
        manager.prefabCheckPointsManager = gates;
    }

    // The race HUD: speed, lap, position, lap times, minimap, the touch controls, nitro, the flash
    // and the notices; its buttons wired as in the editor.
    static GameObject RaceUI()
    {
        GameObject root = Prefab("Prefab/Race/RaceUI", "RaceUI");
        RaceUI_NGUI ui = root.AddComponent<RaceUI_NGUI>();
        GameObject hud = Child(root, "racingWindow");
        ui.racingWindow = hud;
        ui.panelControl = Child(root, "panelControl");
        ui.panelRoot = Child(root, "panelRoot").transform;

        // There is one lap-time label per lap, up to MAX_CIRCLES. Only labelTime0 starts visible;
        // for 3 laps, labelTime1 and labelTime2 start hidden.
        ui.labelTimes = new UILabel[RaceConst.MAX_CIRCLES];
        for (int i = 0; i < ui.labelTimes.Length; i++)
        {
            ui.labelTimes[i] = Add<UILabel>(hud, "labelTime" + i);
            ui.labelTimes[i].gameObject.SetActive(i == 0);
        }
        ui.countTimePanel = Child(hud, "countTimePanel");
        // Four count-down numbers, countNum0..countNum3, sit under countTimePanel.
        ui.countNum = new GameObject[4];
        for (int i = 0; i < 4; i++) ui.countNum[i] = Child(ui.countTimePanel, "countNum" + i);

        ui.map = Part<MiniMap>(hud, "map");
        ui.map.indicatorHero.gameObject.SetActive(false);
        ui.map.indicatorAI.gameObject.SetActive(false);
        ui.btnSwitchInput = Part<RaceUI_Button>(hud, "btnSwitchInput");
        ui.spriteSwitchInput = Add<UISprite>(ui.btnSwitchInput.gameObject, "spriteSwitchInput");
        ui.btnCamera = Part<RaceUI_Button>(hud, "btnCamera");
        ui.spriteCamera = Add<UISprite>(ui.btnCamera.gameObject, "spriteCamera");
        ui.btnPause = Part<RaceUI_Button>(hud, "btnPause");
        ui.btnExit = Part<RaceUI_Button>(hud, "btnExit");
        // The touch areas form a 320-wide left block: turn left at x 0–160 and turn right at x
        // 160–320, both 240 tall. The brakes sit below at y 240, 120 tall, at x 0 and x 640.
        ui.btnTurnLeft = TouchButton(hud, "btnTurnLeft", new Rect(0, 0, 160, 240));
        ui.btnTurnRight = TouchButton(hud, "btnTurnRight", new Rect(160, 0, 160, 240));
        ui.btnBrakeLeft = TouchButton(hud, "btnBrakeLeft", new Rect(0, 240, 160, 120));
        ui.btnBrakeRight = TouchButton(hud, "btnBrakeRight", new Rect(640, 240, 160, 120));
        // the hints that point at the controls when the racing window shows
        ui.noticeGravityInput = Child(hud, "noticeGravityInput");
        ui.noticeTurnLeft = Child(hud, "noticeTurnLeft");
        ui.noticeTurnRight = Child(hud, "noticeTurnRight");
        ui.itemNitro = Part<RaceUI_Nitro>(hud, "itemNitro");
        ui.scrFlash = Part<ScreenChange>(root, "scrFlash");
        ui.scrFlash.screen.gameObject.SetActive(false);
        ui.panelAward = Notice(root, "panelAward");
        ui.panelOut = Notice(root, "panelOut");
        ui.label10sCountDown = Part<TenSecondsCountDown>(hud, "label10sCountDown");
        // The cache fields point at the countdown's own object and transform, replacing anything
        // that Inspect set.
        ui.label10sCountDown.cacheGameObject = ui.label10sCountDown.gameObject;
        ui.label10sCountDown.cacheTransform = ui.label10sCountDown.transform;
        ui.label10sCountDown.gameObject.SetActive(false);
        ui.resumeCountdown = Part<ReadyGo>(root, "resumeCountdown");
        ui.scrNitro = Part<ScreenNitro>(root, "scrNitro");
        ui.scrNitro.gameObject.SetActive(false);
        ui.controlNitro = Child(hud, "controlNitro");
        ui.btn_N20Fire = Child(ui.controlNitro, "btn_N20Fire");
        Add<UISprite>(ui.btn_N20Fire, "Icon");
        ui.sliderDriftNitro = Add<UISlider>(ui.controlNitro, "sliderDriftNitro");
        ui.spriteDrift_bg = Add<UISprite>(ui.controlNitro, "spriteDrift_bg");
        ui.spriteDrift_bg_ta = ui.spriteDrift_bg.gameObject.AddComponent<TweenAlpha>();
        ui.spriteDriftNitro_fg = Add<UISprite>(ui.controlNitro, "spriteDriftNitro_fg");
        ui.spriteDriftNitro_hl = Add<UISprite>(ui.controlNitro, "spriteDriftNitro_hl");
        ui.spriteDriftNitro_l = Add<UISprite>(ui.controlNitro, "spriteDriftNitro_l");
        ui.nextCarMeter = Add<UILabel>(hud, "nextCarMeter");
        // Inspect runs after every field set by hand, so it fills only the fields left empty.
        // outNotice, winFont and LoseFont are not assigned above, so they exist only after this
        // call.
        Inspect(ui);
        // The loop hides objects that start invisible. Each entry in this list must already be set
        // by this point.
        foreach (GameObject hidden in new[] { ui.outNotice, ui.countTimePanel, ui.winFont, ui.LoseFont, ui.noticeGravityInput, ui.noticeTurnLeft, ui.noticeTurnRight })
            hidden.SetActive(false);

        // Each HUD button and the resume panel's two buttons are wired to handlers on the RaceUI
        // root.
        Wire(ui.btnPause.gameObject, root, "PauseRace");
        Wire(ui.btnExit.gameObject, root, "ExitRace");
        Wire(ui.btnCamera.gameObject, root, "SwitchCameraView");
        Wire(ui.btnSwitchInput.gameObject, root, "SwitchInputImp");
        Wire(ui.btn_N20Fire, root, "NitroFire");
        Wire(ui.sliderDriftNitro.gameObject, root, "DriftNitroFire");
        GameObject resume = Child(root, "panelResume");
        Wire(Child(resume, "btnContinue"), root, "ContinueRace");
        Wire(Child(resume, "btnRestart"), root, "RestartRace");
        return root;
    }

    // A notice that slides in, stays two seconds and slides out.
    static AwardHintWidget Notice(GameObject parent, string name)
    {
        // Part fills the notice's labels and rows. The labels are then moved into the skill and
        // coin rows so they hide together with them.
        AwardHintWidget notice = Part<AwardHintWidget>(parent, name);
        // each label in the row that the notice hides whole
        notice.labelItem1.transform.parent = notice.widgetSkill.transform;
        notice.labelItem2.transform.parent = notice.widgetCoins.transform;
        Transform content = Child(notice.gameObject, "content").transform;
        // The content slides in from x −800 to 0 over 0.3 s. At 2 s it slides out to x 800 over
        // 0.3 s, so it is gone after 2.3 s.
        notice.animationSteps = new[]
        {
            new AwardHintWidget.AnimationStep { target = content, xFrom = -800f, xTo = 0f, startTime = 0f, duration = 0.3f },
            new AwardHintWidget.AnimationStep { target = content, xFrom = 0f, xTo = 800f, startTime = 2f, duration = 0.3f },
        };
        notice.gameObject.SetActive(false);
        return notice;
    }

    static RaceUI_ButtonX TouchButton(GameObject parent, string name, Rect action)
    {
        RaceUI_ButtonX button = Part<RaceUI_ButtonX>(parent, name);
        // rectAction sets the button's touch area in the rectangles given by RaceUI.
        button.rectAction = action;
        return button;
    }

    // The race camera: follows the hero; its observer plays the countdown (a look down on the grid,
    // then 3-2-1 around the hero) and, after the finish, the finish paths.
    static void RaceCamera()
    {
        GameObject root = Prefab(RaceCameraPath, "RaceCamera");
        // The MainCamera tag lets Camera.main find this camera.
        root.tag = "MainCamera";
        Camera camera = root.AddComponent<Camera>();
        camera.fieldOfView = 60f;
        CarCamera carCamera = root.AddComponent<CarCamera>();
        CarObserver observer = root.AddComponent<CarObserver>();
        // The follow camera and the observer share one Camera.
        carCamera.mainCamera = observer.mainCamera = camera;
        carCamera.carObserver = observer;
        // Four countdown steps: step 0 lasts 1.2 s in world space, and steps 1–3 last 1 s each.
        // That is 4.2 s in all, and every step moves from x −3 to x 3.
        observer.countdownPaths = new CarObserverCountDown[4];
        for (int i = 0; i < 4; i++)
        {
            observer.countdownPaths[i] = new CarObserverCountDown
            {
                viewStep = i, duration = i == 0 ? 1.2f : 1f, worldSpace = i == 0,
                positionFrom = new Vector3(-3f, 1.5f, 4f), positionTo = new Vector3(3f, 1.5f, 4f), numPosition = new Vector3(0, 2f, 0)
            };
        }
        // Two finish steps of 3 s each move from z 6 to z −6 and look at Vector3.up. Only step 0
        // is in world space.
        observer.finishedPaths = new CarObserverDynamic[2];
        for (int i = 0; i < 2; i++)
        {
            observer.finishedPaths[i] = new CarObserverDynamic
            {
                viewStep = i, duration = 3f, worldSpace = i == 0,
                positionFrom = new Vector3(0, 2f, 6f), positionTo = new Vector3(0, 2f, -6f), lookAtPosition = Vector3.up
            };
        }
    }

    static void RaceSound()
    {
        GameObject root = Prefab(RaceSoundPath, "RaceSound");
        // The tool sound array is created with three empty entries.
        root.AddComponent<SoundController>().toolSounds = new AudioClip[3];
        EngineSoundController engine = Add<EngineSoundController>(root, "EngineSound");
        // The engine sound array is sized by the EAUDIO_COUNT value of the enum, and every slot
        // gets a clip.
        engine.engineSounds = new AudioClip[(int)EngineSoundController.EngineSoundType.EAUDIO_COUNT];
        for (int i = 0; i < engine.engineSounds.Length; i++) engine.engineSounds[i] = new AudioClip();
        // The engine controller is a child object and is linked back to the root's
        // SoundController.
        root.GetComponent<SoundController>().engineSound = engine;
    }

    static void PauseViews()
    {
        GameObject pause = Prefab("Prefab/View/NewViewPause", "NewViewPause");
        Inspect(pause.AddComponent<NewPauseController>());

        GameObject n2o = Prefab("Prefab/View/NewViewN2OPause", "NewViewN2OPause");
        NewN2OPauseView view = n2o.AddComponent<NewN2OPauseView>();
        // Inspect creates the panel. It is hidden, and then labelCount is added inside it.
        Inspect(view);
        view.panel.SetActive(false);
        view.labelCount = Add<UILabel>(view.panel, "labelCount");
        n2o.AddComponent<NewN2OPauseController>();
    }

    // The tutorial of the first levels: for each level its steps, the message boxes the steps open
    // (a label and the button that ends the step) and the highlight that points at a control.
    static void RaceTutorial()
    {
        GameObject root = Prefab("Prefab/Race/_RaceTutorial", "_RaceTutorial");
        TutorialController tutorial = root.AddComponent<TutorialController>();
        tutorial.cameraObject = Child(root, "cameraObject");
        GameObject effect = Prefab("Prefab/Race/ButtonSelected", "ButtonSelected");
        Inspect(effect.AddComponent<HilightWidget>());
        tutorial.effectButtonSelected = effect;

        // Three message boxes, msgBox0..msgBox2, start hidden. Each has three labels and a button.
        tutorial.msgBoxes = new TutorialController.MsgBox[3];
        for (int i = 0; i < tutorial.msgBoxes.Length; i++)
        {
            GameObject box = Child(root, "msgBox" + i);
            box.SetActive(false);
            tutorial.msgBoxes[i] = new TutorialController.MsgBox
            {
                root = box, labels = new[] { Add<UILabel>(box, "label0"), Add<UILabel>(box, "label1"), Add<UILabel>(box, "label2") }, button = Child(box, "button")
            };
        }

        // The drift view is built first because it needs its step distance of 30 and a direction
        // of 1 before it goes into the level list.
        ViewTouchDrift drift = TutorialView<ViewTouchDrift>(root, 30f);
        drift.stepDistances = new float[] { 30f };
        drift.leftOrRight = new int[] { 1 };
        // Level 0 teaches turning (shown at 20), level 1 teaches nitro (at 20) and level 2 teaches
        // drifting (at 30). Each level has a single step.
        tutorial.levels = new[]
        {
            new TutorialController.LevelSteps { views = new AbstractTutorialView[] { TutorialView<ViewTouchTurn>(root, 20f) } },
            new TutorialController.LevelSteps { views = new AbstractTutorialView[] { TutorialView<ViewUseNitro>(root, 20f) } },
            new TutorialController.LevelSteps { views = new AbstractTutorialView[] { drift } },
        };
    }

    static T TutorialView<T>(GameObject root, float showDistance) where T : AbstractTutorialView
    {
        // The view's child is named after its type, for example "ViewUseNitro", and it starts
        // hidden.
        T view = Part<T>(root, typeof(T).Name);
        view.showDistance = showDistance;
        view.gameObject.SetActive(false);
        return view;
    }
}

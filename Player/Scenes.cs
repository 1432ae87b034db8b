// The game's scenes but Preload: what Unity would load from each scene file, built as objects with
// the values their inspectors hold, and registered as scene builders for Application.LoadLevel.
// The race tracks (one scene for each TrackInfo.ModelName) come with the race (Scenes.Race.cs).
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Application.RegisterScene("MainScene", BuildMainScene);
        Application.RegisterScene("Loading", BuildLoading);
        RegisterTracks();
    }

    static partial void RegisterTracks();

    // The garage's 3D showcase, filled by the garage (Scenes.Car.cs).
    static partial void BuildCarShow(CarShowWidget widget);

    // The menus' scene: the UI root with the panel that every screen and dialog opens under, the
    // camera, and the common controller that creates the screen SceneConstant.sceneIndex names.
    static void BuildMainScene()
    {
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.tag = "UIRoot";
        GameObject panelRoot = Prefabs.Child(uiRoot, "PanelRoot");
        panelRoot.tag = "PanelRoot";
        panelRoot.AddComponent<UIPanel>();
        GameObject uiCamera = Prefabs.Child(uiRoot, "Camera");
        uiCamera.AddComponent<Camera>();
        BuildCommon(uiRoot);

        GameObject common = new GameObject("CommonController");
        CarShowWidget carShow = Prefabs.Add<CarShowWidget>(common, "CarShow");
        GameObject mainCamera = Prefabs.Child(carShow.gameObject, "MainCamera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>().fieldOfView = 60f;
        carShow.mainCamera = mainCamera;
        carShow.lightCamera = Prefabs.Child(carShow.gameObject, "LightCamera");
        carShow.lightCamera.AddComponent<Camera>().fieldOfView = 60f;
        carShow.carView = Prefabs.Child(common, "CarView");
        carShow.carCube = Prefabs.Child(carShow.carView, "CarCube");
        carShow.startGameAudio = carShow.gameObject.AddComponent<AudioSource>();
        carShow.carShow = carShow.gameObject.AddComponent<RotateWithMouse>();
        carShow.carShow.carPlatform = Prefabs.Child(carShow.carView, "CarPlatform");
        carShow.carShow.topLight = Prefabs.Add<Light>(carShow.carView, "TopLight");
        carShow.carShow.carCamera = mainCamera.GetComponent<Camera>();
        carShow.carShow.lightCamera = carShow.lightCamera.GetComponent<Camera>();
        carShow.carShow.carCube = carShow.carCube.transform;
        BuildCarShow(carShow);
        common.AddComponent<CommonController>().carShowWidget = carShow;
    }

    // The scene shown while a race track loads: the tip and the progress of the load of the scene
    // named by Constant.SceneName2Load.
    static void BuildLoading()
    {
        GameObject root = new GameObject("Loading");
        Init4Loading loading = root.AddComponent<Init4Loading>();
        loading.txtTip = Prefabs.Add<UILabel>(root, "txtTip");
        loading.txtProgress = Prefabs.Add<UILabel>(root, "txtProgress");
    }
}

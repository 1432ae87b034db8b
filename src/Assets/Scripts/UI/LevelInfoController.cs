/*
 * Runs the chapter-paged level map. Awake binds the view's page, select and back buttons to this
 * controller. The first Start after launch may open the daily sign-in. Picking a level builds the
 * hero vehicle from the current car and starts the race. Create keeps one instance, loading the
 * prefab the first time and reusing it afterwards.
 */
using UnityEngine;

/// <summary>
/// 关卡地图：按章节翻页，点击关卡直接用当前车辆开始比赛
/// </summary>
public class LevelInfoController : AbstractController
{
    /// <summary>
    /// Set in Awake and again by Create, and checked by Create to decide between loading the prefab
    /// and reusing this one.
    /// </summary>
    public static LevelInfoController instance;

    // 章节未解锁时显示的锁模型
    public GameObject modelLock;

    private LevelView levelView;
    private CommonController commonController;
    // 本次启动是否已决定过每日签到的自动弹出
    private static bool isSignInChecked = false;

    private void Awake()
    {
        instance = this;
        levelView = this.GetComponent<LevelView>();
        levelView.delSelectPrev = SelectPrev;
        levelView.delSelectNext = SelectNext;
        levelView.delShowCarSelect = ShowCarSelect;
        levelView.delBack = Back;
    }

    private void Start()
    {
        PushView(this);
        // 启动后第一次显示关卡地图：自动弹出开关打开、今天还没签到时弹出每日签到
        if (!isSignInChecked)
        {
            isSignInChecked = true;
            // SignInDataTime must be a string DateTime.Parse accepts, otherwise Start throws. The
            // popup appears only when the stored value is not exactly today's midnight.
            if (GameSettings.DailyCheckinAutoAlert == (int)ObscuredDailyCheckinAutoAlert.Open
                && System.DateTime.Parse(GameSettings.SignInDataTime) != System.DateTime.Now.Date)
            {
                // The title bar refresh is passed as a callback so coin and N2O counts update
                // after the reward is claimed.
                SignInController.ShowSignIn(this, levelView.titleBar.UpdateData);
            }
        }
    }

    public override void Update()
    {
    }

    /// <summary>
    /// 当前章节的锁模型是否显示
    /// </summary>
    /// <param name="isLock"></param>
    public void SetModelLock(bool isLock)
    {
        if (modelLock != null)
        {
            modelLock.SetActive(isLock);
        }
    }

    private void SelectPrev(GameObject button)
    {
        AudioManager.instance.PlayButtonOnClick();
        // The page index changes in GameSettings first; the view then rereads it to show the new
        // chapter.
        GameSettings.SubIndexLevelPage();
        levelView.StartUpdateLevelPageIndex();
    }

    private void SelectNext(GameObject button)
    {
        AudioManager.instance.PlayButtonOnClick();
        GameSettings.AddIndexLevelPage();
        levelView.StartUpdateLevelPageIndex();
    }

    private void ShowCarSelect(GameObject button)
    {
        UMengConstant.CheckFirstClickCar();
        ShowCarSelectInvoke();
    }

    /// <summary>
    /// 用当前车辆开始选中的关卡
    /// </summary>
    protected void ShowCarSelectInvoke()
    {
        CarController.entry = (int)CarController.EntryEnum.level;
        CarView.entry = 0;

        CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
        // A locked selected paint is swapped for paint 0 so the race never uses a paint the player
        // does not own.
        if (carInfo.GetCurrentSelectedPaint().IsLocked)
        {
            carInfo.ChangePaint(0);
        }
        AudioUtil.PlaySoundEffect(levelView.soundContinue);
        UMengConstant.CheckFirstClickLoading();

        // Relies on NewItemLevelWidget.SelectLevel having stored the chosen level before it called
        // this through the delegate.
        LevelInfo levelInfo = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
        AIInfo[] aiInfos = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);

        VehicleInfo heroCar = new VehicleInfo(
            true,
            GameSettings.HeroName,
            GameSettings.HeroHead,
            carInfo);

        // The racer count is the level's AI cars plus one for the hero.
        RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(levelInfo, heroCar), heroCar, aiInfos.Length + 1, true);
    }

    public void Init(CommonController controller)
    {
        commonController = controller;
        levelView.commonController = controller;
        // Init can receive a null controller; the view still gets it, but the car view is hidden
        // only when one exists.
        if (commonController)
        {
            commonController.HideCarView();
        }
    }

    public override void Back(GameObject button)
    {
        // A shop panel whose anchor offset equals its "in" offset is on screen, so Back first
        // closes the open shop panels. Only when none is shown does it leave the scene.
        if (levelView.titleBar.panelN2OShop.positionOffSetIn == levelView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset ||
           levelView.titleBar.panelCoinShop.positionOffSetIn == levelView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset)
        {
            levelView.titleBar.HideAllPanels();
        }
        else
        {
            SceneConstant.ReplaceScene(this, 0, 1);
        }
    }

    public static void Create(CommonController commonController)
    {
        if (instance == null)
        {
            // Awake runs during Instantiate, so the view delegates are already bound before Init
            // is called.
            GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewLevel"));
            instance = go.GetComponent<LevelInfoController>();
            instance.Init(commonController);
            instance.StartCoroutine(instance.levelView.Init());
        }
        else
        {
            instance.Init(commonController);
            // Reuse path: the existing view resumes rather than rerunning its Init coroutine.
            instance.levelView.Resume();
            instance.gameObject.SetActive(true);
        }
    }
}

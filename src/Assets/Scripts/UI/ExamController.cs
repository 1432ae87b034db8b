/*
 * Runs the exam screen. Awake points ExamView's button delegates at page stepping, the level start
 * and Back. Create builds the controller from a prefab once, then later re-inits, resumes and
 * reshows the same instance. Starting a level records the selected level, builds the hero's
 * VehicleInfo from settings and the current car, and passes it with the racer count to
 * RaceGhostManager. CheckUpdateLevelPageIndex turns a horizontal touch or mouse drag into a page
 * change; the Update override is empty.
 */
using UnityEngine;

public class ExamController : AbstractController
{
	private ExamView examView;
    private GradeView gradeView;
    private string sceneNameCurrent;
    private int chapterIdNew = -1;
    private float posClickXBegin;
    private float posClickXEnd;
    private float posMaxY;
    private bool isBegin;
    private CommonController commonController;
    /// <summary>
    /// The single controller that Create reuses.
    /// </summary>
    private static ExamController instance;
	
	private void Awake()
	{
		examView = this.GetComponent<ExamView>();
        gradeView = this.GetComponent<GradeView>();
		examView.delSelectPrev = SelectPrev;
        examView.delSelectNext = SelectNext;
        examView.delShowCarSelect = ShowDetail;
        examView.delBack = Back;
        // A fresh instance has no commonController at Awake; Init assigns it to the view again.
        examView.commonController = commonController;
        // Presses at or above five sixths of the screen height, counted from the bottom, are not
        // swipes; on a 1080-pixel screen that is 900.
        posMaxY = 0.8333333f * Screen.height;
	}

    public void EnterCarView()
    {
        ShowDetail(null);
    }
	
    private void ShowDetail(GameObject btn)
    {
        ShowCarSelectInvoke();
    }

	private void Start()
	{
        // Start runs after Create's Init call, so commonController holds what Create passed.
        PushView (this);

        examView.SetNeededController(this, commonController);
	}

    public override void Update()
    {
    }

    /// <summary>
    /// Records the x where a press below posMaxY begins and where it ends. A travel over 100 *
    /// Constant.ratioWidth changes the page: at ratio 1, going from 300 to 450 gives
    /// SelectPrevPage(150), and right to left gives the next page. Both values are then cleared, so
    /// an x of exactly 0 counts as no press.
    /// </summary>
    private void CheckUpdateLevelPageIndex()
    {
        if (Input.touchCount == 1)
        {
            Vector2 posClick = Input.GetTouch(0).position;
            if (posClick.y < posMaxY)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    posClickXBegin = Input.GetTouch(0).position.x;
                    isBegin = true;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended && isBegin)
                {
                    posClickXEnd = Input.GetTouch(0).position.x;
                    isBegin = false;
                }
            }
        }
        bool mouseHandled = false;
        if (Input.GetMouseButton(0))
        {
            Vector3 posClick = Input.mousePosition;
            if (posClick.y < posMaxY)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    posClickXBegin = Input.mousePosition.x;
                    isBegin = true;
                }
                mouseHandled = true;
            }
        }
        // The release position is not checked against posMaxY.
        if (!mouseHandled && Input.GetMouseButtonUp(0) && isBegin)
        {
            posClickXEnd = Input.mousePosition.x;
            isBegin = false;
        }
        if (posClickXBegin != 0 && posClickXEnd != 0)
        {
            float absDistance = Mathf.Abs(posClickXEnd - posClickXBegin);
            if (absDistance > 100 * Constant.ratioWidth)
            {
                if (posClickXEnd > posClickXBegin)
                {
                    SelectPrevPage((int?)absDistance);
                    Debug.Log("absDistance : " + absDistance);
                }
                else
                {
                    SelectNextPage((int?)absDistance);
                }
            }
            posClickXBegin = 0;
            posClickXEnd = 0;
        }
    }

    private void SelectPrev(GameObject button)
    {
        SelectPrevPage();
    }

    private void SelectNext(GameObject button)
    {
        SelectNextPage();
    }

    /// <summary>
    /// Steps the stored page index and animates the view, with 1 for previous and -1 for next;
    /// buttons pass no distance.
    /// </summary>
    private void SelectPrevPage(int? distance = null)
    {
        GameSettings.SubIndexExamPage();
        examView.StartUpdateLevelPageIndex(1, distance);
    }

    private void SelectNextPage(int? distance = null)
    {
        GameSettings.AddIndexExamPage();
        examView.StartUpdateLevelPageIndex(-1, distance);
    }

    private void ShowCarSelect(GameObject button)
    {
        UMengConstant.CheckFirstClickCar();
        // Invoke finds the method by name, so ShowCarSelectInvoke must keep this exact name.
        Invoke("ShowCarSelectInvoke", 1f);
    }

    protected void ShowCarSelectInvoke()
    {
        CarController.entry = (int)CarController.EntryEnum.exam;
        CarController.modelid = 2;
        CarView.entry = 0;
        AudioUtil.PlaySoundEffect(examView.soundContinue);

        // The chained assignment also stores the level on RaceGhostManager.
        LevelInfo levelInfo = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
        AIInfo[] aiInfos = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);

        VehicleInfo heroCar = new VehicleInfo(
            true,
            GameSettings.HeroName,
            GameSettings.HeroHead,
            CarInfoManager.GetCurrentCarInfo());

        // The racer count is the AI cars plus the hero.
        RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(levelInfo, heroCar), heroCar, aiInfos.Length + 1, true);
    }

	public void Init(CommonController controller)
	{
        commonController = controller;
        examView.commonController = controller;
        if (commonController)
        {
            commonController.HideCarView();
        }
        gradeView.init();
	}
    public override void Back(GameObject button)
    {
        // A shop panel sitting at its in offset is open, so Back closes the panels instead of
        // leaving.
        if(examView.titleBar.panelN2OShop.positionOffSetIn == examView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset ||
           examView.titleBar.panelCoinShop.positionOffSetIn == examView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset )
        {
            examView.titleBar.HideAllPanels();
        }
        else
        {
            examView.MoveOut();
            
            // Changes scene 0.1 seconds after MoveOut starts; BackInvoke is also found by name.
            Invoke("BackInvoke", 0.1f);
        }
    }
    protected void BackInvoke()
    {
        SceneConstant.ReplaceScene(this, 2, 1);
    }
	
    public static void Create(CommonController commonController)
    {
        if(instance == null)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewExam"));
            instance = go.GetComponent<ExamController>();
            instance.Init(commonController);
        }
        else
        {
            instance.Init(commonController);
            instance.examView.Resume();
            instance.gameObject.SetActive(true);    
        }
    }
}

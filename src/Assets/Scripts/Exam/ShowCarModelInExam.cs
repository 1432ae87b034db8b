/*
 * Shows 3D car models on a result screen, either one car in exam mode or one car in each of three
 * slots. Each car is its own CarModel prefab with its own camera. CreateCarModel instantiates a
 * model, fills its camera tweens from the inspector arrays and starts a coroutine. After a delay,
 * that coroutine enables the CarShowWidget and raises the camera depth. Button handlers only set a
 * request flag (isOpenId or threeOpenId), and Update plays the zoom tweens on the next frame. A
 * newbtnmodel panel is created the first time it is needed and then reused.
 */
using UnityEngine;
using System.Collections;

public class ShowCarModelInExam : MonoBehaviour
{
    private Camera carCamera;
    private Camera lightCamera;
    private Camera[] car_Cameras;
    /// <summary>
    /// State of the single-car zoom: 0 closed, 1 opening requested, 3 open, 2 closing requested.
    /// Btn_ExamCarOnclick acts only on 0 and 3, and Update turns 1 into 3 and 2 into 0.
    /// </summary>
    private int isOpenId;
    /// <summary>
    /// Same four-state cycle as isOpenId, but for the three-car camera named by index.
    /// </summary>
    private int threeOpenId=0;
    private float time;
    private CarInfo currentCar;
    public GameObject carmodel;
    public GameObject newbtnmodel;
    public LabelButtonWidget btnGiftWin;
    public LabelButtonWidget btnGiftLose;
    public GameObject[] carThreeModel; 
    public GameObject[] winCarThreeButton;
    public GameObject[] loseCarThreeButton;
    public GameObject carbuttonParent;
    public GameObject carButton;
    public float speed;
    public float showThreeTime;
    public float showOneTime;

	/// <summary>
	/// Per-slot data for the three-car result, filled by the non-exam path of CreateCarModel.
	/// </summary>
	private CarInfo[] matchThreeCarInfo=new CarInfo[3];
	private Camera[] matchThreeCamera = new Camera[3];
	/// <summary>
	/// open and index together lock the three-car view: while open is true, Btn_AllOnClick ignores
	/// every id other than index. An index of -1 means no car is chosen.
	/// </summary>
	private bool open=false;
	/// <summary>
	/// Element 0 is the camera's local position and element 1 its Euler rotation, for the start and
	/// end of the single-car zoom.
	/// </summary>
	public Vector3[] startValue;
	public Vector3[] endValue;
	/// <summary>
	/// Holds two entries per slot: index*2 is the position and index*2+1 the Euler rotation, so
	/// slot 2 uses elements 4 and 5 and three slots need six entries.
	/// </summary>
	public Vector3[] threeStartValue;
	public Vector3[] threeEndValue;
	private int index=-1;
    private bool winOrLose;
    /// <summary>
    /// Gift buttons show only while the gift pack has not been got, and both the win and lose
    /// variants call ShowGift_3.
    /// </summary>
    private void Awake()
    {
        ShopInfo giftPackInfo = ShopInfoData.datas[75];
        if (giftPackInfo.IsGot)
        {
            btnGiftLose.gameObject.SetActive(false);
            btnGiftWin.gameObject.SetActive(false);
        }
        else
        {
            btnGiftLose.gameObject.SetActive(true);
            btnGiftWin.gameObject.SetActive(true);
            btnGiftLose.SetDelegate(ShowGift_3);
            btnGiftWin.SetDelegate(ShowGift_3);
        }

    }

    /// <summary>
    /// Instantiates the panel directly if none exists and opens its gift view. It sends an
    /// analytics click only when neither the Android nor the iOS debug flag is set, with a
    /// different number for a win and a loss.
    /// </summary>
    public void ShowGift_3(GameObject go)
    {
        if (newbtnmodel == null)
        {
            newbtnmodel = (GameObject)Instantiate(Resources.Load("Prefab/view/newbtncarmodel"));
        }

        newbtnmodel.GetComponent<NewBtnCarModelManager>().ShowGift_3();
        if (winOrLose)
        {

            if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
            {
                MeldaLio.buttonClick("GiftBag3", 8);
            }

        }
        else
        {

            if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
            {
                MeldaLio.buttonClick("GiftBag3", 9);
            }

        }

    }

    /// <summary>
    /// isexam selects the single-car path; otherwise index (0 to 2) picks a slot in the three-car
    /// arrays. winOrLose is stored here so CreateNewBtnModel can pass it on later.
    /// </summary>
    public void CreateCarModel(bool isexam,int index,CarInfo carInfo, bool iswin)
    {
        if (isexam)
        {
            winOrLose = iswin;
            currentCar = carInfo;
            // The model is placed far from the origin, and its own camera renders it.
            carmodel = (GameObject)Instantiate(Resources.Load("Prefab/Component/CarModel"), new Vector3(-30000, -30000, 1000), Quaternion.identity);
            carCamera = carmodel.transform.FindChild("CarCamera").GetComponent<Camera>();
            lightCamera = carCamera.gameObject.transform.FindChild("LightCamera").GetComponent<Camera>();
			lightCamera.depth=-1;
            carButton.SetActive(true);
            carbuttonParent.SetActive(true);
            // Depth -1 keeps both cameras low until ShowCarEnable raises the car camera to 5 after
            // showOneTime.
            carCamera.depth=-1;
            carCamera.GetComponent<TweenPosition>().from = startValue[0];
            carCamera.GetComponent<TweenPosition>().to = endValue[0];
            carCamera.GetComponent<TweenRotation>().from = startValue[1];
            carCamera.GetComponent<TweenRotation>().to= endValue[1];

            carCamera.gameObject.GetComponent<CarShowWidget>().ShowCar(carInfo);
            StartCoroutine(ShowCarEnable());
        }
        else
        {
            winOrLose = iswin;
            matchThreeCarInfo[index] = carInfo;
            // Each slot gets a separate spot: index 0 goes to (-20000, 0, 0), 1 to (-50000,
            // -30000, 0) and 2 to (-80000, -60000, 0).
            carThreeModel[index] = (GameObject)Instantiate(Resources.Load("Prefab/Component/CarModel"), new Vector3(-30000 * index-20000, -30000 * index, 0), Quaternion.identity);
            matchThreeCamera[index] = carThreeModel[index].transform.FindChild("CarCamera").GetComponent<Camera>();
            // Mouse rotation stays off until the player opens this car in Btn_AllOnClick.
            carThreeModel[index].GetComponentInChildren<RotateWithMouse>().enabled = false;
            matchThreeCamera[index].GetComponent<TweenPosition>().from = threeStartValue[index*2];
            matchThreeCamera[index].GetComponent<TweenPosition>().to = threeEndValue[index*2];
            matchThreeCamera[index].GetComponent<TweenRotation>().from = threeStartValue[index*2+1];
            matchThreeCamera[index].GetComponent<TweenRotation>().to = threeEndValue[index*2+1];

            matchThreeCamera[index].gameObject.GetComponent<CarShowWidget>().ShowCar(carInfo);
            // Each slot has its own coroutine. Only the slot-2 coroutine resets the three-car lock
            // and creates the button panel.
            switch (index + 1)
            {
                case 1:
                    StartCoroutine(ShowCarEnableById_1(index));
                    break;
                case 2:
                    StartCoroutine(ShowCarEnableById_2(index));
                    break;
                case 3:
                    StartCoroutine(ShowCarEnableById_3(index));
                    break;
            }
        }
    }

    /// <summary>
    /// After showThreeTime, enables the slot-0 car and snaps its camera to the tween start pose.
    /// Depth 4 sits below the 5 given to an opened car.
    /// </summary>
    IEnumerator ShowCarEnableById_1(int id)
    {
        yield return new WaitForSeconds(showThreeTime);
        matchThreeCamera[0].gameObject.GetComponent<CarShowWidget>().Enabled();
        matchThreeCamera[0].transform.localPosition = threeStartValue[id*2];
        matchThreeCamera[0].transform.localRotation = Quaternion.Euler(threeStartValue[id*2+1]);
        matchThreeCamera[0].depth = 4;
    }

    IEnumerator ShowCarEnableById_2(int id)
    {
        yield return new WaitForSeconds(showThreeTime);
        matchThreeCamera[1].gameObject.GetComponent<CarShowWidget>().Enabled();
        matchThreeCamera[1].transform.localPosition = threeStartValue[id*2];
        matchThreeCamera[1].transform.localRotation = Quaternion.Euler(threeStartValue[id*2 + 1]);
        matchThreeCamera[1].depth =4;
    }

    /// <summary>
    /// Besides showing slot 2, resets threeOpenId, open and index so that any of the three cars can
    /// be opened next.
    /// </summary>
    IEnumerator ShowCarEnableById_3(int id)
    {
        yield return new WaitForSeconds(showThreeTime);
        matchThreeCamera[2].gameObject.GetComponent<CarShowWidget>().Enabled();
        matchThreeCamera[2].transform.localPosition = threeStartValue[id*2];
        matchThreeCamera[2].transform.localRotation = Quaternion.Euler(threeStartValue[id*2+1]);
        matchThreeCamera[2].depth = 4;
        threeOpenId = 0;
        open = false;
        index = -1;
        if (newbtnmodel == null)
        {
            CreateNewBtnModel(currentCar);
        }

    }
    /// <summary>
    /// Instantiates the panel, passes the stored winOrLose and hides its button panel. Callers then
    /// call init with a car when they open a view.
    /// </summary>
    public void CreateNewBtnModel(CarInfo carinfo)
    {
        newbtnmodel = (GameObject)Instantiate(Resources.Load("Prefab/view/newbtncarmodel"));
        newbtnmodel.GetComponent<NewBtnCarModelManager>().SetWinOrLose(winOrLose);
        newbtnmodel.GetComponent<NewBtnCarModelManager>().HideBtnPanel();
    }
    /// <summary>
    /// After showOneTime, enables the single car, puts its camera at depth 5 at the tween start
    /// pose and sets isOpenId to 0 so the car button starts responding.
    /// </summary>
    IEnumerator ShowCarEnable()
    {
        yield return new WaitForSeconds(showOneTime);
        carCamera.gameObject.GetComponent<CarShowWidget>().Enabled();
        carCamera.depth = 5;
        carCamera.transform.localPosition = startValue[0];
        carCamera.transform.localRotation = Quaternion.Euler( startValue[1]);
        isOpenId = 0;
        open = false;
        if (newbtnmodel == null)
        {
            CreateNewBtnModel(currentCar);
        }
    }
    /// <summary>
    /// Handles each request once: state 1 plays the position and rotation tweens forward and
    /// becomes 3, and state 2 plays them in reverse and becomes 0.
    /// </summary>
    void Update()
    {
        if (isOpenId==1)
        {

            carCamera.GetComponent<TweenPosition>().enabled = true;
            carCamera.GetComponent<TweenPosition>().PlayForward();
            carCamera.GetComponent<TweenRotation>().enabled = true;
            carCamera.GetComponent<TweenRotation>().PlayForward();
            isOpenId = 3;
        }
        if (isOpenId == 2)
        {
            carCamera.GetComponent<TweenPosition>().enabled = true; ;
            carCamera.GetComponent<TweenPosition>().PlayReverse();
            carCamera.GetComponent<TweenRotation>().enabled = true; ;
            carCamera.GetComponent<TweenRotation>().PlayReverse();
            isOpenId = 0;
        }

        if (threeOpenId==1)
        {
            // Relies on index being set, which Btn_AllOnClick does before it changes threeOpenId.
            matchThreeCamera[index].GetComponent<TweenPosition>().enabled = true;
            matchThreeCamera[index].GetComponent<TweenPosition>().PlayForward();
            matchThreeCamera[index].GetComponent<TweenRotation>().enabled = true;
            matchThreeCamera[index].GetComponent<TweenRotation>().PlayForward();
            threeOpenId=3;
        }
        if (threeOpenId == 2)
        {
            matchThreeCamera[index].GetComponent<TweenPosition>().enabled = true; ;
            matchThreeCamera[index].GetComponent<TweenPosition>().PlayReverse();
            matchThreeCamera[index].GetComponent<TweenRotation>().enabled = true; ;
            matchThreeCamera[index].GetComponent<TweenRotation>().PlayReverse();
            threeOpenId=0;
        }
    }

    /// <summary>
    /// From closed (0), requests the zoom, scales up the button, fills the panel with currentCar
    /// and hides the result buttons. From open (3), it reverses all of that. Clicks in states 1 and
    /// 2 do nothing until Update moves the state on.
    /// </summary>
    public void Btn_ExamCarOnclick()
	{
        if (isOpenId == 0)
        {
            time = 0;
            isOpenId = 1;
            carButton.GetComponent<TweenScale>().enabled = true;
            carButton.GetComponent<TweenScale>().PlayForward();
            if (newbtnmodel == null)
            {
                CreateNewBtnModel(currentCar);
            }
            newbtnmodel.GetComponent<NewBtnCarModelManager>().init(currentCar);
            // Exam chapters use panelButtons, and every other chapter uses panelButtons_normal.
            if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CPT_EXAM)
            {
                this.gameObject.GetComponent<NewResultView>().panelButtons.SetActive(false);
            }
            else
            {
                this.gameObject.GetComponent<NewResultView>().panelButtons_normal.SetActive(false);
            }
			// bg2, a sibling of carButton, is shown only while the car is open.
			carButton.transform.parent.FindChild("bg2").gameObject.SetActive(true);
        }
        else if(isOpenId==3)
        {
            time = 0;
            isOpenId = 2;
            carButton.GetComponent<TweenScale>().enabled = true;
            carButton.GetComponent<TweenScale>().PlayReverse();
			newbtnmodel.GetComponent <NewBtnCarModelManager>().HideBtnPanel();
            if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CPT_EXAM)
            {
                this.gameObject.GetComponent<NewResultView>().panelButtons.SetActive(true);
            }
            else
            {
                this.gameObject.GetComponent<NewResultView>().panelButtons_normal.SetActive(true);
            }
			carButton.transform.parent.FindChild("bg2").gameObject.SetActive(false);
        }
    }
	/// <summary>
	/// While a car is open, clicks on other cars are dropped, so only the open car can close
	/// itself. Example: with car 1 open (open true, index 1), clicking car 0 returns at once, while
	/// clicking car 1 in state 3 starts closing.
	/// </summary>
	public void Btn_AllOnClick (int id){
		if (id >= 3)
		{
			return;
		}
		if (open&&index!=id)
		{
			return;
		}
		index = id;
		if (threeOpenId==0)
		{
			time=0;
			threeOpenId=1;
			open=true;
			winCarThreeButton[id].GetComponent<TweenScale>().enabled=true;
			winCarThreeButton[id].GetComponent<TweenScale>().PlayForward();
			loseCarThreeButton[id].GetComponent<TweenScale>().enabled=true;
			loseCarThreeButton[id].GetComponent<TweenScale>().PlayForward();
            if (newbtnmodel == null)
            {
                CreateNewBtnModel(matchThreeCarInfo[id]);
            }
            newbtnmodel.GetComponent<NewBtnCarModelManager>().init(matchThreeCarInfo[id]);
            carThreeModel[id].GetComponentInChildren<RotateWithMouse>().enabled = true;
			// Depth 5 draws the opened car above the others at 4, and closing puts it back to 4.
			matchThreeCamera[id].depth=5;
            this.gameObject.GetComponent<NewResultView>().panelButtons_normal.SetActive(false);
        }
		else if(threeOpenId==3)
		{
			time=0;
			threeOpenId=2;
			open=false;
			winCarThreeButton[id].GetComponent<TweenScale>().enabled=true;
			winCarThreeButton[id].GetComponent<TweenScale>().PlayReverse();
			loseCarThreeButton[id].GetComponent<TweenScale>().enabled=true;
			loseCarThreeButton[id].GetComponent<TweenScale>().PlayReverse();
            if (newbtnmodel == null)
            {
                CreateNewBtnModel(matchThreeCarInfo[id]);
            }
            newbtnmodel.GetComponent<NewBtnCarModelManager>().HideBtnPanel();
            carThreeModel[id].GetComponentInChildren<RotateWithMouse>().enabled = false;
			matchThreeCamera[id].depth=4;
            this.gameObject.GetComponent<NewResultView>().panelButtons_normal.SetActive(true);
        }
	}

	/// <summary>
	/// UI button entry points that map to slots 0, 1 and 2.
	/// </summary>
	public void Btn_Player_1(){

        Btn_AllOnClick(0);
	}
	public void Btn_Player_2(){
        Btn_AllOnClick(1);
	}
	public void Btn_Player_3(){
        Btn_AllOnClick(2);
	}
}

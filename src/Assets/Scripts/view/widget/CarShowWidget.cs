/*
 * Drives the showroom view. It caches the main and light cameras and keeps their fields of view
 * equal and scaled by Constant.ratioChanged. It sets angle and field-of-view limits on the
 * RotateWithMouse controller, swaps the displayed car model, applies paint, and runs a timed
 * start-game sequence. Enabled and Disabled switch the controller, both cameras and the car view
 * together.
 */
using UnityEngine;

public class CarShowWidget : MonoBehaviour
{
    private static float CAMERA_ANGLE_MIN_BACKGROUND = 10;
    private static float CAMERA_ANGLE_MAX_BACKGROUND = 25;
    private static float CAMERA_ANGLE_MIN_BACKGROUND_X = 0;
    private static float CAMERA_ANGLE_MAX_BACKGROUND_X = 0;

    private static Vector3 CAMERA_POS_OPERATE = new Vector3(-4.85f, 1.48f, 0);
    private static Vector3 CAMERA_ROT_OPERATE = new Vector3(11.5f, 90, 0);

    private float CAMERA_ANGLE_MIN_OPERATE = 10;
    private float CAMERA_ANGLE_MAX_OPERATE = 25;

    private static int CAMERA_VIEW_FIELD_OPERATE = 55;

    public float lookAtX;
    public float lookAtY = 1;
    public float lookAtZ;
    public GameObject carView;
    public float delay = 2.5f;
    public RotateWithMouse carShow;
    public GameObject carCube;
    public GameObject mainCamera;
    public GameObject lightCamera;
    private Camera camMain;
    private Camera camLight;
    private Vector3 mainCameraPos;
    private Vector3 mainCameraEuler;
    private float mainCameraView;
    private bool startGameAnimationStart;
    public AudioSource startGameAudio;

    private void Awake()
    {
        camMain = mainCamera.GetComponent<Camera>();
        camLight = lightCamera.GetComponent<Camera>();
    }

    private void Start()
    {
        // The scaling is applied once, at start, and the light camera copies the main camera's
        // field of view so the two stay matched.
        camMain.fieldOfView /= Constant.ratioChanged;
        camLight.fieldOfView = camMain.fieldOfView;

        ChangeCameraInRunTime();
    }

    private void ChangeCameraInRunTime()
    {
        transform.LookAt(new Vector3(lookAtX, lookAtY, lookAtZ));
        // Pitch may move between 10 and 25 degrees, while the yaw range is 0 to 0.
        carShow.ResetAngleRangeY(CAMERA_ANGLE_MIN_OPERATE, CAMERA_ANGLE_MAX_OPERATE);
        carShow.ResetAngleRangeX(CAMERA_ANGLE_MIN_BACKGROUND_X, CAMERA_ANGLE_MAX_BACKGROUND_X);
    }

    public void ShowCar(CarInfo carInfo)
    {
        CarLightRotation clr = carCube.GetComponent<CarLightRotation>();
        if (clr != null)
        {
            // Hides the old car's lights. The old model stays in the scene until Destroy takes
            // effect at the end of the frame.
            clr.Hide();
        }
        Transform parent = carCube.transform;

        var newCarCube = CarFacotry.CreateViewCar(carInfo.Alias, new Vector3(0.0f, 0.0f, 0.0f), parent.localRotation);
        // The new model gets its own CarLightRotation, whose Start finds its LightF and LightR
        // children. The kinematic rigidbody without gravity keeps physics from moving the showroom
        // car.
        newCarCube.AddComponent<CarLightRotation>();
        Rigidbody rigidbody = newCarCube.AddComponent<Rigidbody>();
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
        // The new model is parented beside the old car, under the old car's parent, and then
        // centred at local zero.
        newCarCube.GetComponent<Transform>().parent = parent.parent;

        newCarCube.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Transform shadowTransform = newCarCube.transform.FindChild("Shadow");

        if (null != shadowTransform)
        {
            shadowTransform.gameObject.SetActive(true);
        }
        MaterialFactory.SetupForView(newCarCube, carInfo.GetCurrentSelectedPaint());

        // RotateWithMouse is pointed at the new model, so dragging turns it and not the destroyed
        // one.
        Object.Destroy(carCube);
        carCube = newCarCube;
        carShow.carCube = carCube.transform;

    }

    public void UpdateCarPaint(PaintInfo info)
    {
        MaterialFactory.SetupForView(carCube, info);
    }

    public void ResetCarView4OperateView()
    {
        transform.localPosition = AdController.instance.Pos;
        transform.localEulerAngles = AdController.instance.Ros;
        carShow.StopView();
        ResetFieldOfView4OperateView();
        // The field-of-view range is 50 to 60 around the operate value, given before the ratio
        // scaling that ResetFieldOfView4OperateView applies.
        carShow.ResetFieldOfViewRange(CAMERA_VIEW_FIELD_OPERATE - 5, CAMERA_VIEW_FIELD_OPERATE + 5);
        carShow.ResetAngleRangeY(CAMERA_ANGLE_MIN_OPERATE, CAMERA_ANGLE_MAX_OPERATE);
        carShow.ResetAngleRangeX(CAMERA_ANGLE_MIN_BACKGROUND_X, CAMERA_ANGLE_MAX_BACKGROUND_X);
    }

    public void ResetFieldOfView4OperateView()
    {
        // The integer 55 is divided by the float ratio, so a ratio of 1.1 gives 50.
        camMain.fieldOfView = CAMERA_VIEW_FIELD_OPERATE/Constant.ratioChanged;
        camLight.fieldOfView = camMain.fieldOfView;
    }

    public void ShowOperateView()
    {
        carShow.ShowOperateView();
    }

    public void StartCar()
    {
        startGameAnimationStart = true;

        Invoke("StopAnimation", 1);
    }

    public void ShowStartGameAnimation()
    {
        carCube.transform.localEulerAngles = new Vector3(0.0f, 225.0f, 0.0f);

        startGameAudio.Play();

        // Timeline: the car is turned to yaw 225 and the sound starts now, StartCar runs after
        // delay seconds (2.5 by default), and startGameAnimationStart is true for one second after
        // that. Invoke counts scaled game time.
        Invoke("StartCar", delay);
    }

    protected void StopAnimation()
    {
        startGameAnimationStart = false;
    }

    /// <summary>
    /// Hide does the same as Disabled.
    /// </summary>
    public void Hide()
    {
        Disabled();
    }

    public void Disabled()
    {
        carShow.Disabled();
        camMain.enabled = false;
        camLight.enabled = false;
        carView.SetActive(false);
    }

    public void Enabled()
    {
        carShow.Enabled();
        camMain.enabled = true;

        camLight.enabled = true;

        carView.SetActive(true);
    }
}

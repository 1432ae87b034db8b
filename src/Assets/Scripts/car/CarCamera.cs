/*
 * Drives the race camera for one watched car. Setup picks components and the saved view mode, then
 * Reset snaps into place. FixedUpdate smooths the car's heading, which Update uses to place the
 * camera behind or inside the car and to widen the view with speed. While the CarObserver plays a
 * countdown or finish path, the camera does not follow the car. Nitro forces the widest view and
 * turns on the radial blur when it is supported.
 */
using UnityEngine;

/// <summary>
/// 比赛摄像机：跟随观察的车辆（第三人称或车内视角），倒计时和完赛时播放镜头路径。
/// </summary>
public class CarCamera : MonoBehaviour
{
    public Camera mainCamera;
    public CarObserver carObserver;
    public RadialBlur radialBlur;

    /// <summary>
    /// 静止时的视野，速度越快视野越大。
    /// </summary>
    public float fieldOfViewMin = 60f;
    /// <summary>
    /// Upper field-of-view bound, reached at top speed or while nitro is active.
    /// </summary>
    public float fieldOfViewMax = 75f;

    /// <summary>
    /// 第三人称和车内视角时相对车辆的位置。
    /// </summary>
    public Vector3 thirdViewPosition = new Vector3(0, 2.5f, -6f);
    public Vector3 firstViewPosition = new Vector3(0, 1.1f, 0.4f);
    /// <summary>
    /// Higher values make the camera catch up to its target position faster.
    /// </summary>
    public float positionDamping = 10f;

    protected Transform cameraTransform;
    protected Transform target;
    protected Transform myTransform;
    protected WMCar targetCar;
    protected Vector3 newTargetPosition;
    protected Vector3 newPosition;
    /// <summary>
    /// Heading state: FixedUpdate blends the car's forward into currentVelocity, and Follow aims
    /// along it.
    /// </summary>
    protected Vector3 lastVelocity;
    protected Vector3 currentVelocity;

    protected bool thirdView = true;
    protected bool nitroFired;

    void Awake()
    {
        if (carObserver == null)
        {
            carObserver = GetComponent<CarObserver>();
        }
        if (carObserver != null)
        {
            // Starts disabled so normal following runs until a camera path is played.
            carObserver.enabled = false;
        }
    }

    public bool IsThirdView
    {
        get { return thirdView; }
    }

    /// <summary>
    /// 正在播放镜头路径。
    /// </summary>
    protected bool Observing
    {
        get { return carObserver != null && carObserver.enabled; }
    }

    public virtual void Setup(RaceResource res, WMCar watchCar)
    {
        if (mainCamera == null)
        {
            mainCamera = GetComponent<Camera>();
        }
        if (radialBlur == null)
        {
            radialBlur = GetComponent<RadialBlur>();
            if (radialBlur == null)
            {
                // Adding a blur if none exists lets Reset and OnHeroNitroFired use radialBlur
                // without null checks.
                radialBlur = gameObject.AddComponent<RadialBlur>();
            }
        }
        myTransform = transform;
        cameraTransform = mainCamera.transform;
        targetCar = watchCar;
        target = watchCar.carTransform;
        thirdView = GameSettings.DriveView == (int)GameSettings.DriveViewEnum.STANDARD;
        // Reset requires target, so Setup must run first with a non-null car.
        Reset();
    }

    public virtual void Reset()
    {
        nitroFired = false;
        radialBlur.enabled = false;
        // Seeding the heading with the car's current forward avoids blending from a stale
        // direction after a restart.
        lastVelocity = currentVelocity = target.forward;
        mainCamera.fieldOfView = fieldOfViewMin;
        Follow(false);
    }

    public virtual void Update()
    {
        if (targetCar == null || Observing)
        {
            return;
        }
        Follow(true);

        // For example, at 120 km/h with a top speed of 240 the ratio is 0.5, so the target view is
        // 67.5 between 60 and 75; nitro forces ratio 1.
        float ratio = nitroFired ? 1f : Mathf.Clamp01(targetCar.carSpeedKM / targetCar.topSpeed);
        // Easing by 5 x deltaTime keeps the view from jumping when speed or nitro changes
        // suddenly.
        mainCamera.fieldOfView = Mathf.Lerp(mainCamera.fieldOfView, Mathf.Lerp(fieldOfViewMin, fieldOfViewMax, ratio), 5f * Time.deltaTime);
    }

    public virtual void FixedUpdate()
    {
        if (targetCar == null)
        {
            return;
        }
        // Blending only 10 x deltaTime of the way toward the current forward keeps the camera from
        // snapping with each twitch of the steering.
        currentVelocity = Vector3.Lerp(lastVelocity, target.forward, 10f * Time.deltaTime);
        lastVelocity = currentVelocity;
    }

    /// <summary>
    /// 按车辆朝向放置摄像机，smooth时逐渐跟上。
    /// </summary>
    protected void Follow(bool smooth)
    {
        Vector3 forward = currentVelocity;
        // The heading is flattened so that pitch and roll do not tilt the camera offset.
        forward.y = 0;
        if (forward.sqrMagnitude < 0.0001f)
        {
            // A near-vertical heading flattens to almost zero, and LookRotation needs a usable
            // direction, so the car's own forward is used instead.
            forward = target.forward;
        }
        Quaternion rotation = Quaternion.LookRotation(forward);
        newPosition = target.position + rotation * (thirdView ? thirdViewPosition : firstViewPosition);
        // The camera always looks at a point 1 up and 5 ahead of the car along the flattened
        // heading, in both views.
        newTargetPosition = target.position + rotation * new Vector3(0, 1f, 5f);

        myTransform.position = smooth ? Vector3.Lerp(myTransform.position, newPosition, positionDamping * Time.deltaTime) : newPosition;
        myTransform.LookAt(newTargetPosition);
    }

    /// <summary>
    /// 切换第三人称和车内视角，播放镜头路径时不能切换。
    /// </summary>
    public bool SwitchView()
    {
        if (Observing)
        {
            return false;
        }
        thirdView = !thirdView;
        return true;
    }

    public void SetView(bool third, bool smooth)
    {
        thirdView = third;
        // With smooth set, only the flag changes and Update eases into the new position; otherwise
        // the camera snaps at once.
        if (!smooth && target != null)
        {
            Follow(false);
        }
    }

    public virtual void OnHeroNitroFired(bool fired)
    {
        nitroFired = fired;
        // Blur follows the nitro state only when the quality setting allows it.
        radialBlur.enabled = fired && radialBlur.IsSupported();
    }

    /// <summary>
    /// 开始倒计时镜头，镜头结束时比赛开始；没有镜头路径时直接开始。
    /// </summary>
    public virtual void StartCountDownCarObserver()
    {
        if (carObserver != null && carObserver.countdownPaths != null && carObserver.countdownPaths.Length > 0)
        {
            carObserver.Play(carObserver.countdownPaths, false);
        }
        else
        {
            // Without countdown paths, the race moves to its next status straight away rather than
            // waiting for a path to finish.
            RaceManager.instance.CurrentStatus.MoveStatusNext();
        }
    }

    /// <summary>
    /// 完赛后循环播放镜头路径。
    /// </summary>
    public virtual void StartFinishedCarObserver()
    {
        if (carObserver != null && carObserver.finishedPaths != null && carObserver.finishedPaths.Length > 0)
        {
            carObserver.Play(carObserver.finishedPaths, true);
        }
    }

    public virtual void StopCarObserver()
    {
        if (Observing)
        {
            carObserver.Stop();
        }
    }
}

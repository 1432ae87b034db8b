/*
 * Extends the driven vehicle with race bookkeeping: lap count, per-lap and total time, standing,
 * nitro props and the road surface and edges. Setup builds the view point, engine data, nitro
 * props, driver and, for AI cars, a floating name card. Each physics step ApplyMotion runs the
 * base driving, then KeepOnRoad uses the section position info in wayKnow to hold the car on the
 * road height and inside both edges, then UpdateRace adds time and ticks the props.
 * OnSectionChanged detects finished laps and PassLap reports them to the RaceManager. Restart must
 * clear all of this state before a new race.
 */
using UnityEngine;

/// <summary>
/// 参赛车辆：在WMDrivenVehicle的驾驶之上记录比赛进程（圈数、用时、名次）、氮气道具，
/// 并承担路面和护栏（车只沿赛道行驶，落在路面上，撞到路边会减速）。
/// </summary>
public class WMCar : WMDrivenVehicle
{
    /// <summary>
    /// 车辆类型：AI分组（与AIInfo的AIGroup一致）或玩家。
    /// </summary>
    public enum CarType
    {
        /// <summary>
        /// The three AI values are 0 to 2, the range Setup clamps AIGroup into, so no AI group
        /// value can turn into HERO.
        /// </summary>
        AI_HARD = 0,
        AI_MID = 1,
        AI_LOW = 2,
        HERO = 3
    }

    /// <summary>
    /// Turn and grip values shared by every car; Setup passes them to WMEngineData together with
    /// the scaled top speed and acceleration from VehicleInfo.
    /// </summary>
    private const float DEFAULT_MAXIMUM_TURN = 15f;
    private const float DEFAULT_MINIMUM_TURN = 10f;
    private const float DEFAULT_TYRE_GRIP = 1f;

    /// <summary>
    /// 车身到护栏的最小距离。
    /// </summary>
    private const float CAR_HALF_WIDTH = 1f;

    /// <summary>
    /// 车辆离路面在这个高度内算着地。
    /// </summary>
    private const float GROUND_TOLERANCE = 0.1f;

    /// <summary>
    /// 发车位序号。
    /// </summary>
    [HideInInspector]
    public int carId;

    [HideInInspector]
    public CarType carType;

    /// <summary>
    /// 比赛成绩。
    /// </summary>
    [HideInInspector]
    public RaceRegister register;

    [HideInInspector]
    public int carGid;

    [HideInInspector]
    public int carPaint;

    [HideInInspector]
    public string playerName;

    /// <summary>
    /// 当前圈，从0开始；跑完最后一圈后不再增加。
    /// </summary>
    [HideInInspector]
    public int currentLap;

    /// <summary>
    /// 名次，0为第一。
    /// </summary>
    [HideInInspector]
    public int standing;

    /// <summary>
    /// 每圈用时。
    /// </summary>
    [HideInInspector]
    public float[] timeRecords = new float[RaceConst.MAX_CIRCLES];

    /// <summary>
    /// 总用时。
    /// </summary>
    [HideInInspector]
    public float totalTime;

    /// <summary>
    /// 漂移氮气。
    /// </summary>
    [HideInInspector]
    public Prop_NitroDrift driftNitro;

    /// <summary>
    /// 库存(购买)氮气。
    /// </summary>
    [HideInInspector]
    public Prop_Nitro stockNitro;

    /// <summary>
    /// 拾取的氮气。
    /// </summary>
    protected Prop_Nitro pickNitro;

    /// <summary>
    /// 正在显示的氮气效果（RaceConst.N2O_ID_*的组合）。
    /// </summary>
    [HideInInspector]
    public int currentEffectNitros;

    /// <summary>
    /// 摄像机注视点。
    /// </summary>
    [HideInInspector]
    public Transform viewPoint;

    /// <summary>
    /// 小地图上的标记，由小地图设置。
    /// </summary>
    [HideInInspector]
    public UISprite mapIndicator;

    protected RaceManager raceMgr;
    protected bool isAI;
    protected bool raceFinished;
    /// <summary>
    /// Bit mask of the N2O_ID_* ids currently boosting; carNitro is true while any bit is set.
    /// </summary>
    protected int poweredNitros;
    protected bool blackLightOn;
    protected GameObject racerCard;
    protected GameObject blackLights;
    protected WMCar followCar;
    /// <summary>
    /// Set by KeepOnRoad; it keeps OnCrashRoadSide to the first frame of edge contact instead of
    /// firing on every frame of scraping.
    /// </summary>
    protected bool touchRoadSide;
    /// <summary>
    /// Road contact worked out by KeepOnRoad; CalculateState reads it to count the car as grounded
    /// even when the base check does not.
    /// </summary>
    protected bool grounded = true;

    /// <summary>
    /// 初始化参赛车辆。
    /// </summary>
    public virtual void Setup(int id, VehicleInfo info, RaceManager mgr, bool isAI)
    {
        this.carId = id;
        this.raceMgr = mgr;
        this.isAI = isAI;
        // The standing starts as the grid slot, so grid order counts as the ranking until the
        // first UpdateStanding.
        this.standing = id;
        this.playerName = info.namePlayer;
        this.carGid = info.carInfo.GID;
        this.carPaint = info.paintInfo != null ? info.paintInfo.Id : 0;
        // A player car is always HERO. For AI, AIGroup 5 clamps to 2 (AI_LOW), -1 clamps to 0
        // (AI_HARD), and a null aiInfo gives AI_LOW.
        this.carType = !isAI ? CarType.HERO : (info.aiInfo != null ? (CarType)Mathf.Clamp(info.aiInfo.AIGroup, 0, 2) : CarType.AI_LOW);
        this.register = new RaceRegister(info, 0);

        // The camera target is a child one unit above the car origin, so it moves and turns with
        // the car.
        GameObject point = new GameObject("ViewPoint");
        this.viewPoint = point.transform;
        this.viewPoint.parent = carTransform;
        this.viewPoint.localPosition = Vector3.up;
        this.viewPoint.localRotation = Quaternion.identity;

        Transform lights = bodyTransform.Find("BlackLight");
        this.blackLights = lights != null ? lights.gameObject : null;
        // The model may lack a "BlackLight" child; the lights are then null and TurnOnBlackLights
        // only records the flag.
        TurnOnBlackLights(false);

        // 按客户要求减慢速度和加速度
        SetEngineData(new WMEngineData(DEFAULT_MAXIMUM_TURN, DEFAULT_MINIMUM_TURN, DEFAULT_TYRE_GRIP,
            info.topSpeed * RaceConst.GLOBAL_SPEED_RATIO, info.accel100 * RaceConst.GLOBAL_ACCEL_RATIO_DIV));

        // Both hooks are virtual: the AI car replaces the stock nitro and the ghost car installs a
        // passive driver with a kinematic body.
        SetupProps(info);
        SetupDriver();

        // Only AI cars get a name card, and only when the manager has a card prefab; it sits two
        // units above the car and shows playerName.
        if (isAI && mgr.racerCard != null)
        {
            this.racerCard = GameObject.Instantiate(mgr.racerCard) as GameObject;
            this.racerCard.transform.parent = carTransform;
            this.racerCard.transform.localPosition = Vector3.up * 2f;
            UILabel label = this.racerCard.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = this.playerName;
            }
        }
    }

    /// <summary>
    /// 创建氮气道具。
    /// </summary>
    protected virtual void SetupProps(VehicleInfo info)
    {
        // Only the stock nitro has a first-fire time and a cool-down time; the pick and drift
        // props pass 0 for both.
        this.stockNitro = new Prop_Nitro(this, -1, RaceConst.N2O_BUY_FULLTIME, RaceConst.N2O_BUY_FIRSTTIME, RaceConst.N2O_BUY_COOLTIME, RaceConst.N2O_ID_BUY);
        this.pickNitro = new Prop_Nitro(this, -1, RaceConst.N2O_PICK_FULLTIME, 0, 0, RaceConst.N2O_ID_PICK);
        this.driftNitro = new Prop_NitroDrift(this, -1, RaceConst.N2O_DRIFT_FULLTIME, 0, 0, RaceConst.N2O_ID_DRIFT);
    }

    /// <summary>
    /// 初始驾驶者：AI自动驾驶，其他车辆等待设置。
    /// </summary>
    protected virtual void SetupDriver()
    {
        // A non-AI car gets a plain AbstractDriver as a placeholder until SetDriver installs the
        // real one. Restart does not reset this placeholder.
        this.carDriver = isAI ? new DriverAuto(this, wayKnow, null) : new AbstractDriver(this, wayKnow, null);
    }

    /// <summary>
    /// 按操作方式设置驾驶者。
    /// </summary>
    public void SetDriver(RaceConst.DriverMode mode, PE_IUserInput input)
    {
        // Any mode other than ScreenMode or SensorMode, AutoMode included, gets a DriverAuto that
        // is still given the input.
        switch (mode)
        {
            case RaceConst.DriverMode.ScreenMode:
                this.carDriver = new DriverScreen(this, wayKnow, input);
                break;
            case RaceConst.DriverMode.SensorMode:
                this.carDriver = new DriverSensor(this, wayKnow, input);
                break;
            default:
                this.carDriver = new DriverAuto(this, wayKnow, input);
                break;
        }
    }

    /// <summary>
    /// 回到发车位重新比赛。
    /// </summary>
    public virtual void Restart(Vector3 position, Quaternion rotation)
    {
        carTransform.position = position;
        carTransform.rotation = rotation;
        this.raceFinished = false;
        this.currentLap = 0;
        this.totalTime = 0;
        for (int i = 0; i < timeRecords.Length; i++)
        {
            timeRecords[i] = 0;
        }
        this.standing = carId;
        // The register, the three props and both nitro masks are cleared along with the timers, so
        // no boost or effect carries over into the new race.
        this.register.Reset();
        this.stockNitro.Reset();
        this.pickNitro.Reset();
        this.driftNitro.Reset();
        this.poweredNitros = 0;
        this.currentEffectNitros = 0;
        this.carNitro = false;
        this.touchRoadSide = false;
        this.grounded = true;
        TurnOnBlackLights(false);
        HideRaceCard(false);
        Reset();
        // This is an exact type test, so only the placeholder AbstractDriver is skipped; every
        // other driver, subclasses included, is reset.
        if (carDriver.GetType() != typeof(AbstractDriver))
        {
            carDriver.Reset();
        }
    }

    public bool IsAutoDriver
    {
        // A player car also counts as auto-driven once its driver has been swapped to DriverAuto,
        // as the hero car does after finishing.
        get { return isAI || carDriver is DriverAuto; }
    }

    public bool RaceFinished
    {
        get { return raceFinished; }
    }

    /// <summary>
    /// 从起跑线起的累计距离。
    /// </summary>
    public float PassDistance
    {
        get { return wayKnow.passDistance; }
    }

    public bool IsBlackLightOn
    {
        get { return blackLightOn; }
    }

    /// <summary>
    /// 本车是否在other之后：先完成的在前，都完成按总用时，都未完成按累计距离。
    /// </summary>
    public bool Behind(WMCar other)
    {
        // A finished car is ahead of an unfinished one. For example, if A has finished and B has
        // not, A.Behind(B) is false and B.Behind(A) is true. Among finished cars the larger
        // totalTime is behind. Equal distances give false both ways.
        if (this.raceFinished != other.raceFinished)
        {
            return other.raceFinished;
        }
        if (this.raceFinished)
        {
            return this.totalTime > other.totalTime;
        }
        return this.PassDistance < other.PassDistance;
    }

    public virtual void UpdateStanding(int standing)
    {
        this.standing = standing;
    }

    /// <summary>
    /// 比赛结束时记录成绩。
    /// </summary>
    public virtual void OnRaceStoped()
    {
        register.UpdateResult(this);
    }

    /// <summary>
    /// 淘汰赛中被淘汰：退出比赛。
    /// </summary>
    public virtual void OnKickout()
    {
        // The drift is stopped first. Disabling the component stops its updates, and the object is
        // then hidden from the race.
        StopDrift();
        this.enabled = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 刹车灯。
    /// </summary>
    public void TurnOnBlackLights(bool on)
    {
        this.blackLightOn = on;
        if (blackLights != null)
        {
            blackLights.SetActive(on);
        }
    }

    public void HideRaceCard(bool hide)
    {
        if (racerCard != null)
        {
            racerCard.SetActive(!hide);
        }
    }

    public void DestroyRacerCard()
    {
        if (racerCard != null)
        {
            Destroy(racerCard);
            racerCard = null;
        }
    }

    /// <summary>
    /// AI撞向目标车辆。
    /// </summary>
    public void HitCar(WMCar target)
    {
        DriverAuto auto = carDriver as DriverAuto;
        if (auto != null)
        {
            auto.HitCar(target);
        }
    }

    /// <summary>
    /// 记录跟在后面的车辆，自动驾驶时躲避跟随。
    /// </summary>
    public void FollowCar(WMCar car)
    {
        this.followCar = car;
        DriverAuto auto = carDriver as DriverAuto;
        if (auto != null)
        {
            auto.EscapeFollow(car);
        }
    }

    /// <summary>
    /// AI在比赛中能用就用库存氮气。
    /// </summary>
    public void AutoN2O()
    {
        if (IsAutoDriver && !raceFinished && raceMgr.Status == RaceStatus.Racing && stockNitro.CouldFire())
        {
            stockNitro.FireProp();
        }
    }

    /// <summary>
    /// 氮气加速开始。
    /// </summary>
    public void PowerNitro(int id)
    {
        // The masks let several sources overlap. With both buy and pick powered,
        // PowerOffNitro(pick) leaves the buy bit set, so carNitro stays true.
        poweredNitros |= id;
        carNitro = true;
    }

    /// <summary>
    /// 氮气加速结束。
    /// </summary>
    public void PowerOffNitro(int id)
    {
        poweredNitros &= ~id;
        carNitro = poweredNitros != 0;
    }

    /// <summary>
    /// 显示氮气效果。
    /// </summary>
    public virtual void FireNitro(int id)
    {
        // This mask covers only the shown effects and is kept apart from poweredNitros; the hero
        // car watches it to switch the camera effect.
        currentEffectNitros |= id;
    }

    /// <summary>
    /// 关闭氮气效果。
    /// </summary>
    public virtual void StopNitro(int id)
    {
        currentEffectNitros &= ~id;
    }

    /// <summary>
    /// 分段变化：起跑线在第一段的起点，进入下一段时检查是否跑完一圈。
    /// </summary>
    public override void OnSectionChanged(bool next)
    {
        // Only forward section changes during Racing can finish a lap, so backing over a boundary
        // or changes before the start count for nothing.
        if (!next || raceFinished || raceMgr.Status != RaceStatus.Racing)
        {
            return;
        }
        // A loop, so every lap threshold crossed is counted. With RoadLength 1000 and currentLap
        // 0, PassDistance 1005 runs PassLap once and the next threshold becomes 2000; the loop
        // stops as soon as the race is finished.
        while (!raceFinished && PassDistance >= raceMgr.raceway.RoadLength * (currentLap + 1))
        {
            PassLap();
        }
    }

    private void PassLap()
    {
        // With 3 circles and currentLap 2 the test is 3 >= 3, so the race ends and currentLap
        // stays 2. timeRecords and register.laps are therefore never indexed past the last lap.
        if (currentLap + 1 >= RaceManager.levelConfig.circles)
        {
            raceFinished = true;
        }
        else
        {
            currentLap++;
        }
        // The manager is told about every car's lap before the player-only handling of the finish
        // or the lap display.
        raceMgr.OnPassLap(this);

        if (raceMgr.racer == this)
        {
            if (raceFinished)
            {
                OnHeroFinished();
            }
            else
            {
                raceMgr.NewLap(currentLap);
                raceMgr.LapFontShow(currentLap);
            }
        }
    }

    /// <summary>
    /// 玩家跑完全程。
    /// </summary>
    protected virtual void OnHeroFinished()
    {
        RaceManager.isFinish = true;
        raceMgr.Finished(RaceConst.RACE_FINISHED_SUCCESS);
    }

    /// <summary>
    /// 每个物理帧：驾驶之后处理路面、护栏和比赛进程。
    /// </summary>
    protected override void ApplyMotion()
    {
        // While paused the car is stopped and driving, road keeping and timing are all skipped for
        // this step.
        if (paused)
        {
            carRigidbody.velocity = Vector3.zero;
            return;
        }
        base.ApplyMotion();
        // Road keeping runs after the base motion so that it corrects the position and velocity of
        // this step before the race is updated.
        KeepOnRoad();
        UpdateRace(Time.deltaTime);
    }

    /// <summary>
    /// 路面托住车辆，护栏挡住车辆。
    /// </summary>
    protected void KeepOnRoad()
    {
        WMSectionPositionInfo info = wayKnow.posInfo;
        Vector3 position = carTransform.position;
        Vector3 velocity = carRigidbody.velocity;
        // The road height is taken from the centre-line point of the current section at the car's
        // projected distance.
        float roadHeight = info.position.y;

        // The car counts as grounded up to 0.1 above the road; if it sinks below the road it is
        // lifted back onto it.
        grounded = position.y <= roadHeight + GROUND_TOLERANCE;
        if (position.y < roadHeight)
        {
            position.y = roadHeight;
        }
        // Only downward speed is cancelled on the ground, so upward motion such as a bounce is
        // kept.
        if (grounded && velocity.y < 0)
        {
            velocity.y = 0;
        }

        // left and right are the distances from the car to each road edge. With roadWidth 16 and
        // lateral -7.5, left is 0.5, so outside is -0.5 and the car moves 0.5 to the right, ending
        // exactly 1 from the edge.
        float outside = 0;
        if (info.left < CAR_HALF_WIDTH)
        {
            outside = info.left - CAR_HALF_WIDTH;
        }
        else if (info.right < CAR_HALF_WIDTH)
        {
            // On the right side, lateral 7.6 gives right 0.4 and outside 0.6, which pulls the car
            // back to lateral 7.0.
            outside = CAR_HALF_WIDTH - info.right;
        }
        if (outside != 0)
        {
            position -= info.directionRight * outside;
            // side has the same sign as outside only while the car moves further out. Only then is
            // the sideways speed removed; a car already heading back inward keeps it.
            float side = Vector3.Dot(velocity, info.directionRight);
            if (side * outside > 0)
            {
                velocity -= info.directionRight * side;
            }
            if (!touchRoadSide)
            {
                OnCrashRoadSide();
            }
        }
        // Contact lasts while the car is within 1.1 of an edge, so small wobbles near the edge do
        // not count as a new crash.
        touchRoadSide = outside != 0 || Mathf.Min(info.left, info.right) < CAR_HALF_WIDTH + GROUND_TOLERANCE;

        carTransform.position = position;
        carRigidbody.velocity = velocity;
    }

    /// <summary>
    /// 撞到路边：减速并计数。
    /// </summary>
    protected virtual void OnCrashRoadSide()
    {
        // addVelocity is cut on every crash. The per-lap count is kept only while racing and
        // before the finish, and currentLap stays in range as noted in PassLap.
        addVelocity *= RaceConst.CRASH_ROADSIDE_SPEED_DECAY;
        if (raceMgr.Status == RaceStatus.Racing && !raceFinished)
        {
            register.laps[currentLap].crashRoadSideCount++;
        }
    }

    /// <summary>
    /// 比赛进程：计时和道具。
    /// </summary>
    protected virtual void UpdateRace(float deltaTime)
    {
        if (raceMgr.Status == RaceStatus.Racing && !raceFinished)
        {
            // Time is added only while racing and before the finish; the props below tick in every
            // state.
            totalTime += deltaTime;
            timeRecords[currentLap] += deltaTime;
        }
        stockNitro.UpdateStatus(deltaTime);
        pickNitro.UpdateStatus(deltaTime);
        driftNitro.UpdateStatus(deltaTime);
    }

    /// <summary>
    /// 着地状态：车轮或路面。
    /// </summary>
    protected override void CalculateState()
    {
        base.CalculateState();
        // Road contact from KeepOnRoad makes the car grounded, drivable and steerable and resets
        // flyTime, even when the base state says it is airborne.
        if (!isGrounded && grounded)
        {
            isGrounded = canDrive = canSteer = true;
            flyTime = 0;
        }
    }

    protected override void OnDriftStart()
    {
        base.OnDriftStart();
        // Drifts are counted per lap, only while racing and before the finish.
        if (raceMgr.Status == RaceStatus.Racing && !raceFinished)
        {
            register.laps[currentLap].driftCount++;
        }
    }
}

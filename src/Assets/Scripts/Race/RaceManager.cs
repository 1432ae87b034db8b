using UnityEngine;

/// <summary>
/// Represents a race running right now.
/// </summary>
public class RaceManager : MonoBehaviour
{
    private const int SPAWN_ROW_SPACE = 10;
    /// <summary>
    /// Seconds between standing re-sorts. Unforced UpdateStandings calls in between return early.
    /// </summary>
    private const float STANDING_UPDATE_INTERVAL = 0.3f;
    /// <summary>
    /// For broadcast Pause Game.
    /// </summary>
    private const string MSG_PAUSE = "OnPauseGame";
    /// <summary>
    /// For broadcast Resume Game.
    /// </summary>
    private const string MSG_RESUME = "OnResumeGame";
    /// <summary>
    /// Get the instance of this running race.
    /// </summary>
    public static RaceManager instance;

    /// <summary>
    /// Get the level configuration of this running race.
    /// </summary>
    public static RaceConfig levelConfig;

    /// <summary>
    /// Gets the hero vehicle.
    /// </summary>
    /// <value>The hero vehicle.</value>
    public static VehicleInfo heroVehicle;

    /// <summary>
    /// Gets the position of the hero in the first step. 0 indicates the first place.
    /// </summary>
    /// <value>The position of the hero.</value>
    public static int heroPosition;

    public GameObject hSkidMarks;

    public GameObject crashEmitter;

    /// <summary>
    /// The nitro particle - used when nitro is on.
    /// </summary>
    public GameObject nitroParticle;

    /// <summary>
    /// The tire particle -- used when car is sliding.
    /// </summary>
    public GameObject tireParticle;

    /// <summary>
    /// Shifts the fire particle.
    /// </summary>
    public GameObject shiftFire;

    /// <summary>
    /// The nitrinum eat particle.
    /// </summary>
    public GameObject particleEatNitro;

    public Material roadDirMaterital;

    public GameObject racerCard;




    public GameObject prefabCheckPointsManager;

    public GameObject prefabCoinPointsManager;

    /// <summary>
    /// The prefab nitro points manager.
    /// </summary>
    public GameObject prefabNitroPointsManager;

    /// <summary>
    /// The prefab race UI.
    /// </summary>
    public GameObject prefabRaceUI;

    /// <summary>
    /// The meshes of position.
    /// </summary>
    public Mesh[] meshPositions;

    /// <summary>
    /// The strategy manager to control rubberbands and hints.
    /// </summary>
    [HideInInspector]
    public StrategyManager strategyMgr;


    /// <summary>
    /// Gets the resource of this running race.
    /// </summary>
    /// <value>The resource.</value>
    public RaceResource res;

    /// <summary>
    /// The race way controller.
    /// </summary>
    [HideInInspector]
    public WMRaceWay raceway;

    /// <summary>
    /// The car camera controller.
    /// </summary>
    [HideInInspector]
    public CarCamera carCamera;

    /// <summary>
    /// The sound controller.
    /// </summary>
    [HideInInspector]
    public SoundController sound;


    /// <summary>
    /// The controller of race UI.
    /// </summary>
    [HideInInspector]
    public RaceUI_NGUI raceUI;

    /// <summary>
    /// The lap font.
    /// </summary>
    public LapFont lapFont;

    /// <summary>
    /// The cars in this race.
    /// </summary>
    [HideInInspector]
    public WMCar[] cars;

    [HideInInspector] public RaceRegister[] registers;

    /// <summary>
    /// The car this hero controls.
    /// </summary>
    [HideInInspector]
    public WMCar racer;


    protected static bool isNormal;
    protected static bool afterGame;

    public static bool IsNormal 
    {
    	get { return isNormal; } 
    	set { isNormal = value; }
    }
    public static bool AfterGame 
    {
    	get { return afterGame; } 
    	set { afterGame = value; }
    }


    private RaceStatusItem[] statusItems;
    private RaceStatus prevStatus = RaceStatus.Invalid;
    public RaceStatus status = RaceStatus.Invalid;
    protected static int playerCount;
    private string awardCarName;
    private WMCar awardCar;

    /// <summary>
    /// Get the player count in this race.
    /// </summary>
    /// <value>The player count.</value>
    public int PlayerCount { get { return playerCount; } }


    /// <summary>
    /// Gets the current status of this running race.
    /// </summary>
    /// <value>The status.</value>
    public RaceStatus Status { get { return status; } }

    /// <summary>
    /// Gets the current status item.
    /// </summary>
    /// <value>The current status.</value>
    /// <seealso cref="Status"/>
    public RaceStatusItem CurrentStatus { get { return statusItems[(int)status]; } }

    /// <summary>
    /// Gets the resource of this running race.
    /// </summary>
    /// <value>The resource.</value>
    public RaceResource Resource { get { return res; } }



    /// <summary>
    /// The check point manager.
    /// </summary>
    [HideInInspector]
    public CheckPoint_Manager cpm;


    /// <summary>
    /// The nitro points manager.
    /// </summary>
    [HideInInspector]
    public NitroPoint_Manager npm;


    /// <summary>
    /// The updating interval.
    /// </summary>
    private float updateInterval = 2.0f;



    public int finishedStatus;


    public static bool isFinish;

    protected virtual void Awake()
    {
		System.GC.Collect();
        // Set in Awake so other components can reach the instance before Setup runs.
        instance = this;
        UMengConstant.CheckFirstClickStartRace();
        Application.targetFrameRate = 50;
    }

    /// <summary>
    /// Update the quality. For reducing the memory of performance, must combine the scene's settings and quality settings.
    /// </summary>
    private void UpdateQuality()
    {
        if (QualityManager.IsFastest())
        {
            // Lightmaps are dropped only at the fastest quality and only when the resource allows
            // it. White ambient light then lights the scene.
            if (res.couldRemoveLightmaps)
            {
                LightmapSettings.lightmaps = null;
                RenderSettings.ambientLight = Color.white;
            }

            // Physics steps of 0.018 s (about 56 Hz) at the fastest quality, 0.01 s (100 Hz)
            // otherwise.
            Time.fixedDeltaTime = 0.018f;
        }
        else
        {
            Time.fixedDeltaTime = 1.0f / 100.0f;
        }
    }

    /// <summary>
    /// Setup this running race with race resources and sound controller.
    /// </summary>
    /// <param name="res">res.</param>
    /// <param name="sound">Sound.</param>
    public void Setup(RaceResource res, SoundController sound)
    {
        // Order matters: the raceway before the lap font and racers (spawn points), racers before
        // the camera (it follows racer), status items before the first SwitchStatus.
        this.res = res;
        UpdateQuality();
        this.sound = sound;

        // Setup the raceway
        raceway = res.raceway;
        raceway.Initialize(RaceManager.levelConfig.direction == RaceConst.RoadDirection.Reverse);
        // A reverse direction mirrors the road direction texture horizontally.
        roadDirMaterital.mainTextureScale = new Vector2(RaceManager.levelConfig.direction == RaceConst.RoadDirection.Reverse ? -1 : 1, 1);
        // Create the lap font
        lapFont = new LapFont(raceway);

        // Create racers
        CreateRacers();

        // Setup the car camera with the hero vehicle
        GameObject cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
        carCamera = cameraObj.GetComponent<CarCamera>();
        carCamera.Setup(res, racer);

        // Generate the race UI
        GameObject go = GameObject.Instantiate(prefabRaceUI) as GameObject;
        go.transform.position = new Vector3(10000, 10000, 0);

        // Initialize the race UI
        this.raceUI = go.GetComponent<RaceUI_NGUI>();
        raceUI.Setup(this);


        ///////////////////////////////////////////////racing/////////////////////////////////////
        npm = NitroPoint_Manager.Setup(this);
        cpm = CheckPoint_Manager.Setup(this);
        /////////////////////////////////////////////racing///////////////////////////////////

        // Setup the status object
        SetupStatusItems();

        // Set racing status to idle.
        SwitchStatus(RaceStatus.Idle);

        // Initialize the strategy manager
        strategyMgr = StrategyManager.Init(this);
    }

    /// <summary>
    /// Setups the status items.
    /// </summary>
    private void SetupStatusItems()
    {
        // Indexed by RaceStatus; each item holds the status it leads to. Every status passed to
        // SwitchStatus needs an entry here.
        this.statusItems = new RaceStatusItem[10];
        statusItems[(int)RaceStatus.Idle] = new RaceStatusPreview(this, RaceStatus.Ready);
        statusItems[(int)RaceStatus.Ready] = new RaceStatusCountDown(this, RaceStatus.Racing);
        statusItems[(int)RaceStatus.Racing] = new RaceStatusRacing(this, RaceStatus.Paused);
        statusItems[(int)RaceStatus.Paused] = new RaceStatusPaused(this, RaceStatus.Resume);
        statusItems[(int)RaceStatus.Resume] = new RaceStatusResume(this, RaceStatus.Stoped);
        statusItems[(int)RaceStatus.Stoped] = new RaceStatusStoped(this, RaceStatus.Idle);
        statusItems[(int)RaceStatus.ReplayReady] = new RaceStatusWaitPB(this, RaceStatus.Racing);
        statusItems[(int)RaceStatus.Replay] = new RaceStatusStopPB(this, RaceStatus.Idle);
        statusItems[(int)RaceStatus.ARPaused] = new RaceStatusARPaused(this, RaceStatus.Resume);
        statusItems[(int)RaceStatus.EndReplay] = new RaceStatusStopPBAfterGame(this, RaceStatus.Idle);
    }

    /// <summary>
    /// Raises the update event.
    /// </summary>
    protected virtual void Update()
    {
        // Relies on Setup having filled statusItems and set a status.
        statusItems[(int)status].Update();
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        // This the instance to prevent restart.
        instance = null;
        // Statics are cleared so the next race cannot pick up this config or hero. timeScale is
        // restored in case the race ends while stopped.
        levelConfig = null;
        heroVehicle = null;
        Time.timeScale = 1.0f;
        SleepModeManager.instance.OnGameDestroyed();
    }

    /// <summary>
    /// Freezes cars.
    /// </summary>
    public void FreezeCars()
    {
        // Loops only over playerCount, so kicked-out cars are skipped.
        for (int i = 0; i < playerCount; i++)
        {
            cars[i].Freeze();
        }
    }

    /// <summary>
    /// Creates the racers.
    /// </summary>
    protected virtual void CreateRacers()
    {
        // The hero takes slot heroPosition, and AIs fill the rest in order, shifted by one after
        // the hero. With heroPosition 2 and AIs a, b, c the slots are a, b, hero, c.
        playerCount = GetStartPlayerCount();
        cars = new WMCar[playerCount];
        registers = new RaceRegister[playerCount];

        for (int i = 0; i < playerCount; ++i)
        {
            WMSpawnPointInfo info = raceway.GetSpawnPosition(i);

            // vehicle is a hero when i is equal to heroPosition.
            VehicleInfo vehicle = (i == RaceManager.heroPosition) ? heroVehicle :
                ((i < RaceManager.heroPosition) ? RaceManager.levelConfig.AIs[i] : RaceManager.levelConfig.AIs[i - 1]);

            // Create a vehicle with information.
            cars[i] = this.CreateVehicle(i, vehicle, info.position, info.rotation, i != RaceManager.heroPosition, true);
            registers[i] = cars[i].register;
            // The "boss" racer becomes the award car; if there are several, the last one wins.
            if( vehicle.namePlayer.Equals("boss") )
            {
            	awardCarName = vehicle.nameVehicle;
            	awardCar = cars[i];
            }
        }

        racer = cars[RaceManager.heroPosition];
		
		this.res.soundManager.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Gets the car observed by camera.
    /// </summary>
    /// <returns>The watch car.</returns>
    public WMCar GetWatchCar()
    {
        return this.racer;
    }

    /// <summary>
    /// Creates a vehicle with information.
    /// </summary>
    /// <returns>The vehicle.</returns>
    /// <param name="id">Identifier.</param>
    /// <param name="info">Information.</param>
    /// <param name="position">Position.</param>
    /// <param name="rotation">Rotation.</param>
    /// <param name="isAI">If set to <c>true</c> is A.</param>
    /// <param name="paused">If set to <c>true</c> paused.</param>
    public virtual WMCar CreateVehicle(int id, VehicleInfo info, Vector3 position, Quaternion rotation, bool isAI, bool paused)
    {
        GameObject go = CarFacotry.CreateRaceCar(info.nameVehicle, position, rotation, info.paintInfo, isAI);
        WMCar car = null;
        car = isAI ? (WMCar)go.AddComponent<WMCar_AI>() : (WMCar)go.AddComponent<WMCar_Hero>();
        car.Setup(id, info, this, isAI);

        // Cars start paused and resume later through the race statuses.
        if (paused)
        {
            car.OnPauseGame();
        }

        return car;
    }

    public static int GetStartPlayerCount()
    {
        return levelConfig.GetAICount() + 1;
    }

    public static string StartLevel(RaceConfig config, VehicleInfo vehicle, int position)
    {
        return StartLevel(config, vehicle, position, true);
    }

    /// <summary>
    /// Starts the level with configuration, vehicle information and hero position.
    /// </summary>
    /// <returns>The level.</returns>
    /// <param name="config">Config.</param>
    /// <param name="vehicle">Vehicle.</param>
    /// <param name="position">Position.</param>
    public static string StartLevel(RaceConfig config, VehicleInfo vehicle, int position, bool isStartImmediately)
    {
        AudioUtil.StopBackgroundMusic();

        RaceManager.levelConfig = config;
        RaceManager.heroVehicle = vehicle;
        int playerCount = RaceManager.levelConfig.GetAICount();

        // Clamped to 0..AI count. There are AI count + 1 slots, so AI count is the last index.
        if (position < 0)
            RaceManager.heroPosition = 0;
        else if (position > playerCount)
            RaceManager.heroPosition = playerCount;
        else
            RaceManager.heroPosition = position;

        // When false, the road name is returned for the caller to load.
        if (isStartImmediately)
        {
            // Switch to race scene immediately.
            Constant.ReplaceSceneWithLoading(null, RaceManager.levelConfig.roadName);
            return null;
        }
        else
        {
            return RaceManager.levelConfig.roadName;
        }
    }


    /// <summary>
    /// Switched the camera view.
    /// </summary>
    /// <returns><c>true</c>, if camera view was switched, <c>false</c> otherwise.</returns>
    public bool SwitchCameraView()
    {
        // If the camera transition has been done, the old third person view's value is reversed.
        // the third person view flag is saved to the game settings SwitchView
        if (carCamera.SwitchView())
        {
            // 1 stores the third-person view, 0 the other.
            GameSettings.DriveView = carCamera.IsThirdView ? 1 : 0;

            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the camera view.
    /// </summary>
    /// <param name="third">If set to <c>true</c> third.</param>
    /// <param name="smooth">If set to <c>true</c> smooth.</param>
    public void SetCameraView(bool third, bool smooth)
    {
        carCamera.SetView(third, smooth);
    }

    /// <summary>
    /// Restarts the game.
    /// </summary>
    public virtual void RestartGame()
    {
    	if ( RaceManager.levelConfig.info.RaceType.Id == RaceTypeData.RACE_OUT ) // out mode
        {
            // Out mode lowers playerCount through kickouts, so a restart brings back the full
            // field.
            playerCount = RaceManager.GetStartPlayerCount();
        }
        // re-enable cars.

        for (int i = 0; i < playerCount; i++)
        {
            cars[i].enabled = true;
            cars[i].gameObject.SetActive(true);
            // UpdateStandings reorders cars, so each car spawns by its carId, not by its array
            // index.
            WMSpawnPointInfo info = raceway.GetSpawnPosition(cars[i].carId);
            cars[i].Restart(info.position, info.rotation);
        }

        sound.StopAll();
        isFinish = false;

        // Reset the UI, preview races.
		SwitchStatus(RaceStatus.Idle);

        // Reset the resource.
        res.Reset();

        // Reset the strategy manager.
        strategyMgr.Reset();

        // Reset the lap font.
        lapFont.Reset();

        if( npm != null )
        {
        	npm.Reset();
        }
        
        if( cpm != null )
        {
        	cpm.Reset();
        }
        
        
        carCamera.Reset();
    }

    /// <summary>
    /// Raised by car when it has passed a lap.
    /// </summary>
    /// <param name="lap">Lap.</param>
    public virtual void NewLap(int lap)
    {
        // Update the lap screen information
        this.res.NewLap();

        // Update lap text and UI sprite.
        this.raceUI.NewLap(lap);

        // The race strategy chagned.
        this.strategyMgr.OnNewLap(lap);
    }

    public void OnPassLap(WMCar car)
    {
        if (RaceManager.levelConfig.info.RaceType.Id == RaceTypeData.RACE_OUT) // out mode
        {
            int lap = car.currentLap;
            // A finished car has completed the lap it is on, so that lap is counted.
            if (car.RaceFinished) lap++;//and now passed
            //last position of first standing, kickout
            if (car.standing == 7 - lap * 2)
                KickoutRacers(lap, 2);
        }
    }

    private void KickoutRacers(int lap, int count)
    {
        sound.PlayToolSound(SoundController.SoundType.AUIDO_OUT);
        // Cars are sorted by standing, so the two slots just past the new playerCount are the last
        // two. They then drop out of every per-car loop.
        playerCount -= count;
        cars[playerCount].OnKickout();
        cars[playerCount + 1].OnKickout();
        raceUI.OnKickout(lap, playerCount, cars[playerCount].register.vehicle.namePlayer, cars[playerCount + 1].register.vehicle.namePlayer);
    }

    /// <summary>
    /// Raises the event when race is finished.
    /// </summary>
    public virtual void Finished(int status)
    {
        // The race is finished.
        finishedStatus = status;
        SwitchStatus(RaceStatus.Stoped);
    }

    /// <summary>
    /// Pause the race.
    /// </summary>
    public virtual void Pause()
    {
        // In award-rank mode, pausing only happens while IsNormal is set.
        if (SceneConstant.isAwardRank)
        {
            if (RaceManager.IsNormal)
                SwitchStatus(RaceStatus.ARPaused);
        }
        else
        {
            SwitchStatus(RaceStatus.Paused);
        }
    }

    /// <summary>
    /// Resume the paused race.
    /// </summary>
    public virtual void Resume()
    {
    	// Paused during the countdown restarts from Idle, and paused while racing goes through
    	// Resume. Any other case returns straight to the previous status.
    	if( status == RaceStatus.Paused && prevStatus == RaceStatus.Ready )
    	{
    		prevStatus = RaceStatus.Idle;
    	}
    	else if( prevStatus == RaceStatus.Racing )
    	{
    		prevStatus = RaceStatus.Resume;
    	}
        SwitchStatus(prevStatus);
    }

    /// <summary>
    /// Exits the replay.
    /// </summary>
    public virtual void ExitReplay()
    {
    }

    /// <summary>
    /// Raises the race start event.
    /// </summary>
    public void OnRaceStart()
    {
    }

    public void StopTheTime()
    {
        // Already stopped, so cars and sound are not paused twice.
        if (Time.timeScale < 0.01f) return;

        Time.timeScale = 0;

        sound.OnPauseGame();
        for (int i = 0; i < playerCount; ++i)
        {
            cars[i].OnPauseGame();
        }
    }


    public void ResumeTheTime()
    {
        // Already running, so nothing is resumed twice.
        if (Time.timeScale > 0.9f) return;
        Time.timeScale = 1.0f;

        sound.OnResumeGame();
        for (int i = 0; i < playerCount; ++i)
        {
            cars[i].OnResumeGame();
        }
    }

    /// <summary>
    /// Sends the message to all game objects.
    /// </summary>
    /// <param name="msg">Message.</param>
    private void SendMessageAll(string msg)
    {
        Object[] objs = FindObjectsOfType(typeof(GameObject));

        foreach (Object o in objs)
        {
            ((GameObject)o).SendMessage(msg, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Update standings of all vehicles.
    /// </summary>
    /// <param name="force">If set to <c>true</c> force.</param>
    public void UpdateStandings(bool force)
    {
        // The timer accumulates even on forced calls, and any sort resets it.
        updateInterval += Time.deltaTime;
        if (!force && updateInterval <= RaceManager.STANDING_UPDATE_INTERVAL)
            return;

        updateInterval = 0;

        // bubble sort of positions.
        WMCar temp = null;
        // Bubble sort over the active cars only. After each pass cars[i] is settled, so its
        // standing is set at once; cars[0] is settled last.
        for (int i = playerCount - 1; i > 0; --i)
        {
            for (int j = 0; j < i; ++j)
            {
                // A car found behind its neighbour is swapped, so leaders end up at lower indices.
                if (cars[j].Behind(cars[j + 1]))
                {
                    temp = cars[j];
                    cars[j] = cars[j + 1];
                    cars[j + 1] = temp;
                }
            }

            cars[i].UpdateStanding(i);
        }

        cars[0].UpdateStanding(0);
    }

    /// <summary>
    /// Updates the car who followed by other car to calculate the power up.
    /// </summary>
    private void UpdateFollow()
    {
        WMCar followerCar = null;
        float maxDistance = -50.0f;

        for (int i = 0; i < playerCount; ++i)
        {
            if (cars[i] == racer)
                continue;

            // Racer's position in car i's frame. The nearest car with racer 5 to 50 units behind
            // it, within 2 units sideways and -5 to 2 vertically, is chosen.
            Vector3 localPos = cars[i].carTransform.InverseTransformPoint(racer.carTransform.position);
            // local position Z is less than -5 and closer than the nearest follower found so far. If it exists, this car follows the player's car.
            if (localPos.z < -5 && localPos.z > maxDistance && localPos.x > -2 && localPos.x < 2 && localPos.y > -5 && localPos.y < 2)
            {
                followerCar = cars[i];
                maxDistance = localPos.z;
            }
        }

        racer.FollowCar(followerCar);
    }

    /// <summary>
    /// Swithes to status.
    /// </summary>
    /// <param name="v">V.</param>
    public void SwitchStatus(RaceStatus v)
    {
        // Switching to the current status does nothing, so Enter and Leave never re-run. status is
        // updated before Leave is called.
        if (status != v)
        {
            // Save the previous status.
            prevStatus = status;
            // Switch to the new status.
            status = v;

            // Call the leave function for the status that switched from.
            if (prevStatus != RaceStatus.Invalid)
                statusItems[(int)prevStatus].Leave(v);

            // Call the entry function for the new status.
            statusItems[(int)status].Enter(prevStatus);
        }
    }


    /// <summary>
    /// Suspend in current status.
    /// </summary>
    public void Suspend()
    {
        SleepModeManager.instance.RestoreSleepMode();
        statusItems[(int)status].Suspend();
    }

    /// <summary>
    /// Return The race is suspend or not.
    /// </summary>
    /// <returns>true or false.</returns>
    public bool IsSuspended()
    {
        return statusItems[(int)status].IsSuspended();
    }


    /// <summary>
    /// Continue in current status.
    /// </summary>
    public void Continue()
    {
        SleepModeManager.instance.ScreenNeverSleep();
        statusItems[(int)status].Continue();
    }


    /// <summary>
    /// Callback when got a event from hero car.
    /// </summary>
    /// <param name="evt">Evt.</param>
    public void OnHeroEvent(StrategyManager.HeroEvent evt)
    {
        // Tell the strategy manager that someting happened.
        this.strategyMgr.OnHeroEvent(evt);

        this.raceUI.ShowShitMessage(evt);

        switch (evt)
        {
            case StrategyManager.HeroEvent.FireNitro:
                break;
            case StrategyManager.HeroEvent.FireNitroEnd:
                break;
            case StrategyManager.HeroEvent.CrashRoadSide:
                break;
            case StrategyManager.HeroEvent.CrashAI:
                break;
        }
    }

    /// <summary>
    /// Updates the AI.N2O count, called when hero unlock nitro count and change pickup range.
    /// </summary>
    public void UpdateAIN2OCount()
    {
        for (int i = 0; i < playerCount; ++i)
        {
            if (cars[i] != racer)
            {
                (cars[i] as WMCar_AI).UpdateN2OCount();
            }
        }
    }


    /// <summary>
    /// Unlock the nitro and update the ui.
    /// </summary>
    public void UnlockNitros()
    {
    }

    public void ShowAwardCar()
    {
    	//stop all actions
    	for (int i = 0; i < playerCount; ++i)
        {
        	// All cars except the award car are hidden. If there is no boss, every car is hidden.
        	if( cars[i] != awardCar )
        	{
        		cars[i].gameObject.SetActive(false);
        	}
        	else
        	{
        		awardCar.StopDrift();
        		awardCar.enabled = false;
        		awardCar.DestroyRacerCard();
        		
        		awardCar.carRigidbody.velocity = Vector3.zero;
        		// Rotation and X/Z movement are frozen; Y stays free so the car can settle onto
        		// the ground.
        		awardCar.carRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
        	}
        }
        
        // The staging happens in ShowAwardCarImp, after the screen flash.
        raceUI.FlashScreen( new UIEventListener.VoidDelegate(ShowAwardCarImp) );
    }

    public void ShowAwardCarImp(GameObject go)
    {
    	// Without a boss car there is nothing to stage.
    	if( awardCarName != null )
        {
        	this.sound.StopAll();
            this.lapFont.Reset();
        
        	Transform start_point = raceway.startPoint;
        
        	Transform trans_car = awardCar.transform;
        	Transform trans_cam = carCamera.transform;
        	
        	carCamera.carObserver.enabled = false;
        	carCamera.enabled = false;
        	carCamera.mainCamera.fieldOfView = carCamera.fieldOfViewMin;
        	trans_cam.parent = start_point;
        	trans_cam.localPosition = new Vector3(0, 0.79f, -3.0f);
            trans_cam.localEulerAngles = new Vector3(0, 0, 0);
        	
        	trans_car.parent = start_point;
        	trans_car.localPosition = new Vector3(1, 0.1f, 0);
            trans_car.localEulerAngles = new Vector3(0, 230, 0);
            
        	// The camera is reparented to the car first, so moving the car to 4.2 carries the
        	// camera along.
        	trans_cam.parent = trans_car;
			trans_car.localPosition = new Vector3(4.2f, 0.1f, 0);
        }
    }

    public void LapFontShow(int lap)
    {
        // Lap 0 shows the start countdown instead of a lap font.
        if (lap == 0)
        {
            RaceManager.instance.raceUI.ShowCountTime(3);
            return;
        }
        // Time attack shows a lap font only from the racer's final lap on.
        if (levelConfig.info.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK && racer.currentLap < levelConfig.circles - 1)
        {
            lapFont.HideLap();
        }
        else 
        { 
            lapFont.ShowLap(lap);
        }
    }

    public void LapFontReset()
    {
        lapFont.Reset();
    }
    
    /// <summary>
    /// Nexts the check point.
    /// </summary>
    public void NextCheckPoint()
    {
        // Checkpoint UI only advances when a checkpoint manager exists.
        if (cpm != null)
        {
            cpm.NextCheckPoint();
            raceUI.NextCheckPoint();
        }
    }


    /// <summary>
    /// Eats the nitro.
    /// </summary>
    public void EatNitro(GameObject other)
    {
        npm.Eat(other);

    }
}

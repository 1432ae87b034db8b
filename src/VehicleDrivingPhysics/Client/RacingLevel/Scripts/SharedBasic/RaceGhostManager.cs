/*
 * Extends the race manager with recording and ghost replay. When IsNormal is true the race runs
 * live; if NeedPlayBack is set, each physics step and the finish are also passed to a shared
 * Playback. At the finish the live cars are destroyed, and StartPlayback rebuilds them as
 * WMCar_Ghost objects driven by recorded frames. StartGhostsGame instead starts a race directly
 * from a recording by reading its header and loading the matching scene. The Playback, the header
 * lists, the HUD values and the mode flags are static, so they persist across scene loads. In
 * replay mode the header must be read before CreateRacers runs.
 */
using System.Collections;
using UnityEngine;
using fastJSON;

public class RaceGhostManager : RaceManager
{
	public static EnvCameraManager envCameraManager;
	
	public static Playback playback;

	public static bool needPlayBack;

	/// <summary>
	/// The header lists are filled by ReadRecodeHead and indexed by player slot; pbCirclesTime is
	/// indexed by lap instead. They are emptied before every header read.
	/// </summary>
	private static ArrayList pbCirclesTime = null;

	private static ArrayList pbBrand = null;

	private static ArrayList pbPaint = null;

	private static ArrayList pbName = null;

	private static ArrayList pbTopSpeed = null;

	private static int pbRoadID = 0;

	private static int pbCircles = 0;

	private static int pbDirection = 0;

	/// <summary>
	/// pbFpsData holds one PBData per ghost car for the current frame. The last entry also supplies
	/// the static HUD values below.
	/// </summary>
	private static ArrayList pbFpsData = null;

	private static ArrayList nitroList = null;

	/// <summary>
	/// ghostCars is filled with the same objects as cars in replay CreateRacers, so casting its
	/// entries to WMCar_Ghost is valid.
	/// </summary>
	private WMCar[] ghostCars;

	private RaceRegister[] ghostRegister;
	
	public static float TotalTime;

	public static float DriftNitroProgress;

	public static float NitroCoolTime;

	public static float StockNitroProgress;

	/// <summary>
	/// 比赛结束的状态
	/// </summary>
	private int finishState;

	/// <summary>
	/// 是否需要存储他人的录像
	/// </summary>
	public static bool needRecodeSave = false;

	/// <summary>
	/// 用于保存比赛当前的情况，在回放过程中再次开始比赛使用这个值初始化比赛的场景。
	/// </summary>
	public static LevelInfo currentLevelInfo;

    /// <summary>
    /// ReplayPause is set by Pause instead of pausing. FixedUpdate's replay branch clears it and
    /// calls Resume on the next frame that still has data.
    /// </summary>
    private bool ReplayPause
    {
        get;
        set;
    }

    public static bool ForceFinish
    {
        get;
        set;
    }

    public static bool HasFinishTouch
    {
        get;
        set;
    }

    /// <summary>
    /// 是否在回放时进行Exit和RestartGame时操作的锁
    /// </summary>
    public static bool ReplayLock
    {
        get;
        set;
    }

	public static bool NeedPlayBack
	{
		get { return needPlayBack; }
		set { needPlayBack = value; }
	}
	
	/// <summary>
	/// Throws if no header has been read yet (the list is null) or if lap is outside the recorded
	/// laps.
	/// </summary>
	public static float GetCircleTime(int lap)
	{
		return (float)pbCirclesTime[lap];
	} 

	protected override void Awake ()
	{
		base.Awake ();

		// Playback is only prepared for replay mode or a recorded live race. Init runs on every
		// Awake because the Playback object is static and is reused.
		if (!IsNormal || NeedPlayBack)
		{
			if (playback == null)
			{
				playback = new Playback ();
			}
			
			playback.Init ();
		}

        // These flags are static and would carry over from the previous scene, so every new scene
        // starts them cleared.
        ForceFinish = false;
        HasFinishTouch = false;
        ReplayLock = false;
        ReplayPause = false;
	}
		
	protected void FixedUpdate ()
	{
		// Recording path: this returns early, so the replay code below never runs while a live
		// race is being recorded.
		if (NeedPlayBack && playback != null)
		{
			playback.UpdateRecode (false);
			return;
		}

		if (!RaceManager.IsNormal) {

            // Replay frames advance only while racing or after a forced exit (StopAfterGamePB).
            // This keeps a replay exited with ExitReplay playing on.
            if (status != RaceStatus.Racing && status != RaceStatus.StopAfterGamePB) return;

			if (playback != null && !playback.IsReadEnd ()) {

				// The lists are created once and then passed by ref on every frame.
				if (pbFpsData == null) {
					pbFpsData = new ArrayList ();
				}
				if (nitroList == null) {
					nitroList = new ArrayList ();
				}

                if (ReplayPause) {
                    ReplayPause = false;
                    Resume();
                }

				// A frame is applied only when the read succeeds and yields exactly one entry per
				// ghost car; a partial frame is skipped.
				if (playback.ReadRecodeBody (ghostCars.Length, ((WMCar_Ghost)(racer)).playbackTime, ref pbFpsData, ref nitroList, RaceManager.afterGame) == Constant.Status.kStatusSuccess) {
					if (pbFpsData.Count == ghostCars.Length) {

						TotalTime = ((PBData)(pbFpsData [ghostCars.Length - 1])).CurrentTime;
						DriftNitroProgress = ((PBData)(pbFpsData[ghostCars.Length - 1])).DriftNitroProgress;
						NitroCoolTime = ((PBData)(pbFpsData[ghostCars.Length - 1])).NitroCoolTime;
						StockNitroProgress = ((PBData)(pbFpsData[ghostCars.Length - 1])).StockNitroProgress;

						for (int count = 0; count < ghostCars.Length; count++) {
							if (cars [count] != null) {
								WMCar_Ghost ghost = (WMCar_Ghost)(ghostCars [count]);
								// The flag is false only for the last car, the one whose frame
								// also fed the HUD values above.
								ghost.SetCarPBdata (((PBData)(pbFpsData [count])), (count != ghostCars.Length - 1));
							}
						}

						npm.SetEatTimes (nitroList);
					}
				}

				if (envCameraManager != null) {
					envCameraManager.Update ();
				}

				// During an after-game replay, any new touch or the Android back key leaves the
				// race. ExitReplay sets HasFinishTouch, which stops these checks.
				if (RaceManager.AfterGame && !HasFinishTouch) {
					for (int i = 0; i < Input.touchCount; ++i) {
						if (Input.GetTouch (i).phase == TouchPhase.Began) {
							raceUI.ExitRace ();
						}
					}

					if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
					{
					 	raceUI.ExitRace();                     	
					}
				}
			}
		}
	}

	protected override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Replay path: this must run after the header read, because topSpeed comes from pbTopSpeed.
	/// </summary>
	protected override void CreateRacers ()
	{
		if (RaceManager.IsNormal) {
			base.CreateRacers ();
		} else if (playback != null) {
			RaceManager.playerCount = GetStartPlayerCount ();

			cars = new WMCar[RaceManager.playerCount];
            ghostCars = new WMCar[RaceManager.playerCount];
			registers = new RaceRegister[RaceManager.playerCount];

			for (int count = 0; count < RaceManager.playerCount; count++) {
			
				WMSpawnPointInfo spawnPoint = raceway.GetSpawnPosition (count);
				// levelConfig.AIs excludes the hero, so slots after the hero shift back by one.
				// For example, with heroPosition 2, slot 1 uses AIs[1] and slot 3 uses AIs[2].
				VehicleInfo vehicle = count == RaceManager.heroPosition ? RaceManager.heroVehicle : 
					(count < RaceManager.heroPosition ? RaceManager.levelConfig.AIs [count] : RaceManager.levelConfig.AIs [count - 1]);

				// isAI is true for every slot except the hero's. Every car is created paused.
				this.ghostCars[count] = cars[count] = CreateVehicle (count, vehicle, spawnPoint.position, spawnPoint.rotation, count != RaceManager.heroPosition, true);
                registers[count] = cars[count].register;

				cars [count].topSpeed = (float)pbTopSpeed [count];
                if (RaceManager.AfterGame || cars[count].IsAutoDriver)
                {
                    cars[count].HideRaceCard(true);
                }
				cars [count].UpdateStanding (count);
			}

			racer = (WMCar_Ghost)cars [RaceManager.heroPosition];
			res.soundManager.transform.localPosition = Vector3.zero;

			if (envCameraManager != null) {
				envCameraManager.Setup (racer, envCameraManager.NeedSwitchEnvCamera);
			}
		}
	}

	/// <summary>
	/// In replay mode a WMCar_Ghost component is attached, which the casts in FixedUpdate and
	/// CreateRacers depend on.
	/// </summary>
	public override WMCar CreateVehicle (int id, VehicleInfo info, Vector3 position, Quaternion rotation, bool isAI, bool paused)
	{
		if (RaceManager.IsNormal) {
			return base.CreateVehicle (id, info, position, rotation, isAI, paused);
		} else {
			// add ghost car

			GameObject vehicle = CarFacotry.CreateRaceCar (info.nameVehicle, position, rotation, info.paintInfo, isAI);
			WMCar car = null;

            car = vehicle.AddComponent<WMCar_Ghost>();

			car.Setup (id, info, this, isAI);

			if (paused) car.OnPauseGame ();

			return car;
		}
	}

	public void StartPlayback ()
	{
		// The static header lists are created if missing and emptied, so ReadRecodeHead refills
		// them from scratch.
		if (pbCirclesTime == null) {
			pbCirclesTime = new ArrayList ();
		}

		if (pbCirclesTime.Count != 0) {
			pbCirclesTime.Clear ();
		}

		if (pbBrand == null) {
			pbBrand = new ArrayList ();
		}

		if (pbBrand.Count != 0) {
			pbBrand.Clear ();
		}

		if (pbPaint == null) {
			pbPaint = new ArrayList ();
		}

		if (pbPaint.Count != 0) {
			pbPaint.Clear ();
		}

		if (pbName == null) {
			pbName = new ArrayList ();
		}

		if (pbName.Count != 0) {
			pbName.Clear ();
		}

		if (pbTopSpeed == null) {
			pbTopSpeed = new ArrayList ();
		}

		if (pbTopSpeed.Count != 0) {
			pbTopSpeed.Clear ();
		}

		// The mode flags are switched before CreateRacers. With IsNormal false and afterGame true,
		// the rebuild takes the ghost path. NeedPlayBack false keeps FixedUpdate off the recording
		// branch.
		RaceManager.IsNormal = false;
		NeedPlayBack = false;
		RaceManager.afterGame = true;
		TotalTime = 0.0f;
        DriftNitroProgress = 0.0f;
        NitroCoolTime = 0.0f;
        StockNitroProgress = 0.0f;

		if (playback == null) {
			playback = new Playback ();
		}

		int playerCount = 0;
		if (playback.ReadRecodeHead (ref playerCount, ref pbDirection, ref pbRoadID, ref pbCircles, ref pbCirclesTime, ref pbBrand, ref pbPaint, ref pbName, ref pbTopSpeed) == Constant.Status.kStatusSuccess) {

			// For RACE_OUT the player count is reset to the starting count, so the teardown loop
			// and CreateRacers cover every slot.
			if (RaceManager.levelConfig.info.RaceType.Id == RaceTypeData.RACE_OUT) {
				RaceManager.playerCount = GetStartPlayerCount ();
			}
			
			// The sound manager is detached from any parent before the cars' objects are
			// destroyed.
			this.res.soundManager.transform.parent = null;
			
			for (int index = 0; index < RaceManager.playerCount; index++) {
				this.cars [index].enabled = false;
				if (this.cars [index].mapIndicator != null) {
					this.cars [index].mapIndicator.gameObject.SetActive (false);
				}
				GameObject.Destroy (this.cars [index].gameObject);
			}
			
			CreateRacers ();
			sound.StopAll ();
			
			carCamera.Setup (this.res, racer);
			
			raceUI.map.ResetMapIndicator ();
			
			raceUI.Setup (this);
			raceUI.Reset ();
			raceUI.ResetRaceGui (RaceManager.IsNormal, RaceManager.AfterGame, SceneConstant.isAwardRank);
			
			// Replay waits in WaitPB; FixedUpdate only reads frames once the status is Racing or
			// StopAfterGamePB.
			SwitchStatus (RaceStatus.WaitPB);
			
			this.res.Reset ();
			this.strategyMgr.Reset ();
			this.lapFont.Reset ();
			
			if (this.npm != null) {
				this.npm.Reset ();
			}
			
			if (this.cpm != null) {
				this.cpm.Reset ();
			}
			
			if (playback != null) {
				playback.PlayReset ();
			}
			
			// The replay is forced into the third-person camera view.
			if (!carCamera.IsThirdView) {
				carCamera.SwitchView ();
			}

            // This releases the lock that Finished set before the screen flash.
            ReplayLock = false;
		} else {
			Finished (this.finishState);
		}
	}

	/// <summary>
	/// 根据枚举值获取关卡的GID
	/// </summary>
	/// <returns>The track identifier by gid.</returns>
	/// <param name="gid">Track identifier.</param>
	public static int GetTrackIdByGid (int gid)
	{
		// A linear scan that skips null entries and returns the first match's Id. It returns 0
		// when no entry has that GID.
		for (int index = 0; index < TrackInfoData.datas.Length; index++) {
			TrackInfo trackInfo = TrackInfoData.datas [index];
			if (trackInfo != null && trackInfo.GID == gid) {
				return trackInfo.Id;
			}
		}
		return 0;
	}

	private static void LoadGhostsGame ()
	{
		Application.LoadLevel (Constant.SceneName2Load);
	}

	/// <summary>
	/// Starts a ghost race from a recording, from outside a running race. afterGame stays false, so
	/// Finished later ends it with StopPB rather than the after-game path.
	/// </summary>
	public static void StartGhostsGame ()
	{
		if (pbCirclesTime == null) {
			pbCirclesTime = new ArrayList ();
		}
		
		if (pbCirclesTime.Count != 0) {
			pbCirclesTime.Clear ();
		}
		
		if (pbBrand == null) {
			pbBrand = new ArrayList ();
		}
		
		if (pbBrand.Count != 0) {
			pbBrand.Clear ();
		}
		
		if (pbPaint == null) {
			pbPaint = new ArrayList ();
		}
		
		if (pbPaint.Count != 0) {
			pbPaint.Clear ();
		}
		
		if (pbName == null) {
			pbName = new ArrayList ();
		}
		
		if (pbName.Count != 0) {
			pbName.Clear ();
		}
		
		if (pbTopSpeed == null) {
			pbTopSpeed = new ArrayList ();
		}
		
		if (pbTopSpeed.Count != 0) {
			pbTopSpeed.Clear ();
		}
		
		RaceManager.IsNormal = false;
		RaceManager.afterGame = false;
		TotalTime = 0.0f;
		DriftNitroProgress = 0.0f;
		NitroCoolTime = 0.0f;
		StockNitroProgress = 0.0f;
		NeedPlayBack = false;
		// needRecodeSave is false, so restarting from this ghost race does not record.
		needRecodeSave = NeedPlayBack;

		if (playback == null) {
			playback = new Playback ();
		}

        ReplayLock = false;

		int playerCount = 0;
		if (playback.ReadRecodeHead (ref playerCount, ref pbDirection, ref pbRoadID, ref pbCircles, ref pbCirclesTime, ref pbBrand, ref pbPaint, ref pbName, ref pbTopSpeed) == Constant.Status.kStatusSuccess) {

			LevelInfoMatch matchStage = new LevelInfoMatch (63, 20001, AwardRankManager.CurrentEntity.matchId.Value, 0, GetTrackIdByGid (pbRoadID), pbDirection, pbCircles, 0.0f);
			currentLevelInfo = matchStage;

			// The last header slot is taken as the hero. With 8 players, index 7 supplies the
			// hero's name, car brand and paint, and it is also passed as the hero's starting
			// position.
			int index = playerCount - 1;
			CarInfo carInfo = CarInfoManager.GetCarInfoByGID ((int)pbBrand [index]);
			VehicleInfo hero = new VehicleInfo (true, (string)pbName [index], GameSettings.HeroHead, carInfo);
			hero.paintInfo = PaintInfoManager.GetPaintInfoById ((int)pbPaint [index]);
			RaceManager.StartLevel (RaceConfig.GetLevelConfig (matchStage, hero, AwardRankManager.CurrentEntity, index, pbBrand, pbPaint, pbName, pbTopSpeed), hero, playerCount, false);

			Constant.SceneName2Load = RaceManager.levelConfig.roadName;

			// The scene is only loaded when the header read succeeds; otherwise nothing changes.
			LoadGhostsGame ();
		}
	}

	public override void RestartGame ()
	{
        ReplayLock = false;

        ForceFinish = false;
        
        HasFinishTouch = false;

		if (RaceManager.IsNormal) {
			base.RestartGame ();
			// In a live race that is being recorded, the Playback is rewound with the restart.
			if (NeedPlayBack && playback != null) {
				playback.PlayReset ();
			}
		} else {
			RaceManager.IsNormal = true;
			// needRecodeSave holds the recording choice made when the live race began, so leaving
			// a replay restores it.
			NeedPlayBack = needRecodeSave;
			if (RaceManager.levelConfig.info.RaceType.Id == RaceTypeData.RACE_OUT) {
				RaceManager.playerCount = GetStartPlayerCount ();
			}

            this.res.soundManager.transform.parent = null;

			for (int index = 0; index < RaceManager.playerCount; index++) {
				cars [index].enabled = false;
				if (cars [index].mapIndicator != null) {
					cars [index].mapIndicator.gameObject.SetActive (false);
				}
				GameObject.Destroy (cars [index].gameObject);
			}

			// IsNormal is already true here, so CreateRacers builds ordinary cars through the base
			// class.
			CreateRacers ();

			for (int index = 0; index < RaceManager.playerCount; index++) {
				cars [index].enabled = true;
				this.cars [index].gameObject.SetActive (true);
				// Each car is placed at the spawn point of its own carId.
				WMSpawnPointInfo spawnPoint = this.raceway.GetSpawnPosition (this.cars [index].carId);
				cars [index].Restart (spawnPoint.position, spawnPoint.rotation);
			}

			this.sound.StopAll ();

			carCamera.Setup (this.res, racer);
			this.carCamera.gameObject.SetActive (true);
			envCameraManager.Restart ();

			raceUI.map.ResetMapIndicator ();

			raceUI.Setup (this);
			raceUI.ResetRaceGui (RaceManager.IsNormal, RaceManager.AfterGame, false);

			this.res.Reset ();
			this.strategyMgr.Reset ();
			this.lapFont.Reset ();
			
			if (this.npm != null) {
				this.npm.Reset ();
			}
			
			if (this.cpm != null) {
				this.cpm.Reset ();
			}
			
			this.sound.StopPlayBackMusic ();
			
			// Returns to Idle with the car camera disabled.
			SwitchStatus (RaceStatus.Idle);
			
			if (playback != null) {
				playback.PlayReset ();
			}
			
			this.carCamera.enabled = false;
		}
	}

	private void DoPlayback (GameObject go)
	{
		StartPlayback ();
	}

	public override void Finished (int status)
	{
		finishedStatus = status;
		if (IsNormal) {
			// Recorded live race: the recording is finished with UpdateRecode(true) and
			// WriteRecodeEnd. Award-rank races then finish normally; other races turn straight
			// into a replay.
			if (NeedPlayBack && playback != null) {
                if(SceneConstant.isAwardRank){
					playback.UpdateRecode(true);
                    playback.WriteRecodeEnd();
                    base.Finished(status);
                }else{
					playback.UpdateRecode(true);
                    playback.WriteRecodeEnd();
                    this.UpdateStandings(true);
					for (int index = 0; index < cars.Length; index++) {
						cars [index].OnRaceStoped ();
						// The final standings are kept in ghostRegister, so the replay's results
						// screen can show the live race's registers.
						registers [index] = cars [index].register;
					}

                    // The lock makes Pause take the replay path until StartPlayback releases it.
                    // DoPlayback runs StartPlayback through the flash callback.
                    ReplayLock = true;
					ghostRegister = registers;
					this.finishState = status;
					raceUI.FlashScreen (DoPlayback);
				}
			} else {
				base.Finished (status);
			}

		} else {

            // A forced exit already switched to StopAfterGamePB; finishing again hides the cars
            // and stops.
            if (this.status == RaceStatus.StopAfterGamePB)
            {
                for (int index = 0; index < cars.Length; index++)
                {
                    cars[index].gameObject.SetActive(false);
                    cars[index].mapIndicator.gameObject.SetActive(false);
                }
                finishedStatus = status;
                this.SwitchStatus(RaceStatus.Stoped);
            }
            else
            {
                this.res.soundManager.transform.parent = null;

                for (int index = 0; index < cars.Length; index++)
                {
                    if (RaceManager.afterGame)
                    {
                        // The registers recorded at the end of the live race replace the ghost
                        // cars' own registers.
                        cars[index].register = ghostRegister[index];
                    }
                }

                if (RaceManager.afterGame)
                {
                    registers = ghostRegister;

                    finishedStatus = status;
                    // ExitReplay sets ForceFinish, which leads to StopAfterGamePB; FixedUpdate
                    // keeps playing in that state.
                    if (ForceFinish)
                    {
                        this.SwitchStatus(RaceStatus.StopAfterGamePB);
                    }
                    else
                    {
                        for (int index = 0; index < cars.Length; index++)
                        {
                            cars[index].gameObject.SetActive(false);
                            cars[index].mapIndicator.gameObject.SetActive(false);
                        }
                        finishedStatus = status;
                        this.SwitchStatus(RaceStatus.Stoped);
                    }

                    ForceFinish = false;
                }
                else
                {
                    for (int index = 0; index < cars.Length; index++)
                    {
                        cars[index].gameObject.SetActive(false);
                        cars[index].mapIndicator.gameObject.SetActive(false);
                    }
                    finishedStatus = status;
                    // A ghost race started by StartGhostsGame ends with StopPB.
                    this.SwitchStatus(RaceStatus.StopPB);
                }
            }
		}
	}

	/// <summary>
	/// Entry point for a live race. pb chooses recording, and needRecodeSave keeps that choice for
	/// RestartGame.
	/// </summary>
	public static string StartNornalLevel (RaceConfig config, VehicleInfo vehicle, int position, bool pb)
	{
		RaceManager.IsNormal = true;
		NeedPlayBack = pb;
		needRecodeSave = NeedPlayBack;

        ReplayLock = false;

		return RaceManager.StartLevel (config, vehicle, position, true);
	}

	public override void NewLap (int lap)
	{
		base.NewLap (lap);
		envCameraManager.Reset ();
	}

	public override void ExitReplay ()
	{
        // ForceFinish sends an after-game Finished to StopAfterGamePB. HasFinishTouch stops the
        // touch and back-key exit checks.
        ForceFinish = true;
        HasFinishTouch = true;
		Finished (finishState);
	}

    public override void Pause()
    {
        // The base pause applies only to an unlocked live race. Otherwise the pause is deferred
        // through ReplayPause.
        if (RaceManager.IsNormal && !ReplayLock) {
            base.Pause();
        } else {
            ReplayPause = true;
        }
    }

    public override void Resume()
    {
        if (RaceManager.IsNormal) {
            base.Resume();
        } else {
            // In replay mode, resuming only restarts the playback music.
            sound.ResumePlayBackMusic();
        }
    }
}

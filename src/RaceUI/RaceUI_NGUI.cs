/*
 * Runs the in-race heads-up display built on NGUI. It wires four on-screen touch buttons to
 * steering and brake state. On each call, UpdateControls feeds every touch to those buttons, and
 * outside iPhone builds it also feeds the W, A, S and D keys; it then refreshes speed, lap times,
 * standing, the drift-nitro gauge and a pulsing touch tip. ResetRaceGui picks the visible controls
 * from the normal, after-game and match flags. The turn handlers share lastPressKey, so whichever
 * direction was pressed first keeps control until it is released. Firing nitro either spends a
 * stocked charge, or suspends the race behind a purchase dialog that BuyNitroContinue closes.
 */
using System;
using UnityEngine;

public class RaceUI_NGUI : RaceUIBase
{
	private void Awake()
	{
		NewN2OPauseView.isCanShow = true;
		// UpdateControls walks every touch, so multi-touch must be on for a steering finger and a
		// brake finger to register at the same time.
		Input.multiTouchEnabled = true;
		// The turn buttons get separate handlers that write carSteer with opposite signs. Both
		// brake buttons share one pair of handlers, so either side brakes the same way.
		this.btnTurnLeft.Setup(new RaceUI_ButtonX.PressedCallback(this.TurnLeftPressedImp), new RaceUI_ButtonX.ReleasedCallback(this.TurnLeftReleaseImp));
		this.btnTurnRight.Setup(new RaceUI_ButtonX.PressedCallback(this.TurnRightPressedImp), new RaceUI_ButtonX.ReleasedCallback(this.TurnRightReleaseImp));
		this.btnBrakeLeft.Setup(new RaceUI_ButtonX.PressedCallback(this.BrakePressedImp), new RaceUI_ButtonX.ReleasedCallback(this.BrakeReleaseImp));
		this.btnBrakeRight.Setup(new RaceUI_ButtonX.PressedCallback(this.BrakePressedImp), new RaceUI_ButtonX.ReleasedCallback(this.BrakeReleaseImp));
		// The order of this array matters: UpdateControls maps the A, D, S and W keys onto indices
		// 0 to 3, so reordering it changes which key drives which button.
		this.buttons = new RaceUI_ButtonX[]
		{
			this.btnTurnLeft,
			this.btnTurnRight,
			this.btnBrakeLeft,
			this.btnBrakeRight
		};
		// Sets the starting visibility from the static race flags, before Setup has run.
		this.ResetRaceGui(RaceManager.IsNormal, RaceManager.AfterGame, SceneConstant.isAwardRank);
		this.touchTipLabel.text = i18n.GetString(144);
		this.replayLabel.text = i18n.GetString(237);
		// Cached here; UpdateBtn_N20Fire fetches them again if this array ends up null or empty.
		this.nitroFireSprites = this.btn_N20Fire.GetComponentsInChildren<UISprite>();
		// These timers are static on RaceUIBase, so without this reset they would carry over from
		// the previous race.
		RaceUIBase.screenModeTime = 0f;
		RaceUIBase.sensorModeTime = 0f;
	}

	/// <summary>
	/// Turns a 0-based finishing place into a win or lose banner. Rank races win for places 0 to 2,
	/// out races for places 0 and 1, and time attack always wins; any other race type loses.
	/// Example: place 1 in a rank race is a win, but in chapter 9 the override below turns it into
	/// a loss.
	/// </summary>
	public void ShowFinishFont(int id)
	{
		LevelInfo selectedLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
		bool isWin = false;
		switch (selectedLevelInfo.RaceType.Id)
		{
		case RaceTypeData.RACE_RANK:
			if (id < 3)
			{
				isWin = true;
			}
			break;
		case RaceTypeData.RACE_TIME_ATTACK:
			isWin = true;
			break;
		case RaceTypeData.RACE_OUT:
			if (id < 2)
			{
				isWin = true;
			}
			break;
		}
		// In chapters 9 and 10 only first place counts as a win, whatever the race type decided
		// above.
		if (selectedLevelInfo.ChapterId == 9 || selectedLevelInfo.ChapterId == 10)
		{
			if (id != 0)
			{
				isWin = false;
			}
		}
		if (isWin)
		{
			if (this.winFont != null)
			{
				this.winFont.SetActive(true);
			}
		}
		else if (this.LoseFont != null)
		{
			this.LoseFont.SetActive(true);
		}
		this.racingWindow.SetActive(false);
	}

	private void Start()
	{
		RaceManager.isFinish = false;
	}

	/// <summary>
	/// Values 0 to 3 show exactly one countNum entry and hide the other three; any other value
	/// hides the whole panel. countNum needs at least four entries. Example: 2 turns countNum[2] on
	/// and countNum[0], [1] and [3] off.
	/// </summary>
	public void ShowCountTime(int id)
	{
		if (id >= 0 && id < 4)
		{
			this.countTimePanel.SetActive(true);
			for (int i = 0; i < 4; i++)
			{
				if (id == i)
				{
					this.countNum[i].SetActive(true);
				}
				else
				{
					this.countNum[i].SetActive(false);
				}
			}
			if (id == 3)
			{
				// Invoke looks the method up by its string name, so renaming HideCountTime would
				// quietly stop the final digit from hiding after one second.
				base.Invoke("HideCountTime", 1f);
			}
		}
		else
		{
			this.countTimePanel.SetActive(false);
		}
	}

	public void HideCountTime()
	{
		this.ShowCountTime(-1);
	}

	/// <summary>
	/// Match and non-match layouts differ only in normal mode: a match shows Exit and hides Pause,
	/// while a non-match shows Pause and hides Exit. The two non-normal branches are identical: all
	/// driving controls are hidden, Exit and the replay label are shown, and afterGame decides
	/// between the race panels and the touch tip.
	/// </summary>
	public void ResetRaceGui(bool isNormal, bool afterGame, bool isMatch)
	{
		if (isMatch)
		{
			if (isNormal)
			{
				this.btnTurnLeft.gameObject.SetActive(true);
				this.btnTurnRight.gameObject.SetActive(true);
				this.btnBrakeLeft.gameObject.SetActive(true);
				this.btnBrakeRight.gameObject.SetActive(true);
				this.btnSwitchInput.gameObject.SetActive(true);
				this.btnCamera.gameObject.SetActive(true);
				this.btnPause.gameObject.SetActive(false);
				this.btnExit.gameObject.SetActive(true);
				this.showTitlePanel.SetActive(true);
				this.controlNitro.SetActive(true);
				this.map.gameObject.SetActive(true);
				this.replayLabel.gameObject.SetActive(false);
				this.touchTipLabel.gameObject.SetActive(false);
			}
			else
			{
				this.btnTurnLeft.gameObject.SetActive(false);
				this.btnTurnRight.gameObject.SetActive(false);
				this.btnBrakeLeft.gameObject.SetActive(false);
				this.btnBrakeRight.gameObject.SetActive(false);
				this.btnSwitchInput.gameObject.SetActive(false);
				this.btnCamera.gameObject.SetActive(false);
				this.btnPause.gameObject.SetActive(false);
				this.btnExit.gameObject.SetActive(true);
				// After the game, the title, nitro and map panels give way to the touch tip, which
				// UpdateControls then pulses.
				if (afterGame)
				{
					this.showTitlePanel.SetActive(false);
					this.controlNitro.SetActive(false);
					this.map.gameObject.SetActive(false);
					this.touchTipLabel.gameObject.SetActive(true);
				}
				else
				{
					this.showTitlePanel.SetActive(true);
					this.controlNitro.SetActive(true);
					this.map.gameObject.SetActive(true);
					this.touchTipLabel.gameObject.SetActive(false);
				}
				this.replayLabel.gameObject.SetActive(true);
			}
		}
		else if (isNormal)
		{
			this.btnTurnLeft.gameObject.SetActive(true);
			this.btnTurnRight.gameObject.SetActive(true);
			this.btnBrakeLeft.gameObject.SetActive(true);
			this.btnBrakeRight.gameObject.SetActive(true);
			this.btnSwitchInput.gameObject.SetActive(true);
			this.btnCamera.gameObject.SetActive(true);
			this.btnPause.gameObject.SetActive(true);
			this.btnExit.gameObject.SetActive(false);
			this.showTitlePanel.SetActive(true);
			this.controlNitro.SetActive(true);
			this.map.gameObject.SetActive(true);
			this.replayLabel.gameObject.SetActive(false);
			this.touchTipLabel.gameObject.SetActive(false);
		}
		else
		{
			this.btnTurnLeft.gameObject.SetActive(false);
			this.btnTurnRight.gameObject.SetActive(false);
			this.btnBrakeLeft.gameObject.SetActive(false);
			this.btnBrakeRight.gameObject.SetActive(false);
			this.btnSwitchInput.gameObject.SetActive(false);
			this.btnCamera.gameObject.SetActive(false);
			this.btnPause.gameObject.SetActive(false);
			this.btnExit.gameObject.SetActive(true);
			if (afterGame)
			{
				this.showTitlePanel.SetActive(false);
				this.controlNitro.SetActive(false);
				this.map.gameObject.SetActive(false);
				this.touchTipLabel.gameObject.SetActive(true);
			}
			else
			{
				this.showTitlePanel.SetActive(true);
				this.controlNitro.SetActive(true);
				this.map.gameObject.SetActive(true);
				this.touchTipLabel.gameObject.SetActive(false);
			}
			this.replayLabel.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// raceMode is created before UpdateControls runs, because UpdateControls calls raceMode.Update
	/// and OnNewStanding. Resetting touchTipTimes lets the touch tip pulse again.
	/// </summary>
	public override void Setup(RaceManager mgr)
	{
		base.Setup(mgr);
		this.UpdateLapInfo(1);
		this.UpdateControlWay(true);
		this.UpdateCameraView();
		this.map.Setup(mgr.Resource, mgr);
		this.raceMode = RaceMode.Create(this);
		this.itemNitro.Setup(this.watchCar);
		this.UpdateControls();
		this.panelAward.SetContent(LevelInfoManager.GetSelectedLevelInfo());
		// Top speed is scaled by the same ratio ShowSpeedNum uses, so the yellow-colour check
		// compares values in displayed units.
		this.showTopSpeed = (int)(this.watchCar.topSpeed * RaceConst.GLOBAL_SPEED_RATIO_DIV);
		this.touchTipTimes = 0;
	}

	public void UpdateLapInfo(int lap)
	{
		// Shown as current lap over total circles, for example "2/3".
		this.labelLap.text = string.Format("{0}/{1}", lap, RaceManager.levelConfig.circles);
	}

	public void UpdatePositionInfo()
	{
		// standing is 0-based, so the leader of a six-car race reads "1/6".
		this.labelPosition.text = string.Format("{0}/{1}", this.watchCar.standing + 1, this.raceManager.PlayerCount);
	}

	public override void ResetValue()
	{
		base.ResetValue();
		this.btnTurnLeft.Reset();
		this.btnTurnRight.Reset();
	}

	public override void Reset()
	{
		// Unity also calls a MonoBehaviour's Reset in the editor outside play mode. This guard
		// keeps the race objects, which are only set at runtime, from being touched then.
		if (Application.isEditor && !Application.isPlaying)
		{
			return;
		}
		this.ResetValue();
		this.labelTimes[0].text = "00:00.00";
		this.labelSpeed.text = "0";
		// Only the first lap-time label stays visible; the second and third reappear one at a time
		// through NewLap. labelTimes must hold at least three labels.
		for (int i = 1; i < 3; i++)
		{
			this.labelTimes[i].cachedGameObject.SetActive(false);
		}
		this.StopHelp();
		this.HideRacingWindow();
		this.raceMode.Reset();
		this.map.Reset();
		this.label10sCountDown.Hide();
		RaceManager.instance.sound.Stop10SCountDown();
		this.UpdateLapInfo(1);
		this.itemNitro.Reset();
		this.panelAward.SetContent(LevelInfoManager.GetSelectedLevelInfo());
		this.StopInputHili();
		this.touchTipTimes = 0;
	}

	public override void NewLap(int lap)
	{
		this.raceMode.OnNewLap(lap);
		// lap indexes labelTimes directly, so lap 1 reveals the second label, and lap must stay
		// below the array length.
		this.labelTimes[lap].cachedGameObject.SetActive(true);
	}

	private void ShowSpeedNum()
	{
		// The cast truncates toward zero, so a scaled speed of 199.7 shows as 199.
		int speed = (int)(this.watchCar.carSpeedKM * RaceConst.GLOBAL_SPEED_RATIO_DIV);
		this.labelSpeed.text = speed.ToString();
		if (speed >= this.showTopSpeed)
		{
			this.labelSpeed.color = Color.yellow;
		}
		else
		{
			this.labelSpeed.color = Color.white;
		}
	}

	/// <summary>
	/// Does nothing when the watched car is an auto driver. In normal races it reads the hero car's
	/// drift and stock nitro objects; otherwise it reads the RaceGhostManager values. In both
	/// branches the marker sits at x = progress times the slider width plus 120. Example: progress
	/// 0.5 on a 300-wide slider puts it at 270.
	/// </summary>
	private void ShowDriftNitro()
	{
		if (!this.watchCar.IsAutoDriver)
		{
			if (RaceManager.IsNormal)
			{
				// These casts require the watched car to be a WMCar_Hero whenever the race is
				// normal.
				Prop_NitroDrift driftNitro = ((WMCar_Hero)this.watchCar).driftNitro;
				Prop_Nitro stockNitro = ((WMCar_Hero)this.watchCar).stockNitro;
				this.sliderDriftNitro.value = driftNitro.GetProgress();
				this.spriteDriftNitro_fg.alpha = 1f;
				bool showDriftLight = false;
				if (driftNitro.IsFull())
				{
					this.spriteDriftNitro_fg.gameObject.SetActive(false);
					this.spriteDriftNitro_hl.gameObject.SetActive(true);
					// The highlight fades in by 0.1 per call and is capped at 1, so it reaches
					// full alpha after ten calls. It drops back to 0 whenever the gauge is not
					// full, so each refill fades in again.
					this.drift_nitro_hight_light_alpha += 0.1f;
					this.spriteDriftNitro_hl.alpha = ((this.drift_nitro_hight_light_alpha <= 1f) ? this.drift_nitro_hight_light_alpha : 1f);
				}
				else
				{
					this.spriteDriftNitro_fg.gameObject.SetActive(true);
					this.spriteDriftNitro_hl.gameObject.SetActive(false);
					this.drift_nitro_hight_light_alpha = 0f;
					// The moving marker appears only while the car is drifting and the drift nitro
					// is not being spent.
					if (!driftNitro.IsBeUsed() && this.watchCar.IsDrift)
					{
						showDriftLight = true;
					}
				}
				// The glow background turns on only when the stock nitro has cooled down and is
				// empty, and the drift gauge is full.
				if (stockNitro.currentCoolTime <= 0f && driftNitro.IsFull() && stockNitro.currentProgress <= 0f)
				{
					this.spriteDrift_bg.gameObject.SetActive(true);
					this.spriteDrift_bg_ta.enabled = true;
				}
				else
				{
					this.spriteDrift_bg.gameObject.SetActive(false);
					this.spriteDrift_bg_ta.enabled = false;
				}
				if (showDriftLight)
				{
					this.spriteDriftNitro_l.gameObject.SetActive(true);
					float progress = driftNitro.GetProgress();
					this.drift_notro_hight_light_pos.x = progress * this.sliderDriftNitro.fullSize.x + 120f;
					this.spriteDriftNitro_l.cachedTransform.localPosition = this.drift_notro_hight_light_pos;
				}
				else
				{
					this.spriteDriftNitro_l.gameObject.SetActive(false);
					this.drift_notro_hight_light_pos.x = 120f;
					this.spriteDriftNitro_l.cachedTransform.localPosition = this.drift_notro_hight_light_pos;
				}
			}
			else
			{
				this.sliderDriftNitro.value = RaceGhostManager.DriftNitroProgress;
				this.spriteDriftNitro_fg.alpha = 1f;
				bool showDriftLight = false;
				// In this branch "full" means the progress value equals exactly 1.
				if (RaceGhostManager.DriftNitroProgress == 1f)
				{
					this.spriteDriftNitro_hl.gameObject.SetActive(true);
					this.drift_nitro_hight_light_alpha += 0.1f;
					this.spriteDriftNitro_hl.alpha = ((this.drift_nitro_hight_light_alpha <= 1f) ? this.drift_nitro_hight_light_alpha : 1f);
				}
				else
				{
					this.spriteDriftNitro_hl.gameObject.SetActive(false);
					this.drift_nitro_hight_light_alpha = 0f;
					// Here the marker shows while the car is drifting and any drift progress has
					// been built up.
					if (RaceGhostManager.DriftNitroProgress > 0f && this.watchCar.IsDrift)
					{
						showDriftLight = true;
					}
				}
				if (RaceGhostManager.NitroCoolTime <= 0.0 && RaceGhostManager.DriftNitroProgress == 1f && RaceGhostManager.StockNitroProgress <= 0f)
				{
					this.spriteDrift_bg.gameObject.SetActive(true);
					this.spriteDrift_bg_ta.enabled = true;
				}
				else
				{
					this.spriteDrift_bg.gameObject.SetActive(false);
					this.spriteDrift_bg_ta.enabled = false;
				}
				if (showDriftLight)
				{
					this.spriteDriftNitro_l.gameObject.SetActive(true);
					float driftNitroProgress = RaceGhostManager.DriftNitroProgress;
					this.drift_notro_hight_light_pos.x = driftNitroProgress * this.sliderDriftNitro.fullSize.x + 120f;
					this.spriteDriftNitro_l.cachedTransform.localPosition = this.drift_notro_hight_light_pos;
				}
				else
				{
					this.spriteDriftNitro_l.gameObject.SetActive(false);
					this.drift_notro_hight_light_pos.x = 120f;
					this.spriteDriftNitro_l.cachedTransform.localPosition = this.drift_notro_hight_light_pos;
				}
			}
		}
	}

	/// <summary>
	/// Every fire sprite is at alpha 1 while drift nitro has any progress, and dimmed to 0.3
	/// otherwise. When the cache is null or empty, this call only refetches the sprites, and the
	/// alpha is applied on the next call.
	/// </summary>
	public override void UpdateBtn_N20Fire()
	{
		if (this.nitroFireSprites != null && this.nitroFireSprites.Length > 0)
		{
			for (int i = 0; i < this.nitroFireSprites.Length; i++)
			{
				if (this.watchCar.driftNitro.GetProgress() > 0f)
				{
					this.nitroFireSprites[i].alpha = 1f;
				}
				else
				{
					this.nitroFireSprites[i].alpha = 0.3f;
				}
			}
		}
		else
		{
			this.nitroFireSprites = this.btn_N20Fire.GetComponentsInChildren<UISprite>();
		}
	}

	/// <summary>
	/// Each touch is offered to every button, and each button decides by its own hit test whether
	/// the touch is its own. Example for the tip pulse: at 10 alpha per second, one fall from 1 to
	/// -1 and rise back takes about 0.4 s, and the label hides after the eleventh rise.
	/// </summary>
	protected override void UpdateControls()
	{
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			int fingerId = touches[i].fingerId;
			for (int j = 0; j < this.buttons.Length; j++)
			{
				this.buttons[j].TestTouch(fingerId, touches[i].phase, touches[i].position);
			}
		}
		// Keyboard fallback: a held key sends Began on every call, and a released key sends Ended.
		// Each key uses its button's own position and a fixed finger id, 0 to 3, so the button's
		// rectangle test is bypassed.
		if (Application.platform != RuntimePlatform.IPhonePlayer)
		{
			if (Input.GetKey(KeyCode.A))
			{
				this.buttons[0].TestTouchIgnoreRect(0, TouchPhase.Began, this.buttons[0].transform.position);
			}
			if (Input.GetKey(KeyCode.D))
			{
				this.buttons[1].TestTouchIgnoreRect(1, TouchPhase.Began, this.buttons[1].transform.position);
			}
			if (Input.GetKey(KeyCode.S))
			{
				this.buttons[2].TestTouchIgnoreRect(2, TouchPhase.Began, this.buttons[2].transform.position);
			}
			if (Input.GetKey(KeyCode.W))
			{
				this.buttons[3].TestTouchIgnoreRect(3, TouchPhase.Began, this.buttons[3].transform.position);
			}
			if (Input.GetKeyUp(KeyCode.A))
			{
				this.buttons[0].TestTouchIgnoreRect(0, TouchPhase.Ended, this.buttons[0].transform.position);
			}
			if (Input.GetKeyUp(KeyCode.D))
			{
				this.buttons[1].TestTouchIgnoreRect(1, TouchPhase.Ended, this.buttons[1].transform.position);
			}
			if (Input.GetKeyUp(KeyCode.S))
			{
				this.buttons[2].TestTouchIgnoreRect(2, TouchPhase.Ended, this.buttons[2].transform.position);
			}
			if (Input.GetKeyUp(KeyCode.W))
			{
				this.buttons[3].TestTouchIgnoreRect(3, TouchPhase.Ended, this.buttons[3].transform.position);
			}
		}
		this.ShowSpeedNum();
		// The records are refreshed from lap 0 up to and including the current lap.
		// formatedRecords has three slots, so currentLap must not exceed 2.
		for (int currentLap = this.watchCar.currentLap, k = 0; k <= currentLap; k++)
		{
			// Seconds are turned into whole hundredths before formatting; 65.432 s becomes 6543.
			this.formatedRecords[k] = RaceUIBase.FormatSeconds(k + 1, (int)(this.watchCar.timeRecords[k] * 100f));
			this.labelTimes[k].text = this.formatedRecords[k];
		}
		// standing starts at -1, so the first call always notifies raceMode; after that it is
		// notified only when the place changes.
		if (this.standing != this.watchCar.standing)
		{
			this.standing = this.watchCar.standing;
			this.raceMode.OnNewStanding(this.standing);
		}
		this.ShowDriftNitro();
		this.raceMode.Update(Time.deltaTime);
		// A held brake is dropped once the car starts drifting, so the brake has to be pressed
		// again after the drift.
		if (this.brakeKey && this.watchCar.IsDrift)
		{
			this.brakeKey = false;
		}
		if (this.touchTipLabel.gameObject.activeSelf && this.touchTipTimes <= 10)
		{
			// touchTipStep 0 means the alpha is falling toward -1; any other value means it is
			// rising toward 1.
			if (this.touchTipStep == 0f)
			{
				this.touchTipLabel.alpha -= Time.deltaTime * 10f;
				if (this.touchTipLabel.alpha <= -1f)
				{
					this.touchTipLabel.alpha = -1f;
					this.touchTipStep = 1f;
				}
			}
			else
			{
				this.touchTipLabel.alpha += Time.deltaTime * 10f;
				if (this.touchTipLabel.alpha >= 1f)
				{
					this.touchTipLabel.alpha = 1f;
					this.touchTipStep = 0f;
					// A pulse is counted only at the top of each rise; past 10 the tip is hidden,
					// which also ends the outer condition.
					this.touchTipTimes++;
					if (this.touchTipTimes > 10)
					{
						this.touchTipLabel.gameObject.SetActive(false);
					}
				}
			}
		}
	}

	protected void UpdateCameraView()
	{
		// The first argument is true only for the STANDARD drive view.
		this.raceManager.SetCameraView(GameSettings.DriveView == (int)GameSettings.DriveViewEnum.STANDARD, false);
		this.UpdateCameraViewSprite();
	}

	private void UpdateCameraViewSprite()
	{
		// A DriveView value that matches neither case leaves the current sprite unchanged.
		switch (GameSettings.DriveView)
		{
		case (int)GameSettings.DriveViewEnum.OVERLOOK:
			this.spriteCamera.spriteName = "youxineibu9-1";
			break;
		case (int)GameSettings.DriveViewEnum.STANDARD:
			this.spriteCamera.spriteName = "youxineibu9";
			break;
		}
	}

	public override void SwitchCameraView()
	{
		// Camera switching is ignored unless the race status is Racing.
		if (this.raceManager.Status == RaceStatus.Racing)
		{
			UMengConstant.CheckFirstSwitchView();
			this.raceManager.SwitchCameraView();
			this.UpdateCameraViewSprite();
		}
	}

	protected override void ShowInputScreen()
	{
		this.spriteSwitchInput.spriteName = "youxineibu3";
		// Positions and hit rectangles are in UI units and mirrored around x = 0. For example, the
		// left turn area spans x from -960 to -608 and y from -84 to 372.
		this.btnTurnLeft.Show(new Vector3(-768f, -220f, 0f), new Rect(-960f, -84f, 352f, 456f));
		this.btnTurnRight.Show(new Vector3(768f, -220f, 0f), new Rect(608f, -84f, 352f, 456f));
		this.btnBrakeLeft.Show(new Vector3(-448f, -412f, 0f), new Rect(-608f, -284f, 320f, 256f));
		this.btnBrakeRight.Show(new Vector3(448f, -412f, 0f), new Rect(288f, -284f, 320f, 256f));
		this.watchCar.SetDriver(RaceConst.DriverMode.ScreenMode, this);
		this.ShowInputHili();
	}

	protected override void ShowInputSensor()
	{
		this.spriteSwitchInput.spriteName = "youxineibu3-1";
		// In sensor mode the turn buttons are hidden; the brake buttons keep the same layout as in
		// screen mode.
		this.btnTurnLeft.SetActive(false);
		this.btnTurnRight.SetActive(false);
		this.btnBrakeLeft.Show(new Vector3(-448f, -412f, 0f), new Rect(-608f, -284f, 320f, 256f));
		this.btnBrakeRight.Show(new Vector3(448f, -412f, 0f), new Rect(288f, -284f, 320f, 256f));
		this.watchCar.SetDriver(RaceConst.DriverMode.SensorMode, this);
		this.ShowInputHili();
	}

	/// <summary>
	/// Works only while racing. StopInputHili runs first, which clears any pending auto-hide and
	/// any notice still shown, so calling this again restarts the full three-second window.
	/// </summary>
	private void ShowInputHili()
	{
		if (this.raceManager.Status == RaceStatus.Racing)
		{
			this.StopInputHili();
			if (this.inputMode == InputMode.ScreenMode)
			{
				this.noticeTurnLeft.SetActive(true);
				this.noticeTurnRight.SetActive(true);
			}
			else
			{
				this.noticeGravityInput.SetActive(true);
			}
			base.Invoke("StopInputHili", 3f);
		}
	}

	protected void StopInputHili()
	{
		// Cancelling here means a direct call leaves no pending Invoke that could fire later.
		base.CancelInvoke("StopInputHili");
		this.noticeGravityInput.SetActive(false);
		this.noticeTurnLeft.SetActive(false);
		this.noticeTurnRight.SetActive(false);
	}

	public override void ShowCountDown(int num)
	{
		base.ShowCountDown(num);
		// At the count of 3 the control panel and this HUD object are switched on.
		if (num == 3)
		{
			this.panelControl.SetActive(true);
			base.gameObject.SetActive(true);
		}
	}

	public override void ShowRacingWindow(bool showGo)
	{
		// The award panel is hidden whenever the racing window is shown.
		base.gameObject.SetActive(true);
		this.racingWindow.SetActive(true);
		this.ShowAwardWindow(false);
		base.ShowRacingWindow(showGo);
	}

	public override void HideRacingWindow()
	{
		this.racingWindow.SetActive(false);
		this.ShowAwardWindow(false);
	}

	public void SwitchInputImp()
	{
		UMengConstant.CheckFirstSwitchControl();
		// The switch goes to the sensor only from screen mode and only if the gravity sensor is
		// enabled; in every other case it goes to screen mode.
		if (this.inputMode == InputMode.ScreenMode && GameSettings.GravitySensorEnable)
		{
			this.SwitchInputSensor();
		}
		else
		{
			this.SwitchInputScreen();
		}
	}

	private void TurnLeftPressedImp(RaceUI_ButtonX btn)
	{
		// Ignored while right holds the steering. Steering grows with press time; for example, 0.2
		// s held gives -0.6. No clamp is applied here.
		if (this.lastPressKey != PRESSKEY_RIGHT)
		{
			this.carSteer = -btn.presstime * 3f;
		}
	}

	/// <summary>
	/// A press claims lastPressKey. A release clears it only if left owned it, so releasing left
	/// while right is held keeps right steering. A release also resets the other button's press
	/// time.
	/// </summary>
	private void TurnLeftReleaseImp(RaceUI_ButtonX btn, bool press)
	{
		if (press)
		{
			this.lastPressKey = PRESSKEY_LEFT;
			this.carSteerPressed = -1;
		}
		else
		{
			if (this.lastPressKey == PRESSKEY_LEFT)
			{
				this.lastPressKey = PRESSKEY_NONE;
				this.carSteerPressed = 0;
			}
			this.btnTurnRight.ResetPressTime();
		}
	}

	private void TurnRightPressedImp(RaceUI_ButtonX btn)
	{
		// Mirrors the left handler: ignored while left holds the steering, with the positive sign.
		if (this.lastPressKey != PRESSKEY_LEFT)
		{
			this.carSteer = btn.presstime * 3f;
		}
	}

	private void TurnRightReleaseImp(RaceUI_ButtonX btn, bool press)
	{
		if (press)
		{
			this.lastPressKey = PRESSKEY_RIGHT;
			this.carSteerPressed = 1;
		}
		else
		{
			if (this.lastPressKey == PRESSKEY_RIGHT)
			{
				this.lastPressKey = PRESSKEY_NONE;
				this.carSteerPressed = 0;
			}
			this.btnTurnLeft.ResetPressTime();
		}
	}

	private void BrakePressedImp(RaceUI_ButtonX btn)
	{
		this.brakeKey = true;
	}

	/// <summary>
	/// The lights come on only if the brake stays held for 0.3 s. A release cancels that timer and
	/// calls TurnOnBlackLights with false.
	/// </summary>
	private void BrakeReleaseImp(RaceUI_ButtonX btn, bool press)
	{
		if (press)
		{
			this.brakeKey = true;
			base.Invoke("TurnOnBlackLights", 0.3f);
		}
		else
		{
			this.brakeKey = false;
			base.CancelInvoke("TurnOnBlackLights");
			this.watchCar.TurnOnBlackLights(press);
		}
	}

	protected void TurnOnBlackLights()
	{
		this.watchCar.TurnOnBlackLights(true);
	}

	public override TutorialController ShowHelp()
	{
		// Help is offered only in normal races outside award rank. Otherwise, or once a tutorial
		// already exists, this returns null.
		if (!RaceManager.IsNormal)
		{
			return null;
		}
		if (SceneConstant.isAwardRank)
		{
			return null;
		}
		base.gameObject.SetActive(true);
		if (RaceConst.IsNewGuideLevel && this.tutorial == null)
		{
			GameObject panel = this.ShowPanel(Resources.Load("Prefab/Race/_RaceTutorial") as GameObject);
			this.tutorial = panel.GetComponent<TutorialController>();
			this.tutorial.ShowHelp(this);
			return this.tutorial;
		}
		return null;
	}

	private GameObject ShowPanel(GameObject prefab)
	{
		GameObject panel = UnityEngine.Object.Instantiate(prefab) as GameObject;
		// The new panel is parented under panelRoot so that it sits within the HUD hierarchy.
		panel.transform.parent = this.panelRoot;
		return panel;
	}

	public override void StopHelp()
	{
		if (this.tutorial != null)
		{
			UnityEngine.Object.Destroy(this.tutorial.gameObject);
			// Clearing the reference lets a later ShowHelp create a new tutorial.
			this.tutorial = null;
		}
	}

	public override void SuspendHelp()
	{
		if (this.tutorial != null)
		{
			this.tutorial.Suspend();
		}
	}

	public override void ContinueHelp()
	{
		if (this.tutorial != null)
		{
			this.tutorial.Continue();
		}
	}

	public void EnableSwitchInputButton(bool enable)
	{
		this.btnSwitchInput.gameObject.SetActive(enable);
	}

	public override void NitroFire()
	{
		if (this.raceManager.Status == RaceStatus.Racing)
		{
			UMengConstant.CheckFirstUseN2O();
			// Spending a charge lowers the global count, adds one to the N20InGame preference
			// counter, and updates the AI nitro counts.
			if (this.itemNitro.CouldFire())
			{
				GameSettings.CountN2O--;
				this.watchCar.stockNitro.FireProp();
				PlayerPrefs.SetInt("N20InGame", PlayerPrefs.GetInt("N20InGame", 0) + 1);
				this.itemNitro.OnNitroFire(true);
				this.raceManager.UpdateAIN2OCount();
			}
			else if (this.itemNitro.NeedBuy() && !SceneConstant.isAwardRank && !this.raceManager.IsSuspended())
			{
				this.raceManager.Suspend();
				this.n2oController = NewN2OPauseController.Create(new UIEventListener.VoidDelegate(this.BuyNitroContinue));
				this.HideRacingWindow();
			}
		}
	}

	public void DriftNitroFire()
	{
		if (this.raceManager.Status == RaceStatus.Racing)
		{
			this.watchCar.driftNitro.FireProp();
		}
	}

	private void BuyNitroContinue(GameObject go)
	{
		// Does nothing unless a purchase dialog is open. The nitro count is refreshed from
		// GameSettings because the dialog may have changed it, and the window is reshown without
		// the Go display.
		if (!(this.n2oController == null))
		{
			this.n2oController.Remove();
			this.n2oController = null;
			this.itemNitro.RefreshNitroCount(GameSettings.CountN2O);
			this.raceManager.Continue();
			this.ShowRacingWindow(false);
		}
	}

	public override void FlashScreen(UIEventListener.VoidDelegate hdlr)
	{
		this.scrFlash.ShowScreenFlash(hdlr);
	}

	public override void ShowSettlementWindow()
	{
		this.HideRacingWindow();
		base.ShowSettlementWindow();
	}

	public override void ShowShitMessage(StrategyManager.HeroEvent evt)
	{
		switch (evt)
		{
		case StrategyManager.HeroEvent.DriftStart:
		case StrategyManager.HeroEvent.DriftStop:
		case StrategyManager.HeroEvent.CrashRoadSide:
			// Drift and crash events go to the tutorial only on level 2, and the cast assumes the
			// current tutorial view is a ViewTouchDrift.
			if (this.tutorial != null && LevelInfoManager.GetSelectedLevelInfo().Id == 2)
			{
				((ViewTouchDrift)this.tutorial.GetCurrentView()).OnHeroEvent(evt);
			}
			return;
		case StrategyManager.HeroEvent.FireNitro:
			// The overlay is switched on only where radial blur is unsupported. A drift-nitro
			// event only recolours the overlay, and events without a case are ignored.
			if (!this.raceManager.carCamera.radialBlur.IsSupported())
			{
				this.scrNitro.gameObject.SetActive(true);
			}
			this.scrNitro.setTextureColor(RaceUI_NGUI.color_screen_nitro_red);
			return;
		case StrategyManager.HeroEvent.DriftNitro:
			this.scrNitro.setTextureColor(RaceUI_NGUI.color_screen_nitro_yellow);
			return;
		case StrategyManager.HeroEvent.DriftNitroEnd:
			this.scrNitro.gameObject.SetActive(false);
			return;
		}
	}

	public void ShowAwardWindow(bool show)
	{
		this.panelAward.gameObject.SetActive(show);
	}

	public void NextCheckPoint()
	{
		this.raceMode.NextCheckPoint();
	}

	public void OnKickout(int lap, int standing, string name1, string name2)
	{
		this.raceMode.OnNewStanding(0);
		// Both lines use the same localized format, with places shown 1-based; standing 3 yields
		// places 4 and 5.
		this.panelOut.labelItem1.text = string.Format(i18n.GetString(16), standing + 1) + " " + name1;
		this.panelOut.labelItem2.text = string.Format(i18n.GetString(16), standing + 2) + " " + name2;
		this.panelOut.gameObject.SetActive(true);
		((RaceMode_Out)this.raceMode).UpdateWatchInfo(lap);
	}

	/// <summary>
	/// Values for lastPressKey, which records which turn button currently owns the steering.
	/// </summary>
	private const int PRESSKEY_NONE = 0;

	private const int PRESSKEY_LEFT = 1;

	private const int PRESSKEY_RIGHT = 2;

	public MiniMap map;

	public UISprite spriteRaceMode;

	public UILabel labelSpeed;

	public UILabel[] labelTimes;

	public UILabel labelTip;

	public UILabel labelLap;

	public UILabel labelPosition;

	public RaceUI_Button btnSwitchInput;

	public UISprite spriteSwitchInput;

	public RaceUI_Button btnCamera;

	public UISprite spriteCamera;

	public RaceUI_Button btnPause;

	public RaceUI_ButtonX btnTurnLeft;

	public RaceUI_ButtonX btnTurnRight;

	public RaceUI_ButtonX btnBrakeLeft;

	public RaceUI_ButtonX btnBrakeRight;

	public RaceUI_Nitro itemNitro;

	public ScreenChange scrFlash;

	private GameObject raceInfo;

	private TutorialController tutorial;

	public Transform panelRoot;

	public GameObject panelControl;

	public GameObject racingWindow;

	public AwardHintWidget panelAward;

	public AwardHintWidget panelOut;

	public TenSecondsCountDown label10sCountDown;

	public ReadyGo resumeCountdown;

	public ScreenNitro scrNitro;

	public GameObject outNotice;

	public UILabel labelNotice;

	public GameObject noticeGravityInput;

	public GameObject noticeTurnLeft;

	public GameObject noticeTurnRight;

	public UISlider sliderDriftNitro;

	public UISprite spriteDriftNitro_hl;

	public UISprite spriteDriftNitro_l;

	public UISprite spriteDriftNitro_fg;

	public UISprite spriteDrift_bg;

	public TweenAlpha spriteDrift_bg_ta;

	public RaceUI_Button btnExit;

	/// <summary>
	/// Fade-in level of the full-gauge highlight. It may rise past 1, but the value applied to the
	/// sprite is capped.
	/// </summary>
	private float drift_nitro_hight_light_alpha;

	public GameObject showTitlePanel;

	public GameObject controlNitro;

	public UILabel replayLabel;

	public UILabel touchTipLabel;

	/// <summary>
	/// Pulse direction of the touch tip: 0 while fading out, 1 while fading in.
	/// </summary>
	private float touchTipStep;

	/// <summary>
	/// Completed pulses; the tip is hidden once this passes 10.
	/// </summary>
	private int touchTipTimes;

	private RaceUI_ButtonX[] buttons;

	private float showWrongWay;

	private RaceMode raceMode;

	private int showTopSpeed;

	private int lastPressKey;

	private AbstractController n2oController;

	public GameObject countTimePanel;

	public GameObject[] countNum;

	public GameObject winFont;

	public GameObject LoseFont;

	public GameObject btn_N20Fire;

	private UISprite[] nitroFireSprites;

	/// <summary>
	/// Only x is written, so the drift marker always sits at y and z 0.
	/// </summary>
	private Vector3 drift_notro_hight_light_pos = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Starts at -1 so that the first standing seen always counts as a change.
	/// </summary>
	private int standing = -1;

	/// <summary>
	/// One formatted time per lap label, three in all.
	/// </summary>
	private string[] formatedRecords = new string[3];

	public RaceUI_NGUI()
	{
	}

	/// <summary>
	/// An alpha of 147 out of 255 keeps the nitro overlay partly see-through.
	/// </summary>
	public static Color32 color_screen_nitro_red = new Color32(255, 0, 0, 147);

	public static Color32 color_screen_nitro_yellow = new Color32(247, 183, 47, 147);

	public static Color32 color_screen_nitro_white = new Color32(255, 255, 255, 255);
}

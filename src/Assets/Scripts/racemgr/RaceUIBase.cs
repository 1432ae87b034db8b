/*
 * Base race screen that owns the player's input state (steer, brake, input mode), the pause and
 * result windows, and the link to RaceManager. Setup must run before Update, because Update reads
 * raceManager. Each frame, Update adds time to the counter for the active control way, counts down
 * the pause-ad delay, and turns a pending pause flag into raceManager.Pause(). During Ready or
 * Racing it also reads steering, lets the subclass update controls, and moves the next-car meter.
 * Leaving the app or pressing Escape only sets applicationPaused; the pause itself happens in the
 * next Update. Subclasses supply the concrete widgets through the abstract members.
 */
using UnityEngine;
using System.Text;
#pragma warning disable 219


/// <summary>
/// Race UI.
/// </summary>
public abstract class RaceUIBase : AbstractController, ItemSettingWidget.SettingChangedListener, PE_IUserInput {

	public enum InputMode {
		ScreenMode,
		SensorMode
	}

	/// <summary>
	/// Dead zone for the accelerometer x axis; readings within ±0.06 count as no steering.
	/// </summary>
	private const float SENSOR_SENSITIVITY = 0.06f;

	protected RaceManager raceManager;
	protected WMCar watchCar;

	/// <summary>
	/// Set by OnApplicationPause or by Escape, and consumed by the next Update, which then pauses
	/// the race.
	/// </summary>
	protected bool applicationPaused;

    protected InputMode inputMode;
    protected bool brakeKey;
    protected float carSteer;
    protected int carSteerPressed;
    protected int countDownNum;
    protected float showReset;

    /// <summary>
    /// Frame rate in force before the app went to the background; it is restored when the app
    /// returns.
    /// </summary>
    int savedTargetRate;

    AbstractController pauseController;
    AbstractController resultController;
    /// <summary>
    /// Accumulates while ispause is set; once it reaches AdController.instance.PauseDelayTime, the
    /// pause ad is shown and the timer resets.
    /// </summary>
    float delaytime;
    bool ispause;
    public UILabel nextCarMeter;
    /// <summary>
    /// Maximum units per second the next-car meter label may move towards its target x position.
    /// </summary>
    public float meterSpeedMove;
    /// <summary>
    /// Scale from the lateral road-position gap to the meter label's x offset.
    /// </summary>
    public float distanceTimes;
    public static float screenModeTime;
    public static float sensorModeTime;

    public bool BrakeKey {
        get { return brakeKey; }
    }

    public float CarSteer {
        get { return carSteer; }
    }
    public float CarSteerRaw {
        get { return carSteer; }
    }
    public int CarSteerPressed {
        get { return carSteerPressed; }
    }

    protected abstract void ShowInputScreen();

    protected abstract void ShowInputSensor();

    public abstract void ShowShitMessage(StrategyManager.HeroEvent evt);

	public abstract TutorialController ShowHelp ();

	public abstract void StopHelp ();

    public abstract void SuspendHelp();

    public abstract void ContinueHelp();

    public WMCar RacerCar {
        get {
            return watchCar;
        }
    }

    public abstract void NewLap(int lap);

    public abstract void HideRacingWindow();

    public abstract void NitroFire();

    public abstract void SwitchCameraView();

    public abstract void FlashScreen(UIEventListener.VoidDelegate hdlr);
    /// <summary>
    /// 显示插页广告奖励
    /// </summary>
    private void showPauseAd() {
        StartCoroutine(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd02, 0f));
    }

    public void SetIsPause(bool pause) {
        ispause = pause;
    }

    public override void Update() {
        if(raceManager.Status == RaceStatus.Racing) {
            SetModeTime();
        }
        if (ispause)
        {
            // Grows by twice the fixed timestep per frame. With a 0.02 s step and a delay of 2,
            // the ad shows after 50 frames.
            delaytime += 2f * Time.fixedDeltaTime;
            if (delaytime >= AdController.instance.PauseDelayTime)
            {
                ispause = false;
                delaytime = 0f;
                showPauseAd();
            }
        }
        if (applicationPaused) {
            applicationPaused = false;
            raceManager.Pause();
        } else if (raceManager.Status == RaceStatus.Racing ||
            raceManager.Status == RaceStatus.Ready) {

            // Cleared every frame, so a brake request from SoftBrake lasts only until the next
            // Update unless UpdateControls sets it again.
            brakeKey = false;
            if (inputMode == InputMode.SensorMode) {
                InputSensor();
            } else {
                // Screen mode starts from zero steer each frame; a subclass's UpdateControls may
                // set it again.
                carSteer = 0; 
            }
            UpdateControls();
            UpdateBtn_N20Fire();
            UpdateNextCarMeter();
            // Escape counts towards the interstitial via OnPauseRace; the actual pause is done by
            // the next Update through applicationPaused.
            if (Input.GetKeyUp(KeyCode.Escape) && raceManager.Status == RaceStatus.Racing && !raceManager.IsSuspended()) {
                applicationPaused = true;
                OnPauseRace();
			}
        }
    }

    public void SetModeTime()
    {
        // Adds frame time to the counter for whichever control way is active. It runs only while
        // Racing, and RestartRace zeroes both counters.
        if (GameSettings.ControlWay == (int)GameSettings.ControlWayEnum.GRAVITY)
        {
            RaceUI_NGUI.sensorModeTime += UnityEngine.Time.deltaTime;
        }
        if (GameSettings.ControlWay == (int)GameSettings.ControlWayEnum.KEY)
        {
            RaceUI_NGUI.screenModeTime += UnityEngine.Time.deltaTime;
        }
    }

    public virtual void UpdateBtn_N20Fire()
    {

    }

    protected void UpdateNextCarMeter()
    {
        if (raceManager != null && nextCarMeter != null )
        {
            // Defaults to the last index, which also covers the racer not being found; in both
            // cases the meter is hidden.
            int playCarIndex = raceManager.PlayerCount - 1;
            for (int i = 0; i < raceManager.PlayerCount; i++)
            {
                if (raceManager.cars[i] == raceManager.racer)
                {
                    playCarIndex = i;
                    break;
                }
            }
            if (playCarIndex == raceManager.PlayerCount - 1)
            {
                nextCarMeter.gameObject.SetActive(false);
            }
            else
            {
                nextCarMeter.gameObject.SetActive(true);
                // Shows the pass-distance gap to the car at the next index, divided by meterTimes,
                // with one decimal. Distances 150 and 120 with meterTimes 10 give "-3.0m".
                nextCarMeter.text = "-" + ((raceManager.cars[playCarIndex].WayAwareness.passDistance -
                    raceManager.cars[playCarIndex + 1].WayAwareness.passDistance) / AdController.instance.meterTimes).ToString("F1") + "m";

                float distanceX = (raceManager.cars[playCarIndex].WayAwareness.posInfo.left - raceManager.cars[playCarIndex + 1].WayAwareness.posInfo.left) * distanceTimes;
                Vector3 toPos = nextCarMeter.transform.localPosition;
                toPos.x = -distanceX;
                // The target x is the negated lateral gap times distanceTimes. MoveTowards caps
                // each step at meterSpeedMove units per second, so the label slides instead of
                // jumping.
                nextCarMeter.transform.localPosition = Vector3.MoveTowards(nextCarMeter.transform.localPosition, toPos, meterSpeedMove * Time.deltaTime);
            }
        }
        else if(nextCarMeter != null)
            nextCarMeter.gameObject.SetActive(false);
    }

    protected virtual void UpdateControls() {}

    void OnApplicationPause(bool isPause) {
        Debug.Log("OnApplicationPause:" + isPause);
        if (isPause) {
            // Only Idle, Ready, Racing and Resume are flagged, and nothing is flagged when the
            // race is already suspended. Music is stopped right away rather than waiting for
            // Update.
            switch (raceManager.Status) {
                case RaceStatus.Idle:
                case RaceStatus.Ready:
                case RaceStatus.Racing:
                case RaceStatus.Resume:
                    if (!raceManager.IsSuspended()) {
                        applicationPaused = true;
                        raceManager.sound.OnPauseGame();
                        if(RaceManager.IsNormal) {
                            raceManager.sound.StopBackgroundMusic();
                        } else {
                            raceManager.sound.StopPlayBackMusic();
                        }
                    }
                    break;
            }
            // Input is cleared and the frame rate set to 0 on every move to the background,
            // whatever the race status.
            ResetValue();
            savedTargetRate = Application.targetFrameRate;
            Application.targetFrameRate = 0;
        } else {
            Application.targetFrameRate = savedTargetRate;
        }
    }

    protected void SwitchInputMode(InputMode mode, bool force) {
        // A request for the mode already in use is ignored unless force is set, so the input
        // widgets are rebuilt only on a real change or when forced.
        if (!force && mode == inputMode) {
            return;
        }
        inputMode = mode;
        switch (mode) {
            case InputMode.ScreenMode:
                ShowInputScreen();
                break;
            case InputMode.SensorMode:
                ShowInputSensor();
                break;
        }
    }
    
    /// <summary>
    /// 重置玩家车到道路上
    /// </summary>
    public void ResetCar() {
    }

    static int adCounter = 0;
    void OnPauseRace() {
        adCounter++;
        Debug.Log("adCounter:" + adCounter + " = " + adCounter % 3);
        // Every third Escape shows an interstitial (the 3rd, 6th, 9th and so on). The counter is
        // static, so the count carries over between races.
        if (adCounter % 3 == 0) {
            PlatformUtil.Instance.QX_ShowInterstitial();
        }
    }

    public void PauseRace() {

        UMengConstant.CheckFirstPause();

        raceManager.Pause();
        // Starts the pause-ad delay from zero; Update shows the ad when delaytime reaches the
        // configured delay.
        ispause = true;
        delaytime = 0f;
    }

    /// <summary>
    /// 提示未完成比赛时确定退出比赛
    /// </summary>
    public void ShowExitMatch()
    {
        // Fallback text, replaced by the localized strings just below.
        string message = "Retry?";
        string title = "Error";
        title = i18n.GetString(42);
        message = i18n.GetString(213);
        DialogCommonController alert = ComponentConstant.CreateDialog(null, raceManager.raceUI.panelControl, null, title, message, ExitMatchConfirm, null);
        alert.SetDepth(3);
    }
    /// <summary>
    /// 文本消失时弹出比赛终止的提示
    /// </summary>
    public void ShowMatchSuspendView()
    {
        string message = "Retry?";
        string title = "Error";
        message = i18n.GetString(214);
        title = i18n.GetString(42);

        AbstractController parent = this.gameObject.GetComponent<AbstractController>();
        AbstractController dialog = ComponentConstant.CreateAlert(null, parent, title, message, ExitMatchConfirm, ExitMatchConfirm);
    }

    protected void ExitMatchConfirm(GameObject btn)
    {
        SceneConstant.ShowCommonScene(3);
     
    }

    public void ExitRace() {
        // A confirmation dialog appears only for a normal race in award-rank mode; every other
        // case calls ExitReplay directly.
        if (SceneConstant.isAwardRank)
        {
            if (RaceManager.IsNormal)
            {
                ShowExitMatch();
            }
            else
            {
                RaceManager.instance.ExitReplay();
            }
        }
        else
        {
            RaceManager.instance.ExitReplay();
        }
    }

    public void OnSettingBack() {
        HideSettingWindow();
        ShowPauseWindow();
    }

    #region ItemSettingWidget.SettingChangedListener

    public void OnSettingChanged(string key, int val) {
        Debug.Log("OnSettingChanged:" + key + "=" + val);
        if (key.Equals("control_way")) {
        } else if (key.Equals("music_switch")) {
        } else if (key.Equals("sound_switch")) {
        } else if(key.Equals("drive_view")) {
            // Only drive_view acts here; the flag is true when the standard view is selected.
            raceManager.SetCameraView(val == (int)GameSettings.DriveViewEnum.STANDARD, true);
        }
    }

    #endregion

    public void SwitchInputScreen() {
        GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.KEY;
        SwitchInputMode(InputMode.ScreenMode, false);
    }

    public void SwitchInputSensor() {
        GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.GRAVITY;
        SwitchInputMode(InputMode.SensorMode, false);
    }

    public InputMode GetInputMode() {
        return inputMode;
    }

    public void SoftBrake() {
        brakeKey = true;
    }

    public virtual void Setup(RaceManager mgr) {
        raceManager = mgr;
        watchCar = raceManager.GetWatchCar();
    }

    public virtual void ResetValue() {
        brakeKey = false;
        carSteer = 0;
    }

    public virtual void Reset() {

    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void ContinueRace() {
        HidePauseWindow();
        raceManager.Resume();
    }

    /// <summary>
    /// 重新比赛
    /// </summary>
    public void RestartRace() {
        HidePauseWindow();
        // Subclass state is cleared before the manager restarts. Then any pending pause ad is
        // cancelled and both control-way timers are zeroed.
        Reset();
        raceManager.RestartGame();
        SetIsPause(false);
        screenModeTime = 0f;
        sensorModeTime = 0f;
    }

    public virtual void ShowCountDown(int num) {
        countDownNum = num;
    }

    public void ShowSettingWindow() {
    }

    public void HideSettingWindow() {
    }

	public virtual void ShowRacingWindow(bool showGo) {
        // Reapplies the control setting without force, so the input widgets change only if the
        // mode differs.
        UpdateControlWay(false);
	}

    public void UpdateControlWay(bool force) {
        // Any ControlWay value other than KEY or GRAVITY falls back to screen mode.
        InputMode mode = InputMode.ScreenMode;
        switch (GameSettings.ControlWay) {
            case (int)GameSettings.ControlWayEnum.KEY:
                mode = InputMode.ScreenMode;
                break;
            case (int)GameSettings.ControlWayEnum.GRAVITY:
                mode = InputMode.SensorMode;
                break;
        }
        SwitchInputMode(mode, force);
    }

    public virtual void ShowPauseWindow() {
        // Created once and reused. HidePauseWindow removes it and clears the field, so the next
        // call builds a new one.
        if (pauseController == null) {
            pauseController = NewPauseController.Create();
        }
    }

    public void HidePauseWindow() {
        if (pauseController != null) {
            pauseController.Remove();
            pauseController = null;
        }
    }
    /// <summary>
    /// 播放闪屏，闪完之后调用ShowSettlementWindow
    /// </summary>
	public virtual void ShowFinishedWindow() {
        // When the flash ends, FlashScreen calls OnShowFinishedRunning. That method starts the
        // finished-car camera in a normal race and opens the result window from
        // raceManager.registers.
        FlashScreen(OnShowFinishedRunning);
	}
    /// <summary>
    /// 显示排名
    /// </summary>
    public virtual void ShowSettlementWindow() {
        if (resultController == null) {
            resultController = NewResultController.Create(raceManager.registers);
        }
    }

    private void OnShowFinishedRunning(GameObject go) {
        if (RaceManager.IsNormal) {
            raceManager.carCamera.StartFinishedCarObserver();
        }
        ShowSettlementWindow();
    }

    public void HideFinishedWindow() {
        if (resultController != null) {
            resultController.Remove();
            resultController = null;
        }
    }

    private void InputSensor() {
        Vector3 acceleration = Input.acceleration;
        float steer = acceleration.x;
        // Removes the dead zone without a jump at its edge, then multiplies by 3. For example, x =
        // 0.26 becomes 0.2 and gives steer 0.6, while x = 0.04 gives 0.
        if (steer < -SENSOR_SENSITIVITY) {
            steer += SENSOR_SENSITIVITY;
        } else if (steer > SENSOR_SENSITIVITY) {
            steer -= SENSOR_SENSITIVITY;
        } else {
            steer = 0f;
        }
        carSteer = steer * 3f;
    }

    static StringBuilder  tempStr = new StringBuilder();
    /// <summary>
    /// Formats the seconds.
    /// </summary>
    /// <returns>The seconds.</returns>
    /// <param name="i">未使用</param>
    /// <param name="sec100">Sec100.</param>
    public static string FormatSeconds(int i, int sec100) {
        // One static builder is reused and cleared at the start of each call.
        tempStr.Remove(0,tempStr.Length);
        if (sec100 < 0) {
            tempStr.Append("-");
            sec100 = -sec100;
        }
        // sec100 is in hundredths of a second: 12345 gives m = 2, s = 3, c = 45 and the string
        // "02:03.45". Negative values get a leading minus, and minutes above 99 are printed in
        // full.
        int m = sec100 / 6000;
        int s = (sec100 - m * 6000) / 100;
        int c = sec100 % 100;

        if (m > 9)
        {
            tempStr.Append(m);
        }
        else
        {
            tempStr.Append("0");
            tempStr.Append(m);
        }

        tempStr.Append(":");
        if (s > 9) {
            tempStr.Append(s);
        } else {
            tempStr.Append("0");
            tempStr.Append(s);
        }
        tempStr.Append(".");
        if (c > 9) {
            tempStr.Append(c);
        } else {
            tempStr.Append("0");
            tempStr.Append(c);
        }
        return tempStr.ToString();
    }
}

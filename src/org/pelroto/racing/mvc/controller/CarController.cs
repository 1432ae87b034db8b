/*
 * Runs the car garage screen, where the player browses cars, buys, unlocks and upgrades them, then
 * starts a race or leaves. Create keeps one instance: the first call loads the view prefab, and
 * Awake wires the CarView button delegates to this controller before Init runs. Later calls re-run
 * Init and reactivate the object. Purchases go through CarInfo, which calls BuyCarSuccess or
 * UpgradeSuccess back to refresh the view. The static entry and canShowAd fields are set by other
 * screens before Create, and they steer how Init and BackInvoke behave.
 */
using UnityEngine;

public class CarController : AbstractController
{
	private CarView carView;
	private CommonController commonController;
	private bool bIsStart = false;
	/// <summary>
	/// Holds an EntryEnum value stored as an int, so checks cast it back before comparing; it
	/// defaults to main.
	/// </summary>
	public static int entry = (int) EntryEnum.main;
	/// <summary>
	/// Zero means Init shows the menu ad; any other value suppresses one ad, and Init then resets
	/// it to zero.
	/// </summary>
	public static int canShowAd = 0;
	public static int modelid = 0;
	public enum EntryEnum
	{
		main,
		level,
		exam,
		result,
		awardrank
	}
	
	private static  CarController instance;
	/// <summary>
	/// Car to preselect on the next Init; Init clears it after use, so it applies only once.
	/// </summary>
	public static CarInfo upgradeCarInfo = null;
		
	/// <summary>
	/// Awake runs during Instantiate in Create, so carView and its delegates are ready before Init
	/// touches them.
	/// </summary>
	private void Awake () {
		carView = gameObject.GetComponent<CarView>();
		carView.delSelectPrev = SelectPrev;
		carView.delSelectNext = SelectNext;
		carView.delBuyCar = BuyCar;
		carView.delVideoCar = Btn_WatchVideo;
		carView.delCarLock = Btn_PelUnlockCar;
		carView.delChangePaint = ChangePaint;
		carView.delUpgrade = Upgrade;
		carView.delStartGame = StartGame;
		carView.delGotoLevelView = GotoLevelView;
		carView.delBack = Back;
	}
	
	// Use this for initialization
	private void Start() {
		// Start runs after Init, so commonController is already set when it is handed to the view
		// here.
		PushView(this);

        carView.SetNeededController(this, commonController);	
		if((entry == (int)EntryEnum.level)||(entry == (int)EntryEnum.exam))
		{
			UMengConstant.CheckFirstIntoCar();
		}
		
		if(commonController != null)
		{
			commonController.EnableView();
		}
	}

	#region UpgradeButton

	public void SelectPrev(GameObject button) {
        AudioManager.instance.PlayButtonOnClick();
		// Moves the current car selection by one step backward, and the view is then redrawn from
		// the new current car.
		CarInfoManager.ChangeCar(-1);
		carView.UpdateCar();
	}
	
	public void SelectNext(GameObject button) {
        AudioManager.instance.PlayButtonOnClick();
		CarInfoManager.ChangeCar(1);
		carView.UpdateCar();
	}
	
	public void BuyCar(GameObject button) {
		// CarInfo keeps BuyCarSuccess and calls it only after the purchase succeeds; a tap while
		// an earlier purchase is pending does nothing.
		CarInfoManager.GetCurrentCarInfo().UnlockCar(this, BuyCarSuccess);
	}

	public void Btn_PelUnlockCar(GameObject button)
	{
        ToastWidget.Toast (GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(104));
	}

	public void Btn_WatchVideo(GameObject button)
	{
		carView.Btn_VideoPanel(true);
	}

	private void UpgradeMaxSpeed(GameObject obj)
	{
		CarInfoManager.GetCurrentCarInfo().UpgradeCarMaxSpeed(this, BuyCarSuccess);
	}
	
	private void UpgradeAccele(GameObject obj)
	{
		CarInfoManager.GetCurrentCarInfo().UpgradeCarAccele(this, BuyCarSuccess);
	}
	
	public void Upgrade(GameObject obj) {
		// A locked car only gets a toast and is never sent to UpgradeCar.
		if(CarInfoManager.GetCurrentCarInfo().IsLocked)
		{
	        ToastWidget.Toast (GameObject.FindGameObjectWithTag("PanelRoot"),i18n.GetString(104));
		}
		else
		{
			CarInfoManager.GetCurrentCarInfo().UpgradeCar(this, UpgradeSuccess);
		}
	}

	public void BuyCarSuccess(GameObject obj)
	{
		carView.SetUnlockParticle(true);
		// HideParticle is called by its string name, so renaming that method silently stops the
		// particles from turning off.
		Invoke("HideParticle", 1);
		// Refreshes the title bar so it shows the currency left after the purchase.
		carView.titleBar.UpdateData(null);
		carView.UpdateCarInfo();	
		commonController.EnableView();
	}

	void CloseDialog(GameObject obj)
	{
		ComponentConstant.RemoveDialog();
	}
	
	public void ChangePaint(GameObject button) {
		carView.Show4Paint();
	}
	
	public void UpgradeSuccess(GameObject obj)
	{
		carView.SetUpgradeParticle(true);
		Invoke("HideParticle", 1);
		AudioUtil.PlaySoundEffect(carView.soundUpgrade);
		carView.titleBar.UpdateData(null);
		carView.UpdateCarInfo();
		commonController.EnableView();
	}
	
	/// <summary>
	/// Turns off both particle effects, so it serves both the unlock path and the upgrade path.
	/// </summary>
	public void HideParticle()
	{
		carView.SetUpgradeParticle(false);
		carView.SetUnlockParticle(false);
	}
	
	#endregion
	
	#region StartGameButton
	public void StartGame(GameObject button) {
        AudioManager.instance.PlayButtonOnClick();
		// The award-rank path builds the race from AwardRankManager's current entity and skips the
		// CheckLimit gate used by normal levels.
		if(SceneConstant.isAwardRank)
		{
			#region << Hero Info >>
			
			// A locked paint can be previewed but not raced, so the car falls back to paint 0
			// before the race starts.
			if(CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked){
				CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
				carView.UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
			}
			
			AudioUtil.PlaySoundEffect(carView.soundContinue);
			UMengConstant.CheckFirstClickLoading();
			
			LevelInfoMatch au = new LevelInfoMatch(
				63,
				20001,
				AwardRankManager.CurrentEntity.matchId.Value,
				0,
				AwardRankManager.CurrentEntity.GetTrackInfo().Id,
				AwardRankManager.CurrentEntity.trackDir.Value,
				AwardRankManager.CurrentEntity.trackLap.Value,
				(int)EntityAwardRank.GetUserRecode(AwardRankManager.CurrentEntity.matchId.Value));

			// The match info is stored on RaceGhostManager before the race is started, so later
			// screens can read which level was run.
			RaceGhostManager.currentLevelInfo = au;
		
			LevelInfoMatch level = au;
			VehicleInfo heroInfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
			
			RaceGhostManager.StartNornalLevel(
				RaceConfig.GetLevelConfig(
				level,
				heroInfo,
				AwardRankManager.CurrentAIInfo,
				AwardRankManager.CurrentEntity),
			heroInfo,
			AwardRankManager.CurrentAIInfo.aiList.Count + 1,
			true);
			
			#endregion
		}
		else
		{
			// If the selected car does not meet the level's limit, the view switches to a suitable
			// car and the race is not started on this tap.
			if(carView.CheckLimit())
			{
				carView.ChangeToLimitCar(null);
				return;
			}
			
			StartGameInvoke();
		}
	}
	
	protected void StartGameInvoke() {
		if(CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked){
			CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
			carView.UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
		}
		
		AudioUtil.PlaySoundEffect(carView.soundContinue);
		UMengConstant.CheckFirstClickLoading();
		
		// Stores the selected level on RaceGhostManager and uses it here for the AI list and the
		// race config.
		LevelInfo li = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
		AIInfo[] aiInfoArray = AIInfoManager.GetAIInfosByLevelId(li.Id);
		VehicleInfo heroInfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
		
		RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(li, heroInfo), heroInfo, aiInfoArray.Length + 1, true);
	}
	#endregion
	
	public void Init(CommonController controller) {
		commonController = controller;
		// Selects the car another screen asked for, then clears the request so a later Init does
		// not select it again.
		if (upgradeCarInfo != null) {
			CarInfoManager.ChangeCarById(upgradeCarInfo.Id);
			upgradeCarInfo = null;
		}

		if (commonController) {
			commonController.ShowOperateView();
		}
		
		carView.carShowWidget = commonController.carShowWidget;
        // On entry after a failed result, the 3D car model is hidden.
        if (carView.IsResultFailEntry) {
			carView.carShowWidget.carView.SetActive(false);
        }
		
		if(0 == canShowAd)
		{
			ShowAd(1);
		}
		else
		{
			canShowAd = 0;
		}
		// Redraws the car last, after the preselection above has changed the current car.
		carView.UpdateCar();
	}

	public void ShowAd(int id)
	{
		if(id == 1)
		{
		    StartCoroutine(
	             AdTool.ShowAdAndVideoDelay(
	                      AdTool.AdShowType.TableScreenAd01,
	                      AdController.instance.MenuDelayTime
	             )
	         );
		}
		else if(id == 2)
		{
			
		}
	}
	
	public  override void Back(GameObject button) 
	{
		// If either shop panel sits at its slide-in offset, it is treated as open; Back then only
		// closes the panels and does not ask to quit.
		if((carView.titleBar.panelN2OShop.positionOffSetIn
			==
			carView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset)
			||
			(carView.titleBar.panelCoinShop.positionOffSetIn
			==
			carView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset))
		{
			carView.titleBar.HideAllPanels();
			
			return;
		}
		
		// With no shop panel open, Back asks for confirmation, and confirming quits the
		// application.
		ComponentConstant.CreateDialog(
			null, 
			this, 
			i18n.GetString(68),
			i18n.GetString(274), 
			ConfirmExit,
			null);

	}
	
	public void ConfirmExit(GameObject button) {
		Application.Quit();
	}
	
	protected void BackInvoke() {
		// A recorded previous scene takes priority; otherwise the result entry picks the scene by
		// the level's chapter, and any other entry loads MainScene.
		if (SceneConstant.SceneLast != -1) {
			SceneConstant.ReplaceScene(this, 1, SceneConstant.SceneLast);
		} else if (EntryEnum.result == (EntryEnum)entry) {
			if(LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
			{
				SceneConstant.ReplaceScene(this, 1, 2);
			}
			else
			{
				SceneConstant.ReplaceScene(this, 1, 0);
			}
		} else {
			Application.LoadLevel("MainScene");
		}
	}
	
	private void GotoLevelView(GameObject button) {
        AudioManager.instance.PlayButtonOnClick();
		// Applies the same locked-paint fallback as the race start, so the car never leaves this
		// screen wearing a locked paint.
		if(CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked){
			CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
			carView.UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
		}
		SceneConstant.ReplaceScene(this, 1, 0);
	}
	
	public static void Create(CommonController commonController) {
		// The static instance keeps one garage object alive; later calls reuse it, resume the view
		// and reactivate it instead of loading the prefab again.
		if (instance == null) {
			GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewCar"));
			instance = obj.GetComponent<CarController>();
			instance.Init(commonController);
		} else {
			instance.Init(commonController);
			instance.carView.Resume();
			instance.gameObject.SetActive(true);
		}
	}
}

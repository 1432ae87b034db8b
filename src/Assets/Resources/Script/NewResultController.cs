/*
 * Builds and runs the post-race result screen. Create instantiates the result prefab, and Init
 * finds the hero's register among all racers. AnalyzeResult then sends analytics events, decides
 * pass, medals and records, and passes the outcome to NewResultView. Awake binds the view's button
 * delegates to the handlers here, which load a common scene or restart the race. A retry in
 * chapter 9 goes through BuyInfoModel.Buy unless the player has free time, and RetrySuccess then
 * removes the shown car models and this controller before restarting.
 */
using UnityEngine;
public class NewResultController : AbstractController
{
    /// <summary>
    /// Fetched in Awake, which Unity runs while Create instantiates the prefab, so it is already
    /// set when Init reaches AnalyzeResult and UpdateResult.
    /// </summary>
    private NewResultView resultView;
    private RaceRegister[] registers;
    /// <summary>
    /// Register whose vehicle.isHero is true; if several match, the last one in the array is kept,
    /// and if none match it stays null.
    /// </summary>
    private RaceRegister hero;
    private bool isPass;
    private int medalCount;
    private CarInfo carInfo;
    private UIEventListener.VoidDelegate delBack;
    /// <summary>
    /// Static, so it keeps counting Continue presses across every result screen created while the
    /// app runs.
    /// </summary>
    private static int adCounter = 0;

    private void Awake()
    {
        resultView = GetComponent<NewResultView>();
        resultView.delBackToCarView = BackToCarView;
        resultView.delRetry = Retry;
        resultView.delContinue = Continue;
        resultView.delReturnToLevel = ReturnToLevel;
        resultView.delViewOnline = ShowOnlineView;
    }
    void Start()
    {
        PushView(this);
    }
    private void BackToCarView(GameObject button)
    {
        SceneConstant.ShowCommonScene(1);
    }
    private void Continue(GameObject button)
    {
        // Continue sets canShowAd to 1 before loading the same common scene (1) that BackToCarView
        // loads.
        adCounter++;
        CommonController.canShowAd = 1;
        SceneConstant.ShowCommonScene(1);
    }
    private void ReturnToLevel(GameObject btn)
    {
        SceneConstant.ShowCommonScene(0);
    }
    
    private void RetrySuccess(string msg)
    {
        // Each displayed model is destroyed and its reference nulled, so later null checks on
        // showCar see it as gone.
        if (resultView.showCar.carmodel != null)
        {
            Destroy(resultView.showCar.carmodel);
            resultView.showCar.carmodel = null;
        }
        if (resultView.showCar.newbtnmodel != null)
        {
            Destroy(resultView.showCar.newbtnmodel);
            resultView.showCar.newbtnmodel = null;
        }
        for (int i = 0; i < resultView.showCar.carThreeModel.Length; i++)
        {
            if (resultView.showCar.carThreeModel[i] != null)
            {
                Destroy(resultView.showCar.carThreeModel[i]);
                resultView.showCar.carThreeModel[i] = null;
            }
        }
        
        // Unity defers Destroy of the GameObject to the end of the frame, so the BuyExam and
        // RestartRace calls below still run in this call.
        Remove();
        Destroy(gameObject);
        // Only the free-time path in Retry passes "11"; a purchase callback message or any other
        // value re-buys the exam for chapter 9.
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9 && msg != "11")//doGameStart没有保存BuyInfo的值，故重玩会恢复成之前的值
        {
            LevelInfoManager.BuyExam(LevelInfoManager.GetSelectedLevelInfo().Id);
        }
        RaceManager.instance.raceUI.RestartRace();
    }
    private void Retry(GameObject button)
    {
        // Chapter 9 retries are either free (IsFreeTime == 1) or paid, with the buy type chosen by
        // whether the player won this race; RetrySuccess is the purchase callback.
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
            if (PlayerInfoData.IsFreeTime == 1)
            {
                RetrySuccess("11");
            }
            else
            {
                // Stays null when no NewBtnCarModelManager exists in the scene, and is passed to
                // Buy that way.
                AbstractController ac = null;
                if (FindObjectOfType<NewBtnCarModelManager>() != null)
                {
                    ac = FindObjectOfType<NewBtnCarModelManager>();
                }
                if (resultView.IsCurrentWin)
                {
                    BuyInfoModel.Buy(LevelInfoManager.GetSelectedLevelInfo().TicketInfo.BuyInfo, BuyType.EXAM_SUCCESS_RETRY, LevelInfoManager.GetSelectedLevelInfo().Id, ac, RetrySuccess, null);
                }
                else
                {
                    BuyInfoModel.Buy(LevelInfoManager.GetSelectedLevelInfo().TicketInfo.BuyInfo, BuyType.EXAM_FAILED_RETRY, LevelInfoManager.GetSelectedLevelInfo().Id, ac, RetrySuccess, null);
                }
            }
        }
        else
        {
            RetrySuccess(null);
        }
    }
    private void NextLevel(GameObject btn)
    {
        // When the next Id is the first level of the exam chapter, the regular levels have run out
        // and play returns to scene 0; for example, selected Id 40 with exam start 41 goes back to
        // scene 0.
        if (LevelInfoManager.GetSelectedLevelInfo().Id + 1 == LevelInfoManager.GetExamChapter().LevelInfos[0].Id)
        {
            SceneConstant.ShowCommonScene(0);
        }
        else
        {
            LevelInfoManager.SetSelectedLevelInfo(LevelInfoManager.GetSelectedLevelInfo().Id + 1);
            LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
            // The player is rebuilt from the current car and hero settings; the racer count passed
            // below is the AI count plus one for the player.
            VehicleInfo playerVehicleInfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
            AIInfo[] aiInfos = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);
            RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(levelInfo, playerVehicleInfo), playerVehicleInfo, aiInfos.Length + 1, true);
        }
    }
    public override void Back(GameObject button)
    {
        delBack(button);
    }
    
    /// <summary>
    /// Loads the result prefab from Resources, runs Init with all registers, and returns the
    /// controller typed as AbstractController.
    /// </summary>
    public static AbstractController Create(RaceRegister[] registers)
    {
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/NewViewResult"));
       NewResultController newResultController = go.GetComponent<NewResultController>();
        newResultController.Init(registers);
        return newResultController;
    }
    
    private void Init(RaceRegister[] registers)
    {
        this.registers = registers;
        for (int i = 0; i < this.registers.Length; i++)
        {
            RaceRegister raceRegister = registers[i];
            if (raceRegister.vehicle.isHero)
            {
                hero = raceRegister;
                carInfo = raceRegister.vehicle.carInfo;
            }
        }
        
        AnalyzeResult();
    }
    public AudioClip resultAudio;
    public AudioClip winAudio;
    public AudioClip loseAudio;
    public AudioClip starAudio;
    protected void PlayStarSound()
    {
       NGUITools.PlaySound(starAudio, NGUITools.soundVolume);
    }
    void UpdateResultUMeng()
    {
        LevelInfo li = LevelInfoManager.GetSelectedLevelInfo();

        if (li.ChapterId == ChapterInfoData.CPT_EXAM || li.ChapterId == ChapterInfoData.CPT_1)//每关或每个考试每种FPS，只记录一次
        {
            string level_id = "FPSR" + li.GID;
            // A PlayerPrefs flag keyed by GID makes each level's FPS report go out once per device
            // storage.
            if (PlayerPrefs.GetInt(level_id, 0) == 0)
            {
                PlayerPrefs.SetInt(level_id, 1);
                UMengConstant.OnEvent("FPSR", string.Format("{0}_FPS_{1}_{2}", li.GID, UMengConstant.FormatFPS(FPSCounter2.minimumFPS, FPSCounter2.averageFPS), QualityManager.GetQualityLevel()));
            }
        }
        // The global FPS comparison event is sent once, guarded by its own "FPSC" flag.
        if (PlayerPrefs.GetInt("FPSC", 0) == 0)
        {
            PlayerPrefs.SetInt("FPSC", 1);
            UMengConstant.OnEvent("FPSC", string.Format("FPS_{0}_{1}_{2}", UMengConstant.FormatFPS(QualityManager.minimumFPS, QualityManager.averageFPS), UMengConstant.FormatFPS(FPSCounter2.minimumFPS, FPSCounter2.averageFPS), QualityManager.GetQualityLevel()));
        }
    }

    float savedRateTime = 0;//保存评分时间
    void OnApplicationPause(bool isPause)
    {
        //on getting focus back more than 10 seconds after the rating was opened, consider rated
        if (savedRateTime > 0 && isPause == false && Time.realtimeSinceStartup - savedRateTime > 10)
        {
            GameSettings.IsRated = 1;
        }
    }

    void AnalyzeResult()
    {
        UpdateResultUMeng();
        LevelInfo li = LevelInfoManager.GetSelectedLevelInfo();
        // Counts above 10 are bucketed as "10", others zero-padded to two digits; for example, 7
        // N2O fires sends "{GID}_N2_07".
        if (hero.TotalN2OFireCount > 10)
        {
            UMengConstant.OnEvent("Tool", string.Format("{0}_N2_{1}", li.GID, "10"));
        }
        else
        {
            UMengConstant.OnEvent("Tool", string.Format("{0}_N2_{1}", li.GID, string.Format("{0:D2}", hero.TotalN2OFireCount)));
        }
        if (hero.TotalCrashRoadCount > 10)
        {
            UMengConstant.OnEvent("Crash", string.Format("{0}_Crash_{1}", li.GID, "10"));
        }
        else
        {
            UMengConstant.OnEvent("Crash", string.Format("{0}_Crash_{1}", li.GID, string.Format("{0:D2}", hero.TotalCrashRoadCount)));
        }

        // Only ControlWay 0 or 1 and DriveView 0 or 1 send an event; other values send none.
        if (GameSettings.ControlWay == 0)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_GS", li.GID));
        }
        else if (GameSettings.ControlWay == 1)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_TS", li.GID));
        }

        if (GameSettings.DriveView == 0)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_Near", li.GID));
        }
        else if (GameSettings.DriveView == 1)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_Far", li.GID));
        }
        // Normal races get full pass, medal and record handling; award-rank races only check for a
        // new best time.
        if (!SceneConstant.isAwardRank)
        {
            // These run before the pass check, so they happen on a loss as well.
            GameSettings.MaxRaceLevelPassed = li.GID;
            LevelInfoManager.UseExam(li.Id);
            bool isPass = false;
            bool getMedal = false;
            int medalCount = 0;
            switch (li.RaceType.Id)
            {
                // standing is zero-based, so standing < 3 means the top three pass; medals are 3 -
                // standing, so first (0) gets 3 and third (2) gets 1. Medals count only below the
                // exam chapter, and getMedal is set only when UnlockStars is 0.
                case RaceType.LapTrack:
                    if (hero.standing < 3)
                    {
                        isPass = true;
                        if (li.ChapterId < ChapterInfoData.CPT_EXAM)
                        {
                            medalCount = 3 - hero.standing;//名次与勋章编号刚好相反
                            if (li.UnlockStars == 0)
                            {
                                getMedal = true;
                            }
                        }
                    }
                    break;
                case RaceType.MultiLapLimited:
                    // Requires a finished race and standing 0 or 1, which gives 3 or 2 medals.
                    if (hero.finishedStatus == (int)RaceFinishedStatus.Finished && hero.standing < 2)
                    {
                        isPass = true;
                        if (li.ChapterId < ChapterInfoData.CPT_EXAM)
                        {
                            medalCount = 3 - hero.standing;//名次与勋章编号刚好相反
                            if (li.UnlockStars == 0)
                            {
                                getMedal = true;
                            }
                        }
                    }
                    break;
                case RaceType.CountDown:
                    if (hero.finishedStatus == (int)RaceFinishedStatus.Finished)
                    {
                        isPass = true;
                        if (li.ChapterId < ChapterInfoData.CPT_EXAM)
                        {
                            // With TimeLimitPassStandard {60, 90}, a time of 55 earns 3 medals, 75
                            // earns 2 and 100 earns 1.
                            medalCount = hero.totalTime < li.TimeLimitPassStandard[0] ? 3 : hero.totalTime < li.TimeLimitPassStandard[1] ? 2 : 1;
                            if (li.UnlockStars == 0)
                            {
                                getMedal = true;
                            }
                        }
                    }
                    break;
            }

            // The exam chapter and chapter 10 accept only first place; this overrides isPass but
            // leaves medalCount and getMedal as computed.
            if (li.ChapterId == ChapterInfoData.CPT_EXAM || li.ChapterId == 10)
            {
                if (hero.standing != 0)
                {
                    isPass = false;
                }
            }

            float recordTime = li.RecordTime;
            if (isPass)
            {
                // A record of zero or less means none is stored yet, so any passing time is saved;
                // otherwise only a faster time replaces it.
                if (recordTime <= 0 || hero.totalTime < recordTime)
                {
                    li.SaveRecord(hero);
                }
            }
            // The view receives a one-based rank (standing + 1).
            resultView.UpdateResult(isPass, hero.standing + 1, hero, registers, getMedal, medalCount);
            if (isPass)
            {
                // After a pass, the exam or level Id is stored for the online view before
                // UpdateAll.
                if (li.ChapterId == ChapterInfoData.CPT_EXAM)
                {
                    ViewOnline.CurrentExam = li.Id;
                }
                else if (li.ChapterId < ChapterInfoData.CPT_EXAM)
                {
                    ViewOnline.CurrentLevel = li.Id;
                }
                OnlineController.Instance.UpdateAll();
            }
        }
        else
        {
            bool isPassNew = false;
            float recordTime = li.RecordTime;
            // A zero total time never counts as a new best; medals are off and no record is saved
            // on this path.
            if (hero.totalTime > 0 && (recordTime <= 0 || hero.totalTime < recordTime))
            {
                isPassNew = true;
            }
            resultView.UpdateResult(isPassNew, hero.standing + 1, hero, registers, false, 0);
        }
    }
    void RateGame(GameObject go)
    {
    }
    void ShowOnlineView(GameObject go)
    {
        LevelInfo li = LevelInfoManager.GetSelectedLevelInfo();
        // The exam tab opens with the stored CurrentLevel and the selected exam; otherwise the
        // level tab opens with the selected level and the stored CurrentExam.
        if (li.ChapterId == ChapterInfoData.CPT_EXAM)
        {
            ViewOnline.Show(null, resultView.parentPan,ViewOnline.TabEnum.Exam, ViewOnline.CurrentLevel, LevelInfoManager.GetSelectedLevelInfo().Id);
        }
        else
        {
            ViewOnline.Show(null, resultView.parentPan, ViewOnline.TabEnum.Level, LevelInfoManager.GetSelectedLevelInfo().Id, ViewOnline.CurrentExam);
        }
    }
    public override void Update()
    {
        base.Update();
    }
}

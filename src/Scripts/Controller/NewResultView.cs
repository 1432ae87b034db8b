/*
 * Drives the end-of-race results screen, with UpdateResult as its single entry point. UpdateResult
 * reads the selected level and the race registers, credits coins, skill points and N2O, and fills
 * the lap, total and standings labels. It then either hands the screen to GradeResult or starts a
 * chain of Invoke-timed reveal steps. In award-rank mode it instead captures the hero's N2O and
 * crash counts and any new best time, then uploads them and the record file through
 * OnlineController, showing btnShowBenefit again when that chain ends or is cancelled. Fields such
 * as starsCount, needShowBenefit, needShowLevelUp, savedRecordTime and totalRewardCoins are
 * written by UpdateResult and read later by the animation steps, ShowOnlineButton and
 * Btn_DoubleReward, so UpdateResult has to run first.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 关卡结果界面
/// </summary>
public class NewResultView : AbstractView
{
    private const int TOTAL_COST_TIME = 400;
    /// <summary>
    /// Fetched from the same GameObject in Awake. UpdateResult calls Init on it for an exam win
    /// outside award rank and then stops; in every other case it calls ShowContainer and builds its
    /// own layout.
    /// </summary>
    private GradeResult gradeResult;

    public GameObject parentPan;

    public UISprite mask;
    public UISprite textRecord;
    public UILabel labelTitle;
    public UILabel labelTime;

    public GameObject panelStar;
    public UISprite[] stars;
    public UISprite imgPass;

    public GameObject panelResult;
    public GameObject panelResultLeft;
    public GameObject[] widgetResults;
    public UILabel[] labelPlayerIndex;
    public UILabel[] labelPlayerNames;
    public UILabel[] labelPlayerCarNames;
    public UILabel[] labelTimes;
    public UISprite[] imgCarClass;

    public GameObject panelResultRight;
    public GameObject[] widgetLabelLap;
    public UILabel[] labelLap1;
    public UILabel[] labelLap2;
    public UILabel[] labelLap3;
    public GameObject widgetLabelTotal;
    public UILabel labelTotal;
    public UILabel labelTotalTime;
    public UILabel labelTotalRecord;
    /// <summary>
    /// One flag per benefit row: index 0 is the first pass, 1 the star reward and 2 the record
    /// reward. UpdateResult clears 0 when the level was passed before and 2 when no record was set.
    /// StartAnimationBenefit skips cleared rows, and the reward totals leave them out.
    /// </summary>
    public bool[] needShowBenefit = new bool[] { true, true, true };

    public GameObject widgetLapMode;
    public UILabel[] labelLapMode;

    public GameObject panelBenefit;

    public UILabel labelHint;

    /// <summary>
    /// Set by UpdateResult on a normal win. It is true only when the player's archive rank changed
    /// during this race, and it decides whether AnimationLevelUp gets scheduled.
    /// </summary>
    public bool needShowLevelUp;
    public UILabel labelLevelUp;

    public GameObject panelSuccessButtons;
    public LabelButtonWidget btnShowBenefit;

    public GameObject panelButtons;
    public LabelButtonWidget btnContinue;
    public LabelButtonWidget btnRetry;
    public LabelButtonWidget btnUpload;
    public LabelButtonWidget btnVideoN20;

    public GameObject panelButtons_normal;
    public LabelButtonWidget btnContinue_normal;
    public LabelButtonWidget btnRetry_normal;
    public LabelButtonWidget btnUpload_normal;
    public LabelButtonWidget btnVideoN20_normal;

    public GameObject widgetRegularBenefit;
    public DrawerAnimationWidget[] widgetBenefit;
    public DrawerAnimationWidget widgetBarge;
    public UILabel[] labelBenefitTitle;
    public UISprite[] imgBenefitBarge;
    public UILabel[] labelBenefitCoin;
    public UILabel[] labelBenefitSkillPoint;
    public UISprite imgHint;
    public UISprite imgBargeLargeBackground;
    public UISprite imgBargeLargeForeground;
    public UILabel labelBenefitHint;
    public UILabel labelBenefitSkillPointGet;
    public UILabel labelArchive;

    public GameObject widgetExamBenefit;
    public UILabel labelExamArchive;
    public UISprite imgArchive;
    public UISprite imgExamBargeBackground;
    public UISprite imgExamBargeForeground;

    public AudioClip soundStar;

    /// <summary>
    /// Button callbacks supplied from outside. Awake passes the values delRetry and delContinue
    /// hold at that moment to the buttons, so assigning those fields after Awake does not rewire
    /// them. delViewOnline and delBackToCarView are read only at click time and must be non-null by
    /// then.
    /// </summary>
    public UIEventListener.VoidDelegate delShowBenefit;
    public UIEventListener.VoidDelegate delUpload;
    public UIEventListener.VoidDelegate delReturnToLevel;
    public UIEventListener.VoidDelegate delContinue;
    public UIEventListener.VoidDelegate delRetry;
    public UIEventListener.VoidDelegate delBackToCarView;
    public UIEventListener.VoidDelegate delViewOnline;

    /// <summary>
    /// Stars earned this race, copied from the star argument on a normal win and otherwise left at
    /// 0. StartAnimationResult and the AnimationStar steps stop the star reveal after this many
    /// stars.
    /// </summary>
    private int starsCount = 0;

    public UILabel labelLoseTop;
    public UILabel labelLoseBottom;

    public UILabel labelOnline;

    public UISprite imgMatchEnd;
    public GameObject panWaiting;
    public UILabel labelWaiting;

    /// <summary>
    /// Pure lap-sum time of an award-rank race, set only when it beats the stored record.
    /// DoUploadMatchRecode sends it, and OnRequestCallback saves it locally once the server accepts
    /// it.
    /// </summary>
    private float newRecodeTime;

    /// <summary>
    /// Hero totals captured in award-rank mode. They are sent with the record upload and stored
    /// with the local record.
    /// </summary>
    private int n2oCount;

    private int crashCount;

    /// <summary>
    /// Path returned by the server in OnRequestCallback. It is kept so that DoUploadMatchFile can
    /// resend the same file on retry.
    /// </summary>
    private string recordPath;

    /// <summary>
    /// Marks a new award-rank record whose upload waits for the info dialog. InputDialogConfirm
    /// starts the upload when this is set.
    /// </summary>
    private bool needUpload;

    private int costedTime;

    /// <summary>
    /// Car id suggested after a loss, which is the hero's car id plus one.
    /// BackToCarViewForBetterCar reads it.
    /// </summary>
    private int betterCarId;

    /// <summary>
    /// Outcome of the latest UpdateResult call. AnimationResultBotton and ShowOnlineButton read it.
    /// </summary>
    private bool isCurrentWin;
    public bool IsCurrentWin
    {
        get { return isCurrentWin; }
    }

    /// <summary>
    /// The level's RecordTime as it was before UpdateResult overwrote it with this race's time.
    /// This lets ShowOnlineButton compare the new time with the old one.
    /// </summary>
    private float savedRecordTime;

    /// <summary>
    /// Archive rank snapshot taken before any rewards are credited. AnimationBenefitBotton compares
    /// it with the rank current at that point.
    /// </summary>
    private ArchiveInfo oldArchiveInfo;

    public UISprite spriteNewRecord;
    public UISprite spriteFirstPass;

    /// <summary>
    /// Wires the exam button set and the normal button set to the same handlers and sets their
    /// localized labels. In award-rank mode btnShowBenefit gets the continue label, because
    /// ShowPanelBenefit then leaves the screen instead of showing benefits.
    /// </summary>
    void Awake()
    {
        gradeResult = GetComponent<GradeResult>();
        btnRetry.SetDelegate(delRetry);
        btnRetry_normal.SetDelegate(delRetry);
        btnRetry.SetLabel(i18n.GetString(i18n._154_RETRY));
        btnContinue.SetDelegate(delContinue);
        btnContinue_normal.SetDelegate(delContinue);
        btnVideoN20.SetDelegate(Btn_ShowVideoN20);
        btnVideoN20_normal.SetDelegate(Btn_ShowVideoN20);
        btnShowBenefit.SetDelegate(ShowPanelBenefit);
        btnContinue.SetLabel(i18n.GetString(i18n._1_HOME));

        if (SceneConstant.isAwardRank)
        {
            btnShowBenefit.SetLabel(i18n.GetString(i18n._0_CON));
        }
        else
        {
            btnShowBenefit.SetLabel(i18n.GetString(i18n._131_BENEFIT));
        }

        // The record sprites take their sprite names from localized strings. The atlas therefore
        // needs a sprite whose name matches each language's string.
        spriteFirstPass.spriteName = i18n.GetString(i18n._640_FirstPass);
        spriteNewRecord.spriteName = i18n.GetString(i18n._641_NewRecord);

        if (i18n.CurrentLanguage != SystemLanguage.Afrikaans)
        {
        }
    }

    /// <summary>
    /// Plays a rewarded video and passes a callback that grants 3 N2O, reports the grant unless
    /// either ControllerTool debug flag is on, and shows a reward toast. The toast is parented to
    /// the parent of NewBtnCarModelManager's panelroot when such an object exists in the scene, and
    /// to null otherwise.
    /// </summary>
    public void Btn_ShowVideoN20(GameObject obj)
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd18, LevelInfoManager.GetSelectedLevelInfo().Id,()=> {

            GameObject toastParent = null;
            if (FindObjectOfType<NewBtnCarModelManager>() != null)
            {
                toastParent = FindObjectOfType<NewBtnCarModelManager>().panelroot.transform.parent.gameObject;
            }
            GameSettings.AddCountN2O(3);
            if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
            {
                MeldaLio.getGoods("N20", 3, 7, LevelInfoManager.GetSelectedLevelInfo().Id);
            }
            RewardToastManager.RewardToast(1, 3, toastParent);

        }, null);
    }

    /// <summary>
    /// Runs once after Awake and passes the selected level's GID to the CheckFirstEndRace helper.
    /// </summary>
    void Start()
    {
        UMengConstant.CheckFirstEndRace(LevelInfoManager.GetSelectedLevelInfo().GID);
    }

    /// <summary>
    /// Writes info as one line to the file called name under path, joining the two with a double
    /// slash. An existing file gets the line appended; a missing file is created first. The writer
    /// is closed at the end of each call, so every call reopens the file.
    /// </summary>
    private void CreateFile(string path, string name, string info)
    {
        //文件流信息
        StreamWriter sw;
        FileInfo file = new FileInfo(path + "//" + name);
        if (!file.Exists)
        {
            //如果此文件不存在则创建
            sw = file.CreateText();
        }
        else
        {
            //如果此文件存在则打开
            sw = file.AppendText();
        }

        //以行的形式写入信息
        sw.WriteLine(info);
        //关闭流
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// Starts the timed reveal: stars first when any were earned, then the left panel, the right
    /// panel and the buttons. The steps are chained through Invoke by method name, so renaming any
    /// AnimationStar or AnimationResult method silently breaks the chain. Example with starsCount
    /// 2: star 1 at 0.5 s, star 2 at 1.0 s, left at 1.5 s, right at 2.5 s and buttons at 3.5 s.
    /// </summary>
    private void StartAnimationResult()
    {
        panelResult.SetActive(true);
        // Award-rank results hide the star panel, so the star steps are skipped.
        if (SceneConstant.isAwardRank)
        {
            Invoke("AnimationResultLeft", 0.5f);
        }
        else
        {
            if (starsCount == 0)
            {
                Invoke("AnimationResultLeft", 0.5f);
            }
            else
            {
                Invoke("AnimationStar1", 0.5f);
            }
        }
    }

    /// <summary>
    /// 显示星星
    /// </summary>
    protected void AnimationStar1()
    {
        stars[0].gameObject.SetActive(true);
        NGUITools.PlaySound(soundStar, NGUITools.soundVolume);
        // A starsCount of 1 ends the star reveal here. Any other value goes on to the second star.
        if (starsCount == 1)
        {
            Invoke("AnimationResultLeft", 0.5f);
        }
        else
        {
            Invoke("AnimationStar2", 0.5f);
        }
    }

    /// <summary>
    /// 显示星星
    /// </summary>
    protected void AnimationStar2()
    {
        stars[1].gameObject.SetActive(true);
        NGUITools.PlaySound(soundStar, NGUITools.soundVolume);
        // A starsCount of 2 ends the star reveal here. Higher values go on to the third star,
        // which always leads to the left panel.
        if (starsCount == 2)
        {
            Invoke("AnimationResultLeft", 0.5f);
        }
        else
        {
            Invoke("AnimationStar3", 0.5f);
        }
    }

    /// <summary>
    /// 显示星星
    /// </summary>
    protected void AnimationStar3()
    {
        stars[2].gameObject.SetActive(true); NGUITools.PlaySound(soundStar, NGUITools.soundVolume);
        Invoke("AnimationResultLeft", 0.5f);
    }

    /// <summary>
    /// 显示左面
    /// </summary>
    protected void AnimationResultLeft()
    {
        // Each panel step waits one second before starting the next.
        panelResultLeft.SetActive(true);
        Invoke("AnimationResultRight", 1);
    }

    /// <summary>
    /// 显示右面
    /// </summary>
    protected void AnimationResultRight()
    {
        panelResultRight.SetActive(true);
        Invoke("AnimationResultBotton", 1);
    }

    /// <summary>
    /// 显示底部
    /// </summary>
    protected void AnimationResultBotton()
    {
        // Winners and award-rank players get the success panel, which holds btnShowBenefit. Losers
        // get the exam or the normal button set depending on the chapter, and the exam set also
        // has its Continue highlight switched off.
        if (SceneConstant.isAwardRank)
        {
            panelSuccessButtons.SetActive(true);
        }
        else if (isCurrentWin)
        {
            panelSuccessButtons.SetActive(true);
        }
        else
        {
            if (LevelInfoManager.GetSelectedLevelInfo().ChapterId != ChapterInfoData.CPT_EXAM)
            {
                panelButtons_normal.SetActive(true);
                panelButtons.SetActive(false);
            }
            else
            {
                panelButtons.SetActive(true);
                panelButtons_normal.SetActive(false);
                btnContinue.imgFG.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Offers the online view only when all of these hold: the player won, the new RecordTime beats
    /// savedRecordTime or no time was saved (savedRecordTime &lt;= 0), and the user is not on the
    /// black list. Example: a saved time of 62.5 and a new time of 60.1 qualify. When it applies,
    /// the upload buttons are rebound to ShowOnlineView and take the highlight from Continue.
    /// </summary>
    private void ShowOnlineButton()
    {
        float recordTime = LevelInfoManager.GetSelectedLevelInfo().RecordTime;
        // This local needUpload hides the field of the same name and leaves that field unchanged.
        bool needUpload = savedRecordTime <= 0 || recordTime < savedRecordTime;
        if (isCurrentWin && needUpload && !OnlineSettings.IsBlackUser())
        {
            labelLoseTop.cachedGameObject.SetActive(false);
            labelLoseBottom.cachedGameObject.SetActive(false);
            labelOnline.text = i18n.GetString(i18n._153_UPLOAD);
            labelOnline.cachedGameObject.SetActive(true);
            btnUpload.gameObject.SetActive(true);
            btnUpload_normal.gameObject.SetActive(true);

            btnUpload.imgFG.gameObject.SetActive(true);
            btnContinue.imgFG.gameObject.SetActive(false);

            btnUpload.SetDelegate(ShowOnlineView);
            btnUpload_normal.SetDelegate(ShowOnlineView);
        }
    }

    /// <summary>
    /// Moves the highlight back to Continue, then hands the click to delViewOnline.
    /// </summary>
    private void ShowOnlineView(GameObject go)
    {
        btnUpload.imgFG.gameObject.SetActive(false);
        btnContinue.imgFG.gameObject.SetActive(true);
        delViewOnline(go);
    }

    /// <summary>
    /// Retry handler of OnUploadCallback's error dialog. It shows the waiting panel again and
    /// resends the file at recordPath, with the result going back to OnUploadCallback.
    /// </summary>
    private void DoUploadMatchFile(GameObject go)
    {
        panWaiting.gameObject.SetActive(true);
        labelWaiting.text = i18n.GetString(i18n._236_UPLOADING) + "...";
        OnlineController.Instance.UploadRecodeFile(OnUploadCallback, recordPath);
    }

    /// <summary>
    /// Cancel handler of every upload error dialog. It reveals btnShowBenefit, which UpdateResult
    /// hid on a new award-rank record, so the player can still leave the screen.
    /// </summary>
    private void DoCancelMatch(GameObject go)
    {
        btnShowBenefit.Show();
    }

    /// <summary>
    /// Final step of the upload chain. The waiting panel is hidden first. A nonzero error opens a
    /// dialog whose retry runs DoUploadMatchFile and whose cancel runs DoCancelMatch; success
    /// reveals btnShowBenefit directly.
    /// </summary>
    protected void OnUploadCallback(object request, object response, int error)
    {
        panWaiting.gameObject.SetActive(false);
        if (error != 0)
        {
            OnlineController.Instance.ShowErrorMessage(error, this.gameObject, DoUploadMatchFile, DoCancelMatch);
            return;
        }
        btnShowBenefit.Show();
    }

    /// <summary>
    /// Handles the reply to the record upload, in three cases. With error 0 and status 0 it
    /// refreshes the award list when one came back and stores time, car GID, N2O and crash counts
    /// under the current match id, then uploads the record file if a path was returned, otherwise
    /// it finishes. A nonzero status shows a dialog whose two buttons both cancel. A transport
    /// error offers a retry through DoUploadMatchRecode.
    /// </summary>
    protected void OnRequestCallback(object request, object response, int error)
    {
        ResponseAwardRankRecode res = response as ResponseAwardRankRecode;
        switch (error)
        {
            case 0:
                if (res.status.Value == 0)
                {
                    if (res.awardList != null)
                    {
                        AwardRankManager.CurrentEntity.RefershAwardList(res.awardList);
                    }

                    EntityAwardRank.SetUserRecode(AwardRankManager.CurrentEntity.matchId.Value, this.newRecodeTime);
                    EntityAwardRank.SetUserCarGid(AwardRankManager.CurrentEntity.matchId.Value, RaceManager.instance.racer.carGid);
                    EntityAwardRank.SetUserN2oCount(AwardRankManager.CurrentEntity.matchId.Value, n2oCount);
                    EntityAwardRank.SetUserCrashCount(AwardRankManager.CurrentEntity.matchId.Value, crashCount);

                    if (res.recordPath != null)
                    {
                        // Stored so that the retry in DoUploadMatchFile resends the same file. The
                        // waiting panel stays up until OnUploadCallback runs.
                        this.recordPath = res.recordPath;
                        OnlineController.Instance.UploadRecodeFile(OnUploadCallback, res.recordPath);
                    }
                    else
                    {
                        // With no file to upload the chain ends here, so the waiting panel is
                        // hidden and the benefit button returns.
                        panWaiting.gameObject.SetActive(false);
                        btnShowBenefit.Show();
                    }
                }
                else
                {
                    OnlineController.Instance.ShowErrorMessage(res.status.Value, this.gameObject, DoCancelMatch, DoCancelMatch);
                    panWaiting.gameObject.SetActive(false);
                }
                break;
            default:
                OnlineController.Instance.ShowErrorMessage(error, this.gameObject, DoUploadMatchRecode, DoCancelMatch);
                panWaiting.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Starts the award-rank upload chain using n2oCount, crashCount and newRecodeTime, so it only
    /// makes sense after UpdateResult has filled them. It runs at once when the info dialog was
    /// handled in an earlier race, or later from InputDialogConfirm.
    /// </summary>
    private void DoUploadMatchRecode(GameObject go)
    {
        panWaiting.gameObject.SetActive(true);
        labelWaiting.text = i18n.GetString(i18n._236_UPLOADING);
        OnlineController.Instance.UploadMatchRecode(OnRequestCallback, n2oCount, crashCount, this.newRecodeTime);
    }

    /// <summary>
    /// Used in place of the benefit panel in award-rank mode; it calls ShowCommonScene with
    /// argument 3.
    /// </summary>
    private void Back()
    {
        SceneConstant.ShowCommonScene(3);
    }

    /// <summary>
    /// Click handler of btnShowBenefit. In award-rank mode it leaves the screen. Otherwise it swaps
    /// the result panels for the regular benefit panel and starts its timed reveal, which depends
    /// on needShowBenefit and needShowLevelUp having been set by UpdateResult.
    /// </summary>
    private void ShowPanelBenefit(GameObject btn)
    {
        if (SceneConstant.isAwardRank)
        {
            Back();
        }
        else
        {
            panelResult.SetActive(false);
            panelSuccessButtons.SetActive(false);
            widgetRegularBenefit.SetActive(true);
            widgetExamBenefit.SetActive(false);
            panelBenefit.SetActive(true);
            btnUpload.imgFG.gameObject.SetActive(false);
            StartAnimationBenefit();
        }
    }

    /// <summary>
    /// Exam variant of the benefit panel: it shows the exam widget and schedules only the level-up
    /// label and the bottom buttons. Example: with needShowLevelUp the label appears at 0.5 s and
    /// the buttons at 1.5 s; without it the buttons appear at 0.5 s.
    /// </summary>
    private void ShowPanelExamBenefit(GameObject btn)
    {
        panelResult.SetActive(false);
        panelSuccessButtons.SetActive(false);
        widgetRegularBenefit.SetActive(false);
        widgetExamBenefit.SetActive(true);
        panelBenefit.SetActive(true);
        btnUpload.imgFG.gameObject.SetActive(false);

        float timesum = 0.5f;

        if (needShowLevelUp)
        {
            Invoke("AnimationLevelUp", timesum);
            timesum++;
        }

        Invoke("AnimationBenefitBotton", timesum);
    }

    /// <summary>
    /// Schedules each enabled benefit row one second apart starting at 0.5 s, then the badge, the
    /// optional level-up label and the buttons, so skipped rows leave no gap in time. Example:
    /// needShowBenefit {false, true, true} with no level-up puts row 1 at 0.5 s, row 2 at 1.5 s,
    /// the badge at 2.5 s and the buttons at 3.5 s.
    /// </summary>
    private void StartAnimationBenefit()
    {
        float timesum = 0.5f;

        if (needShowBenefit[0])
        {
            Invoke("AnimationBenefit1", timesum);
            timesum++;
        }
        if (needShowBenefit[1])
        {
            Invoke("AnimationBenefit2", timesum);
            timesum++;
        }
        if (needShowBenefit[2])
        {
            Invoke("AnimationBenefit3", timesum);
            timesum++;
        }

        Invoke("AnimationBenefitBarge", timesum);
        timesum++;

        if (needShowLevelUp)
        {
            Invoke("AnimationLevelUp", timesum);
            timesum++;
        }

        Invoke("AnimationBenefitBotton", timesum);
    }

    /// <summary>
    /// Levels up.
    /// </summary>
    protected void AnimationLevelUp()
    {
        labelLevelUp.gameObject.SetActive(true);
    }

    /// <summary>
    /// Benefits the animation1.
    /// </summary>
    protected void AnimationBenefit1()
    {
        widgetBenefit[0].gameObject.SetActive(true);
    }

    /// <summary>
    /// Benefits the animation2.
    /// </summary>
    protected void AnimationBenefit2()
    {
        // When the star row is the only row shown, the y of its entry offset is zeroed before the
        // widget is activated.
        if (!needShowBenefit[0] && !needShowBenefit[2])
        {
            widgetBenefit[1].positionOffSetIn.y = 0;
        }
        widgetBenefit[1].gameObject.SetActive(true);
    }

    /// <summary>
    /// Benefits the animation3.
    /// </summary>
    protected void AnimationBenefit3()
    {
        widgetBenefit[2].gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示称号
    /// </summary>
    protected void AnimationBenefitBarge()
    {
        widgetBarge.gameObject.SetActive(true);
    }

    /// <summary>
    /// Animations the benefit botton.
    /// </summary>
    protected void AnimationBenefitBotton()
    {
        // Picks the exam or the normal button panel by chapter, and under the language check below
        // it may also offer the upload button through ShowOnlineButton.
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId != ChapterInfoData.CPT_EXAM)
        {
            panelButtons_normal.SetActive(true);
            panelButtons.SetActive(false);
        }
        else
        {
            panelButtons.SetActive(true);
            panelButtons_normal.SetActive(false);
        }

        if (i18n.CurrentLanguage == SystemLanguage.Afrikaans)
        {
            ShowOnlineButton();
        }

        if (oldArchiveInfo != ArchiveInfoManager.GetCurrentArchivement()&&Payment.HasRMBPayPoint(74))
        {
        }
    }

    GiftDialogController giftController;

    /// <summary>
    /// Removes the gift dialog if one is open and clears the reference, so a second call does
    /// nothing.
    /// </summary>
    private void HideGiftController(GameObject go)
    {
        if (giftController != null)
        {
            giftController.Remove();
            giftController = null;
        }
    }

    /// <summary>
    /// Unlocks the chapter's next level only when the chapter's CurrentUnlockLevel equals the
    /// selected level id modulo 6. Example: id 14 gives 2, so the unlock happens only while
    /// CurrentUnlockLevel is 2.
    /// </summary>
    private void UnlockNextLevel()
    {
        int id = LevelInfoManager.GetSelectedLevelInfo().Id;
        if (ChapterInfoData.datas[LevelInfoManager.GetSelectedLevelInfo().ChapterId].CurrentUnlockLevel == id % 6)
        {
            LevelInfoManager.UnlockNextLevel(LevelInfoManager.GetSelectedLevelInfo().ChapterId);
        }
    }

    /// <summary>
    /// Opens the car view with no recommended car (rmdCarId -1) and entry 4 by setting CarView's
    /// static fields, then calls delBackToCarView with a null sender.
    /// </summary>
    private void BackToCarViewForUpgrade(GameObject btn)
    {
        CarView.rmdCarId = -1;
        CarView.entry = 4;
        delBackToCarView(null);
    }

    /// <summary>
    /// Same route as the upgrade handler, but it recommends betterCarId, which the loss branch of
    /// UpdateResult sets just before binding this handler.
    /// </summary>
    private void BackToCarViewForBetterCar(GameObject btn)
    {
        CarView.rmdCarId = betterCarId;
        CarView.entry = 4;
        delBackToCarView(null);
    }

    /// <summary>
    /// Callback of the info dialog that UpdateResult opens in award-rank mode. A confirmed
    /// after-game dialog sets HasPopup to 1, so later races skip the dialog and upload at once. A
    /// pending upload starts whether or not the dialog was confirmed.
    /// </summary>
    private void InputDialogConfirm(GameObject go, int type, bool confirm)
    {
        if (type == ComponentConstant.UPDATE_INFO_TYPE_AFTER_GAME && confirm)
        {
            GameSettings.HasPopup = 1;
        }
        if (needUpload)
        {
            DoUploadMatchRecode(null);
        }
    }

    /// <summary>
    /// Single entry point, called once per race. It receives the outcome, the hero's register, all
    /// registers in the order shown as positions 1, 2 and so on, the first-pass flag and the star
    /// count. It reports control mode and stars and updates the win and fail streaks. It then takes
    /// one of three paths: an exam win outside award rank goes only to GradeResult; award rank
    /// fills the table and may start a record upload; every other case credits rewards, overwrites
    /// the level record and builds the win, lose or exam layout.
    /// </summary>
    public void UpdateResult(bool isWin, int rank, RaceRegister hero, RaceRegister[] registers,bool isFirstPass,int star)
    {
		//人机手动比例
		float allSensorModeTime = RaceUIBase.sensorModeTime + RaceUIBase.screenModeTime;
		// Share of race time spent in sensor mode, truncated to a whole percent. Example: 30 s in
		// sensor mode and 90 s in screen mode give 25 and 75.
		int sensorPercent = (int)(RaceUIBase.sensorModeTime / allSensorModeTime * 100);
		int screenPercent = (100-sensorPercent);
		if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
		{
			MeldaLio.userControl(LevelInfoManager.GetSelectedLevelInfo ().Id, sensorPercent.ToString(), screenPercent.ToString());
		}
		// These timers are static, so they are reset here to let the next race count from zero.
		RaceUIBase.sensorModeTime = 0;
		RaceUIBase.screenModeTime = 0;
		//通关信息
		int starInt = star;
		// Only star counts 1 to 3 are reported as they are; anything else becomes 0, and a win in
		// the exam chapter or any later chapter always reports 1.
		if(star !=1 && star !=2 && star !=3)
			starInt=0;
		if (LevelInfoManager.GetSelectedLevelInfo().ChapterId >= ChapterInfoData.CPT_EXAM && isWin)
		{
			starInt = 1;
		}
		if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
		{
			MeldaLio.gotoGameLevels(CarInfoManager.GetCurrentCarInfo().Id.ToString(), starInt, PlayerPrefs.GetInt("N20InGame",0), LevelInfoManager.GetSelectedLevelInfo().Id);
		}
		// The per-race N2O counter is read for the report above and then reset.
		PlayerPrefs.SetInt("N20InGame",0);
        // Streak counters: a loss resets WinTimes and a win resets FailTimes.
        if (!isWin)
        {
            PlayerInfoData.FailTimes++;
            PlayerInfoData.WinTimes = 0;
        }
        else
        {
            PlayerInfoData.FailTimes = 0;
            PlayerInfoData.WinTimes++;
        }

        string resultString = null;
        // Summary text for the grade panel, built from the first register. For time attack it
        // shows the time-over text when that racer did not finish every lap or went past
        // TimeLimitPassStandard[2].
        if (LevelInfoManager.GetSelectedLevelInfo().RaceType.Id == RaceTypeData.RACE_OUT)
        {
            resultString = Utils.ConvertTime2String(registers[0].totalTime);
        }
        else if (LevelInfoManager.GetSelectedLevelInfo().RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
        {
            if (!registers[0].isFinishedLaps || registers[0].totalTime > LevelInfoManager.GetSelectedLevelInfo().TimeLimitPassStandard[2])
            {
                resultString = i18n.GetString(i18n._136_TIME_OVER);
            }
            else
            {
                resultString = Utils.ConvertTime2String(registers[0].totalTime);
            }
        }
        else
        {
            resultString = Utils.ConvertTime2String(registers[0].totalTime);
        }
        PanGradeShowResult.msg = resultString;
        // An exam win outside award rank is handed entirely to GradeResult. None of the layout,
        // reward or record code below runs for it.
        if (SceneConstant.isAwardRank == false && isWin && LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CPT_EXAM)
        {
            gradeResult.Init();
        }
        else
        {
            gradeResult.ShowContainer();

            // Reset on every call, because Btn_DoubleReward grants these totals a second time.
            totalRewardCoins = 0;
            totalRewardSkillPoints = 0;

            // Reward amounts per benefit row. Only a normal-chapter win fills them, so a loss
            // totals zero.
            int[] rewardCoins = new int[3];
            int[] rewardSkillPoints = new int[3];
            if (SceneConstant.isAwardRank)
            {
                // Award-rank branch: it stores the values DoUploadMatchRecode sends and hides the
                // retry and upload buttons.
                this.n2oCount = hero.TotalN2OFireCount;
                this.crashCount = hero.TotalCrashRoadCount;
                this.isCurrentWin = isWin;
                LevelInfo selectedLevel = LevelInfoManager.GetSelectedLevelInfo();
                this.savedRecordTime = selectedLevel.RecordTime;

                labelTime.text = Utils.ConvertTime2String(hero.totalTime);

                btnUpload.Hide();
                btnRetry.Hide();

                panelStar.SetActive(false);
                imgPass.gameObject.SetActive(false);

                imgMatchEnd.gameObject.SetActive(true);

                // Adds up lap times into the hero's pure time. A lap without a positive time gets
                // the out-of-race or time-over text and sets pureTime to -1, which the code below
                // reads as no valid time. Rows past the level's lap count are hidden.
                RaceRegister.LapInfo[] laps = hero.laps;
                float pureTime = 0;
                for (int i = 0; i < widgetLabelLap.Length; i++)
                {
                    if (RaceManager.levelConfig.circles > i)
                    {
                        labelLap1[i].text = string.Format(i18n.GetString(i18n._133_LABEL_LAP), i + 1);
                        labelLap3[i].text = string.Format(i18n.GetString(i18n._142_HIT_N20_TIMES), laps[i].n2oFireCount, laps[i].crashRoadSideCount);

                        if (laps[i].time > 0)
                        {
                            labelLap2[i].text = Utils.ConvertTime2String(laps[i].time);
                            pureTime += laps[i].time;
                        }
                        else
                        {
                            if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                            {
                                labelLap2[i].text = i18n.GetString(i18n._135_OUT_RACE);
                            }
                            if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                            {
                                labelLap2[i].text = i18n.GetString(i18n._136_TIME_OVER);
                            }
                            pureTime = -1;
                        }
                    }
                    else
                    {
                        widgetLabelLap[i].gameObject.SetActive(false);
                    }
                }

                // With fewer than three laps the total row moves to the first unused lap row.
                // Example: a 2-lap race places it at row index 2.
                if (RaceManager.levelConfig.circles < 3)
                {
                    widgetLabelTotal.transform.localPosition = widgetLabelLap[RaceManager.levelConfig.circles].transform.localPosition;
                }

                // The info dialog keeps appearing until the player confirms it once;
                // InputDialogConfirm handles the answer.
                if (GameSettings.HasPopup == 0)
                {
                    ComponentConstant.CreateInputDialog
                        (null, this.gameObject, null, i18n.GetString(i18n._215_TIP_INFO), i18n.GetString(i18n._216_INFO_TIP_FOR_INFO_IMPROVE), GameSettings.HeroName, GameSettings.RealName, GameSettings.PhoneNumber, true, false, false, false, ComponentConstant.UPDATE_INFO_TYPE_AFTER_GAME, InputDialogConfirm).SetDepth(3);
                }

                // A new record needs a valid pure time that either beats the stored record or
                // comes when no record exists. Example: a record of 0 with a pure time of 95.3
                // qualifies, while a record of 90 with 95.3 does not.
                if ((selectedLevel.RecordTime > pureTime && pureTime > 0 && selectedLevel.RecordTime > 0) || (selectedLevel.RecordTime <= 0 && pureTime > 0))
                {
                    textRecord.spriteName = i18n.GetString(i18n._641_NewRecord);
                    textRecord.gameObject.SetActive(true);

                    newRecodeTime = pureTime;
                    // Uploads now if the dialog was handled in an earlier race; otherwise
                    // InputDialogConfirm starts the upload through needUpload.
                    if (GameSettings.HasPopup == 1)
                    {
                        DoUploadMatchRecode(null);
                    }
                    else
                    {
                        needUpload = true;
                    }

                    // Stays hidden until the upload chain ends. OnUploadCallback, the no-path case
                    // in OnRequestCallback and DoCancelMatch each show it again.
                    btnShowBenefit.Hide();
                }

                // Total row: when a stored record exists it also shows the difference to two
                // decimals. Example: a record of 100.00 and a pure time of 97.55 give faster by
                // 2.45. A time no better than the record uses the slower text.
                if (pureTime > 0)
                {
                    if (selectedLevel.RecordTime > 0)
                    {
                        float deltaT = selectedLevel.RecordTime - pureTime;
                        if (deltaT > 0)
                        {
                            labelTotalTime.text = Utils.ConvertTime2String(pureTime);
                            labelTotalRecord.text = string.Format(i18n.GetString(i18n._137_LAB_TOTAL_TIME), Utils.ConvertTime2String(selectedLevel.RecordTime)) + string.Format(i18n.GetString(i18n._140_LAB_FASTER_THAN_RECORD), deltaT.ToString("f2"));
                        }
                        else
                        {
                            labelTotalTime.text = Utils.ConvertTime2String(pureTime);
                            float deltaTT = -deltaT;
                            labelTotalRecord.text = string.Format(i18n.GetString(i18n._137_LAB_TOTAL_TIME), Utils.ConvertTime2String(selectedLevel.RecordTime)) + string.Format(i18n.GetString(i18n._141_LAB_SLOWER_THAN_RECORD), deltaTT.ToString("f2"));
                        }
                    }
                    else
                    {
                        labelTotalTime.text = Utils.ConvertTime2String(pureTime);
                        labelTotalRecord.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                    {
                        labelTotalTime.text = i18n.GetString(i18n._135_OUT_RACE);
                        labelTotalRecord.gameObject.SetActive(false);
                    }
                    if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                    {
                        labelTotalTime.text = i18n.GetString(i18n._136_TIME_OVER);
                        labelTotalRecord.gameObject.SetActive(false);
                    }
                }

                // Standings table of up to eight rows; rows beyond the register count are hidden.
                // The hero's row is wrapped in NGUI color markup so it shows in yellow. In
                // RACE_OUT races, rows from index 2 onward show the out-of-race text instead of a
                // time.
                for (int i = 0; i < 8; i++)
                {
                    if (registers.Length > i)
                    {
                        widgetResults[i].SetActive(true);
                        this.imgCarClass[i].spriteName = "Icon" + registers[i].vehicle.carInfo.ClassType.ClassTypeName;
                        if (registers[i].vehicle.isHero == true)
                        {
                            labelPlayerIndex[i].text = "[FFFF00]" + (i + 1) + "[-]";
                            labelPlayerNames[i].text = "[FFFF00]" + registers[i].vehicle.namePlayer + "[-]";
                            labelPlayerCarNames[i].text = "[FFFF00]" + registers[i].vehicle.carName + "[-]";
                            if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                            {
                                if (i > 1)
                                {
                                    labelTimes[i].text = "[FFFF00]" + i18n.GetString(i18n._135_OUT_RACE) + "[-]";
                                }
                                else
                                {
                                    labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                                }
                            }
                            else if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                            {
                                // For the hero, time attack only checks for a negative total. The
                                // other racers use the finished-laps and TimeLimitPassStandard[2]
                                // check instead.
                                if (registers[i].totalTime < 0)
                                {
                                    labelTimes[i].text = "[FFFF00]" + i18n.GetString(i18n._136_TIME_OVER) + "[-]";
                                }
                                else
                                {
                                    labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                                }
                            }
                            else
                            {
                                labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                            }

                            continue;
                        }
                        else
                        {
                            labelPlayerIndex[i].text = (i + 1) + "";
                            labelPlayerNames[i].text = registers[i].vehicle.namePlayer;
                            labelPlayerCarNames[i].text = registers[i].vehicle.carName;
                            if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                            {
                                if (i > 1)
                                {
                                    labelTimes[i].text = i18n.GetString(i18n._135_OUT_RACE);
                                }
                                else
                                {
                                    labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                }
                            }
                            else if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                            {
                                if ((!registers[i].isFinishedLaps) || registers[i].totalTime > selectedLevel.TimeLimitPassStandard[2])
                                {
                                    labelTimes[i].text = i18n.GetString(i18n._136_TIME_OVER);
                                }
                                else
                                {
                                    labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                }
                            }
                            else
                            {
                                labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                            }
                        }
                    }
                    else
                    {
                        widgetResults[i].SetActive(false);
                    }
                }

                // The time-attack target rows are not used in award-rank mode.
                for (int i = 0; i < 3; i++)
                {
                    labelLapMode[i].gameObject.SetActive(false);
                }


                // The title uses the rank and the time text that is already in labelTime.
                labelTitle.text = string.Format(i18n.GetString(i18n._143_TITLE_RESULT), rank, labelTime.text);

                StartAnimationResult();
            }
            else
            {
                // Normal branch: award rank is off. Exam wins returned above, so any win reaching
                // this point is outside the exam chapter.
                if (isWin && LevelInfoManager.GetSelectedLevelInfo().ChapterId != ChapterInfoData.CPT_EXAM)
                {
                    AudioManager.instance.PlayNormalWin();
                }

                if (!isWin && LevelInfoManager.GetSelectedLevelInfo().ChapterId != ChapterInfoData.CPT_EXAM)
                {
                    AudioManager.instance.PlayNormalLose();
                }
                if (!isWin && LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CPT_EXAM)
                {
                    AudioManager.instance.PlayExamLose();
                }
                // Saved before RecordTime is overwritten further down, for later use by
                // ShowOnlineButton.
                isCurrentWin = isWin;
                LevelInfo selectedLevel = LevelInfoManager.GetSelectedLevelInfo();
                savedRecordTime = selectedLevel.RecordTime;

                labelTotal.text = i18n.GetString(i18n._138_TOTAL);

                // Rank before any skill points are added this race; it is compared after the
                // rewards to detect a rank-up.
                oldArchiveInfo = ArchiveInfoManager.GetCurrentArchivement();
                int oldArchievementId = ArchiveInfoManager.GetCurrentArchivement().Id;

                if (isWin)
                {
                    UMengConstant.OnEvent("Pass", string.Format("{0}_PassCnt", selectedLevel.GID));
                    UMengConstant.FinishLevel("Level-" + selectedLevel.Id);

                    // Level-up text for the next rank, built only while the next index is below 9.
                    // It gets an unlock line when the chapter with that index is still locked,
                    // followed by the N2O bonus line, which is appended to the label's text.
                    if (oldArchievementId + 1 < 9)
                    {
                        if (ChapterInfoData.datas[oldArchievementId + 1].IsLocked())
                        {
                            labelLevelUp.text = string.Format(i18n.GetString(i18n._167_LAB_ADD_N2O_JUST_UNLOCK), ChapterInfoData.datas[oldArchievementId + 1].NameString);
                        }
                        labelLevelUp.text += string.Format(i18n.GetString(i18n._168_LAB_ADD_N2O), ArchiveInfoData.datas[oldArchievementId + 1].N2OAddon);
                    }
                    else
                    {
                        labelLevelUp.text = string.Empty;
                    }

                    if (selectedLevel.ChapterId == ChapterInfoData.CPT_EXAM)
                    {
                        btnShowBenefit.SetDelegate(ShowPanelExamBenefit);
                    }
                    else
                    {
                        // Analytics for first clears only: an UnlockStars value of 0 means the
                        // level had no stars saved yet.
                        if (selectedLevel.UnlockStars == 0)
                        {
                            UMengConstant.OnEvent("CarUse", string.Format("{0}_{1}", selectedLevel.GID, hero.vehicle.carInfo.GID));

                            string failFlag = null;
                            // Buckets the fail count: 0 to 5 give 00 to 05, 6 to 10 give 10, and
                            // anything higher gives 20. Example: 7 failures give 10.
                            if (selectedLevel.FailTimes <= 5)
                            {
                                failFlag = "0" + selectedLevel.FailTimes;
                            }
                            else if (selectedLevel.FailTimes <= 10)
                            {
                                failFlag = "10";
                            }
                            else
                            {
                                failFlag = "20";
                            }

                            UMengConstant.CheckPassEventFirstPass(selectedLevel.GID, failFlag);

                            if (star != 0)
                            {
                                UMengConstant.OnEvent("Pass", string.Format("{0}_Star{1}", selectedLevel.GID, star));
                            }
                        }

                        panelStar.SetActive(true);
                        imgPass.gameObject.SetActive(false);
                        // The stars saved for the level are replaced by this race's count.
                        selectedLevel.UnlockStars = star;
                        starsCount = star;

                        labelBenefitTitle[0].text = i18n.GetString(i18n._145_FIRST_PASS);
                        labelBenefitCoin[0].text = "+" + selectedLevel.FirstPassRewardCoin;
                        labelBenefitSkillPoint[0].text = "+" + selectedLevel.FirstPassRewardSkilPoint;
                        // Reward arrays are read in reverse star order: 3 stars use index 0 and 1
                        // star uses index 2. The title and hint keys are offset by star - 1 from
                        // their one-star key.
                        labelBenefitTitle[1].text = i18n.GetString(i18n._146_ONE_STAR + star - 1);
                        labelBenefitCoin[1].text = "+" + selectedLevel.StarRewardCoin[3 - star];
                        labelBenefitSkillPoint[1].text = "+" + selectedLevel.StarRewardSkillPoint[3 - star];

                        //奖励回馈
                        GameSettings.AddCountCoin(selectedLevel.StarRewardCoin[3 - star]);
                        // Together with the coin line above, this credits the star reward at once;
                        // the first-pass and record rewards are credited further down.
                        ArchiveInfoManager.AddSkillPoint(selectedLevel.StarRewardSkillPoint[3 - star]);

                        labelBenefitTitle[2].text = i18n.GetString(i18n._149_RECORD);
                        labelBenefitCoin[2].text = "+" + selectedLevel.RecordRewardCoin;
                        labelBenefitSkillPoint[2].text = "+" + selectedLevel.RecordRewardSkillPoint;
                        imgHint.spriteName = i18n.GetString(i18n._637_Hint1StarRacer + star - 1);

                        // Kept for the totals shown on the win panel, which Btn_DoubleReward
                        // grants again.
                        rewardCoins[0] = selectedLevel.FirstPassRewardCoin;
                        rewardCoins[1] = selectedLevel.StarRewardCoin[3 - star];
                        rewardCoins[2] = selectedLevel.RecordRewardCoin;
                        rewardSkillPoints[0] = selectedLevel.FirstPassRewardSkilPoint;
                        rewardSkillPoints[1] = selectedLevel.StarRewardSkillPoint[3 - star];
                        rewardSkillPoints[2] = selectedLevel.RecordRewardSkillPoint;

                        UnlockNextLevel();
                    }

                    // The gift bag offer waits winVideoBagTime seconds, and ShowVideoBag skips
                    // exam chapters.
                    Invoke("ShowVideoBag", AdController.instance.winVideoBagTime);
                }
                else
                {
                    // Loss: showCar displays the first register's car, and the failure is
                    // reported.
                    showCar.CreateCarModel(true, 0, registers[0].vehicle.carInfo,false);
                    UMengConstant.FailLevel("Level-" + selectedLevel.Id);
                    UMengConstant.OnEvent("Pass", string.Format("{0}_FailCnt", selectedLevel.GID));

                    if (selectedLevel.ChapterId == ChapterInfoData.CPT_EXAM)
                    {
                        panelStar.SetActive(false);
                        imgPass.gameObject.SetActive(true);
                        imgPass.spriteName = "TextFAIL";
                        // An exam loss counts as a level failure only while the current rank was
                        // not obtained by exam. A normal loss counts only while the level has no
                        // stars.
                        if (!ArchiveInfoData.datas[oldArchievementId].IsObtainedByExam)
                            selectedLevel.Fail();
                    }
                    else
                    {
                        panelStar.SetActive(true);
                        imgPass.spriteName = "TextFAIL";
                        if (selectedLevel.UnlockStars == 0)
                            selectedLevel.Fail();
                    }

                    labelLoseBottom.text = i18n.GetString(i18n._162_RETRY_OFTEN_CAN_SUCCESS);

                    // Advice after a loss, tried in order. First it suggests upgrading top speed
                    // if the hero car has upgrade levels left. Otherwise it suggests the next car
                    // id or more practice, depending on the level's limit type. Both btnUpload and
                    // btnUpload_normal are rebound to the matching action.
                    if (hero.vehicle.carInfo.CurrentMaxSpeedLevel < hero.vehicle.carInfo.UpgradeInfos.Length - 1)
                    {
                        labelLoseTop.text = string.Format(i18n.GetString(i18n._160_TIP_UPGRADE_LOW_SPEED_CAN_WIN), hero.vehicle.carInfo.CarName);
                        btnUpload.SetDelegate(BackToCarViewForUpgrade);
                        btnUpload_normal.SetDelegate(BackToCarViewForUpgrade);
                    }
                    else
                    {
                        int id = selectedLevel.LimitId;
                        if (selectedLevel.LimitType.Id == LimitInfoData.LIMIT_CLASS_FORCE)
                        {
                            List<CarInfo> carInfoList = CarInfoManager.GetCurrentCarClassListInfo(id);
                            // Suggests the next car id unless the class list is empty or the hero
                            // already drives the last car in it.
                            if (carInfoList.Count > 0 && carInfoList[carInfoList.Count - 1].Id != hero.vehicle.carId)
                            {
                                labelLoseTop.text = string.Format(i18n.GetString(i18n._161_TIP_GET_BETTER_VEHICLE), CarInfoData.datas[hero.vehicle.carId + 1].CarName);
                                betterCarId = hero.vehicle.carId + 1;
                                btnUpload.SetDelegate(BackToCarViewForBetterCar);
                                btnUpload_normal.SetDelegate(BackToCarViewForBetterCar);
                            }
                            else
                            {
                                labelLoseTop.text = i18n.GetString(i18n._163_TIP_INCREASE_TECH_ONLY_CAN_WIN);
                                btnUpload.SetDelegate(delRetry);
                                btnUpload_normal.SetDelegate(delRetry);
                            }
                        }
                        else if (selectedLevel.LimitType.Id == LimitInfoData.LIMIT_CAR_FORCE)
                        {
                            labelLoseTop.text = i18n.GetString(i18n._163_TIP_INCREASE_TECH_ONLY_CAN_WIN);
                            btnUpload.SetDelegate(delRetry);
                            btnUpload_normal.SetDelegate(delRetry);
                        }
                        else if ((selectedLevel.LimitType.Id == LimitInfoData.LIMIT_CAR_SHOW || selectedLevel.LimitType.Id == LimitInfoData.LIMIT_CLASS_SHOW || selectedLevel.LimitType.Id == LimitInfoData.LIMIT_NONE)
                            && hero.vehicle.carId != CarInfoData.datas[15].Id)
                        {
                            // For show limits or no limit, the next car id is suggested unless the
                            // hero drives CarInfoData.datas[15].
                            labelLoseTop.text = string.Format(i18n.GetString(i18n._161_TIP_GET_BETTER_VEHICLE), CarInfoData.datas[hero.vehicle.carId + 1].CarName);
                            betterCarId = hero.vehicle.carId + 1;
                            btnUpload.SetDelegate(BackToCarViewForBetterCar);
                            btnUpload_normal.SetDelegate(BackToCarViewForBetterCar);
                        }
                        else
                        {
                            labelLoseTop.text = i18n.GetString(i18n._163_TIP_INCREASE_TECH_ONLY_CAN_WIN);
                            btnUpload.SetDelegate(delRetry);
                            btnUpload_normal.SetDelegate(delRetry);
                        }
                    }

                    // Exam losses show the exam advice button and the N2O video button; normal
                    // losses show only the normal advice button.
                    if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CPT_EXAM)
                    {
                        btnUpload.gameObject.SetActive(true);
                        btnVideoN20.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnUpload_normal.gameObject.SetActive(true);
                    }
                }

                // Same lap summation as in the award-rank branch; a pureTime of -1 marks a lap
                // without a positive time.
                RaceRegister.LapInfo[] laps = hero.laps;
                float pureTime = 0;
                for (int i = 0; i < widgetLabelLap.Length; i++)
                {
                    if (RaceManager.levelConfig.circles > i)
                    {
                        labelLap1[i].text = string.Format(i18n.GetString(i18n._133_LABEL_LAP), i + 1);
                        labelLap3[i].text = string.Format(i18n.GetString(i18n._142_HIT_N20_TIMES), laps[i].n2oFireCount, laps[i].crashRoadSideCount);

                        if (laps[i].time > 0)
                        {
                            labelLap2[i].text = Utils.ConvertTime2String(laps[i].time);
                            pureTime += laps[i].time;
                        }
                        else
                        {
                            if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                            {
                                labelLap2[i].text = i18n.GetString(i18n._135_OUT_RACE);
                            }
                            if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                            {
                                labelLap2[i].text = i18n.GetString(i18n._136_TIME_OVER);
                            }
                            pureTime = -1;
                        }
                    }
                    else
                    {
                        widgetLabelLap[i].gameObject.SetActive(false);
                    }
                }

                if (RaceManager.levelConfig.circles < 3)
                {
                    widgetLabelTotal.transform.localPosition = widgetLabelLap[RaceManager.levelConfig.circles].transform.localPosition;
                }

                // Normal win rewards. A first pass always credits its coins. Its skill points are
                // credited only once, and only for chapters at or above the current rank id.
                if (isWin && selectedLevel.ChapterId != ChapterInfoData.CPT_EXAM)
                {
                    if (isFirstPass)
                    {
                        GameSettings.AddCountCoin(selectedLevel.FirstPassRewardCoin);

                        if (selectedLevel.ChapterId >= ArchiveInfoManager.GetCurrentArchivement().Id && !selectedLevel.IsSkillPointObtained)
                        {
                            selectedLevel.IsSkillPointObtained = true;
                            selectedLevel.IsSkillPointObtainedByPlay = true;
                            ArchiveInfoManager.AddSkillPoint(selectedLevel.FirstPassRewardSkilPoint);
                            labelBenefitSkillPointGet.gameObject.SetActive(false);
                        }
                        else if (selectedLevel.IsSkillPointObtained)
                        {
                            // The skill points were already taken, so the row's amount is hidden
                            // and a label shows whether they came from play or another way.
                            labelBenefitSkillPoint[0].gameObject.SetActive(false);
                            if (selectedLevel.IsSkillPointObtainedByPlay)
                            {
                                labelBenefitSkillPointGet.text = i18n.GetString(i18n._112_UNLOCK);
                            }
                            else
                            {
                                labelBenefitSkillPointGet.text = i18n.GetString(i18n._152_CHEAT);
                            }
                        }
                        else
                        {
                            labelBenefitSkillPointGet.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // Without a first pass that row is dropped, and rows 1 and 2 take the
                        // entry offsets of rows 0 and 1 so the reveal leaves no gap.
                        widgetBenefit[2].positionOffSetIn = widgetBenefit[1].positionOffSetIn;
                        widgetBenefit[1].positionOffSetIn = widgetBenefit[0].positionOffSetIn;
                        needShowBenefit[0] = false;
                    }
                    // The record reward applies when the valid time beats the record or when no
                    // record exists yet. Unlike the award-rank check, this one does not require
                    // pureTime > 0 when no record exists.
                    if ((selectedLevel.RecordTime > pureTime && pureTime > 0 && selectedLevel.RecordTime > 0) || selectedLevel.RecordTime <= 0)
                    {
                        GameSettings.AddCountCoin(selectedLevel.RecordRewardCoin);

                        ArchiveInfoManager.AddSkillPoint(selectedLevel.RecordRewardSkillPoint);

                        if (isFirstPass)
                        {
                            textRecord.spriteName = i18n.GetString(i18n._640_FirstPass);
                        }
                        else
                        {
                            textRecord.spriteName = i18n.GetString(i18n._641_NewRecord);
                        }

                        textRecord.gameObject.SetActive(true);
                    }
                    else
                    {
                        // Without a record, the record row is neither shown nor counted in the
                        // totals.
                        needShowBenefit[2] = false;
                    }
                }

                if (pureTime > 0)
                {
                    if (selectedLevel.RecordTime > 0)
                    {
                        float deltaT = selectedLevel.RecordTime - pureTime;
                        if (deltaT > 0)
                        {
                            labelTotalTime.text = Utils.ConvertTime2String(pureTime);
                            labelTotalRecord.text = string.Format(i18n.GetString(i18n._137_LAB_TOTAL_TIME), Utils.ConvertTime2String(selectedLevel.RecordTime)) + string.Format(i18n.GetString(i18n._140_LAB_FASTER_THAN_RECORD), deltaT.ToString("f2"));
                        }
                        else
                        {
                            labelTotalTime.text = Utils.ConvertTime2String(pureTime);
                            float deltaTT = -deltaT;
                            labelTotalRecord.text = string.Format(i18n.GetString(i18n._137_LAB_TOTAL_TIME), Utils.ConvertTime2String(selectedLevel.RecordTime)) + string.Format(i18n.GetString(i18n._141_LAB_SLOWER_THAN_RECORD), deltaTT.ToString("f2"));
                        }
                    }
                    else
                    {
                        labelTotalTime.text = Utils.ConvertTime2String(pureTime);
                        labelTotalRecord.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                    {
                        labelTotalTime.text = i18n.GetString(i18n._135_OUT_RACE);
                        labelTotalRecord.gameObject.SetActive(false);
                    }
                    if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                    {
                        labelTotalTime.text = i18n.GetString(i18n._136_TIME_OVER);
                        labelTotalRecord.gameObject.SetActive(false);
                    }
                }

                // The level's RecordTime receives this race's time, including -1; savedRecordTime
                // still holds the previous value.
                selectedLevel.RecordTime = pureTime;
                if (pureTime == -1)
                {
                    if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                    {
                        labelTime.text = i18n.GetString(i18n._135_OUT_RACE);
                    }
                    if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                    {
                        labelTime.text = i18n.GetString(i18n._136_TIME_OVER);
                    }
                }
                else
                {
                    labelTime.text = Utils.ConvertTime2String(pureTime);
                }

                // Time attack: one row per pass standard, numbered from labelLapMode.Length down
                // to 1. Each row shows the remaining time with + or the exceeded time with -.
                // Example: a standard of 90 and a pure time of 85.2 give + followed by the 4.8 s
                // difference.
                if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                {
                    for (int i = 0; i < labelLapMode.Length; i++)
                    {
                        if (pureTime == -1)
                        {
                            labelLapMode[i].text = string.Format(i18n.GetString(i18n._139_LABEL_LAP_MODE_RESULT), labelLapMode.Length - i, Utils.ConvertTime2String(selectedLevel.TimeLimitPassStandard[i]), i18n.GetString(i18n._136_TIME_OVER));
                        }
                        else
                        {
                            float deltaT = selectedLevel.TimeLimitPassStandard[i] - pureTime;
                            if (deltaT > 0)
                            {
                                string timeString = "+" + Utils.ConvertTime2String(deltaT);
                                labelLapMode[i].text = string.Format(i18n.GetString(i18n._139_LABEL_LAP_MODE_RESULT), labelLapMode.Length - i, Utils.ConvertTime2String(selectedLevel.TimeLimitPassStandard[i]), string.Format(i18n.GetString(i18n._20_LABEL_LAP_MODE_REMAIN), timeString));
                            }
                            else
                            {
                                string timeString = "-" + Utils.ConvertTime2String(-deltaT);
                                labelLapMode[i].text = string.Format(i18n.GetString(i18n._139_LABEL_LAP_MODE_RESULT), labelLapMode.Length - i, Utils.ConvertTime2String(selectedLevel.TimeLimitPassStandard[i]), string.Format(i18n.GetString(i18n._21_LABEL_LAP_MODE_OVERTIME), timeString));
                            }
                        }
                    }
                }
                else
                {
                    widgetLapMode.SetActive(false);
                }

                if (isWin)
                {
                    if (selectedLevel.ChapterId != ChapterInfoData.CPT_EXAM)
                    {
                        // With no rank change, the hint shows the points still needed for the next
                        // rank, or the max-rank text from index 9 on. Example: a next rank needing
                        // 500 with 420 held shows 80. A rank-up instead reports the new rank and
                        // sets needShowLevelUp.
                        if (oldArchievementId == ArchiveInfoManager.GetCurrentArchivement().Id)
                        {
                            if (oldArchievementId < 9)
                            {
                                labelBenefitHint.text = string.Format(i18n.GetString(i18n._166_LAB_NEED_MORE_SKILLPOINT_TO_RANK), ArchiveInfoData.datas[oldArchievementId + 1].ArchiveName, ArchiveInfoData.datas[oldArchievementId + 1].SkillPoint - ArchiveInfoManager.SkillPoint);
                            }
                            else
                            {
                                labelBenefitHint.text = string.Format(i18n.GetString(i18n._169_LAB_MAX_RANK), ArchiveInfoManager.SkillPoint);
                            }
                            needShowLevelUp = false;
                        }
                        else
                        {
                            labelBenefitHint.text = string.Format(i18n.GetString(i18n._151_SKILL_POINT_FLAG), ArchiveInfoManager.SkillPoint)
                                + string.Format(i18n.GetString(i18n._165_LAB_UP_TO_CERTAIN_PLAYER), ArchiveInfoManager.GetCurrentArchivement().ArchiveName);
                            UMengConstant.OnEvent("Rank", string.Format("{0}_{1}", ArchiveInfoManager.GetCurrentArchivement().GID, selectedLevel.GID));
                            UMengConstant.SetPlayerLevel(ArchiveInfoManager.GetCurrentArchivement().Id);
                            needShowLevelUp = true;
                        }
                        // The badges show the current rank, and the chapter with the rank's id is
                        // unlocked at once if it is still locked.
                        for (int i = 0; i < imgBenefitBarge.Length; i++)
                        {
                            imgBenefitBarge[i].spriteName = ArchiveInfoManager.GetCurrentArchivement().Icon;
                        }
                        imgBargeLargeBackground.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconLarge;
                        imgBargeLargeForeground.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconForeground;
                        if (ChapterInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id].IsLocked())
                        {
                            ChapterInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id].UnlockChapterImmidietly(null);
                        }

                    }
                }

                // Standings table as in the award-rank branch. The first three rows also fill
                // winTime and loseTime, which hold three labels each.
                for (int i = 0; i < 8; i++)
                {
                    if (registers.Length > i)
                    {
                        widgetResults[i].SetActive(true);
                        this.imgCarClass[i].spriteName = "Icon" + registers[i].vehicle.carInfo.ClassType.ClassTypeName;
                        if (registers[i].vehicle.isHero == true)
                        {
                            labelPlayerIndex[i].text = "[FFFF00]" + (i + 1) + "[-]";
                            labelPlayerNames[i].text = "[FFFF00]" + registers[i].vehicle.namePlayer + "[-]";
                            labelPlayerCarNames[i].text = "[FFFF00]" + registers[i].vehicle.carName + "[-]";
                            if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                            {
                                if (i > 1)
                                {
                                    labelTimes[i].text = "[FFFF00]" + i18n.GetString(i18n._135_OUT_RACE) + "[-]";
                                    if (i < 3)
                                    {
                                        winTime[i].text = i18n.GetString(i18n._135_OUT_RACE);
                                        loseTime[i].text = i18n.GetString(i18n._135_OUT_RACE);
                                    }
                                }
                                else
                                {
                                    labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                                    if (i < 3)
                                    {
                                        winTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                        loseTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                    }
                                }
                            }
                            else if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                            {
                                if (registers[i].totalTime < 0)
                                {
                                    labelTimes[i].text = "[FFFF00]" + i18n.GetString(i18n._136_TIME_OVER) + "[-]";
                                    if (i < 3)
                                    {
                                        winTime[i].text = i18n.GetString(i18n._136_TIME_OVER);
                                        loseTime[i].text = i18n.GetString(i18n._136_TIME_OVER);
                                    }
                                }
                                else
                                {
                                    labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                                    if (i < 3)
                                    {
                                        winTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                        loseTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                    }
                                }
                            }
                            else
                            {
                                labelTimes[i].text = "[FFFF00]" + Utils.ConvertTime2String(registers[i].totalTime) + "[-]";
                                if (i < 3)
                                {
                                    winTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                    loseTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                }
                            }
                        }
                        else
                        {
                            labelPlayerIndex[i].text = (i + 1) + "";
                            labelPlayerNames[i].text = registers[i].vehicle.namePlayer;
                            labelPlayerCarNames[i].text = registers[i].vehicle.carName;
                            if (selectedLevel.RaceType.Id == RaceTypeData.RACE_OUT)
                            {
                                if (i > 1)
                                {
                                    labelTimes[i].text = i18n.GetString(i18n._135_OUT_RACE);
                                    if (i < 3)
                                    {
                                        winTime[i].text = i18n.GetString(i18n._135_OUT_RACE);
                                        loseTime[i].text = i18n.GetString(i18n._135_OUT_RACE);
                                    }
                                }
                                else
                                {
                                    labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                    if (i < 3)
                                    {
                                        winTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                        loseTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                    }
                                }
                            }
                            else if (selectedLevel.RaceType.Id == RaceTypeData.RACE_TIME_ATTACK)
                            {
                                if ((!registers[i].isFinishedLaps) || registers[i].totalTime > selectedLevel.TimeLimitPassStandard[2])
                                {
                                    labelTimes[i].text = i18n.GetString(i18n._136_TIME_OVER);
                                    if (i < 3)
                                    {
                                        winTime[i].text = i18n.GetString(i18n._136_TIME_OVER);
                                        loseTime[i].text = i18n.GetString(i18n._136_TIME_OVER);
                                    }
                                }
                                else
                                {
                                    labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                    if (i < 3)
                                    {
                                        winTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                        loseTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                    }
                                }
                            }
                            else
                            {
                                labelTimes[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                if (i < 3)
                                {
                                    winTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                    loseTime[i].text = Utils.ConvertTime2String(registers[i].totalTime);
                                }
                            }
                        }
                    }
                    else
                    {
                        widgetResults[i].SetActive(false);
                    }
                }

                labelTitle.text = string.Format(i18n.GetString(i18n._143_TITLE_RESULT), rank, labelTime.text);
                // The totals include only the rows still flagged for display.
                if (needShowBenefit[0])
                {
                    totalRewardCoins += rewardCoins[0];
                    totalRewardSkillPoints += rewardSkillPoints[0];
                }
                if (needShowBenefit[1])
                {
                    totalRewardCoins += rewardCoins[1];
                    totalRewardSkillPoints += rewardSkillPoints[1];
                }
                if (needShowBenefit[2])
                {
                    totalRewardCoins += rewardCoins[2];
                    totalRewardSkillPoints += rewardSkillPoints[2];
                }

                // Win in a chapter before the exam: NewPanelWinManager fills the new win panel,
                // and the children Result6 to Result8 and bg are hidden by name, so renaming them
                // in the scene breaks this. It also credits winN20 N2O, shows that amount in
                // winLabelSkillPoint and offers the DoubleRewards button.
                if (LevelInfoManager.GetSelectedLevelInfo().ChapterId < ChapterInfoData.CPT_EXAM && isWin)
                {
                    panelResult.SetActive(true);
                    panelResultLeft.SetActive(true);
                    panelResultLeft.transform.FindChild("Result8").gameObject.SetActive(false);
                    panelResultLeft.transform.FindChild("Result7").gameObject.SetActive(false);
                    panelResultLeft.transform.FindChild("Result6").gameObject.SetActive(false);

                    NewPanelWinManager.instance.init(selectedLevel, star, registers[0].vehicle.namePlayer, labelTimes[0].text);
                    panelStar.transform.parent.gameObject.SetActive(false);
                    panelResultLeft.transform.FindChild("bg").gameObject.SetActive(false);

                    panelWin.SetActive(false);
                    panelWinNew.SetActive(true);
                    panelSuccessButtons.SetActive(false);
                    panelButtons.SetActive(false);
                    panelButtons_normal.SetActive(true);
                    panelButtons_normal.transform.FindChild("DoubleRewards").gameObject.SetActive(true);
                    btnUpload_normal.gameObject.SetActive(false);

                    winLabelCoins.text = string.Empty + totalRewardCoins;
                    winLabelSkillPoint.text = string.Empty + LevelInfoManager.GetSelectedLevelInfo().winN20;

                    GameSettings.AddCountN2O(LevelInfoManager.GetSelectedLevelInfo().winN20);
                }
                else if (LevelInfoManager.GetSelectedLevelInfo().ChapterId < ChapterInfoData.CPT_EXAM && !isWin)
                {
                    // Loss in a chapter before the exam: the normal buttons and the N2O video
                    // button are shown, then the result reveal runs.
                    panelLose.SetActive(false);
                    panelStar.transform.parent.gameObject.SetActive(false);
                    panelButtons.SetActive(false);
                    panelButtons_normal.SetActive(true);
                    btnVideoN20_normal.gameObject.SetActive(true);
                    StartAnimationResult();
                }
                else
                {
                    // Exam or later chapters: the star panel's parent is hidden and the result
                    // reveal runs.
                    panelStar.transform.parent.gameObject.SetActive(false);
                    StartAnimationResult();
                }
                // Level_Win is set after a win on any level whose id is below 53.
                if (isWin && LevelInfoManager.GetSelectedLevelInfo().Id < 53)
                {
                    PlayerPrefs.SetInt("Level_Win", 1);
                }
            }
        }
    }

    /// <summary>
    /// After the rewarded video it grants a second helping. If the new win panel is active, it
    /// grants totalRewardCoins and winN20 again and toasts on parentPan. Otherwise it treats the
    /// screen as a loss, hides the lose panel's DoubleRewards child and grants the level's
    /// loseCoin. totalRewardCoins has to come from the latest UpdateResult call.
    /// </summary>
    public void Btn_DoubleReward()
    {

        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd05, LevelInfoManager.GetSelectedLevelInfo().Id, () =>
        {

            if (panelWinNew.activeInHierarchy)
            {
                panelButtons_normal.transform.FindChild("DoubleRewards").gameObject.SetActive(false);
                NewPanelWinManager.instance.AfterVideo();
                GameSettings.AddCountCoin(totalRewardCoins);
                GameSettings.AddCountN2O(LevelInfoManager.GetSelectedLevelInfo().winN20);
                GameObject obj = null;
                if (FindObjectOfType<NewBtnCarModelManager>() != null)
                {
                    obj = FindObjectOfType<NewBtnCarModelManager>().panelroot.transform.parent.gameObject;
                }
                RewardToastManager.RewardToast(0, totalRewardCoins, parentPan);
                if (LevelInfoManager.GetSelectedLevelInfo().winN20 != 0)
                {
                    RewardToastManager.RewardToast(1, LevelInfoManager.GetSelectedLevelInfo().winN20, parentPan);
                }
            }
            else
            {
                GameObject obj = null;
                if (FindObjectOfType<NewBtnCarModelManager>() != null)
                {
                    obj = FindObjectOfType<NewBtnCarModelManager>().panelroot.transform.parent.gameObject;
                }
                panelLose.transform.FindChild("DoubleRewards").gameObject.SetActive(false);
                GameSettings.AddCountCoin(LevelInfoManager.GetSelectedLevelInfo().loseCoin);
                if (LevelInfoManager.GetSelectedLevelInfo().loseCoin != 0)
                {
                    RewardToastManager.RewardToast(0, LevelInfoManager.GetSelectedLevelInfo().loseCoin, obj);
                }           

            }
        }, null);
    }
    /// <summary>
    /// Schedules PlaySoundWinInvoke once per entry, reading each entry as a delay in seconds, and
    /// only when SoundSwitch is 1.
    /// </summary>
    public void PlaySoundWin(float[] timeArray)
    {
        if (GameSettings.SoundSwitch == 1)
        {
            foreach (float time in timeArray)
            {
                Invoke("PlaySoundWinInvoke", time);
            }
        }
    }

    /// <summary>
    /// Each call adds a new AudioSource component to this object and plays it.
    /// </summary>
    protected void PlaySoundWinInvoke()
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.playOnAwake = false;
        source.Play();
    }

    public GameObject panelWin;
    public GameObject panelWinNew;
    public GameObject panelLose;

    /// <summary>
    /// Three labels per array, matching the i &lt; 3 guard in UpdateResult's table loop.
    /// </summary>
    public UILabel[] winTime = new UILabel[3];
    public UILabel[] winPlayerName = new UILabel[3];
    public UILabel[] winCarName = new UILabel[3];

    public UILabel[] loseTime = new UILabel[3];
    public UILabel[] losePlayerName = new UILabel[3];
    public UILabel[] loseCarName = new UILabel[3];

    public UILabel winLabelCoins;
    public UILabel winLabelSkillPoint;
    public UILabel loseLabelCoins;
    public UILabel loseLabelSkillPoint;
    /// <summary>
    /// Sum of the displayed reward rows; UpdateResult sets it and Btn_DoubleReward grants it again.
    /// </summary>
    private int totalRewardCoins = 0;
    private int totalRewardSkillPoints = 0;
    private static Action bs;
    /// <summary>
    /// Displays the losing car model in the loss branch of UpdateResult.
    /// </summary>
    public ShowCarModelInExam showCar;
    /// <summary>
    /// Invoked with a delay after a normal win, it shows the gift bag on parentPan for every
    /// chapter other than the exam.
    /// </summary>
    public void ShowVideoBag()
    {
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId != ChapterInfoData.CPT_EXAM)
        {
            GiftShowManager.instance.ShowVideoBag(parentPan, -1);
        }
    }
}

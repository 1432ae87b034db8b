/*
 * Drives the exam screen through the Play and PlayerLoop helpers and checks what the grade panel,
 * the rules panel, the paid and video challenges and the grade-up result screen show, and how they
 * change coins, grade and level selection. Every test but the grade-up one goes through OpenExam,
 * which wipes PlayerPrefs, sets the grade and opens MainScene on screen 2 before finding the
 * GradeView. Coin checks are made against the 10000 coins the game holds after the wipe. Dispose
 * resets the static level id so a choice made in one test of the shared "Game" collection is not
 * seen by the next.
 */
using System;
using System.Linq;
using MeldaLioSdk;
using UnityEngine;
using Xunit;

// Issue 10: the driving exam (MainScene's screen 2) and the grades, from the exam screen the program opens.
[Collection("Game")]
public class ExamTests : IDisposable
{
    // What the game keeps across scenes, put back as a new process starts.
    public void Dispose()
    {
        // Zeroing the static level id keeps an exam chosen by one test (such as the paid
        // challenge) from leaking into later checks, such as the video test's assert that
        // curLevelId is 0.
        LevelInfoManager.curLevelId = 0;
    }

    // A player at the given grade starts the game with the exam as the screen MainScene opens.
    private static GradeView OpenExam(int grade)
    {
        // PlayerPrefs are cleared before the grade is written, so the grade survives, and coins,
        // N2O and bought exams start from the defaults the asserts use (10000 coins, 5 N2O).
        PlayerPrefs.DeleteAll();
        PlayerInfoData.PlayerLevel = grade;
        Play.ToMainScene(2);
        // Unity's FindObjectOfType returns the first active GradeView, or null if the screen built
        // none.
        return UnityEngine.Object.FindObjectOfType<GradeView>();
    }

    private static GameObject Child(Component parent, string name)
    {
        // Transform.Find matches a direct child by name; if there is none it returns null and
        // reading .gameObject throws, which fails the test.
        return parent.transform.Find(name).gameObject;
    }

    private static void NoException()
    {
        // Any captured log line holding "Exception" fails the test, even when the error was caught
        // and only logged.
        Assert.DoesNotContain(Debug.Logs, l => l.Contains("Exception"));
    }

    // ---- jobs ----

    [Fact]
    public void GradeScreenShowsTheCurrentAndNextGradeTheRewardAndTheTicketPrice()
    {
        // Grade 10 is one below the top grade, so the panel shows grade 10 as current and the top
        // grade, "Legendary Driver", as next.
        PanGrade pan = OpenExam(10).panGrade;

        Assert.True(pan.gameObject.activeSelf);
        Assert.Equal("Epic Driver", pan.currentGradeName.text);
        Assert.Equal("Legendary Driver", pan.nextGradeName.text);
        Assert.Equal("80000", pan.rewardCoin.text);
        Assert.Equal("55", pan.rewardN20.text);
        Assert.Equal("8000", pan.ticketCoin.text);
        Assert.Equal("duanwei12", pan.nextGradeIcon.spriteName);
        NoException();
    }

    [Fact]
    public void RulesShowTheTwelveGradesAndCloseBackToTheGradeScreen()
    {
        GradeView view = OpenExam(3);
        Play.Click(Child(view.panGrade, "btnRule"));

        PanGradeRule rule = view.panGradeRule;
        Assert.True(rule.gameObject.activeSelf);
        Assert.False(view.panGrade.gameObject.activeSelf);
        // The rule panel has one label per GradeInfoData row, and they must list every grade name
        // in table order.
        Assert.Equal(GradeInfoData.datas.Select(g => g.mGradeName), rule.gradeName.Select(l => l.text));
        // Index 11 is the top grade; its coin reward is the same 80000 the grade screen shows for
        // reaching it from grade 10.
        Assert.Equal("80000", rule.rewardCoin[11].text);
        // Across all twelve cells, exactly one selection marker is active, and it sits on the
        // player's own grade.
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 12).Where(i => rule.select[i].activeSelf));
        Assert.Equal(GradeInfoData.datas[3].mDescribe, rule.describe.text);

        // Clicking the cell named "grade7" moves the single marker to 7 and shows that row's
        // description.
        Play.Click(rule.transform.Find("grade7").gameObject);
        Assert.Equal(new[] { 7 }, Enumerable.Range(0, 12).Where(i => rule.select[i].activeSelf));
        Assert.Equal(GradeInfoData.datas[7].mDescribe, rule.describe.text);

        // From the rules panel, back closes only that panel: the grade panel returns and the exam
        // view stays active.
        Play.Click(view.GetComponent<ExamView>().titleBar.btnBack);
        Assert.False(rule.gameObject.activeSelf);
        Assert.True(view.panGrade.gameObject.activeSelf);
        Assert.True(view.gameObject.activeSelf);
        NoException();
    }

    [Fact]
    public void PaidChallengeBuysTheTicketWithCoinsAndLoadsTheExamTrack()
    {
        // At grade 0 the ticket costs 2400 coins, so 7600 of the starting 10000 are left.
        GradeView view = OpenExam(0);
        Play.Click(view.panGrade.challengeButton);

        LevelInfo exam = LevelInfoManager.GetLevelInfoByLevelId(LevelInfoData.LV_EXAM_1);
        Assert.Equal(10000 - 2400, GameSettings.CountCoin);
        Assert.True(LevelInfoManager.IsExamBuyed(exam.Id));
        Assert.Same(exam, LevelInfoManager.GetSelectedLevelInfo());
        Assert.Equal(exam.TrackInfo.ModelName, Constant.SceneName2Load);
        // RunUntil steps up to 10 frames and reports whether the loading scene became current; the
        // scene name is checked again so that the switch does not clear it.
        Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "Loading", 10));
        Assert.Equal(exam.TrackInfo.ModelName, Constant.SceneName2Load);
    }

    // Needs the buy-with-coins dialog's prefab (Prefab/Component/DialogBuyWithCoin), which the core screens build.
    [Fact]
    public void TicketWithTooFewCoinsOpensTheBuyWithCoinsDialogAndAnUnpaidChargeStartsNothing()
    {
        GradeView view = OpenExam(0);
        // 1000 coins is less than the 2400 ticket, so the click opens the buy-with-coins dialog
        // instead of paying, and one frame lets that dialog appear.
        GameSettings.CountCoin = 1000;
        Play.Click(view.panGrade.challengeButton);
        PlayerLoop.Frame();

        DialogBuyWithCoinView dialog = UnityEngine.Object.FindObjectOfType<DialogBuyWithCoinView>();
        Assert.NotNull(dialog);
        Assert.Equal(1000, GameSettings.CountCoin);
        // Confirming records one charge with the pay stub, which is left unpaid, so after ten
        // frames coins, the bought flag and the scene are all unchanged.
        Play.Click(dialog.btnConfirm);
        PlayerLoop.Frames(10);

        Assert.Single(UnityPayNovAcademic.Charges);
        Assert.Equal(1000, GameSettings.CountCoin);
        Assert.False(LevelInfoManager.IsExamBuyed(LevelInfoData.LV_EXAM_1));
        Assert.Equal("MainScene", Application.loadedLevelName);
        NoException();
    }

    [Fact]
    public void VideoChallengeWithoutAnAdStartsNothing()
    {
        GradeView view = OpenExam(0);
        // The free challenge only logs a VideoAd20 ad request; with no ad shown, the watch flag
        // stays 0, no level is chosen and no coins move.
        Play.Click(view.panGrade.challengeFreeAdsButton);
        PlayerLoop.Frames(10);

        Assert.Contains("newShowAd:" + (int)AdTool.AdShowType.VideoAd20 + ",9999", UnityApiNovAcademic.Events);
        Assert.Equal(0, PlayerPrefs.GetInt("iswatchVideo", 0));
        Assert.Equal(0, LevelInfoManager.curLevelId);
        Assert.Equal(10000, GameSettings.CountCoin);
        Assert.Equal("MainScene", Application.loadedLevelName);
        NoException();
    }

    // GradeResult lives on the result view's prefab (Prefab/View/NewViewResult), which the result screen builds.
    [Fact]
    public void GradeUpRaisesTheGradeAddsTheRewardsCountsThemUpAndGoesBackToTheGarage()
    {
        OpenExam(0);
        // The first exam is selected by hand, and the result prefab is built straight from
        // Resources, so Init treats the finished race as grade 0's exam without any race being
        // run.
        LevelInfoManager.SetSelectedLevelInfo(LevelInfoData.LV_EXAM_1);
        GameObject root = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/View/NewViewResult"));
        GradeResult result = root.GetComponent<GradeResult>();
        result.Init();

        // Init pays at once: grade 0 becomes 1, with 3000 coins and 3 N2O added before any
        // counting animation runs.
        Assert.Equal(1, PlayerInfoData.PlayerLevel);
        Assert.Equal(10000 + 3000, GameSettings.CountCoin);
        Assert.Equal(5 + 3, GameSettings.CountN2O);
        Assert.True(result.panGradeSuccess.gameObject.activeSelf);
        Assert.Equal("Novice Driver", result.panGradeSuccess.gradeName.text);

        Play.Click(Child(result.panGradeSuccess, "btnOk"));
        PanGradeShowResult show = result.gradeResult;
        Assert.True(show.gameObject.activeSelf);
        Assert.False(result.panGradeSuccess.gameObject.activeSelf);
        // Three frames in, the shown coins sit between 1 and 2999, so the reward counts up over
        // frames; once N2O reads "3" (within 200 frames), coins read 3000.
        PlayerLoop.Frames(3);
        int shown = int.Parse(show.rewardCoin.text);
        Assert.InRange(shown, 1, 2999);
        Assert.True(PlayerLoop.RunUntil(() => show.rewardN20.text == "3", 200));
        Assert.Equal("3000", show.rewardCoin.text);

        // Double requests a VideoAd05 ad tagged with the exam level id; with no ad played, coins
        // stay at 13000 and the button stays shown.
        Play.Click(result.btnDouble);
        Assert.Contains("newShowAd:" + (int)AdTool.AdShowType.VideoAd05 + "," + LevelInfoData.LV_EXAM_1, UnityApiNovAcademic.Events);
        Assert.Equal(13000, GameSettings.CountCoin);
        Assert.True(result.btnDouble.activeSelf);

        // Continue destroys the result root (Unity's == treats a destroyed object as null) and
        // returns to MainScene's garage, screen index 1.
        Play.Click(Child(show, "btnContinue"));
        PlayerLoop.Frames(3);
        Assert.Equal(1, SceneConstant.sceneIndex);
        Assert.True(root == null);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void BackHidesTheExamAndOpensTheGarage()
    {
        GradeView view = OpenExam(0);
        // Back from the grade panel hides the exam view, opens the garage (index 1) and records
        // screen 2 as the last one.
        Play.Click(view.GetComponent<ExamView>().titleBar.btnBack);
        PlayerLoop.Frames(10);

        Assert.False(view.gameObject.activeSelf);
        Assert.Equal(1, SceneConstant.sceneIndex);
        Assert.Equal(2, SceneConstant.SceneLast);
    }

    // ---- rules ----

    [Fact]
    public void TopGradeShowsItsOwnPanelInsteadOfAChallenge()
    {
        // The last row is the top grade, with no next grade to challenge, so its own panel
        // replaces the grade panel.
        GradeView view = OpenExam(GradeInfoData.datas.Length - 1);

        Assert.True(view.panGradeTop.gameObject.activeSelf);
        Assert.False(view.panGrade.gameObject.activeSelf);
        Assert.Equal("Legendary Driver", view.panGradeTop.gradeName.text);
        Assert.Equal(GradeInfoData.datas[11].mDescribe, view.panGradeTop.describe.text);
        NoException();
    }

    [Fact]
    public void EachGradeChallengesItsOwnExamLevel()
    {
        // Every grade except the top one; each pass reopens the exam with cleared PlayerPrefs, so
        // coins start again at 10000 and each ticket is checked on its own.
        for (int grade = 0; grade < GradeInfoData.datas.Length - 1; grade++)
        {
            GradeView view = OpenExam(grade);
            LevelInfo exam = LevelInfoManager.GetLevelInfoByLevelId(GradeInfoData.datas[grade].mLevelId);
            Play.Click(view.panGrade.challengeButton);

            Assert.Same(exam, LevelInfoManager.GetSelectedLevelInfo());
            // Exam ids run one per grade from LV_EXAM_1, so grade g challenges LV_EXAM_1 + g.
            Assert.Equal(LevelInfoData.LV_EXAM_1 + grade, exam.Id);
            // The coins taken equal the exam ticket's BuyInfo.Currency, for example 2400 at grade
            // 0.
            Assert.Equal(10000 - exam.TicketInfo.BuyInfo.Currency, GameSettings.CountCoin);
            Assert.Equal(exam.TrackInfo.ModelName, Constant.SceneName2Load);
        }
    }
}

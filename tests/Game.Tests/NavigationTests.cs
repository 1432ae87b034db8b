/*
 * Drives MainScene from the level map (index 0) to the garage (1), the exam (2), back to the
 * garage and back to the map, using each screen's own buttons. After every click it checks that
 * the screen left is inactive, the screen entered is active in the hierarchy, and
 * SceneConstant.sceneIndex and the title bar match. PlayerPrefs are cleared first so the map's
 * chapter title comes from default settings.
 */
using UnityEngine;
using Xunit;

// Issue 7: MainScene's four screens switch from the buttons that call SceneConstant: each switch
// hides the screen left and shows the one entered, with its title.
[Collection("Game")]
public class NavigationTests
{
    /// <summary>
    /// The title bar shows its title in one of two places. This reads the single-line button's
    /// label when that button is active, and otherwise the top label.
    /// </summary>
    private static string Title(NewTitleBarInfoWidget bar)
    {
        return bar.btnSingleLine.gameObject.activeSelf ? bar.btnSingleLine.label.text : bar.labelBtnTop.text;
    }

    private static void AssertShown(MonoBehaviour screen, int index, string title, NewTitleBarInfoWidget bar)
    {
        // Three frames let the switch settle before any check. A null title only requires that
        // some title is shown, since the garage's title is not pinned down here.
        PlayerLoop.Frames(3);
        Assert.True(screen.gameObject.activeInHierarchy);
        Assert.Equal(index, SceneConstant.sceneIndex);
        if (title != null) Assert.Equal(title, Title(bar));
        else Assert.False(string.IsNullOrEmpty(Title(bar)));
    }

    [Fact]
    public void TheLevelMapGarageAndExamSwitchByTheirButtons()
    {
        PlayerPrefs.DeleteAll();
        Play.ToMainScene();
        LevelView map = LevelInfoController.instance.GetComponent<LevelView>();
        AssertShown(map, 0, ChapterInfoData.datas[GameSettings.IndexLevelPage].NameString, map.titleBar);

        Play.Click(map.titleBar.btnBack);
        CarView garage = Object.FindObjectOfType<CarView>();
        Assert.False(map.gameObject.activeSelf);
        AssertShown(garage, 1, null, garage.titleBar);

        Play.Click(garage.mainView.btnExam);
        ExamView exam = Object.FindObjectOfType<ExamView>();
        Assert.False(garage.gameObject.activeSelf);
        AssertShown(exam, 2, i18n.GetString(178), exam.titleBar);

        Play.Click(exam.titleBar.btnBack);
        AssertShown(garage, 1, null, garage.titleBar);
        Assert.False(exam.gameObject.activeSelf);

        Play.Click(garage.btnMain);
        Assert.False(garage.gameObject.activeSelf);
        AssertShown(map, 0, ChapterInfoData.datas[GameSettings.IndexLevelPage].NameString, map.titleBar);
        Play.NoExceptions();
    }
}

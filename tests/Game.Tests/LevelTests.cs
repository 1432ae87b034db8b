/*
 * Opens MainScene with Play.ToMainScene, finds the LevelView and checks its chapter pages, page
 * dots, lock panels, chapter purchases and level clicks against the static tables ChapterInfoData,
 * LevelInfoData and ShopInfoData, and against the PlayerPrefs keys "index_level_page" and
 * "UnlockChapterLevel" plus a chapter index. The helpers read a page widget by its grid child
 * index, the centred page from UICenterOnChild and the chosen dot by sprite name, so the page
 * index, the centred child and the dot must stay in step. Changes to table rows made by one test
 * (stars, bought chapters, unlocked levels) stay for later tests, so FirstLockedChapter searches
 * for a chapter instead of naming one. The star and page-index tests call Play.Fresh before
 * setting their own values.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The level map (MainScene's first screen) as the program opens it: chapter pages, buying a
// chapter, level progress, starting a level and going back. Chapter states live in the static
// ChapterInfoData rows for the whole run, so the tests read them rather than assume a fresh table.
[Collection("Game")]
public class LevelTests
{
    /// <summary>
    /// Clearing PlayerPrefs first starts the page index at 0 and coins at their default, and
    /// asserting the view exists turns a missing screen into a clear failure.
    /// </summary>
    private static LevelView OpenMap()
    {
        PlayerPrefs.DeleteAll();
        Play.ToMainScene();
        LevelView view = Object.FindObjectOfType<LevelView>();
        Assert.NotNull(view);
        return view;
    }

    /// <summary>
    /// Pages are the grid's children in chapter order, so child i is chapter i's widget.
    /// </summary>
    private static ItemChapterWidget Page(LevelView view, int index)
    {
        return view.itemGrid.transform.GetChild(index).GetComponent<ItemChapterWidget>();
    }

    private static GameObject Centred(LevelView view)
    {
        return view.itemGrid.GetComponent<UICenterOnChild>().centeredObject;
    }

    private static int SelectedDot(LevelView view)
    {
        // GetComponentsInChildren returns the dots in hierarchy order, so the index of the dot
        // showing imgDotSelected is the page number, or -1 if no dot shows it.
        List<UISprite> dots = new List<UISprite>(view.itemIndex.GetComponentsInChildren<UISprite>());
        return dots.FindIndex(dot => dot.spriteName == view.itemIndex.imgDotSelected);
    }

    private static int FirstLockedChapter()
    {
        // The search starts at 1 because chapter 0 is open in these tests, and stops before
        // CPT_EXAM, the exam chapter, which has no map page.
        for (int i = 1; i < ChapterInfoData.CPT_EXAM; i++)
        {
            if (ChapterInfoData.datas[i].IsLocked()) return i;
        }
        // Assert.Fail throws, so the return after it is there only because C# needs every path to
        // return a value.
        Assert.Fail("every chapter is open");
        return -1;
    }

    [Fact]
    public void BrowsingMovesBetweenChapterPagesAndTheMapReopensOnTheKeptPage()
    {
        LevelView view = OpenMap();
        LevelInfoController controller = view.GetComponent<LevelInfoController>();
        // There is one page per map chapter: CPT_EXAM is both the exam chapter's index and the
        // number of chapters before it.
        Assert.Equal(ChapterInfoData.CPT_EXAM, view.itemGrid.transform.childCount);
        Assert.Same(Page(view, 0).gameObject, Centred(view));
        Assert.Equal(0, SelectedDot(view));
        Assert.False(view.imgPrev.gameObject.activeSelf);

        // One click on next moves to page 1, saves that index to PlayerPrefs at once, recentres
        // the grid, moves the dot, shows the previous arrow and puts the chapter name in the title
        // bar; the lock model follows the chapter's lock state.
        Play.Click(view.imgNext);
        Assert.Equal(1, GameSettings.IndexLevelPage);
        Assert.Equal(1, PlayerPrefs.GetInt("index_level_page"));
        Assert.Same(Page(view, 1).gameObject, Centred(view));
        Assert.Equal(1, SelectedDot(view));
        Assert.True(view.imgPrev.gameObject.activeSelf);
        Assert.Equal(ChapterInfoData.datas[1].NameString, view.titleBar.btnSingleLine.label.text);
        Assert.Equal(ChapterInfoData.datas[1].IsLocked(), controller.modelLock.activeSelf);

        // a swipe one page further: the panel is dragged, then let go
        UIDraggablePanel drag = view.viewScroll.GetComponent<UIDraggablePanel>();
        // Dragging the panel left by 0.8 of a page width and letting go moves the view one page
        // further, to page 2, and the drag-finished handler saves that index.
        drag.MoveRelative(new Vector3(-ItemChapterWidget.WIDTH * 0.8f, 0f, 0f));
        drag.onDragFinished();
        Assert.Equal(2, GameSettings.IndexLevelPage);
        Assert.Same(Page(view, 2).gameObject, Centred(view));
        Assert.Equal(2, SelectedDot(view));

        Play.Click(view.imgPrev);
        Assert.Equal(1, GameSettings.IndexLevelPage);

        // Reopening MainScene builds a new LevelView, so it is looked up again; it opens on page
        // 1, read back from the saved index.
        Play.ToMainScene();
        view = Object.FindObjectOfType<LevelView>();
        Assert.Equal(1, GameSettings.IndexLevelPage);
        Assert.Same(Page(view, 1).gameObject, Centred(view));

        // back to the first open chapter whose levels are not all open
        Play.Click(Page(view, 1).btnBackToUnlockedChapter);
        // With cleared PlayerPrefs, chapter 0 is the first open chapter with locked levels, so the
        // jump lands on page 0.
        Assert.Equal(0, GameSettings.IndexLevelPage);
        Assert.Same(Page(view, 0).gameObject, Centred(view));
        Play.NoExceptions();
    }

    [Fact]
    public void AChapterPageShowsItsLevelsLocksStarsBadgesAndALockedChapterItsPrice()
    {
        PlayerPrefs.DeleteAll();
        // The star value is set before the scene opens, so level 1-1 builds with two stars and
        // shows the first two of its three star sprites.
        LevelInfoData.datas[LevelInfoData.LV_1_1].UnlockStars = 2;
        Play.ToMainScene();
        LevelView view = Object.FindObjectOfType<LevelView>();

        ItemChapterWidget first = Page(view, 0);
        ChapterInfo chapter = ChapterInfoData.datas[0];
        // Chapter numbers on the page are one-based: chapter 0's title starts "1 - " and its
        // levels are labelled "1-1" to "1-6".
        Assert.Equal("1 - " + chapter.NameString, first.labelTitle.text);
        Assert.Equal(string.Format(i18n.GetString(StringName.DESC_ARCHIVE), chapter.HintString), first.labelDesc.text);
        Assert.False(first.panLock.activeSelf);
        Assert.Equal(ArchiveInfoData.datas[0].IconForeground, first.imgExamBargeForeground.spriteName);
        Assert.Equal(ArchiveInfoData.datas[0].IconLarge, first.imgBackBargeBackground.spriteName);
        for (int i = 0; i < 6; i++)
        {
            LevelInfo level = chapter.LevelInfos[i];
            NewItemLevelWidget item = first.itemLevels[i];
            Assert.Equal("1-" + (i + 1), item.labelIndex.text);
            Assert.Equal(level.TrackInfo.TrackName, item.labelTrack.text);
            Assert.Equal(level.RaceType.ModeName, item.labelMode.text);
            // A level shows its lock when its index within the chapter is past CurrentUnlockLevel;
            // for example, with CurrentUnlockLevel 0 only 1-1 is open.
            Assert.Equal(i > chapter.CurrentUnlockLevel, item.imgLock.activeSelf);
        }
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(first.itemLevels[0].stars, s => s.activeSelf));
        Assert.False(first.itemLevels[0].imgNew.activeSelf);

        // The last map chapter, CPT_9, is locked and priced by shop row GOOD_CPT_9 through the
        // STORE format string; its back badge shows the previous chapter's (CPT_8) archive icon.
        ItemChapterWidget last = Page(view, ChapterInfoData.CPT_9);
        ShopInfo price = ChapterInfoData.datas[ChapterInfoData.CPT_9].UnlockChapterShopInfo;
        Assert.Equal(ShopInfoData.GOOD_CPT_9, price.Id);
        Assert.True(last.panLock.activeSelf);
        Assert.Equal(string.Format(i18n.GetString(StringName.STORE), price.PharseCurrency), last.labelCurrency.text);
        Assert.All(last.itemLevels, item => Assert.True(item.imgLock.activeSelf));
        Assert.Equal(ArchiveInfoData.datas[ChapterInfoData.CPT_8].IconForeground, last.imgBackBargeForeground.spriteName);

        GameSettings.IndexLevelPage = ChapterInfoData.CPT_9;
        // Setting the index directly and calling UpdateIndexTip refreshes the lock model without a
        // page move.
        view.UpdateIndexTip();
        Assert.True(view.GetComponent<LevelInfoController>().modelLock.activeSelf);
        Play.NoExceptions();
    }

    [Fact]
    public void BuyingAChapterWithCoinsTakesThemAndOpensItsFirstLevel()
    {
        LevelView view = OpenMap();
        // Earlier tests may have bought chapters, so the first still-locked one is used; adding
        // its price makes sure there are enough coins for a direct purchase.
        int id = FirstLockedChapter();
        ItemChapterWidget page = Page(view, id);
        int price = ChapterInfoData.datas[id].UnlockChapterShopInfo.PharseCurrency;
        GameSettings.AddCountCoin(price);
        int coins = GameSettings.CountCoin;
        // A locked level has no click handler; after buying, only the first level of the chapter
        // gains one.
        Assert.Null(UIEventListener.Get(page.itemLevels[0].gameObject).onClick);

        Play.Click(page.btnBuyChapter);

        Assert.Equal(coins - price, GameSettings.CountCoin);
        // the toast says which chapter was unlocked (ShopInfo's success hint, 490)
        string toast = Object.FindObjectOfType<ToastWidget>().label.text;
        Assert.Equal(string.Format(i18n.GetString(490), ChapterInfoData.datas[id].NameString), toast);
        Assert.Contains(ChapterInfoData.datas[id].NameString, toast);
        Assert.False(ChapterInfoData.datas[id].IsLocked());
        // Buying stores 0 under "UnlockChapterLevel" plus the chapter id: level index 0 opens and
        // index 1 stays locked.
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockChapterLevel" + id));
        Assert.False(page.panLock.activeSelf);
        Assert.False(page.itemLevels[0].imgLock.activeSelf);
        Assert.True(page.itemLevels[1].imgLock.activeSelf);
        Assert.NotNull(UIEventListener.Get(page.itemLevels[0].gameObject).onClick);
        Play.NoExceptions();
    }

    [Fact]
    public void AChapterThatCostsMoreThanTheCoinsStaysLockedWhenTheCoinPackGoesUnpaid()
    {
        LevelView view = OpenMap();
        // CPT_9 costs more than the starting coins, so the click opens the buy-with-coins dialog;
        // the coin pack is left unpaid.
        int id = ChapterInfoData.CPT_9;
        int coins = GameSettings.CountCoin;
        Assert.True(ChapterInfoData.datas[id].IsLocked());
        Assert.True(ChapterInfoData.datas[id].UnlockChapterShopInfo.PharseCurrency > coins);

        Play.Click(Page(view, id).btnBuyChapter);
        PlayerLoop.Frame();
        DialogBuyWithCoinView dialog = Object.FindObjectOfType<DialogBuyWithCoinView>();
        Assert.NotNull(dialog);
        Play.Click(dialog.btnConfirm);
        PlayerLoop.Frames(2);

        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.True(ChapterInfoData.datas[id].IsLocked());
        // The chapter's unlock key is never written, so it reads back as the -1 default.
        Assert.Equal(-1, PlayerPrefs.GetInt("UnlockChapterLevel" + id, -1));
        Assert.True(Page(view, id).panLock.activeSelf);
        Play.NoExceptions();
    }

    [Fact]
    public void UnlockNextLevelOpensTheChaptersNextLevelOnTheMapAfterTheRace()
    {
        LevelView view = OpenMap();
        ChapterInfo chapter = ChapterInfoData.datas[0];
        // next is chapter 0's first locked level; the range 1 to 5 checks that one exists within
        // the chapter's six levels.
        int next = chapter.CurrentUnlockLevel + 1;
        Assert.InRange(next, 1, 5);
        Assert.True(Page(view, 0).itemLevels[next].imgLock.activeSelf);

        // UnlockNextLevel saves the new index under "UnlockChapterLevel0"; ShowCommonScene(0) then
        // rebuilds screen 0 over three frames, where the level is open, marked new and clickable.
        LevelInfoManager.UnlockNextLevel(0);
        SceneConstant.ShowCommonScene(0);
        PlayerLoop.Frames(3);

        Assert.Equal(next, PlayerPrefs.GetInt("UnlockChapterLevel0"));
        view = Object.FindObjectOfType<LevelView>();
        NewItemLevelWidget item = Page(view, 0).itemLevels[next];
        Assert.False(item.imgLock.activeSelf);
        Assert.True(item.imgNew.activeSelf);
        Assert.NotNull(UIEventListener.Get(item.gameObject).onClick);
        Play.NoExceptions();
    }

    [Fact]
    public void ClickingAnOpenLevelSelectsItAndLoadsItsTrackWhileALockedOneStartsNothing()
    {
        LevelView view = OpenMap();
        ItemChapterWidget page = Page(view, 0);
        int lockedIndex = ChapterInfoData.datas[0].CurrentUnlockLevel + 1;
        // SceneName2Load is cleared so the next assert shows that nothing has set a scene to load
        // yet.
        Constant.SceneName2Load = null;
        Assert.Null(UIEventListener.Get(page.itemLevels[lockedIndex].gameObject).onClick);
        Assert.Null(Constant.SceneName2Load);

        // Clicking 1-1 selects it, sets its track model as the scene to load and copies its round
        // count into RaceManager's config; one frame later the loading scene is current and the
        // selection is kept.
        Play.Click(page.itemLevels[0]);

        LevelInfo level = LevelInfoData.datas[LevelInfoData.LV_1_1];
        Assert.Same(level, LevelInfoManager.GetSelectedLevelInfo());
        Assert.Equal(level.TrackInfo.ModelName, Constant.SceneName2Load);
        Assert.Equal(level.RoundAmount, RaceManager.levelConfig.circles);
        PlayerLoop.Frame();
        Assert.Equal(Constant.SCENE_LOADING, Application.loadedLevelName);
        Assert.Same(level, LevelInfoManager.GetSelectedLevelInfo());
        Play.NoExceptions();
    }

    [Fact]
    public void BackClosesAnOpenShopPanelFirstThenLeavesTheMapForTheGarage()
    {
        LevelView view = OpenMap();
        DrawerAnimationWidget coinPanel = view.titleBar.panelCoinShop;
        // The coin shop drawer is slid in and given 60 frames to settle at its in offset.
        coinPanel.In();
        PlayerLoop.Frames(60);
        Assert.Equal(coinPanel.positionOffSetIn, coinPanel.GetComponent<UIAnchor>().pixelOffset);

        // The first back only slides the open drawer out; the map stays active on screen 0.
        Play.Click(view.titleBar.btnBack);
        PlayerLoop.Frames(60);
        Assert.Equal(coinPanel.positionOffSetOut, coinPanel.GetComponent<UIAnchor>().pixelOffset);
        Assert.True(view.gameObject.activeSelf);
        Assert.Equal(0, SceneConstant.sceneIndex);

        // the garage is another area's screen: only the map leaving for it is checked here
        Record.Exception(() => Play.Click(view.titleBar.btnBack));
        Assert.False(view.gameObject.activeSelf);
        Assert.Equal(1, SceneConstant.sceneIndex);
        Assert.Equal(0, SceneConstant.SceneLast);
    }

    // ---- the rules under the jobs ----

    [Fact]
    public void EveryLevelOfTheMapAndTheExamBuildsItsRaceWithItsTrackAndAICars()
    {
        Play.ToMainScene();
        // A hero built from the current settings and car is passed to every level, exams included,
        // and each race config must use the level's track model and have at least one AI car, each
        // with paint.
        VehicleInfo hero = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
        foreach (LevelInfo level in LevelInfoData.datas)
        {
            RaceConfig config = RaceConfig.GetLevelConfig(level, hero);
            Assert.Equal(level.TrackInfo.ModelName, config.roadName);
            Assert.NotEmpty(config.AIs);
            Assert.All(config.AIs, ai => Assert.NotNull(ai.paintInfo));
        }
    }

    [Fact]
    public void ALevelIsLockedWhenItsChapterIsOrItLiesPastTheChaptersUnlockedLevel()
    {
        OpenMap();
        ChapterInfo open = ChapterInfoData.datas[0];
        // Chapter 0's levels are the first six rows of LevelInfoData, so index unlocked + 1 is its
        // first locked level, which also reports IsBlack.
        int unlocked = open.CurrentUnlockLevel;
        Assert.False(LevelInfoManager.IsLevelLocked(0, unlocked));
        Assert.True(LevelInfoManager.IsLevelLocked(0, unlocked + 1));
        Assert.True(LevelInfoData.datas[unlocked + 1].IsBlack());

        int locked = FirstLockedChapter();
        // Level ids run six per chapter, so chapter c starts at c*6; in a locked chapter even that
        // first level is locked.
        Assert.True(LevelInfoManager.IsLevelLocked(locked, locked * 6));

        // Exam levels open by grade: the exam matching the player's grade is open and the next one
        // is locked.
        int exam = LevelInfoData.LV_EXAM_1 + PlayerInfoData.PlayerLevel;
        Assert.False(LevelInfoManager.IsLevelLocked(ChapterInfoData.CPT_EXAM, exam));
        Assert.True(LevelInfoManager.IsLevelLocked(ChapterInfoData.CPT_EXAM, exam + 1));
    }

    [Fact]
    public void StarsAddUpOverAChaptersSixLevelsAndOverTheNormalChaptersOnly()
    {
        Play.Fresh();
        LevelInfoManager.Init();
        LevelInfoData.datas[LevelInfoData.LV_2_1].UnlockStars = 3;
        LevelInfoData.datas[LevelInfoData.LV_2_6].UnlockStars = 1;
        LevelInfoData.datas[LevelInfoData.LV_9_6].UnlockStars = 2;
        LevelInfoData.datas[LevelInfoData.LV_EXAM_1].UnlockStars = 3;

        // Chapter 2 adds 3 + 1 = 4 over its six levels, CPT_9 has 2 and CPT_1 has none; the
        // overall count, 4 + 2 = 6, leaves out the exam's 3 stars.
        Assert.Equal(4, ChapterInfoData.datas[ChapterInfoData.CPT_2].StarCount);
        Assert.Equal(2, ChapterInfoData.datas[ChapterInfoData.CPT_9].StarCount);
        Assert.Equal(0, ChapterInfoData.datas[ChapterInfoData.CPT_1].StarCount);
        Assert.Equal(6, LevelInfoManager.StarCount);
    }

    [Fact]
    public void ThePageIndexWrapsAroundTheNineChapters()
    {
        Play.Fresh();
        // Index 8 is the last of the nine pages: adding wraps 8 to 0, subtracting wraps 0 back to
        // 8, and then 8 goes to 7, with each change saved under "index_level_page".
        GameSettings.IndexLevelPage = 8;
        GameSettings.AddIndexLevelPage();
        Assert.Equal(0, GameSettings.IndexLevelPage);
        GameSettings.SubIndexLevelPage();
        Assert.Equal(8, GameSettings.IndexLevelPage);
        GameSettings.SubIndexLevelPage();
        Assert.Equal(7, GameSettings.IndexLevelPage);
        Assert.Equal(7, PlayerPrefs.GetInt("index_level_page"));
    }
}

/*
 * Scrolls the level map one chapter page at a time. Init, run as a coroutine, creates a hidden
 * page for each normal chapter, waits one frame, shows the pages and then centres the grid on
 * GameSettings.IndexLevelPage. Resume and the chapters' refresh callback re-centre the same way.
 * UpdateIndexTip keeps the page indicator, the prev/next buttons, the title and the controller's
 * lock state in line with that index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡地图滚动列表
/// </summary>
public class LevelView : AbstractView
{
    public GameObject panMain;
    public NewTitleBarInfoWidget titleBar;
    public GameObject viewScroll;
    public GameObject itemGrid;
    public ImageButtonWidget imgPrev;
    public ImageButtonWidget imgNext;
    public ItemIndexWidget itemIndex;
    public AudioClip soundContinue;
    public CommonController commonController;

    public UIEventListener.VoidDelegate delSelectPrev;
    public UIEventListener.VoidDelegate delSelectNext;
    public UIEventListener.VoidDelegate delShowCarSelect;
    public UIEventListener.VoidDelegate delShowStore;
    public UIEventListener.VoidDelegate delRefresh;
    public UIEventListener.VoidDelegate delUnlockAllPages;
    public UIEventListener.VoidDelegate delBack;

    // 普通章节数
    private const int CHAPTER_COUNT = ChapterInfoData.CPT_EXAM;

    /// <summary>
    /// Only Init fills this list; until then StartUpdateLevelPageIndex returns early.
    /// </summary>
    private List<ItemChapterWidget> itemChapterList = new List<ItemChapterWidget>();

    private bool isMoveable = true;
    public bool IsMoveable
    {
        get { return isMoveable; }
        set { isMoveable = value; }
    }

    void Start()
    {
        // The delegates are passed by value here, so they must be assigned before Start; a later
        // assignment to the fields does not reach the buttons.
        titleBar.btnBack.SetDelegate(delBack);
        titleBar.SetNeededController(GetComponent<LevelInfoController>(), commonController);
        titleBar.SetStateSingleLine(ChapterInfoData.datas[GameSettings.IndexLevelPage].NameString, null);
        imgPrev.SetDelegate(delSelectPrev);
        imgNext.SetDelegate(delSelectNext);
    }

    /// <summary>
    /// 创建每个章节的页面
    /// </summary>
    public IEnumerator Init()
    {
        itemIndex.Init(CHAPTER_COUNT, 40, 121);
        for (int i = 0; i < CHAPTER_COUNT; i++)
        {
            // Each page receives its chapter index i and RefreshAllItems, so a chapter can ask the
            // map to jump to the stored page.
            ItemChapterWidget item = ItemChapterWidget.Create(this, itemGrid, i, GetComponent<LevelInfoController>(), commonController, delShowCarSelect, delShowStore, delRefresh, delUnlockAllPages, RefreshAllItems);
            itemChapterList.Add(item);
            item.Hide();
        }
        // Because Init is an iterator, its body runs only when it is iterated, for example as a
        // coroutine. This yield delays showing the pages by one frame.
        yield return 0;

        foreach (ItemChapterWidget item in itemChapterList)
        {
            item.Show();
        }

        StartUpdateLevelPageIndex();
    }

    /// <summary>
    /// 重新显示时刷新金币与关卡状态
    /// </summary>
    public void Resume()
    {
        titleBar.UpdateData(null);
        foreach (ItemChapterWidget item in itemChapterList)
        {
            // Every level widget of every chapter is refreshed, not only those of the visible
            // page.
            foreach (NewItemLevelWidget itemLevel in item.NewItemLevelList)
            {
                itemLevel.UpdateInfo();
            }
        }
        StartUpdateLevelPageIndex();
    }

    // 跳到 GameSettings.IndexLevelPage 指定的章节
    private void RefreshAllItems(GameObject obj)
    {
        StartUpdateLevelPageIndex();
    }

    public void StartUpdateLevelPageIndex()
    {
        if (itemChapterList.Count == 0)
        {
            return;
        }
        UpdateIndexTip();
        // IndexLevelPage is used directly as a list index, so it must lie in 0..CHAPTER_COUNT-1.
        // The target is set first and then Recenter scrolls to it.
        itemGrid.GetComponent<UICenterOnChild>().closestObj = itemChapterList[GameSettings.IndexLevelPage].transform;
        itemGrid.GetComponent<UICenterOnChild>().Recenter();
    }

    /// <summary>
    /// 刷新页码、翻页按钮、标题与章节锁
    /// </summary>
    public void UpdateIndexTip()
    {
        int page = GameSettings.IndexLevelPage;
        if (itemIndex != null)
        {
            itemIndex.SetIndex(page);
        }
        // On page 0 only the next button shows, and on the last page only the prev button shows;
        // with a single chapter, both are hidden.
        if (page > 0)
        {
            imgPrev.Show();
        }
        else
        {
            imgPrev.Hide();
        }
        if (page < CHAPTER_COUNT - 1)
        {
            imgNext.Show();
        }
        else
        {
            imgNext.Hide();
        }
        titleBar.SetStateSingleLine(ChapterInfoData.datas[page].NameString, null);

        LevelInfoController controller = GetComponent<LevelInfoController>();
        if (controller != null)
        {
            // The chapter's lock state is passed on only when a LevelInfoController sits on the
            // same object.
            controller.SetModelLock(ChapterInfoData.datas[page].IsLocked());
        }
    }

    public void HidePanMain()
    {
        panMain.SetActive(false);
    }

    public void ShowPanMain()
    {
        panMain.SetActive(true);
    }
}

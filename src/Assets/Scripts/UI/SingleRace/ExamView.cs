/*
 * Drives the exam-level selection screen. Start wires the title bar's back button and controllers.
 * The Init coroutine sizes the page indicator to the exam chapter's level count, hides the loading
 * images after two frames, shows each item widget and restores the page index.
 * GameSettings.IndexExamPage chooses which item the grid centers on. ShowPanMain and HidePanMain
 * move the main panel in or out together with the title bar drawer and the movement flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExamView : AbstractView
{
    public enum EntryEnum
    {
        unknow,
        normal,
        result,
    }

    private const int DEPTH_VIEW_SCROLL = 0;
    private bool isChapterNewShow = false;
    private int entryCurrent = 0;

    public static int entry;
    public bool IsChapterNewShow { get { return isChapterNewShow; } set { isChapterNewShow = value; } }
    public GameObject panelRoot;
    public NewTitleBarInfoWidget titleBar;
    public GameObject panMain;
    public GameObject[] imgLoadingArray;
    public GameObject viewScroll;
    public GameObject itemGrid;
    public ImageButtonWidget imgPrev;
    public ImageButtonWidget imgNext;
    public ItemIndexWidget itemIndex;
    public AudioClip soundContinue;
    public UIEventListener.VoidDelegate delSelectPrev;
    public UIEventListener.VoidDelegate delSelectNext;
    public UIEventListener.VoidDelegate delShowCarSelect;
    public UIEventListener.VoidDelegate delShowStore;
    public UIEventListener.VoidDelegate delRefresh;
    public UIEventListener.VoidDelegate delBack;

    private Vector3 sourceViewScrollPos;
    private Vector4 sourceViewScrollClipRange;
    private Vector3 deltaViewScrollPos;
    private Vector4 deltaViewScrollClipRange;
    private float duration2ViewScroll;
    private float elapsed2ViewScroll;
    public UITexture imgBackground;
    public CommonController commonController;

    private List<ItemExamWidget> itemExamList = new List<ItemExamWidget>();
    public int ItemWidth { get { return itemWidth; } }
    /// <summary>
    /// Computed once at field initialization from the base item width scaled by
    /// Constant.ratioWidth; the cast truncates any fraction.
    /// </summary>
    private int itemWidth = (int)(ItemExamWidget.WIDTH * Constant.ratioWidth);

    private bool isMoveable = true;
    public bool IsMoveable { get { return isMoveable; } set { isMoveable = value; } }

    void Awake()
    {

    }

    /// <summary>
    /// Refreshes the title bar and every item's info without rebuilding the item list.
    /// </summary>
    public void Resume()
    {
        titleBar.UpdateData(null);

        foreach (ItemExamWidget item in itemExamList)
        {
            item.ShowInfo();
        }
    }

    // Use this for initialization
    void Start()
    {
        titleBar.btnBack.SetDelegate(delBack);
        titleBar.SetNeededController(GetComponent<ExamController>(), commonController);
        titleBar.SetStateSingleLine(i18n.GetString(178), null);
    }

    public System.Collections.IEnumerator Init()
    {
        itemIndex.Init(LevelInfoManager.GetExamChapter().LevelInfos.Count, 40, 121);
        // Each yield return 0 pauses the coroutine for one frame, so the loading images stay
        // visible for at least two frames after the indicator is set up.
        yield return 0;

        yield return 0;

        // Counts down from the last index to 0; the pre-decrement in the condition makes the first
        // pass use Length - 1, and an empty array skips the loop.
        for (int i = imgLoadingArray.Length; --i > -1; )
        {
            GameObject imgLoading = imgLoadingArray[i];
            imgLoading.SetActive(false);
        }

        foreach (ItemExamWidget item in itemExamList)
        {
            item.Show();
        }

        RestoreLevelPageIndex();
        yield return 0;
    }

    private void RefreshAllItem(GameObject obj)
    {
        titleBar.delBackToLastView = null;
    }

    private void Refresh(GameObject obj)
    {
        titleBar.UpdateData(null);
    }

    private void UpdateTransform()
    {
    }

    private void RestoreLevelPageIndex()
    {
    }

    public void StartUpdateLevelPageIndex(int direction, int? distance)
    {
        UpdateIndexTip();
        // Centers the grid on the item at GameSettings.IndexExamPage, which must be a valid index
        // into itemExamList.
        itemGrid.GetComponent<UICenterOnChild>().closestObj = itemExamList[GameSettings.IndexExamPage].transform;
        itemGrid.GetComponent<UICenterOnChild>().Recenter();
        UpdateTransform();
    }

    public void UpdateIndexTip()
    {
    }

    public void SetNeededController(
        AbstractController controller,
        CommonController commonController
    )
    {
        titleBar.SetNeededController(controller, commonController);
    }

    public void ShowPanMain()
    {
        viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
        titleBar.GetComponent<DrawerAnimationWidget>().In();
        panMain.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
        isMoveable = true;
    }

    public void HidePanMain()
    {
        // Depth -2 draws the scroll view beneath higher-depth panels, and x = -1000 moves the main
        // panel off screen; ShowPanMain restores depth 0 and the origin.
        viewScroll.GetComponent<UIPanel>().depth = -2;
        titleBar.GetComponent<DrawerAnimationWidget>().Out();
        panMain.GetComponent<SwitchWidget>().Pos = new Vector3(-1000, 0, 0);
        isMoveable = false;
    }

    public void MoveIn()
    {
    }

    public void MoveOut()
    {
    }
}

/*
 * Runs the in-race tutorial for the selected level. ShowHelp picks that level's step list, hides
 * every message box, binds their buttons and resets the progress state. Update then shows one step
 * at a time, once the player's racer has passed that step's showDistance while the race is running
 * and not paused. stepShown holds Update back until Switch2NextStep hides the boxes and the
 * visible step, advances viewIndex and, after the last step, calls OnFinished. A message box
 * button hands the click to the current step and calls its StepDone. Suspend and Continue freeze
 * Update and forward to the current step.
 */
using System;
using UnityEngine;

/// <summary>
/// 比赛中的新手教程：按关卡取出教程步骤，主角车跑到每一步的显示距离时显示该步，
/// 玩家点击提示框的按钮后进入下一步
/// </summary>
public class TutorialController : MonoBehaviour
{
    /// <summary>
    /// 一个关卡的教程步骤（同一个教程可以出现多次，如多次漂移教学）
    /// </summary>
    [Serializable]
    public class LevelSteps
    {
        /// <summary>
        /// Steps in the order they are shown; the index into levels is the level Id.
        /// </summary>
        public AbstractTutorialView[] views;
    }

    /// <summary>
    /// 提示框：labels 依次显示 ShowMsgBox 传入的字符串，button 为确认按钮
    /// </summary>
    [Serializable]
    public class MsgBox
    {
        /// <summary>
        /// Shown and hidden as a whole, and only one box is shown at a time.
        /// </summary>
        public GameObject root;
        /// <summary>
        /// Filled in order from the message ids; labels with no id are cleared.
        /// </summary>
        public UILabel[] labels;
        public GameObject button;
    }

    //按关卡Id取教程步骤
    public LevelSteps[] levels;
    //提示框，按类型取
    public MsgBox[] msgBoxes;
    //教程界面的摄像机
    public GameObject cameraObject;
    //按钮高亮特效
    public GameObject effectButtonSelected;

    /// <summary>
    /// Taken from RaceManager.instance in ShowHelp; Update does nothing while it is null.
    /// </summary>
    [HideInInspector]
    public RaceManager raceMgr;
    //当前步骤
    [HideInInspector]
    public int viewIndex;

    private RaceUI_NGUI raceUI;
    /// <summary>
    /// Starts empty, so Update, GetCurrentView and Switch2NextStep are harmless before ShowHelp and
    /// for levels without steps.
    /// </summary>
    private AbstractTutorialView[] views = new AbstractTutorialView[0];
    private int levelId;
    //当前步骤是否已显示
    private bool stepShown;
    //是否暂停
    private bool suspended;

    /// <summary>
    /// 开始本关的教程
    /// </summary>
    public void ShowHelp(RaceUI_NGUI ui)
    {
        // raceUI is only set here, so isScreenInputMode and ShowControl_Nitro need ShowHelp to
        // have run first.
        raceUI = ui;
        raceMgr = RaceManager.instance;
        levelId = LevelInfoManager.GetSelectedLevelInfo().Id;
        // An Id outside levels, or a null step array, leaves views unchanged (empty on the first
        // call), so the level runs without a tutorial.
        if (levelId >= 0 && levelId < levels.Length && levels[levelId].views != null)
        {
            views = levels[levelId].views;
        }
        for (int i = 0; i < msgBoxes.Length; i++)
        {
            msgBoxes[i].root.SetActive(false);
            // onClick is assigned rather than added, so calling ShowHelp again does not stack
            // handlers.
            UIEventListener.Get(msgBoxes[i].button).onClick = OnMsgBoxClicked;
        }
        cameraObject.SetActive(false);
        viewIndex = 0;
        stepShown = false;
        suspended = false;
    }

    void Update()
    {
        // Skipped while paused, while a step is on screen, before ShowHelp, or after the last
        // step.
        if (suspended || stepShown || raceMgr == null || viewIndex >= views.Length)
        {
            return;
        }
        // Steps only appear during actual racing, not in the countdown or while the race is
        // paused.
        if (raceMgr.Status != RaceStatus.Racing || raceMgr.IsSuspended())
        {
            return;
        }
        //主角跑到显示距离时显示本步
        if (raceMgr.racer.PassDistance >= views[viewIndex].showDistance)
        {
            // Set before Show so the step is triggered once, though Update keeps running every
            // frame.
            stepShown = true;
            views[viewIndex].Show(this, true);
        }
    }

    /// <summary>
    /// 当前的教程步骤，教程结束后为最后一步
    /// </summary>
    public AbstractTutorialView GetCurrentView()
    {
        if (views.Length == 0)
        {
            return null;
        }
        // Clamping keeps returning the last step after the tutorial ends, e.g. with 3 steps and
        // viewIndex 3 it returns views[2].
        return views[Mathf.Min(viewIndex, views.Length - 1)];
    }

    /// <summary>
    /// 是否要在倒计时之前等待教程
    /// </summary>
    public bool SuspendBeforePreview()
    {
        AbstractTutorialView view = GetCurrentView();
        // The viewIndex check rules out that clamped last step, so a finished tutorial never holds
        // back the countdown.
        return view != null && viewIndex < views.Length && view.SuspendBeforePreview();
    }

    /// <summary>
    /// 进入下一步
    /// </summary>
    public void Switch2NextStep()
    {
        // Calls after the last step are ignored, so OnFinished runs only once.
        if (viewIndex >= views.Length)
        {
            return;
        }
        AbstractTutorialView view = views[viewIndex];
        HideMsgBoxes();
        if (view.isVisible)
        {
            // Only a visible step is told to hide; a step skipped before its distance was reached
            // gets no Show(false).
            view.Show(this, false);
        }
        viewIndex++;
        // Clearing this lets Update show the next step once its distance is reached.
        stepShown = false;
        if (viewIndex >= views.Length)
        {
            OnFinished();
        }
    }

    //教程全部完成
    private void OnFinished()
    {
        cameraObject.SetActive(false);
        // Only level Id 0 sets the global guide-finished flag.
        if (levelId == 0)
        {
            RaceConst.GuideFinished_LEVEL_11 = true;
        }
    }

    //暂停模块
    public void Suspend()
    {
        // The flag is set first, so Update shows no new step while paused.
        suspended = true;
        AbstractTutorialView view = GetCurrentView();
        if (view != null)
        {
            view.Suspend();
        }
    }

    //继续模块
    public void Continue()
    {
        suspended = false;
        AbstractTutorialView view = GetCurrentView();
        if (view != null)
        {
            view.Continue();
        }
    }

    /// <summary>
    /// 是否为按键操控
    /// </summary>
    public bool isScreenInputMode()
    {
        // raceUI must have been set by ShowHelp.
        return raceUI.GetInputMode() == RaceUIBase.InputMode.ScreenMode;
    }

    /// <summary>
    /// 显示提示框
    /// </summary>
    /// <param name="type">提示框类型</param>
    /// <param name="msgs">依次显示的字符串Id</param>
    public void ShowMsgBox(int type, params int[] msgs)
    {
        HideMsgBoxes();
        // type must be a valid index into msgBoxes.
        MsgBox box = msgBoxes[type];
        for (int i = 0; i < box.labels.Length; i++)
        {
            // Each label takes the translated string at its own index; e.g. 3 labels and one id
            // leave labels 1 and 2 empty, and ids beyond the label count are ignored.
            box.labels[i].text = i < msgs.Length ? i18n.GetString(msgs[i]) : string.Empty;
        }
        box.root.SetActive(true);
    }

    /// <summary>
    /// 显示或隐藏比赛界面的氮气按钮
    /// </summary>
    public void ShowControl_Nitro(bool show)
    {
        raceUI.controlNitro.SetActive(show);
    }

    private void HideMsgBoxes()
    {
        // Hides every box, so a later ShowMsgBox leaves exactly one on screen.
        for (int i = 0; i < msgBoxes.Length; i++)
        {
            msgBoxes[i].root.SetActive(false);
        }
    }

    //点击提示框的按钮，完成本步
    private void OnMsgBoxClicked(GameObject go)
    {
        AbstractTutorialView view = GetCurrentView();
        // Clicks are ignored when the level has no steps or the current step is not on screen.
        if (view == null || !view.isVisible)
        {
            return;
        }
        view.OnScreenClicked(go);
        // The step gets the clicked button first, then is marked done.
        view.StepDone();
    }
}

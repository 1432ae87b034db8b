/*
 * Base for one tutorial step. Show either skips the step through StepDone when NeedShow is false,
 * or toggles the tutorial camera and this object and, if needSuspend is set, suspends or resumes
 * the race. Each showing increments a count stored in PlayerPrefs under the object's name, and by
 * default a step shows only while that count is zero. The highlight helpers raise a target's
 * widget depths by 500 and attach an effect from the controller; the unlight helpers reverse both.
 */
using UnityEngine;

/// <summary>
/// 抽象教程类，继承于monobehaviour，是每个功能的实现
/// </summary>
public abstract class AbstractTutorialView : MonoBehaviour
{
    public float showDistance;
    //所属教程控制
	protected TutorialController tc;
    //是否可见
    public bool isVisible;
    protected HilightWidget selectorLeft;
    protected HilightWidget selectorRight;
    protected float startTime;
    private GameObject objGame;
    /// <summary>
    /// Static, so it holds the widgets of whichever object was last lit or unlit, shared by all
    /// tutorial views.
    /// </summary>
    private static UIWidget[] hiliWidgets;
    
    //是否需要暂停
    protected bool needSuspend = true;

    protected GameObject cachedGameObject
    {
        get
        {
            if (objGame == null) objGame = gameObject;
            return objGame;
        }
    }

    /// <summary>
    /// 显示次数
    /// </summary>
    protected int ShowCount
    {
        // Keyed by the GameObject name, so two steps whose objects share a name also share one
        // count.
        get { return PlayerPrefs.GetInt(this.cachedGameObject.name, 0); }
        set { PlayerPrefs.SetInt(this.cachedGameObject.name, value); }
    }

    //显示并设置其所用的教程系统
    public virtual void Show(TutorialController controller, bool show)
    {
        tc = controller;

        // Hiding (show false) always applies, even when NeedShow is false.
        if (show && !NeedShow())
        { //已不需要显示则直接跳过此步
            // Skipping hands control straight to the controller's next step without touching the
            // camera or the race.
            StepDone();
        }
        else
        { //设置教程的显示状态
            tc.cameraObject.SetActive(show);
            this.gameObject.SetActive(show);
            this.isVisible = show;

            if (show) { //显示
                startTime = Time.realtimeSinceStartup;
                this.ShowCount++;

                if (needSuspend)
                {
                    tc.raceMgr.Suspend();
                }
            }
            else
            { //隐藏
                if (needSuspend)
                {
                    tc.raceMgr.Continue();
                }
            }
        }
    }

    public void StepDone()
    {
        tc.Switch2NextStep();
    }

    //暂停模块
    public virtual void Suspend()
    {
    }

    //继续模块
    public virtual void Continue()
    {
    }

    public virtual void OnScreenClicked(GameObject go)
    {
    }

    public virtual bool NeedShow()
    {
        return ShowCount == 0;
    }

    //是否需要在每个模块显示之前等待倒计时结束
    public virtual bool SuspendBeforePreview()
    {
        return false;
    }

    public HilightWidget HilightSelectorObject(GameObject go, HilightWidget.MsgPosition position, int msg)
    {
        hiliWidgets = go.GetComponentsInChildren<UIWidget>();
        int delt = 500;
        // Lifting depths by 500 draws the target above the surrounding UI; UnlightSelectorObject
        // subtracts the same 500, so the two calls must come in pairs.
        for (int i = 0; i < hiliWidgets.Length; i++) hiliWidgets[i].depth += delt;

        GameObject effectObject = Instantiate(tc.effectButtonSelected) as GameObject;
        Transform trans = effectObject.transform;
        trans.parent = go.transform;
        trans.localPosition = trans.localEulerAngles = Vector3.zero;
        trans.localScale = Vector3.one;
        HilightWidget widget = effectObject.GetComponent<HilightWidget>();
        widget.SetMessage(i18n.GetString(msg), position);
        return widget;
    }

    public void UnlightSelectorObject(GameObject go, HilightWidget effectObject)
    {
        if (effectObject != null) Destroy(effectObject.gameObject);
        hiliWidgets = go.GetComponentsInChildren<UIWidget>();
        int delt = -500;
        for (int i = 0; i < hiliWidgets.Length; i++) hiliWidgets[i].depth += delt;
    }

    protected bool CheckPasstime(float time)
    {
        // Uses realtimeSinceStartup, so elapsed time keeps counting even when Time.timeScale is 0.
        return (Time.realtimeSinceStartup - startTime > time);
    }

    protected HilightWidget HilightButton(RaceUI_ButtonX btn, HilightWidget.MsgPosition position, int msg, UIEventListener.BoolDelegate hdlr)
    {
        btn.EnablePressScale = false;
        HilightWidget widget = HilightSelectorObject(btn.cachedGameObject, position, msg);
        widget.SetPressedHandler(hdlr);
        return widget;
    }

    protected void UnlightButton(RaceUI_ButtonX btn, HilightWidget effectObject)
    {
        btn.EnablePressScale = true;
        // Clears whichever stored selector matches; any other effect clears selectorRight.
        if (effectObject == selectorLeft)
        {
            selectorLeft = null;
        }
        else
        {
            selectorRight = null;
        }
        UnlightSelectorObject(btn.cachedGameObject, effectObject);
    }
}

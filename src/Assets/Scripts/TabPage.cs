/*
 * Pairs a tab button with its content panel. init gives the button its index, title and callbacks,
 * wrapping the on callback so that the content turns on before the owner's callback runs.
 * SetSelected switches both halves together.
 */
using UnityEngine;

/// <summary>标签对，可同可异</summary>
public class TabPage : AbstractWidget
{
    public TabButton tabTitle;// 标签头
    public TabContent tabContent;// 标签体

    UIEventListener.FloatDelegate delOn;
    public void init(int index, string title, UIEventListener.FloatDelegate delOn, UIEventListener.FloatDelegate delOff)
    {
        this.delOn = delOn;
        tabTitle.SetButtonInfo(index, title, this.OnTitleOn, delOff);
    }
    void OnTitleOn(GameObject go, float index)
    {
        tabContent.Turn(true);
        if (delOn != null) delOn(go, index);
    }
    public void SetSelected(bool show)
    {
        tabTitle.Turn(show);
        tabContent.Turn(show);
    }
}

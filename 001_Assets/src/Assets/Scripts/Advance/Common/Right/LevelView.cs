using UnityEngine;

/// <summary>
/// 关卡地图滚动列表
/// </summary>
public class LevelView : AbstractView
{
    public GameObject panMain;

    private bool isMoveable = true;
    public bool IsMoveable
    {
        get { return isMoveable; }
        set { isMoveable = value; }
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

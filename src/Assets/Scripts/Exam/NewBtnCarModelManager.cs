/*
 * Controls the button panel shown beside the car model on the result screen: it shows and hides
 * btnPanel, stores the win/lose flag, and opens gift popup 3 through GiftShowManager under
 * panelroot.
 */
using UnityEngine;

/// <summary>
/// 考试结算界面车辆模型旁的按钮面板(Prefab/view/newbtncarmodel)：礼包入口，弹窗挂在 panelroot 上
/// </summary>
public class NewBtnCarModelManager : AbstractController
{
    public GameObject panelroot;
    public GameObject btnPanel;
    public bool isWin;

    //展开车辆对应的按钮面板
    public void init(CarInfo carInfo)
    {
        btnPanel.SetActive(true);
    }

    public void HideBtnPanel()
    {
        btnPanel.SetActive(false);
    }

    public void SetWinOrLose(bool win)
    {
        isWin = win;
    }

    //第三个礼包(75)
    public void ShowGift_3()
    {
        // panelroot is passed as the parent for the popup, so the popup is placed under this
        // view's panel root.
        GiftShowManager.instance.ShowGiftPopup(3, panelroot);
    }
}

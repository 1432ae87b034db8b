/*
 * Scene-wide controller. On Start it disables the car display, starts background music, builds the
 * scene for SceneConstant.sceneIndex and clears canShowAd on scenes 0 and 2. Its other methods
 * forward to carShowWidget, which must be assigned.
 */
using UnityEngine;

//所有场景的公共controller
public class CommonController : AbstractController {

    public static int canShowAd = 0;
    public CarShowWidget carShowWidget;

	// Use this for initialization
	void Start () 
	{
        //咱们的游戏要求场景切换没有黑屏，进入场景的时候应该失效掉所有view
        DisableView();
        AudioUtil.PlayBackgroundMusic();
        SceneConstant.CreateScene(SceneConstant.sceneIndex);
        if (SceneConstant.sceneIndex == 0 || SceneConstant.sceneIndex == 2)
        {

            if (canShowAd == 1)
            {
                canShowAd = 0;
            }
        }
        
	}
    
    //激活展示车辆模型
    public void EnableView()
    {
        carShowWidget.Enabled();
    }

	//设置车辆展示区失效
	public void DisableView()
	{
        carShowWidget.Disabled();
	}
    
    //竞速游戏界面隐藏车辆(车辆展示区)
	public void HideCarView()
	{
        carShowWidget.Hide();
	}

    public void ShowOperateView()
    {
        // The camera is reset before the current car is shown, and the operate view opens last.
        carShowWidget.ResetCarView4OperateView();
        carShowWidget.ShowCar(CarInfoManager.GetCurrentCarInfo());
        carShowWidget.ShowOperateView();
    }

    public void ResetFieldOfView4OperateView()
    {
        carShowWidget.ResetFieldOfView4OperateView();
    }
}

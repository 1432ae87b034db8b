using UnityEngine;

/// <summary>
/// 主场景的界面切换：当前界面序号与公共 controller
/// </summary>
public class SceneConstant
{
    // 0 关卡 1 车库 2 考试 3 奖杯赛
    public static int sceneIndex = 0;
    public static bool isAwardRank = false;

    private static CommonController commonController;
    public static CommonController CommonController
    {
        get
        {
            if (null == commonController)
            {
                commonController = (CommonController)Object.FindObjectOfType(typeof(CommonController));
            }
            return commonController;
        }
    }

    public static void CreateScene(int index)
    {
        sceneIndex = index;
    }
}

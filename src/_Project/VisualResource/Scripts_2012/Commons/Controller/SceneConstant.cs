/*
 * Static state for switching screens 0 to 3 inside the main scene, each built by CreateScene
 * through the shared CommonController. ReplaceScene hides the current screen and builds another.
 * ShowCommonScene reloads the main scene and remembers which screen to show, and CreateScene
 * applies that choice on its first call after the load.
 */
using UnityEngine;

/// <summary>
/// 主场景的界面切换：当前界面序号与公共 controller
/// </summary>
public class SceneConstant
{
    // 0 关卡 1 车库 2 考试 3 奖杯赛
    public static int sceneIndex = 0;
    public static bool isAwardRank = false;
    // 上一个界面序号，-1 表示没有
    public static int SceneLast = -1;

    private const string MAIN_SCENE = "MainScene";
    // 主场景载入时显示的界面：ShowCommonScene 指定的，否则第一个界面（关卡）
    private static int indexOnLoad = 0;

    private static CommonController commonController;
    public static CommonController CommonController
    {
        get
        {
            // Found once with FindObjectOfType and then cached. After a scene load the destroyed
            // object compares equal to null, so the search runs again.
            if (null == commonController)
            {
                commonController = (CommonController)Object.FindObjectOfType(typeof(CommonController));
            }
            return commonController;
        }
    }

    public static void CreateScene(int index)
    {
        // Tests the cached field, not the property, so only the first call after a load swaps
        // index for indexOnLoad. Resetting it to 0 means a later load without ShowCommonScene
        // opens screen 0.
        if (null == commonController)
        {
            // 主场景刚载入
            index = indexOnLoad;
            indexOnLoad = 0;
        }
        sceneIndex = index;
        // Screen 1 leaves isAwardRank as it was, and an index outside 0 to 3 builds nothing but
        // still becomes sceneIndex.
        switch (index)
        {
            case 0:
                isAwardRank = false;
                LevelInfoController.Create(CommonController);
                break;
            case 1:
                CarController.Create(CommonController);
                break;
            case 2:
                isAwardRank = false;
                ExamController.Create(CommonController);
                break;
            case 3:
                isAwardRank = true;
                AwardRankController.Create(CommonController);
                break;
        }
    }

    /// <summary>
    /// 主场景内切换界面：隐藏当前界面，创建目标界面
    /// </summary>
    public static void ReplaceScene(AbstractController controller, int from, int to)
    {
        SceneLast = from;
        controller.gameObject.SetActive(false);
        CreateScene(to);
    }

    /// <summary>
    /// 从比赛场景返回主场景，并显示指定界面
    /// </summary>
    public static void ShowCommonScene(int index)
    {
        sceneIndex = index;
        indexOnLoad = index;
        SceneLast = -1;
        Application.LoadLevel(MAIN_SCENE);
    }
}

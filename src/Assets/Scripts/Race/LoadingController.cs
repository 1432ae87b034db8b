using UnityEngine;

/// <summary>
/// 场景加载：进入赛道场景时释放菜单界面留下的图集
/// </summary>
public class LoadingController
{
    /// <summary>
    /// 释放已不再使用的图集等资源
    /// </summary>
    public static void ClearAtlas()
    {
        // Collect runs after the unload so managed garbage is freed along with unused assets.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}

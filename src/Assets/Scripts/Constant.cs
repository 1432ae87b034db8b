/*
 * Holds game-wide constants and helpers: delegate types for callbacks, screen scale factors
 * relative to a 1920x1080 design, the pay switch, the two-step scene change through the Loading
 * scene, and builders for per-id PlayerPrefs keys. ReplaceSceneWithLoading writes SceneName2Load
 * before it loads the Loading scene, which is where the target name is read back.
 */
using System;
using UnityEngine;

/// <summary>
/// 全局常量：PlayerPrefs 键、屏幕适配比例、支付方式与公共委托。
/// </summary>
public class Constant
{
    /// <summary>
    /// Shared callback signatures; VoidObjectDelegate carries a request, its response and an error
    /// code, and is the callback type handed to server calls such as MatchDataProvider.CallServer.
    /// </summary>
    public delegate void VoidVoidDelegate();
    public delegate void VoidIntDelegate(int value);
    public delegate void VoidStringDelegate(string msg);
    public delegate void VoidObjectDelegate(object req, object res, int error);
    public delegate float FloatIntDelegate(int value);

    // 设计分辨率 1920x1080：宽度随屏幕宽高比变化，高度固定
    public const float DESIGN_WIDTH = 1920f;
    public const float DESIGN_HEIGHT = 1080f;
    /// <summary>
    /// Height is fixed, so width scales with aspect ratio: a 2340x1080 screen gives
    /// 1080*2340/1080/1920 = 1.21875, and 16:9 gives exactly 1. DESIGN_HEIGHT is a float, so the
    /// whole expression is computed in float and no integer division happens.
    /// </summary>
    public static float ratioWidth { get { return (DESIGN_HEIGHT * Screen.width / Screen.height) / DESIGN_WIDTH; } }
    public static float ratioHeight { get { return 1.0f; } }
    /// <summary>
    /// Taking the smaller of the two ratios shrinks the UI only on screens narrower than 16:9:
    /// 1440x1080 gives 0.75, while wider screens stay at 1.
    /// </summary>
    public static float ratioChanged { get { return Mathf.Min(ratioWidth, ratioHeight); } }

    // 真实支付（false 时走 Pay_Editor 直接成功）
    public static bool isRealPay = true;

    public class PayWay
    {
        public const int PAY_GOOGLE = Payment.kaixinMM;
    }

    // 需要加载的场景名（Init4Loading 读取）
    public static string SceneName2Load = null;

    // 过渡用的 Loading 场景（场景里的 Init4Loading 再去加载 SceneName2Load）
    public const string SCENE_LOADING = "Loading";

    /// <summary>
    /// 经 Loading 场景切换到 sceneName：移除当前界面，记下目标场景，加载 Loading 场景
    /// </summary>
    public static void ReplaceSceneWithLoading(AbstractController controller, string sceneName)
    {
        if (null != controller)
        {
            // The current controller is removed before the switch; a null controller is allowed
            // and only skips this step.
            controller.Remove();
        }
        // This must be set before the Loading scene loads, because that scene reads SceneName2Load
        // to find the real target.
        SceneName2Load = sceneName;
        Application.LoadLevel(SCENE_LOADING);
    }

    // 状态码（回放文件读取 Playback.ReadRecodeHead/ReadRecodeBody 的结果）
    public class Status
    {
        /// <summary>
        /// A successful result from reading a playback file is compared against this alias of
        /// READ_ERROR_NONE.
        /// </summary>
        public const Playback.ReadError kStatusSuccess = Playback.ReadError.READ_ERROR_NONE;
    }

    // 线上配置的 Demo 截止时间
    public static DateTime? OnlineDemoTime = null;

    /// <summary>
    /// Each key is a fixed prefix plus the numeric id, e.g. GetKeyCarLocked(7) returns
    /// "car_locked_7", so each id gets its own saved value.
    /// </summary>
    public static string GetKeyLevelNew(int id) { return "level_new_" + id; }
    public static string GetKeyLevelNewUnlock(int id) { return "level_new_unlock_" + id; }
    public static string GetKeyLevelLocked(int id) { return "level_locked_" + id; }
    public static string GetKeyChapterLocked(int id) { return "chapter_locked_" + id; }
    public static string GetKeyCarPaintIndex(int id) { return "car_paint_index_" + id; }
    public static string GetKeyCarLocked(int id) { return "car_locked_" + id; }
    public static string GetKeyCarPaintLocked(int id) { return "car_paint_locked_" + id; }
    public static string GetKeyLevelPlayCount(int id) { return "level_play_count_" + id; }
    public static string GetKeyLevelFirstPass(int id) { return "level_first_pass_" + id; }
}

/*
 * Shows a lap label above the start line when a new lap begins. The prefab is LAP plus the lap
 * number, or FINAL on the last lap, and is loaded from Resources and parented to the raceway's
 * start point. At most one label exists at a time: ShowLap and Reset both destroy the previous one
 * first.
 */
using UnityEngine;

/// <summary>
/// 新的一圈开始时，在起点线上方显示的立体圈数字（第2圈、第3圈、最后一圈）
/// </summary>
public class LapFont
{
    /// <summary>
    /// 圈数字体：第N圈为 LAP + N，最后一圈为 FINAL
    /// </summary>
    private const string FONT_LAP = "Prefab/Font/LAP";
    private const string FONT_FINAL_LAP = "Prefab/Font/FINAL";

    /// <summary>
    /// 字体在起点线上方的高度
    /// </summary>
    private static readonly Vector3 fontPosition = new Vector3(0, 5, 0);

    private Transform startPoint;
    private GameObject font;

    public LapFont(WMRaceWay raceway)
    {
        this.startPoint = raceway.startPoint;
    }

    /// <summary>
    /// 显示圈数字
    /// </summary>
    /// <param name="lap">新开始的圈，从0开始</param>
    public void ShowLap(int lap)
    {
        // The old label is destroyed first, so consecutive laps never leave two labels stacked.
        HideLap();

        // Example with 3 circles: lap 0 loads LAP1, lap 1 loads LAP2, and lap 2 loads FINAL. Using
        // >= means any lap index past the last one also gets FINAL.
        string path = (lap >= RaceManager.levelConfig.circles - 1) ? FONT_FINAL_LAP : FONT_LAP + (lap + 1);
        GameObject prefab = Resources.Load(path) as GameObject;
        font = Object.Instantiate(prefab) as GameObject;
        Transform trans = font.transform;
        // Parenting to startPoint makes fontPosition local, so the label sits 5 units up along the
        // start point's own up axis and turns with it.
        trans.parent = startPoint;
        trans.localPosition = fontPosition;
        trans.localRotation = Quaternion.identity;
        font.SetActive(true);
    }

    /// <summary>
    /// 隐藏圈数字
    /// </summary>
    public void HideLap()
    {
        if (font != null)
        {
            Object.Destroy(font);
            font = null;
        }
    }

    /// <summary>
    /// 重新开始比赛
    /// </summary>
    public void Reset()
    {
        HideLap();
    }
}

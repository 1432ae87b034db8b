using UnityEngine;

/// <summary>
/// 由驾驶者(AbstractDriver)操控的车辆：在WMDriftVehicle上接收赛道认知的分段变化。
/// </summary>
public class WMDrivenVehicle : WMDriftVehicle
{
    /// <summary>
    /// 驾驶者转来的分段变化，子类据此处理比赛进程。
    /// </summary>
    /// <param name="next">true为进入下一段，false为退回上一段。</param>
    public virtual void OnSectionChanged(bool next)
    {
    }
}

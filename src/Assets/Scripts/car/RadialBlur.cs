using UnityEngine;

/// <summary>
/// 径向模糊（氮气加速时的镜头效果），挂在比赛摄像机上。
/// </summary>
public class RadialBlur : MonoBehaviour
{
    /// <summary>
    /// 最低画质下不使用全屏效果。
    /// </summary>
    public bool IsSupported()
    {
        return !QualityManager.IsFastest();
    }
}

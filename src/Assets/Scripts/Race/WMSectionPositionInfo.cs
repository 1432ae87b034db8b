using UnityEngine;

/// <summary>
/// 赛道上某一点的位置信息：路中心点、行驶方向、所在分段内的距离以及到左右路边的距离。
/// </summary>
public class WMSectionPositionInfo
{
    /// <summary>
    /// 路中心上的点。
    /// </summary>
    public Vector3 position;

    /// <summary>
    /// 行驶方向。
    /// </summary>
    public Vector3 directionForward = Vector3.forward;

    /// <summary>
    /// 行驶方向的右侧。
    /// </summary>
    public Vector3 directionRight = Vector3.right;

    /// <summary>
    /// 在所在分段内已走过的距离。
    /// </summary>
    public float distance;

    /// <summary>
    /// 到左侧路边的距离。
    /// </summary>
    public float left;

    /// <summary>
    /// 到右侧路边的距离。
    /// </summary>
    public float right;
}

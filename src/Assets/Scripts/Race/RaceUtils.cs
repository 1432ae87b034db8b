/*
 * Small static geometry helpers for racing. They cast a ray against a single physics layer,
 * measure a signed horizontal angle between two directions, and rotate a point around a pivot by
 * Euler angles.
 */
using UnityEngine;

/// <summary>
/// 比赛中用到的几何工具。
/// </summary>
public class RaceUtils
{
    /// <summary>
    /// 从origin沿direction发射线，返回到指定层碰撞体的距离；在maxDistance内没有碰到时返回maxDistance。
    /// </summary>
    /// <param name="layer">层号（如RaceConst.LAYER_ROAD）。</param>
    public static float CaculateDistanceToCollider(Vector3 origin, Vector3 direction, int layer, float maxDistance)
    {
        RaycastHit hit;
        // The layer number is turned into a bit mask, e.g. layer 8 gives 256, so only colliders on
        // that one layer are hit.
        if (Physics.Raycast(new Ray(origin, direction), out hit, maxDistance, 1 << layer))
        {
            return hit.distance;
        }
        return maxDistance;
    }

    /// <summary>
    /// 水平面上from到to的有符号夹角（度），向右转为正。
    /// </summary>
    public static float Angle(Vector3 from, Vector3 to)
    {
        // The parameters are copies, so zeroing y flattens both vectors onto the horizontal plane
        // without changing the caller's values.
        from.y = 0;
        to.y = 0;
        float angle = Vector3.Angle(from, to);
        // Vector3.Angle is unsigned (0 to 180), and the sign of the cross product's y gives the
        // side. For example, from (0,0,1) to (1,0,0) the cross y is 1, so the result is +90.
        return Vector3.Cross(from, to).y < 0 ? -angle : angle;
    }

    /// <summary>
    /// 点绕支点按欧拉角旋转。
    /// </summary>
    public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
    {
        // The point is moved so the pivot is at the origin, rotated, and then moved back.
        return Quaternion.Euler(angles) * (point - pivot) + pivot;
    }
}

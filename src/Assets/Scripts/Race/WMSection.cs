/*
 * Track segment: Link stores the neighbours, the distance from the start line, the length, and the
 * horizontal forward and right axes from the start point to the end point. Project measures a
 * world point along and across those axes, and DriftAngle flips the configured sign on reversed
 * tracks.
 */
using UnityEngine;

/// <summary>
/// 赛道分段。场景中按行驶顺序放在WMRaceWay下，每段从起点直线通到下一段的起点，最后一段接回第一段。
/// </summary>
public class WMSection : MonoBehaviour
{
    /// <summary>
    /// 本段弯道的漂移角度：0为直道，正为右弯，负为左弯（关卡中设置）。
    /// </summary>
    public int driftAngle;

    /// <summary>
    /// 本段起点到起跑线的距离。
    /// </summary>
    [HideInInspector]
    public float distance;

    /// <summary>
    /// 本段长度。
    /// </summary>
    [HideInInspector]
    public float length;

    private WMSection next;
    private WMSection prev;
    private Transform startPoint;
    private Vector3 forward = Vector3.forward;
    private Vector3 right = Vector3.right;
    private int direction = 1;

    /// <summary>
    /// 下一段。
    /// </summary>
    public WMSection Next { get { return next; } }

    /// <summary>
    /// 上一段。
    /// </summary>
    public WMSection Prev { get { return prev; } }

    /// <summary>
    /// 本段起点。反向行驶时是正向的终点。
    /// </summary>
    public Transform StartPoint { get { return startPoint; } }

    /// <summary>
    /// 行驶方向。
    /// </summary>
    public Vector3 Forward { get { return forward; } }

    /// <summary>
    /// 行驶方向的右侧。
    /// </summary>
    public Vector3 Right { get { return right; } }

    /// <summary>
    /// 按行驶方向的漂移角度。
    /// </summary>
    public int DriftAngle { get { return driftAngle * direction; } }

    /// <summary>
    /// 连接分段，由WMSectionManager在赛道初始化时调用。
    /// </summary>
    public void Link(Transform startPoint, Transform endPoint, WMSection prev, WMSection next, float distance, bool reverse)
    {
        this.startPoint = startPoint;
        this.prev = prev;
        this.next = next;
        this.distance = distance;
        // direction flips the sign of the configured drift angle, so a right bend reads as a left
        // bend when driven in reverse.
        this.direction = reverse ? -1 : 1;

        Vector3 way = endPoint.position - startPoint.position;
        this.length = way.magnitude;
        // For a near-zero segment the previous forward, Vector3.forward by default, is kept to
        // avoid dividing by zero.
        if (this.length > 0.001f)
        {
            this.forward = way / this.length;
        }
        // The cross product of up and forward points right on the horizontal; with a vertical
        // forward it is near zero, so the previous right is kept.
        Vector3 side = Vector3.Cross(Vector3.up, this.forward);
        side.y = 0;
        if (side.sqrMagnitude > 0.000001f)
        {
            this.right = side.normalized;
        }
    }

    /// <summary>
    /// 把世界坐标投影到本段：沿行驶方向的距离和到路中心的横向偏移（右为正）。
    /// </summary>
    public void Project(Vector3 point, out float along, out float lateral)
    {
        Vector3 offset = point - startPoint.position;
        along = Vector3.Dot(offset, forward);
        // lateral uses the horizontal right axis, so a height difference does not change it and
        // positive values mean right of centre.
        lateral = Vector3.Dot(offset, right);
    }
}

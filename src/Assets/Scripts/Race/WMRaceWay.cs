/*
 * Track holder: Initialize builds a WMSectionManager from the child sections in the chosen
 * direction and falls back to the first section's start as the start line. Spawn positions are
 * placed in rows of two behind the start line. FillPositionInfo turns a section and the along and
 * lateral offsets into the position info the cars use for road height and edge distances.
 */
using UnityEngine;

/// <summary>
/// 赛道。场景中挂在赛道物体上，子物体中按行驶顺序放置WMSection。
/// </summary>
public class WMRaceWay : MonoBehaviour
{
    private const float SPAWN_ROW_SPACE = 10f;
    private const float SPAWN_FIRST_ROW = 5f;

    /// <summary>
    /// 起跑线（发车、预览和颁奖时使用）。为空时取第一个分段的起点。
    /// </summary>
    public Transform startPoint;

    /// <summary>
    /// 路面宽度（含两侧路肩）。
    /// </summary>
    public float roadWidth = 16f;

    /// <summary>
    /// 单侧路肩宽度。
    /// </summary>
    public float roadSideWidth = 2f;

    /// <summary>
    /// 行驶方向：1正向，-1反向。
    /// </summary>
    [HideInInspector]
    public float racingReverse = 1f;

    /// <summary>
    /// 分段管理。
    /// </summary>
    [HideInInspector]
    public WMSectionManager sectionMgr;

    public float RoadLength { get { return sectionMgr.roadLength; } }

    public float RoadWidth { get { return roadWidth; } }

    /// <summary>
    /// 按行驶方向初始化赛道。
    /// </summary>
    public void Initialize(bool reverse)
    {
        racingReverse = reverse ? -1f : 1f;
        sectionMgr = new WMSectionManager(GetComponentsInChildren<WMSection>(), reverse);
        if (startPoint == null)
        {
            // The fallback start comes from the first section as ordered by the manager for the
            // chosen direction.
            startPoint = sectionMgr.sections[0].StartPoint;
        }
    }

    /// <summary>
    /// 发车位：起跑线后每排两辆车，排距10米。
    /// </summary>
    public WMSpawnPointInfo GetSpawnPosition(int gridIndex)
    {
        WMSection first = sectionMgr.sections[0];
        // Grid 3 gives row 1 on the right side: 0.25 x 16 = 4 right and 5 + 10 = 15 behind the
        // start. Grid 0 is 5 behind and 4 left.
        int row = gridIndex / 2;
        float side = (gridIndex % 2 == 0 ? -0.25f : 0.25f) * roadWidth;
        Vector3 position = startPoint.position - first.Forward * (SPAWN_FIRST_ROW + row * SPAWN_ROW_SPACE) + first.Right * side;
        return new WMSpawnPointInfo(position, Quaternion.LookRotation(first.Forward));
    }

    /// <summary>
    /// 一圈内某距离处的分段。
    /// </summary>
    public WMSection FindSection(float distance)
    {
        return sectionMgr.FindSection(distance);
    }

    /// <summary>
    /// 一圈内某距离处路中心的位置信息，超出一圈返回false。
    /// </summary>
    public bool FindSection(float distance, WMSectionPositionInfo outInfo)
    {
        WMSection section = sectionMgr.FindSection(distance);
        if (section == null)
        {
            return false;
        }
        // The lookup reports the centre line, so lateral is 0 and left and right both equal half
        // the width.
        FillPositionInfo(section, distance - section.distance, 0, outInfo);
        return true;
    }

    /// <summary>
    /// 某位置所在的分段，并填写位置信息。
    /// </summary>
    public WMSection Locate(Vector3 point, WMSection hint, WMSectionPositionInfo outInfo)
    {
        WMSection section = sectionMgr.Locate(point, hint);
        float along, lateral;
        section.Project(point, out along, out lateral);
        // along is clamped so the position stays within the section. lateral is not clamped, so
        // left or right goes below zero off the road.
        FillPositionInfo(section, Mathf.Clamp(along, 0, section.length), lateral, outInfo);
        return section;
    }

    private void FillPositionInfo(WMSection section, float along, float lateral, WMSectionPositionInfo info)
    {
        info.position = section.StartPoint.position + section.Forward * along;
        info.directionForward = section.Forward;
        info.directionRight = section.Right;
        info.distance = along;
        info.left = roadWidth * 0.5f + lateral;
        info.right = roadWidth * 0.5f - lateral;
    }
}

/*
 * Orders the track sections in driving direction, links each one to its neighbours and start/end
 * points as a closed loop, and sums their lengths into one lap. Lookups work in two ways:
 * FindSection scans by distance along the lap, while Locate walks from a known section to the one
 * covering a world position. Locate falls back to Nearest, a full scan, when no starting section
 * is given.
 */
using UnityEngine;

/// <summary>
/// 赛道分段管理：按行驶方向把分段连成一圈，按距离或位置查找分段。
/// </summary>
public class WMSectionManager
{
    /// <summary>
    /// 按行驶顺序排列的分段。
    /// </summary>
    public WMSection[] sections;

    /// <summary>
    /// 一圈的长度。
    /// </summary>
    public float roadLength;

    /// <summary>
    /// The constructor needs a non-empty array; with zero sections the modulo in the linking loop
    /// divides by zero.
    /// </summary>
    public WMSectionManager(WMSection[] ordered, bool reverse)
    {
        int count = ordered.Length;
        sections = new WMSection[count];
        Transform[] points = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            // 反向时第i段是正向的第(count-1-i)段，起点是它的终点
            sections[i] = reverse ? ordered[count - 1 - i] : ordered[i];
            // Example with 3 sections in reverse: i=0 takes ordered[2] starting at ordered[0]'s
            // transform, i=1 takes ordered[1] at ordered[2], i=2 takes ordered[0] at ordered[1].
            points[i] = reverse ? ordered[(count - i) % count].transform : ordered[i].transform;
        }

        roadLength = 0;
        for (int i = 0; i < count; i++)
        {
            // Each section runs from its own point to the next one, and the last wraps to the
            // first. The running total passed in is where this section starts along the lap:
            // lengths 10, 20, 30 give starts 0, 10, 30 and roadLength 60.
            sections[i].Link(points[i], points[(i + 1) % count],
                sections[(i + count - 1) % count], sections[(i + 1) % count], roadLength, reverse);
            roadLength += sections[i].length;
        }
    }

    /// <summary>
    /// 查找一圈内某距离所在的分段，超出一圈返回null。
    /// </summary>
    public WMSection FindSection(float distance)
    {
        if (distance < 0 || distance > roadLength || sections.Length == 0)
        {
            return null;
        }
        for (int i = 0; i < sections.Length; i++)
        {
            // With starts 0, 10, 30 and lengths 10, 20, 30, distance 25 fails 25 < 10, then passes
            // 25 < 30, so the second section is returned.
            if (distance < sections[i].distance + sections[i].length)
            {
                return sections[i];
            }
        }
        // Reached only when distance equals roadLength exactly, which maps to the last section.
        return sections[sections.Length - 1];
    }

    /// <summary>
    /// 查找某位置所在的分段。从hint开始沿赛道前后移动；hint为空时取离位置最近的分段。
    /// </summary>
    public WMSection Locate(Vector3 point, WMSection hint)
    {
        if (hint == null)
        {
            return Nearest(point);
        }

        WMSection section = hint;
        float along, lateral;
        bool forward = false;
        // The walk is capped at one full lap of steps. Once it has stepped forward, a negative
        // projection no longer steps back, so it cannot swing between two neighbours.
        for (int i = 0; i < sections.Length; i++)
        {
            section.Project(point, out along, out lateral);
            if (along >= section.length)
            {
                section = section.Next;
                forward = true;
            }
            else if (along < 0 && !forward)
            {
                section = section.Prev;
            }
            else
            {
                break;
            }
        }
        return section;
    }

    private WMSection Nearest(Vector3 point)
    {
        WMSection best = null;
        float bestDistance = float.MaxValue;
        float along, lateral;
        for (int i = 0; i < sections.Length; i++)
        {
            sections[i].Project(point, out along, out lateral);
            // Counts how far the point lies before the section start or past its end (zero when
            // inside), then adds the sideways offset. The squared sum ranks sections without a
            // square root.
            float outside = along < 0 ? -along : (along > sections[i].length ? along - sections[i].length : 0);
            float d = outside * outside + lateral * lateral;
            if (d < bestDistance)
            {
                bestDistance = d;
                best = sections[i];
            }
        }
        // Null when there are no sections.
        return best;
    }
}

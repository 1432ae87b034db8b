/*
 * Tracks where the car is on the raceway. Reset locates it from scratch and converts the lap
 * distance to a distance from the start line. Each ForceUpdate relocates from the last section and
 * adds the wrapped change in lap distance to passDistance. The section-changed callback fires when
 * the section differs. posInfo is filled in place, so holders of it see each update.
 */
using UnityEngine;

/// <summary>
/// 车辆的赛道认知：车辆在赛道上的分段、位置信息和累计行驶距离。
/// </summary>
public class WMRaceWayAwareness : MonoBehaviour
{
    /// <summary>
    /// 分段变化回调，next为true表示进入下一段。
    /// </summary>
    public delegate void SectionChangedCallback(bool next);

    /// <summary>
    /// 所在赛道。
    /// </summary>
    public WMRaceWay raceWay;

    /// <summary>
    /// 当前分段。
    /// </summary>
    public WMSection current;

    /// <summary>
    /// 当前位置信息（同一个对象原地更新，驾驶状态会持有它）。
    /// </summary>
    public WMSectionPositionInfo posInfo = new WMSectionPositionInfo();

    /// <summary>
    /// 从起跑线起的累计行驶距离，跨圈累加；发车位在起跑线后，所以开始时为负。
    /// </summary>
    public float passDistance;

    /// <summary>
    /// 除去两侧路肩的路面宽度。
    /// </summary>
    public float roadWidthExceptSide;

    /// <summary>
    /// Distance within the current lap from the last Reset or ForceUpdate, used as the baseline for
    /// the next delta.
    /// </summary>
    private float lapDistance;
    private SectionChangedCallback sectionChanged;
    private Transform myTransform;

    void Awake()
    {
        myTransform = transform;
        if (RaceManager.instance != null)
        {
            // The race manager's raceway takes precedence; searching the scene is the fallback
            // when no race manager exists.
            raceWay = RaceManager.instance.raceway;
        }
        if (raceWay == null)
        {
            raceWay = (WMRaceWay)FindObjectOfType(typeof(WMRaceWay));
        }
        // For example, a road 12 wide with 1.5 shoulders leaves 9. Awake needs a raceway in the
        // scene, otherwise this line throws.
        roadWidthExceptSide = raceWay.RoadWidth - 2f * raceWay.roadSideWidth;
    }

    /// <summary>
    /// 设置分段变化回调，替换之前的回调。
    /// </summary>
    public void SetSectionChangedCallback(SectionChangedCallback callback)
    {
        sectionChanged = callback;
    }

    /// <summary>
    /// 按车辆当前位置重新定位，累计距离从发车位重算。
    /// </summary>
    public void Reset()
    {
        // A null hint asks for a full search of the position rather than a walk from a known
        // section.
        current = raceWay.Locate(myTransform.position, null, posInfo);
        lapDistance = current.distance + posInfo.distance;
        // Positions past half a lap count as just behind the start line: with a 1000 lap, a lap
        // distance of 980 gives passDistance -20.
        passDistance = lapDistance > raceWay.RoadLength * 0.5f ? lapDistance - raceWay.RoadLength : lapDistance;
    }

    /// <summary>
    /// 按车辆当前位置更新分段、位置信息和累计距离。
    /// </summary>
    public void ForceUpdate()
    {
        WMSection last = current;
        current = raceWay.Locate(myTransform.position, current, posInfo);

        float roadLength = raceWay.RoadLength;
        float distance = current.distance + posInfo.distance;
        float delta = distance - lapDistance;
        // Any jump larger than half a lap is taken as crossing the start line. Going from 995 to 5
        // gives -990, which becomes +10; going back from 5 to 995 gives +990, which becomes -10.
        if (delta < -roadLength * 0.5f)
        {
            delta += roadLength;
        }
        else if (delta > roadLength * 0.5f)
        {
            delta -= roadLength;
        }
        passDistance += delta;
        lapDistance = distance;

        if (current != last && sectionChanged != null)
        {
            // Only fired when the section changes; next is true when the distance grew or stayed
            // the same.
            sectionChanged(delta >= 0);
        }
    }

    /// <summary>
    /// 一圈内的距离。
    /// </summary>
    public float LapDistance
    {
        get { return lapDistance; }
    }

    /// <summary>
    /// 当前分段的漂移角度，0为直道。
    /// </summary>
    public int CurrentSectionDriftAngle
    {
        get { return current.DriftAngle; }
    }

    /// <summary>
    /// 下一分段的漂移角度，0为直道。
    /// </summary>
    public int NextSectionDriftAngle
    {
        // Relies on the section links made when the track was built, so Next always exists on the
        // closed loop.
        get { return current.Next.DriftAngle; }
    }
}

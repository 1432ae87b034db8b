/*
 * Plain holder for a car's engine figures. The constructor takes them in the same order as the
 * fields.
 */
using UnityEngine;

/// <summary>
/// 引擎数据：转向范围、轮胎抓地、极速(km/h)和百公里加速时间(秒)。
/// </summary>
public class WMEngineData
{
    public float maximumTurn;
    public float minimumTurn;
    public float tyreGrip;
    public float topSpeed;
    /// <summary>
    /// Time in seconds from 0 to 100 km/h; topSpeed is in km/h.
    /// </summary>
    public float accel100;

    public WMEngineData(float maximumTurn, float minimumTurn, float tyreGrip, float topSpeed, float accel100)
    {
        this.maximumTurn = maximumTurn;
        this.minimumTurn = minimumTurn;
        this.tyreGrip = tyreGrip;
        this.topSpeed = topSpeed;
        this.accel100 = accel100;
    }
}

/*
 * Normal driving for tilt steering. It starts a drift with the same brake, steer and speed
 * thresholds as ScreenStateLF. It passes no direction to DI, because SensorStateDI takes the side
 * from the tilt itself.
 */
using UnityEngine;

/// <summary>
/// 重力感应操作：正常行驶。按住刹车同时倾斜时开始漂移。
/// </summary>
public class SensorStateLF : AbstractDriverState
{
    public SensorStateLF(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.LF)
    {
    }

    /// <param name="steer">稳定后的转向值。</param>
    public override bool Check(float steer)
    {
        if (userInput.BrakeKey && Mathf.Abs(steer) >= ScreenStateLF.DRIFT_STEER_MIN && car.carSpeedKM > ScreenStateLF.DRIFT_SPEED_MIN)
        {
            Switch2State(AbstractDriver.DriverState.DI, 0, 0, 0);
            return true;
        }
        return false;
    }
}

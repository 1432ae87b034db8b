/*
 * Drift end for tilt steering. Each Update multiplies the body angle by 0.7, so the body
 * straightens quickly. Once DriverSensor.DRIFT_STOP_TIME has passed, the state returns to normal
 * driving, and OnLeave stops the car's drift.
 */
using UnityEngine;

/// <summary>
/// 重力感应操作：结束漂移，车身在短时间内回正后恢复正常行驶。
/// </summary>
public class SensorStateDS : AbstractDriverState
{
    private float time;

    public SensorStateDS(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DS)
    {
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        time = 0;
    }

    public override void OnLeave(AbstractDriver.DriverState stateTo)
    {
        car.StopDrift();
    }

    public override void Update(float currentTime)
    {
        time = currentTime;
        // The decay is per call, not per second. For example, 20 becomes 14 and then 9.8 over two
        // calls, so how fast it straightens depends on the call rate.
        car.BodyRotationAngle *= 0.7f;
    }

    public override bool Check(float steer)
    {
        if (time >= DriverSensor.DRIFT_STOP_TIME)
        {
            Switch2State(AbstractDriver.DriverState.LF, 0, 0, 0);
            return true;
        }
        return false;
    }
}

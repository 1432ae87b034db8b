/*
 * Drift hold for tilt steering. TargetAngle maps tilt to a body angle capped at
 * DRIFT_ANGLE_HOLD_RATIO of the maximum, and Update eases toward it only while it stays on the
 * drift side. In Check, a strong counter-tilt ends the drift at once (DS). A weak tilt or low
 * speed only starts recovery (DD). SensorStateDI also uses TargetAngle, so both states agree on
 * the mapping.
 */
using UnityEngine;

/// <summary>
/// 重力感应操作：保持漂移，车身角度跟随倾斜。回正时收回车身，反向倾斜时直接结束漂移。
/// </summary>
public class SensorStateDH : AbstractDriverState
{
    public SensorStateDH(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DH)
    {
    }

    /// <summary>
    /// 倾斜对应的车身角度。
    /// </summary>
    public static float TargetAngle(float steer)
    {
        // The scaled tilt is clamped to [-1, 1] before scaling, so any tilt beyond
        // 1/STEER_SENSITIVE_DRIFT_RATIO gives the full hold angle.
        return Mathf.Clamp(steer * DriverSensor.STEER_SENSITIVE_DRIFT_RATIO, -1f, 1f) * RaceConst.DRIFT_ANGLE_MAX * DriverScreen.DRIFT_ANGLE_HOLD_RATIO;
    }

    public override void Update(float currentTime)
    {
        float target = TargetAngle(car.carSteer);
        // When the target is on the opposite side, or is 0, the angle is left alone, so the body
        // never flips sides here. Ending the drift is left to Check.
        if (target * car.BodyRotationAngle > 0)
        {
            // Each call closes 20% of the gap. For example, an angle of 20 with a target of 30
            // becomes 22.
            car.BodyRotationAngle = Mathf.Lerp(car.BodyRotationAngle, target, 0.2f);
        }
    }

    public override bool Check(float steer)
    {
        float direction = Mathf.Sign(car.BodyRotationAngle);
        // The reverse test runs before the weak-tilt test. Without that order, a counter-tilt
        // would also pass the second test and only reach DD.
        if (steer * direction <= -DriverSensor.DRIFT_REVERSE_STEER)
        {
            Switch2State(AbstractDriver.DriverState.DS, 0, 0, 0);
            return true;
        }
        if (steer * direction < DriverSensor.DRIFT_STOP_STEER || car.carSpeedKM < ScreenStateLF.DRIFT_SPEED_MIN)
        {
            Switch2State(AbstractDriver.DriverState.DD, 0, 0, 0);
            return true;
        }
        return false;
    }
}

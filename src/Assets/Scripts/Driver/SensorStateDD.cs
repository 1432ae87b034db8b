/*
 * Drift recovery for tilt steering. The body angle shrinks toward 0 at a fixed 60 angle units per
 * second, with no interpolation from the driver. A nearly straight body moves on to drift stop
 * (DS). Tilting back into the drift firmly enough, at enough speed, returns to hold (DH).
 */
using UnityEngine;

/// <summary>
/// 重力感应操作：收回车身。车身回正时结束漂移，再次倾斜时继续保持。
/// </summary>
public class SensorStateDD : AbstractDriverState
{
    private const float DECAY_PER_SECOND = 60f;

    private float lastTime;

    public SensorStateDD(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DD)
    {
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        // Update measures elapsed time against lastTime, so it must be reset to 0 on entry.
        // Otherwise the first step would use the time left over from the previous visit.
        lastTime = 0;
    }

    public override void Update(float currentTime)
    {
        float angle = car.BodyRotationAngle;
        // Example: angle 10 and 0.05 s since the last call gives a step of 3, so the angle becomes
        // 7. If |angle| is not more than the step, it is set to 0 rather than overshooting to the
        // other side.
        float step = DECAY_PER_SECOND * (currentTime - lastTime);
        lastTime = currentTime;
        car.BodyRotationAngle = Mathf.Abs(angle) > step ? angle - Mathf.Sign(angle) * step : 0;
    }

    public override bool Check(float steer)
    {
        // The straight-body test comes first, so a body under DRIFT_STOP_ANGLE ends the drift no
        // matter what the tilt is.
        if (Mathf.Abs(car.BodyRotationAngle) < DriverSensor.DRIFT_STOP_ANGLE)
        {
            Switch2State(AbstractDriver.DriverState.DS, 0, 0, 0);
            return true;
        }
        // Returning to the hold state needs three things: the tilt on the same side as the body,
        // at least DRIFT_STOP_STEER in size, and a speed of at least 40.
        if (steer * car.BodyRotationAngle > 0 && Mathf.Abs(steer) >= DriverSensor.DRIFT_STOP_STEER && car.carSpeedKM >= ScreenStateLF.DRIFT_SPEED_MIN)
        {
            Switch2State(AbstractDriver.DriverState.DH, 0, 0, 0);
            return true;
        }
        return false;
    }
}

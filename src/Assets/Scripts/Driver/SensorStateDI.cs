/*
 * Drift entry for tilt steering. OnEnter starts the drift and records the starting body angle.
 * Update blends from that angle to the tilt target over 0.3 s, recomputing the target on each call
 * so it follows the tilt. Check moves on to hold (DH) once the time Update last recorded reaches
 * 0.3 s.
 */
using UnityEngine;

/// <summary>
/// 重力感应操作：进入漂移，车身按倾斜程度甩出。
/// </summary>
public class SensorStateDI : AbstractDriverState
{
    private const float STATE_DURATION = 0.3f;

    private float startAngle;
    private float time;

    public SensorStateDI(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DI)
    {
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        car.StartDrift();
        startAngle = car.BodyRotationAngle;
        time = 0;
    }

    public override void Update(float currentTime)
    {
        time = currentTime;
        float target = SensorStateDH.TargetAngle(car.carSteer);
        // Mathf.Lerp clamps t to [0, 1], so after 0.3 s the angle simply tracks the target. At
        // 0.15 s it is halfway between startAngle and the target.
        car.BodyRotationAngle = Mathf.Lerp(startAngle, target, currentTime / STATE_DURATION);
    }

    public override bool Check(float steer)
    {
        // This uses the time recorded by Update, not a parameter, so it only advances when Update
        // runs.
        if (time >= STATE_DURATION)
        {
            Switch2State(AbstractDriver.DriverState.DH, 0, 0, 0);
            return true;
        }
        return false;
    }
}

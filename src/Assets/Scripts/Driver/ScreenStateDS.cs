/*
 * Drift end for touch steering. The body angle interpolates to 0 over 0.1 s, and then the state
 * returns to normal driving (LF). OnLeave stops the car's drift and clears the driver's step
 * interpolation, so the next drift starts from a clean state.
 */
using UnityEngine;

/// <summary>
/// 屏幕操作：结束漂移，车身回正后恢复正常行驶。
/// </summary>
public class ScreenStateDS : AbstractDriverState
{
    private const float STATE_DURATION = 0.1f;

    public ScreenStateDS(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DS)
    {
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        ((DriverScreen)driver).SetStepChangedInformation(0, STATE_DURATION);
    }

    public override void OnLeave(AbstractDriver.DriverState stateTo)
    {
        // The drift is stopped on leaving rather than on entering, so the car keeps drifting while
        // the body straightens.
        car.StopDrift();
        ((DriverScreen)driver).ResetStepChangedInformation();
    }

    public override void Update(float step)
    {
        car.BodyRotationAngle = step * RaceConst.DRIFT_ANGLE_MAX;
    }

    public override bool Check(float currentTime)
    {
        if (currentTime >= STATE_DURATION)
        {
            Switch2State(AbstractDriver.DriverState.LF, 0, 0, 0);
            return true;
        }
        return false;
    }
}

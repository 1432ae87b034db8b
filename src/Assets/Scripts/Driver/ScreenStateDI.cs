/*
 * Drift entry for touch steering. OnEnter clears any leftover step interpolation, then aims the
 * body at DRIFT_ANGLE_INC_RATIO in the steer direction given by LF over 0.3 s and starts the car's
 * drift. Check moves on to the hold state DH once those 0.3 s have passed.
 */
using UnityEngine;

/// <summary>
/// 屏幕操作：进入漂移，车身甩到最大角度。
/// </summary>
public class ScreenStateDI : AbstractDriverState
{
    private const float STATE_DURATION = 0.3f;

    public ScreenStateDI(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DI)
    {
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float direction, float arg2, float arg3)
    {
        DriverScreen screen = (DriverScreen)driver;
        // Resetting first drops any interpolation left from an earlier drift before the new target
        // is set.
        screen.ResetStepChangedInformation();
        // The direction argument is the ±1 sign of steer that ScreenStateLF passes in, so a left
        // steer swings the body to the negative side.
        screen.SetStepChangedInformation(direction * DriverScreen.DRIFT_ANGLE_INC_RATIO, STATE_DURATION);
        car.StartDrift();
    }

    public override void Update(float step)
    {
        car.BodyRotationAngle = step * RaceConst.DRIFT_ANGLE_MAX;
    }

    public override bool Check(float currentTime)
    {
        if (currentTime >= STATE_DURATION)
        {
            Switch2State(AbstractDriver.DriverState.DH, 0, 0, 0);
            return true;
        }
        return false;
    }
}

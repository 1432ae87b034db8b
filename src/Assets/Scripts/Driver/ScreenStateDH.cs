/*
 * The drift-hold state for touch steering settles the body at DRIFT_ANGLE_HOLD_RATIO of the
 * maximum angle, on the side it already leans, over 0.3 s. It hands over to the recovery state DD
 * with DRIFT_ANGLE_DEC_RATIO as soon as steering stops pointing into the drift or the speed drops
 * below DRIFT_SPEED_MIN.
 */
using UnityEngine;

/// <summary>
/// 屏幕操作：保持漂移。松开或反打方向时收回车身。
/// </summary>
public class ScreenStateDH : AbstractDriverState
{
    private const float STEP_DURATION = 0.3f;

    public ScreenStateDH(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DH)
    {
    }

    public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
        float direction = Mathf.Sign(car.BodyRotationAngle);
        ((DriverScreen)driver).SetStepChangedInformation(direction * DriverScreen.DRIFT_ANGLE_HOLD_RATIO, STEP_DURATION);
    }

    public override void Update(float step)
    {
        car.BodyRotationAngle = step * RaceConst.DRIFT_ANGLE_MAX;
    }

    public override bool Check(float currentTime)
    {
        // A product of 0 or less covers releasing the steering (steer 0) as well as
        // counter-steering. Both end the hold, and so does a speed under 40.
        if (userInput.CarSteer * car.BodyRotationAngle <= 0 || car.carSpeedKM < ScreenStateLF.DRIFT_SPEED_MIN)
        {
            Switch2State(AbstractDriver.DriverState.DD, DriverScreen.DRIFT_ANGLE_DEC_RATIO, 0, 0);
            return true;
        }
        return false;
    }
}

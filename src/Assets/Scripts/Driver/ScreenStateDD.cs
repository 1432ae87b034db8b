/*
 * The drift-recovery state for touch steering swings the body angle back toward a smaller ratio of
 * the maximum drift angle, in the direction it already leans. It leaves to the drift-stop state DS
 * when DRIFT_STOP_TIME runs out or the angle drops under DRIFT_STOP_ANGLE. If the player steers
 * back into the drift at enough speed, it returns to the hold state DH instead. The driver
 * interpolates the step value that Update turns into an angle.
 */
using UnityEngine;

/// <summary>
/// 屏幕操作：收回车身。车身回正或时间到时结束漂移，再次打向漂移方向时继续保持。
/// </summary>
public class ScreenStateDD : AbstractDriverState
{
    public ScreenStateDD(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DD)
    {
    }

    /// <param name="ratio">收回到的车身角度比例。</param>
    public override void OnEnter(AbstractDriver.DriverState stateFrom, float ratio, float arg2, float arg3)
    {
        // Mathf.Sign returns 1 for an angle of 0, so a body that is already straight is treated as
        // leaning positive.
        float direction = Mathf.Sign(car.BodyRotationAngle);
        ((DriverScreen)driver).SetStepChangedInformation(direction * ratio, DriverScreen.DRIFT_STOP_TIME);
    }

    public override void Update(float step)
    {
        // The step from DriverScreen is a signed fraction of RaceConst.DRIFT_ANGLE_MAX. For
        // example, a step of -0.5 gives half the maximum angle to the negative side.
        car.BodyRotationAngle = step * RaceConst.DRIFT_ANGLE_MAX;
    }

    public override bool Check(float currentTime)
    {
        // The stop test runs first, so a nearly straight body ends the drift even while the player
        // is still steering into it.
        if (currentTime >= DriverScreen.DRIFT_STOP_TIME || Mathf.Abs(car.BodyRotationAngle) < DriverScreen.DRIFT_STOP_ANGLE)
        {
            Switch2State(AbstractDriver.DriverState.DS, 0, 0, 0);
            return true;
        }
        // A positive product means the steering and the body angle point the same way. Speed uses
        // >= here, while starting a drift in LF needs strictly more than DRIFT_SPEED_MIN.
        if (userInput.CarSteer * car.BodyRotationAngle > 0 && car.carSpeedKM >= ScreenStateLF.DRIFT_SPEED_MIN)
        {
            Switch2State(AbstractDriver.DriverState.DH, 0, 0, 0);
            return true;
        }
        return false;
    }
}

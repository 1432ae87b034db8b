/*
 * The normal-driving state for touch steering. Check starts a drift (state DI) when the brake is
 * held, steer is at least 0.5 either way, and the speed is above 40. The two thresholds are public
 * and are also used by the sensor states and by the drift exit checks.
 */
using UnityEngine;

/// <summary>
/// 屏幕操作：正常行驶。按住刹车同时转向时开始漂移。
/// </summary>
public class ScreenStateLF : AbstractDriverState
{
    public const float DRIFT_STEER_MIN = 0.5f;
    public const float DRIFT_SPEED_MIN = 40f;

    public ScreenStateLF(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.LF)
    {
    }

    public override bool Check(float currentTime)
    {
        float steer = userInput.CarSteer;
        // Example: brake held, steer -0.7, 60 km/h gives DI with direction Mathf.Sign(-0.7) = -1.
        // At exactly 40 km/h no drift starts, because the test is strict.
        if (userInput.BrakeKey && Mathf.Abs(steer) >= DRIFT_STEER_MIN && car.carSpeedKM > DRIFT_SPEED_MIN)
        {
            Switch2State(AbstractDriver.DriverState.DI, Mathf.Sign(steer), 0, 0);
            return true;
        }
        return false;
    }
}

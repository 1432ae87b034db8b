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
        lastTime = 0;
    }

    public override void Update(float currentTime)
    {
        float angle = wmh1_0.BodyRotationAngle;
        float step = DECAY_PER_SECOND * (currentTime - lastTime);
        lastTime = currentTime;
        wmh1_0.BodyRotationAngle = Mathf.Abs(angle) > step ? angle - Mathf.Sign(angle) * step : 0;
    }

    public override bool Check(float steer)
    {
        if (Mathf.Abs(wmh1_0.BodyRotationAngle) < DriverSensor.DRIFT_STOP_ANGLE)
        {
            Switch2State(AbstractDriver.DriverState.DS, 0, 0, 0);
            return true;
        }
        if (steer * wmh1_0.BodyRotationAngle > 0 && Mathf.Abs(steer) >= DriverSensor.DRIFT_STOP_STEER && wmh1_0.carSpeedKM >= ScreenStateLF.DRIFT_SPEED_MIN)
        {
            Switch2State(AbstractDriver.DriverState.DH, 0, 0, 0);
            return true;
        }
        return false;
    }
}

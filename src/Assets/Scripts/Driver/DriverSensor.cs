using UnityEngine;

public class DriverSensor : AbstractDriver
{
    public const float STEER_SENSITIVE_TIME = 0.1f;
    public const float STEER_SENSITIVE_STEP = 0.1f;
    public const float STEER_SENSITIVE_DRIFT_RATIO = 1.5f;

    public const float DRIFT_STOP_STEER = 0.3f;
    public const float DRIFT_REVERSE_STEER = 0.9f;
    public const float DRIFT_STOP_ANGLE = 12f;
    public const float DRIFT_STOP_TIME = 0.3f;
    private float currentClock;
    private float testStep;
    private float currentTimeForClock;
    public DriverSensor(WMH1 wmh1, WMRaceWayAwareness wayKnow, PE_IUserInput userInput)
        : base(wmh1, wayKnow, userInput) 
    {
        new SensorStateLF(this);
        new SensorStateDI(this);
        new SensorStateDD(this);
        new SensorStateDH(this);
        new SensorStateDS(this);

        if (wmh1.driftState)
        {
            Switch2State(DriverState.DI, 0, 0, 0);
        }
        else
        {

            Switch2State(DriverState.LF, 0, 0, 0);
        }
    }
    public override void FixedUpdate()
    {
        if (wmh1.driftState)
        {
            if (wmh1.driftTime <= STEER_SENSITIVE_TIME)
                return;

            float deltaTime = Time.deltaTime;
            currentTime = currentTime + deltaTime;

            if (currentStateHolder != null)
            {
                currentStateHolder.Update(currentTime);
            }
        }
    }
    public override void Update()
    {
        wmh1.Steer(userInput.CarSteer);
        wmh1.carBrake = userInput.BrakeKey;


        if (Mathf.Abs(testStep - wmh1.carSteer) < STEER_SENSITIVE_STEP)
        {
            currentTimeForClock += Time.deltaTime;
            if (currentTimeForClock > STEER_SENSITIVE_TIME)
            {
                currentClock = testStep;
            }
        }
        else
        {
            currentTimeForClock = 0f;
            testStep = wmh1.carSteer;
        }
        if (currentStateHolder != null)
            currentStateHolder.Check(currentClock);
    }

}

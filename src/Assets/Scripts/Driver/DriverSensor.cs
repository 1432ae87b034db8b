/*
 * Drives a car from tilt-style input and filters the steer value before the state machine sees it.
 * Update passes steer and brake to the car. It then promotes a reading to steadySteer only after
 * the readings stay within 0.1 of a candidate for more than 0.1 s, and the active state checks
 * that steady value. FixedUpdate, during a drift and after its first 0.1 s, advances time and
 * updates the state.
 */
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
    private float steadySteer;
    private float candidateSteer;
    private float candidateTime;
    public DriverSensor(WMDrivenVehicle car, WMRaceWayAwareness wayKnow, PE_IUserInput userInput)
        : base(car, wayKnow, userInput) 
    {
        new SensorStateLF(this);
        new SensorStateDI(this);
        new SensorStateDD(this);
        new SensorStateDH(this);
        new SensorStateDS(this);

        // A car that is already drifting starts in DI; otherwise the driver starts in LF.
        if (car.driftState)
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
        if (Car.driftState)
        {
            if (Car.driftTime <= STEER_SENSITIVE_TIME)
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
        Car.Steer(userInput.CarSteer);
        Car.carBrake = userInput.BrakeKey;


        // For example, with candidate 0.5, readings of 0.55 and 0.58 add to the timer, while a
        // reading of 0.65 resets the timer and becomes the new candidate.
        if (Mathf.Abs(candidateSteer - Car.carSteer) < STEER_SENSITIVE_STEP)
        {
            candidateTime += Time.deltaTime;
            if (candidateTime > STEER_SENSITIVE_TIME)
            {
                steadySteer = candidateSteer;
            }
        }
        else
        {
            candidateTime = 0f;
            candidateSteer = Car.carSteer;
        }
        // The state sees only the filtered value, never the raw steer.
        if (currentStateHolder != null)
            currentStateHolder.Check(steadySteer);
    }

}

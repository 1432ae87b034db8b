/*
 * Drives a car from on-screen input. Update passes the player's steer and brake to the car and
 * lets the active state check them. FixedUpdate runs only during a drift: it advances a time
 * counter and feeds the state a value interpolated toward a target. A state sets that target
 * through SetStepChangedInformation, and each interpolation starts from the current value, so
 * consecutive steps chain without a jump.
 */
using UnityEngine;

public class DriverScreen : AbstractDriver
{
    public const float SMOOTH_STEP_TIME = 0.1f;

    public const float DRIFT_STOP_ANGLE = 10f;
    public const float DRIFT_STOP_TIME = 0.4f;
    public const float DRIFT_ANGLE_DEC_RATIO = 0.3f;
    public const float DRIFT_ANGLE_INC_RATIO = 0.8f;
    public const float DRIFT_ANGLE_HOLD_RATIO = 0.5f;

    private float currentStepTo;
    private float stepTimeFrom;
    private float stepStepTo;
    private float stepDuration;

    public DriverScreen(WMDrivenVehicle car, WMRaceWayAwareness wayKnow, PE_IUserInput userInput)
        : base(car, wayKnow, userInput) 
    {
        new ScreenStateLF(this);
        new ScreenStateDI(this);
        new ScreenStateDD(this);
        new ScreenStateDH(this);
        new ScreenStateDS(this);

        // A car that is already drifting starts in DD, with the hold ratio as its argument,
        // instead of LF.
        if (car.driftState)
        {

            Switch2State(DriverState.DD, DRIFT_ANGLE_HOLD_RATIO, 0, 0);
        }
        else
        {

            Switch2State(DriverState.LF, 0, 0, 0);
        }
    }



    public override void Reset()
    {
        base.Reset();
        ResetStepChangedInformation();
    }
    public override void FixedUpdate()
    {
        if (Car.driftState)
        {
            // The first 0.1 s of a drift is skipped, and the time counter does not advance during
            // it.
            if (Car.driftTime <= SMOOTH_STEP_TIME)
                return;

            float deltaTime = Time.deltaTime;
            currentTime = currentTime + deltaTime;

            if (currentStateHolder != null)
            {
                // Once the duration has passed, currentStepTo keeps its last value and the state
                // still receives it every step.
                if (currentTime <= stepDuration)
                {

                    currentStepTo = (float)PennerDoubleAnimation.Linear(currentTime, stepTimeFrom, stepStepTo, stepDuration);

                }
                currentStateHolder.Update(currentStepTo);
            }
        }
    }

    public void SetStepChangedInformation(float stepTo, float duration)
    {
        // The change is stored relative to the current value. For example, at 0.3 with a target of
        // 0.8, from is 0.3 and the change is 0.5.
        stepTimeFrom = currentStepTo;
        stepStepTo = stepTo - currentStepTo;
        stepDuration = duration;
    }
    public void ResetStepChangedInformation()
    {
        currentStepTo = 0f;
    }
    public override void Update()
    {
        Car.Steer(userInput.CarSteer);
        Car.carBrake = userInput.BrakeKey;

        if (currentStateHolder != null)
            currentStateHolder.Check(currentTime);
    }
}

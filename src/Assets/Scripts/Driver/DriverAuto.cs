/*
 * Drives a car automatically through a small state machine built on AbstractDriver. The
 * constructor builds five AutoState objects, passing itself to each, and starts in LF. A hit or a
 * blocking car switches the driver to LT with a sideways step, while Update advances the active
 * state by accumulated time.
 */
using UnityEngine;
public class DriverAuto : AbstractDriver
{
    public DriverAuto(WMDrivenVehicle car, WMRaceWayAwareness wayKnow, PE_IUserInput userInput)
        : base(car, wayKnow, userInput)
    {
        // Only the LF state is kept, so EscapeFollow can reach it; the references to the other
        // four are discarded.
        followDriver = new AutoStateLF(this);
        new AutoStateLT(this);
        new AutoStateDI(this);
        new AutoStateDD(this);
        new AutoStateDS(this);
        Switch2State(DriverState.LF, 0, 0, 0);
    }
  
    
    public void HitCar(WMDriftVehicle target)
    {
        // Reacts only while in LF, so a contact during another manoeuvre does not restart it.
        if (currentStateIndex == DriverState.LF)
        {
            float targetPass = target.WayAwareness.passDistance;
            float ownPass = Car.WayAwareness.passDistance;
            float targetPosX = target.WayAwareness.posInfo.left;
            float ownPosX = Car.WayAwareness.posInfo.left;

            // The step is twice the gap between the two cars' left offsets. For example, target
            // 1.0 and own 0.5 give stepTo 1.0, sent with a 0.5 s duration and a 0.8 peak ratio.
            float stepTo = (targetPosX - ownPosX) * 2;
            float duration = 0.5f;
            float peakRatio = 0.8f;
            Switch2State(DriverState.LT, stepTo, duration, peakRatio);
        }
    }


    /// <summary>
    /// 阻碍车辆
    /// </summary>
    /// <param name="target"></param>
    public void FrontBlock(WMDriftVehicle target)
    {
        if (currentStateIndex == DriverState.LF)
        {
            float targetPass = target.WayAwareness.passDistance;
            float ownPass = Car.WayAwareness.passDistance;

            float targetPosX = target.WayAwareness.posInfo.left;
            float ownPosX = Car.WayAwareness.posInfo.left;

            // Uses the same step rule as HitCar.
            float stepTo = (targetPosX - ownPosX) * 2;
            float duration = 0.5f;
            float peakRatio = 0.8f;

            Switch2State(DriverState.LT, stepTo, duration, peakRatio);
        }
    }
    AutoStateLF followDriver;
    public void EscapeFollow(WMDrivenVehicle capture)
    {
        followDriver.EnableFollowEscape(capture != null);
    }

    public override void Update()
    {
        float deltaTime = Time.deltaTime;
        currentTime = currentTime + deltaTime;

        // The brake is released on every frame.
        Car.carBrake = false;

        // The active state updates only when Check returns false for the current time.
        if (currentStateHolder != null && !currentStateHolder.Check(currentTime))
            currentStateHolder.Update(currentTime);
    }
}

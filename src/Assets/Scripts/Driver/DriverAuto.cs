using UnityEngine;
public class DriverAuto : AbstractDriver
{
    public DriverAuto(WMH1 wmh1, WMRaceWayAwareness wayKnow, PE_IUserInput userInput)
        : base(wmh1, wayKnow, userInput)
    {
        followDriver = new AutoStateLF(this);
        new AutoStateLT(this);
        new AutoStateDI(this);
        new AutoStateDD(this);
        new AutoStateDS(this);
        Switch2State(DriverState.LF, 0, 0, 0);
    }
  
    
    public void HitCar(WMA1 target)
    {
        if (currentStateIndex == DriverState.LF)
        {
            float targetPass = target.WayAwareness.passDistance;
            float ownPass = wmh1.WayAwareness.passDistance;
            float targetPosX = target.WayAwareness.posInfo.left;
            float ownPosX = wmh1.WayAwareness.posInfo.left;

            float flagPosX = targetPosX - ownPosX;

            float stepTo = flagPosX * 2;
            float duration = 0.5f;
            float angle = 0.8f;
            Switch2State(DriverState.LT, stepTo, duration, angle);
        }
    }


    /// <summary>
    /// 阻碍车辆
    /// </summary>
    /// <param name="target"></param>
    public void FrontBlock(WMA1 target)
    {
        if (currentStateIndex == DriverState.LF)
        {
            float targetPass = target.WayAwareness.passDistance;
            float ownPass = wmh1.WayAwareness.passDistance;

            float targetPosX = target.WayAwareness.posInfo.left;
            float ownPosX = wmh1.WayAwareness.posInfo.left;

            float flagPosX = targetPosX - ownPosX;

            float stepTo = flagPosX * 2;
            float duration = 0.5f;
            float angle = 0.8f;

            Switch2State(DriverState.LT, stepTo, duration, angle);
        }
    }
    AutoStateLF followDriver;
    public void EscapeFollow(WMH1 capture)
    {
        followDriver.EnableFollowEscape(capture != null);
    }

    public override void Update()
    {
        float deltaTime = Time.deltaTime;
        currentTime = currentTime + deltaTime;

        wmh1.carBrake = false;

        if (currentStateHolder != null && !currentStateHolder.Check(currentTime))
            currentStateHolder.Update(currentTime);
    }
}

/*
 * Replay car: a kinematic body with a passive driver that never drives itself. SetCarPBdata
 * applies each recorded frame's position, rotation, drift, steering and nitro flags, while
 * ApplyMotion only advances playbackTime and runs UpdateRace. CalculateState replaces the computed
 * speed with the recorded speed.
 */
using UnityEngine;

/// <summary>
/// 回放车辆：位置、姿态和效果来自录像。
/// </summary>
public class WMCar_Ghost : WMCar
{
    /// <summary>
    /// 回放时间。
    /// </summary>
    [HideInInspector]
    public float playbackTime;

    private float recordedSpeed;

    protected override void SetupDriver()
    {
        this.carDriver = new AbstractDriver(this, wayKnow, null);
        // A kinematic body is not moved by physics, so only the recorded frames place the car.
        carRigidbody.isKinematic = true;
    }

    public override void Restart(Vector3 position, Quaternion rotation)
    {
        base.Restart(position, rotation);
        playbackTime = 0;
        recordedSpeed = 0;
    }

    /// <summary>
    /// 回放中主角车被淘汰：回放结束。
    /// </summary>
    public override void OnKickout()
    {
        base.OnKickout();
        if (raceMgr.racer == this)
        {
            raceMgr.Finished(RaceConst.RACE_FINISHED_OUT);
        }
    }

    /// <summary>
    /// 回放车辆不自己行驶，只走回放时间和比赛进程。
    /// </summary>
    protected override void ApplyMotion()
    {
        // Playback time advances during Racing and EndReplay. Road keeping and driving are skipped
        // in every state.
        if (raceMgr.Status == RaceStatus.Racing || raceMgr.Status == RaceStatus.EndReplay)
        {
            playbackTime += Time.deltaTime;
        }
        UpdateRace(Time.deltaTime);
    }

    protected override void CalculateState()
    {
        base.CalculateState();
        // The recorded speed is in km/h; dividing by 3.6 gives m/s, so 72 becomes 20.
        carSpeedKM = recordedSpeed;
        carSpeedM = recordedSpeed / 3.6f;
    }

    /// <summary>
    /// 设置一帧录像数据。
    /// </summary>
    public void SetCarPBdata(PBData data, bool isAI)
    {
        carTransform.position = data.World;
        bodyTransform.gameObject.SetActive(!data.Hide);
        HideRaceCard(data.Hide);
        // A hidden frame sets only the position and visibility, and leaves the rotation and
        // effects as they were.
        if (data.Hide)
        {
            return;
        }
        carTransform.eulerAngles = data.Rotate;
        driftState = data.IsDrift;
        BodyRotationAngle = data.DriftAngle;
        carSteer = data.CarSteer;
        currentEffectNitros = data.FlagNitro;
        carNitro = data.FlagNitro != 0;
        // Brake lights, time, speed and radial blur are applied only for a non-AI replay, and
        // totalTime is overwritten from the recording.
        if (!isAI)
        {
            TurnOnBlackLights(data.CarBrake);
            totalTime = data.CurrentTime;
            recordedSpeed = data.CurrentSpeed;
            raceMgr.carCamera.radialBlur.enabled = data.CarRadialBlur;
        }
    }
}

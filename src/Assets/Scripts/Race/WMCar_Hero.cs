/*
 * Player car: it keeps the user's driver until the finish and then switches to auto driving,
 * restoring the user driver on Restart. After the base UpdateRace it checks crossed checkpoints by
 * lap distance and picks up nitro points by horizontal distance. Standing, nitro, drift and crash
 * changes are sent to the manager as HeroEvents, and the camera nitro effect is switched when the
 * first effect starts and when the last one ends.
 */
using UnityEngine;

/// <summary>
/// 玩家车辆：由玩家的操作驾驶，通过检查点、拾取氮气，把漂移、撞墙、氮气等事件通知比赛。
/// </summary>
public class WMCar_Hero : WMCar
{
    /// <summary>
    /// 拾取氮气的水平距离。
    /// </summary>
    private const float PICK_DISTANCE = 2f;

    private AbstractDriver userDriver;
    private float driftStartDistance;
    private float lastLapDistance;

    public override void Setup(int id, VehicleInfo info, RaceManager mgr, bool isAI)
    {
        base.Setup(id, info, mgr, isAI);
        // The distance is taken as the starting point, so the first checkpoint test runs from the
        // grid position.
        lastLapDistance = wayKnow.LapDistance;
    }

    public override void Restart(Vector3 position, Quaternion rotation)
    {
        // The user driver saved at the finish is put back before the base Restart, so that driver
        // is the one reset.
        if (userDriver != null)
        {
            carDriver = userDriver;
            userDriver = null;
        }
        base.Restart(position, rotation);
        lastLapDistance = wayKnow.LapDistance;
    }

    /// <summary>
    /// 跑完全程后改为自动驾驶。
    /// </summary>
    protected override void OnHeroFinished()
    {
        base.OnHeroFinished();
        // The user driver is saved before SetDriver replaces it with DriverAuto.
        userDriver = carDriver;
        SetDriver(RaceConst.DriverMode.AutoMode, null);
    }

    /// <summary>
    /// 玩家在淘汰赛中被淘汰：比赛结束。
    /// </summary>
    public override void OnKickout()
    {
        // Unlike the base, the player car stays active; the manager ends the race as kicked out.
        StopDrift();
        raceMgr.Finished(RaceConst.RACE_FINISHED_OUT);
    }

    public override void UpdateStanding(int standing)
    {
        int old = this.standing;
        base.UpdateStanding(standing);
        // The event is sent only when the standing changes during the race; a lower number is an
        // overtake.
        if (standing != old && raceMgr.Status == RaceStatus.Racing && !raceFinished)
        {
            raceMgr.OnHeroEvent(standing < old ? StrategyManager.HeroEvent.Overtake : StrategyManager.HeroEvent.Behind);
        }
    }

    public override void FireNitro(int id)
    {
        // The camera is told only when the first effect starts, and StopNitro tells it only when
        // the last one ends.
        bool fired = currentEffectNitros != 0;
        base.FireNitro(id);
        raceMgr.OnHeroEvent(id == RaceConst.N2O_ID_DRIFT ? StrategyManager.HeroEvent.DriftNitro : StrategyManager.HeroEvent.FireNitro);
        if (!fired)
        {
            raceMgr.carCamera.OnHeroNitroFired(true);
        }
    }

    public override void StopNitro(int id)
    {
        base.StopNitro(id);
        raceMgr.OnHeroEvent(id == RaceConst.N2O_ID_DRIFT ? StrategyManager.HeroEvent.DriftNitroEnd : StrategyManager.HeroEvent.FireNitroEnd);
        if (currentEffectNitros == 0)
        {
            raceMgr.carCamera.OnHeroNitroFired(false);
        }
    }

    protected override void OnDriftStart()
    {
        base.OnDriftStart();
        driftStartDistance = PassDistance;
        raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftStart);
    }

    /// <summary>
    /// 漂移结束：按漂移距离积攒漂移氮气。
    /// </summary>
    protected override void OnDriftStop()
    {
        base.OnDriftStop();
        if (raceMgr.Status == RaceStatus.Racing && !raceFinished)
        {
            // The drift nitro is charged by the distance driven while drifting; a drift from 500
            // to 540 passes 40.
            driftNitro.RefreshProgressTime(PassDistance - driftStartDistance);
        }
        raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftStop);
    }

    protected override void OnCrashRoadSide()
    {
        base.OnCrashRoadSide();
        if (raceMgr.Status == RaceStatus.Racing)
        {
            raceMgr.OnHeroEvent(StrategyManager.HeroEvent.CrashRoadSide);
        }
    }

    protected override void UpdateRace(float deltaTime)
    {
        base.UpdateRace(deltaTime);
        float lapDistance = wayKnow.LapDistance;
        if (raceMgr.Status == RaceStatus.Racing && !raceFinished)
        {
            PassCheckPoints(lastLapDistance, lapDistance);
            PickNitroPoints();
        }
        // lastLapDistance is updated even when not racing, so racing later does not see one large
        // jump.
        lastLapDistance = lapDistance;
    }

    /// <summary>
    /// 经过当前的检查点（名字为“序号:距离”）。
    /// </summary>
    private void PassCheckPoints(float from, float to)
    {
        if (raceMgr.cpm == null)
        {
            return;
        }
        Transform points = raceMgr.cpm.transform;
        for (int i = 0; i < points.childCount; i++)
        {
            GameObject point = points.GetChild(i).gameObject;
            if (!point.activeSelf)
            {
                continue;
            }
            string name = point.name;
            float distance;
            int colon = name.IndexOf(':');
            // A name such as "3:120.5" parses to 120.5; names without a colon or with no number
            // after it are skipped. Only the first crossed, active checkpoint is handled each
            // frame.
            if (colon >= 0 && float.TryParse(name.Substring(colon + 1), out distance) && Crossed(from, to, distance))
            {
                raceMgr.NextCheckPoint();
                return;
            }
        }
    }

    private bool Crossed(float from, float to, float distance)
    {
        // A large backward jump means the car crossed the start line. With RoadLength 1000, moving
        // from 990 to 10 crosses points above 990 or at most 10. Otherwise 100 to 110 crosses 105
        // but not 100, so no point is counted twice.
        if (from - to > raceMgr.raceway.RoadLength * 0.5f)
        {
            // 跨过起跑线
            return distance > from || distance <= to;
        }
        return from < distance && distance <= to;
    }

    /// <summary>
    /// 经过路上的氮气：拾取后加速。
    /// </summary>
    private void PickNitroPoints()
    {
        if (raceMgr.npm == null)
        {
            return;
        }
        Transform points = raceMgr.npm.transform;
        Vector3 position = carTransform.position;
        for (int i = 0; i < points.childCount; i++)
        {
            GameObject point = points.GetChild(i).gameObject;
            if (!point.activeSelf)
            {
                continue;
            }
            Vector3 offset = point.transform.position - position;
            offset.y = 0;
            // The check is horizontal only, within 2 units, so height differences on the road do
            // not stop a pickup.
            if (offset.sqrMagnitude < PICK_DISTANCE * PICK_DISTANCE)
            {
                raceMgr.EatNitro(point);
                // While the pick nitro is running it is refilled to its full time; otherwise it is
                // fired.
                if (pickNitro.currentProgress > 0)
                {
                    pickNitro.currentProgress = pickNitro.progressTime;
                    register.laps[currentLap].n2oPickCount++;
                }
                else
                {
                    pickNitro.FireProp();
                }
            }
        }
    }
}

/*
 * Adjusts the speed of all AI cars of one difficulty type as a group, relative to the hero car.
 * The constructor collects the group's cars and derives two distances from the race length.
 * Update, called repeatedly, finds the group's leading and rearmost unfinished cars. Depending on
 * the difficulty type, it then speeds the group up to keep pace with a hero who is ahead, or slows
 * it down to wait for a hero who is behind. Every change goes through one shared speedMode, which
 * picks a multiplier from speedRatios and writes it to each car's VelocityRatio.
 */
using UnityEngine;

public class StrategyGroup
{
    /// <summary>
    /// Indexed by the SpeedMode value: UP picks 1.1, NORMAL 1.0, DOWN1 0.9, DOWN2 0.8 and DOWN3
    /// 0.7, so the enum order must match this array.
    /// </summary>
    private static float[] speedRatios = new float[] {1.1f, 1f, 0.9f, 0.8f, 0.7f};
    private const float SPEED_DISTANCE_UP = 30f;
    private const float SPEED_DISTANCE_UP_RESTORE = 10f;
    private const float SPEED_DISTANCE_DOWN1 = 50f;
    private const float SPEED_DISTANCE_DOWN2 = 75f;
    private const float SPEED_DISTANCE_DOWN3 = 100f;

    private const float CHECKPOINT_DISTANCE_NORMAL = 1f/1.5f; // 约2/3路程
    private const float CHECKPOINT_DISTANCE_OUT = 1f / 1.8f; // 出圈赛:约5/9路程

    private const float CHECKPOINT_NEER_ENDPOINT = 300f; //末尾300m

    private int carCount = 0;
    private int firstAiIndex, lastAiIndex;
    private WMCar[] cars = new WMCar[RaceConst.MAX_PLAYERS]; 

    private WMCar hero;
    private float checkPointDistance;
    private float neerEndPointDistance;
    private WMCar.CarType groupType;
    private SpeedMode speedMode = SpeedMode.NORMAL;


    public StrategyGroup(WMCar.CarType type, RaceManager raceMgr)
    {
        hero = raceMgr.racer;
        groupType = type;
        // Total distance over all laps. For example, a road length of 1000 with 3 circles gives
        // 3000, so neerEndPointDistance becomes 2700. The checkpoint is then scaled below to 2000,
        // or to about 1667 for a mid group in a RACE_OUT race.
        checkPointDistance = raceMgr.raceway.RoadLength*RaceManager.levelConfig.circles;
        // The near-end point is taken from the full race distance, so it must be computed before
        // checkPointDistance is scaled.
        neerEndPointDistance = checkPointDistance - CHECKPOINT_NEER_ENDPOINT;
        Debug.Log("StrategyGroup:" + checkPointDistance + ", neer:" + neerEndPointDistance);
        if (groupType == WMCar.CarType.AI_MID && LevelInfoManager.GetSelectedLevelInfo().RaceType.Id == RaceTypeData.RACE_OUT)
        {
            checkPointDistance *= CHECKPOINT_DISTANCE_OUT;
        }
        else
        {
            checkPointDistance *= CHECKPOINT_DISTANCE_NORMAL;
        }

        // Keeps only cars whose carType matches this group, up to RaceConst.MAX_PLAYERS. A group
        // with no matching cars keeps carCount at 0, which makes Update do nothing.
        for (int n = raceMgr.PlayerCount, i = 0; i < n; i++) {
            if (type == raceMgr.cars[i].carType) {
                cars[carCount++] = raceMgr.cars[i];
            }
        }
        Debug.Log("StrategyGroup:" + groupType + " =  " + carCount + "," + checkPointDistance + "," + raceMgr.raceway.RoadLength);
    }

    /// <summary>
    /// Only the mode field is reset; the cars keep the VelocityRatio last written until
    /// SetSpeedMode runs again.
    /// </summary>
    public void Reset()
    {
        speedMode = SpeedMode.NORMAL;
    }
    
    /// <summary>
    /// Every mode change goes through here, so the stored mode and the cars' VelocityRatio stay in
    /// step.
    /// </summary>
    private void SetSpeedMode(SpeedMode mode)
    {
        Debug.Log("SetSpeedMode:" + mode);
        speedMode = mode;
        SetVelocityRatio(speedRatios[(int)mode]);
    }

    private void SetVelocityRatio(float r)
    {
        for (int i = 0; i < carCount; ++i)
        {
            cars[i].VelocityRatio = r;
        }
    }

    /// <summary>
    /// Nitro is fired only while the group runs at normal speed, not while it is being sped up or
    /// slowed down.
    /// </summary>
    public void AutoN2OTest() {
        if (speedMode == SpeedMode.NORMAL) {
            for (int i = 0; i < carCount; ++i) {
                cars[i].AutoN2O();
            }
        }
    }

    /// <summary>
    /// Considers unfinished cars only. firstAiIndex ends on the lowest standing (the leader) and
    /// lastAiIndex on the highest (the rearmost); both become -1 when every car has finished.
    /// </summary>
    void UpdateStanding() {
        int i = 0;
        for (; i < carCount; ++i) {
            if (!cars[i].RaceFinished) {
                firstAiIndex = lastAiIndex = i;
                break;
            }
        }
        if (i >= carCount) {
            firstAiIndex = lastAiIndex = -1;
            return;
        }
        for (i++; i < carCount; ++i) {
            if (cars[i].RaceFinished) {
                continue;
            }
            if (cars[i].standing > cars[lastAiIndex].standing) {
                lastAiIndex = i;
            }
            else if (cars[i].standing < cars[firstAiIndex].standing) {
                firstAiIndex = i;
            }
        }
    }

    /// <summary>
    /// Uses hysteresis. With the hero more than 30 ahead of the leading AI, the group switches to
    /// UP, and it drops back only once that leader is more than 10 ahead of the hero. For example,
    /// hero 535 and leader 500 give 35, which triggers UP.
    /// </summary>
    void UpdateFollow() {
        WMCar aiCarFirst = cars[firstAiIndex];
        float distance = hero.PassDistance - aiCarFirst.PassDistance;
        if (speedMode == SpeedMode.NORMAL && distance > SPEED_DISTANCE_UP) {
          
            SetSpeedMode(SpeedMode.UP);
        }
        else if (speedMode == SpeedMode.UP && distance < -SPEED_DISTANCE_UP_RESTORE) {
            SetSpeedMode(SpeedMode.NORMAL);
        }
    }

    void StopFollow() {
        if (speedMode == SpeedMode.UP) {
          
            SetSpeedMode(SpeedMode.NORMAL);
        }
    }

    /// <summary>
    /// Mirrors UpdateFollow against the rearmost AI. When that car is more than 50 ahead of the
    /// hero, the group slows to DOWN1, and it restores NORMAL once the hero is more than 10 ahead
    /// of it.
    /// </summary>
    void UpdateWait() {
        WMCar aiCarLast = cars[lastAiIndex];
        float distance = hero.PassDistance - aiCarLast.PassDistance;
        
        if (speedMode == SpeedMode.NORMAL && distance < -SPEED_DISTANCE_DOWN1) {
      
            SetSpeedMode(SpeedMode.DOWN1);
        }
        else if (speedMode == SpeedMode.DOWN1 && distance > SPEED_DISTANCE_UP_RESTORE) {
         
            SetSpeedMode(SpeedMode.NORMAL);
        }
    }

    void StopWait() {
        // Covers every DOWN mode, since they all compare greater than or equal to DOWN1.
        if (speedMode >= SpeedMode.DOWN1) {
       
            SetSpeedMode(SpeedMode.NORMAL);
        }
    }

    public void Update() {
        if (carCount >= 1) {
            UpdateStanding();
            if (firstAiIndex != -1) {
                // UP and DOWN1 can each be entered only from NORMAL, so following and waiting
                // never apply at once; whichever switches first in a tick blocks the other.
                switch (groupType) {
                // Hard cars chase the hero until their leader nears the finish, and wait for the
                // hero only until the hero passes the checkpoint.
                case WMCar.CarType.AI_HARD:
                    WMCar aiCar = cars[firstAiIndex];
                    if (aiCar.PassDistance < neerEndPointDistance) {
                        UpdateFollow();
                    }
                    else {
                        StopFollow();
                    }
                    if (hero.PassDistance < checkPointDistance) {
                        UpdateWait();
                    }
                    else {
                        StopWait();
                    }
                    break;
                // Mid cars always wait for a trailing hero, but chase a leading hero only until
                // the hero passes the checkpoint.
                case WMCar.CarType.AI_MID:
                    UpdateWait();
                    if (hero.PassDistance < checkPointDistance) {
                        UpdateFollow();
                    }
                    else {
                        StopFollow();
                    }
                    break;
                // Every other type only waits and never speeds up.
                default:
                    UpdateWait();
                    break;
                }
            }
        }
    }

    private enum SpeedMode
    {
        UP = 0, NORMAL, DOWN1, DOWN2, DOWN3
    }
}

/*
 * Each RaceMode subclass runs the race-type-specific part of the race HUD. The base constructor
 * keeps the race UI, the car that UI follows and the running RaceManager, and sets the mode sprite
 * and tip label. Create picks the subclass from the selected level's race type and returns null
 * for any other type, so callers must handle null. The constructor reads RaceManager.instance,
 * which RaceManager sets in Awake, so a mode has to be built after that.
 */
using UnityEngine;

public class RaceMode
{
    protected RaceUI_NGUI raceUI;
    protected WMCar watchCar;
    protected RaceManager raceMgr;

    public RaceMode(RaceUI_NGUI raceUI, string spriteName, string strTip)
    {
        this.raceUI = raceUI;
        // The watched car is read once here; a later change of raceUI.RacerCar is not picked up.
        this.watchCar = raceUI.RacerCar;
        this.raceMgr = RaceManager.instance;
        raceUI.spriteRaceMode.spriteName = spriteName;
        raceUI.labelTip.text = strTip;
    }

    public virtual void Reset()
    {

    }

    public virtual void Update(float deltaTime)
    {

    }

    public virtual void OnNewLap(int lap)
    {
        // The lap value is shown one higher than it is passed in, so lap 0 is displayed as 1.
        raceUI.UpdateLapInfo(lap + 1);
    }

    public virtual void OnNewStanding(int standing)
    {
        raceUI.UpdatePositionInfo();
    }

    public virtual void NextCheckPoint()
    {
        Debug.Log("RaceUI_Mode: NextCheckPoint");
    }


    public static RaceMode Create(RaceUI_NGUI raceUI)
    {
        LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
        switch (LevelInfoManager.GetSelectedLevelInfo().RaceType.Id)
        {
           case RaceTypeData.RACE_OUT:
               return new RaceMode_Out(raceUI, "mode_out", i18n.GetString(124));
           case RaceTypeData.RACE_RANK:
               return new RaceMode_Rank(raceUI, info.ChapterId != 9 ? "mode_rank" : "mode_exam", i18n.GetString(124));
           case RaceTypeData.RACE_TIME_ATTACK:
               return new RaceMode_Time(raceUI, "mode_time", i18n.GetString(125));
            default:
               return null;
        }
    }
}

public class RaceMode_Out : RaceMode
{
    private const float WATCH_DISTANCE = 300.0f;

    private float watchDistance;
    private int watchStanding = 7;

    public RaceMode_Out(RaceUI_NGUI raceUI, string spriteName, string strTip)
        : base(raceUI, spriteName, strTip)
    {
        raceUI.UpdatePositionInfo();
        UpdateWatchInfo(0);
    }

    public override void Reset()
    {
        base.Reset();
        raceUI.UpdatePositionInfo();
        watchStanding = 7;
        UpdateWatchInfo(0);
    }

    public void UpdateWatchInfo(int lap)
    {
        // Example: lap 0 watches standing 5, lap 1 standing 3 and lap 2 standing 1. Standings
        // count from 0, and each is two places ahead of the standing 7 - lap * 2 that
        // RaceManager.OnPassLap uses to kick out two cars.
        watchStanding = 5 - lap * 2;
        // The notice point is 300 units before the end of the given lap; with a RoadLength of
        // 2000, lap 0 gives 1700 and lap 1 gives 3700.
        watchDistance = raceMgr.raceway.RoadLength * (lap + 1) - RaceMode_Out.WATCH_DISTANCE;
    }

    public override void Update(float deltaTime)
    {
        // RaceManager.UpdateStandings keeps cars sorted by standing, so this index gives whichever
        // car currently holds the watched standing.
        WMCar car = raceMgr.cars[watchStanding];

        // The notice is shown only while that car is past the notice point and the watched car is
        // further back. SetActive is called only when the state changes.
        if (car.PassDistance > watchDistance && watchCar.standing > watchStanding)
        {
            if (!raceUI.outNotice.activeSelf)
                raceUI.outNotice.SetActive(true);
        }
        else
        {
            if (raceUI.outNotice.activeSelf)
                raceUI.outNotice.SetActive(false);
        }
    }
}

public class RaceMode_Rank : RaceMode
{
    public RaceMode_Rank(RaceUI_NGUI raceUI, string spriteName, string strTip)
        : base(raceUI, spriteName, strTip)
    {
        raceUI.UpdatePositionInfo();
    }

    public override void Reset()
    {
        base.Reset();
        raceUI.UpdatePositionInfo();
    }
}

public class RaceMode_Time : RaceMode
{
    private int lastTime;
    private float timeLimitation;
    private float showAdd = -100f;

    public RaceMode_Time(RaceUI_NGUI raceUI, string spriteName, string strTip)
        : base(raceUI, spriteName, strTip)
    {
        LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
        this.timeLimitation = info.TimeLimitPassStandard[2];
    }

    public override void Reset()
    {
        base.Reset();
        showAdd = -100f;
        this.lastTime = 0;
    }

    public override void Update(float deltaTime)
    {
        if (RaceManager.isFinish) return;
        if (RaceManager.instance.cpm == null) return;
        // Finished may be reached on several frames, because SwitchStatus ignores a switch to the
        // status that is already current.
        if (watchCar.totalTime > timeLimitation)
        {
            raceMgr.Finished(RaceConst.RACE_FINISHED_NOTIME);
        }

        // When NextCheckPoint sets showAdd to 1.2, it counts down each frame. The first frame it
        // falls to 0 or below, but above -1, shows the next checkpoint once. It then goes back to
        // the -100 idle value.
        if(showAdd > 0)
        {
            showAdd -= deltaTime;
        }
        else if(showAdd > -1f)
        {
            RaceManager.instance.cpm.NextCheckPointShow();
            showAdd = -100f;
        }

        // The value is truncated after adding 1; for example, LeftTime 4.3 shows 5 and LeftTime
        // -0.5 shows 0. The label is rewritten only when this whole number changes.
        int time = (int)(RaceManager.instance.cpm.LeftTime + 1);
        if (time >= 0 && this.lastTime != time)
        {
            this.lastTime = time;
            raceUI.labelPosition.text = this.lastTime.ToString();
            if (lastTime <= 9 && !raceUI.label10sCountDown.cacheGameObject.activeSelf)
            {
                raceUI.label10sCountDown.TenCountDown(lastTime + 1);
            }
        }
    }

    /// <summary>
    /// This stays empty so the base call does not overwrite labelPosition, which this mode uses for
    /// the remaining time.
    /// </summary>
    public override void OnNewStanding(int standing)
    {

    }

    public override void NextCheckPoint()
    {
        // Adds the new segment's time to the countdown display and starts the 1.2 second delay
        // before the next checkpoint is shown.
        showAdd = 1.2f;
        raceUI.label10sCountDown.AddTime((int)RaceManager.instance.cpm.SegmentTime);
    }
}

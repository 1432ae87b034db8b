/*
 * RaceRegister holds one car's race record: vehicle, lap, distance, standing, times and per-lap
 * counters. UpdateResult copies these from a WMCar. Depending on race type, a car that has not
 * finished can be given a projected full-race time. A car left unfinished gets a totalTime of -1.
 * The lap totals add up only the first levelConfig.circles laps, so circles must not exceed
 * MAX_CIRCLES.
 */
using UnityEngine;

public class RaceRegister
{
    public VehicleInfo vehicle;
    public int finishedStatus;
    public bool isFinishedLaps;
    public int currentLap;
    public float passDistance;
    public int standing;
    public float totalTime;

    /// <summary>
    /// LapInfo is a struct, so every slot exists with zeroed fields without being constructed.
    /// </summary>
    public LapInfo[] laps = new LapInfo[RaceConst.MAX_CIRCLES];

    public int TotalN2OFireCount
    {
        get 
        {
            int n2oFireCount = 0;
            for (int i = 0; i < RaceManager.levelConfig.circles; ++i)
            {
                n2oFireCount += this.laps[i].n2oFireCount;
            }

            return n2oFireCount;
        }
    }

    public int TotalCrashRoadCount
    {
        get
        {
            int crashRoadSideCount = 0;
            for (int i = 0; i < RaceManager.levelConfig.circles; ++i)
            {
                crashRoadSideCount += this.laps[i].crashRoadSideCount;
            }
            return crashRoadSideCount;
        }
    }

    public RaceRegister(VehicleInfo vehicle, int reachCounter)
    {
        this.vehicle = vehicle;
    }

    public void UpdateResult(WMCar car)
    {
        this.currentLap = car.currentLap;
        this.isFinishedLaps = car.RaceFinished;
        this.finishedStatus = RaceManager.instance.finishedStatus;
        this.passDistance = car.PassDistance;
        this.standing = car.standing;
        // Only three lap times are copied here, so timeRecords and laps need at least three
        // entries.
        this.laps[0].time = car.timeRecords[0];
        this.laps[1].time = car.timeRecords[1];
        this.laps[2].time = car.timeRecords[2];
        this.totalTime = car.totalTime;

        int circles = RaceManager.levelConfig.circles;        
        float ROAD_LENGTH = RaceManager.instance.raceway.RoadLength;
        bool bForceFinish = false;
        switch (LevelInfoManager.GetSelectedLevelInfo().RaceType.Id)
        {
            case RaceTypeData.RACE_OUT:
                // In out mode only standings 0 and 1 are projected to a finish.
                bForceFinish = this.standing < 2;
                break;
            case RaceTypeData.RACE_RANK:
                bForceFinish = true;
                break;
            case RaceTypeData.RACE_TIME_ATTACK:
                // Before the hero finishes, cars ahead of the hero are projected to finish; after
                // the hero finishes, cars behind the hero are.
                if(!RaceManager.instance.racer.RaceFinished)
                    bForceFinish = this.standing < RaceManager.instance.racer.standing;
                else
                    bForceFinish = this.standing > RaceManager.instance.racer.standing;
                break;
        }
        if ( bForceFinish && !car.RaceFinished )
        {
            // Time is scaled from distance covered to full race distance. Example: 60 s over 1500
            // of a 3-lap, 1000-long road gives 60 * 3000 / 1500 = 120 s. The remaining laps then
            // get 40 s each.
            this.totalTime = this.totalTime * circles * ROAD_LENGTH / this.passDistance;
            float avgTime = this.totalTime / circles;
            for (int i = this.currentLap; i < circles; ++i)
            {
                this.laps[i].time = avgTime;
            }
            this.currentLap = circles - 1;
            this.isFinishedLaps = true;
        }
        if (!this.isFinishedLaps)
        {            
            // -1 marks an unfinished total, and the lap in progress gets no time.
            this.totalTime = -1;
            this.laps[this.currentLap].time = 0;
        }        
    }

    public void Reset()
    {
        // Indexing the array reaches each struct in place, so Reset clears the stored lap data
        // rather than a copy; the other fields are kept.
        for (int i = 0; i < RaceConst.MAX_CIRCLES; ++i)
            laps[i].Reset();
    }

    public struct LapInfo
    {
        public float time;
        public int n2oPickCount;
        public int n2oFireCount;
        public int crashRoadSideCount;
        public int driftCount;

        public void Reset()
        {
            this.time = 0;
            this.n2oPickCount = this.n2oFireCount = this.crashRoadSideCount = this.driftCount = 0;
        }
    }
}

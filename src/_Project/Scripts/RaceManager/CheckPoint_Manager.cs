/*
 * Runs the checkpoint clock of time-attack races. Setup creates the manager only for that race
 * type. Start places one checkpoint at the start line plus one per positive distance in the
 * track's TimeCheckPoints, then sets the clock. Update counts the clock down during the race, and
 * NextCheckPoint adds one segment of time and moves the single active checkpoint forward. Running
 * out of time ends the race.
 */
using UnityEngine;

public class CheckPoint_Manager : MonoBehaviour
{
    const int CHECKPOINT_MAX = 8;

    public GameObject prefab;

    float leftTime = 100;
    float segmentTime;

    int currentIndex;
    int checkPointCount;
    GameObject[] checkpoints = new GameObject[CHECKPOINT_MAX];
    RaceManager raceMgr;

    float savedLeftTime;

    public float LeftTime
    {
        // Between NextCheckPoint and NextCheckPointShow this returns the time from before the
        // bonus was added.
        get { return savedLeftTime > 0 ? savedLeftTime : leftTime; }
    }

    public float SegmentTime
    {
        get { return segmentTime; }
    }

    // Use this for initialization
    public void Start()
    {
        // SetupPoints must run first, because Reset divides by checkPointCount.
        SetupPoints();
        Reset();
    }

    // Update is called once per frame
    void Update()
    {
        if (RaceManager.instance.Status != RaceStatus.Racing && RaceManager.instance.Status != RaceStatus.StopAfterGamePB)
        {
            return;
        }

        if (!RaceGhostManager.ReplayLock)
        {
            leftTime -= Time.deltaTime;

            //show level end dialog when user use all  'leftTime'
            if (leftTime < -2 && !RaceManager.isFinish)
            {
                TimeExpired();
            }
        }
    }

    public void Reset()
    {
        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        // Example: a limit of 90 with 2 rounds and 4 checkpoints gives 90/(2*4+1) = 10 per segment
        // and 20 seconds at the start.
        segmentTime = levelInfo.TimeLimitPassStandard[2] / (levelInfo.RoundAmount * checkPointCount + 1);
        leftTime = 2 * segmentTime;
        savedLeftTime = -1;
        // Index 1 is the first checkpoint after the start line; with only the start point it wraps
        // to 0.
        EnableCheckPoint(1);
    }

    public void EnableCheckPoint(int index)
    {
        if (index >= checkPointCount)
        {
            index = 0;
        }

        for (int i = 0; i < checkPointCount; i++)
        {
            checkpoints[i].SetActive(i == index);
        }

        currentIndex = index;
    }

    public void NextCheckPoint()
    {
        // Saves the pre-bonus time so LeftTime can show it until NextCheckPointShow is called.
        savedLeftTime = leftTime;

        leftTime += segmentTime;
        RaceManager.instance.sound.PlayToolSound(SoundController.SoundType.AUDIO_ADDTIME);

        WMCar watchCar = raceMgr.GetWatchCar();
        // Before the last lap the index wraps from the last checkpoint to 0, the start line. In
        // the last lap the last checkpoint is hidden instead; with 4 points, index 3 is hidden.
        if (watchCar.currentLap < RaceManager.levelConfig.circles - 1)
        {
            EnableCheckPoint(currentIndex + 1);
        }
        else if (currentIndex == checkPointCount - 1)
        // While in the last lap, hide the last checkPoints.
        {
            checkpoints[currentIndex].SetActive(false);
        }
        else
        {
            EnableCheckPoint(currentIndex + 1);
        }
    }

    void TimeExpired()
    {
        RaceManager.instance.Finished(RaceConst.RACE_FINISHED_NOTIME);
    }

    public static CheckPoint_Manager Setup(RaceManager mgr)
    {
        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        if (levelInfo.RaceType.Id != RaceTypeData.RACE_TIME_ATTACK)
        {
            return null;
        }

        GameObject go = (GameObject)GameObject.Instantiate(mgr.prefabCheckPointsManager);
        CheckPoint_Manager ret = go.GetComponent<CheckPoint_Manager>();
        // raceMgr is set here, before Unity calls Start, and SetupPoints reads it.
        ret.raceMgr = mgr;
        return ret;
    }

    void SetupPoints()
    {
        WMRaceWay raceway = raceMgr.raceway;
        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        TrackInfo trackInfo = levelInfo.TrackInfo;
        int[] distances = trackInfo.TimeCheckPoints;


        WMSectionPositionInfo posInfo = new WMSectionPositionInfo();
        // checkpoints holds CHECKPOINT_MAX objects, so the start point plus at most seven positive
        // distances fit.
        checkPointCount = 0;
        raceway.FindSection(0, posInfo);
        checkpoints[checkPointCount++] = CreateCheckPoint(0, posInfo, 0, prefab, transform);
        int count = distances.Length;

        for (int i = 0; i < count; i++)
        {
            if (distances[i] > 0)
            {
                if (!raceway.FindSection(distances[i], posInfo))
                {
                    // The first distance the raceway can't place ends the list, and all later
                    // distances are skipped.
                    break;
                }

                checkpoints[checkPointCount++] = CreateCheckPoint(i + 1, posInfo, distances[i], prefab, transform);
            }
        }
    }

    static GameObject CreateCheckPoint(int index, WMSectionPositionInfo posInfo, float distance, GameObject prefab, Transform parent)
    {
        GameObject ret = null;

        Vector3 pos = posInfo.position;
        // Casts down from 50 above the track point. With hit distance d, the point is raised by
        // 51-d, one unit above the hit surface; d = 50 gives a raise of 1.
        float d = RaceUtils.CaculateDistanceToCollider(pos + Vector3.up * 50.0f, -Vector3.up, 11, 200f);
        pos += Vector3.up * (51f - d);

        ret = (GameObject)GameObject.Instantiate(prefab, pos, Quaternion.LookRotation(-posInfo.directionForward));
        // Names such as "2:350" hold the index and the distance.
        ret.name = index.ToString() + ":" + distance.ToString();
        ret.transform.parent = parent;

        return ret;
    }

    public void NextCheckPointShow()
    {
        savedLeftTime = -1;
    }
}

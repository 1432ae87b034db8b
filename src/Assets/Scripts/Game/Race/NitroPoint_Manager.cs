/*
 * Places nitro pickups along the race road at the track's configured distances and lanes, then
 * tracks which ones have been taken. Start resolves each distance to a road section, mirroring
 * distance and lane in reverse races, and spawns one pickup per lane letter. Each pickup is named
 * with its index, which Eat parses to mark that entry of eatTimes as taken. In normal races
 * UpdateTimes counts marks down once a second and shows a pickup again at zero; SetEatTimes
 * instead sets visibility from an external state list.
 */
using UnityEngine;
using System.Collections;

public class NitroPoint_Manager : MonoBehaviour 
{
    private const float SHAKE_ANGLE_MAX = -34f;
    private const float SHAKE_ANGLE_MIN = 4f;
    private const int NITRO_REFRESH_TIME = 5;

    private float SHAKE_ANGLE_SPEED = -5f;

    public GameObject prefabNitro;
    RaceManager raceMgr;
    /// <summary>
    /// Fixed room for 45 pickups across the whole track; indexes run from zero to totalCount minus
    /// one.
    /// </summary>
    GameObject[] nitroList = new GameObject[45];
    Transform[] nitroTrans = new Transform[45];

    Vector3 currentAngle = Vector3.zero;

    float[] eatTimes;
    int totalCount = 0;

    public float[] GetEatTimes()
    {
        return eatTimes;
    }

    public void SetEatTimes(System.Collections.ArrayList state)
    {
        for (int i = 0; i < totalCount; i++)
        {
            if ((int)state[i] == 1)
            {
                nitroList[i].SetActive(true);
            }
            else
            {
                nitroList[i].SetActive(false);//消失
            }
        }
    }

	/// <summary>
	/// A mark of 1 means the pickup returns on the next one-second tick of UpdateTimes.
	/// </summary>
	public void Eat( GameObject other )
	{
		other.SetActive( false );
		int index = int.Parse( other.name );
		eatTimes[index] = 1f;
	}
	
	public void Reset()
	{
		for( int i = 0; i < totalCount; i++ )
		{
			eatTimes[i] = 0f;
			nitroList[i].SetActive( true );
		}
	}

    public static NitroPoint_Manager Setup(RaceManager mgr)
    {
        GameObject p_obj = (GameObject)Instantiate(mgr.prefabNitroPointsManager);
        NitroPoint_Manager manager = p_obj.GetComponent<NitroPoint_Manager>();
        manager.raceMgr = mgr;
        return manager;
    }

    public void Start()
    {
        WMRaceWay way = raceMgr.raceway;
        // The lane offset is 35% of the width between the road sides; for RoadWidth 10 and
        // roadSideWidth 1 it is 2.8.
        float offset = (way.RoadWidth - 2f * way.roadSideWidth) * 0.35f;

        LevelInfo lvInfo = LevelInfoManager.GetSelectedLevelInfo();
        TrackInfo trackInfo = lvInfo.TrackInfo;
        int[] points = trackInfo.N2OPoints;
        string[] counts = trackInfo.N2OCounts;
        WMSectionPositionInfo p_info = new WMSectionPositionInfo();
        int p_size = points.Length;
        for (int i = 0; i < p_size; i++)
        {
            // Zero or negative distances are skipped, and a distance with no matching section ends
            // placement for the rest of the list.
            if (points[i] > 0)
            {
                if (!way.FindSection(GetPointDistance(way, points[i]), p_info))
                {
                    Debug.Log("not found:" + points[i]);
                    break;
                }
                totalCount += CreateNitro(p_info, points[i], counts[i], prefabNitro, transform, offset);
            }
        }

        // Allocated only after placement, so GetEatTimes returns null until Start has run.
        eatTimes = new float[totalCount];


        if (RaceManager.IsNormal)
        {
            InvokeRepeating("UpdateTimes", NITRO_REFRESH_TIME, 1);
        }
    }

    protected void UpdateTimes()
    {
        for (int i = 0; i < totalCount; i++)
        {
			if( eatTimes[i] > 0f )
			{
	            eatTimes[i]--;
	            if (eatTimes[i] <= 0f)
	            {
	                nitroList[i].SetActive(true);//重新显示氮气
	            }
			}
        }
    }

	private float GetPointDistance( WMRaceWay way, float distance )
	{
		if( RaceManager.levelConfig.IsRacingReverse() )
		{
			return way.sectionMgr.roadLength - distance;
		}
		return distance;
	}

	/// <summary>
	/// In reverse races 'L' and 'R' swap; any other letter, which CreateNitro places at the road
	/// centre, is returned unchanged.
	/// </summary>
	private char GetPointLocation( char loc )
	{
		WMRaceWay way = raceMgr.raceway;
		if( RaceManager.levelConfig.IsRacingReverse() )
		{
			switch( loc )
			{
			case 'L':
				return 'R';
			case 'R':
				return 'L';
			}
		}
		return loc;
	}

	private int CreateNitro(WMSectionPositionInfo posInfo, float distance, string locations, GameObject prefab, Transform parent, float offset)
    {
        GameObject nitro = null;

        int loc_size = locations.Length;
        for (int i = 0; i < loc_size; i++)
        {
            Vector3 pos = Vector3.zero;
			switch (GetPointLocation( locations[i] ))
            {
                case 'L':
				pos = posInfo.position - posInfo.directionRight * offset;
                break;
                case 'R':
				pos = posInfo.position + posInfo.directionRight * offset;
                break;
                default:
                pos = posInfo.position;
                break;
            }
            // Casts down from 50 units above the lane point. If the road is 3 units below the
            // point, the hit distance is 53, so the point moves by 51 - 53 = -2 and ends 1 unit
            // above the road.
            float height = RaceUtils.CaculateDistanceToCollider(pos + (Vector3.up * 50), -Vector3.up, RaceConst.LAYER_ROAD, 200f);

			pos += Vector3.up * ( 51f - height );
			
            nitro = (GameObject)Instantiate(prefab, pos, Quaternion.LookRotation(posInfo.directionForward));
            // Eat reads this global index back from the name.
            nitro.name = (totalCount + i).ToString();
            nitro.transform.parent = parent;
            nitroList[totalCount + i] = nitro;
            nitroTrans[totalCount + i] = nitro.transform.GetChild(0);
        }

        return loc_size;
    }

    //判断是否存在氮气;通过存储的变量判断即可;index是数据中该氮气的标号
    public bool IsNitroPointExists(int index)
    {
        return eatTimes[index] <= 0f;
    }
}

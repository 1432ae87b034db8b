/*
 * Holds one match's settings as nullable fields along with its award ranking list. It derives
 * start and end times, track name and picture from TrackInfoData, free entry, the user's award
 * status, and limit ids from the limit and class tables. It also stores per-match values in
 * PlayerPrefs under keys built from the match id, a space, and an InterfaceEnum name. awardList is
 * never created here, so it must be assigned before RefershAwardList, isUserHasAward or
 * GetHightestAward; the count and index getters treat null as empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EntityAwardRank
{
    public enum ChallengeState
    {
        MATCH_STATE_UNBEGIN,
        MATCH_STATE_ING,
        MATCH_STATE_REVIEW,
        MATCH_STATE_AWARD,
        MATCH_STATE_OVER
    };

    public List<EntityAwardRankResult> awardList;

    public int? matchId { set; get; }
    public string name { set; get; }
    public long? begin { set; get; }
    public long? end { set; get; }
    //门票类型: 1 容量2 消耗3 广告 
    public int? costType { set; get; }
    public int? costValue { set; get; }
    public int? skillPoint { set; get; }
    public int? trackId { set; get; }
    public int? trackLap { set; get; }
    public int? trackDir { set; get; }
    public int? carLimitType { set; get; }
    public int? carLimitValue { set; get; }
    public int? state { set; get; }
    public int GetEntityAwardRankResultNum()
    {
        return null != awardList ? awardList.Count : 0;
    }

    public void SortAwardList()
    {

        // Non-user entries end up ahead of user entries, and user entries with a nonzero matchNo
        // are ordered ascending; for example, [u3, X, u1] becomes [X, u3, u1] and then [X, u1,
        // u3].
        for (int i = 0; i < GetEntityAwardRankResultNum(); i++)
        {
            for (int j = i; j < GetEntityAwardRankResultNum(); j++)
            {
                // A zero matchNo on j blocks the swap, so a user entry with 0 is never moved by
                // this rule.
                if ((awardList[i].matchNo > awardList[j].matchNo) && ((awardList[j].matchNo != 0) 
                    && (awardList[j].isUser == true && awardList[i].isUser == true)))
                {
                    EntityAwardRankResult temp = awardList[i];
                    awardList[i] = awardList[j];
                    awardList[j] = temp;
                }
                else if ((awardList[i].isUser == true) && (awardList[j].isUser != true))
                {
                    EntityAwardRankResult temp = awardList[i];
                    awardList[i] = awardList[j];
                    awardList[j] = temp;
                }
            }
            
        } 
    }

    public EntityAwardRankResult GetEntityAwardRankResult(int index)
    {
        // Returns null for a negative or out-of-range index.
        return null!=awardList && index >=0 && awardList.Count >index ? awardList[index] : null;
    }

    public DateTime GetMatchBegin()
    {
        DateTime time = new DateTime(1970, 1, 1);

        // begin holds milliseconds since 1970 and gets eight hours added, so 0 gives 1970-01-01
        // 08:00; casting a null begin throws.
        TimeSpan delta = TimeSpan.FromMilliseconds((long)this.begin) + TimeSpan.FromHours(8);
        return time + delta;
    }

    public DateTime GetMatchEnd()
    {
        DateTime time = new DateTime(1970, 1, 1);
        // Uses the same conversion as GetMatchBegin, so a null end throws too.
        TimeSpan delta = TimeSpan.FromMilliseconds((long)this.end) + TimeSpan.FromHours(8);
        return time + delta;
    }

    public string GetRoadName()
    {
        TrackInfo info = GetTrackInfo();
        // Returns an empty string when no track row matches.
        return null!=info ? info.TrackName : string.Empty;
    }

    public string GetRoadImageName()
    {
        TrackInfo info = GetTrackInfo();
        return null != info ? info.TrackPic : string.Empty;
    }

    public TrackInfo GetTrackInfo()
    {
        for (int i = 0; i < TrackInfoData.datas.Length; i++)
        {
            TrackInfo info = TrackInfoData.datas[i];
            // Returns the first row whose GID equals trackId; a null trackId matches no row.
            if (null != info && info.GID == trackId)
            {
                return info;
            }
        }
        return null;
    }
    //读取配置文件
    public bool GetPrefabValue(InterfaceEnum index)
    {
        // For example, matchId 12 with writeAwardInfo reads the key "12 writeAwardInfo"; 65535
        // marks an unset key, so true means a nonzero value was stored.
        int saved = UnityEngine.PlayerPrefs.GetInt(matchId + " " + index, 65535);
        if (saved != 65535 && saved != 0)
        {
            return true;
        }
        else
        {
            return false;
        }


    }
    //设置配置文件
    public void SetPrefabValue(InterfaceEnum index, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(matchId + " " + index, value);
    }




    /// <summary>
    /// 根据对战的id设置或获取对战比赛用时
    /// </summary>
    /// <param name="mid">比赛id</param>
    /// <param name="value">比赛时间</param>

    public static void SetUserRecode(int mid, float value)
    {
        UnityEngine.PlayerPrefs.SetFloat(mid + " " + InterfaceEnum.writeRecode, value);
    }

    public static float GetUserRecode(int mid)
    {
        // Returns -1 when no time has been stored for that match.
        return UnityEngine.PlayerPrefs.GetFloat(mid + " " + InterfaceEnum.writeRecode, -1);
    }

    public static void SetUserCarGid(int mid, int gid)
    {
        UnityEngine.PlayerPrefs.SetInt(mid + " " + InterfaceEnum.writeCarGid, gid);
    }

    public static int GetUserCarGid(int mid)
    {
        return UnityEngine.PlayerPrefs.GetInt(mid + " " + InterfaceEnum.writeCarGid, -1);
    }

    public static void SetUserN2oCount(int mid, int count)
    {
        UnityEngine.PlayerPrefs.SetInt(mid + " " + InterfaceEnum.writeN20Count, count);
    }

    public static int GetUserN2oCount(int mid)
    {
        return UnityEngine.PlayerPrefs.GetInt(mid + " " + InterfaceEnum.writeN20Count, 0);
    }

    public static void SetUserCrashCount(int mid, int count)
    {
        UnityEngine.PlayerPrefs.SetInt(mid + " " + InterfaceEnum.writeCrashCount, count);
    }

    public static int GetUserCrashCount(int mid)
    {
        return UnityEngine.PlayerPrefs.GetInt(mid + " " + InterfaceEnum.writeCrashCount, 0);
    }


    public bool isUserHasAward()
    {
        // Only the first user entry decides the result, and a null or 0 awardType counts as no
        // award.
        for (int i = 0; i < awardList.Count; i++)
        {
            if (awardList[i] != null && awardList[i].isUser == true)
            {
                return awardList[i].awardType != null && awardList[i].awardType != 0;
            }
        }

        return false;

    }
    public bool isMatchFree()
    {
        // Entry is free if the current achievement Id reaches skillPoint, or if the cost type or
        // value is 0; null fields compare false.
        if (skillPoint != null && skillPoint <= ArchiveInfoManager.GetCurrentArchivement().Id)
        {
            return true;
        }
        else if (costType == 0 || costValue == 0)
        {
            return true;
        }
        else
            return false;
    }
	
    public string GetHightestAward()
    {
        // Returns the award of entry 0, so the list must be non-empty.
        return awardList[0].award;
    }

    public void RefershAwardList(List<EntityAwardRankResult> al)
    {
        // Refills the existing list instead of replacing it, so other holders of awardList see the
        // new contents.
        awardList.Clear();
        for (int i = 0; i < al.Count; i++)
        {
            awardList.Add(al[i]);
        }
    }
    /// <summary>
    /// 根据预制体汽车限制类型id获取服务器返回的汽车限制类型id
    /// </summary>
    /// <returns></returns>
    public int GetLimitTypeId()
    {
        //通过返回的gid和carLimitType对比
        for (int i = 0; i < LimitInfoData.datas.Length; i++)
        {
            // Returns the Id of the first row whose GID equals carLimitType, or 0 when none
            // matches or carLimitType is null.
            if(LimitInfoData.datas[i].GID==carLimitType)
            {
                return LimitInfoData.datas[i].Id;
            }
        }
        return 0;
    }
    /// <summary>
    /// 根据预制体汽车限制类型id获取服务器返回的汽车限制类型id
    /// </summary>
    /// <returns></returns>
    public int GetLimitClassId()
    {
        //通过返回的gid和carLimitValue对比
        for (int i = 0; i < ClassInfoData.datas.Length; i++)
        {
            // Works like GetLimitTypeId, but matches carLimitValue against the class table.
            if (ClassInfoData.datas[i].GID == carLimitValue)
            {
                return ClassInfoData.datas[i].Id;
            }
        }
        return 0;
    }
    /// <summary>
    /// These names form part of the PlayerPrefs keys, so renaming a member leaves earlier saved
    /// values unread.
    /// </summary>
    public enum InterfaceEnum
    {
        writeAwardInfo = 0,
        writeRecode,
        writeCarGid,
        writeN20Count,
        writeCrashCount

    }
}

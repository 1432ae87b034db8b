/*
 * Groups the levels of LevelInfoData by chapter and answers level lookups, lock checks and the
 * star total from that table. Init must run before GetLevelInfosByChapterId returns anything, and
 * Init also makes sure the first chapter is unlocked. The selected level is kept as a static Id,
 * and exam ticket purchases are 1/0 flags in PlayerPrefs keyed by level Id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡管理：按章节分组关卡，记录当前选中的关卡。
/// </summary>
public class LevelInfoManager
{
    private const string EXAM_BUYED_TAG = "ExamBuyed";

    private static Dictionary<int, List<LevelInfo>> mChapterLevels = new Dictionary<int, List<LevelInfo>>();

    // 当前选中的关卡Id
    public static int curLevelId = 0;

    public static void Init()
    {
        // Cleared first so that a second Init rebuilds the lists instead of adding every level
        // twice.
        mChapterLevels.Clear();
        foreach (LevelInfo info in LevelInfoData.datas)
        {
            if (!mChapterLevels.ContainsKey(info.ChapterId))
            {
                mChapterLevels.Add(info.ChapterId, new List<LevelInfo>());
            }
            mChapterLevels[info.ChapterId].Add(info);
        }

        //第一个章节必须解锁!
        if (ChapterInfoData.datas[ChapterInfoData.CPT_1].CurrentUnlockLevel == -1)
        {
            // A CurrentUnlockLevel of -1 marks chapter 1 as still locked, so it is unlocked here
            // at once.
            ChapterInfoData.datas[ChapterInfoData.CPT_1].UnlockChapterImmidietly(null);
        }
    }

    public static ChapterInfo GetChapterInfoById(int chapterId)
    {
        return ChapterInfoData.datas[chapterId];
    }

    public static ChapterInfo GetExamChapter()
    {
        return ChapterInfoData.datas[ChapterInfoData.CPT_EXAM];
    }

    public static List<LevelInfo> GetLevelInfosByChapterId(int chapterId)
    {
        List<LevelInfo> list;
        // An unknown chapter gets a fresh empty list that is not stored, so adding to it changes
        // nothing.
        return mChapterLevels.TryGetValue(chapterId, out list) ? list : new List<LevelInfo>();
    }

    public static LevelInfo GetLevelInfoByLevelId(int levelId)
    {
        // Linear search of the whole table. It returns null when no level has that Id, for example
        // for the default curLevelId of 0 if no level uses 0.
        foreach (LevelInfo info in LevelInfoData.datas)
        {
            if (info.Id == levelId)
            {
                return info;
            }
        }
        return null;
    }

    public static LevelInfo GetSelectedLevelInfo()
    {
        return GetLevelInfoByLevelId(curLevelId);
    }

    public static void SetSelectedLevelInfo(int levelId)
    {
        curLevelId = levelId;
    }

    // 普通章节已获得的总赛星数
    public static int StarCount
    {
        get
        {
            int starCount = 0;
            foreach (LevelInfo info in LevelInfoData.datas)
            {
                // Only chapters numbered below CPT_EXAM are counted, so exam stars are left out.
                if (info.ChapterId < ChapterInfoData.CPT_EXAM)
                {
                    starCount += info.UnlockStars;
                }
            }
            return starCount;
        }
    }

    /// <summary>
    /// 关卡是否锁住：章节未解锁，或关卡在章节中的序号超过已解锁的难度；考试按当前段位解锁
    /// </summary>
    public static bool IsLevelLocked(int chapterId, int levelId)
    {
        if (chapterId == ChapterInfoData.CPT_EXAM)
        {
            // Exam levels unlock by their offset from the first exam level: with first Id 100,
            // level 103 and PlayerLevel 2, 3 > 2 means locked; PlayerLevel 3 unlocks it.
            return levelId - GetExamChapter().LevelInfos[0].Id > PlayerInfoData.PlayerLevel;
        }

        ChapterInfo chapter = GetChapterInfoById(chapterId);
        if (chapter.IsLocked())
        {
            return true;
        }
        // The position within the chapter is levelId % 6: Id 14 gives 2, which stays locked while
        // CurrentUnlockLevel is below 2.
        return levelId % 6 > chapter.CurrentUnlockLevel;
    }

    // 解锁章节的下一个关卡
    public static void UnlockNextLevel(int chapterId)
    {
        GetChapterInfoById(chapterId).UnlockNextLevel();
    }

    // 考试门票是否已购买（未使用）
    public static bool IsExamBuyed(int levelId)
    {
        return PlayerPrefs.GetInt(EXAM_BUYED_TAG + levelId, 0) == 1;
    }

    // 购买考试门票
    public static void BuyExam(int levelId)
    {
        PlayerPrefs.SetInt(EXAM_BUYED_TAG + levelId, 1);
    }

    // 比赛结束，门票用掉
    public static void UseExam(int levelId)
    {
        PlayerPrefs.SetInt(EXAM_BUYED_TAG + levelId, 0);
    }
}

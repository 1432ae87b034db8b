using System.Collections.Generic;

/// <summary>
/// 关卡管理：按章节分组关卡，记录当前选中的关卡。
/// </summary>
public class LevelInfoManager
{
    private static Dictionary<int, List<LevelInfo>> mChapterLevels = new Dictionary<int, List<LevelInfo>>();

    // 当前选中的关卡Id
    public static int curLevelId = 0;

    public static void Init()
    {
        mChapterLevels.Clear();
        foreach (LevelInfo info in LevelInfoData.datas)
        {
            if (!mChapterLevels.ContainsKey(info.ChapterId))
            {
                mChapterLevels.Add(info.ChapterId, new List<LevelInfo>());
            }
            mChapterLevels[info.ChapterId].Add(info);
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
        return mChapterLevels.TryGetValue(chapterId, out list) ? list : new List<LevelInfo>();
    }

    public static LevelInfo GetLevelInfoByLevelId(int levelId)
    {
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
}

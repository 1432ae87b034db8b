public class LevelInfoData
{
    public const int LV_1_1 = 0;
    public const int LV_1_2 = 1;
    public const int LV_1_3 = 2;
    public const int LV_1_4 = 3;
    public const int LV_1_5 = 4;
    public const int LV_1_6 = 5;

    /// <summary>
    /// 配置表中的配置的内容
    /// </summary>
    public static readonly LevelInfo[] datas ={
        new LevelInfo(LV_1_1, 20001, ChapterInfoData.CPT_1),
        new LevelInfo(LV_1_2, 20002, ChapterInfoData.CPT_1),
        new LevelInfo(LV_1_3, 20003, ChapterInfoData.CPT_1),
        new LevelInfo(LV_1_4, 20004, ChapterInfoData.CPT_1),
        new LevelInfo(LV_1_5, 20005, ChapterInfoData.CPT_1),
        new LevelInfo(LV_1_6, 20006, ChapterInfoData.CPT_1),
    };
}

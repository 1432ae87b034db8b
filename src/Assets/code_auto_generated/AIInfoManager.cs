/// <summary>
/// Looks up the AIInfo group for a level: ids outside 0–65 return null; otherwise it returns the
/// first group in AIInfoData.datas whose first entry has that LevelId, or null if none does.
/// </summary>
public class AIInfoManager
{
    public static AIInfo[] GetAIInfosByLevelId(int levelId)
    {
        if (levelId >= 0 && levelId < 66)
        {
            for (int i = 0; i < AIInfoData.datas.Length; i++)
            {
                if (AIInfoData.datas[i][0].LevelId == levelId)
                {
                    return AIInfoData.datas[i];
                }
            }
            return null;
        }
        else
        {
            return null;
        }
    }
}

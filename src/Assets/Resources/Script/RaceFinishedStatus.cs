/// <summary>
/// 比赛结束状态（RaceManager.Finished 的参数，存于 RaceRegister.finishedStatus）
/// 0 正常跑完；计时赛超时时以 1 结束（CheckPoint_Manager、RaceMode_Time）
/// </summary>
public enum RaceFinishedStatus
{
    /// <summary>
    /// Zero marks a race run through to its normal end.
    /// </summary>
    Finished = 0,
}

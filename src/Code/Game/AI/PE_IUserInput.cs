using UnityEngine;

/// <summary>
/// 玩家的操作输入，由比赛界面提供给驾驶者。
/// </summary>
public interface PE_IUserInput
{
    // 是否按下刹车
    bool BrakeKey { get; }

    // 转向，-1(左)到1(右)
    float CarSteer { get; }
}

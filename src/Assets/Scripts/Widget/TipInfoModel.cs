/*
 * Picks a random loading-screen tip from a fixed list.
 */
using UnityEngine;

/// <summary>
/// 加载界面的小提示，随机取一条
/// </summary>
public class TipInfoModel
{
	private static readonly string[] tips = {
		"升级赛车的速度和加速，比赛更轻松。",
		"比赛中收集氮气，适时使用可以快速超越对手。",
		"漂移过弯可以积攒氮气。",
		"在设置中可以切换重力感应和按键操作。",
		"每天签到可以领取金币和氮气奖励。",
		"挑战赛获得好名次可以赢取丰厚奖励。",
	};

	public static string GetRandomTip ()
	{
		// The int overload of Random.Range excludes the upper bound, so every index from 0 to
		// Length-1 can be drawn.
		return tips [Random.Range (0, tips.Length)];
	}
}

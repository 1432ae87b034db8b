/// <summary>
/// Fixed table of the seven consecutive sign-in rewards, alternating coins and N2O. Each DAY
/// constant is both a reward's id and its index in datas, so datas[DAY_n] is that day's reward.
/// </summary>
public class DailyInfoData
{
	public const int DAY_1 = 0;
	public const int DAY_2 = 1;
	public const int DAY_3 = 2;
	public const int DAY_4 = 3;
	public const int DAY_5 = 4;
	public const int DAY_6 = 5;
	public const int DAY_7 = 6;

	/// <summary>
	/// 配置表中的配置的内容：连续签到第1~7天的奖励（类型见 TypeInfoData，数量）
	/// </summary>
	public static readonly DailyInfo[] datas = new DailyInfo[]
	{
		new DailyInfo(DAY_1, TypeInfoData.TYPE_COIN, 1000),
		new DailyInfo(DAY_2, TypeInfoData.TYPE_N2O, 2),
		new DailyInfo(DAY_3, TypeInfoData.TYPE_COIN, 3000),
		new DailyInfo(DAY_4, TypeInfoData.TYPE_N2O, 4),
		new DailyInfo(DAY_5, TypeInfoData.TYPE_COIN, 6000),
		new DailyInfo(DAY_6, TypeInfoData.TYPE_N2O, 6),
		new DailyInfo(DAY_7, TypeInfoData.TYPE_COIN, 10000),
	};
}

/// <summary>财富等级配置数据</summary>
public class WealthLevelData
{
	/// <summary>
	/// Each level constant equals its index in datas, and WealthManager returns these indices as
	/// levels.
	/// </summary>
	public const int LEVEL_1 = 0;

	public const int LEVEL_2 = 1;

	public const int LEVEL_3 = 2;

	public const int LEVEL_4 = 3;

	public const int LEVEL_5 = 4;

	public const int LEVEL_6 = 5;

	public const int LEVEL_7 = 6;

	public const int LEVEL_8 = 7;

	public const int LEVEL_9 = 8;

	public const int LEVEL_10 = 9;

	/// <summary>
	/// This is the level count. It must equal datas.Length, and wealthBegin must rise by index,
	/// because GetWealthLevel scans downward from here.
	/// </summary>
	public const int _ID_MAX = 10;

	// id, 名称字符串Id, 起始财富值, 奖励倍数
	public static readonly WealthLevel[] datas = new WealthLevel[]
	{
		new WealthLevel(LEVEL_1, 751, 0, 1f),
		new WealthLevel(LEVEL_2, 752, 50000, 1.1f),
		new WealthLevel(LEVEL_3, 753, 150000, 1.2f),
		new WealthLevel(LEVEL_4, 754, 300000, 1.3f),
		new WealthLevel(LEVEL_5, 755, 500000, 1.4f),
		new WealthLevel(LEVEL_6, 756, 800000, 1.5f),
		new WealthLevel(LEVEL_7, 757, 1200000, 1.6f),
		new WealthLevel(LEVEL_8, 758, 1800000, 1.7f),
		new WealthLevel(LEVEL_9, 759, 2500000, 1.8f),
		new WealthLevel(LEVEL_10, 760, 3500000, 2f)
	};
}

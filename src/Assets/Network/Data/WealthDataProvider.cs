/// <summary>财富排行榜数据：排名、玩家、财富等级、财富值、赛车数、涂装数</summary>
public class WealthDataProvider : SkillDataProvider
{
	/// <summary>
	/// This override makes the inherited GetRequest send queryType 1, the wealth ranking.
	/// </summary>
	protected override int QueryType
	{
		get { return QUERY_TYPE_WEALTH; }
	}

	/// <summary>
	/// The first two headers are the same as the skill table's; the last four are wealth columns.
	/// </summary>
	protected override int[] GetHeaderStrings()
	{
		return new int[] { 295, 296, 301, 302, 303, 304 };
	}

	public override CellData[] SetRowData(int row, EntityUserInfo user)
	{
		// A missing wealth value counts as 0, both for the level name and for the shown value.
		int wealth = user.wealth != null ? user.wealth.Value : 0;

		SetColData(0, row + 1);

		SetColData(1, atlasAvatar, "Avatar_" + user.icon, user.name);

		SetColData(2, WealthLevelData.datas[WealthManager.GetWealthLevel(wealth)].GetWealthName());

		SetColData(3, FormatLargeNumber(wealth));

		SetColData(4, user.car);

		SetColData(5, user.paint);

		return rowData;
	}
}

/// <summary>财富等级信息</summary>
public class WealthLevel
{
	public int id;

	// 财富等级名称的字符串Id
	public int nameStringId;

	// 达到本等级所需的财富值
	public int wealthBegin;

	// 本等级的奖励倍数
	public float multiples;

	public WealthLevel(int id, int nameStringId, int wealthBegin, float multiples)
	{
		this.id = id;
		this.nameStringId = nameStringId;
		this.wealthBegin = wealthBegin;
		this.multiples = multiples;
	}

	/// <summary>
	/// The name is looked up through i18n on every call, and nothing is cached here.
	/// </summary>
	public string GetWealthName()
	{
		return i18n.GetString(this.nameStringId);
	}
}

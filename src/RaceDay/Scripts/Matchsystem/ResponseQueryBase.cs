/// <summary>
/// Nullable status, position, total count and page offset, shared by the query responses that
/// derive from it.
/// </summary>
public class ResponseQueryBase
{
	public int? status
	{
		get;
		set;
	}

	public int? myPosition
	{
		get;
		set;
	}

	public int? totalCount
	{
		get;
		set;
	}

	public int? pageOffset
	{
		get;
		set;
	}
}

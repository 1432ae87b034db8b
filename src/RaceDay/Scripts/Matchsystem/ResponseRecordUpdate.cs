/// <summary>
/// Pairs a nullable status with a nullable race id; ResponseUpdate holds an array of these.
/// </summary>
public class ResponseRecordUpdate
{
	public int? status
	{
		get;
		set;
	}

	public int? raceId
	{
		get;
		set;
	}
}

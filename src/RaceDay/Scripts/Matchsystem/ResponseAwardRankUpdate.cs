/// <summary>
/// Query response that nests a user-update result and an award-rank query result.
/// </summary>
public class ResponseAwardRankUpdate : ResponseQueryBase
{
	public ResponseUserUpdate userUpdateRsp
	{
		get;
		set;
	}

	public ResponseAwardRank matchQueryRsp
	{
		get;
		set;
	}
}

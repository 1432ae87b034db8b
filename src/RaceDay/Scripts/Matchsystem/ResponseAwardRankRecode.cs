/*
 * Query response adding a recordPath string and a list of EntityAwardRankResult entries.
 */
using System.Collections.Generic;

public class ResponseAwardRankRecode : ResponseQueryBase
{
	public string recordPath
	{
		get;
		set;
	}

	public List<EntityAwardRankResult> awardList
	{
		get;
		set;
	}
}

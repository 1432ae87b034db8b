/*
 * Query response adding a nullable curDate and a list of EntityAwardRank entries.
 */
using System.Collections.Generic;

public class ResponseAwardRank : ResponseQueryBase
{
	public long? curDate
	{
		get;
		set;
	}

	public List<EntityAwardRank> matchList
	{
		get;
		set;
	}
}

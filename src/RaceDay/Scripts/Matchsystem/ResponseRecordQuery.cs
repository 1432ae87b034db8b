/*
 * Query response whose payload is a list of EntityRecord entries.
 */
using System.Collections.Generic;

public class ResponseRecordQuery : ResponseQueryBase
{
	public List<EntityRecord> recordList
	{
		get;
		set;
	}
}

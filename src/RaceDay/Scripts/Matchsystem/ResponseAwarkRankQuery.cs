/*
 * Query response whose payload is a list of EntityAwardRankItem entries.
 */
using System.Collections.Generic;

public class ResponseAwarkRankQuery : ResponseQueryBase
{
	public List<EntityAwardRankItem> rankList
	{
		get;
		set;
	}
}

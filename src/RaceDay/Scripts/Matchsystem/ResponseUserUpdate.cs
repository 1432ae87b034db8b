/*
 * Nullable status and user id, nested by ResponseUpdate and ResponseAwardRankUpdate.
 */
using UnityEngine;

public class ResponseUserUpdate
{
	public int? status
	{
		get;
		set;
	}

	public int? userId
	{
		get;
		set;
	}
}

/*
 * Query response whose payload is a list of EntityUserInfo entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResponseUserQuery : ResponseQueryBase
{
	public List<EntityUserInfo> userList
	{
		get;
		set;
	}
}

/*
 * Combined response holding a status, one user-update result and an array of record-update
 * results.
 */
using UnityEngine;

public class ResponseUpdate
{
	public int? status
	{
		get;
		set;
	}

	public ResponseUserUpdate user
	{
		get;
		set;
	}

	public ResponseRecordUpdate[] records
	{
		get;
		set;
	}
}

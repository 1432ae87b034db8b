/// <summary>技能排行榜数据：排名、玩家、成就、技能点、赛星、考试</summary>
public class SkillDataProvider : TableDataProvider
{
	// 用户排行查询类型
	public const int QUERY_TYPE_SKILL = 0;
	/// <summary>
	/// These values go into request.queryType; a subclass chooses one by overriding QueryType.
	/// </summary>
	public const int QUERY_TYPE_WEALTH = 1;

	public UIAtlas atlasAvatar;

	public UIAtlas atlasBarge;

	/// <summary>
	/// The request is created on the first call and then reused, with its fields rewritten on each
	/// call.
	/// </summary>
	private RequestUserQuery request;

	protected virtual int QueryType
	{
		get { return QUERY_TYPE_SKILL; }
	}

	/// <summary>
	/// There are six header string ids, one for each of columns 0–5 filled in SetRowData.
	/// </summary>
	protected override int[] GetHeaderStrings()
	{
		return new int[] { 295, 296, 297, 298, 299, 300 };
	}

	protected override RequestQueryBase GetRequest()
	{
		if (request == null)
		{
			request = new RequestUserQuery();
		}

		request.queryType = QueryType;
		// The user id is read from the online settings on every call, so a change of login is
		// picked up.
		request.userId = OnlineSettings.GetIntProperty("OL_USERID");

		return request;
	}

	public new ResponseUserQuery GetResponse()
	{
		return (ResponseUserQuery)response;
	}

	public override CellData[] GetRowData(int row)
	{
		// row is an absolute rank, while userList holds a single page starting at pageOffset. For
		// example, row 23 with pageOffset 20 reads userList[3].
		EntityUserInfo entity = GetResponse().userList[row - response.pageOffset.Value];

		return SetRowData(row, entity);
	}

	public override int GetRecordCount()
	{
		ResponseUserQuery userResponse = GetResponse();
		// The count is 0 while there is no response or no list.
		return userResponse != null && userResponse.userList != null ? userResponse.userList.Count : 0;
	}

	public virtual CellData[] SetRowData(int row, EntityUserInfo user)
	{
		// Ranks are shown starting at 1: row 0 displays as 1.
		SetColData(0, row + 1);

		SetColData(1, atlasAvatar, "Avatar_" + user.icon, user.name);

		// A missing skill value counts as 0, both for the badge lookup and for the shown number.
		ArchiveInfo archiveInfo = ArchiveInfoManager.GetArchivementBySkillPoint(user.skill != null ? user.skill.Value : 0);
		SetColData(2, atlasBarge, archiveInfo.Icon, archiveInfo.ArchiveName);

		SetColData(3, FormatLargeNumber(user.skill != null ? user.skill : 0));

		SetColData(4, user.star);

		SetColData(5, user.exam);

		return rowData;
	}

	/// <summary>
	/// Requests are sent through OnlineController.ListUsers, which receives the request built by
	/// GetRequest.
	/// </summary>
	protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
	{
		OnlineController.Instance.ListUsers(request, callback);
	}
}

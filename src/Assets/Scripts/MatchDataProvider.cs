/// <summary>定时竞赛排行榜数据：排名、玩家、成就、用时、赛车、氮气、碰撞、回放</summary>
public class MatchDataProvider : TableDataProvider
{
	public UIAtlas atlasAvatar;

	public UIAtlas atlasBarge;

	public UIAtlas atlasIcons;

	/// <summary>
	/// One request object is reused across queries; GetRequest only refreshes matchId and userId on
	/// each call.
	/// </summary>
	private RequestUploadAwardRankRecode request;

	protected override int[] GetHeaderStrings()
	{
		// There are eight header entries, one for each column 0 to 7 that SetRowData fills.
		return new int[] { 295, 296, 297, 307, 308, 309, 310, 237 };
	}

	protected override RequestQueryBase GetRequest()
	{
		if (request == null)
		{
			request = new RequestUploadAwardRankRecode();
		}

		request.matchId = AwardRankManager.CurrentEntity.matchId;
		request.userId = OnlineSettings.GetIntProperty("OL_USERID");

		return request;
	}

	public new ResponseAwarkRankQuery GetResponse()
	{
		return (ResponseAwarkRankQuery)response;
	}

	public override CellData[] GetRowData(int row)
	{
		// row counts across the whole ranking, while rankList holds only the current page.
		// Subtracting pageOffset gives the index within the page: row 25 with pageOffset 20 reads
		// rankList[5].
		EntityAwardRankItem entity = GetResponse().rankList[row - response.pageOffset.Value];

		return SetRowData(row, entity);
	}

	public override int GetRecordCount()
	{
		ResponseAwarkRankQuery rankResponse = GetResponse();
		// A missing response or list counts as 0 records, so the table shows empty rather than
		// failing before the first reply.
		return rankResponse != null && rankResponse.rankList != null ? rankResponse.rankList.Count : 0;
	}

	// 当前页第index行有回放档案时才显示回放按钮
	public override bool NeedClick(int index)
	{
		ResponseAwarkRankQuery rankResponse = GetResponse();
		// index is checked against the current page's list. Any out-of-range or missing data means
		// no replay button.
		if (rankResponse == null || rankResponse.rankList == null || index < 0 || index >= rankResponse.rankList.Count)
		{
			return false;
		}
		EntityAwardRankItem item = rankResponse.rankList[index];
		// A replay is offered only when both a file name and a positive size are present.
		return !string.IsNullOrEmpty(item.replayFile) && item.replaySize != null && item.replaySize.Value > 0;
	}

	public CellData[] SetRowData(int row, EntityAwardRankItem item)
	{
		// row is 0-based, so the displayed rank is row + 1.
		SetColData(0, row + 1);

		SetColData(1, atlasAvatar, "Avatar_" + item.userIcon, item.userName);

		// A missing skillPoint is treated as 0, so an achievement is still looked up and shown.
		ArchiveInfo archiveInfo = ArchiveInfoManager.GetArchivementBySkillPoint(item.skillPoint != null ? item.skillPoint.Value : 0);
		SetColData(2, atlasBarge, archiveInfo.Icon, archiveInfo.ArchiveName);

		// matchTime is divided by 100 before formatting. For example, 12345 becomes 123.45, and a
		// null time shows as 0.
		SetColData(3, Utils.ConvertTime2String((item.matchTime != null ? item.matchTime.Value : 0) / 100f));

		// A null carId, or an id with no CarInfo, shows "-" instead of a car name.
		CarInfo carInfo = item.carId != null ? CarInfoManager.GetCarInfoByGID(item.carId.Value) : null;
		SetColData(4, carInfo != null ? carInfo.CarName : "-");

		SetColData(5, atlasIcons, "IconN2O", item.n2oCount);

		SetColData(6, item.crashCount);

		SetColData(7, i18n.GetString(237));

		return rowData;
	}

	protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
	{
		OnlineController.Instance.ListMatchRank(request, callback);
	}
}

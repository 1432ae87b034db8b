/// <summary>
/// Fills a seven-column table of race records for one level and an optional car. It builds a paged
/// query for the current user, sends it through OnlineController, and turns each returned record
/// into rank, avatar, badge, time, car name, nitro and crash cells.
/// </summary>
public class RaceDataProvider : TableDataProvider
{
	public int levelId;

	public int? carId;

	public UIAtlas atlasAvatar;

	public UIAtlas atlasBarge;

	public UIAtlas atlasIcons;

	private RequestRecordQuery request;

	protected override int[] GetHeaderStrings()
	{
		return new int[] { 295, 296, 297, 307, 308, 309, 310 };
	}

	protected override RequestQueryBase GetRequest()
	{
		// The request object is created once and then reused. Each call rewrites its fields, so it
		// always carries the current levelId and carId.
		if (request == null)
		{
			request = new RequestRecordQuery();
		}

		request.carId = carId;
		request.levelId = levelId;
		request.pageSize = 8;
		request.userId = OnlineSettings.GetIntProperty("OL_USERID");

		return request;
	}

	public override CellData[] GetRowData(int row)
	{
		ResponseRecordQuery recordResponse = (ResponseRecordQuery)response;
		// row is an absolute row index, and subtracting the page offset gives the position in the
		// current page's list. For example, row 10 with pageOffset 8 reads recordList[2].
		EntityRecord entity = recordResponse.recordList[row - response.pageOffset.Value];

		return SetRowData(row, entity);
	}

	public override int GetRecordCount()
	{
		ResponseRecordQuery recordResponse = (ResponseRecordQuery)response;
		// Returns 0 when no response has arrived yet or the response has no list.
		return recordResponse != null && recordResponse.recordList != null ? recordResponse.recordList.Count : 0;
	}

	public CellData[] SetRowData(int row, EntityRecord record)
	{
		// The rank shown is 1-based, so row 0 displays 1.
		SetColData(0, (int?)(row + 1));

		SetColData(1, atlasAvatar, "Avatar_" + record.icon, record.name);

		ArchiveInfo archiveInfo = ArchiveInfoManager.GetArchivementBySkillPoint(record.skill.Value);
		SetColData(2, atlasBarge, archiveInfo.Icon, archiveInfo.ArchiveName);

		// record.t is divided by 100 before formatting; for example, 12345 becomes 123.45.
		SetColData(3, Utils.ConvertTime2String(record.t.Value / 100f));

		CarInfo carInfo = CarInfoManager.GetCarInfoByGID(record.cid.Value);
		SetColData(4, carInfo.CarName);

		SetColData(5, atlasIcons, "IconN2O", record.n2o);

		SetColData(6, record.crash);

		return rowData;
	}

	protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
	{
		OnlineController.Instance.ListRecords(request, callback);
	}
}

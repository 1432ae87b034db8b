/// <summary>
/// Static table of ranks indexed by id, with skill-point thresholds rising from 0 to 200000. The
/// RANK constants are row indices 0 to 9. Rows 10 to 12 repeat row 9's values. The scans in
/// ArchiveInfoManager stop below _ID_MAX and never reach those rows.
/// </summary>
public class ArchiveInfoData
{
	public const int RANK_1 = 0;

	public const int RANK_2 = 1;

	public const int RANK_3 = 2;

	public const int RANK_4 = 3;

	public const int RANK_5 = 4;

	public const int RANK_6 = 5;

	public const int RANK_7 = 6;

	public const int RANK_8 = 7;

	public const int RANK_9 = 8;

	public const int RANK_10 = 9;

	public const int _ID_MAX = 10;

	public static readonly ArchiveInfo[] datas = new ArchiveInfo[]
	{
		new ArchiveInfo(0, 50001, 531, "medal_01", 0, 30),
		new ArchiveInfo(1, 50002, 532, "medal_02", 1000, 35),
		new ArchiveInfo(2, 50003, 533, "medal_03", 4000, 40),
		new ArchiveInfo(3, 50004, 534, "medal_04", 8000, 45),
		new ArchiveInfo(4, 50005, 535, "medal_05", 15000, 50),
		new ArchiveInfo(5, 50006, 536, "medal_06", 25000, 55),
		new ArchiveInfo(6, 50007, 537, "medal_07", 40000, 60),
		new ArchiveInfo(7, 50008, 538, "medal_08", 60000, 65),
		new ArchiveInfo(8, 50009, 539, "medal_09", 100000, 70),
		new ArchiveInfo(9, 50010, 540, "medal_10", 200000, 75),
        new ArchiveInfo(10, 50010, 540, "medal_10", 200000, 75),
        new ArchiveInfo(11, 50010, 540, "medal_10", 200000, 75),
        new ArchiveInfo(12, 50010, 540, "medal_10", 200000, 75)
	};
}

/// <summary>
/// Static table of sixteen roles in which each ROLE constant equals its array index, so
/// datas[ROLE_05] is the role with id 4. Each entry's GID is 24001 plus its id and its name string
/// id is 424 plus its id. Rank ids fall in steps from 9 for the first three roles to 2 for the last
/// three, and _ID_MAX equals the entry count.
/// </summary>
public class RoleInfoData
{
	public const int ROLE_01 = 0;

	public const int ROLE_02 = 1;

	public const int ROLE_03 = 2;

	public const int ROLE_04 = 3;

	public const int ROLE_05 = 4;

	public const int ROLE_06 = 5;

	public const int ROLE_07 = 6;

	public const int ROLE_08 = 7;

	public const int ROLE_09 = 8;

	public const int ROLE_10 = 9;

	public const int ROLE_11 = 10;

	public const int ROLE_12 = 11;

	public const int ROLE_13 = 12;

	public const int ROLE_14 = 13;

	public const int ROLE_15 = 14;

	public const int ROLE_16 = 15;

	public const int _ID_MAX = 16;

	public static readonly RoleInfo[] datas = new RoleInfo[]
	{
		new RoleInfo(ROLE_01, 24001, 424, 9),
		new RoleInfo(ROLE_02, 24002, 425, 9),
		new RoleInfo(ROLE_03, 24003, 426, 9),
		new RoleInfo(ROLE_04, 24004, 427, 7),
		new RoleInfo(ROLE_05, 24005, 428, 7),
		new RoleInfo(ROLE_06, 24006, 429, 7),
		new RoleInfo(ROLE_07, 24007, 430, 7),
		new RoleInfo(ROLE_08, 24008, 431, 6),
		new RoleInfo(ROLE_09, 24009, 432, 6),
		new RoleInfo(ROLE_10, 24010, 433, 6),
		new RoleInfo(ROLE_11, 24011, 434, 4),
		new RoleInfo(ROLE_12, 24012, 435, 4),
		new RoleInfo(ROLE_13, 24013, 436, 4),
		new RoleInfo(ROLE_14, 24014, 437, 2),
		new RoleInfo(ROLE_15, 24015, 438, 2),
		new RoleInfo(ROLE_16, 24016, 439, 2)
	};
}

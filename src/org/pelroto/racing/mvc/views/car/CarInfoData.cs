/// <summary>
/// Lists the 16 cars as fixed CarInfo entries together with named id constants, and _ID_MAX gives
/// the count. Each entry's id equals its array index, so datas[CAR_TESLA] is the car with id 1.
/// Building the array runs each CarInfo constructor, which loads that car's saved state from
/// PlayerPrefs the first time the class is used.
/// </summary>
public class CarInfoData {
	#region Car_ID
	public const int CAR_CAMARO = 0;
	public const int CAR_TESLA = 1;
	public const int CAR_PSCH911 = 2;
	public const int CAR_AUDIR8 = 3;
	public const int CAR_ASTNV8 = 4;
	public const int CAR_MSRT = 5;
	public const int CAR_BENZSLS = 6;
	public const int CAR_FERRARILA = 7;
	public const int CAR_LAMBO750 = 8;
	public const int CAR_MCLARENP1 = 9;
	public const int CAR_LAMBOVEN = 10;
	public const int CAR_PAGANI = 11;
	public const int CAR_KONEI = 12;
	public const int CAR_BUGATTI = 13;
	public const int CAR_LYKAN = 14;
	public const int CAR_SHELBY = 15;
	/// <summary>
	/// Matches the number of entries in datas, and it is also the bound that CarInfo.UpgradeInfos
	/// uses when scanning upgrade rows.
	/// </summary>
	public const int _ID_MAX = 16;
	#endregion
	/// <summary>
	/// Arguments follow the CarInfo constructor order: id, gid, name string id, class index, alias,
	/// buy shop id, try shop id, video flag, needed video times, unlock level. Neither the aliases
	/// nor the gids follow id order; for example, id 3 has alias V06, so look cars up by id and not
	/// by alias. The four entries with video flag 1 each need 10 video views.
	/// </summary>
	public static readonly CarInfo[] datas = {
		new CarInfo(0, 30001, 393, 3, "V01", 6, 22, 0, 0, -1),
		new CarInfo(1, 30002, 394, 3, "V02", 7, 23, 0, 0, -1),
		new CarInfo(2, 30003, 395, 3, "V03", 8, 24, 0, 0, -1),
		new CarInfo(3, 30004, 396, 2, "V06", 9, 25, 1, 10, -1),
		new CarInfo(4, 30006, 398, 2, "V05", 10, 26, 0, 0, -1),
		new CarInfo(5, 30005, 397, 2, "V04", 11, 27, 0, 0, -1),
		new CarInfo(6, 30007, 399, 1, "V07", 12, 28, 1, 10, 5),
		new CarInfo(7, 30011, 403, 1, "V10", 13, 29, 0, 0, -1),
		new CarInfo(8, 30008, 400, 1, "V08", 14, 30, 0, 0, -1),
		new CarInfo(9, 30009, 401, 1, "V09", 15, 31, 1, 10, 11),
		new CarInfo(10, 30010, 402, 1, "V11", 16, 32, 0, 0, -1),
		new CarInfo(11, 30012, 404, 0, "V12", 17, 33, 1, 10, 17),
		new CarInfo(12, 30013, 405, 0, "V13", 18, 34, 0, 0, -1),
		new CarInfo(13, 30014, 406, 0, "V14", 19, 35, 0, 0, -1),
		new CarInfo(14, 30015, 407, 0, "V15", 20, 36, 0, 0, -1),
		new CarInfo(15, 30016, 408, 0, "V16", 21, 37, 0, 0, -1)
	};
}

/// <summary>
/// Per-car upgrade table of sixteen rows in declared order. Each row holds six UpgradeInfo entries
/// whose Level, 0 to 5, equals their inner index, so datas[row][level] finds an entry. Each level
/// adds 6 to top speed and 1 to Accele, and RealAccele is 75 / Accele rounded to two places, for
/// example 75 / 13 = 5.77. Level 0 always uses GOOD_RUD_0. Levels 1 to 3 share one shop entry and
/// levels 4 and 5 share another, and the letter in those names groups the rows: three C, three B,
/// five A and five S.
/// </summary>
public class UpgradeInfoData
{
	/// <summary>
	/// 配置表中的配置的内容：每辆车 0-5 级（极速 km/h，加速值，百公里加速秒数 = 75 / 加速值）
	/// </summary>
	public static readonly UpgradeInfo[][] datas = new UpgradeInfo[][]
	{
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 0, 200, 10, 7.5f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 1, 206, 11, 6.82f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 2, 212, 12, 6.25f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 3, 218, 13, 5.77f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 4, 224, 14, 5.36f, ShopInfoData.GOOD_URD_C45),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 5, 230, 15, 5.0f, ShopInfoData.GOOD_URD_C45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_TESLA, 0, 202, 10, 7.5f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 1, 208, 11, 6.82f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 2, 214, 12, 6.25f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 3, 220, 13, 5.77f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 4, 226, 14, 5.36f, ShopInfoData.GOOD_URD_C45),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 5, 232, 15, 5.0f, ShopInfoData.GOOD_URD_C45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 0, 204, 10, 7.5f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 1, 210, 11, 6.82f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 2, 216, 12, 6.25f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 3, 222, 13, 5.77f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 4, 228, 14, 5.36f, ShopInfoData.GOOD_URD_C45),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 5, 234, 15, 5.0f, ShopInfoData.GOOD_URD_C45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 0, 226, 12, 6.25f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 1, 232, 13, 5.77f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 2, 238, 14, 5.36f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 3, 244, 15, 5.0f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 4, 250, 16, 4.69f, ShopInfoData.GOOD_URD_B45),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 5, 256, 17, 4.41f, ShopInfoData.GOOD_URD_B45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 0, 228, 12, 6.25f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 1, 234, 13, 5.77f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 2, 240, 14, 5.36f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 3, 246, 15, 5.0f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 4, 252, 16, 4.69f, ShopInfoData.GOOD_URD_B45),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 5, 258, 17, 4.41f, ShopInfoData.GOOD_URD_B45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_MSRT, 0, 230, 12, 6.25f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 1, 236, 13, 5.77f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 2, 242, 14, 5.36f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 3, 248, 15, 5.0f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 4, 254, 16, 4.69f, ShopInfoData.GOOD_URD_B45),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 5, 260, 17, 4.41f, ShopInfoData.GOOD_URD_B45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 0, 252, 14, 5.36f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 1, 258, 15, 5.0f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 2, 264, 16, 4.69f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 3, 270, 17, 4.41f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 4, 276, 18, 4.17f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 5, 282, 19, 3.95f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 0, 254, 14, 5.36f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 1, 260, 15, 5.0f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 2, 266, 16, 4.69f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 3, 272, 17, 4.41f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 4, 278, 18, 4.17f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 5, 284, 19, 3.95f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 0, 256, 14, 5.36f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 1, 262, 15, 5.0f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 2, 268, 16, 4.69f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 3, 274, 17, 4.41f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 4, 280, 18, 4.17f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 5, 286, 19, 3.95f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 0, 258, 14, 5.36f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 1, 264, 15, 5.0f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 2, 270, 16, 4.69f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 3, 276, 17, 4.41f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 4, 282, 18, 4.17f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 5, 288, 19, 3.95f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 0, 260, 14, 5.36f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 1, 266, 15, 5.0f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 2, 272, 16, 4.69f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 3, 278, 17, 4.41f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 4, 284, 18, 4.17f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 5, 290, 19, 3.95f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 0, 282, 16, 4.69f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 1, 288, 17, 4.41f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 2, 294, 18, 4.17f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 3, 300, 19, 3.95f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 4, 306, 20, 3.75f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 5, 312, 21, 3.57f, ShopInfoData.GOOD_URD_S45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_KONEI, 0, 284, 16, 4.69f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 1, 290, 17, 4.41f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 2, 296, 18, 4.17f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 3, 302, 19, 3.95f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 4, 308, 20, 3.75f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 5, 314, 21, 3.57f, ShopInfoData.GOOD_URD_S45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 0, 286, 16, 4.69f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 1, 292, 17, 4.41f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 2, 298, 18, 4.17f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 3, 304, 19, 3.95f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 4, 310, 20, 3.75f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 5, 316, 21, 3.57f, ShopInfoData.GOOD_URD_S45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 0, 288, 16, 4.69f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 1, 294, 17, 4.41f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 2, 300, 18, 4.17f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 3, 306, 19, 3.95f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 4, 312, 20, 3.75f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 5, 318, 21, 3.57f, ShopInfoData.GOOD_URD_S45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 0, 290, 16, 4.69f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 1, 296, 17, 4.41f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 2, 302, 18, 4.17f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 3, 308, 19, 3.95f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 4, 314, 20, 3.75f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 5, 320, 21, 3.57f, ShopInfoData.GOOD_URD_S45),
		},
	};
}

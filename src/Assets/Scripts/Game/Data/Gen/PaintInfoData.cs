/// <summary>
/// Holds a fixed table of PaintInfo records and the integer constants that identify them. The
/// static array datas is jagged: 16 rows of 7 records each, built by the field initializer before
/// the class is first used. Each row's records all take constants with one shared name prefix. Each
/// record gets its own constant as first argument and, as second, an ID equal to that constant plus
/// 34001, so constant 0 pairs with 34001 and 111 with 34112. The class defines no lookup method, so
/// whoever reads datas must turn a constant into a row and column.
/// </summary>
public class PaintInfoData
{
	/// <summary>
	/// 配置表中的配置的内容
	/// </summary>
	public static readonly PaintInfo[][] datas = new PaintInfo[][]
	{
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_CAMARO_1,
				34001,
				0,
				547,
				253,200,102,
				253,200,102,
				255,185,29,
				"PIC-NA",
				4,14,23,
				153,154,156,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_CAMARO_2,
				34002,
				0,
				553,
				25,134,179,
				8,101,139,
				3,172,201,
				"PIC-NA",
				4,14,23,
				153,154,156,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_CAMARO_3,
				34003,
				0,
				558,
				230,235,241,
				230,235,241,
				230,235,241,
				"PIC-NA",
				4,14,23,
				153,154,156,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_CAMARO_4,
				34004,
				0,
				546,
				255,97,57,
				200,100,21,
				255,9,0,
				"PIC-NA",
				4,14,23,
				153,154,156,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_CAMARO_5,
				34005,
				0,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				4,14,23,
				153,154,156,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_CAMARO_6,
				34006,
				0,
				553,
				25,134,179,
				8,101,139,
				3,172,201,
				"PIC-NA",
				4,14,23,
				153,154,156,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_CAMARO_7,
				34007,
				0,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				4,14,23,
				153,154,156,
				"PIC-NA",
				48,
				1
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_TESLA_1,
				34008,
				1,
				557,
				207,222,244,
				207,222,244,
				157,164,174,
				"PIC-NA",
				49,53,65,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_TESLA_2,
				34009,
				1,
				561,
				223,210,183,
				247,216,151,
				159,155,202,
				"PIC-NA",
				49,53,65,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_TESLA_3,
				34010,
				1,
				559,
				125,125,136,
				135,135,137,
				85,88,101,
				"PIC-NA",
				49,53,65,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_TESLA_4,
				34011,
				1,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				49,53,65,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_TESLA_5,
				34012,
				1,
				552,
				24,61,152,
				0,73,255,
				26,21,55,
				"PIC-NA",
				49,53,65,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_TESLA_6,
				34013,
				1,
				546,
				255,97,57,
				200,100,21,
				255,9,0,
				"PIC-NA",
				49,53,65,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_TESLA_7,
				34014,
				1,
				560,
				33,35,44,
				48,53,70,
				30,30,30,
				"PIC-NA",
				49,53,65,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_PSCH911_1,
				34015,
				2,
				548,
				255,230,0,
				255,230,0,
				192,156,29,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_PSCH911_2,
				34016,
				2,
				551,
				67,128,215,
				0,67,234,
				80,150,249,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_PSCH911_3,
				34017,
				2,
				558,
				230,235,241,
				230,235,241,
				230,235,241,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_PSCH911_4,
				34018,
				2,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_PSCH911_5,
				34019,
				2,
				546,
				255,97,57,
				200,100,21,
				255,9,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_PSCH911_6,
				34020,
				2,
				559,
				125,125,136,
				135,135,137,
				85,88,101,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_PSCH911_7,
				34021,
				2,
				550,
				39,57,50,
				78,114,100,
				18,74,74,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_AUDIR8_1,
				34022,
				3,
				546,
				255,97,57,
				200,100,21,
				255,9,0,
				"PIC-NA",
				105,105,105,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_AUDIR8_2,
				34023,
				3,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				105,105,105,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_AUDIR8_3,
				34024,
				3,
				557,
				207,222,244,
				207,222,244,
				157,164,174,
				"PIC-NA",
				105,105,105,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_AUDIR8_4,
				34025,
				3,
				552,
				24,61,152,
				0,73,255,
				26,21,55,
				"PIC-NA",
				105,105,105,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_AUDIR8_5,
				34026,
				3,
				560,
				33,35,44,
				48,53,70,
				30,30,30,
				"PIC-NA",
				105,105,105,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_AUDIR8_6,
				34027,
				3,
				548,
				255,230,0,
				255,230,0,
				192,156,29,
				"PIC-NA",
				105,105,105,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_AUDIR8_7,
				34028,
				3,
				556,
				189,39,178,
				38,63,164,
				255,0,155,
				"PIC-NA",
				105,105,105,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_MSRT_1,
				34029,
				5,
				559,
				125,125,136,
				135,135,137,
				85,88,101,
				"PIC-NA",
				66,75,84,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_MSRT_2,
				34030,
				5,
				552,
				24,61,152,
				0,73,255,
				26,21,55,
				"PIC-NA",
				66,75,84,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_MSRT_3,
				34031,
				5,
				547,
				253,200,102,
				253,200,102,
				255,185,29,
				"PIC-NA",
				66,75,84,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_MSRT_4,
				34032,
				5,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				66,75,84,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_MSRT_5,
				34033,
				5,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				66,75,84,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_MSRT_6,
				34034,
				5,
				562,
				198,175,133,
				194,175,145,
				118,98,65,
				"PIC-NA",
				66,75,84,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_MSRT_7,
				34035,
				5,
				553,
				25,134,179,
				8,101,139,
				3,172,201,
				"PIC-NA",
				66,75,84,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_ASTNV8_1,
				34036,
				4,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_ASTNV8_2,
				34037,
				4,
				548,
				255,230,0,
				255,230,0,
				192,156,29,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_ASTNV8_3,
				34038,
				4,
				552,
				24,61,152,
				0,73,255,
				26,21,55,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_ASTNV8_4,
				34039,
				4,
				558,
				230,235,241,
				230,235,241,
				230,235,241,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_ASTNV8_5,
				34040,
				4,
				560,
				33,35,44,
				48,53,70,
				30,30,30,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_ASTNV8_6,
				34041,
				4,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_ASTNV8_7,
				34042,
				4,
				561,
				223,210,183,
				247,216,151,
				159,155,202,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_BENZSLS_1,
				34043,
				6,
				558,
				230,235,241,
				230,235,241,
				230,235,241,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_BENZSLS_2,
				34044,
				6,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_BENZSLS_3,
				34045,
				6,
				548,
				255,230,0,
				255,230,0,
				192,156,29,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_BENZSLS_4,
				34046,
				6,
				556,
				189,39,178,
				38,63,164,
				255,0,155,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_BENZSLS_5,
				34047,
				6,
				553,
				25,134,179,
				8,101,139,
				3,172,201,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_BENZSLS_6,
				34048,
				6,
				559,
				125,125,136,
				135,135,137,
				85,88,101,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_BENZSLS_7,
				34049,
				6,
				562,
				198,175,133,
				194,175,145,
				118,98,65,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_LAMBO750_1,
				34050,
				8,
				551,
				67,128,215,
				0,67,234,
				80,150,249,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_LAMBO750_2,
				34051,
				8,
				547,
				253,200,102,
				253,200,102,
				255,185,29,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_LAMBO750_3,
				34052,
				8,
				559,
				125,125,136,
				135,135,137,
				85,88,101,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_LAMBO750_4,
				34053,
				8,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_LAMBO750_5,
				34054,
				8,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_LAMBO750_6,
				34055,
				8,
				557,
				207,222,244,
				207,222,244,
				157,164,174,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_LAMBO750_7,
				34056,
				8,
				545,
				199,84,183,
				221,25,194,
				255,139,239,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_MCLARENP1_1,
				34057,
				9,
				548,
				255,230,0,
				255,230,0,
				192,156,29,
				"PIC-NA",
				0, 0, 0,
				82, 75, 70,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_MCLARENP1_2,
				34058,
				9,
				546,
				255,97,57,
				200,100,21,
				255,9,0,
				"PIC-NA",
				0, 0, 0,
				82, 75, 70,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_MCLARENP1_3,
				34059,
				9,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				0, 0, 0,
				82, 75, 70,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_MCLARENP1_4,
				34060,
				9,
				558,
				230,235,241,
				230,235,241,
				230,235,241,
				"PIC-NA",
				0, 0, 0,
				82, 75, 70,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_MCLARENP1_5,
				34061,
				9,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				0, 0, 0,
				82, 75, 70,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_MCLARENP1_6,
				34062,
				9,
				553,
				25,134,179,
				8,101,139,
				3,172,201,
				"PIC-NA",
				0, 0, 0,
				82, 75, 70,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_MCLARENP1_7,
				34063,
				9,
				562,
				198,175,133,
				194,175,145,
				118,98,65,
				"PIC-NA",
				0, 0, 0,
				82, 75, 70,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_LAMBOVEN_1,
				34064,
				10,
				546,
				255,97,57,
				200,100,21,
				255,9,0,
				"PIC-NA",
				0, 0, 0,
				26, 27, 34,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_LAMBOVEN_2,
				34065,
				10,
				558,
				230,235,241,
				230,235,241,
				230,235,241,
				"PIC-NA",
				0, 0, 0,
				26, 27, 34,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_LAMBOVEN_3,
				34066,
				10,
				547,
				253,200,102,
				253,200,102,
				255,185,29,
				"PIC-NA",
				0, 0, 0,
				26, 27, 34,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_LAMBOVEN_4,
				34067,
				10,
				551,
				67,128,215,
				0,67,234,
				80,150,249,
				"PIC-NA",
				0, 0, 0,
				26, 27, 34,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_LAMBOVEN_5,
				34068,
				10,
				556,
				189,39,178,
				38,63,164,
				255,0,155,
				"PIC-NA",
				0, 0, 0,
				26, 27, 34,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_LAMBOVEN_6,
				34069,
				10,
				559,
				125,125,136,
				135,135,137,
				85,88,101,
				"PIC-NA",
				0, 0, 0,
				26, 27, 34,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_LAMBOVEN_7,
				34070,
				10,
				554,
				31,105,102,
				66,0,255,
				10,175,78,
				"PIC-NA",
				0, 0, 0,
				26, 27, 34,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_FERRARILA_1,
				34071,
				7,
				547,
				253,200,102,
				253,200,102,
				255,185,29,
				"PIC-NA",
				57, 68, 88,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_FERRARILA_2,
				34072,
				7,
				559,
				125,125,136,
				135,135,137,
				85,88,101,
				"PIC-NA",
				57, 68, 88,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_FERRARILA_3,
				34073,
				7,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				57, 68, 88,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_FERRARILA_4,
				34074,
				7,
				552,
				24,61,152,
				0,73,255,
				26,21,55,
				"PIC-NA",
				57, 68, 88,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_FERRARILA_5,
				34075,
				7,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				57, 68, 88,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_FERRARILA_6,
				34076,
				7,
				560,
				33,35,44,
				48,53,70,
				30,30,30,
				"PIC-NA",
				57, 68, 88,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_FERRARILA_7,
				34077,
				7,
				563,
				245,211,199,
				213,143,196,
				200,188,158,
				"PIC-NA",
				57, 68, 88,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_PAGANI_1,
				34078,
				11,
				547,
				70,135,255,
				70,135,255,
				70,135,255,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_PAGANI_2,
				34079,
				11,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_PAGANI_3,
				34080,
				11,
				559,
				125,125,136,
				135,135,137,
				85,88,101,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_PAGANI_4,
				34081,
				11,
				561,
				223,210,183,
				247,216,151,
				159,155,202,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_PAGANI_5,
				34082,
				11,
				546,
				255,97,57,
				200,100,21,
				255,9,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_PAGANI_6,
				34083,
				11,
				553,
				25,134,179,
				8,101,139,
				3,172,201,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_PAGANI_7,
				34084,
				11,
				562,
				198,175,133,
				194,175,145,
				118,98,65,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_KONEI_1,
				34085,
				12,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				110,110,126,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_KONEI_2,
				34086,
				12,
				546,
				255,97,57,
				200,100,21,
				255,9,0,
				"PIC-NA",
				110,110,126,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_KONEI_3,
				34087,
				12,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				110,110,126,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_KONEI_4,
				34088,
				12,
				547,
				253,200,102,
				253,200,102,
				255,185,29,
				"PIC-NA",
				110,110,126,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_KONEI_5,
				34089,
				12,
				557,
				207,222,244,
				207,222,244,
				157,164,174,
				"PIC-NA",
				110,110,126,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_KONEI_6,
				34090,
				12,
				555,
				19,59,98,
				24,143,167,
				0,85,201,
				"PIC-NA",
				110,110,126,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_KONEI_7,
				34091,
				12,
				563,
				245,211,199,
				213,143,196,
				200,188,158,
				"PIC-NA",
				110,110,126,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_BUGATTI_3,
				34094,
				13,
				556,
				189,39,178,
				38,63,164,
				255,0,155,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_BUGATTI_2,
				34093,
				13,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_BUGATTI_1,
				34092,
				13,
				553,
				25,134,179,
				8,101,139,
				3,172,201,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_BUGATTI_4,
				34095,
				13,
				557,
				207,222,244,
				207,222,244,
				157,164,174,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_BUGATTI_5,
				34096,
				13,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_BUGATTI_6,
				34097,
				13,
				563,
				245,211,199,
				213,143,196,
				200,188,158,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_BUGATTI_7,
				34098,
				13,
				562,
				198,175,133,
				194,175,145,
				118,98,65,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_LYKAN_1,
				34099,
				14,
				547,
				255,165,0,
				255,165,0,
				255,185,29,
				"PIC-NA",
				25, 25, 25,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_LYKAN_2,
				34100,
				14,
				557,
				207,222,244,
				207,222,244,
				157,164,174,
				"PIC-NA",
				25, 25, 25,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_LYKAN_3,
				34101,
				14,
				560,
				33,35,44,
				48,53,70,
				30,30,30,
				"PIC-NA",
				25, 25, 25,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_LYKAN_4,
				34102,
				14,
				551,
				67,128,215,
				0,67,234,
				80,150,249,
				"PIC-NA",
				25, 25, 25,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_LYKAN_5,
				34103,
				14,
				549,
				50,205,50,
				0,202,0,
				50,255,0,
				"PIC-NA",
				25, 25, 25,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_LYKAN_6,
				34104,
				14,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				25, 25, 25,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_LYKAN_7,
				34105,
				14,
				563,
				245,211,199,
				213,143,196,
				200,188,158,
				"PIC-NA",
				25, 25, 25,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
		new PaintInfo[]
		{
			new PaintInfo(
				COLOR_SHELBY_1,
				34106,
				15,
				558,
				230,235,241,
				230,235,241,
				230,235,241,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				47,
				0
			),
			new PaintInfo(
				COLOR_SHELBY_2,
				34107,
				15,
				554,
				31,105,102,
				66,0,255,
				10,175,78,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				48,
				1
			),
			new PaintInfo(
				COLOR_SHELBY_3,
				34108,
				15,
				545,
				199,84,183,
				221,25,194,
				255,139,239,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				0
			),
			new PaintInfo(
				COLOR_SHELBY_4,
				34109,
				15,
				542,
				166,0,0,
				255,0,0,
				255,0,0,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				49,
				5
			),
			new PaintInfo(
				COLOR_SHELBY_5,
				34110,
				15,
				561,
				223,210,183,
				247,216,151,
				159,155,202,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_SHELBY_6,
				34111,
				15,
				562,
				198,175,133,
				194,175,145,
				118,98,65,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				50,
				0
			),
			new PaintInfo(
				COLOR_SHELBY_7,
				34112,
				15,
				563,
				245,211,199,
				213,143,196,
				200,188,158,
				"PIC-NA",
				87,85,108,
				255,255,255,
				"PIC-NA",
				51,
				0
			),
		},
	};
	
	/// <summary>
	/// Each constant equals its row index in datas times 7, plus its zero-based position in that
	/// row. For COLOR_CAMARO_1 that is 0*7+0 = 0, and datas[0][0] takes it as first argument, with
	/// ID 34001. These must stay const. The datas initializer runs before any static readonly field
	/// declared later in the text, so if these were static readonly fields, every record would
	/// receive 0.
	/// </summary>
	public const int COLOR_CAMARO_1 = 0;	
	/// <summary>
	/// Because these are const, each value is copied into calling code at compile time. Renumbering
	/// a constant therefore reaches a caller only once that caller is rebuilt. The record order in
	/// datas and these numbers must be changed together.
	/// </summary>
	public const int COLOR_CAMARO_2 = 1;	
	/// <summary>
	/// Within a row, the first three triples differ from record to record. A single record may
	/// still repeat one triple three times, as datas[0][2] does with 230,235,241.
	/// </summary>
	public const int COLOR_CAMARO_3 = 2;	
	public const int COLOR_CAMARO_4 = 3;	
	public const int COLOR_CAMARO_5 = 4;	
	/// <summary>
	/// datas[0][5] matches datas[0][1] in every argument except the first two (its constant, and
	/// 34006 against 34002). Code that matches records by content, rather than by constant or ID,
	/// cannot tell these two apart.
	/// </summary>
	public const int COLOR_CAMARO_6 = 5;	
	/// <summary>
	/// Each row has exactly one record whose last argument is 1 and one whose last argument is 5. A
	/// 1 is always preceded by 48 and a 5 by 49, as in this record's 48 and 1. Row 0 is the only
	/// row with no record whose second-to-last argument is 51.
	/// </summary>
	public const int COLOR_CAMARO_7 = 6;	
	/// <summary>
	/// Row 1 of datas takes 1 as its third argument and IDs 34008 to 34014, and all its records
	/// share the triples 49,53,65 and 255,255,255. Worked lookup: COLOR_TESLA_5 is 11, so 11 / 7 =
	/// 1 and 11 % 7 = 4, giving datas[1][4]. That record carries constant 11 and ID 34012.
	/// </summary>
	public const int COLOR_TESLA_1 = 7;	
	public const int COLOR_TESLA_2 = 8;	
	public const int COLOR_TESLA_3 = 9;	
	/// <summary>
	/// Every record whose fourth argument is 542, this one included, has the same three leading
	/// triples: 166,0,0 / 255,0,0 / 255,0,0. Fourth argument 547 does not keep to one set; see the
	/// PAGANI and LYKAN rows.
	/// </summary>
	public const int COLOR_TESLA_4 = 10;	
	public const int COLOR_TESLA_5 = 11;	
	public const int COLOR_TESLA_6 = 12;	
	public const int COLOR_TESLA_7 = 13;	
	/// <summary>
	/// Row 2 takes 2 as its third argument and IDs 34015 to 34021. Its records share 87,85,108 and
	/// 255,255,255, a pair that six later rows also use. Here the record ending in 5 comes first
	/// and the one ending in 1 second, so these flags have no fixed position within a row.
	/// </summary>
	public const int COLOR_PSCH911_1 = 14;	
	public const int COLOR_PSCH911_2 = 15;	
	public const int COLOR_PSCH911_3 = 16;	
	public const int COLOR_PSCH911_4 = 17;	
	public const int COLOR_PSCH911_5 = 18;	
	public const int COLOR_PSCH911_6 = 19;	
	public const int COLOR_PSCH911_7 = 20;	
	/// <summary>
	/// Row 3 takes 3 as its third argument and IDs 34022 to 34028. All seven of its records share
	/// the triples 105,105,105 and 255,255,255.
	/// </summary>
	public const int COLOR_AUDIR8_1 = 21;	
	public const int COLOR_AUDIR8_2 = 22;	
	public const int COLOR_AUDIR8_3 = 23;	
	public const int COLOR_AUDIR8_4 = 24;	
	public const int COLOR_AUDIR8_5 = 25;	
	public const int COLOR_AUDIR8_6 = 26;	
	public const int COLOR_AUDIR8_7 = 27;	
	/// <summary>
	/// Row 4 takes 5, not 4, as its third argument, so from here on that argument no longer always
	/// equals the row index. Code that needs it must read it from the record instead of deriving it
	/// from the constant. IDs run 34029 to 34035, and the shared triples are 66,75,84 and
	/// 255,255,255.
	/// </summary>
	public const int COLOR_MSRT_1 = 28;	
	public const int COLOR_MSRT_2 = 29;	
	public const int COLOR_MSRT_3 = 30;	
	public const int COLOR_MSRT_4 = 31;	
	public const int COLOR_MSRT_5 = 32;	
	public const int COLOR_MSRT_6 = 33;	
	public const int COLOR_MSRT_7 = 34;	
	/// <summary>
	/// Row 5 takes 4 as its third argument, the value the previous row skipped. IDs run 34036 to
	/// 34042, with shared triples 87,85,108 and 255,255,255.
	/// </summary>
	public const int COLOR_ASTNV8_1 = 35;	
	public const int COLOR_ASTNV8_2 = 36;	
	public const int COLOR_ASTNV8_3 = 37;	
	public const int COLOR_ASTNV8_4 = 38;	
	public const int COLOR_ASTNV8_5 = 39;	
	public const int COLOR_ASTNV8_6 = 40;	
	public const int COLOR_ASTNV8_7 = 41;	
	/// <summary>
	/// Row 6 takes 6 as its third argument, matching its row index again. IDs run 34043 to 34049,
	/// with shared triples 87,85,108 and 255,255,255.
	/// </summary>
	public const int COLOR_BENZSLS_1 = 42;	
	public const int COLOR_BENZSLS_2 = 43;	
	public const int COLOR_BENZSLS_3 = 44;	
	public const int COLOR_BENZSLS_4 = 45;	
	public const int COLOR_BENZSLS_5 = 46;	
	public const int COLOR_BENZSLS_6 = 47;	
	/// <summary>
	/// In every row but row 0, the seventh record (here datas[6][6]) is the one whose
	/// second-to-last argument is 51. No other position in any row uses 51.
	/// </summary>
	public const int COLOR_BENZSLS_7 = 48;	
	/// <summary>
	/// Rows 7, 8 and 9 take 8, 9 and 10 as their third argument, one above their row index. This
	/// row uses IDs 34050 to 34056 and the shared triples 87,85,108 and 255,255,255.
	/// </summary>
	public const int COLOR_LAMBO750_1 = 49;	
	public const int COLOR_LAMBO750_2 = 50;	
	public const int COLOR_LAMBO750_3 = 51;	
	public const int COLOR_LAMBO750_4 = 52;	
	public const int COLOR_LAMBO750_5 = 53;	
	public const int COLOR_LAMBO750_6 = 54;	
	public const int COLOR_LAMBO750_7 = 55;	
	/// <summary>
	/// Row 8 takes 9 as its third argument and IDs 34057 to 34063. Its shared triples are 0,0,0 and
	/// 82,75,70, one of only two rows whose second shared triple is not 255,255,255.
	/// </summary>
	public const int COLOR_MCLARENP1_1 = 56;	
	public const int COLOR_MCLARENP1_2 = 57;	
	public const int COLOR_MCLARENP1_3 = 58;	
	public const int COLOR_MCLARENP1_4 = 59;	
	public const int COLOR_MCLARENP1_5 = 60;	
	public const int COLOR_MCLARENP1_6 = 61;	
	public const int COLOR_MCLARENP1_7 = 62;	
	/// <summary>
	/// Row 9 takes 10 as its third argument and IDs 34064 to 34070. It shares 0,0,0 with the row
	/// before, but its other shared triple is 26,27,34.
	/// </summary>
	public const int COLOR_LAMBOVEN_1 = 63;	
	public const int COLOR_LAMBOVEN_2 = 64;	
	public const int COLOR_LAMBOVEN_3 = 65;	
	public const int COLOR_LAMBOVEN_4 = 66;	
	public const int COLOR_LAMBOVEN_5 = 67;	
	public const int COLOR_LAMBOVEN_6 = 68;	
	public const int COLOR_LAMBOVEN_7 = 69;	
	/// <summary>
	/// Row 10 takes 7 as its third argument, the value that rows 7 to 9 skipped. Across all 16
	/// rows, each value from 0 to 15 is therefore used by exactly one row. IDs run 34071 to 34077,
	/// with shared triples 57,68,88 and 255,255,255.
	/// </summary>
	public const int COLOR_FERRARILA_1 = 70;	
	public const int COLOR_FERRARILA_2 = 71;	
	public const int COLOR_FERRARILA_3 = 72;	
	public const int COLOR_FERRARILA_4 = 73;	
	public const int COLOR_FERRARILA_5 = 74;	
	public const int COLOR_FERRARILA_6 = 75;	
	public const int COLOR_FERRARILA_7 = 76;	
	/// <summary>
	/// Row 11 takes 11 as its third argument and IDs 34078 to 34084. Its first record has fourth
	/// argument 547 but three 70,135,255 triples, while the 547 records in rows 0, 4, 7, 9, 10 and
	/// 12 start with 253,200,102. So the fourth argument cannot be used to derive the triples.
	/// </summary>
	public const int COLOR_PAGANI_1 = 77;	
	public const int COLOR_PAGANI_2 = 78;	
	public const int COLOR_PAGANI_3 = 79;	
	public const int COLOR_PAGANI_4 = 80;	
	public const int COLOR_PAGANI_5 = 81;	
	public const int COLOR_PAGANI_6 = 82;	
	public const int COLOR_PAGANI_7 = 83;	
	/// <summary>
	/// Row 12 takes 12 as its third argument and IDs 34085 to 34091. All its records share the
	/// triples 110,110,126 and 255,255,255.
	/// </summary>
	public const int COLOR_KONEI_1 = 84;	
	public const int COLOR_KONEI_2 = 85;	
	public const int COLOR_KONEI_3 = 86;	
	public const int COLOR_KONEI_4 = 87;	
	public const int COLOR_KONEI_5 = 88;	
	public const int COLOR_KONEI_6 = 89;	
	public const int COLOR_KONEI_7 = 90;	
	/// <summary>
	/// Row 13 (third argument 13) lists its first three records in the order _3, _2, _1, then _4 to
	/// _7. Computing row = value / 7 and column = value % 7 finds the right record for every
	/// constant except this one and COLOR_BUGATTI_3. Here 91 gives datas[13][0], which holds
	/// constant 93 and ID 34094; this record sits at datas[13][2].
	/// </summary>
	public const int COLOR_BUGATTI_1 = 91;	
	public const int COLOR_BUGATTI_2 = 92;	
	/// <summary>
	/// This constant, 93, works out to column 2 by division, but its record is datas[13][0]. Each
	/// record still pairs its constant with constant plus 34001 as ID (93 with 34094), so searching
	/// a row by first argument finds it.
	/// </summary>
	public const int COLOR_BUGATTI_3 = 93;	
	public const int COLOR_BUGATTI_4 = 94;	
	public const int COLOR_BUGATTI_5 = 95;	
	public const int COLOR_BUGATTI_6 = 96;	
	public const int COLOR_BUGATTI_7 = 97;	
	/// <summary>
	/// Row 14 takes 14 as its third argument and IDs 34099 to 34105, with shared triples 25,25,25
	/// and 255,255,255. Its first record pairs 547 with 255,165,0 triples, unlike the other 547
	/// records.
	/// </summary>
	public const int COLOR_LYKAN_1 = 98;	
	public const int COLOR_LYKAN_2 = 99;	
	public const int COLOR_LYKAN_3 = 100;	
	public const int COLOR_LYKAN_4 = 101;	
	public const int COLOR_LYKAN_5 = 102;	
	public const int COLOR_LYKAN_6 = 103;	
	public const int COLOR_LYKAN_7 = 104;	
	/// <summary>
	/// Row 15 is the last row of datas. It takes 15 as its third argument and IDs 34106 to 34112,
	/// with shared triples 87,85,108 and 255,255,255.
	/// </summary>
	public const int COLOR_SHELBY_1 = 105;	
	public const int COLOR_SHELBY_2 = 106;	
	public const int COLOR_SHELBY_3 = 107;	
	public const int COLOR_SHELBY_4 = 108;	
	public const int COLOR_SHELBY_5 = 109;	
	public const int COLOR_SHELBY_6 = 110;	
	public const int COLOR_SHELBY_7 = 111;	
	/// <summary>
	/// 112 is both the record count (16 rows times 7) and one more than the largest constant, 111.
	/// Valid constants therefore lie in [0, _ID_MAX), and valid IDs in [34001, 34001 + _ID_MAX).
	/// Adding a row of seven means raising this by 7 alongside the new constants.
	/// </summary>
	public const int _ID_MAX = 112;	//最大ID


}

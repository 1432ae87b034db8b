/// <summary>
/// Holds a fixed catalogue of 77 shop goods in a static array, where each integer constant is both
/// a good's identifier and its index into datas. The static constructor builds every ShopInfo row
/// once, in the same order as the constants, so datas[GOOD_TESLA], which is datas[7], is the row
/// whose first argument is GOOD_TESLA and whose second is 40008. Rows are grouped by the string in
/// their fourth argument. Several rows pass other GOOD_ constants as plain integer values, so the
/// constants and the table must change together.
/// </summary>
public class ShopInfoData
{
    /// <summary>
    /// Values 0 to 76 run without gaps, and each must equal the position of its row in datas;
    /// inserting a constant in the middle shifts every later value and must be matched by inserting
    /// the row at the same place. Values 0 to 2 index the rows whose fourth argument is
    /// "SHOP_COIN".
    /// </summary>
    public const int GOOD_COIN_1 = 0;
    public const int GOOD_COIN_2 = 1;
    public const int GOOD_COIN_3 = 2;
    /// <summary>
    /// Values 3 to 5 index the "SHOP_N2O" rows. Two of those rows pass GOOD_TRY_LAMBO750 and
    /// GOOD_GIFT_3 as their eleventh argument, which the compiler replaces with 30 and 75, so
    /// renumbering those goods also changes these rows.
    /// </summary>
    public const int GOOD_N2O_1 = 3;
    public const int GOOD_N2O_2 = 4;
    public const int GOOD_N2O_3 = 5;
    /// <summary>
    /// Values 6 to 21 index the sixteen "SHOP_CAR" rows. The eleventh argument of these rows counts
    /// 0 to 15 in order. From GOOD_LAMBOVEN on, that argument is written as GOOD_ASTNV8 through
    /// GOOD_MCLARENP1, whose values 10 to 15 continue the count, so moving any of those six
    /// constants breaks the sequence.
    /// </summary>
    public const int GOOD_CAMARO = 6;
    public const int GOOD_TESLA = 7;
    public const int GOOD_PSCH911 = 8;
    public const int GOOD_AUDIR8 = 9;
    public const int GOOD_ASTNV8 = 10;
    public const int GOOD_MSRT = 11;
    public const int GOOD_BENZSLS = 12;
    public const int GOOD_FERRARILA = 13;
    public const int GOOD_LAMBO750 = 14;
    public const int GOOD_MCLARENP1 = 15;
    public const int GOOD_LAMBOVEN = 16;
    public const int GOOD_PAGANI = 17;
    public const int GOOD_KONEI = 18;
    public const int GOOD_BUGATTI = 19;
    public const int GOOD_LYKAN = 20;
    public const int GOOD_SHELBY = 21;
    /// <summary>
    /// Values 22 to 37 index the "SHOP_TRYCAR" rows, one per car in the same order as 6 to 21, so
    /// each GOOD_TRY_ value equals the matching car value plus 16; for example GOOD_TRY_TESLA is 7
    /// + 16 = 23. Their eleventh argument repeats the 0 to 15 count of the car rows, using the same
    /// six car constants.
    /// </summary>
    public const int GOOD_TRY_CAMARO = 22;
    public const int GOOD_TRY_TESLA = 23;
    public const int GOOD_TRY_PSCH911 = 24;
    public const int GOOD_TRY_AUDIR8 = 25;
    public const int GOOD_TRY_ASTNV8 = 26;
    public const int GOOD_TRY_MSRT = 27;
    public const int GOOD_TRY_BENZSLS = 28;
    public const int GOOD_TRY_FERRARILA = 29;
    public const int GOOD_TRY_LAMBO750 = 30;
    public const int GOOD_TRY_MCLARENP1 = 31;
    public const int GOOD_TRY_LAMBOVEN = 32;
    public const int GOOD_TRY_PAGANI = 33;
    public const int GOOD_TRY_KONEI = 34;
    public const int GOOD_TRY_BUGATTI = 35;
    public const int GOOD_TRY_LYKAN = 36;
    public const int GOOD_TRY_SHELBY = 37;
    /// <summary>
    /// Values 38 to 46 index the "SHOP_URD" rows. GOOD_RUD_0 belongs to this group by position and
    /// by its "SHOP_URD" row, and it is the only one of them that passes 0 as its eighth argument.
    /// </summary>
    public const int GOOD_RUD_0 = 38;
    public const int GOOD_URD_S13 = 39;
    public const int GOOD_URD_S45 = 40;
    public const int GOOD_URD_A13 = 41;
    public const int GOOD_URD_A45 = 42;
    public const int GOOD_URD_B13 = 43;
    public const int GOOD_URD_B45 = 44;
    public const int GOOD_URD_C13 = 45;
    public const int GOOD_URD_C45 = 46;
    /// <summary>
    /// Values 47 to 52 index the "SHOP_PNT" rows. GOOD_PNT_ALL differs from the other five in its
    /// third argument (483 rather than 479) and in passing 0 as its seventh.
    /// </summary>
    public const int GOOD_PNT_0 = 47;
    public const int GOOD_PNT_1 = 48;
    public const int GOOD_PNT_2 = 49;
    public const int GOOD_PNT_3 = 50;
    public const int GOOD_PNT_4 = 51;
    public const int GOOD_PNT_ALL = 52;
    /// <summary>
    /// Values 53 to 62 index the "SHOP_CPT" rows, which pass 0 as their sixth argument.
    /// GOOD_CPT_EXAM is the last of them and, like GOOD_CPT_1, passes 0 as its eighth argument.
    /// </summary>
    public const int GOOD_CPT_1 = 53;
    public const int GOOD_CPT_2 = 54;
    public const int GOOD_CPT_3 = 55;
    public const int GOOD_CPT_4 = 56;
    public const int GOOD_CPT_5 = 57;
    public const int GOOD_CPT_6 = 58;
    public const int GOOD_CPT_7 = 59;
    public const int GOOD_CPT_8 = 60;
    public const int GOOD_CPT_9 = 61;
    public const int GOOD_CPT_EXAM = 62;
    /// <summary>
    /// Values 63 to 72 index the "SHOP_TKT" rows. GOOD_TKT_FREE passes 495 as its third argument
    /// instead of the 491 shared by the nine rank rows, and 0 as its eighth.
    /// </summary>
    public const int GOOD_TKT_RANK1 = 63;
    public const int GOOD_TKT_RANK2 = 64;
    public const int GOOD_TKT_RANK3 = 65;
    public const int GOOD_TKT_RANK4 = 66;
    public const int GOOD_TKT_RANK5 = 67;
    public const int GOOD_TKT_RANK6 = 68;
    public const int GOOD_TKT_RANK7 = 69;
    public const int GOOD_TKT_RANK8 = 70;
    public const int GOOD_TKT_RANK9 = 71;
    public const int GOOD_TKT_FREE = 72;
    /// <summary>
    /// Values 73 to 75 index the "SHOP_GIFT" rows, the only rows that pass non-null values in the
    /// twelfth to fifteenth arguments. GOOD_GIFT_1 passes GOOD_LYKAN (20) and GOOD_GIFT_2 passes
    /// GOOD_PNT_3 (50) as their thirteenth argument. GOOD_GIFT_3 passes GOOD_MCLARENP1 (15) as its
    /// fifteenth.
    /// </summary>
    public const int GOOD_GIFT_1 = 73;
    public const int GOOD_GIFT_2 = 74;
    public const int GOOD_GIFT_3 = 75;
    /// <summary>
    /// GOOD_COIN_4 comes after the gift goods rather than beside the other coin goods, so its row
    /// is the last in datas. That row uses "SHOP_HIDE" as its fourth argument while sharing 450,
    /// 451, 452 and 453 with the coin rows.
    /// </summary>
    public const int GOOD_COIN_4 = 76;

    /// <summary>
    /// Length of datas, one past the highest index. The array creation uses it as an explicit size,
    /// so the compiler rejects the initializer unless it lists exactly 77 rows. Adding a good means
    /// a new constant, a larger value here and a row at the matching position.
    /// </summary>
    public const int _ID_MAX = 77;

    /// <summary>
    /// Lookup table indexed by the GOOD_ constants. Valid indices are 0 to _ID_MAX - 1, and any
    /// other index throws IndexOutOfRangeException.
    /// </summary>
    public static ShopInfo[] datas;

    /// <summary>
    /// Runs once, before datas is first read or an instance is created. Reading only the const
    /// fields does not trigger it, because constant values are compiled into the code that uses
    /// them.
    /// </summary>
    static ShopInfoData()
    {
        // The second argument is not in index order: GOOD_ASTNV8 has 40012 while GOOD_MSRT has
        // 40011, and GOOD_GIFT_3 has 40077 while GOOD_COIN_4 has 40076. A row can therefore be
        // found by its position, but its position cannot be worked out from that number. The
        // column list below names nineteen fields, matching the nineteen arguments of each row.
        // Nulls appear only in arguments nine, twelve to fifteen and seventeen, so those
        // constructor parameters must accept null.
        datas = new ShopInfo[_ID_MAX] {

		// name, File_id, const_id, function_module, publish_type, max_num, is_loc_money, money, price0, price0_type, coin_num, contribution_1, contribution_2, contribution_3, explain_id, explain, star_1, exlain_icon, explain_3,
		new ShopInfo( 	GOOD_COIN_1,40001,450,	"SHOP_COIN","All",	1,	0,	99,	null,	1,	50000,	null,	null,	null,	null,	451,	null,	452,	453		),
		new ShopInfo( 	GOOD_COIN_2,40002,450,	"SHOP_COIN","All",	1,	0,	199,	8f,	1,	125000,	null,	null,	null,	null,	451,	null,	452,	453		),
		new ShopInfo( 	GOOD_COIN_3,40003,450,	"SHOP_COIN","All",	1,	0,	299,	6f,	1,	250000,	null,	null,	null,	null,	451,	null,	452,	453		),
		new ShopInfo( 	GOOD_N2O_1,40004,454,	"SHOP_N2O","All",	1,	0,	99,	null,	3,	GOOD_TRY_LAMBO750,	null,	null,	null,	null,	455,	null,	456,	457		),
		new ShopInfo( 	GOOD_N2O_2,40005,454,	"SHOP_N2O","All",	1,	0,	199,	8f,	3,	GOOD_GIFT_3,	null,	null,	null,	null,	455,	null,	456,	457		),
		new ShopInfo( 	GOOD_N2O_3,40006,454,	"SHOP_N2O","All",	1,	0,	299,	6f,	3,	150,	null,	null,	null,	null,	455,	null,	456,	457		),
		new ShopInfo( 	GOOD_CAMARO,40007,458,	"SHOP_CAR","All",	0,	1,	0,	null,	1,	0,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_TESLA,40008,458,	"SHOP_CAR","All",	0,	1,	28000,	null,	2,	1,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_PSCH911,40009,458,	"SHOP_CAR","All",	0,	0,	99,	null,	2,	2,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_AUDIR8,40010,458,	"SHOP_CAR","All",	0,	1,	98000,	null,	2,	3,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_ASTNV8,40012,458,	"SHOP_CAR","All",	0,	0,	199,	null,	2,	4,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_MSRT,40011,458,	"SHOP_CAR","All",	0,	1,	190000,	null,	2,	5,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_BENZSLS,40013,458,	"SHOP_CAR","All",	0,	1,	210000,	null,	2,	6,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_FERRARILA,40017,458,	"SHOP_CAR","All",	0,	0,	299,	null,	2,	7,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_LAMBO750,40014,458,	"SHOP_CAR","All",	0,	1,	250000,	null,	2,	8,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_MCLARENP1,40015,458,	"SHOP_CAR","All",	0,	1,	280000,	null,	2,	9,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_LAMBOVEN,40016,458,	"SHOP_CAR","All",	0,	0,	399,	null,	2,	GOOD_ASTNV8,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_PAGANI,40018,458,	"SHOP_CAR","All",	0,	0,	499,	null,	2,	GOOD_MSRT,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_KONEI,40019,458,	"SHOP_CAR","All",	0,	0,	599,	null,	2,	GOOD_BENZSLS,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_BUGATTI,40020,458,	"SHOP_CAR","All",	0,	1,	780000,	null,	2,	GOOD_FERRARILA,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_LYKAN,40021,458,	"SHOP_CAR","All",	0,	0,	799,	null,	2,	GOOD_LAMBO750,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_SHELBY,40022,458,	"SHOP_CAR","All",	0,	0,	999,	null,	2,	GOOD_MCLARENP1,	null,	null,	null,	null,	459,	null,	460,	461		),
		new ShopInfo( 	GOOD_TRY_CAMARO,40023,462,	"SHOP_TRYCAR","All",	1,	1,	0,	null,	2,	0,	null,	null,	null,	null,	463,	null,	464,	465		),
		new ShopInfo( 	GOOD_TRY_TESLA,40024,462,	"SHOP_TRYCAR","All",	1,	1,	4000,	null,	2,	1,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_PSCH911,40025,462,	"SHOP_TRYCAR","All",	1,	1,	6000,	null,	2,	2,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_AUDIR8,40026,462,	"SHOP_TRYCAR","All",	1,	1,	8000,	null,	2,	3,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_ASTNV8,40028,462,	"SHOP_TRYCAR","All",	1,	1,	8000,	null,	2,	4,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_MSRT,40027,462,	"SHOP_TRYCAR","All",	1,	1,	8000,	null,	2,	5,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_BENZSLS,40029,462,	"SHOP_TRYCAR","All",	1,	1,	18000,	null,	2,	6,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_FERRARILA,40033,462,	"SHOP_TRYCAR","All",	1,	1,	18000,	null,	2,	7,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_LAMBO750,40030,462,	"SHOP_TRYCAR","All",	1,	1,	18000,	null,	2,	8,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_MCLARENP1,40031,462,	"SHOP_TRYCAR","All",	1,	1,	18000,	null,	2,	9,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_LAMBOVEN,40032,462,	"SHOP_TRYCAR","All",	1,	1,	18000,	null,	2,	GOOD_ASTNV8,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_PAGANI,40034,462,	"SHOP_TRYCAR","All",	1,	1,	28000,	null,	2,	GOOD_MSRT,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_KONEI,40035,462,	"SHOP_TRYCAR","All",	1,	1,	28000,	null,	2,	GOOD_BENZSLS,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_BUGATTI,40036,462,	"SHOP_TRYCAR","All",	1,	1,	28000,	null,	2,	GOOD_FERRARILA,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_LYKAN,40037,462,	"SHOP_TRYCAR","All",	1,	1,	28000,	null,	2,	GOOD_LAMBO750,	null,	null,	null,	null,	463,	null,	464,	465			),
		new ShopInfo( 	GOOD_TRY_SHELBY,40038,462,	"SHOP_TRYCAR","All",	1,	1,	28000,	null,	2,	GOOD_MCLARENP1,	null,	null,	null,	null,	463,	null,	464,	465			),

		new ShopInfo( 	GOOD_RUD_0,			40039,	467,	"SHOP_URD",	"All",	1,	1,	0,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),
		new ShopInfo( 	GOOD_URD_S13,			40040,	467,	"SHOP_URD",	"All",	1,	1,	4900,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),
		new ShopInfo( 	GOOD_URD_S45,			40041,	467,	"SHOP_URD",	"All",	1,	1,	9000,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),
		new ShopInfo( 	GOOD_URD_A13,			40042,	467,	"SHOP_URD",	"All",	1,	1,	2900,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),
		new ShopInfo( 	GOOD_URD_A45,			40043,	467,	"SHOP_URD",	"All",	1,	1,	4900,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),
		new ShopInfo( 	GOOD_URD_B13,			40044,	467,	"SHOP_URD",	"All",	1,	1,	900,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),
		new ShopInfo( 	GOOD_URD_B45,			40045,	467,	"SHOP_URD",	"All",	1,	1,	1800,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),
		new ShopInfo( 	GOOD_URD_C13,			40046,	467,	"SHOP_URD",	"All",	1,	1,	400,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),
		new ShopInfo( 	GOOD_URD_C45,			40047,	467,	"SHOP_URD",	"All",	1,	1,	900,	null,	5,	1,	null,	null,	null,	null,	468,	null,	469,	470		),

		new ShopInfo( 	GOOD_PNT_0,			40048,	479,	"SHOP_PNT",	"All",	1,	1,	0,	null,	4,	1,	null,	null,	null,	null,	480,	null,	481,	482		),
		new ShopInfo( 	GOOD_PNT_1,			40049,	479,	"SHOP_PNT",	"All",	1,	1,	19000,	null,	4,	1,	null,	null,	null,	null,	480,	null,	481,	482		),
		new ShopInfo( 	GOOD_PNT_2,			40050,	479,	"SHOP_PNT",	"All",	1,	1,	12000,	null,	4,	1,	null,	null,	null,	null,	480,	null,	481,	482		),
		new ShopInfo( 	GOOD_PNT_3,			40051,	479,	"SHOP_PNT",	"All",	1,	1,	33000,	null,	4,	1,	null,	null,	null,	null,	480,	null,	481,	482		),
		new ShopInfo( 	GOOD_PNT_4,			40052,	479,	"SHOP_PNT",	"All",	1,	1,	68000,	null,	4,	1,	null,	null,	null,	null,	480,	null,	481,	482		),
		new ShopInfo( 	GOOD_PNT_ALL,			40053,	483,	"SHOP_PNT",	"All",	1,	0,	299,	null,	4,	1,	null,	null,	null,	null,	484,	null,	485,	486		),

		new ShopInfo( 	GOOD_CPT_1,			40054,	487,	"SHOP_CPT",	"All",	0,	1,	0,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_2,			40055,	487,	"SHOP_CPT",	"All",	0,	1,	8000,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_3,			40056,	487,	"SHOP_CPT",	"All",	0,	1,	8000,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_4,			40057,	487,	"SHOP_CPT",	"All",	0,	1,	18000,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_5,			40058,	487,	"SHOP_CPT",	"All",	0,	1,	18000,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_6,			40059,	487,	"SHOP_CPT",	"All",	0,	1,	28000,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_7,			40060,	487,	"SHOP_CPT",	"All",	0,	1,	28000,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_8,			40061,	487,	"SHOP_CPT",	"All",	0,	1,	38000,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_9,			40062,	487,	"SHOP_CPT",	"All",	0,	1,	38000,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),
		new ShopInfo( 	GOOD_CPT_EXAM,			40063,	487,	"SHOP_CPT",	"All",	0,	1,	0,	null,	6,	1,	null,	null,	null,	null,	488,	null,	489,	490		),

		new ShopInfo( 	GOOD_TKT_RANK1,			40064,	491,	"SHOP_TKT",	"All",	1,	1,	2800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_RANK2,			40065,	491,	"SHOP_TKT",	"All",	1,	1,	2800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_RANK3,			40066,	491,	"SHOP_TKT",	"All",	1,	1,	3800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_RANK4,			40067,	491,	"SHOP_TKT",	"All",	1,	1,	3800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_RANK5,			40068,	491,	"SHOP_TKT",	"All",	1,	1,	4800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_RANK6,			40069,	491,	"SHOP_TKT",	"All",	1,	1,	4800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_RANK7,			40070,	491,	"SHOP_TKT",	"All",	1,	1,	4800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_RANK8,			40071,	491,	"SHOP_TKT",	"All",	1,	1,	4800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_RANK9,			40072,	491,	"SHOP_TKT",	"All",	1,	1,	4800,	null,	7,	1,	null,	null,	null,	null,	492,	null,	493,	494		),
		new ShopInfo( 	GOOD_TKT_FREE,			40073,	495,	"SHOP_TKT",	"All",	1,	1,	0,	null,	7,	1,	null,	null,	null,	null,	495,	null,	495,	516		),


		new ShopInfo( 	GOOD_GIFT_1,			40074,	507,	"SHOP_GIFT",	"All",	0,	0,	299,	4f,	1,	50000,	3,	GOOD_LYKAN,	null,	null,	509,	null,	495,	516		),
		new ShopInfo( 	GOOD_GIFT_2,			40075,	508,	"SHOP_GIFT",	"All",	1,	0,	199,	5f,	1,	200000,	3,	GOOD_PNT_3,	null,	null,	510,	null,	495,	516		),
		new ShopInfo( 	GOOD_GIFT_3,			40077,	528,	"SHOP_GIFT",	"All",	0,	0,	1499,	3f,	2,	800000,	2,	100,	2,	GOOD_MCLARENP1,	529,	null,	495,	530		),

		new ShopInfo( 	GOOD_COIN_4,			40076,	450,	"SHOP_HIDE",	"All",	1,	0,	299,	6f,	1,	500000,	null,	null,	null,	null,	451,	null,	452,	453		),



    };
    }
}

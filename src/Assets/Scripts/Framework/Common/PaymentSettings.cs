/*
 * Holds product code tables for in-app purchases, one per channel, plus a two-way map between
 * BuyFlag values and PayPointNum values. Table entries are ordered to line up with PayPointNum,
 * e.g. PayPointInfo_IN row 7 is Porsche911 and CAR_PSCH911 is 7. The string NA fills positions
 * where a table has no code. GetPayPointFromBuyID turns a BuyFlag value into that position, and
 * GetBuyIDFromPayPoint turns it back, both by scanning BuyIDsToPayPoint. The tables differ in
 * length and shape, so a position valid in one table can be out of range in another.
 */
using System;

public class PaymentSettings
{
    /// <summary>
    /// Marks a position with no product code in a table. It is a real string, so callers reading a
    /// table must compare against NA rather than test for null or empty.
    /// </summary>
    public const string NA = "NA";

    /// <summary>
    /// 25 entries, covering PayPointNum 0 to 24. NA sits at COIN_HIDE (3) and at other positions
    /// with no code here, such as 9, 11 and 24.
    /// </summary>
    public static String[] PayPointInfo_GP = 
    {
        "com.racing.car.crash.turbo.coins1",
        "com.racing.car.crash.turbo.coins2",
        "com.racing.car.crash.turbo.coins3",
        NA,
        "com.racing.car.crash.turbo.nitr1",
        "com.racing.car.crash.turbo.nitr2",
        "com.racing.car.crash.turbo.nitr3",
        "com.racing.car.crash.turbo.911",
        "com.racing.car.crash.turbo.v8",
        NA,
        "com.racing.car.crash.turbo.ferrari",
        NA,
        NA,
        "com.racing.car.crash.turbo.veneno",
        "com.racing.car.crash.turbo.huayra",
        "com.racing.car.crash.turbo.agera",
        NA,
        NA,
        NA,
        "com.racing.car.crash.turbo.paints",
        "com.racing.car.crash.turbo.lycan",
        "com.racing.car.crash.turbo.ssc",
        "com.racing.car.crash.turbo.gift1",
        "com.racing.car.crash.turbo.gift2",
        NA
    };

    /// <summary>
    /// 24 entries, covering PayPointNum 0 to 23. Codes run in sequence at positions 0 to 2 and 4 to
    /// 15, and positions 16 to 23 are NA.
    /// </summary>
    public static String[] PayPointInfo_MM = 
    {
        "30000928619601",
        "30000928619602",
        "30000928619603",
        NA,
        "30000928619604",
        "30000928619605",
        "30000928619606",
        "30000928619607",
        "30000928619608",
        "30000928619609",
        "30000928619610",
        "30000928619611",
        "30000928619612",
        "30000928619613",
        "30000928619614",
        "30000928619615",
        NA,
        NA,
        NA,
        NA,
        NA,
        NA,
        NA,
        NA
    };

  /// <summary>
  /// A 24-by-1 two-dimensional array, so a lookup needs both indices, e.g. PayPointInfo_CU[2, 0] is
  /// "003". Positions 2 and 3 hold the same code, and positions 20 and 21 are NA.
  /// </summary>
  public static String[,] PayPointInfo_CU = 
    {
        { "001" }, 
        { "002" }, 
        { "003" },
        { "003" },

        { "004" }, 
        { "005" }, 
        { "006" }, 

        { "007" }, 
        { "008" }, 
        { "009" }, 
        { "010" }, 
        { "011" }, 
        { "012" }, 
        { "013" }, 
        { "014" }, 
        { "015" }, 
 
        { "016" }, 
        { "017" }, 
        { "018" }, 
        { "019" }, 
        { NA }, 
        { NA }, 

        { "023" }, 
        { "024" }, 
    };

    /// <summary>
    /// One-dimensional counterpart of the CU layout: 24 entries, with the same repeated code at 2
    /// and 3 and NA at 20 and 21.
    /// </summary>
    public static String[] PayPointInfo_CT = 
    {
        "TOOL1", 
        "TOOL2", 
        "TOOL3",
        "TOOL3",
        "TOOL4", 
        "TOOL5", 
        "TOOL6", 

        "TOOL7", 
        "TOOL8", 
        "TOOL9", 
        "TOOL10", 
        "TOOL11", 
        "TOOL12", 
        "TOOL13", 
        "TOOL14", 
        "TOOL15", 
 
        "TOOL16", 
        "TOOL17", 
        "TOOL18", 
        "TOOL19", 
        NA, 
        NA, 
        "TOOL23", 
        "TOOL24",
    }; 

  
    /// <summary>
    /// 24 rows of two columns. The first column is "true" in every row, and the second repeats the
    /// CU codes position for position, so [i, 1] equals PayPointInfo_CU[i, 0] for each i.
    /// </summary>
    public static String[,] PayPointInfo_CM = 
    {   
        { "true", "001" }, 
        { "true", "002" }, 
        { "true", "003" },
        { "true", "003" },

        { "true", "004" }, 
        { "true", "005" }, 
        { "true", "006" }, 

        { "true", "007" }, 
        { "true", "008" }, 
        { "true", "009" }, 
        { "true", "010" }, 
        { "true", "011" }, 
        { "true", "012" }, 
        { "true", "013" }, 
        { "true", "014" }, 
        { "true", "015" }, 

        { "true", "016" }, 
        { "true", "017" }, 
        { "true", "018" }, 
        { "true", "019" }, 
        { "true", NA },
        { "true", NA },
        { "true", "023" }, 
        { "true", "024" }, 
    };

  /// <summary>
  /// 25 rows of four columns: an id, a display name, two amounts joined by '&amp;', and a
  /// description. Row order follows PayPointNum rather than id order, e.g. row 19 (PAINT_ALL) has
  /// id 5019 but row 24 (CAR_BUGGATI) has id 5016. Rows 3 and 16 to 18 are all NA.
  /// </summary>
  public static String[,] PayPointInfo_IN = 
    {
          {"5001", "40000 Coins", "0.6&0.6", "$0.6 to buy 40000 Coins", },
          {"5002", "200000 Coins", "2.4&2.4", "$2.4 to buy 200000 Coins", },
          {"5003", "1000000 Coins", "9.0&9.0", "$9.0 to buy 1000000 Coins", },
          { NA, NA, NA, NA, },
          {"5004", "10 N2Os", "0.3&0.3", "$0.3 to buy 10 N2Os", },
          {"5005", "50 N2Os", "1.2&1.2", "$1.2 to buy 50 N2Os", },
          {"5006", "500 N2Os", "9.0&9.0", "$9.0 to buy 500 N2Os", },          
          {"5007", "Porsche911", "1.2&1.2", "$1.2 to buy Porsche911", },          
          {"5008", "Aston V8", "1.8&1.8", "$1.8 to buy Aston V8", },          
          {"5009", "Maserati", "2.2&2.2", "$2.2 to buy Maserati", },          
          {"5010", "LaFerrari", "2.8&2.8", "$2.8 to buy LaFerrari", },          
          {"5011", "Lambo750", "3.0&3.0", "$3 to buy Lambo750", },          
          {"5012", "McLaren P1", "3.4&3.4", "$3.4 to buy McLaren P1", },
          {"5013", "Lambo Poison", "3.6&3.6", "$3.6 to buy Lambo Poison", },
          {"5014", "Pagani", "4.0&4.0", "$4 to buy Pagani", },
          {"5015", "Koenigsegg", "5.0&5.0", "$5 to buy Koenigsegg", },
          { NA, NA, NA, NA, },
          { NA, NA, NA, NA, },
          { NA, NA, NA, NA, },
          {"5019", "All Paints", "3.0&3.0", "$3 to buy All Paints", },
          {"5017", "Lycan", "7.0&7.0", "$7 to buy Lycan", },
          {"5018", "Silbert SSC", "9.0&9.0", "$9 to buy Silbert SSC", },
          {"5020", "Gift", "3.0&3.0", "$3 to buy Gift", },
          {"5021", "Achievement Gift", "1.8&1.8", "$1.8 to buy Achievement Gift", },
          {"5016", "Buggati Veyron", "6.0&6.0", "$6 to buy Buggati Veyron", },          
    };

  



    /// <summary>
    /// 24 rows of two columns. The second column joins QihooConstant.APPID, an underscore and a
    /// number, so row 0 holds "01" and APPID + "_10219". NA fills both columns at positions 3, 8,
    /// 12, 14, 20 and 21.
    /// </summary>
    public static String[,] PayPointInfo_QH = 
    {
        {"01", QihooConstant.APPID + "_" + "10219"}, 
        {"16", QihooConstant.APPID + "_" + "10239"}, 
        {"17", QihooConstant.APPID + "_" + "10240"},
        {NA, NA}, 

        {"04", QihooConstant.APPID + "_" + "10222"}, 
        {"18", QihooConstant.APPID + "_" + "10241"}, 
        {"19", QihooConstant.APPID + "_" + "10242"}, 
        {"12", QihooConstant.APPID + "_" + "10230"}, 
        {NA, NA}, 
        {"13", QihooConstant.APPID + "_" + "10231"},
        {"14", QihooConstant.APPID + "_" + "10232"},
        {"21", QihooConstant.APPID + "_" + "10248"}, 
        {NA, NA}, 
        {"22", QihooConstant.APPID + "_" + "10249"}, 
        {NA, NA}, 

        {"15", QihooConstant.APPID + "_" + "10233"}, 
        {"07", QihooConstant.APPID + "_" + "10225"}, 
        {"08", QihooConstant.APPID + "_" + "10226"}, 
        {"09", QihooConstant.APPID + "_" + "10227"}, 
        {"20", QihooConstant.APPID + "_" + "10243"}, 
        {NA, NA}, 
        {NA, NA}, 
        {"010", QihooConstant.APPID + "_" + "10228"},

        {"11", QihooConstant.APPID + "_" + "10229"},
    };

  /// <summary>
  /// 24 entries covering PayPointNum 0 to 23, with NA at positions 3 and 14.
  /// </summary>
  public static String[] PayPointInfo_XM = 
    {
     
        "com.elmetor.d2.c01",
        "com.elmetor.d2.c02",
        "com.elmetor.d2.c03",
        NA,
        "com.elmetor.d2.n01",
        "com.elmetor.d2.n02",
        "com.elmetor.d2.n03",
        "com.elmetor.d2.v01",
        "com.elmetor.d2.v02",
        "com.elmetor.d2.v03",
        "com.elmetor.d2.v04",
        "com.elmetor.d2.v05",
        "com.elmetor.d2.v06",
        "com.elmetor.d2.v07",
        NA,
        "com.elmetor.d2.v08",
        "com.elmetor.d2.p01",
        "com.elmetor.d2.p02",
        "com.elmetor.d2.p03",
        "com.elmetor.d2.p04",
        "com.elmetor.d2.v09",
        "com.elmetor.d2.v10",
        "com.elmetor.d2.g01",
        "com.elmetor.d2.g02",
    };

    /// <summary>
    /// 19 entries and no NA, so any position from 19 upward is out of range here. Entries 12 to 18
    /// repeat the codes at 0 to 6.
    /// </summary>
    public static String[] PayPointInfo_ZYF =
    {
        "30000900575901",
        "30000900575902",
        "30000900575903",
        "30000900575904",
        "30000900575905",
        "30000900575906",
        "30000900575907",
        "30000900575908",
        "30000900575909",
        "30000900575910",
        "30000900575911",
        "30000900575912",
        "30000900575901",
        "30000900575902",
        "30000900575903",
        "30000900575904",
        "30000900575905",
        "30000900575906",
        "30000900575907",
    };

    /// <summary>
    /// 24 entries covering PayPointNum 0 to 23, with NA only at COIN_HIDE (3).
    /// </summary>
    public static String[] PayPointInfo_APPSTORE = 
    {  
        "com.elmetor.d2.coin1",
        "com.elmetor.d2.coin2", 
        "com.elmetor.d2.coin3",
        NA, 
        "com.elmetor.d2.n2o1",
        "com.elmetor.d2.n2o2", 
        "com.elmetor.d2.n2o3", 
        
        "com.elmetor.d2.psch911",
        "com.elmetor.d2.astnv8", 
        "com.elmetor.d2.msrt", 
        "com.elmetor.d2.ferrarila", 
        "com.elmetor.d2.lambo750", 
        "com.elmetor.d2.mclarenp1", 
        "com.elmetor.d2.lamboven",
        "com.elmetor.d2.pagani",
        "com.elmetor.d2.konei",
        "com.elmetor.d2.pnt2",
        "com.elmetor.d2.pnt3",
        "com.elmetor.d2.pnt4", 
        "com.elmetor.d2.pntall", 
        "com.elmetor.d2.lykan", 
        "com.elmetor.d2.shelby", 
        "com.elmetor.d2.gift1", 
        "com.elmetor.d2.gift2", 
    };

    /// <summary>
    /// Values run from 0 to 24 without gaps, so a value can index a table directly where the table
    /// is long enough. Only PayPointInfo_GP and PayPointInfo_IN reach 24.
    /// </summary>
    public enum PayPointNum
    {
        COIN_4 = 0,
        COIN_20 = 1,
        COIN_50 = 2,
        COIN_HIDE = 3,
        N2O_10 = 4,
        N2O_50 = 5,
        N2O_150 = 6,
        CAR_PSCH911 = 7,
        CAR_ASTNV8 = 8,
        CAR_MSRT = 9,
        CAR_FERRARILA = 10,
        CAR_LAMBO750 = 11,
        CAR_MCLARENP1 = 12,
        CAR_LAMBOVEN = 13,
        CAR_PAGANI = 14,
        CAR_KONEI = 15,
        PAINT_CLASSIC = 16,
        PAINT_PRECIOUS = 17,
        PAINT_HONOURABLE = 18,
        PAINT_ALL = 19,
        CAR_LYKAN = 20,
        CAR_SHELBY = 21,
        GIFT_1 = 22,
        GIFT_2 = 23,
        CAR_BUGGATI = 24,
    }
    /// <summary>
    /// Rows of {BuyFlag value, PayPointNum value}. Each PayPointNum value from 0 to 24 appears
    /// exactly once in the second column. Both lookups scan top to bottom and stop at the first
    /// match, so if two rows shared a BuyFlag value only the earlier one would be found.
    /// </summary>
    private static readonly int[,] BuyIDsToPayPoint =
    {   
        {(int)BuyFlag.BUY_COIN_4, (int)PayPointNum.COIN_4},
        {(int)BuyFlag.BUY_COIN_20, (int)PayPointNum.COIN_20},
        {(int)BuyFlag.BUY_COIN_50, (int)PayPointNum.COIN_50},
        {(int)BuyFlag.BUY_COIN_HIDE, (int)PayPointNum.COIN_HIDE},
        {(int)BuyFlag.BUY_N2O_10, (int)PayPointNum.N2O_10},
        {(int)BuyFlag.BUY_N2O_50, (int)PayPointNum.N2O_50},
        {(int)BuyFlag.BUY_N2O_150, (int)PayPointNum.N2O_150},
        {(int)BuyFlag.BUY_PSC_911, (int)PayPointNum.CAR_PSCH911},
        {(int)BuyFlag.BUY_ASC_V8, (int)PayPointNum.CAR_ASTNV8},
        {(int)BuyFlag.BUY_M_SRT, (int)PayPointNum.CAR_MSRT},
        {(int)BuyFlag.BUY_F_LF, (int)PayPointNum.CAR_FERRARILA},
        {(int)BuyFlag.BUY_L_750, (int)PayPointNum.CAR_LAMBO750},
        {(int)BuyFlag.BUY_MC_P1, (int)PayPointNum.CAR_MCLARENP1},
        {(int)BuyFlag.BUY_L_VEN, (int)PayPointNum.CAR_LAMBOVEN},
        {(int)BuyFlag.BUY_H_PG, (int)PayPointNum.CAR_PAGANI},
        {(int)BuyFlag.BUY_H_KE, (int)PayPointNum.CAR_KONEI},
        {(int)BuyFlag.BUY_PAINT_2, (int)PayPointNum.PAINT_CLASSIC},
        {(int)BuyFlag.BUY_PAINT_3, (int)PayPointNum.PAINT_PRECIOUS},
        {(int)BuyFlag.BUY_PAINT_4, (int)PayPointNum.PAINT_HONOURABLE},
        {(int)BuyFlag.BUY_PAINT_ALL, (int)PayPointNum.PAINT_ALL},
        {(int)BuyFlag.BUY_H_LY, (int)PayPointNum.CAR_LYKAN},
        {(int)BuyFlag.BUY_H_SS, (int)PayPointNum.CAR_SHELBY},
        {(int)BuyFlag.BUY_GIFT_COIN_WITH_5_DAY_CAR, (int)PayPointNum.GIFT_1},
        {(int)BuyFlag.BUY_GIFT_COIN_WITH_ACHIEVEMENT, (int)PayPointNum.GIFT_2},
        {(int)BuyFlag.BUY_BUGATTI, (int)PayPointNum.CAR_BUGGATI}
    };

    public static int GetPayPointFromBuyID(int buyId)
    {
        // Length on a rectangular array counts every element, so dividing by the two columns gives
        // the row count, 25 here.
        int length = BuyIDsToPayPoint.Length / 2;
        for (int i = 0; i < length; i++)
        {
            // Example: BuyFlag.BUY_N2O_10 matches the fifth row and returns 4 (N2O_10).
            if (BuyIDsToPayPoint[i, 0] == buyId)
            {
                return BuyIDsToPayPoint[i, 1];
            }
        }
        // -1 signals an unknown buy id. It is not a valid PayPointNum, so callers must check for
        // it before indexing a table.
        return -1;
    }

    public static int GetBuyIDFromPayPoint(int pointId)
    {
        int length = BuyIDsToPayPoint.Length / 2;
        for (int i = 0; i < length; i++)
        {
            // Same scan in reverse: the second column is compared and the first is returned, e.g.
            // pointId 24 gives the value of BuyFlag.BUY_BUGATTI.
            if (BuyIDsToPayPoint[i, 1] == pointId)
            {
                return BuyIDsToPayPoint[i, 0];
            }
        }
        // Reached for any pointId outside 0 to 24.
        return -1;
    }
}

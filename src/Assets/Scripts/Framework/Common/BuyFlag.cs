/// <summary>
/// 计费点对应的购买ID（取值即 ShopInfoData 中商品的 id）
/// </summary>
public enum BuyFlag
{
    /// <summary>
    /// Each value equals a ShopInfoData good id, so (int)flag can index ShopInfoData.datas
    /// directly, the same way GetGoodWealthByGoodID uses good ids.
    /// </summary>
    BUY_COIN_4 = ShopInfoData.GOOD_COIN_1,
    BUY_COIN_20 = ShopInfoData.GOOD_COIN_2,
    BUY_COIN_50 = ShopInfoData.GOOD_COIN_3,
    BUY_COIN_HIDE = ShopInfoData.GOOD_COIN_4,

    BUY_N2O_10 = ShopInfoData.GOOD_N2O_1,
    BUY_N2O_50 = ShopInfoData.GOOD_N2O_2,
    BUY_N2O_150 = ShopInfoData.GOOD_N2O_3,

    /// <summary>
    /// Car purchases: each flag maps to the good id of one car in ShopInfoData.
    /// </summary>
    BUY_PSC_911 = ShopInfoData.GOOD_PSCH911,
    BUY_ASC_V8 = ShopInfoData.GOOD_ASTNV8,
    BUY_M_SRT = ShopInfoData.GOOD_MSRT,
    BUY_F_LF = ShopInfoData.GOOD_FERRARILA,
    BUY_L_750 = ShopInfoData.GOOD_LAMBO750,
    BUY_MC_P1 = ShopInfoData.GOOD_MCLARENP1,
    BUY_L_VEN = ShopInfoData.GOOD_LAMBOVEN,
    BUY_H_PG = ShopInfoData.GOOD_PAGANI,
    BUY_H_KE = ShopInfoData.GOOD_KONEI,
    BUY_BUGATTI = ShopInfoData.GOOD_BUGATTI,
    BUY_H_LY = ShopInfoData.GOOD_LYKAN,
    BUY_H_SS = ShopInfoData.GOOD_SHELBY,

    /// <summary>
    /// Paint goods for individual paints, plus one good covering all paints.
    /// </summary>
    BUY_PAINT_2 = ShopInfoData.GOOD_PNT_2,
    BUY_PAINT_3 = ShopInfoData.GOOD_PNT_3,
    BUY_PAINT_4 = ShopInfoData.GOOD_PNT_4,
    BUY_PAINT_ALL = ShopInfoData.GOOD_PNT_ALL,

    /// <summary>
    /// Gift-pack goods. The names describe their contents, but the contents themselves live in
    /// ShopInfoData.
    /// </summary>
    BUY_GIFT_COIN_WITH_5_DAY_CAR = ShopInfoData.GOOD_GIFT_1,
    BUY_GIFT_COIN_WITH_ACHIEVEMENT = ShopInfoData.GOOD_GIFT_2,
}

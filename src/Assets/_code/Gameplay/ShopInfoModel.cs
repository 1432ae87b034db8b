/*
 * Declares ShopInfoModel with a static map from strings to ShopInfo arrays.
 */
using System.Collections.Generic;
using fastJSON;

public class ShopInfoModel
{
    private static Dictionary<string, ShopInfo[]> shopInfoDictionary = new Dictionary<string, ShopInfo[]>();
}

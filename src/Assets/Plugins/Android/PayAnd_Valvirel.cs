/*
 * Drives a channel whose native side can report both a product catalogue and orders returned by
 * Pay_GetMissOrder. DealWithProductInfo parses the catalogue into ProductInfoManager, and Pay then
 * prefers those titles, descriptions and prices over the local PayPointInfo_IN and ShopInfoINData
 * values when it builds an order. DealWithMissOrder maps each missed product ID back to a pay
 * point and buy ID through GetPayPointNumByPID and PaymentSettings, then grants the goods
 * directly. Both of these methods do nothing until GameSettings.isLoaded is true.
 */
using UnityEngine;
using System;

public class PayAnd_Valvirel : AbstractPayPlugin
{
    /// <summary>
    /// Cached plugin ID bitmask, where 0 means it has not been fetched yet.
    /// </summary>
    public int pluginID;
    public override void Pay(int payPointNum)
    {
        int buyId = PaymentSettings.GetBuyIDFromPayPoint(payPointNum);
        string code = this.GetPayCode(payPointNum);
        string productName = PaymentSettings.PayPointInfo_IN[payPointNum, 1];
        string description = PaymentSettings.PayPointInfo_IN[payPointNum, 3];

        ProductInfo product = ProductInfoManager.GetInstance().GetProduct(code);

        // The fallback price comes from the shop table scaled down by 100, so a PharseCurrency of
        // 600 gives 6.0.
        double price = ShopInfoINData.datas[buyId].PharseCurrency / 100f * 1.0;
        double originalPrice = price;
        // A catalogue entry for the code replaces price, title and description. This needs the
        // product to have been added first, for example by DealWithProductInfo.
        if (product != null) {
            price = product.PriceAmount;
            originalPrice = price;
            productName = product.Title;
            description = product.Description;
        }

        // A null or zero Discount is skipped, which also keeps the division below from dividing by
        // zero. Otherwise the undiscounted price is price × 10 ÷ Discount, so price 6 with
        // Discount 8 gives 7.5.
        if (ShopInfoINData.datas[buyId].Discount != null && ShopInfoINData.datas[buyId].Discount != 0.0f)
        {
            originalPrice = price * 10 / ShopInfoINData.datas[buyId].Discount.Value;
        }

        // The extra argument joins both prices with "&", for example "6&7.5". Without a discount,
        // both halves are equal.
        String ext = String.Format("{0}&{1}", price, originalPrice);

        PlatformUtil.Instance.Pay_Order(code, productName, ext, description);

    }

    public string GetPayCode(int payPointNum)
    {
        if (this.pluginID == 0)
        {
            this.pluginID = PlatformUtil.Instance.Pay_GetPluginID();
        }
        // The literal masks match PayWayEnum: 0x1 MM, 0x8 CM, 0x2 CU, 0x4 CT and 0x80000 IN. The
        // first set bit in this order wins, so an ID with both the CM and IN bits returns the CM
        // code.
        if ((this.pluginID & 0x1) > 0)
        {
            return PaymentSettings.PayPointInfo_MM[payPointNum];
        }
        if ((this.pluginID & 0x8) > 0)
        {
            return PaymentSettings.PayPointInfo_CM[payPointNum, 1];
        }
        if ((this.pluginID & 0x2) > 0)
        {
            return PaymentSettings.PayPointInfo_CU[payPointNum, 0];
        }
        if ((this.pluginID & 0x4) > 0)
        {
            return PaymentSettings.PayPointInfo_CT[payPointNum];
        }
        if ((this.pluginID & 0x80000) > 0)
        {
            // Column 0 of PayPointInfo_IN holds the product ID that GetPayPointNumByPID later
            // searches for.
            return PaymentSettings.PayPointInfo_IN[payPointNum, 0];
        }
        return "0000";
    }


    public override int HandleFailedCode(string codeStr)
    {
        int failedCode = (int)PayResult.FailCodeEnum.NULL;
        if (!string.IsNullOrEmpty(codeStr))
        {
            try
            {
                int codeInt = int.Parse(codeStr);

                switch (codeInt)
                {
                    case 1004:
                        // Code 1004 returns -100000000, the same value as
                        // PayResult.FailCodeEnum.Cancelled, so PayResult records it as a cancel.
                        return -100000000;

                    default:
                        break;
                }

                return codeInt;
            }
            catch (Exception)
            {
                return failedCode;
            }


        }
        return failedCode;
    }

    #region UMeng
    public override Payment.UMengPaySource GetUMengPaySource()
    {
        return Payment.UMengPaySource.USER_VALVIREL;
    }
    #endregion //UMeng

    #region melvotix extra
    public override bool IsValidPayPoint(int payPointNum)
    {
        return true;
    }

    public int GetPayPointNumByPID(string pid)
    {
        string[,] payPointInfo_IN = PaymentSettings.PayPointInfo_IN;
        // Length of a two-dimensional array counts every cell, so dividing by the four columns
        // gives the row count; 10 rows hold 40 cells.
        int len = payPointInfo_IN.Length / 4;

        // A linear scan returns the first row whose column 0 equals the ID exactly, or -1 when
        // none does.
        for (int i = 0; i < len; i++)
        {
            if (payPointInfo_IN[i, 0] == pid)
            {
                return i;
            }
        }
        return -1;

    }

    public override void DealWithMissOrder()
    {
        if (GameSettings.isLoaded)
        {
            string mOrder = PlatformUtil.Instance.Pay_GetMissOrder();
            if(mOrder != null && mOrder != string.Empty)
            {
                // Entries are separated by '#'. Empty pieces, such as the one after a trailing
                // '#', are skipped below.
                string[] missedList = mOrder.Split('#');
                if (missedList != null && missedList.Length > 0)
                {
                    foreach (string mData in missedList)
                    {
                        if (mData != null && mData != string.Empty)
                        {
                            // Parsing and re-stringifying normalises the ID, so "007" is looked up
                            // as "7". A non-numeric entry makes int.Parse throw, which ends the
                            // method.
                            int mPID = int.Parse(mData);

                            int mPNum = GetPayPointNumByPID(string.Empty + mPID);
                            if (mPNum != -1)
                            {
                                // Each listed order is granted on its own, so an ID repeated in
                                // the list grants the goods again.
                                int mBID = PaymentSettings.GetBuyIDFromPayPoint(mPNum);
                                if (mBID != -1)
                                {
                                    // Grant details come from ShopInfoData, and the buy ID alone
                                    // decides what kind of goods GoodAmountOrId stands for.
                                    ShopInfo info = ShopInfoData.datas[mBID];
                                    switch (mBID)
                                    {
                                        // 奖励金币
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 76:
                                            GameSettings.AddCountCoin(info.GoodAmountOrId);
                                            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), string.Format(i18n.GetString(453), info.GoodAmountOrId));
                                            break;

                                        // 奖励氮气
                                        case 3:
                                        case 4:
                                        case 5:
                                            GameSettings.AddCountN2O(info.GoodAmountOrId);
                                            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), string.Format(i18n.GetString(457), info.GoodAmountOrId));
                                            break;

                                        // 解锁全部
                                        case 52:
                                            PaintInfoManager.UnlockAllImmediately(null);
                                            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(483));
                                            break;

                                        case 73:
                                        case 74:
                                            GameSettings.AddCountCoin(info.GoodAmountOrId);
                                            GameSettings.AddCountN2O(info.GoodAmountOrId2);
                                            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), string.Format(i18n.GetString(516),info.GoodAmountOrId,info.GoodAmountOrId2));
                                            break;

                                        // 解锁购买车辆
                                        default:
                                            // Any buy ID not listed above is treated as a car
                                            // purchase, with GoodAmountOrId used as the car ID.
                                            CarInfo lockedCar = CarInfoManager.GetCarInfoById(info.GoodAmountOrId);
                                            lockedCar.UnlockCarImmediately(null);
                                            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), string.Format(i18n.GetString(461), CarInfoManager.GetCarInfoById(info.GoodAmountOrId).CarName));
                                            break;

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public override void DealWithProductInfo()
    {
        // ** #### #### #### # # .. # # .. # # .. # # .. #
        // ** [ProductID(String)] [ProductInfo(String)] [PriceAmount(double)] [PriceCurrency(String)] [Title(String)] [Description(String)]
        // ** ProductID , ProductInfo , PriceAmount , PriceCurrency , Title , Description

        if (GameSettings.isLoaded)
        {
            string mProductInfo_org = PlatformUtil.Instance.Pay_GetProductInfo();
            if (mProductInfo_org != null && mProductInfo_org != string.Empty)
            {
                // Field 0 is the product count and field 1 the number of fields per product;
                // products follow from field 2.
                string[] mProductInfo_STR = mProductInfo_org.Split('#');

                // Fewer than three fields means no product data, and the catalogue is left as it
                // was.
                if (mProductInfo_STR.Length > 2)
                {
                    int mProductCount = int.Parse(mProductInfo_STR[0]);
                    int mInfoItemCount = int.Parse(mProductInfo_STR[1]);


                    int mRealProductInfoStart = 2;
                    // InitProduct runs once before any AddProduct of this batch.
                    ProductInfoManager.GetInstance().InitProduct();
                    for (int i = 0; i < mProductCount; i++)
                    {
                        // Product i starts at 2 + i × fields-per-product, and six fields are read
                        // from there. With "1#6#p1#info#6.0#CNY#T#D", product p1 gets price 6.0
                        // and currency CNY.
                        string tProductID = mProductInfo_STR[mRealProductInfoStart + (i * mInfoItemCount)];
                        string tProductInfo = mProductInfo_STR[mRealProductInfoStart + (i * mInfoItemCount) + 1];
                        // double.Parse uses the current culture, so the price text must use its
                        // decimal separator.
                        double tPriceAmount = double.Parse(mProductInfo_STR[mRealProductInfoStart + (i * mInfoItemCount) + 2]);
                        string tPriceCurrency = mProductInfo_STR[mRealProductInfoStart + (i * mInfoItemCount) + 3];
                        string tTitle = mProductInfo_STR[mRealProductInfoStart + (i * mInfoItemCount) + 4];
                        string tDescription = mProductInfo_STR[mRealProductInfoStart + (i * mInfoItemCount) + 5];
                        Debug.Log("Add a product, the id is " + tProductID + ".");
                        ProductInfoManager.GetInstance().AddProduct(tProductID, tProductInfo, tPriceAmount, tPriceCurrency, tTitle, tDescription);
                    }
                }
            }
        }
    }
    #endregion

}

/*
 * Fills the gift dialog's labels for one ShopInfo entry chosen in InitDialog and keeps that entry
 * and the parent panel for GiftDialogController. Prices take one of two paths. If the pay way is
 * 524288 and the pay plugin yields a store product for the gift's pay code, the titles and prices
 * come from that product data. Otherwise they are computed from ShopInfoData. Both paths price the
 * bundled coin and N2O by scaling a reference pack (entries 0 and 3) to the gift's amounts.
 */
using UnityEngine;

public class GiftDialogView : AbstractView
{
    private CommonController commonController;

    // Prefab 绑定的对象

    public LabelButtonWidget btnCancel;
    public LabelButtonWidget btnConfirm;

    public UILabel labelTitle;
    public UILabel labelDescription;
    public UILabel labelDiscount;
    public UILabel labelCoin;
    public UILabel labelN2O;
    public UILabel labelPriceOld;
    public UILabel labelPriceNow;

    public AudioClip soundObtain;

    private ShopInfo mGiftInfo;

    private GameObject parentPanel;

    public ShopInfo CurrentGiftInfo
    {
        get { return mGiftInfo; }
    }

    public void InitDialog(
        int shopInfoID,
        UIEventListener.VoidDelegate delClose,
        GameObject parentPanel)
    {
        // Wire up delegate methods
        btnCancel.SetDelegate(delClose);

        // Set properties
        mGiftInfo = ShopInfoData.datas[shopInfoID];

        this.parentPanel = parentPanel;

        //default USD price by Valvirel
	    int iap_point_const = PaymentSettings.GetPayPointFromBuyID(shopInfoID);
	    // Fixed pay-code indices 0 and 4 are looked up for the coin and N2O reference packs. All
	    // three products stay null unless the branch below fills them.
	    int paycode_index = 0;
	    int n2o_paycode_index = 4;
	    ProductInfo productBigPack = null;
	    ProductInfo productCoinPack = null;
	    ProductInfo productN2OPack = null;
	    // Skipped when GetPayPointFromBuyID returns -1 or the pay way differs; the PayAnd_Valvirel
	    // cast is only reached with pay way 524288.
	    if (iap_point_const != -1 && Payment.CurrentPayWay == 524288)
	    {
		    string valvirelCodeBigPack = ((PayAnd_Valvirel)Payment.PayPlugin).GetPayCode(iap_point_const);
		    string valvirelCodeCoinPack = ((PayAnd_Valvirel)Payment.PayPlugin).GetPayCode(paycode_index);
		    string valvirelCodeN2OPack = ((PayAnd_Valvirel)Payment.PayPlugin).GetPayCode(n2o_paycode_index);
		    // Products are fetched only when the big pack code is not "0000". A null big pack
		    // still falls through to the ShopInfoData path below.
		    if (!(valvirelCodeBigPack.Equals("0000")))
		    {
                productBigPack = ProductInfoManager.GetInstance().GetProduct(valvirelCodeBigPack);
                productCoinPack = ProductInfoManager.GetInstance().GetProduct(valvirelCodeCoinPack);
                productN2OPack = ProductInfoManager.GetInstance().GetProduct(valvirelCodeN2OPack);
		    }
	    }

	    if (productBigPack == null)
	    {
            // Set labels
            labelTitle.text = i18n.GetString(mGiftInfo.GoodNameId);
            labelDescription.text = i18n.GetString(mGiftInfo.DescId);
            // The description is hidden for every language other than 0.
            if (i18n.CurrentLanguage != 0)
            {
                labelDescription.gameObject.SetActive(false);
            }

            // Gift 73 gets cancel label 520; all others get 515.
            if (mGiftInfo.Id == 73)
            {
                btnCancel.SetLabel(520);
            }
            else
            {
                btnCancel.SetLabel(515);
            }



            btnConfirm.SetLabel(514);

            // PharseCurrency is in hundredths. For example, if entry 0 costs 600 for 1000 coins,
            // that is 0.006 per coin, so a gift of 5000 coins shows 30.
            float priceCurrencyCoin = ShopInfoData.datas[0].PharseCurrency / 100.0f / ShopInfoData.datas[0].GoodAmountOrId * mGiftInfo.GoodAmountOrId;
            float priceCurrencyN2O = ShopInfoData.datas[3].PharseCurrency / 100.0f / ShopInfoData.datas[3].GoodAmountOrId * mGiftInfo.GoodAmountOrId2;

            labelCoin.text = string.Format(i18n.GetString(511), mGiftInfo.GoodAmountOrId, priceCurrencyCoin);
            labelN2O.text = string.Format(i18n.GetString(511), mGiftInfo.GoodAmountOrId2, priceCurrencyN2O);

            labelDiscount.text = string.Format(i18n.GetString(327), mGiftInfo.Discount);
            // Old price is PharseCurrency / Discount / 10; for example, 600 with discount 5 gives
            // 12.
            labelPriceOld.text =
                string.Format(
                    i18n.GetString(512),
                    mGiftInfo.PharseCurrency / (mGiftInfo.Discount) / 10.0f);
            // Only pay way 524288 prefixes the current price with "USD ".
            if (Payment.CurrentPayWay == 524288)
            {
                labelPriceNow.text =
                    string.Format(
                        i18n.GetString(513),
                        "USD " + mGiftInfo.PharseCurrency / 100.0f);
            }
            else
            {
                labelPriceNow.text =
                    string.Format(
                        i18n.GetString(513),
                        mGiftInfo.PharseCurrency / 100.0f);
            }
	    }
	    else
	    {
            // Set labels
            labelTitle.text = productBigPack.Title;
            labelDescription.text = productBigPack.Description;
            if (i18n.CurrentLanguage != 0)
            {
                labelDescription.gameObject.SetActive(false);
            }

            if (mGiftInfo.Id == 73)
            {
                btnCancel.SetLabel(520);
            }
            else
            {
                btnCancel.SetLabel(515);
            }                  
         

            btnConfirm.SetLabel(514);

            // Store prices are used without dividing by 100. For example, a coin pack at 0.99 for
            // 1000 coins values a 5000-coin gift at 4.95.
            float priceCurrencyCoin = (float)productCoinPack.PriceAmount / ShopInfoData.datas[0].GoodAmountOrId * mGiftInfo.GoodAmountOrId;
            float priceCurrencyN2O = (float)productN2OPack.PriceAmount / ShopInfoData.datas[3].GoodAmountOrId * mGiftInfo.GoodAmountOrId2;

            labelCoin.text = string.Format(i18n.GetString(511), mGiftInfo.GoodAmountOrId, priceCurrencyCoin);
            labelN2O.text = string.Format(i18n.GetString(511), mGiftInfo.GoodAmountOrId2, priceCurrencyN2O);
            labelDiscount.text = string.Format(i18n.GetString(327), mGiftInfo.Discount); 
            // Here the old price is PriceAmount / Discount * 10; for example, 4.99 with discount 5
            // gives 9.98.
            labelPriceOld.text =
                string.Format(
                    i18n.GetString(512),
                    productBigPack.PriceAmount / (mGiftInfo.Discount) * 10.0);
		    // The current price uses the product's preformatted PriceWord text.
		    labelPriceNow.text =
			    string.Format(
				    i18n.GetString(513),
				    productBigPack.PriceWord);
	    }
    }

    public GameObject GetParentPanel()
    {
        return parentPanel;
    }
}

/*
 * Renders one coin or N2O pack in the store. Create picks the prefab by ShopType and returns null
 * for any other type. Init stores the shop and buy info and renders the amount and price. Under
 * Google Pay the price comes from the store's product info when a product is found, and otherwise
 * from the shop entry's own price in hundredths. Start attaches the click to BuyRequest. A
 * successful purchase plays a sound, shows a toast and calls the update delegate.
 */
using UnityEngine;

public class ItemNewStoreGoodsWidget : AbstractWidget {
	AbstractController mParentController;
	ShopInfo mShopInfo;
	BuyInfo mBuyInfo;
	int mIndex;

	int mResultBenefit;
	UIEventListener.VoidDelegate mDelUpdateUI;

	public UILabel labelItem;
	public UILabel labelPurchase;
	public GameObject widgetBenefit;
	public UILabel labelBenefitHint;

	public AudioClip soundBuySuccess;

	public ItemNewStoreGoodsWidget(){ }

	public void Init(AbstractController parentController, ShopInfo shopInfo, int index, UIEventListener.VoidDelegate delUpdateUI)
	{
		this.mParentController = parentController;
		this.mShopInfo = shopInfo;
		this.mBuyInfo = shopInfo.BuyInfo;
		this.mIndex = index;
		this.mDelUpdateUI = delUpdateUI;

		this.ShowInfo ();
	}

    void ShowInfo()
    {
        // A pay point of −1 skips the product lookup, so the local price is used.
        int buyPoint = PaymentSettings.GetPayPointFromBuyID(this.mShopInfo.Id);

        ProductInfo productInfo = null;
        if (buyPoint != -1) {
            if (Payment.CurrentPayWay == Constant.PayWay.PAY_GOOGLE) {
                // 从谷歌后台获取信息
                string googleProductId = ((PayAnd_Valvirel)Payment.PayPlugin).GetPayCode(buyPoint);
                // A product is fetched only when the plugin returns a code other than "0000".
                // Otherwise productInfo stays null.
                if(!googleProductId.Equals("0000")){
                    productInfo = ProductInfoManager.GetInstance().GetProduct(googleProductId);
                }
            }
        }

        if (productInfo == null)
        {
            // 商品信息
            this.labelItem.text = "x" + this.mShopInfo.GoodAmountOrId;

            // 价格信息
            float price = (float)this.mShopInfo.PharseCurrency / 100f;
            if (this.mShopInfo.Discount == null)
            {
                this.widgetBenefit.SetActive(false);

                if (Payment.CurrentPayWay == Constant.PayWay.PAY_GOOGLE) {
                    this.labelPurchase.fontSize = 40;
                    this.labelPurchase.text = string.Format(i18n.GetString(StringName.SHOP_BUY), "USD " + price);
                } else {
                    this.labelPurchase.text = string.Format(i18n.GetString(StringName.SHOP_BUY), price);
                }
            }
            else
            {
                if (Payment.CurrentPayWay == Constant.PayWay.PAY_GOOGLE) {
                    this.labelPurchase.fontSize = 40;
                    // The second value is the pre-discount price, price × 10 ÷ Discount. With
                    // price 4.0 and Discount 8, it shows 5.0.
                    this.labelPurchase.text = string.Format(i18n.GetString(StringName.SHOP_SALE), "USD " + price, price * 10f / this.mShopInfo.Discount);
                } else {
                    this.labelPurchase.text = string.Format(i18n.GetString(StringName.SHOP_SALE), price, price * 10f / this.mShopInfo.Discount);
                }
            }
            // 折扣信息
            this.labelBenefitHint.text = string.Format(i18n.GetString(StringName.OFF), this.mShopInfo.Discount);
        }
        else
        {
            // 商品信息
            this.labelItem.text = "x" + this.mShopInfo.GoodAmountOrId;

            // 价格信息
            float price = (float)productInfo.PriceAmount;
            if (this.mShopInfo.Discount == null)
            {
                this.widgetBenefit.SetActive(false);

                this.labelPurchase.text = string.Format(i18n.GetString(StringName.SHOP_BUY), productInfo.PriceWord);
            }
            else
            {
                this.labelPurchase.text = string.Format(i18n.GetString(StringName.SHOP_BUY), productInfo.PriceWord);
            }

            this.labelPurchase.fontSize = 40;

            // 折扣信息
            this.labelBenefitHint.text = string.Format(i18n.GetString(StringName.OFF), this.mShopInfo.Discount);
        }
    }

	public override void Start ()
	{
		base.Start ();

        // The click handler is attached in Start, so a tile responds only after Start has run.
        this.SetDelegate (BuyRequest);
	}
	
	void BuyRequest(GameObject button)
    {
		// Requires a selected level, because its id is passed along with the literal 10.
		BuyInfoModel.Buy (this.mBuyInfo, 10, LevelInfoManager.GetSelectedLevelInfo().Id, mParentController, BuySuccess, null, false);
	}

	void BuySuccess(string msg)
	{
		AudioUtil.PlaySoundEffect (this.soundBuySuccess);

		// The toast is placed under the object tagged "PanelRoot".
		ToastWidget.Toast (GameObject.FindGameObjectWithTag("PanelRoot"), msg);
		this.mDelUpdateUI(null);

		Debug.Log ("Buy Success");
	}

	public static ItemNewStoreGoodsWidget Create(AbstractController parentController, GameObject parent, ShopInfo shopInfo, int index, UIEventListener.VoidDelegate delUpdateUI)
	{
		GameObject item = null;

		if (shopInfo.ShopType.Equals (ShopInfoManager.ShopType.SHOP_COIN.ToString ())) {
			item = (GameObject)GameObject.Instantiate (Resources.Load ("Prefab/Component/ItemNewStoreGoodsCoin"));
		} else if (shopInfo.ShopType.Equals (ShopInfoManager.ShopType.SHOP_N2O.ToString ())) {
			item = (GameObject)GameObject.Instantiate (Resources.Load ("Prefab/Component/ItemNewStoreGoodsN2O"));
		} else {
			return null;
		}

		item.transform.parent = parent.transform;
		// Tiles step diagonally: index 0 sits at (−46, −170), index 1 at (−4, −12) and index 2 at
		// (38, 146).
		item.transform.localPosition = new Vector3(-46 + index * 42, -170 + index * 158, 0);
		item.transform.localScale = new Vector3(1, 1, 1);
		item.transform.localEulerAngles = parent.transform.localEulerAngles;
		
		item.GetComponent<ItemNewStoreGoodsWidget>().Init(parentController, shopInfo, index, delUpdateUI);

		return item.GetComponent<ItemNewStoreGoodsWidget>();
	}
}

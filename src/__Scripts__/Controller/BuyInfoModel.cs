/*
 * Runs one purchase flow through static state. Buy stores the item, the callbacks and the parent
 * controller, then either starts a store purchase directly or goes through BuyConfirm. Coin items
 * are paid from GameSettings. A shortage returns code -200000000, which leads to a dialog
 * suggesting a coin pack. Buying that pack calls Buy again with isInnerBuy true, which keeps the
 * original item and callbacks saved by the first outer call. After the pack succeeds,
 * BuyLackCurrencySuccess retries the original item or shows a second shortage dialog. Cash
 * payments report back through PayConfirmResult before reaching BuyConfirmResult, and a new outer
 * Buy overwrites the whole flow.
 */
using System;
using UnityEngine;

public class BuyInfoModel
{
    //购买的物品信息
    static ShopInfo shopInfo;
    //参数化的传递给确认按钮的参数
    static BuyInfo buyInfo;
    //全局通用的代理(购买成功后的执行操作)
    static AbstractController parentController;
    /// <summary>
    /// Success callback of the current Buy call; during a coin top-up it is BuyLackCurrencySuccess
    /// rather than the caller's callback.
    /// </summary>
    static Constant.VoidStringDelegate delAfterSuccess;
    /// <summary>
    /// Failure callback of the current Buy call; BuyCancel runs it when the player cancels, and Buy
    /// runs it directly when a payment is already in progress.
    /// </summary>
    static UIEventListener.VoidDelegate delAfterFail;

    //第一次-金币支付失败次数，用于第二次金币不足时处理
    static int enoughTime = 0;
    /// <summary>
    /// Set true once a top-up still left the balance below the original price; while true, a new
    /// shortage in BuyConfirmResult opens the coin-pack purchase directly instead of the first
    /// shortage dialog.
    /// </summary>
    static bool lackAgain = false;

    static BuyInfo buyInfoOriginal; // 保存原始要购买物品的信息，用于金币不足时继续购买
    /// <summary>
    /// The caller's callbacks from the last outer Buy, passed again when the original item is
    /// retried after a top-up.
    /// </summary>
    static Constant.VoidStringDelegate delAfterSuccessOriginal;
    static UIEventListener.VoidDelegate delAfterFailOriginal;

    /// <summary>
    /// BuyConfirmResult and ShowDialogLackCoinAgain overwrite this with ShopInfoManager's
    /// suggestion, so a value set here lasts only until the next shortage.
    /// </summary>
    public static void SetShopInfo(ShopInfo info)
    {
        shopInfo = info;
    }

    /// <summary>
    /// 打开货币购买商店的接口，如果还需要购买原来的东西，那么需要将原来的参数传回来
    /// </summary>
    /// <param name="info">Egg/pricePZ/zbEgg/eggcar.cs购买信息类，包括道具名，单价，购买货币类型</param>
    public static void Buy(BuyInfo info, int position, int level, AbstractController parent, Constant.VoidStringDelegate delAfterSuccessNew, UIEventListener.VoidDelegate delAfterFailNew, bool isInnerBuy = false)
    {
        //只有是金币支持点卡的情况下才判断支付有没有取消
        if (info.TypeCurrency == 0 && isInnerBuy == false && Payment.CurrentPayWay != 524288)
        {
            //正在支付的时候
            if (!Payment.CancelPay())
            {
                // A busy payment fails the call and returns before any static field changes, so
                // the flow already in progress keeps its state.
                Debug.Log("Has payment in processing....");
                if (delAfterFailNew != null)
                {
                    delAfterFailNew(null);
                }
                return;
            }
        }
        else if (Payment.IsPaying() == true && Payment.CurrentPayWay == 524288)
        {
            Debug.Log("Has payment in processing....");
            if (delAfterFailNew != null)
            {
                delAfterFailNew(null);
            }

            // In this branch the failure callback runs first, and Payment.PayPlugin.Pay is still
            // called with the item id before returning.
            Payment.PayPlugin.Pay(info.Id);
            
            return;
        }

        // From here on the shared static fields describe this call, which may be a top-up pack
        // rather than the player's original item.
        buyInfo = info;
        parentController = parent;
        delAfterSuccess = delAfterSuccessNew;
        delAfterFail = delAfterFailNew;

        Debug.Log("buyinfo : name :" + info.Name);

        //不是购买跳转
        if (!isInnerBuy)
        {
            //默认值
            enoughTime = 0;
            lackAgain = false;

            //记录
            buyInfoOriginal = buyInfo;
            // Inner calls skip this block, so these originals keep pointing at the first requested
            // item while top-up calls replace buyInfo and the current callbacks.
            delAfterSuccessOriginal = delAfterSuccess;
            delAfterFailOriginal = delAfterFail;
        }

        Debug.Log("delAfterSuccess : " + delAfterSuccess.Method.ToString() + " , delAfterSuccessOriginal : " + delAfterSuccessOriginal.Method.ToString());
        if (info != null)
        {
            //现金方式
            if (buyInfo.TypeCurrency == 0 && !Payment.NeedShowConfirmDialog())
            {
                // TypeCurrency 0 with no confirm dialog goes straight to the store; every other
                // case goes through BuyConfirm, which for TypeCurrency 0 calls Pay.
                buyGoods(buyInfo, position, level);
            }
            //金币支付
            else
                BuyConfirm(null, position, level);
        }
        else
        {
            if (delAfterSuccess != null)
            {
                delAfterSuccess(null);
            }
        }
    }
	
	//直接购买商品，不显示确认提示框
	public static void buyGoods(BuyInfo _buyinfo, int pos, int level)
	{
		buyInfo = _buyinfo;
		// Getname returns an empty string when no product entry matches; then no purchase starts
		// and no callback runs.
		string s =  Getname(_buyinfo.Id);
		if(s!=string.Empty)
		{
            PaymentTool.PurchaseProduct(s, pos, level,
                            new System.Action<string>(delegate(string _name)
                            {
                                // On store success, GetItem grants coins or nitro for those item
                                // types and passes its message to the current success callback.
                                delAfterSuccess(BuyInfoModel.GetItem(buyInfo));
                            }),
                            new System.Action(delegate()
                            {
                                // A store failure or cancel reaches the current failure callback
                                // through BuyCancel.
                                BuyCancel(null);
                            })
            );
		}
	}

    //根据ID获取名字
    public static string Getname(int ID)
    {
        string item = string.Empty;
        // Linear scan of ControllerTool's product table; the first matching shopId stops the loop
        // even if its productName is null, which leaves the result empty.
        for (int i = 0; i < ControllerTool.Instance.productName.Length; i++)
        {
            if (ID == ControllerTool.Instance.productName[i].shopId)
            {
                if (ControllerTool.Instance.productName[i].productName != null)
                {
                    item = ControllerTool.Instance.productName[i].productName;
                }
                break;
            }
        }
        return item;
    }

	public static void restore(string _name)
	{
		// Unlocks the car mapped to a store product name; names not listed change nothing.
		switch (_name)
		{
		case "com.realroadracing.speedchasinggame.cash1":
			CarInfoManager.GetCarInfoById(2).IsLocked = false;
			break;
		case "com.realroadracing.speedchasinggame.cash2":
			CarInfoManager.GetCarInfoById(4).IsLocked = false;
			break;
		case "com.realroadracing.speedchasinggame.cash3":
			CarInfoManager.GetCarInfoById(7).IsLocked = false;
			break;
		case "com.realroadracing.speedchasinggame.cash4":
			CarInfoManager.GetCarInfoById(10).IsLocked = false;
			break;
		case "com.realroadracing.speedchasinggame.cash5":
			CarInfoManager.GetCarInfoById(14).IsLocked = false;
			break;
		case "com.realroadracing.speedchasinggame.cash6":
			CarInfoManager.GetCarInfoById(15).IsLocked = false;
			break;        
		}
	}
	//直接购买商品结束

    protected static void BuyConfirm(GameObject button, int position, int level)
    {
        Debug.Log("Buy Confirm =====================");
        // payCode stays 0 on success; -200000000 marks a coin shortage for BuyConfirmResult.
        bool isPaySuccess = false;
        int payCode = 0; // 0 成功， 否则是支付代码
        int price = buyInfo.Currency; //道具/福利的价格
        if (buyInfo.TypeCurrency == 1)
        {
            // SubCountCoin returning false is treated as a shortage. For example, price 500 with
            // 300 coins gives payCode -200000000, and BuyConfirmResult then looks for a pack
            // covering the 200 gap.
            isPaySuccess = GameSettings.SubCountCoin(price);
            if (!isPaySuccess)
            { // 金币不足
                payCode = -200000000;
            }
            else
            {
                // The analytics call is skipped when either debug flag on ControllerTool is set.
                if (ControllerTool.Instance.isAndroidDebug == false && ControllerTool.Instance.isIOSDebug == false)
                {
                    //SG统计交易 
                    MeldaLio.consumeGoods("Coin", price, position, level);
                }

                UMengConstant.Buy(buyInfo.Name, 1, price);
            }
        }
        else if (buyInfo.TypeCurrency == 0)
        {  //现金支付
            // Cash items return here; their result arrives later through PayConfirmResult.
            Pay();
            return;
        }
        Debug.Log("isPaySuccess : " + isPaySuccess);
        // A TypeCurrency other than 0 or 1 arrives with false and payCode 0, so it falls into the
        // default branch.
        BuyConfirmResult(isPaySuccess, payCode);
    }

    private static void ShowDialogLackCoinFirst(BuyInfo orgInfo, ShopInfo suggest)
    {
        GameObject obj = null;
        if (parentController != null)
        {
			// The dialog parent is panelroot when the parent controller has NewBtnCarModelManager,
			// otherwise the first UIPanel below it; with no parent controller it stays null.
			if(parentController.gameObject.GetComponent<NewBtnCarModelManager>()!=null)
			{
				obj = parentController.gameObject.GetComponent<NewBtnCarModelManager>().panelroot;
			}
			else
			{
            obj = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
			}
        }
        // Confirm buys the suggested coin pack through BuyLackCurrencyConfirm; cancel runs the
        // current failure callback.
        ComponentConstant.CreateBuyDialog(SceneConstant.CommonController,
            obj, parentController,
			GetItemName(orgInfo),
            orgInfo.Currency, 
            suggest,
            new UIEventListener.VoidDelegate(BuyLackCurrencyConfirm),
            new UIEventListener.VoidDelegate(BuyLackCurrencyCancel), 5);
    }

    private static void ShowDialogLackCoinAgain(BuyInfo orgInfo)
    {
        GameObject obj = null;
        if (parentController != null)
        {
            obj = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
        }
        // The name is built from the pack just bought, before shopInfo is replaced below with a
        // new suggestion.
        string itemName = orgInfo.Name + string.Format(i18n.GetString(521),  shopInfo.GoodAmountOrId);
        //重新计算差额
        int offset = orgInfo.Currency - GameSettings.CountCoin;
        shopInfo = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString() , offset);
        // Confirm retries the original item; if coins are still short, lackAgain is already true,
        // so BuyConfirmResult goes straight to buying the new pack.
        ComponentConstant.CreateBuyDialog(SceneConstant.CommonController,
            obj, parentController,
            itemName,
            orgInfo.Currency, 
            shopInfo,
            new UIEventListener.VoidDelegate(ContinueBuyItemConfirm),
            new UIEventListener.VoidDelegate(ContinueBuyItemCancel), 5);
    }

    private static void ShowDialogLackCoinFailed(int payCode, BuyInfo orgInfo, ShopInfo suggest)
    {
        //预留
    }

    private static void ShowDialogRMBFailed(int payCode, BuyInfo orgInfo)
    {
        //预留
    }

    public static void BuyConfirmResult(bool isPaySuccess, int payCode)
    {
        if (isPaySuccess == true)
        {
            // GetItem runs before the callback check, so coins or nitro are granted even when no
            // success callback is set.
            string msg = GetItem(buyInfo);
            if (delAfterSuccess != null)
            {
                if (buyInfo.TypeCurrency == 1)
                {
                    // 金币购买统计
                    UMengConstant.OnEvent("Exchange", buyInfo.GID.ToString());
                }
                delAfterSuccess(msg);

                // Ids 7 through 21 are reported as "Car1" through "Car15"; for example, id 9
                // becomes "Car3". This happens only when a success callback exists.
                if (buyInfo.Id > 6 && buyInfo.Id < 22)
                {
                    int itemID = buyInfo.Id;
                    string itemName = "Car" + (itemID - 6);

                    if (ControllerTool.Instance.isAndroidDebug == false && ControllerTool.Instance.isIOSDebug == false)
                    {
                        MeldaLio.getGoods(itemName, 1/*商品数量*/, 2/*交易类型*/, 9999/*交易代币总价值*/);
                    }
                }
            }
        }
        else
        {
            switch (payCode)
            {
                case -200000000://金币不足 2亿
                    // The gap is computed from the item being bought now, against the current
                    // balance.
                    int offset = buyInfo.Currency - GameSettings.CountCoin;
                    shopInfo = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), offset);

                    if (lackAgain == true)
                    {
                        BuyLackCurrencyConfirm(null); 
                    }
                    else
                    {
                        // The first shortage dialog always names the original item, even when this
                        // call was an inner retry.
                        ShowDialogLackCoinFirst(buyInfoOriginal, shopInfo);
                    }
                    break;
                case -100000000://用户主动取消 1亿
                    BuyCancel(null);
                    break;
                default: //其它失败
                    // Other codes pick a failure handler by the original item's currency type.
                    if (buyInfoOriginal.TypeCurrency == 0)
                    {
                        ShowDialogRMBFailed(payCode, buyInfoOriginal);
                    }
                    else
                    {
                        ShowDialogLackCoinFailed(payCode, buyInfoOriginal, shopInfo);
                    }
                    break;
            }
        }
    }
    
    public static void PayConfirmResult(bool isPaySuccess, int payCode)
    {
        // FirstPay is set to -1 on both branches, so the pay-way switch dialog can appear at most
        // once; later results go straight to BuyConfirmResult.
        if (GameSettings.FirstPay == 1 && Payment.NeedChangePayWay() && Payment.current3rdPayID != 1024 && !isPaySuccess && GameSettings.PayWay == 1)
        {
            GameSettings.FirstPay = -1;
            CommonController cc = SceneConstant.CommonController;
            string body = i18n.GetString(269);
            string okBtn = i18n.GetString(270);
            GameObject offset = null;
            if (parentController != null)
            {
                offset = parentController.gameObject.GetComponentInChildren<UIPanel>().gameObject;
            }
            // Confirm switches the pay way and retries; cancel runs the failure callback.
            ComponentConstant.CreateDialog(cc,
                          offset, parentController,
                          body, okBtn,
                          new UIEventListener.VoidDelegate(ChangePayWay),
                          new UIEventListener.VoidDelegate(BuyCancel));
        }
        else
        {
            GameSettings.FirstPay = -1;
            BuyConfirmResult(isPaySuccess, payCode);
        }
    }

    protected static void ChangePayWay(GameObject obj)
    {
        // Retries the same buyInfo with the saved pay way; setting PayWay to 0 also keeps
        // PayConfirmResult's switch condition from matching again.
        Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
        GameSettings.PayWay = 0; // 0 首选第三方支付
        Pay();
    }

    protected static void BuyCancel(GameObject button)
    {

        if (delAfterFail != null)
        {
            delAfterFail(null);
    }
    }

    private static void Pay()
    {
        // The ObjPay prefab is created only when no object with that tag exists, so repeated calls
        // add no second copy.
        if (!GameObject.FindGameObjectWithTag("ObjPay"))
        {
            UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/ObjPay")).name = "ObjPay";
        }
        // PayConfirmResult receives the outcome of this payment.
        Payment.Pay(buyInfo.Id, PayConfirmResult, null);
    }

    /// <summary>
    /// 购买的按钮
    /// </summary>
    protected static void BuyLackCurrencyConfirm(GameObject button)
    {
        Debug.Log("Change backup");
        // Buys the suggested pack as an inner call, so the originals stay untouched. Its success
        // goes to BuyLackCurrencySuccess, failure keeps the current failure callback, and position
        // and level are passed as 0.
        Buy(shopInfo.BuyInfo, 0, 0, parentController,
                new Constant.VoidStringDelegate(BuyLackCurrencySuccess),
                delAfterFail, true);
    }

    protected static void BuyLackCurrencySuccess(string msg)
    {
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
       
        // The title bar is refreshed first; then the new balance decides whether the original
        // price is covered.
        if (GameSettings.CountCoin >= buyInfoOriginal.Currency)
        {
            Debug.Log("BuyLackCurrencySuccess : isEnough");

            lackAgain = false;
            BuyItemEnough(null);
        }
        else if (Payment.GetWMChannelID().Equals("1030"))
        {
            BuyCancel(null);
            ToastWidget.Toast(string.Format(i18n.GetString(453), shopInfo.BuyInfo.ItemCount));
        }
        else
        {
            lackAgain = true;
            ShowDialogLackCoinAgain(buyInfoOriginal);
        }
    }

    protected static void BuyLackCurrencyCancel(GameObject button)
    {
        BuyCancel(button);
    }

    // 第1种，金币超过原始物品价格
    protected static void BuyItemEnough(GameObject button)
    {
        Debug.Log("Buy item enough");

        // Only outer Buy calls reset this counter, and nothing shown here reads it.
        enoughTime++;
        
        // Retries the original item with its original callbacks as an inner call, so a new
        // shortage follows lackAgain.
        Buy(buyInfoOriginal, 0,9999,  parentController, delAfterSuccessOriginal, delAfterFailOriginal, true);
    }

    protected static void ContinueBuyItemConfirm(GameObject button)
    {
        Debug.Log("ContinueBuyItemConfirm lack again");
        Buy(buyInfoOriginal,0, 9999, parentController, delAfterSuccessOriginal, delAfterFailOriginal, true);
    }

    protected static void ContinueBuyItemCancel(GameObject button)
    {

        if (delAfterFailOriginal != null)
        {
            delAfterFailOriginal(null);
    }
    }

    public static string GetItemName(BuyInfo info)
    {
        Debug.Log("Get item");
        string item = string.Empty;

        // Builds a label only; unlike GetItem it changes no balances.
        switch (info.TypeItem)
        {
            case 1://增加里程数
                return string.Format(i18n.GetString(450), info.ItemCount);
            case 3://增加氮气数
                return string.Format(i18n.GetString(454), info.ItemCount);
            default:
                return info.Name;
        }
    }

    public static string GetItem(BuyInfo info)
    {
        Debug.Log("Get item");
        string item = string.Empty;

        // Grants the purchased amount for types 1 and 3 as a side effect, so calling it twice
        // grants twice; other types return Desc and grant nothing.
        switch (info.TypeItem)
        {
            case 1://增加里程数
                GameSettings.AddCountCoin(info.ItemCount);
                return string.Format(i18n.GetString(453), info.ItemCount);
            case 3://增加氮气数
                GameSettings.AddCountN2O(info.ItemCount);
                return string.Format(i18n.GetString(457), info.ItemCount);
            default:
                return info.Desc;
        }
    }

	public static BuyInfo getCurrentPayInfo()
	{
		// Returns the item of the latest Buy or buyGoods call; during a top-up that is the coin
		// pack, not the original item.
		return buyInfo;
	}
}

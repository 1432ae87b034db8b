/*
 * Shows a popup for spending coins: current coins, the shortfall and a suggested shop pack, with
 * confirm, cancel and video buttons. InitDialog fills the labels from localized strings and stores
 * the caller's callbacks in the Additional fields. The plain delConfirm, delCancel and delVideo
 * fields are attached to the buttons in Start, so they must be set before Start runs. UpdateData
 * reruns InitDialog with a new amount and reuses the stored controller, title, callbacks and
 * confirm label.
 */
using UnityEngine;

/// <summary>
/// 花费金币购买或领取
/// </summary>
public class DialogBuyWithCoinView:AbstractView
{
    private CommonController commonController;
	
	public UITexture mask;			       /*背景*/
    public GameObject panMain;             /*背景板块*/
    public UILabel title;                  /*标题*/
    public UILabel titleCurrentCoin;       /*现有金币标题*/
	public UILabel labelCurrentCoin;       /*剩余金币*/
	public UILabel titleLackCoin;	  	   /*欠缺金币标题*/
	public UILabel labelLackCoin;	  	   /*欠缺金币*/ 
	public UILabel titleSuggestCoin;	   /*推荐购买金币标题*/
	public UILabel labelSuggestCoin;	   /*推荐购买金币*/ 
	public LabelButtonWidget btnConfirm;
	public LabelButtonWidget btnCancel;
	public LabelButtonWidget btnVideo;
	/// <summary>
	/// These are the handlers bound to the buttons in Start; the Additional fields hold the
	/// callbacks passed to InitDialog.
	/// </summary>
	public UIEventListener.VoidDelegate delConfirm;
	public UIEventListener.VoidDelegate delCancel;
	public UIEventListener.VoidDelegate delVideo;
	public UIEventListener.VoidDelegate delConfirmAdditional;
    public UIEventListener.VoidDelegate delCancelAdditional;
	public UIEventListener.VoidDelegate delVideoAdditional;
	public int _productCoins = 0;
	/// <summary>
	/// Kept so that UpdateData can rebuild the dialog with the same confirm label id.
	/// </summary>
	public int _confirm = 0;
	public CommonController CommonController {
		get{
			return this.commonController;
		}
	}
	
   private bool scaleAble = true;
    public bool ScaleAble {
        get {
                return this.scaleAble;
        }
    }
    
	
	/**
	 * 初始化弹出框
	 * title:标题
	 * commonController:外层控制类
	 * suggest:推荐额度
	 * productCoins：需要额度
	 * delConfirm:确定回调
	 * delCancel:取消回调
	 * 
	 */
	public void InitDialog(
		CommonController  commonController, 
		string title, 
		int productCoins, 
		ShopInfo suggest, 
		UIEventListener.VoidDelegate delConfirm,
		UIEventListener.VoidDelegate delCancel,
		int confirmStr)
	{
		this._productCoins=productCoins;
		this._confirm=confirmStr;
		
		this.commonController = commonController;
		this.delConfirmAdditional = delConfirm;
		this.delCancelAdditional = delCancel;
		this.title.text=title;
		this.btnCancel.SetLabel(520);
		this.btnConfirm.SetLabel(confirmStr);
		titleCurrentCoin.text=i18n.GetString(517);
		titleLackCoin.text=i18n.GetString(518);
		titleSuggestCoin.text=i18n.GetString(519);
		this.labelCurrentCoin.text=string.Format(i18n.GetString(523),GameSettings.CountCoin);
		// The shortfall is the product cost minus the owned coins; for example, 500 and 320 give
		// 180.
		this.labelLackCoin.text=string.Format(i18n.GetString(524),productCoins,(productCoins-GameSettings.CountCoin));
		// PharseCurrency is divided by 100 for display, so 499 shows as 4.99.
		string goodamount = string.Format(i18n.GetString(525),suggest.PharseCurrency/100f,suggest.GoodAmountOrId);
		//查找在线购买点
		
		int paypoint = PaymentSettings.GetPayPointFromBuyID(suggest.Id);
		ProductInfo product = null;
		
		// A store product is looked up only when the buy id maps to a pay point and the pay way is
		// 524288; a returned code equal to "0000" skips the lookup.
		if(paypoint != -1 && Payment.CurrentPayWay == 524288)
		{
			string code = ((PayAnd_Valvirel)Payment.PayPlugin).GetPayCode(paypoint);
			if(code!="0000")
			{			
				product = ProductInfoManager.GetInstance().GetProduct(code);
			}
		}
		
		// Price text comes from the store product's own price word if one was found; otherwise,
		// under that pay way, the amount is prefixed with USD; otherwise the bare amount is used.
		// The value computed earlier is always overwritten.
		if(product!=null)
		{
			goodamount = string.Format(i18n.GetString(525), product.PriceWord ,suggest.GoodAmountOrId);
		}
		else if(Payment.CurrentPayWay == 524288)
		{
			goodamount = string.Format(i18n.GetString(525), "USD " + suggest.PharseCurrency/100f ,suggest.GoodAmountOrId);
		}
		else
		{
			goodamount = string.Format(i18n.GetString(525),suggest.PharseCurrency/100f,suggest.GoodAmountOrId);
		}
		this.labelSuggestCoin.text=goodamount;
		// With timeScale below 1, scale animation is switched off on both the panel widget and
		// this view's flag.
		if(Time.timeScale<1)
        {
            DisableScale();
        }
	}
	
	public void UpdateData(int coins, ShopInfo _suggest){
		
		// Passes title.text back in, so the displayed title is kept.
		InitDialog(commonController,title.text,coins,_suggest,delConfirmAdditional,delCancelAdditional,_confirm);
	
		
	}
    
	/**
	 * 关闭缩放动画
	 */
    public void DisableScale()
    {
        this.panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        this.scaleAble = false;
    }
	
	
	
	void Start () {
		btnConfirm.SetDelegate(this.delConfirm);
		btnCancel.SetDelegate(this.delCancel);
		btnVideo.SetDelegate(this.delVideo);
	}
	
	/**
	 * 弹出框消失
	 */
	 public void MoveOut()
    {
        // Starts the panel's scale-out and adds a new 0.2 s fade to zero on this object; each call
        // adds another TweenAlpha.
        panMain.GetComponent<SwitchScaleWidget>().Out();
        TweenAlpha tweener = this.gameObject.AddComponent<TweenAlpha>();
        tweener.from = 1f;
        tweener.to = 0f;
        tweener.duration = 0.2f;
        tweener.method = UITweener.Method.EaseOut;
    }
	 
	
}

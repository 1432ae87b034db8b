/*
 * Represents one paint swatch for the current car. Create positions it and sets tween endpoints
 * according to the shared unfold flag. Init binds it to PaintArray[index] and draws its locked or
 * unlocked state. Selecting a swatch changes the car's paint. Unlocking goes either through a run
 * of rewarded videos or through a purchase, and both paths end in UnlockSuccess, which refreshes
 * any CarView. DelayFalse swaps the tween endpoints after each play so the next play runs the
 * opposite way.
 */
using UnityEngine;

public class ItemPaintWidget : AbstractWidget {

    /// <summary>
    /// Shared by all swatches. 0 means collapsed: every swatch sits at x = −380 and hides itself
    /// when enabled.
    /// </summary>
    public static int unfold = 0;

	int index;

	AbstractController controller;

	UIEventListener.VoidDelegate delResetBtnBuy;

	UIEventListener.VoidDelegate delUpdateUI;

	public UISprite maskBack;
	public UISprite maskLock;
	public LabelButtonWidget btnUnlock;

	public GameObject curUse;

	PaintInfo info;

	int startPosition;


	public ItemPaintWidget(){ }

	// Use this for initialization
	public override void Start ()
	{
		base.Start ();
    }

    /// <summary>
    /// While the row is collapsed, any activation is undone immediately.
    /// </summary>
    private void OnEnable()
    {
        if (unfold == 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    public AudioClip soundChangePaint;

    /// <summary>
    /// The order matters: buy buttons are reset through the delegate first, then the paint changes
    /// and the UI updates. Only after that is the new selection's lock state read to choose between
    /// curUse and the unlock button.
    /// </summary>
    public void Select(GameObject obj)
    {
        AudioUtil.PlaySoundEffect(this.soundChangePaint);

		this.delResetBtnBuy (this.gameObject);

		CarInfoManager.GetCurrentCarInfo ().ChangePaint (this.index);
		this.delUpdateUI (null);

        if (!CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked)
        {
            this.curUse.SetActive(true);
            this.btnUnlock.gameObject.SetActive(false);
        }
        else
        {
            this.curUse.SetActive(false);
            this.btnUnlock.gameObject.SetActive(true);
        }

        if (GameObject.FindObjectOfType<CarView>() != null) {
            GameObject.FindObjectOfType<CarView>().UpdateInfo();
        }
    }

    public void Init(int index, AbstractController controller, UIEventListener.VoidDelegate delUpdateUI, UIEventListener.VoidDelegate delResetBtnBuy)
    {
		this.index = index;
		this.delResetBtnBuy = delResetBtnBuy;
		this.delUpdateUI = delUpdateUI;
		this.controller = controller;

        this.info = CarInfoManager.GetCurrentCarInfo().PaintArray[index];
		this.GetComponent<UIButton> ().enabled = false;

		UpdateInfo ();

		this.SetDelegate (this.Select);
    }

	/// <summary>
	/// When unlocked, curUse shows only on the selected swatch. When locked, the unlock button
	/// shows only on the selected swatch. Its label shows video progress such as "2/3" when videos
	/// are required. Otherwise it shows the raw Currency for type 1, or a real-money price for type
	/// 0.
	/// </summary>
	public void UpdateInfo()
	{
        this.maskBack.color = this.info.ColorBlock;
		if (!this.info.IsLocked) {
			this.maskLock.gameObject.SetActive(false);

			this.maskLock.gameObject.SetActive (false);
			if (CarInfoManager.GetCurrentCarInfo ().GetCurrentSelectedPaintIndex () != index) {
				this.curUse.SetActive (false);
			} else {
				this.curUse.SetActive (true);
			}

			this.btnUnlock.gameObject.SetActive (false);
		} else {
			this.curUse.SetActive (false);

			this.btnUnlock.SetDelegate (Unlock);

			if(CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaintIndex() == this.index)
			{
				this.btnUnlock.gameObject.SetActive(true);
			}
			else
			{
				this.btnUnlock.gameObject.SetActive(false);
			}


			this.maskLock.gameObject.SetActive(true);

			// 解锁方式
			if(this.info.NeedVideoTimes > 0)		// 需要看视频解锁
			{
				this.btnUnlock.SetLabel(this.info.NowVideoTimes + "/" + this.info.NeedVideoTimes);
				this.btnUnlock.imgFG.gameObject.SetActive(false);
				this.btnUnlock.imgBG.gameObject.SetActive(true);
				this.btnUnlock.label.transform.localPosition = new Vector3(-10, 23f, 0);
			}
			else
            {
				if(this.info.ShopInfo.BuyInfo.TypeCurrency == 1) {
					this.btnUnlock.SetLabel(this.info.ShopInfo.BuyInfo.Currency.ToString());
					this.btnUnlock.imgBG.gameObject.SetActive(false);
				}
                if(this.info.ShopInfo.BuyInfo.TypeCurrency == 0)
                {
                    // This uses the same product lookup as the store: a pay point of −1 or the
                    // code "0000" leaves productInfo null.
                    int buyPoint = PaymentSettings.GetPayPointFromBuyID(this.info.ShopInfo.Id);
                    ProductInfo productInfo = null;

                    if (buyPoint != -1) {
                        if (Payment.CurrentPayWay == Constant.PayWay.PAY_GOOGLE) {
                            // 从谷歌后台获取信息
                            string googleProductId = ((PayAnd_Valvirel)Payment.PayPlugin).GetPayCode(buyPoint);
                            if(!googleProductId.Equals("0000")){
                                productInfo = ProductInfoManager.GetInstance().GetProduct(googleProductId);
                            }
                        }
                    }

                    if (productInfo == null)
                    {
                        if (Payment.CurrentPayWay == Constant.PayWay.PAY_GOOGLE) {
                            // Currency is in hundredths, so 199 is shown as 1.99 followed by the
                            // ABD string.
                            this.btnUnlock.SetLabel(string.Format(i18n.GetString(StringName.SHOP_BUY), "USD " + this.info.ShopInfo.BuyInfo.Currency / 100.0f) + i18n.GetString(StringName.ABD));
                            this.btnUnlock.label.fontSize = 28;
                        } else {
                            this.btnUnlock.SetLabel(string.Format(i18n.GetString(StringName.SHOP_BUY), this.info.ShopInfo.BuyInfo.Currency / 100.0f) + i18n.GetString(StringName.ABD));
                        }
                    }
                    else
                    {
                        this.btnUnlock.SetLabel(string.Format(i18n.GetString(StringName.SHOP_BUY), productInfo.PriceWord) + i18n.GetString(StringName.ABD));
                        this.btnUnlock.label.fontSize = 28;
                    }
					this.btnUnlock.imgFG.gameObject.SetActive(false);
					this.btnUnlock.imgBG.gameObject.SetActive(false);
					this.btnUnlock.label.transform.localPosition = new Vector3(0, 0, 0);
                }
			}
		}
	}

	void Unlock(GameObject btn)
    {
		// With NeedVideoTimes 3, each completed ad adds one, and the third calls UnlockSuccess and
		// then UnlockPaintImmediately. The label is redrawn after every ad. Once the videos are
		// done, or when no videos are required, the purchase path is used instead.
		if(this.info.NeedVideoTimes > 0 && this.info.NowVideoTimes < this.info.NeedVideoTimes)		// 需要看视频解锁且未解锁
		{
            AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd08, 9999, delegate{
                this.info.NowVideoTimes++;

                if(this.info.NowVideoTimes >= this.info.NeedVideoTimes)
                {
                    // 发送奖励成功的消息
                    this.UnlockSuccess(null);

                    // 获取车辆
                    this.info.UnlockPaintImmediately(null);
                }
                this.UpdateInfo();
            }, null);
		}
		else
		{
			this.info.UnlockPaint (this.controller, this.UnlockSuccess);
		}
    }

	/// <summary>
	/// Records a "Color" event keyed as carGID_paintGID, refreshes the title bar, and detaches and
	/// hides the unlock button.
	/// </summary>
	void UnlockSuccess(GameObject btn)
	{
		UMengConstant.OnEvent ("Color", string.Format("{0}_{1}", CarInfoManager.GetCurrentCarInfo().GID, this.info.GID));

		NewTitleBarInfoWidget.UpdateDataAfterGetReward ();

        this.btnUnlock.SetDelegate(null);
        this.btnUnlock.gameObject.SetActive(false);

        // Car 3, paint 2 gives "Car3Paint2". It is reported only when neither debug flag is set.
        string goodName = "Car" + CarInfoManager.GetCurrentCarInfo().Id + "Paint" + this.index;
        if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
        {
            MeldaLio.getGoods(goodName, 1, 2, 9999);
        }

        if (GameObject.FindObjectOfType<CarView>() != null) {
            GameObject.FindObjectOfType<CarView>().UpdateInfo();
        }
    }

    /// <summary>
    /// Collapsed, every index maps to −380. Unfolded, the position is −160 + index × maxX: with
    /// maxX 100, index 2 gives 40.
    /// </summary>
    static int Position(int index)
    {
        if (unfold == 0) return -380;
        return -160 + index * AdController.instance.maxX;
    }

    /// <summary>
    /// Always returns the unfolded slot, whatever the state of unfold.
    /// </summary>
    static Vector3 GetFromTo(int id)
    {
        return new Vector3(-160 + id * AdController.instance.maxX, 0, 0);
    }

    /// <summary>
    /// Offsets the current position by 200, and MoveBack removes that offset.
    /// </summary>
    public void MoveForward()
    {
        this.transform.localPosition = new Vector3(Position(this.index) + 200, 0, 0);
    }

    public void MoveBack()
    {
        this.transform.localPosition = new Vector3(Position(this.index), 0, 0);
    }

	public void HideBuyBtn(){
		this.btnUnlock.gameObject.SetActive (false);
	}
	public void ShowBuyBtn(){
	}

	/// <summary>
	/// When collapsed, the tween runs from −380 out to the swatch's slot. When unfolded, it runs
	/// from the slot back to −380.
	/// </summary>
	public static ItemPaintWidget Create(GameObject parent, AbstractController controller, int index, int count, UIEventListener.VoidDelegate delUpdateUI, UIEventListener.VoidDelegate delResetBtnBuy)
	{
		GameObject item = (GameObject)GameObject.Instantiate (Resources.Load ("Prefab/Component/ItemPaint"));
		item.transform.parent = parent.transform;
		item.transform.localPosition = new Vector3(Position(index), 0, 0);
		item.transform.localScale = parent.transform.localScale;
        item.transform.localEulerAngles = parent.transform.localEulerAngles;

        item.GetComponent<TweenPosition>().from = GetFromTo(index);
		item.GetComponent<TweenPosition>().to = new Vector3(-380, 0, 0);

        if (unfold == 0) {
            item.GetComponent<TweenPosition>().from = new Vector3(-380, 0, 0);
            item.GetComponent<TweenPosition>().to = GetFromTo(index);
        }

        item.GetComponent<ItemPaintWidget>().Init(index, controller, delUpdateUI, delResetBtnBuy);

		return item.GetComponent<ItemPaintWidget>();
	}

    /// <summary>
    /// Hides the swatch when collapsed, then swaps the tween's from and to, so the next play
    /// reverses.
    /// </summary>
    public void DelayFalse()
    {
        if (unfold == 0) {
            this.gameObject.SetActive(false);
        }

        Vector3 temp = this.gameObject.GetComponent<TweenPosition>().from;
        this.gameObject.GetComponent<TweenPosition>().from = this.gameObject.GetComponent<TweenPosition>().to;
        this.gameObject.GetComponent<TweenPosition>().to = temp;
    }
}

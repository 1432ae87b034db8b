/*
 * Controls the nitro purchase popup that pauses a race. Create instantiates the prefab and stores
 * the continue callback. Awake binds the view's buy and close delegates, and Start either shows
 * the view or, if another popup already holds the view lock, closes at once. Back, the close
 * button and a successful purchase all end in Close, which hides the view and runs the continue
 * callback at most once.
 */
using UnityEngine;

/// <summary>
/// 比赛中购买氮气：买到后或关闭界面时继续比赛
/// </summary>
public class NewN2OPauseController : AbstractController
{
	private NewN2OPauseView view;

	/// <summary>
	/// Cleared before it runs, so the race is resumed only once.
	/// </summary>
	private UIEventListener.VoidDelegate delContinue;

	private void Awake()
	{
		// Needs NewN2OPauseView on the same GameObject.
		this.view = base.GetComponent<NewN2OPauseView>();
		this.view.delBuy = new UIEventListener.VoidDelegate(this.Buy);
		this.view.delClose = new UIEventListener.VoidDelegate(this.Close);
	}

	private void Start()
	{
		// Show returns false when the shared isCanShow lock is taken.
		if (!this.view.Show())
		{
			// 已有购买界面打开，直接继续比赛
			this.Close(null);
			return;
		}
		// Pushed only when the view was actually shown.
		base.PushView(this);
	}

	public override void Back(GameObject button)
	{
		this.Close(button);
	}

	private void Buy(GameObject button)
	{
		// Takes the first entry of the SHOP_N2O shop list; on success, BuySuccess closes the
		// popup.
		ShopInfo shopInfo = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[0];
		// 4：关卡界面
		BuyInfoModel.Buy(shopInfo.BuyInfo, 4, LevelInfoManager.GetSelectedLevelInfo().Id, this, new Constant.VoidStringDelegate(this.BuySuccess), null);
	}

	private void BuySuccess(string msg)
	{
		this.Close(null);
	}

	private void Close(GameObject button)
	{
		this.view.Hide();
		if (this.delContinue != null)
		{
			// Copied and cleared before the call, so a Close reached again from inside the
			// callback does not run it twice.
			UIEventListener.VoidDelegate del = this.delContinue;
			this.delContinue = null;
			del(button);
		}
	}

	public static AbstractController Create(UIEventListener.VoidDelegate delContinue)
	{
		// Nothing shows until Start runs on the new object.
		GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("Prefab/View/NewViewN2OPause")) as GameObject;
		NewN2OPauseController controller = obj.GetComponent<NewN2OPauseController>();
		controller.delContinue = delContinue;
		return controller;
	}
}

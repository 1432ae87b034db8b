/*
 * Fades a full-screen widget in and out. ShowScreenFlash queues a handler and starts the fade-in
 * from the current alpha. Update raises alpha at 1/FADE_TIME per real second; at 1 it runs and
 * clears the queued handlers, then fades back out and deactivates the screen at 0.
 */
using UnityEngine;

/// <summary>
/// 闪屏：画面渐变到全白（遮住画面），此时回调，然后再渐隐。
/// 倒计时和暂停时 timeScale 为 0，所以按真实时间计算。
/// </summary>
public class ScreenChange : MonoBehaviour
{
	/// <summary>
	/// Seconds of real time for each direction, so a full flash lasts about 0.4 seconds.
	/// </summary>
	private const float FADE_TIME = 0.2f;

	private const int STEP_NONE = 0;

	private const int STEP_IN = 1;

	private const int STEP_OUT = 2;

	/// <summary>
	/// 遮住画面的全屏图片
	/// </summary>
	public UIWidget screen;

	/// <summary>
	/// Combined handlers wait here until the screen is fully covered.
	/// </summary>
	private UIEventListener.VoidDelegate handler;

	private int step;

	/// <summary>
	/// Kept between flashes so a new flash continues from the current level instead of jumping.
	/// </summary>
	private float alpha;

	/// <summary>
	/// 闪屏，画面被遮住时调用 hdlr
	/// </summary>
	public void ShowScreenFlash(UIEventListener.VoidDelegate hdlr)
	{
		// Handlers are combined, so every flash requested before the screen is covered runs once
		// at full cover.
		this.handler = (UIEventListener.VoidDelegate)System.Delegate.Combine(this.handler, hdlr);
		this.step = STEP_IN;
		// A flash requested mid fade-out fades back in from the present alpha.
		this.screen.alpha = this.alpha;
		this.screen.gameObject.SetActive(true);
	}

	private void Update()
	{
		if (this.step == STEP_IN)
		{
			// e.g. 0.1 seconds of real time raises alpha by 0.5.
			this.alpha += RealTime.deltaTime / FADE_TIME;
			if (this.alpha >= 1f)
			{
				this.alpha = 1f;
				this.step = STEP_OUT;
				this.screen.alpha = this.alpha;
				// Copied and cleared before the call; a handler that calls ShowScreenFlash
				// switches back to fading in, with its new handler queued for the next full cover.
				UIEventListener.VoidDelegate hdlr = this.handler;
				this.handler = null;
				if (hdlr != null)
				{
					hdlr(base.gameObject);
				}
				// Returning here keeps a handler's own alpha or step change from being
				// overwritten.
				return;
			}
			this.screen.alpha = this.alpha;
		}
		else if (this.step == STEP_OUT)
		{
			// The fade-out uses the same rate as the fade-in.
			this.alpha -= RealTime.deltaTime / FADE_TIME;
			if (this.alpha <= 0f)
			{
				this.alpha = 0f;
				this.step = STEP_NONE;
				// The screen is deactivated only when fully transparent.
				this.screen.gameObject.SetActive(false);
			}
			this.screen.alpha = this.alpha;
		}
	}
}

/*
 * Nitro purchase popup view. It shows the current nitro stock and forwards button clicks to delBuy
 * and delClose, which its controller sets. The static isCanShow flag acts as a lock shared by all
 * instances: Show takes it, and Hide, also run on destroy, releases it.
 */
using UnityEngine;

/// <summary>
/// 比赛中氮气用完时弹出的购买氮气界面
/// </summary>
public class NewN2OPauseView : MonoBehaviour
{
	/// <summary>
	/// 能否弹出界面：界面打开时为 false，防止重复弹出；每场比赛开始时重置为 true
	/// </summary>
	public static bool isCanShow = true;

	public GameObject panel;

	public UILabel labelCount;

	public GameObject btnBuy;

	public GameObject btnClose;

	public UIEventListener.VoidDelegate delBuy;

	public UIEventListener.VoidDelegate delClose;

	private void Awake()
	{
		// Clicks are routed through OnBuy and OnClose, so the delegates can be set after Awake and
		// may be null.
		UIEventListener.Get(this.btnBuy).onClick = new UIEventListener.VoidDelegate(this.OnBuy);
		UIEventListener.Get(this.btnClose).onClick = new UIEventListener.VoidDelegate(this.OnClose);
	}

	/// <summary>
	/// 显示界面，已有界面打开时不显示
	/// </summary>
	public bool Show()
	{
		if (!NewN2OPauseView.isCanShow)
		{
			return false;
		}
		// The lock is taken before the panel opens; a second Show returns false until Hide.
		NewN2OPauseView.isCanShow = false;
		// Shows the stock at the moment of opening; it is not refreshed while open.
		this.labelCount.text = GameSettings.CountN2O.ToString();
		this.panel.SetActive(true);
		return true;
	}

	public void Hide()
	{
		// Only an instance whose panel is open releases the lock, so hiding a view that was never
		// shown does not free another's lock.
		if (this.panel.activeSelf)
		{
			this.panel.SetActive(false);
			NewN2OPauseView.isCanShow = true;
		}
	}

	private void OnDestroy()
	{
		// Destroying an open view still releases the lock.
		this.Hide();
	}

	private void OnBuy(GameObject go)
	{
		if (this.delBuy != null)
		{
			this.delBuy(go);
		}
	}

	private void OnClose(GameObject go)
	{
		if (this.delClose != null)
		{
			this.delClose(go);
		}
	}
}

/*
 * Drives the in-race nitro button. count is a cached copy of GameSettings.CountN2O, refreshed on
 * Setup, Reset, fire events and RefreshNitroCount. The progress fill and the fire effect follow
 * the car's stockNitro prop every frame. CouldFire needs both stock and the prop's own readiness.
 */
using UnityEngine;

/// <summary>
/// 比赛界面的氮气按钮：显示库存氮气数量、燃烧进度，判断能否使用或需要购买
/// </summary>
public class RaceUI_Nitro : MonoBehaviour
{
	/// <summary>
	/// 库存氮气数量
	/// </summary>
	public UILabel labelCount;

	/// <summary>
	/// 氮气燃烧的剩余进度
	/// </summary>
	public UISprite spriteProgress;

	/// <summary>
	/// 氮气燃烧时的按钮特效
	/// </summary>
	public GameObject effectFire;

	/// <summary>
	/// Set by Setup; Update does nothing until then.
	/// </summary>
	private WMCar car;

	private int count;

	public void Setup(WMCar car)
	{
		this.car = car;
		this.Reset();
	}

	public void Reset()
	{
		// Clears the fill and the effect left over from a previous race.
		this.RefreshNitroCount(GameSettings.CountN2O);
		this.effectFire.SetActive(false);
		this.spriteProgress.fillAmount = 0f;
	}

	/// <summary>
	/// 有库存氮气，并且上一次的氮气已燃烧完、冷却完
	/// </summary>
	public bool CouldFire()
	{
		// car must have been set by Setup.
		return this.count > 0 && this.car.stockNitro.CouldFire();
	}

	/// <summary>
	/// 没有库存氮气，需要购买
	/// </summary>
	public bool NeedBuy()
	{
		// Zero or negative stock counts as needing a purchase, whereas RandomProp treats a
		// negative count as unlimited.
		return this.count <= 0;
	}

	/// <summary>
	/// 氮气点燃（true）或燃烧结束（false）
	/// </summary>
	public void OnNitroFire(bool fire)
	{
		// Stock is read again because firing may have changed GameSettings.CountN2O.
		this.RefreshNitroCount(GameSettings.CountN2O);
		this.effectFire.SetActive(fire);
	}

	public void RefreshNitroCount(int count)
	{
		this.count = count;
		this.labelCount.text = count.ToString();
	}

	private void Update()
	{
		if (this.car == null)
		{
			return;
		}
		// Goes from 1 at fire time down to 0 when the burn ends.
		this.spriteProgress.fillAmount = this.car.stockNitro.GetProgress();
		// Turns the effect off once the burn is over, even if no OnNitroFire(false) call came.
		if (this.car.stockNitro.currentProgress <= 0f && this.effectFire.activeSelf)
		{
			this.OnNitroFire(false);
		}
	}
}

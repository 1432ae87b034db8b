/*
 * AI car that swaps the base stock nitro for a Prop_NitroAI built with the configured N2O amount,
 * and can restore its charge count to that amount.
 */
using UnityEngine;

/// <summary>
/// AI车辆：自动驾驶，按AI配置使用库存氮气。
/// </summary>
public class WMCar_AI : WMCar
{
    /// <summary>
    /// 配置的氮气数量。
    /// </summary>
    private int n2oAmount;

    protected override void SetupProps(VehicleInfo info)
    {
        base.SetupProps(info);
        this.n2oAmount = info.aiInfo != null ? info.aiInfo.AIN2OAmount : 0;
        // This replaces the stock nitro made by the base call, while the pick and drift props from
        // the base are kept.
        this.stockNitro = new Prop_NitroAI(this, n2oAmount, RaceConst.N2O_BUY_FULLTIME, RaceConst.N2O_BUY_FIRSTTIME, RaceConst.N2O_BUY_COOLTIME, RaceConst.N2O_ID_BUY);
    }

    /// <summary>
    /// 玩家使用了库存氮气：AI的氮气补足到配置的数量。
    /// </summary>
    public void UpdateN2OCount()
    {
        if (this.stockNitro.count < this.n2oAmount)
        {
            this.stockNitro.count = this.n2oAmount;
        }
    }
}

/// <summary>
/// 购买入口编号（BuyInfoModel.Buy 的 position，随统计上报），与车库界面的车辆、升级购买一致
/// </summary>
public enum BuyInfoCode
{
	// 车库界面解锁车漆
	BUYINFO_PAINT = 2,
}

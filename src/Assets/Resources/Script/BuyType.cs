/// <summary>
/// 购买入口编号（BuyInfoModel.Buy 的 position，随统计上报 MeldaLio.consumeGoods）
/// 结果界面的编号与 GiftBuyManager 一致：胜利 8，失败 9
/// </summary>
public class BuyType
{
    // 考试通过后花钱重考
    public const int EXAM_SUCCESS_RETRY = 8;
    // 考试失败后花钱重考
    public const int EXAM_FAILED_RETRY = 9;
}

/// <summary>
/// 签到列表中的一天（签到界面上的奖励格子）
/// </summary>
public class ItemSignInWidget : AbstractWidget
{
}

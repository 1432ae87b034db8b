/// <summary>
/// 奖励提示项（RewardToastManager.toastItem 列表的元素）
/// </summary>
public class ToastItem
{
}

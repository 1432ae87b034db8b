/// <summary>
/// 组件上用到的多语言字符串 Id（i18n.GetString 的参数）
/// </summary>
public class StringName
{
	// 档案（章节）
	public const int STORE = 901;                   //解锁价格
	/// <summary>
	/// These ids are passed to i18n.GetString and must stay unique.
	/// </summary>
	public const int UNLOCK_ARCHIVES = 902;         //解锁档案
	public const int GOTO_EXAM = 903;               //去考试解锁
	public const int LOCKED_ARCHIVES = 904;         //档案未解锁
	public const int RETURN_ARCHIVE = 905;          //返回提示
	public const int RETURN_UNLOCKED_ARCHIVE = 906; //返回已解锁档案
	public const int DESC_ARCHIVE = 907;            //档案说明

	// 商店
	public const int SHOP_BUY = 908;                //购买价格
	public const int SHOP_SALE = 909;               //折扣价格
	public const int OFF = 910;                     //折扣
	/// <summary>
	/// ABD is appended after the formatted SHOP_BUY text, whose argument is the price.
	/// </summary>
	public const int ABD = 911;                     //价格后缀
}

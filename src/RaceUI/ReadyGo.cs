using UnityEngine;

/// <summary>
/// 暂停后继续比赛时的 3、2、1、GO 倒数
/// </summary>
public class ReadyGo : MonoBehaviour
{
	private const float GO_SHOW_TIME = 0.5f;

	/// <summary>
	/// 倒数数字（0 显示 GO）
	/// </summary>
	public UILabel labelNum;

	private int showNum = -1;

	/// <summary>
	/// 显示倒数数字，0 显示 GO 之后自动隐藏
	/// </summary>
	public void ShowNum(int num)
	{
		// Repeating the shown number is ignored, so calling this every frame does not restart the
		// GO hide timer.
		if (this.showNum == num && base.gameObject.activeSelf)
		{
			return;
		}
		this.showNum = num;
		base.CancelInvoke("Hide");
		base.gameObject.SetActive(true);
		this.labelNum.text = ((num > 0) ? num.ToString() : "GO");
		if (num <= 0)
		{
			base.Invoke("Hide", GO_SHOW_TIME);
		}
	}

	public void Hide()
	{
		base.CancelInvoke("Hide");
		// -1 matches no number, so the next ShowNum always applies.
		this.showNum = -1;
		base.gameObject.SetActive(false);
	}
}

using UnityEngine;

/// <summary>
/// 氮气加速时覆盖全屏的速度线，颜色区分普通氮气和漂移氮气
/// </summary>
public class ScreenNitro : MonoBehaviour
{
	/// <summary>
	/// 全屏的速度线图片
	/// </summary>
	public UITexture texture;

	/// <summary>
	/// The color is what tells normal nitro from drift nitro.
	/// </summary>
	public void setTextureColor(Color32 color)
	{
		this.texture.color = color;
	}
}

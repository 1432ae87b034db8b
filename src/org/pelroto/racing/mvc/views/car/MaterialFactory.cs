/*
 * Applies a paint to a car model. Each renderer whose object name starts with Body gets the
 * paint's metal colours and texture, each one starting with Glass gets the glass ones, and all
 * others are left alone.
 */
using UnityEngine;

/// <summary>
/// 按车漆设置车辆模型的材质：车身为金属漆，车窗为玻璃
/// </summary>
public class MaterialFactory
{
	// 车身与车窗节点的名字前缀
	private const string PREFIX_BODY = "Body";
	private const string PREFIX_GLASS = "Glass";
	// 无贴图
	private const string PIC_NONE = "PIC-NA";
	private const string PATH_PAINT_TEXTURE = "Textures/Paint/";

	private const string COLOR_MAIN = "_Color";
	private const string COLOR_SPEC = "_SpecColor";

	public static void SetupForView(GameObject car, PaintInfo paint)
	{
		if (null == car || null == paint) {
			return;
		}

		// Passing true includes inactive children. Reading renderer.material gives that renderer
		// its own material instance, so shared materials are not changed.
		Renderer[] renderers = car.GetComponentsInChildren<Renderer>(true);
		foreach (Renderer renderer in renderers) {
			string name = renderer.gameObject.name;
			if (name.StartsWith(PREFIX_BODY)) {
				SetupMaterial(renderer.material, paint.MatelColor1, paint.MatelColor2, paint.MatelPic);
			} else if (name.StartsWith(PREFIX_GLASS)) {
				SetupMaterial(renderer.material, paint.GlassColor1, paint.GlassColor2, paint.GlassPic);
			}
		}
	}

	private static void SetupMaterial(Material material, Color color, Color specColor, string pic)
	{
		material.SetColor(COLOR_MAIN, color);
		material.SetColor(COLOR_SPEC, specColor);
		// PIC-NA keeps the current texture; any other name is loaded from Resources under
		// Textures/Paint/, and a missing asset gives null.
		if (pic != PIC_NONE) {
			material.mainTexture = Resources.Load(PATH_PAINT_TEXTURE + pic) as Texture;
		}
	}
}

/*
 * Draws the track map and one moving marker per car. Setup clears old markers, reads the map edges
 * from the race resource, works out a world-to-pixel scale, and clones a marker template for each
 * car. Each frame, Update places every marker from its car's world x and z. ResetMapIndicator
 * destroys the markers and forgets the cars; Reset reactivates the existing ones.
 */
using UnityEngine;

/// <summary>
/// 小地图：显示赛道图和每辆车的位置标记。
/// 赛道资源中的 leftOffset、rightOffset 是地图左右边缘的世界坐标 x（左边为 -leftOffset），topOffset 是上边缘的世界坐标 z。
/// </summary>
public class MiniMap : MonoBehaviour
{
	/// <summary>
	/// 赛道图（左上角为锚点）
	/// </summary>
	public UITexture mapTexture;

	/// <summary>
	/// 主角车标记的模板
	/// </summary>
	public UISprite indicatorHero;

	/// <summary>
	/// 其他车标记的模板
	/// </summary>
	public UISprite indicatorAI;

	/// <summary>
	/// Indexed in step with indicators, in the car order at Setup time.
	/// </summary>
	private WMCar[] cars;

	private UISprite[] indicators;

	/// <summary>
	/// Pixels per world unit, from the map texture width over the track's world width.
	/// </summary>
	private float scale;

	private float leftOffset;

	private float topOffset;

	public void Setup(RaceResource res, RaceManager mgr)
	{
		this.ResetMapIndicator();
		this.mapTexture.mainTexture = res.mapTexture;
		this.leftOffset = res.leftOffset;
		this.topOffset = res.topOffset;
		// e.g. a 400 pixel wide map with leftOffset 100 and rightOffset 100 gives 2 pixels per
		// world unit.
		this.scale = (float)this.mapTexture.width / (res.leftOffset + res.rightOffset);
		// 比赛中 mgr.cars 会按名次重新排序，这里保存一份
		this.cars = (WMCar[])mgr.cars.Clone();
		this.indicators = new UISprite[this.cars.Length];
		for (int i = 0; i < this.cars.Length; i++)
		{
			// The player's racer gets the hero template; every other car gets the AI template.
			UISprite template = (this.cars[i] == mgr.racer) ? this.indicatorHero : this.indicatorAI;
			// The clone is a sibling of the template, so it shares the map's local coordinate
			// space.
			GameObject go = NGUITools.AddChild(template.cachedTransform.parent.gameObject, template.gameObject);
			go.SetActive(true);
			this.indicators[i] = go.GetComponent<UISprite>();
			// The car also keeps a reference to its marker.
			this.cars[i].mapIndicator = this.indicators[i];
		}
		this.UpdateIndicators();
	}

	/// <summary>
	/// 重新开始比赛：所有车的标记重新显示
	/// </summary>
	public void Reset()
	{
		// Nothing to do before Setup or after ResetMapIndicator.
		if (this.indicators == null)
		{
			return;
		}
		for (int i = 0; i < this.indicators.Length; i++)
		{
			this.indicators[i].gameObject.SetActive(true);
		}
		this.UpdateIndicators();
	}

	/// <summary>
	/// 车辆重新创建之前，删除旧车的标记
	/// </summary>
	public void ResetMapIndicator()
	{
		if (this.indicators != null)
		{
			for (int i = 0; i < this.indicators.Length; i++)
			{
				if (this.indicators[i] != null)
				{
					// Markers already destroyed elsewhere are skipped by the null check above.
					UnityEngine.Object.Destroy(this.indicators[i].gameObject);
				}
			}
		}
		this.indicators = null;
		this.cars = null;
	}

	private void Update()
	{
		this.UpdateIndicators();
	}

	private void UpdateIndicators()
	{
		if (this.cars == null)
		{
			return;
		}
		for (int i = 0; i < this.cars.Length; i++)
		{
			// Skips cars or markers destroyed since Setup.
			if (this.cars[i] == null || this.indicators[i] == null)
			{
				continue;
			}
			Vector3 position = this.cars[i].transform.position;
			// x is shifted so the left edge (-leftOffset) maps to 0; z minus topOffset is 0 at the
			// top edge and negative below it, matching the top-left anchor. E.g. leftOffset 100,
			// topOffset 50, scale 2 and a car at x -60, z 20 give (80, -60).
			this.indicators[i].cachedTransform.localPosition = new Vector3((position.x + this.leftOffset) * this.scale, (position.z - this.topOffset) * this.scale, 0f);
		}
	}
}

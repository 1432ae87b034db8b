/*
 * On the fastest quality level, gives every road renderer the Mobile/Diffuse shader, which is
 * looked up once and cached statically, and raises the terrain's heightmap pixel error to 300.
 */
using UnityEngine;

public class RoadQuality : MonoBehaviour
{
	private static Shader newShader;

	public MeshRenderer[] roadRenders;

	public Terrain terrain;

	private void Awake()
	{
		if (QualityManager.IsFastest())
		{
			if (RoadQuality.newShader == null)
			{
				RoadQuality.newShader = Shader.Find("Mobile/Diffuse");
			}
			for (int i = 0; i < this.roadRenders.Length; i++)
			{
				this.roadRenders[i].material.shader = RoadQuality.newShader;
			}
			if (this.terrain != null)
			{
				this.terrain.heightmapPixelError = 300f;
			}
		}
	}
}

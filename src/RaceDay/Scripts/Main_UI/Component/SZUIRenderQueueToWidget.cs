/*
 * Sets this renderer's shared material render queue to the widget's draw-call queue plus an
 * offset, every frame and also in the editor. For example, a queue of 3000 plus the default offset
 * gives 6000. A sum of zero or less is skipped.
 */
using UnityEngine;

[ExecuteInEditMode]
internal class SZUIRenderQueueToWidget : MonoBehaviour
{
	public UIWidget widget;

	public bool runOnlyOnce;

	public int rendererQOffset = 3000;

	private void Update()
	{
		Renderer renderer = base.renderer;
		if (this.widget == null)
		{
			this.widget = base.GetComponent<UIWidget>();
		}
		if (this.widget != null && this.widget.drawCall != null && renderer != null)
		{
			int renderQueue = this.widget.drawCall.renderQueue + this.rendererQOffset;
			if (renderQueue > 0)
			{
				renderer.sharedMaterial.renderQueue = renderQueue;
			}
		}
		// runOnlyOnce switches the component off after its first update in play mode.
		if (this.runOnlyOnce && Application.isPlaying)
		{
			base.enabled = false;
		}
	}
}

/*
 * Draws a row of page-indicator dots. Init destroys any earlier dots, then adds countTotal sprites
 * laid out by Utils.GetPositionOfList and scaled from the atlas size. SetIndex sets every dot back
 * to the plain sprite, then marks one clamped index as selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemIndexWidget : AbstractWidget {
	const float ALPHA_ITEM_INDEX = 0.3f;

	public ItemIndexWidget(){ }

	// Use this for initialization
	public override void Start ()
	{
	}
	
	private List<UISprite> indexList;

	public float size;
	public UIAtlas atlas;

	public string imgDot;
	public string imgDotSelected;

	// Use this for initialization
	void Awake()
	{
		this.AdaptView ();
	}
	public void Init(int countTotal, int gap, int depth)
	{
        if (this.indexList != null && this.indexList.Count > 0){
            for (int i = 0; i < this.indexList.Count; i++)
            {
                NGUITools.Destroy(this.indexList[i].gameObject);
            }
        }

        this.indexList = new List<UISprite>();

        // Base size comes from the plain dot sprite and is multiplied by size, then truncated. For
        // example, 20 × 1.5 gives 30.
        int width = this.atlas.GetSprite(imgDot).width;
        int height = this.atlas.GetSprite(imgDot).height;

		for (int i = 0; i < countTotal; i++) {
			UISprite item = NGUITools.AddSprite (gameObject, atlas, imgDot);
			item.transform.localPosition = new Vector3(Utils.GetPositionOfList(i, countTotal, gap), 0, 0);
			item.depth = depth;
            item.height = (int)(height * this.size);
            item.width = (int)(width * this.size);

			item.alpha = 1.0f;

			this.indexList.Add(item);
		}
	}

	/// <summary>
	/// The index is clamped into range: with 5 dots, 9 becomes 4 and −1 becomes 0. Init must have
	/// created at least one dot.
	/// </summary>
	public void SetIndex(int index)
	{
        foreach (UISprite sprite in this.indexList) {
			sprite.spriteName = imgDot;
		}

		if (index < 0) {
			index = 0;
		}

		if (index >= this.indexList.Count) {
			index = this.indexList.Count - 1;
		}

		this.indexList[index].spriteName = imgDotSelected;
	}
}

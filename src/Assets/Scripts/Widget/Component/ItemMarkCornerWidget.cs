/*
 * Shows a corner badge with a number. Create instantiates it under a parent with an identity
 * transform and shifts its depths. SetValue grays the background for zero or below and widens or
 * narrows the background by exactly as much as the label's width changed.
 */
using UnityEngine;

public class ItemMarkCornerWidget : AbstractWidget {
    const string IMG_BG_GRAY = "bg_amount_gray";
    const string IMG_BG = "bg_amount";

    public UISprite background;
    public UILabel label;

	public ItemMarkCornerWidget(){ }

	// Use this for initialization
	void Awake()
	{
		this.AdaptView ();
	}

	public override void Start()
	{
	}

	/// <summary>
	/// Adds to the prefab's depths rather than setting them, so calling it twice stacks the offset.
	/// </summary>
	public ItemMarkCornerWidget init(int minDepth)
	{
		this.background.depth += minDepth;
		this.label.depth += minDepth;

		return this;
	}

	public void SetValue(int val)
	{
        if (val <= 0) {
            this.background.spriteName = IMG_BG_GRAY;
        } else {
            this.background.spriteName = IMG_BG;
        }
		int oldWidth = this.label.width;

		this.label.text = val.ToString();
		int newWidth = this.label.width;
		// If the label grows from 20 to 32 wide, the background grows by 12.
		this.background.width = this.background.width + (newWidth - oldWidth);
	}

	public static ItemMarkCornerWidget Create(GameObject parent, Vector3 pos, int minDepth)
	{
		GameObject item = (GameObject)GameObject.Instantiate (Resources.Load ("Prefab/Component/ItemMarkCorner"));

		item.transform.parent = parent.transform;
		item.transform.localPosition = pos;
		item.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		item.transform.localEulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);
		
		return item.GetComponent<ItemMarkCornerWidget> ().init (minDepth);
	}
}

/*
 * Base two-sprite button whose enable and disable calls also switch the NGUI UIButton and
 * UIButtonScale, tinting the background grey on disable when asked to change colour.
 */
using UnityEngine;

public class ImageButtonWidget : AbstractWidget
{
	public UISprite imgBG;
	public UISprite imgFG;

	// Use this for initialization
	void Awake ()
	{
		base.AdaptView ();
	}

	public override void Start ()
	{
	}

	public void SetBGColor (Color c)
	{
		imgBG.color = c;
		// Default and disabled colours are both set to c and the button is switched off, so later
		// state changes do not repaint over the chosen colour.
		GetComponent<UIButton> ().defaultColor = c;
		GetComponent<UIButton> ().disabledColor = c;
		GetComponent<UIButton> ().enabled = false;
	}

	public void SetBGImg (string img)
	{
		imgBG.spriteName = img;
	}

	public void SetFGImg (string img)
	{
		imgFG.spriteName = img;
	}

	public GameObject GetObjBG ()
	{
		return imgBG.gameObject;
	}
	
	public override void Disabled ()
	{
		Disabled (true);
	}
	
	public virtual void Disabled (bool changeColor)
	{
		base.Disabled ();
		if (changeColor) {
			imgBG.color = new Color (128f / 255f, 
				128f / 255f, 
				128f / 255f);
		} else {
			imgBG.color = Color.white;
			GetComponent<UIButton>().defaultColor = Color.white;
			GetComponent<UIButton>().disabledColor = Color.white;
		}
		GetComponent<UIButton>().enabled = false;
		GetComponent<UIButtonScale>().enabled = false;
	}
	
	public override void Enabled ()
	{
		Enabled (true);
	}
	
	public virtual void Enabled (bool changeColor)
	{
		base.Enabled ();
		if (changeColor) {
			imgBG.color = Color.white;
		}
		GetComponent<UIButton>().enabled = true;
		GetComponent<UIButtonScale>().enabled = true;
	}

	/// <summary>
	/// Adds to the current depths, so calling it twice shifts both sprites by twice minDepth.
	/// </summary>
	public virtual void AdjustDepth (int minDepth)
	{
		imgBG.depth += minDepth;
		imgFG.depth += minDepth;
	}
}

/*
 * Image button with a text label; the text can be set directly or by i18n string id, and its color
 * can be changed.
 */
using UnityEngine;

/*
 * 带文字的按钮：在图片按钮上加一个文本
 * 
 * */
public class LabelButtonWidget : ImageButtonWidget
{
	public UILabel label;

	// Use this for initialization
	void Awake ()
	{
		// Layout is adapted in Awake; the empty Start override keeps the base Start from running.
		AdaptView ();
	}

	public override void Start ()
	{
	}

	public void SetLabel (string txt)
	{
		label.text = txt;
	}

	public void SetLabel (int labelId)
	{
		// Looks up the localized text for the id and sets it through the string overload.
		SetLabel (i18n.GetString (labelId));
	}

	public GameObject GetObjLabel ()
	{
		return label.gameObject;
	}

	public void SetLabelColor (Color c)
	{
		label.color = c;
	}
}

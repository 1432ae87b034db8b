/*
 * Extends the image button with an icon, a main and a sub label, and an optional corner mark.
 * ShowCurrencyContent switches between a coin price and plain text, nudging icon and label when
 * the button uses the second small background. SetMarkValue creates the mark lazily, and
 * RemoveMark drops it so the next call recreates it.
 */
using UnityEngine;
using System;
using System.IO;

public class IconButtonWidget : ImageButtonWidget
{
	private const string IMG_BG_0 = "btn_small_color";
	private const string IMG_BG_1 = "btn_small2_color";
	private static string IMG_COIN = GameData.ItemImgEnum.item_coin.ToString ();
	private static string IMG_DIAMOND = GameData.ItemImgEnum.item_diamond.ToString ();
	private ItemMarkCornerWidget markLabel;
	public UISprite icon;
	public UILabel label;
	public UILabel labelSub;

	// Use this for initialization
	void Awake ()
	{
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
		SetLabel (i18n.GetString (labelId));
	}

	public void SetLabelSub (string txt)
	{
		labelSub.text = txt;
	}

	public void SetLabelSub (int labelId)
	{
		SetLabelSub (i18n.GetString (labelId));
	}

	/// <summary>
	/// The id is not used: an empty BuyInfo is built and passed on, so the result depends on its
	/// default field values.
	/// </summary>
	public void ShowCurrencyContent (int buyId)
	{
		BuyInfo info = new BuyInfo ();
		ShowCurrencyContent (info);
	}

	public void ShowCurrencyContent (BuyInfo info)
	{
		if (null != info) {
			// Type 1 shows the coin icon with a left-pivoted price, and type 0 hides the icon and
			// centres the label; any other type changes nothing.
			if (1 == info.TypeCurrency) {
				icon.gameObject.SetActive (true);
				icon.spriteName = IMG_COIN;
				label.pivot = UIWidget.Pivot.Left;
				label.text = info.Currency.ToString ();
				if (imgBG.spriteName.Equals (IMG_BG_1)) {
					icon.transform.localPosition = new Vector3 (-35, icon.transform.localPosition.y, icon.transform.localPosition.z);
					label.transform.localPosition = new Vector3 (-23, label.transform.localPosition.y, label.transform.localPosition.z);
				}
			} else if (0 == info.TypeCurrency) {
				icon.gameObject.SetActive (false);
				label.pivot = UIWidget.Pivot.Center;
				if (imgBG.spriteName.Equals (IMG_BG_1)) {
					label.transform.localPosition = new Vector3 (0, label.transform.localPosition.y, label.transform.localPosition.z);
				}
			}
		}
	}

	public void ShowLabelContent (string txt)
	{
		Destroy (icon);
		label.pivot = UIWidget.Pivot.Center;
		label.transform.localPosition = new Vector3 (0, -3, 0);
		label.text = txt;
	}

	public void SetMarkValue (int val)
	{
		if (null == markLabel) {
			// The mark is placed at the background's top-left corner, 5 units down; e.g. a 100x40
			// background gives (-50, 15).
			markLabel = ItemMarkCornerWidget.Create (gameObject, new Vector3(-imgBG.width / 2, imgBG.height / 2 - 5), 0);		
		}

		if (val > 0) {
			markLabel.Show ();
			markLabel.SetValue (val);
		} else {
			markLabel.Hide ();
		}
	}

	public void RemoveMark ()
	{
		if (null != markLabel) {
			markLabel.Remove ();
			markLabel = null;
		}
	}
}

/*
 * Two-button toggle that swaps the pressed and normal sprites and marks the selected side's label
 * yellow; the left button pairs with the center label and the right button with the right label.
 */
using UnityEngine;

public class OnlineSwitchWidget : MonoBehaviour
{

	public UISprite btnLeft;
	/// <summary>
	/// 按钮右
	/// </summary>
	public UISprite btnRight;
	/// <summary>
	/// 标签中心
	/// </summary>
	public UILabel labelCenter;
	/// <summary>
	/// 标签右
	/// </summary>
	public UILabel labelRight;

	void Start ()
	{
		// The center label text comes from a localized string id when the widget starts.
		labelCenter.text = i18n.GetString(316);
	}
	/**
	 * 按钮左 
	 */
	public void OnBtnLeftClicked ()
	{
		SetLeftButtonSelected (true);
	}

	/**
	 * 按钮右 
	 */
	public void OnBtnRightClicked ()
	{
		SetLeftButtonSelected (false);
	}

	public void SetLeftButtonSelected (bool selected)
	{
		if (selected) {
			//左按钮按下  右按钮没有按下 
			btnLeft.spriteName = "BtnPressed";
			btnRight.spriteName = "BtnNormal";
			//中间字体颜色为黄色
			labelCenter.color = Color.yellow;
			labelRight.color = Color.white;
		} else {
			//右按钮按下  左按钮没有按下 
			btnRight.spriteName = "BtnPressed";
			btnLeft.spriteName = "BtnNormal";
			//右边字体颜色为黄色
			labelCenter.color = Color.white;
			labelRight.color = Color.yellow;
		}
	}
}

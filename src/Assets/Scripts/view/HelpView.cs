/*
 * Fills the help screen on Start: wires the close button to delBack, sets the title, and builds
 * one hint text from every question and answer. delBack must be assigned before Start, which
 * HelpController does in Awake.
 */
using UnityEngine;

public class HelpView : AbstractView
{
	public GameObject itemGrid;
	public UILabel labelTitle;
	public UILabel labelHint;
	public ImageButtonWidget btnClose;

	public UIEventListener.VoidDelegate delBack;

	// Use this for initialization
	void Awake ()
	{
	}
	
	void Start ()
	{
		btnClose.SetDelegate (delBack);
		labelTitle.text = i18n.GetString (349);
		labelHint.text = string.Empty;
		for (int i = 0; i < HelpInfoData.datas.Length; ++i) {
			labelHint.text += i18n.GetString (HelpInfoData.datas [i].TxtQuestionId) + "\n" + i18n.GetString (HelpInfoData.datas [i].TxtAnswerId) + "\n";
		}
	}
}

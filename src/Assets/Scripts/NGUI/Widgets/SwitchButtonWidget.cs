/*
 * A two-state On/Off switch: a click anywhere on the object flips isOn, repaints the two
 * LabelButtonWidget halves, then fires delOn or delOff. TurnOn and TurnOff set the state from code
 * and repaint without firing either callback. Disabled dims both halves and blocks click switching
 * from then on. A callback left null is skipped, so set them through InitDelegate or the public
 * fields before the first click.
 */
using UnityEngine;


/*
 * SwitchButton的父类，点击之后只是控制On/Off的状态切换
 * 
 * */
public class SwitchButtonWidget : AbstractWidget
{
	public UILabel label;
	public LabelButtonWidget btnOn;
	public LabelButtonWidget btnOff;
	/// <summary>
	/// Only Disabled changes this, and nothing here sets it back to true.
	/// </summary>
	private bool isSwitchAble = true;
	public bool isOn = true;
	public UIEventListener.VoidDelegate delOn;
	public UIEventListener.VoidDelegate delOff;
	
	void Awake()
	{
		AdaptView();
	}
	public override void Start ()
	{
        // Assigning onClick replaces any click handler already on this object's listener rather
        // than adding to it.
        UIEventListener.Get(gameObject).onClick = SwitchState;
	}
	public void SetLabel(string txt)
	{
		label.text = txt;
	}
	//设置面板的文本
	public void InitLabel(string labelTitle, string labelOn, string labelOff)
	{
		label.text = labelTitle;

		btnOn.SetLabel(labelOn);
		btnOff.SetLabel(labelOff);
	}
	//设置On Or Off时候执行的回调
	public void InitDelegate(UIEventListener.VoidDelegate delOn, UIEventListener.VoidDelegate delOff)
	{
		this.delOn = delOn;
		this.delOff = delOff;
	}
	
	
	public void TurnOn()
	{
        isOn = true;
        // Passing true repaints without calling delOn or delOff; only user clicks going through
        // SwitchState reach the callbacks.
        ShowState(true);
    }

	public void TurnOff()
	{
        isOn = false;
        ShowState(true);
    }	
	public override void Disabled()
	{
		btnOn.Disabled(false);
		btnOff.Disabled(false);
		
		// Both UIButton components stay enabled while dimmed to 0.7 alpha; clicks are stopped by
		// isSwitchAble instead.
		btnOn.GetComponent<UIButton>().enabled = true;
		btnOff.GetComponent<UIButton>().enabled = true;
		
		btnOn.SetAlpha(0.7f);
		btnOff.SetAlpha(0.7f);
		
		isSwitchAble = false;
	}
    //turn on->off off->on
    void SwitchState(GameObject button)
    {
        if (isSwitchAble)
        {
            isOn = !isOn;
            ShowState(false);
        }
    }
    //connect to turn on off，watching out delegate callback
    void ShowState(bool isInit)
    {
        // The active side shows its background, puts its label at x 0 and takes the highlight
        // color. The other side hides its background, shifts its label 10 units outward (+10 for
        // Off, -10 for On) and turns grey. Only the label's x changes; y and z are kept.
        if (isOn)
        {
            btnOn.GetObjBG().SetActive(true);
            btnOn.GetObjLabel().transform.localPosition = new Vector3(0, btnOn.GetObjLabel().transform.localPosition.y, btnOn.GetObjLabel().transform.localPosition.z);
            btnOn.SetLabelColor(new Color(179 / 255f, 55 / 255f, 0 / 255f));

            btnOff.GetObjBG().SetActive(false);
            btnOff.GetObjLabel().transform.localPosition = new Vector3(10, btnOff.GetObjLabel().transform.localPosition.y, btnOff.GetObjLabel().transform.localPosition.z);
            btnOff.SetLabelColor(new Color(153 / 255f, 153 / 255f, 153 / 255f));

            //注意触发回调
            if (!isInit)
            {
                if (delOn != null)
                    delOn(null);
            }
        }
        else
        {
            btnOn.GetObjBG().SetActive(false);
            btnOn.GetObjLabel().transform.localPosition = new Vector3(-10, btnOn.GetObjLabel().transform.localPosition.y, btnOn.GetObjLabel().transform.localPosition.z);
            btnOn.SetLabelColor(new Color(153 / 255f, 153 / 255f, 153 / 255f));

            btnOff.GetObjBG().SetActive(true);
            btnOff.GetObjLabel().transform.localPosition = new Vector3(0, btnOff.GetObjLabel().transform.localPosition.y, btnOff.GetObjLabel().transform.localPosition.z);
            btnOff.SetLabelColor(new Color(179 / 255f, 55 / 255f, 0 / 255f));

            //注意触发回调
            if (!isInit)
            {
                if (delOff != null)
                    delOff(null);
            }
        }
    }
}

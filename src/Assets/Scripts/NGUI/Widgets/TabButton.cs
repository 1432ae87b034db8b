/*
 * A tab header that highlights itself and reports its index through delOn or delOff whenever it is
 * turned on or off.
 */
using UnityEngine;

public class TabButton : AbstractWidget
{
	public UILabel label;
    public UISprite spriteBackground;
    private UIEventListener.FloatDelegate delOn;
    private UIEventListener.FloatDelegate delOff;

    private bool isOn = false;
    private int index;
    private int btnWidth;
    private int btnHeight;
	
	void Awake()
	{
		AdaptView();
        // The size read in Awake is the off-state size, and the on state shrinks it; for example,
        // 200x60 becomes 176x52.
        btnWidth = spriteBackground.width;
        btnHeight = spriteBackground.height;
    }

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(gameObject).onClick = SwitchState;
	}

    public void SetButtonInfo(int index, string txt, UIEventListener.FloatDelegate delOn, UIEventListener.FloatDelegate delOff)
    {
        this.index = index;
        label.text = txt;
        this.delOn = delOn;
        this.delOff = delOff;
    }

	/// <summary>
	/// The matching callback fires on every call, even when the state does not change.
	/// </summary>
	public void Turn(bool on)
	{
        isOn = on;
        if (isOn)
        {
            spriteBackground.spriteName = "BtnMainTopBackground";
            label.color = Color.yellow;
            spriteBackground.width = btnWidth - 24;
            spriteBackground.height = btnHeight - 8;
            if (delOn != null)
                delOn(null, index);
        }
        else
        {
            spriteBackground.spriteName = "BtnTitlebarBackground";
            label.color = Color.white;
            spriteBackground.width = btnWidth;
            spriteBackground.height = btnHeight;
            if (delOff != null)
                delOff(null, index);
        }
    }

    /// <summary>
    /// A click only turns an off tab on; turning tabs off is left to callers of Turn(false).
    /// </summary>
    void SwitchState(GameObject go)
    {
        if (!isOn)
            Turn(!isOn);
	}
}

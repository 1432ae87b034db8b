/*
 * Shows a labelled value as a continuous bar. After ResetLength or ResetLengthWithBack sets a
 * positive width, values resize the foreground sprite to a share of that pixel width and the
 * slider component is disabled. Otherwise the slider's value is set directly. fullVal is the value
 * of a full bar and must be nonzero.
 */
using System;
using UnityEngine;

public class ProgressContinuousWidget : AbstractWidget
{
    /// <summary>
    /// slider的宽度
    /// </summary>
    private int width = -1;
    public float FullVal
    {
        get { return fullVal; }
        set { fullVal = value; }
    }
    private float fullVal;
    public UILabel labelItem;
    public UILabel labelValue;
    public UISlider slider;
    public UISprite silderBack;
    public UISprite sliderFore;

    void Awake()
    {
        this.AdaptView();
    }

    // Use this for initialization
    public override void Start()
    {
    }

    public void Init(string itemStr, float fullVal)
    {
        this.SetLabelItem(itemStr);
        this.FullVal = fullVal;
    }

    public void ResetLength(float fullVal, int width)
    {
        this.fullVal = fullVal;
        this.width = width;
        silderBack.width = width;
        slider.enabled = false;
    }

    /// <summary>
    /// The background width is set independently of the width used to scale the foreground.
    /// </summary>
    public void ResetLengthWithBack(float fullVal, int width, int backWidth) 
    {
        this.fullVal = fullVal;
        this.width = width;
        silderBack.width = backWidth;
        slider.enabled = false;
    }

    public void SetLabelItem(string str)
    {
        this.labelItem.text = str;
    }

    public void SetValue(float val)
    {
        this.SetValue(val, null);
    }

    public void SetValue(float val, string format)
    {
        this.SetValue(val, 0.0f, format);
    }

    public void SetValue(float val,float baseVal, string format)
    {
        if (format == null)
        {
            // The label shows val plus baseVal, but the bar uses val alone.
            this.labelValue.text = (val + baseVal).ToString();
        }
        else
        {
            this.labelValue.text = String.Format(format, (val + baseVal));
        }

        if (null != this.slider)
        {
            if (width > 0)
            {
                // Example: val 30, fullVal 120 and width 200 give 50 pixels.
                sliderFore.width = (int)((val / fullVal) * width);
            }
            else
            {
                this.slider.value = val / fullVal;
            }
        }
    }


    public void SetValueReverse(float val, float fulBase) {
        this.labelValue.text = val.ToString();

        if (null != this.slider)
        {
            if (width > 0)
            {
                // Fills in reverse, with fulBase as the empty point and fullVal as the full one.
                // For example, fulBase 10, fullVal 4 and val 7 give 3/6 = 0.5.
                sliderFore.width = (int)(((fulBase - val) / (fulBase - fullVal)) * width);
            }
            else
            {
                this.slider.value = (fulBase - val) / (fulBase - fullVal);
            }
        }
    }

    public void SetPercent(float percent)
    {
        // Sets slider.value even when a pixel width is in use.
        this.slider.value = percent;        
        this.labelValue.text = (this.fullVal * percent).ToString();
    }
}

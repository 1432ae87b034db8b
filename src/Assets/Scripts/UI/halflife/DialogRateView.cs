/*
 * Shows the rating popup with a title, a confirm button and a close button. The controller's
 * delConfirm and delClose are bound in Start. The InitDialog overloads store the caller's
 * callbacks in the Additional fields and switch off scaling when timeScale is below 1. Unlike the
 * other popups, scaling here is only this view's flag, and MoveOut fades the whole object out over
 * 0.2 s.
 */
using UnityEngine;

/**
 * 评价弹出框
 */
public class DialogRateView:AbstractView
{
	
	  private CommonController commonController;
	
	 public UILabel title;                  /*内容*/
     public UILabel labelConfirm;            /*确定文字*/
     public LabelButtonWidget btnConfirm;
     public ImageButtonWidget btnClose;
     public UIEventListener.VoidDelegate delConfirm;
     public UIEventListener.VoidDelegate delClose;
	
	
	 public UIEventListener.VoidDelegate delConfirmAdditional;
     public UIEventListener.VoidDelegate delCancelAdditional;

	
	
	
	
	 public CommonController CommonController {
		get{
			return this.commonController;
		}
	}
	
   private bool scaleAble = true;
    public bool ScaleAble {
        get {
                return this.scaleAble;
        }
    }
    
	
	
	/**
	 * 初始化弹出框 仅有内容和按钮
	 */
	public void InitDialog(
	    CommonController commonController,
        string msg, 
	    UIEventListener.VoidDelegate delConfirm,
	    UIEventListener.VoidDelegate delCancel) 
    {
		this.commonController = commonController;
		this.delConfirmAdditional = delConfirm;
		this.delCancelAdditional = delCancel;
		
		if(Time.timeScale<1)
        {
            DisableScale();
        }
    }
	/**
	 * 初始化弹出框 有标题
	 */
	public void InitDialog(CommonController  commonController,string title, string msg,
	 UIEventListener.VoidDelegate delConfirm,
	 UIEventListener.VoidDelegate delCancel) {
		this.commonController = commonController;
		this.delConfirmAdditional = delConfirm;
		this.delCancelAdditional = delCancel;

        if (labelConfirm != null)
        {
            labelConfirm.text = i18n.GetString(3);
        }
		if(Time.timeScale<1)
        {
            DisableScale();
        }
    }

    /// <summary>
    /// Sets the title after the message-only InitDialog, then moves confirm to x = 0 in its
    /// parent's space while keeping y and z.
    /// </summary>
    public void InitAlert(CommonController commonController, string title, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        InitDialog(commonController, msg, delConfirm, delCancel);

        this.title.text = title;

        Vector3 pos = btnConfirm.transform.localPosition;
        btnConfirm.transform.localPosition = new Vector3(0, pos.y, pos.z);
    }
    
	/**
	 * 关闭缩放动画
	 */
    public void DisableScale()
    {
        // Only the flag changes here; no panel widget is touched, so the animated close uses the
        // fade alone.
        this.scaleAble = false;
    }
	
	
	
	/// <summary>
	/// Runs after the controller's Awake has filled delConfirm and delClose.
	/// </summary>
	void Start () {
		btnConfirm.SetDelegate(this.delConfirm);

		btnClose.SetDelegate(this.delClose);
		
	}
	
	/**
	 * 弹出框消失
	 */
	 public void MoveOut()
    {
        TweenAlpha tweener = this.gameObject.AddComponent<TweenAlpha>();
        tweener.from = 1f;
        tweener.to = 0f;
        tweener.duration = 0.2f;
        tweener.method = UITweener.Method.EaseOut;
    }
	 
	

}

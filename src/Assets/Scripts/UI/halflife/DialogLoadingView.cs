/*
 * Shows the loading popup. Init sets the message and, when timeScale is below 1, turns off the
 * panel's scale animation. FixedUpdate spins the loading icon, and MoveOut plays the closing scale
 * and fade.
 */
using UnityEngine;

/**
 * 加载等待框
 */
public class DialogLoadingView:AbstractView
{
	
	 private CommonController commonController;
     public GameObject panMain;              /*整个弹框*/
	 public UILabel content;                /*内容*/
	 public UISprite iconLoading;            /*加载中的圆圈*/
	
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
	 * 初始化弹出框 仅有内容
	 */
	public void  Init(CommonController  commonController,string msg) {
		this.commonController = commonController;
		this.content.text = msg;
		
		if(Time.timeScale<1)
        {
            DisableScale();
        }
    }
	
	
	
	void Start () {
       
		
	}
	
	/**
	 * 关闭缩放动画
	 */
    public void DisableScale()
    {
        this.panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        this.scaleAble = false;
    }
	
	void FixedUpdate()
	{
		// Turns 1 degree per physics step, so the speed follows the fixed timestep rather than the
		// frame rate; at 50 steps per second that is 50 degrees per second. It stops when
		// timeScale is 0.
		iconLoading.gameObject.transform.Rotate(0,0,-1f);
	}
	
	
	/**
	 * 弹出框消失
	 */
	 public void MoveOut()
    {
        panMain.GetComponent<SwitchScaleWidget>().Out();
        TweenAlpha tweener = this.gameObject.AddComponent<TweenAlpha>();
        tweener.from = 1f;
        tweener.to = 0f;
        tweener.duration = 0.2f;
        tweener.method = UITweener.Method.EaseOut;
    }
	 
	
}

/*
 * Holds inspector-tuned gameplay and ad timing values on a scene component that other code reaches
 * through a static instance. Awake claims that instance slot and can raise the saved player level.
 */
using UnityEngine;

public class AdController: MonoBehaviour {
	
	public static AdController instance;
	
	public float MenuDelayTime;
	public float PauseDelayTime;
	public float OverDelayTime;
	public float ExitDelayTime ;
	[HeaderAttribute("分档视频冷却时间（分钟）")]
	public float FreeVideoCoolTime;
	[HeaderAttribute("金币汽车第一次折扣（0.05）")]
	public float FirstDiscount;
	[HeaderAttribute("第二次折扣（0.1）")]
	public float SecondDiscount;
	
	[HeaderAttribute("喷漆间隔")]
	public int maxX;
	[HeaderAttribute("摄像机位置")]
	public	Vector3 Pos;
	
	[HeaderAttribute("摄像机旋转角度")]
	public	Vector3 Ros;
	
	[HeaderAttribute("结算延时时间")]
	public float delayTime ; 
	
	[HeaderAttribute("自动旋转速度X+Y")]
	public float X_speed  ;
	
	[HeaderAttribute("加金币次数和间隔")]
	public float addCount ;
	public	float  spaceTime;
	
	[HeaderAttribute("三次胜利后弹视频礼包延时")]
	public float winVideoBagTime;
	
	[HeaderAttribute("进入游戏最高福利礼包间隔时间：小时")]
	public float LastEnterGameTime;
	
	[HeaderAttribute("漂移摄像头旋转角度")]
	public float _speed ;
	[HeaderAttribute("左右转弯时前轮旋转角度")]
	public float _wheelAngles ;
	
	[HeaderAttribute("段位是否使用这个数值")]
	public	bool YesOrNoLevel;
	[HeaderAttribute("三个视频礼包的奖励，金币+氮气")]
	public int[] videoBag=new int[6];
	[HeaderAttribute("氮气条时间")]
	public float n20Time;
	public int thisLevel;
	[HeaderAttribute("视频解锁车辆未到规定关卡时的提示语，999表示关卡")]
	public string videoUnlockCarToast;
	[HeaderAttribute("游戏内米数显示")]
	public float meterTimes = 2f;
	void Awake()
	{
		// Only the first AdController to wake becomes the shared instance; later ones keep their
		// own values but still run the level check below.
		if(instance==null)
		{
			instance=this;
		}
		if (YesOrNoLevel) 
		{
			// Raises the level but never lowers it: with thisLevel 5, a saved level of 3 becomes 5
			// while 7 stays 7.
			if (PlayerInfoData.PlayerLevel<thisLevel)
			{
				PlayerInfoData.PlayerLevel = thisLevel;
			}
		}
	}
	
}

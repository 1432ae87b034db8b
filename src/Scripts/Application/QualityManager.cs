/*
 * Decides whether the game should drop graphics quality, using frame-rate stats copied from
 * FPSCounter2 on each check.
 */
using UnityEngine;

public class QualityManager
{
	//补充帧数检测数量
	public const int ADJUST_SAMPLES = 3;
	//补充帧数检测平均值
	public const float ADJUST_FPS_AVERAGE = 35;
	public const int MAX_MARKS_FASTEST = 64;
	//检测快速度run下面新增、先简单粗暴一把处理，需要在此设计给fps和速率一个平滑的值
	public const float FIXED_DELTATIME_FAST = 0.010f;
	//检测fastestrun下面新增
	public const float FIXED_DELTATIME_FASTEST = 0.018f;
	public static int totalSamples = 0;
	//minimunFPS
	public static float minimumFPS = 0;
	//avreageFPS
	public static float averageFPS = 0;
	
	public QualityManager()
	{}

	public static bool CheckIfNeedSwitchQuality()
	{
        totalSamples = FPSCounter2.totalSamples;
        minimumFPS = FPSCounter2.minimumFPS;
        averageFPS = FPSCounter2.averageFPS;
		// True only when the quality level is above 0, at least 3 samples exist and the average is
		// under 35. For example, 4 samples averaging 30 give true, and 2 samples give false.
		if(!IsFastest() && totalSamples >= ADJUST_SAMPLES)
		{
			return averageFPS < ADJUST_FPS_AVERAGE;
		}
		
		return false;
	}

    public static int GetQualityLevel()
    {
        return QualitySettings.GetQualityLevel();
    }

    public static bool IsFastest()
    {
        return QualitySettings.GetQualityLevel() == 0;
    }
	
	public static void Switch2Fastest()
	{
	}
}

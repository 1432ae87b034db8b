/*
 * Measures frame rate from unscaled real time. Each frame adds its instantaneous rate, 1/Δt, and
 * once per second the mean of those rates becomes the current sample. That sample also updates the
 * static minimum, maximum and running-average figures, which all instances share and which Awake
 * resets.
 */
using UnityEngine;

public class FPSCounter2 : MonoBehaviour
{
	/// <summary>
	/// We sample frames at an interval of 1 second.
	/// </summary>
	const float updateInterval = 1.0f;

	public int qualityLevelDefault = 3;
	
    public static float minimumFPS = 200f;
    public static float maximumFPS = 1f;
    public static string examString = string.Empty;
	public bool dynamicQuality = false;

	float fps = 15f; 
	public bool showUI = true;

    public static float averageFPS = 0;
    public static int totalSamples = 0;

    // Internal fields

    float accum = 0; 
    int frames = 0;
    float timeleft; 
    float lastSample;
    float gotIntervals;

    void Awake()
    {
        averageFPS = 0.0f;
        minimumFPS = 200;
        maximumFPS = 1;
        totalSamples = 0;
    }

	void Start() 
	{
		timeleft = updateInterval;
		lastSample = Time.realtimeSinceStartup;
	}

	public float GetFPS()
	{
		return fps;
	}

	public bool HasFPS()
	{
		// True only after three completed intervals, so the earliest samples are not reported.
		return gotIntervals > 2;
	}
    
    void Update()
	{
		// Sample Frames.
		++frames;

		float fRealtimeNow = Time.realtimeSinceStartup;
		float fDeltaTime = fRealtimeNow - lastSample;
		lastSample = fRealtimeNow;
		timeleft -= fDeltaTime;		
		accum += 1.0f / fDeltaTime;

		// Interval ended - update fps
		if (timeleft <= 0.0)
		{
            totalSamples++;

			float lap = accum/frames;
			// This is an incremental running mean: with laps of 60 then 30, the average goes to
			// 60, then 60 + (30 - 60) / 2 = 45.
			averageFPS += (lap - averageFPS) / totalSamples;
			fps = lap;

			if (fps < minimumFPS)
				minimumFPS = fps;

			if (fps > maximumFPS)
				maximumFPS = fps;

			// Reset the interval.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
			gotIntervals++;
		}
    }
}

/*
 * Rocks this object's own transform back and forth around Z as a tilt hint, timed with
 * realtimeSinceStartup so it ignores the time scale.
 */
using UnityEngine;

public class GravityInputTip : MonoBehaviour
{
	private const float ROTATION_INTERVAL = 0.5f;
	
	private Transform sensor;
	
	private float shakeTime;
	private int direction;
	private float startTime;
	
	private void Awake()
	{
		sensor = transform;
	}
	
	private void OnEnable()
	{
		sensor.localEulerAngles = new Vector3(0.0f, 0.0f, -30.0f);
		shakeTime = 0.0f;
		direction = 1;
		startTime = Time.realtimeSinceStartup;
	}
	
	private void Update()
	{
		float elapsedTime = Time.realtimeSinceStartup - startTime;
		
		Debug.Log("shakeTime:" + elapsedTime);
		if (elapsedTime > ROTATION_INTERVAL)
		{
			startTime = Time.realtimeSinceStartup; shakeTime = 0;
			direction = -direction;
		}
		else
		{
			// Turns at 120 degrees per second for half a second, swinging from the -30 set in
			// OnEnable to about +30, and then reverses.
			sensor.Rotate(
				0, 
				0, 
				direction * (elapsedTime - shakeTime) * 60 / ROTATION_INTERVAL);
			shakeTime = elapsedTime;
		}
	}
}

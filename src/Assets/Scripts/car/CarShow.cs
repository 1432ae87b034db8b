/*
 * Orbit camera for the car showroom. Touch drags, or mouse drags on macOS, change yaw x and pitch
 * y. The last drag samples give a release velocity that keeps the yaw turning while it decays.
 * LateUpdate rebuilds the camera rotation and position from these angles and distance. A touch
 * drag only counts when it began on something this camera renders, and the static isEnable
 * switches touch input off for every instance.
 */
using UnityEngine;

public class CarShow : MonoBehaviour {

    public Transform lookCar;
	public float Ymin;
	public float Ymax;
	
    public static bool isEnable = true;

	private Vector3 originPosition;
	private Vector3 orginAngel;		
	private Camera showCamera;
	private float x, y, z;
	private float distance;//与目标的距离
	private float originDistance;
	
	private Vector2 cancelVelocity;

	/// <summary>
	/// Five-slot ring buffer of drag samples. preTime starts at -1, so unwritten slots fall outside
	/// the 0.2 s window.
	/// </summary>
	private int NUM_PAST = 5;
	private Vector2[] prePosition = new Vector2[5];   		// 位置
	private float[] preTime = new float[] {-1, -1, -1, -1, -1}; // 时间
	private float LONGEST_PAST_TIME = 0.2f;
	private int mLastTouch;
	
	private Vector2 screenScale;
	
	private int fingerId = -1; //触摸点的id

	void Start () {
		originPosition = this.transform.position;
		orginAngel = this.transform.eulerAngles;
        showCamera = this.camera;
        x = orginAngel.y;
		y = orginAngel.x;
		z = orginAngel.z;
		// This overrides the inspector limits: pitch stays between 10 degrees and 25 degrees above
		// the starting pitch.
		Ymin = 10;
		Ymax = y + 25;
		distance = Vector3.Distance(this.transform.position, lookCar.position);
		originDistance = distance;
	}
	
	void AddTheTouchPoint(Vector2 position)
	{
		// Advances the ring index through 0, 1, 2, 3, 4, 0.
		int next = (mLastTouch + 1 <= NUM_PAST - 1) ? mLastTouch + 1 : 0;
		prePosition[next] = position;
		preTime[next] = Time.time;
		mLastTouch = next;
	}
	
	Vector2 GetCurrentVeloity()
	{
		int index = mLastTouch;
        int startPosition = mLastTouch;
		
		// Walks back from the newest sample while samples are within 0.2 s of it, and stops before
		// wrapping onto itself. Example: the newest sample is at t 1.00 pos 100, the previous at
		// 0.95 pos 80, an older one at 0.70. The walk stops at 0.95, so velocity is 20/0.05 = 400
		// per second.
		float time = preTime[index] - LONGEST_PAST_TIME;
		
        for (int sPosition = startPosition - 1 > -1 ? startPosition - 1 : NUM_PAST - 1;
            preTime[sPosition] >= time && sPosition != index; sPosition = startPosition - 1 > -1 ? startPosition - 1 : NUM_PAST - 1)
		{
            startPosition = sPosition;
		}		
		
		// Fewer than two samples in the window gives zero velocity, which also avoids dividing by
		// zero time.
		int count = ((index - startPosition + NUM_PAST) % NUM_PAST) + 1;
		if (count < 2)
		{
			return Vector2.zero;
		}
		
		Vector2 mVelocity = prePosition[index] - prePosition[startPosition];
				
		return mVelocity / (preTime[index] - preTime[startPosition]);	
	}
	
	bool Raycast(Vector3 inpos) {
		RaycastHit hit = new RaycastHit ();
		Ray ray = showCamera.ScreenPointToRay (inpos);
		if (Physics.Raycast (ray, out hit, (showCamera.farClipPlane - showCamera.nearClipPlane), showCamera.cullingMask)) {
			return true;
		}
		return false;
	}

	void Update () {
		if (Input.touchCount > 0 && isEnable) {
			Touch touch = Input.GetTouch (0);
			
			if (touch.phase == TouchPhase.Began && Raycast (touch.position)) {
				fingerId = touch.fingerId;
			} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				cancelVelocity = GetCurrentVeloity ();
				// The scaling turns 400 pixels per second into 0.4 degrees of yaw per frame
				// through GetXSpeed.
				cancelVelocity *= 0.001f;
				fingerId = -1;
			} else if (fingerId != -1) {
				AddTheTouchPoint (touch.position);
				x += touch.deltaPosition.x * 0.1f;
				y -= touch.deltaPosition.y * 0.1f;
			}
		}

		if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor) {
			if (Input.GetMouseButton (0)) {
				x += Input.GetAxis("Mouse X") * 1;
				y -= Input.GetAxis("Mouse Y") * 1;
				AddTheTouchPoint(Input.mousePosition);
				distance -= Input.GetAxis("Mouse Y") * 0.1f;
			} else if (Input.GetMouseButtonUp (0)) {
				cancelVelocity = GetCurrentVeloity ();
				cancelVelocity *= 0.001f;
			} 		
		}
	
		// Inertia applies only while no tracked finger is down.
		if(fingerId == -1)
		{
			x += GetXSpeed();
		}
		distance = Mathf.Clamp(distance, originDistance-1.0f, originDistance+1.0f);
	}

	float GetXSpeed()
	{
		if (Mathf.Abs(cancelVelocity.x) > 0.1f)
		{
			// Decays by 2% per frame and stops once the magnitude falls to 0.1 or below.
			cancelVelocity.x *= 0.98f;
			return cancelVelocity.x;
		}
		return 0;
	}

	void LateUpdate() {
		if (lookCar != null) {
			
			// A single wrap keeps x within -360 to 360.
			if (x < -360) {
				x = x + 360;
			} else if (x > 360) {
				x = x - 360; 
			}
			
			if (y < Ymin) {
				y = Ymin;
			} else if (y > Ymax) {
				y = Ymax;
			}
			Quaternion rotation = Quaternion.Euler (y,x,z);
			// The camera is placed distance units back from the world origin along the rotated
			// forward axis, so it faces that point.
			Vector3 position = rotation * new Vector3(0.0f,0.0f,0.0f - distance) ;
			this.transform.rotation = rotation;
			this.transform.position = position;
		}
	}
}

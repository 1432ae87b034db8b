/*
 * Lets the player turn a displayed car by dragging and zoom by pinching, and keeps the car turning
 * slowly when nothing is pressed. Update runs OperateView only while isEnabled and isOperateView
 * are both set, and Enabled and ShowOperateView set both. Drags rotate carCube around this
 * object's position. A released drag coasts and slows down, and once it is slow enough a constant
 * auto-rotation takes over in the last drag direction. Pinches scale the car camera's field of
 * view within minView and maxView and copy the result to the light camera.
 */
using UnityEngine;

public class RotateWithMouse : MonoBehaviour
{
	private const int RATE_PLATFORM_X = 25;

	private const int RATE_PLATFORM_Y = 40;

	private const int RATE_CAR = 2;

	/// <summary>
	/// carCube turns by half of rotationX each frame, so an axis reading of 1 turns it 0.8 degrees.
	/// </summary>
	private float scaleRotationX = 1.6f;

	private float scaleRotationY = 8f;

	/// <summary>
	/// At 0.1, decaySpeed in OperateView comes out equal to the absolute value of rotationX.
	/// </summary>
	private float scalePosiontX = 0.1f;

	private float rotationX;

	private float rotationY;

	private float autoRotationX;

	private float autoRotationY;

	/// <summary>
	/// Last two single-touch phases, oldest first; both reset to Began on any phase other than
	/// Moved or Stationary.
	/// </summary>
	private TouchPhase[] touchArray = new TouchPhase[2];

	private float minAngleY = 7f;

	private float maxAngleY = 45f;

	private float minAngleX = 7f;

	private float maxAngleX = 45f;

	/// <summary>
	/// Auto-rotation direction, +1 or -1, taken from the sign of the last non-zero rotationX.
	/// </summary>
	public int Ros = 1;

	public GameObject carPlatform;

	public Light topLight;

	public Camera carCamera;

	public Camera lightCamera;

	public Transform carCube;

	private Transform carCamTransform;

	/// <summary>
	/// Finger distance on the previous pinch frame; -1 means the next pinch frame only records a
	/// distance.
	/// </summary>
	private float oldDis = -1f;

	private float posYMin;

	private float posYMax;

	private float minView = 16f;

	private float maxView = 25f;

	private float? targetView;

	private float? startView;

	private float offsetView;

	private Transform cachedTransform;

	private bool isOperateView;

	private bool isEnabled = true;

	public float RotationX
	{
		get
		{
			return this.rotationX;
		}
		set
		{
			this.rotationX = value;
		}
	}

	public bool IsUpgradeView
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public bool IsEnabled
	{
		get
		{
			return this.isEnabled;
		}
	}

	public float? TargetView
	{
		set
		{
			this.targetView = value;
			this.startView = new float?(this.carCamera.fieldOfView);
			this.offsetView = this.targetView.Value - this.startView.Value;
		}
	}

	protected void Awake()
	{
		this.cachedTransform = base.transform;
		this.carCamTransform = this.carCamera.transform;
		if (QualityManager.IsFastest())
		{
			this.topLight.intensity = 8f;
			this.carPlatform.GetComponent<Mirror>().enabled = false;
			this.carPlatform.renderer.material.shader = Shader.Find("Mobile/Diffuse");
		}
	}

	protected void Start()
	{
		// Drags count only between 1/9 and 8/9 of the screen height, which is 120 to 960 pixels on
		// a 1080-pixel screen.
		this.posYMin = 0.11111111f * Screen.height;
		this.posYMax = 0.8888889f * Screen.height;
		// With a width ratio of 1.25, the default limits 16 and 25 become 12.8 and 20.
		this.minView /= Constant.ratioWidth;
		this.maxView /= Constant.ratioWidth;
	}

	protected void Update()
	{
		if (this.isEnabled && this.isOperateView)
		{
			this.OperateView();
		}
	}

	private void OperateView()
	{
		float pointerY = 0f;
		if (Input.touchCount < 2)
		{
			if (this.rotationX > 0f)
			{
				this.Ros = 1;
			}
			else if (this.rotationX < 0f)
			{
				this.Ros = -1;
			}
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					this.touchArray[0] = this.touchArray[1];
					this.touchArray[1] = Input.GetTouch(0).phase;
					pointerY = Input.GetTouch(0).position.y;
					if (pointerY >= this.posYMin && pointerY <= this.posYMax)
					{
						// rotationY is stored but never turns carCube; only rotationX does.
						this.rotationX = -Input.GetAxis("Mouse X") * this.scaleRotationX;
						this.rotationY = Input.GetAxis("Mouse Y") * this.scaleRotationY;
						this.reviseView();
						return;
					}
				}
				else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
				{
					this.touchArray[0] = this.touchArray[1];
					this.touchArray[1] = Input.GetTouch(0).phase;
				}
				else
				{
					this.touchArray[0] = TouchPhase.Began;
					this.touchArray[1] = TouchPhase.Began;
				}
			}
			else if (Input.GetMouseButton(0))
			{
				pointerY = Input.mousePosition.y;
				if (pointerY >= this.posYMin && pointerY <= this.posYMax)
				{
					this.rotationX = -Input.GetAxis("Mouse X") * this.scaleRotationX;
					this.rotationY = Input.GetAxis("Mouse Y") * this.scaleRotationY;
					this.reviseView();
					return;
				}
			}
			else if (Input.touchCount == 0)
			{
				// Auto-rotation starts only once the coasting speed is at or below the auto speed.
				// With X_speed 1 the threshold is 1.6, so a coast at 5 keeps slowing first.
				if (Mathf.Abs(this.rotationX) <= Mathf.Abs(this.Ros * AdController.instance.X_speed * this.scaleRotationX))
				{
					this.autoRotationX = this.Ros * AdController.instance.X_speed * this.scaleRotationX;
					this.autoRotationY = this.scaleRotationY;
					this.reviseAutoView();
					return;
				}
			}
			if (this.touchArray[0] != TouchPhase.Ended && this.touchArray[1] == TouchPhase.Ended)
			{
				this.rotationX *= 10f;
			}
			// Coasting speed is clamped to ±20. With the default scalePosiontX it loses 7% per
			// frame, or 3% once below 1; for example, 20 becomes 18.6.
			if (Input.touchCount == 0 && this.rotationX != 0f)
			{
				if (this.rotationX > 20f)
				{
					this.rotationX = 20f;
				}
				if (this.rotationX < -20f)
				{
					this.rotationX = -20f;
				}
				float lastRotationX = this.rotationX;
				float decaySpeed = Mathf.Abs(this.rotationX / this.scalePosiontX / 10f);
				float damping = 0.07f;
				if (Mathf.Abs(this.rotationX) < 1f)
				{
					damping = 0.03f;
				}
				if (this.rotationX > 0f)
				{
					this.rotationX -= damping * decaySpeed;
				}
				else
				{
					this.rotationX += damping * decaySpeed;
				}
				if (Mathf.Abs(this.rotationX) < 0.01f)
				{
					this.rotationX = 0f;
				}
				// If the step brought the speed to zero, coasting stops instead of applying a
				// turn.
				if (lastRotationX * this.rotationX > 0f && decaySpeed > 0f)
				{
					this.carCube.RotateAround(base.transform.position, Vector3.up, this.rotationX / 2f);
				}
				else
				{
					this.rotationX = 0f;
				}
			}
			// Clearing oldDis here makes the next pinch start from a fresh distance.
			this.oldDis = -1f;
		}
		else
		{
			// A pinch updates only on frames where at least one finger moved.
			if (Input.GetTouch(0).phase != TouchPhase.Moved && Input.GetTouch(1).phase != TouchPhase.Moved)
			{
				return;
			}
			Vector2 firstTouch = Input.GetTouch(0).position;
			Vector2 secondTouch = Input.GetTouch(1).position;
			float touchDistance = Vector2.Distance(firstTouch, secondTouch);
			if (this.oldDis > 0f)
			{
				// Old distance over new: spreading the fingers from 200 to 250 pixels gives 0.8,
				// which turns a 20-degree view into 16. A result past minView or maxView is pulled
				// to that limit.
				float zoomScale = this.oldDis / touchDistance;
				if (this.carCamera.fieldOfView * zoomScale < this.minView)
				{
					zoomScale = this.minView / this.carCamera.fieldOfView;
				}
				else if (this.carCamera.fieldOfView * zoomScale > this.maxView)
				{
					zoomScale = this.maxView / this.carCamera.fieldOfView;
				}
				this.carCamera.fieldOfView *= zoomScale;
				this.lightCamera.fieldOfView = this.carCamera.fieldOfView;
			}
			this.oldDis = touchDistance;
		}
	}

	private void reviseView()
	{
		if (this.carCube != null)
		{
			this.carCube.RotateAround(this.cachedTransform.position, Vector3.up, this.rotationX / 2f);
		}
	}

	private void reviseAutoView()
	{
		if (this.carCube != null)
		{
			this.carCube.RotateAround(this.cachedTransform.position, Vector3.up, this.autoRotationX / 2f);
		}
	}

	public void Disabled()
	{
		// Enabled restores everything; ShowOperateView restores only the flags and leaves the
		// object inactive.
		this.isEnabled = false;
		base.gameObject.SetActive(false);
	}

	public void Enabled()
	{
		this.isEnabled = true;
		this.isOperateView = true;
		base.gameObject.SetActive(true);
	}

	public void StopView()
	{
		// With rotationX at zero and nothing pressed, the next frame's auto-rotation check passes,
		// so the car goes back to its slow turn.
		this.rotationX = 0f;
	}

	public void ShowOperateView()
	{
		this.isEnabled = true;
		this.isOperateView = true;
	}

	public void ResetFieldOfViewRange(float minView, float maxView)
	{
		// Uses the same division by the width ratio that Start applies to the defaults.
		this.minView = minView / Constant.ratioWidth;
		this.maxView = maxView / Constant.ratioWidth;
	}

	public void ResetAngleRangeY(float minAngle, float maxAngle)
	{
		this.minAngleY = minAngle;
		this.maxAngleY = maxAngle;
	}

	public void ResetAngleRangeX(float minAngle, float maxAngle)
	{
		this.minAngleX = minAngle;
		this.maxAngleX = maxAngle;
	}

	public void ShowMaxView()
	{
		this.TargetView = new float?(this.minView);
	}

	public void ShowMiddleView()
	{
		this.TargetView = new float?((this.minView + this.maxView) / 2f);
	}

	public void InitBackgroundView(Vector3 posInit, Vector3 angleInit)
	{
	}

	public void ShowBackgroundView(Constant.FloatIntDelegate delMask)
	{
	}

	public void ShowUpgradeView()
	{
	}

	public void ShowUpgradeAnimation()
	{
	}

	public void ShowUnlockAnimation()
	{
	}
}

using UnityEngine;

public class RotateWithMouse : MonoBehaviour
{
	private const int RATE_PLATFORM_X = 25;

	private const int RATE_PLATFORM_Y = 40;

	private const int RATE_CAR = 2;

	private float scaleRotationX = 1.6f;

	private float scaleRotationY = 8f;

	private float scalePosiontX = 0.1f;

	private float rotationX;

	private float rotationY;

	private float rotationX_1;

	private float rotationY_1;

	private TouchPhase[] touchArray = new TouchPhase[2];

	private float minAngleY = 7f;

	private float maxAngleY = 45f;

	private float minAngleX = 7f;

	private float maxAngleX = 45f;

	public int Ros = 1;

	public GameObject carPlatform;

	public Light topLight;

	public Camera carCamera;

	public Camera lightCamera;

	public Transform carCube;

	private Transform carCamTransform;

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
		this.posYMin = 0.11111111f * (float)Screen.height;
		this.posYMax = 0.8888889f * (float)Screen.height;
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
		float num = 0f;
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
					num = Input.GetTouch(0).position.y;
					if (num >= this.posYMin && num <= this.posYMax)
					{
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
				num = Input.mousePosition.y;
				if (num >= this.posYMin && num <= this.posYMax)
				{
					this.rotationX = -Input.GetAxis("Mouse X") * this.scaleRotationX;
					this.rotationY = Input.GetAxis("Mouse Y") * this.scaleRotationY;
					this.reviseView();
					return;
				}
			}
			else if (Input.touchCount == 0)
			{
				if (Mathf.Abs(this.rotationX) <= Mathf.Abs((float)this.Ros * AdController.instance.X_speed * this.scaleRotationX))
				{
					this.rotationX_1 = (float)this.Ros * AdController.instance.X_speed * this.scaleRotationX;
					this.rotationY_1 = this.scaleRotationY;
					this.reviseView_1();
					return;
				}
			}
			if (this.touchArray[0] != TouchPhase.Ended && this.touchArray[1] == TouchPhase.Ended)
			{
				this.rotationX *= 10f;
			}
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
				float num2 = this.rotationX;
				float num3 = Mathf.Abs(this.rotationX / this.scalePosiontX / 10f);
				float num4 = 0.07f;
				if (Mathf.Abs(this.rotationX) < 1f)
				{
					num4 = 0.03f;
				}
				if (this.rotationX > 0f)
				{
					this.rotationX -= num4 * num3;
				}
				else
				{
					this.rotationX += num4 * num3;
				}
				if (Mathf.Abs(this.rotationX) < 0.01f)
				{
					this.rotationX = 0f;
				}
				if (num2 * this.rotationX > 0f && num3 > 0f)
				{
					this.carCube.RotateAround(base.transform.position, Vector3.up, this.rotationX / 2f);
				}
				else
				{
					this.rotationX = 0f;
				}
			}
			this.oldDis = -1f;
		}
		else
		{
			if (Input.GetTouch(0).phase != TouchPhase.Moved && Input.GetTouch(1).phase != TouchPhase.Moved)
			{
				return;
			}
			Vector2 position = Input.GetTouch(0).position;
			Vector2 position2 = Input.GetTouch(1).position;
			float num7 = Vector2.Distance(position, position2);
			if (this.oldDis > 0f)
			{
				float num8 = this.oldDis / num7;
				if (this.carCamera.fieldOfView * num8 < this.minView)
				{
					num8 = this.minView / this.carCamera.fieldOfView;
				}
				else if (this.carCamera.fieldOfView * num8 > this.maxView)
				{
					num8 = this.maxView / this.carCamera.fieldOfView;
				}
				this.carCamera.fieldOfView *= num8;
				this.lightCamera.fieldOfView = this.carCamera.fieldOfView;
			}
			this.oldDis = num7;
		}
	}

	private void reviseView()
	{
		if (this.carCube != null)
		{
			this.carCube.RotateAround(this.cachedTransform.position, Vector3.up, this.rotationX / 2f);
		}
	}

	private void reviseView_1()
	{
		if (this.carCube != null)
		{
			this.carCube.RotateAround(this.cachedTransform.position, Vector3.up, this.rotationX_1 / 2f);
		}
	}

	public void Disabled()
	{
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
		this.rotationX = 0f;
	}

	public void ShowOperateView()
	{
		this.isEnabled = true;
		this.isOperateView = true;
	}

	public void ResetFieldOfViewRange(float minView, float maxView)
	{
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

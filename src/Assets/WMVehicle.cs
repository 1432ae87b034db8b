/*
 * Base car that builds its own physics rig in Awake. It adds a Rigidbody, then scans child
 * transforms by name to find the body and to create a WheelCollider and steer column for each
 * wheel. Each unpaused Update derives speed and grounding from the rigidbody and colliders, then
 * positions, steers and spins the wheel graphics and tilts the body. It then ticks the assigned
 * AbstractDriver, which must be set before Update runs. Subclasses hook in through
 * OnSetupComponent, OnWheelGrounded and CalculateState and read carSteer, carBrake, carNitro,
 * driftState and flyTime.
 */
using UnityEngine;

public class WMVehicle : MonoBehaviour
{
    /// <summary>
    /// The steer column, created in SetupWheel, carries the steering yaw, and the wheel graphic
    /// spins beneath it. groundSpeed is the contact-point velocity in car space and drives the
    /// spin.
    /// </summary>
    public class Wheel
    {
        public int lastSkidmark = -1;
        public WheelCollider collider;
        public Vector3 lastEmitPosition = Vector3.zero;
        public float lastEmitTime = Time.time;
        public Transform steerColumn;
        public Transform wheelGraphic;
        public bool driveWheel;
        public Vector3 wheelVelo;
        public Vector3 groundSpeed;
    }

    /// <summary>
    /// The transform.
    /// </summary>
	[HideInInspector]
	public Transform carTransform;
    /// <summary>
    /// The transform.
    /// </summary>
	[HideInInspector]
	public Transform bodyTransform;

    /// <summary>
    /// The rigidbody.
    /// </summary>
	[HideInInspector]
	public Rigidbody carRigidbody;

    /// <summary>
    /// The car object.
    /// </summary>
    [HideInInspector]
	public GameObject carObject;

    /// <summary>
    /// The car body.
    /// </summary>
    [HideInInspector]
	public Transform carBody;

    /// <summary>
    /// WheelFrictionCurve is a struct, so UpdateSideFrictionCurve edits these copies and reassigns
    /// them to every collider.
    /// </summary>
    protected WheelFrictionCurve wfc_forward = new WheelFrictionCurve();
    protected WheelFrictionCurve wfc_side = new WheelFrictionCurve();

    /// <summary>
    /// The steer.
    /// </summary>
    [HideInInspector]
	public float carSteer = 0;

    /// <summary>
    /// The brake.
    /// </summary>
    [HideInInspector]
	public bool carBrake = false;

    /// <summary>
    /// The nitro.
    /// </summary>
    [HideInInspector]
	public bool carNitro = false;

    /// <summary>
    /// Written by drift code and read in UpdateWheelGraphics to choose how the front wheels are
    /// steered.
    /// </summary>
    [HideInInspector]
	public bool driftState = false;

    public Vector3 velocity;
    public Vector3 relativeVelocity;
    public float carSpeedKM;
    public float carSpeedM;
    /// <summary>
    /// Seconds since at least one wheel left the ground; it resets to 0 once all four are grounded.
    /// </summary>
    public float flyTime;

	private Vector3 bodyTilt;

	/// <summary>
	/// Filled by OnSetupComponent from children named WheelFL, WheelFR, WheelRL and WheelRR. An
	/// unfilled slot stays null and is dereferenced by the axle-centre lines at the end of Awake.
	/// </summary>
	protected Wheel[] wheels = new Wheel[4];
    WheelHit groundHit = new WheelHit();

    private const string CENTER_OF_MASS_NAME = "CenterOfMass";
    private const string WHEEL_FL_NAME = "WheelFL";
    private const string WHEEL_FR_NAME = "WheelFR";
    private const string WHEEL_RL_NAME = "WheelRL";
    private const string WHEEL_RR_NAME = "WheelRR";
    private const string BODY_NAME = "Body";

    private const int WHEEL_FL = 0;
    private const int WHEEL_FR = 1;
    private const int WHEEL_RL = 2;
    private const int WHEEL_RR = 3;
    private const float SUSPENSION_DISTANCE = 0.1f;
    private const float SUSPENSION_DAMPER = 50f;
    private const float FRONT_SPRING = 18500f;
    private const float REAR_SPRING = 18500f;
    private float wheelRadius = 0;

    protected AbstractDriver carDriver;

    protected bool paused = false;
    protected bool canSteer = false;
	protected bool canDrive = false;
    protected bool isGrounded = false;
    protected float noCrashTime = 0f;
    protected Vector3 frontWheelCenter;
    protected Vector3 rearWheelCenter;

    public void Awake()
    {
        carObject = gameObject;
        carTransform = transform;
        // The first child is treated as the body; colliders and steer columns are parented to it.
        bodyTransform = carTransform.GetChild(0);
        carRigidbody = carObject.AddComponent<Rigidbody>();
		InitCarRigidbody();
		InitWheelFriction();
        // Starts at 1 because GetComponentsInChildren returns the root itself first.
        Transform[] trans = this.gameObject.GetComponentsInChildren<Transform>();
        for (int i = 1; i < trans.Length; i++)
        {
            this.OnSetupComponent(trans[i]);
        }

        // Local midpoints of the front and rear axles, taken from the steer columns.
        frontWheelCenter = (wheels[WHEEL_FL].steerColumn.localPosition + wheels[WHEEL_FR].steerColumn.localPosition) * 0.5f;
        rearWheelCenter = (wheels[WHEEL_RL].steerColumn.localPosition+wheels[WHEEL_RR].steerColumn.localPosition) * 0.5f;
    }

    protected virtual void OnSetupComponent(Transform comp)
    {
        string name = comp.name;
        if (name.Equals(WHEEL_FL_NAME))
        {
            wheels[WHEEL_FL] = SetupWheel(comp, true);
            return;
        }
        if (name.Equals(WHEEL_FR_NAME))
        {
            wheels[WHEEL_FR] = SetupWheel(comp, true);
            return;
        }
        if (name.Equals(WHEEL_RL_NAME))
        {
            wheels[WHEEL_RL] = SetupWheel(comp, false);
            return;
        }
        if (name.Equals(WHEEL_RR_NAME))
        {
            wheels[WHEEL_RR] = SetupWheel(comp, false);
            return;
        }
        if (name.Equals(BODY_NAME))
        {
            carBody = comp;
            return;
        }
    }

	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update()
	{
		if (paused)
			return;

		CalculateState();
		UpdateWheelGraphics();
        carDriver.Update();
	}
	
	private void InitCarRigidbody()
    {
        Debug.Log("Center of Mass:"+carObject.rigidbody.centerOfMass);
        carRigidbody.mass = 1500f;
        // Zero maximum angular velocity keeps the rigidbody from spinning, since rotation is set
        // directly by code.
        carRigidbody.maxAngularVelocity = 0f;
        carRigidbody.angularDrag = 0;
    }

    public void Freeze()
    {
        // Replaces any existing constraints with FreezeRotationY alone.
        carRigidbody.constraints = RigidbodyConstraints.FreezeRotationY;
    }

    private void InitWheelFriction()
    {
        // Both curves start identical, peaking at 2 at slip 1 and settling at 1 from slip 2.
        wfc_forward = new WheelFrictionCurve();
        wfc_forward.extremumSlip = 1f;
        wfc_forward.extremumValue = 2f;
        wfc_forward.asymptoteSlip = 2f;
        wfc_forward.asymptoteValue = 1f;
        wfc_forward.stiffness = 1f;
        wfc_side = new WheelFrictionCurve();
        wfc_side.extremumSlip = 1f;
        wfc_side.extremumValue = 2f;
        wfc_side.asymptoteSlip = 2f;
        wfc_side.asymptoteValue = 1f;
        wfc_side.stiffness = 1f;
    }

    protected void UpdateSideFrictionCurve(float forwardExtremumValue, float forwardAsymptoteValue, float sideExtremumValue, float sideAsymptoteValue)
    {
        this.wfc_forward.extremumValue = forwardExtremumValue;
        this.wfc_forward.asymptoteValue = forwardAsymptoteValue;
        this.wfc_side.extremumValue = sideExtremumValue;
        this.wfc_side.asymptoteValue = sideAsymptoteValue;
        for (int i = 0; i < 4; i++)
        {
            this.wheels[i].collider.forwardFriction = wfc_forward;
            this.wheels[i].collider.sidewaysFriction = wfc_side;
        }
    }	

	private Wheel SetupWheel(Transform wheelTransform, bool isFront)
    {
        UnityEngine.GameObject colliderObject = new UnityEngine.GameObject(wheelTransform.name + " Collider")
        {
            layer = this.carObject.layer,
            transform = 
            {
                parent = this.bodyTransform,
                position = wheelTransform.position,
                rotation = wheelTransform.rotation
            }
        };
        WheelCollider wheelCollider = colliderObject.AddComponent(typeof(WheelCollider)) as WheelCollider;
        wheelCollider.suspensionDistance = WMVehicle.SUSPENSION_DISTANCE;
        // JointSpring is a struct, so it is copied, edited and assigned back.
        JointSpring suspensionSpring = wheelCollider.suspensionSpring;
        suspensionSpring.spring = (isFront ? FRONT_SPRING : REAR_SPRING);
        suspensionSpring.damper = WMVehicle.SUSPENSION_DAMPER;
        wheelCollider.suspensionSpring = suspensionSpring;
        Wheel carWheel = new Wheel();
        carWheel.collider = wheelCollider;
        wheelCollider.sidewaysFriction = this.wfc_side;
        wheelCollider.forwardFriction = this.wfc_forward;
        carWheel.wheelGraphic = wheelTransform;
        // The radius is measured once, from the renderer height of the first wheel processed, and
        // reused for all wheels.
        if (wheelRadius == 0f)
        {
            wheelRadius = carWheel.wheelGraphic.renderer.bounds.size.y / 2f;
        }
        carWheel.collider.radius = wheelRadius;
        // Rear wheels are drive wheels; front wheels are the ones steered graphically.
        carWheel.driveWheel = !isFront;
        UnityEngine.GameObject steerColumnObject = new UnityEngine.GameObject(wheelTransform.name + " Steer Column");
        steerColumnObject.layer = this.carObject.layer;
        steerColumnObject.transform.position = wheelTransform.position;
        steerColumnObject.transform.rotation = wheelTransform.rotation;
        steerColumnObject.transform.parent = this.bodyTransform;
        // Putting the graphic under the steer column keeps steering yaw and rolling spin on
        // separate transforms.
        wheelTransform.parent = steerColumnObject.transform;
        carWheel.steerColumn = steerColumnObject.transform;
        return carWheel;
    }
	
	/// <summary>
	/// Updates the graphics wheel.
	/// </summary>
	public void UpdateWheelGraphics()
	{
		for (int i=0; i<4; i++)
		{
			Wheel w = wheels[i];
			WheelCollider collider = w.collider;
			if (collider.GetGroundHit(out this.groundHit))
			{
				// On the ground, the graphic is raised along the collider's up axis by the radius
				// plus the contact point's local height, so it rests on the surface.
				w.wheelGraphic.localPosition = collider.transform.up * (wheelRadius + collider.transform.InverseTransformPoint(this.groundHit.point).y);
				w.wheelVelo = carObject.rigidbody.GetPointVelocity(groundHit.point);
				w.groundSpeed = carTransform.InverseTransformDirection(w.wheelVelo);
				OnWheelGrounded(w, i, ref groundHit);
			}
			else
			{
				// In the air, the wheel hangs at full suspension extension and its speeds decay
				// 10% per frame, so its spin winds down.
				w.wheelGraphic.position = collider.transform.position + -collider.transform.up * WMVehicle.SUSPENSION_DISTANCE;
				w.wheelVelo *= 0.9f;
				w.groundSpeed *= 0.9f;
			}
			if (!w.driveWheel)
			{
                if (driftState == false)
                {
                    // Normal steering scales carSteer by AdController.instance._wheelAngles.
                    SteerTireGraphic(w.steerColumn, AdController.instance._wheelAngles * carSteer);
                }
                else {
                    // In a drift, the front wheels counter-steer against body yaw. The yaw is
                    // wrapped into ±180 first, so 350 becomes −10 and the steer is +10.
                    float steer = bodyTransform.localEulerAngles.y;
                    if (steer > 180)
                        steer -= 360f;
                    SteerTireGraphic(w.steerColumn, -steer);
                }
			}
            RotateTireGraphic(w.wheelGraphic, w.groundSpeed);
		}
		
        if (this.carSpeedKM > 10f)
        {
            // Above 10 km/h, body roll eases toward carSteer and is doubled below, so full steer
            // gives 2°.
            bodyTilt.z = Mathf.Lerp(bodyTilt.z, carSteer, Time.deltaTime*20);
        }
        else
        {
            bodyTilt.z = 0f;
        }
        this.carBody.localEulerAngles = bodyTilt*2f;
	}

    protected virtual void RotateTireGraphic(Transform tireGraphic, Vector3 relativeVelocity)
    {
        // Degrees per frame equal forward speed / radius × 57.29578 × deltaTime. At 10 m/s with a
        // radius of 0.35, that is about 1637° per second.
        tireGraphic.Rotate(relativeVelocity.z / wheelRadius * 57.29578f * Time.deltaTime, 0f, 0f);
    }

    protected virtual void SteerTireGraphic(Transform steerColumn, float degree)
    {
        Vector3 localEulerAngles = steerColumn.localEulerAngles;
        localEulerAngles.y = degree;
        steerColumn.localEulerAngles = localEulerAngles;
    }	

    /// <summary>
    /// Raises the wheel grounded event.
    /// </summary>
    /// <param name="wheel">Wheel.</param>
    /// <param name="wheelCount">Wheel count.</param>
    /// <param name="wheelHit">Wheel hit.</param>
    protected virtual void OnWheelGrounded(Wheel wheel, int wheelCount, ref WheelHit wheelHit)
    {
    }

    /// <summary>
    /// Calculates the state.
    /// </summary>
    protected virtual void CalculateState()
    {
        this.velocity = carRigidbody.velocity;
        this.relativeVelocity = carTransform.InverseTransformDirection(this.velocity);
        this.carSpeedM = this.velocity.magnitude;
        this.carSpeedKM = this.carSpeedM * 3.6f;
		// canDrive becomes true if any rear wheel is grounded, and canSteer if any front wheel is.
		// isGrounded stays true only if all four are grounded.
		this.canDrive = false;
        this.canSteer = false;
        this.isGrounded = true;

        for (int i = 0; i < 4; i++)
        {
			if (wheels[i].collider.isGrounded)
			{
				if (wheels[i].driveWheel)this.canDrive = true;
				else canSteer = true;
            }
            else if (this.isGrounded)
            {
                this.isGrounded = false;
            }
        }
        if (this.isGrounded)
        {
            flyTime = 0;
        }
        else
        {
            flyTime += Time.deltaTime;
        }
    }
	
	/// <summary>
	/// Flips the car.
	/// </summary>
	public void FlipCar()
	{
		// LookRotation with the default up vector keeps the heading but clears roll and pitch. The
		// car is then lifted 0.5 and its motion stopped.
		carTransform.rotation = Quaternion.LookRotation(carTransform.forward);
		carTransform.position += Vector3.up * 0.5f;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	/// <summary>
	/// Paused this instance.
	/// </summary>
	public virtual void OnPauseGame()
	{
		paused = true;
	}
	
	/// <summary>
	/// Resumed this instance.
	/// </summary>
	public virtual void OnResumeGame()
	{
		paused = false;
	}
	/// <summary>
	/// Gets a value indicating whether this instance is paused.
	/// </summary>
	/// <value><c>true</c> if this instance is paused; otherwise, <c>false</c>.</value>
	public bool IsPaused
	{
		get
		{
			return paused;
		}
	}
	/// <summary>
	/// Gets a value indicating whether this instance is drift.
	/// </summary>
	/// <value><c>true</c> if this instance is drift; otherwise, <c>false</c>.</value>
	public bool IsDrift
	{
		get {
			return driftState;
		}
	}

	/// <summary>
	/// Gets or sets the current car control.
	/// </summary>
	/// <value>The current car control.</value>
	public AbstractDriver CarDriver
	{
		get
		{
			return carDriver;
		}
		set
		{
			carDriver = value;
		}
	}
}

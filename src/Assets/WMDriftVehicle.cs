/*
 * Moves the car kinematically along the raceway instead of through wheel forces. Each FixedUpdate
 * refreshes track awareness, then ApplyMotion updates a scalar forward speed, addVelocity, from
 * throttle, brake, drift and nitro. It then writes the rigidbody velocity along the track's
 * forward direction. Outside a drift, steering adds a sideways component; in a drift, the
 * direction is yawed by a fraction of the body angle. SetEngineData must run before FixedUpdate,
 * because it creates wayKnow and derives the acceleration curve through SetTopSpeed.
 */
using UnityEngine;

public class WMDriftVehicle : WMVehicle
{
	/// <summary>
	/// The maximum turn.
	/// </summary>
	public float maximumTurn = 15.0f;

	/// <summary>
	/// The minimum turn.
	/// </summary>
	public float minimumTurn = 10.0f;

	public float topSpeed = 200.0f;

	public float tyreGrip = 1.0f;

	public float turnSpeed = 20f;

	public float downRatio = 1.0f;

	/// <summary>
	/// The drift time.
	/// </summary>
	public float driftTime = 0f;
	/// <summary>
	/// The drift stop time.
	/// </summary>
	public float driftStopTime = -1.0f;
	/// <summary>
	/// The drift decay.
	/// </summary>
	protected float driftDecay;

	/// <summary>
	/// Multiplies the horizontal velocity in SetVelocity.
	/// </summary>
	protected float velocityRatio = 1.0f;

	/// <summary>
	/// Added per second while nitro is on and speed is below topSpeedMSLimited.
	/// </summary>
	protected float nitroAccel = 30f;

	/// <summary>
	/// The body rotation angles.
	/// </summary>
	protected Vector3 driftBodyRotationAngles = Vector3.zero;
	
	/// <summary>
	/// The drift velocity rotation angles.
	/// </summary>
	protected Vector3 driftVelocityRotationAngles = Vector3.zero;

	/// <summary>
	/// topSpeedMS is topSpeed converted from km/h to m/s, and topSpeedMSLimited is 10% above it,
	/// capping nitro. time2100KM is the seconds needed to reach 100 km/h.
	/// </summary>
	public float topSpeedMSLimited;
	public float topSpeedMS;
	public float time2100KM;
	private float startAccel;
	private float accelSlope;
	private float accelAt100;
	
	protected float addVelocity;
	protected float currentMaxSteerAngle;

	protected WMRaceWayAwareness wayKnow;
	
	protected void FixedUpdate()
	{
		// Track position is refreshed first, so ApplyMotion uses this step's forward and right
		// directions; the driver runs last.
		wayKnow.ForceUpdate();
        ApplyMotion();
        carDriver.FixedUpdate();
	}

	protected virtual void SetEngineData(WMEngineData engineData)
	{
		// Creates the awareness component that ApplyMotion reads; the final Reset then resets it.
		wayKnow = gameObject.AddComponent<WMRaceWayAwareness>();
		maximumTurn = engineData.maximumTurn;
		minimumTurn = engineData.minimumTurn;
		tyreGrip = engineData.tyreGrip;
		SetTopSpeed(engineData.topSpeed, engineData.accel100);
		Reset();
	}

	public void CoolDown()
	{
		// StopDrift runs first, while driftState is still true, so OnDriftStop realigns the body
		// and root before the state is zeroed.
		StopDrift();
		velocity = Vector3.zero;
		relativeVelocity = Vector3.zero;
		carSpeedM = carSpeedKM = 0;
		carRigidbody.Sleep();
		carRigidbody.velocity = Vector3.zero;
		carSteer = 0;
		carBrake = false;
		driftState = false;
		driftTime = 0;
		driftStopTime = -1;
		addVelocity = 0;
		velocityRatio = 1;
		carBody.localEulerAngles = Vector3.zero;
		SteerTireGraphic(wheels[0].steerColumn , 0f);
		SteerTireGraphic(wheels[1].steerColumn , 0f);
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	public virtual void Reset()
	{
		CoolDown();
		if(wayKnow)wayKnow.Reset();
	}

	public void SetTopSpeed(float speed, float accel)
	{
		topSpeed = speed;
		// Example for topSpeed 200: topSpeedMS is 55.56, topSpeedMSLimited is 61.11 and driftDecay
		// is 1.0.
		topSpeedMS = topSpeed * 0.2777778f;
        topSpeedMSLimited = topSpeedMS * 1.1f;
		driftDecay = topSpeed / 200f;

		this.time2100KM = accel;
		this.startAccel = 2.0f;
		// A linear ramp from startAccel to endAccel over t seconds averages (start+end)/2, so
		// reaching 27.78 m/s needs end = 55.56/t − start. Example for t=5: endAccel is 9.11,
		// accelSlope is 1.422 and accelAt100 is sqrt(288.4) ≈ 16.98.
		var endAccel = 55.555557f / time2100KM - this.startAccel;
		this.accelSlope = (endAccel - this.startAccel) / time2100KM;
		this.accelAt100 = Mathf.Sqrt(2 * this.accelSlope * 100.0f + this.startAccel * this.startAccel);
	}

	protected float CalcEngineTorque()
	{
		// Below 100 km/h, acceleration rises with current speed as sqrt(2·slope·v + start²). With
		// slope 1.422 at 20 m/s this gives sqrt(60.9) ≈ 7.80.
		if (carSpeedKM < 100)
		{
			return Mathf.Sqrt(2 * accelSlope * this.carSpeedM + startAccel * startAccel);
		}
		// Above 100 km/h, it interpolates from accelAt100 down to 2 as speed nears topSpeed, then
		// halves the result. Example for topSpeed 200 at 150 km/h: Lerp(16.98, 2, 0.5) × 0.5 ≈
		// 4.75. Max keeps the divisor at least 1.
		return Mathf.Lerp(accelAt100, 2f, (carSpeedKM-100)/Mathf.Max(topSpeed-100, 1f))*0.5f;
	}
	
	protected virtual void ApplyMotion()
	{
		WMSectionPositionInfo positionInfo = wayKnow.posInfo;

		UpdateVelocity();

		if (driftState) {
			// The drift velocity is yawed by 3% of the body angle from track forward, so a 30°
			// body angle gives 0.9°.
			driftVelocityRotationAngles.y = driftBodyRotationAngles.y * 0.03f;
			Vector3 direction = RaceUtils.RotatePointAroundPivot(positionInfo.directionForward, Vector3.zero, driftVelocityRotationAngles);
			SetVelocity(direction * addVelocity);
			// Removing the car-local vertical part of track forward keeps the car facing along the
			// track without pitching.
			Vector3 carDirection = carTransform.InverseTransformDirection(positionInfo.directionForward);
			carDirection.y = 0;
			carTransform.rotation = Quaternion.LookRotation(carTransform.TransformDirection(carDirection));
		} else {
			SetVelocity(positionInfo.directionForward * addVelocity + (carSteer * positionInfo.directionRight * this.turnSpeed));
			Vector3 carDirection = carTransform.InverseTransformDirection(positionInfo.directionForward);
			carDirection.y = 0;
			carTransform.rotation = Quaternion.LookRotation(carTransform.TransformDirection(carDirection));
			// Outside drifts, body yaw follows steering: carSteer ±1 × turnSpeed 20 gives ±20°.
			BodyRotationAngle = carSteer * turnSpeed;
		}
	}

	static readonly Vector3 downForce = Vector3.up * 10f;
	protected void SetVelocity(Vector3 targetVelocity)
	{
		targetVelocity.y = 0f;
		// A constant 10 m/s downward push grows with airborne time. After 0.5 s in the air with
		// downRatio 1, it reaches 15 m/s.
		carRigidbody.velocity = targetVelocity * this.velocityRatio - downForce * (1f + flyTime*this.downRatio);
	}
	
	protected void UpdateVelocity()
	{
		var delta = Time.deltaTime;
		driftTime += delta;
		if (carBrake)
		{
			// Braking removes a fixed 0.1 per step, not scaled by delta. While drifting, it does
			// so only after 1 s of drift and above 20.
			if (driftState)
			{
				if (this.driftTime > 1f && this.addVelocity > 20)
					this.addVelocity -= 0.1f;
			}
			else if(this.addVelocity>0)
			{
				this.addVelocity -= 0.1f;
			}
		}
		else
		{
			if (driftState)
			{
				// While drifting, the engine only pushes up to 70% of top speed. Above that, speed
				// bleeds off in proportion to the drift yaw and driftDecay.
				if(addVelocity < topSpeedMS * 0.7f)
				{
					addVelocity += CalcEngineTorque() * delta;
				}
				else
				{
					addVelocity -= Mathf.Abs(this.driftVelocityRotationAngles.y) * delta * driftDecay;
				}
			}
			else
			{
                if (addVelocity < topSpeedMS)
				    addVelocity += this.CalcEngineTorque() * delta;
			}
		}

		// Nitro adds constant acceleration up to 110% of top speed. With nitro on at that cap, or
		// off, speed above topSpeedMS decays by 2·delta·v/topSpeedMS; for example, 60 against
		// 55.56 loses about 2.16 per second.
		if (this.carNitro && addVelocity < this.topSpeedMSLimited)
			addVelocity += nitroAccel * delta;
		else if(addVelocity > topSpeedMS)
			addVelocity -= 2f * delta * addVelocity / topSpeedMS;

	}

	/// <summary>
	/// Gets the current fly speed.
	/// </summary>
	/// <value>The current fly speed.</value>
	public float CurrentVelocity
	{
		get
		{
			return addVelocity;
		}
        set
        {
            addVelocity = value;
        }
	}
	/// <summary>
	/// Steer the specified steer.
	/// </summary>
	/// <param name="steer">Steer.</param>
	public virtual void Steer(float steer)
	{
		// Clamps input to [-1, 1].
		if (steer > 1.0f) {
			this.carSteer = 1.0f;
		} else if (steer < -1.0f) {
			this.carSteer = -1.0f;
		} else {
			this.carSteer = steer;
		}
	}

	/// <summary>
	/// Starts the drift.
	/// </summary>
	public void StartDrift()
	{
		// The guard stops repeated calls from resetting driftTime or firing OnDriftStart again;
		// StopDrift is guarded the same way.
		if (!driftState)
		{
			driftState = true;
			driftTime = 0;
			driftStopTime = -1.0f;
			OnDriftStart();
		}
	}

	/// <summary>
	/// Stops the drift.
	/// </summary>
	public void StopDrift()
	{
		if (driftState)
		{
			driftState = false;
			driftTime = 0.0f;
			driftStopTime = -1.0f;
			OnDriftStop();
		}
	}

    protected virtual void OnDriftStart()
    {
        // Snaps the root to track forward and moves the old heading difference onto the body yaw,
        // so the visible angle is kept when the drift begins.
        WMSectionPositionInfo positionInfo = this.wayKnow.posInfo;
        Vector3 carDirection = carTransform.InverseTransformDirection(positionInfo.directionForward);
        carDirection.y = 0;
        carDirection = carTransform.TransformDirection(carDirection);
		BodyRotationAngle = RaceUtils.Angle(carDirection, carTransform.forward);
        carTransform.rotation = Quaternion.LookRotation(carDirection);
    }

    protected virtual void OnDriftStop()
    {
        // Returns the body to neutral and realigns the root with the track.
        bodyTransform.localPosition = Vector3.zero;
        BodyRotationAngle = 0f;
        WMSectionPositionInfo positionInfo = this.wayKnow.posInfo;
        Vector3 carDirection = carTransform.InverseTransformDirection(positionInfo.directionForward);
        carDirection.y = 0;
        carDirection = carTransform.TransformDirection(carDirection);
        carTransform.rotation = Quaternion.LookRotation(carDirection);
    }

	/// <summary>
	/// Gets or sets the body rotation angle.
	/// </summary>
	/// <value>The body rotation angle.</value>
	public float BodyRotationAngle
	{
		get
		{
			return driftBodyRotationAngles.y;
		}
		// The whole vector is written to the body, so its x and z come from
		// driftBodyRotationAngles as well.
		set
		{
			driftBodyRotationAngles.y = value;
			bodyTransform.localEulerAngles = driftBodyRotationAngles;
		}
	}

	/// <summary>
	/// Gets the way awareness.
	/// </summary>
	/// <value>The way awareness.</value>
	public WMRaceWayAwareness WayAwareness
	{
		get
		{
			return wayKnow;
		}
	}
	/// <summary>
	/// Gets or sets the velocity ratio.
	/// </summary>
	/// <value>The velocity ratio.</value>
	public float VelocityRatio
	{
		get
		{
			return velocityRatio;
		}
		set
		{
			velocityRatio = value;
		}
	}
}

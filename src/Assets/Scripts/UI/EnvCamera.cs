/*
 * Moves a camera placed in the scene so it films the watched car once the car is within distance
 * of where the camera was placed. Setup takes the Camera, records that position and turns both the
 * Camera and this behaviour off, so Update runs only when called, as EnvCameraManager.Update does.
 * Update refreshes the in-range flag and, only while the Camera component is on, positions the
 * camera for currentType. The Enable setter switches the Camera and clears the hover state through
 * Reset; on disable it restores currentType from priewType, undoing the handover to side hover
 * that trail and front hover can make. The hover modes share hoverTime, hoverStep, hoverValue and
 * hoverLeft, and read hoverTime == 0 as their first frame.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class EnvCamera : CarCamera {

    /// <summary>
    /// Shot modes that Update dispatches on through currentType; ENVC_STATIC leaves the camera
    /// where it was placed.
    /// </summary>
    public enum EnvCameraType {
        ENVC_STATIC_LOOK_AT = 0,
        ENVC_STATIC,
        ENVC_TRAIL_HOVER,
        ENVC_FRONT_HOVER,
        ENVC_SIDE_HOVER,
        ENVC_ROUND_HOVER,
        ENVC_OWNER_VIEW
    };

    /// <summary>
    /// Mode for the forward road direction; rType replaces it when SetReverse is given true.
    /// </summary>
    public EnvCameraType type;
    public EnvCameraType rType;

    /// <summary>
    /// Radius around the setup position inside which the car sets enable; it is also drawn as the
    /// gizmo sphere.
    /// </summary>
    public float distance = 50f;
    public float far = 200f;
    public float fieldOfView = 30f;
    public float velocityDamping = 15.0f;

    protected int id;
    protected bool enable;
    protected EnvCameraManager cameraManager;
    /// <summary>
    /// Captured once in Setup, so the range test measures from the placed spot and not from the
    /// current transform, which the hover modes move.
    /// </summary>
    private Vector3 position=Vector3.zero;
    /// <summary>
    /// Car-space point that owner view looks at.
    /// </summary>
    private Vector3 viewPosition=new Vector3(0,1.6f,2.5f);

    /// <summary>
    /// Seconds a shot has run. Trail and front hover advance it only from hoverStep 3, so it stays
    /// 0 through their opening sweep. hoverValue is the sideways offset the sweeps move, and
    /// hoverLeft picks the negative-x side.
    /// </summary>
    private float hoverTime;
    private int hoverStep;
    private float hoverValue;
    private bool hoverLeft;
    private EnvCameraType currentType;
    /// <summary>
    /// Mode restored when the camera is disabled.
    /// </summary>
    private EnvCameraType priewType;

    public bool Enable {
        get { return this.enable; }
        // Setting the flag also switches the Camera component, which is what Update tests before
        // it moves the camera.
        set { enable = value;
        if (mainCamera != null)
        {
            mainCamera.enabled = value;
        }
        // Reset runs before the first Update so a newly enabled shot starts from phase 0 with
        // hoverTime 0.
        Reset();
        if (enable)
        {
            // Places the camera in this same call; Update returns early unless the race is
            // running.
            Update();
        }
        else
              currentType = priewType;
        }
    }
    public int CameraId { get { return this.id; } set { this.id = value; } }
    /// <summary>
    /// Write-only; it sets both fields so later restores from priewType stay on this road
    /// direction's mode.
    /// </summary>
    public bool SetReverse {
        set {
            if (value)
            {
                priewType = currentType = rType;
            }
            else
            {
                priewType = currentType = type;
            }
        }
    }

    /// <summary>
    /// Zeroes the shared hover state and sets hoverLeft back to true. The two velocities are seeded
    /// with the car's forward vector as the starting point for FixedUpdate's blend.
    /// </summary>
    public override void Reset()
    {
        hoverTime = 0;
        hoverLeft = true;
        hoverStep = 0;
        hoverValue = 0;
        if (target != null) {
            lastVelocity=currentVelocity=target.forward;
        }
    }

    /// <summary>
    /// Setup this instance.镜头载入初始化
    /// </summary>
    public override void Setup(RaceResource res, WMCar watchCar) {
        // res is not read; only the watched car and this object's Camera are used.
        this.mainCamera = this.gameObject.GetComponent<Camera>();

        this.enable = false;

        // EnvCameraManager.Start stores itself on RaceGhostManager, and this reads it back.
        this.cameraManager = RaceGhostManager.envCameraManager;
        this.cameraTransform = this.mainCamera.transform;

        this.targetCar = watchCar;
        this.target = this.targetCar.bodyTransform;
        this.myTransform = this.transform;

        this.mainCamera.farClipPlane = this.far;
        this.mainCamera.fieldOfView = this.fieldOfView;

        this.position = this.myTransform.position;
        this.mainCamera.enabled = false;
        // A disabled behaviour gets no Update from Unity, so the camera moves only when Update is
        // called explicitly.
        this.enabled = false;
    }

    public override void Update()
    {
        if (RaceManager.instance.status != RaceStatus.Racing && RaceManager.instance.status != RaceStatus.StopAfterGamePB)
            return;

        if (this.mainCamera == null || this.targetCar == null)
            return;

        float distanceToCar = (this.position - this.targetCar.carTransform.position).magnitude;

        // Sets only the field, not the Camera. With distance 50, a car 49.9 away turns the flag on
        // and a car 50 away turns it off. The Camera changes only when the Enable setter is
        // called.
        if (!this.enable && distanceToCar < this.distance)
        {
            this.enable = true;
        }
        else if (this.Enable && distanceToCar >= this.distance)
        {
            this.enable = false;
        }

        // The Camera stays off until the manager enables this camera, so an in-range camera that
        // is not chosen does not move.
        if (this.mainCamera.enabled)
        {
            switch (currentType)
            {
                case EnvCameraType.ENVC_STATIC:
                    break;

                case EnvCameraType.ENVC_STATIC_LOOK_AT:
                    UpdateStaticLookAt();
                    break;

                case EnvCameraType.ENVC_TRAIL_HOVER:
                    UpdateTrailHover();
                    break;

                case EnvCameraType.ENVC_FRONT_HOVER:
                    UpdateFrontHover();
                    break;

                case EnvCameraType.ENVC_SIDE_HOVER:
                    UpdateSideHover();
                    break;
                case EnvCameraType.ENVC_ROUND_HOVER:
                    UpdateRoundHover();
                    break;
                case EnvCameraType.ENVC_OWNER_VIEW:
                    UpdateOwnerView();
                    break;
            }
        }
    }

    private void UpdateStaticLookAt()
    {
        this.newTargetPosition = this.targetCar.carTransform.position;
        this.myTransform.LookAt(this.newTargetPosition);
    }

    /// <summary>
    /// Camera behind the car (negative local z). It first sweeps x from 0 to 3, then to -3, then
    /// back to 0 at 5 per second. After that it sways between 0.8 and -0.8 at 2 per second, while
    /// the growing hoverTime pulls it back and up.
    /// </summary>
    private void UpdateTrailHover()
    {
        float high = 6;
        float low = 2.4f;
        float width = 3;
        float distanceMax = 3;
        float hoverOffsetX = 0.8f;

        // r is 3/36, so the term r * hoverValue^2 adds up to 0.75 at hoverValue 3.
        float r = distanceMax / (high * high);
        float y = 0;

        // hoverTime is still 0 through phases 0 to 2, so this test repeats on every frame of the
        // opening sweep.
        if (hoverTime == 0)
        {
            // When posInfo.left or posInfo.right is at most 3.5, the shot hands over to side hover
            // and keeps this mode in priewType. Rerunning Update places the side shot this frame,
            // and the return skips the trail placement.
            if (this.targetCar.WayAwareness.posInfo.left <= width + 0.5f || targetCar.WayAwareness.posInfo.right <= width + 0.5f)
            {
                this.priewType = currentType;
                this.currentType = EnvCameraType.ENVC_SIDE_HOVER;
                this.Update();
                return;
            }
        }

        if (hoverStep == 0)
        {
            hoverValue += Time.deltaTime * 5.0f;
            if (hoverValue > width)
            {
                hoverValue = width;
                hoverStep = 1;
            }
        }
        else if (hoverStep == 1)
        {
            hoverValue -= Time.deltaTime * 5.0f;
            if (hoverValue < -width)
            {
                hoverValue = -width;
                hoverStep = 2;
            }
        }
        else if (hoverStep == 2)
        {
            hoverValue += Time.deltaTime * 5.0f;
            if (hoverValue > 0.0f)
            {
                hoverValue = 0;
                hoverStep = 3;
            }
        }
        else if (hoverStep == 3)
        {
            hoverValue += Time.deltaTime * 2.0f;
            if (hoverValue > hoverOffsetX)
            {
                hoverValue = hoverOffsetX;
                hoverStep = 4;
            }
        }
        else if (hoverStep == 4)
        {
            hoverValue -= Time.deltaTime * 2.0f;
            if (hoverValue < -hoverOffsetX)
            {
                hoverValue = -hoverOffsetX;
                hoverStep = 3;
            }
        }

        // Gives z = -9 at hoverValue 0 and -8.25 at hoverValue 3.
        y = -high - r * high * high + r * hoverValue * hoverValue;

        if (hoverStep >= 3)
        {
            hoverTime += Time.deltaTime;
            // Draws back 4 per second, reaching the -30 limit after roughly 5.25 seconds.
            y -= hoverTime * 4;
            if (y < -30)
            {
                y = -30;
            }

            // Height climbs from 2.4 and reaches 4 after 0.8 seconds.
            low += hoverTime * 2;
            if (low >= 4) low = 4;
        }

        Vector3 p = target.transform.localPosition;
        p.x = hoverValue;
        p.z = y;
        // Adds a jitter of up to ±0.0015 to the height.
        p.y = low + UnityEngine.Random.value * 0.003f - 0.0015f;

        this.newTargetPosition = target.transform.position;
        // TransformPoint turns the car-space offset into a world position, so the shot follows the
        // car's turns.
        this.newPosition = target.TransformPoint(p);

        this.myTransform.position = this.newPosition;
        this.myTransform.LookAt(this.newTargetPosition);

    }

    /// <summary>
    /// Mirror of trail hover in front of the car (positive z), with the same phases and edge
    /// handover. It starts at height 1.4 and has no jitter.
    /// </summary>
    public void UpdateFrontHover()
    {
        float high = 8;
        float low = 1.4f;
        float width = 3;
        float distanceMax = 3;
        float hoverOffsetX = 0.8f;

        // r is 3/64, so z is 11 at hoverValue 0 and about 10.58 at hoverValue 3.
        float r = distanceMax / (high * high);
        float y = 0;

        if (hoverTime == 0)
        {
            if (this.targetCar.WayAwareness.posInfo.left <= width + 0.5f || targetCar.WayAwareness.posInfo.right <= width + 0.5f)
            {
                this.priewType = this.currentType;
                this.currentType = EnvCameraType.ENVC_SIDE_HOVER;
                this.Update();
                return;
            }
        }

        if (hoverStep == 0)
        {
            hoverValue += Time.deltaTime * 5.0f;
            if (hoverValue > width)
            {
                hoverValue = width;
                hoverStep = 1;
            }
        }
        else if (hoverStep == 1)
        {
            hoverValue -= Time.deltaTime * 5.0f;
            if (hoverValue < -width)
            {
                hoverValue = -width;
                hoverStep = 2;
            }
        }
        else if (hoverStep == 2)
        {
            hoverValue += Time.deltaTime * 5.0f;
            if (hoverValue > 0.0f)
            {
                hoverValue = 0;
                hoverStep = 3;
            }
        }
        else if (hoverStep == 3)
        {
            hoverValue += Time.deltaTime * 2.0f;
            if (hoverValue > hoverOffsetX)
            {
                hoverValue = hoverOffsetX;
                hoverStep = 4;
            }
        }
        else if (hoverStep == 4)
        {
            hoverValue -= Time.deltaTime * 2.0f;
            if (hoverValue < -hoverOffsetX)
            {
                hoverValue = -hoverOffsetX;
                hoverStep = 3;
            }
        }

        y = high + r * high * high - r * hoverValue * hoverValue;

        if (hoverStep >= 3)
        {
            hoverTime += Time.deltaTime;
            y += hoverTime * 4;
            if (y > 30)
            {
                y = 30;
            }

            // From 1.4 the height reaches 4 after 1.3 seconds.
            low += hoverTime * 2;
            if (low >= 4) low = 4;
        }

        Vector3 p = target.transform.localPosition;
        p.x = hoverValue;
        p.z = y;
        p.y = low; 

        this.newTargetPosition = target.transform.position;
        this.newPosition = target.TransformPoint(p);

        this.myTransform.position = this.newPosition;
        this.myTransform.LookAt(this.newTargetPosition);
    }

    /// <summary>
    /// Camera on a radius-10 circle at height 1.5. It swings out sideways from straight behind on
    /// the left, or from straight ahead on the right.
    /// </summary>
    public void UpdateSideHover()
    {
        float distance = 10.0f;
        float radius = distance;
        float height = 1.5f;

        // The side is chosen only on the first frame: right when posInfo.left is less than
        // posInfo.right, otherwise the left side set by Reset.
        if (hoverTime == 0 && targetCar.WayAwareness.posInfo.left < targetCar.WayAwareness.posInfo.right)
        {
            this.hoverLeft = false;
        }

        float y = 0;
        float x = 0;
        if (hoverLeft)
        {
            // z runs from -10 at 6 per second and stops at -8.5 after 0.25 seconds; x is then
            // -sqrt(100 - 72.25), about -5.27.
            y = -radius + hoverTime * radius * 0.6f;
            if (y > -radius * 0.85f)
            {
                y = -radius * 0.85f;
            }
            x = -Mathf.Sqrt(radius * radius - y * y); 
            
        }
        else
        {
            y = radius - hoverTime * radius * 0.6f;
            if (y < radius * 0.85f)
            {
                y = radius * 0.85f;
            }
            x = Mathf.Sqrt(radius * radius - y * y);
        }

        Vector3 p = this.target.transform.localPosition;
        p.z = y;
        p.x = x;
        p.y = height;

        this.newTargetPosition = this.target.transform.position;
        this.newPosition = this.target.TransformPoint(p);

        this.myTransform.position = this.newPosition;
        this.myTransform.LookAt(this.newTargetPosition);

        // Advanced after placement, so the first frame uses hoverTime 0.
        this.hoverTime += Time.deltaTime;

    }

    /// <summary>
    /// Sweeps z from 10 behind the car to 10 in front in one second, bowing sideways on a parabola.
    /// It then moves straight ahead along the centre line and holds at z 20 from hoverTime 1.5.
    /// </summary>
    public void UpdateRoundHover()
    {
        float distance = 10.0f;
        float height = 4;
        if (hoverTime == 0 && targetCar.WayAwareness.posInfo.left < targetCar.WayAwareness.posInfo.right)
        {
            this.hoverLeft = false;
        }
        float width = 6;
        // r is 0.06, so at z 0 the sideways offset is 6; on the left, hoverTime 0.5 gives x = -6,
        // and x is 0 at both ends of the sweep.
        float r = width / (distance * distance);

        float y = 0;
        float x = 0;
        y = -distance + hoverTime * distance * 2;
        // Phase 1 starts on the first frame z passes 10. z is clamped to 10 on that frame, and x
        // stays 0 from then on.
        if (y > distance && this.hoverStep == 0)
        {
            y = distance;
            this.hoverStep = 1;
        }
        else if (this.hoverStep == 1)
        {
            if (y > 2 * distance)
            {
                y = 2 * distance;
            }
            
        }


        x = hoverStep != 0 ? 0 : (this.hoverLeft ? -r * distance * distance + r * y * y : r * distance * distance - r * y * y);

        Vector3 p = this.target.transform.localPosition;
        p.x = x;
        p.z = y;
        p.y = height;

        this.newTargetPosition = this.target.transform.position;
        this.newPosition = target.TransformPoint(p);

        this.myTransform.position = this.newPosition;
        this.myTransform.LookAt(this.newTargetPosition);

        this.hoverTime += Time.deltaTime;
    }

    /// <summary>
    /// Places the camera at car-space (hoverValue, 2, 0), using hoverX as height and hoverY as z.
    /// It sways between ±0.8 at 1 per second while looking at viewPosition.
    /// </summary>
    private void UpdateOwnerView()
    {
        float hoverY = 0;
        float hoverX = 2;
        float hoverOffsetX = 0.8f;

        // On the first frame the sway starts toward negative x when posInfo.left is less than
        // posInfo.right.
        if (hoverTime == 0 && targetCar.WayAwareness.posInfo.left < targetCar.WayAwareness.posInfo.right)
        {
            this.hoverStep = 1;
        }

        if (hoverStep == 0)
        {
            hoverValue += Time.deltaTime;
            if (hoverValue > hoverOffsetX)
            {
                hoverValue = hoverOffsetX;
                hoverStep = 1;
            }
        }
        else if (hoverStep == 1)
        {
            hoverValue -= Time.deltaTime;
            if (hoverValue < -hoverOffsetX)
            {
                hoverValue = -hoverOffsetX;
                hoverStep = 0;
            }
        }

        Vector3 p = this.viewPosition;
        p.x = hoverValue;
        p.z = -hoverY;
        p.y = hoverX;

        this.newTargetPosition = this.target.TransformPoint(this.viewPosition);
        this.newPosition = target.TransformPoint(p);

        this.myTransform.position = this.newPosition;
        this.myTransform.LookAt(this.newTargetPosition);

        this.hoverTime += Time.deltaTime;
    }


    /// <summary>
    /// Blends currentVelocity toward the car's forward vector by 10 * deltaTime per step, so a
    /// 0.02-second step closes 0.2 of the gap.
    /// </summary>
    public override void FixedUpdate() {
        if (RaceManager.instance.status != RaceStatus.Racing && RaceManager.instance.status != RaceStatus.StopAfterGamePB)
            return;

        if (this.mainCamera == null || this.targetCar == null)
            return;

        if (this.mainCamera.enabled) {

            Vector3 nowForward = this.target.forward;
            this.currentVelocity = Vector3.Lerp(this.lastVelocity, nowForward, 10f * Time.deltaTime);

            this.lastVelocity = this.currentVelocity; 
        }

    }

    /// <summary>
    /// These CarCamera hooks do nothing for an environment camera.
    /// </summary>
    public override void OnHeroNitroFired(bool fired)
    {

    }
    
	public override void StartCountDownCarObserver(){

	}
	
	public override void StartFinishedCarObserver(){}
	
	// Stop scripted camera observer
	public override void StopCarObserver(){}


    /// <summary>
    /// Draws the camera icon and a yellow sphere of radius distance around the current position in
    /// the editor.
    /// </summary>
    protected void OnDrawGizmos() {
        Gizmos.DrawIcon(this.transform.position, "icon_camera.tif", false);
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(this.transform.position, this.distance);
    }
}

/*
 * Plain data holder for one car state: world position and rotation, drift, steering, brake, radial
 * blur, nitro flag and progress values, speed, time and a hide flag. Each property reads or writes
 * its backing field with no checks or side effects, so every value is accepted as given.
 */
using UnityEngine;

public class PBData
{
	/// <summary>
	/// Vector3 is a struct, so World and Rotate store copies and later changes to the caller's
	/// vector do not reach them.
	/// </summary>
	private Vector3 world;

	private Vector3 rotate;
	/// <summary>
	/// 漂移角度
	/// </summary>
	private float driftAngle;
	/// <summary>
	/// 汽车转向
	/// </summary>
	private float carSteer;

	private bool carBrake;
	/// <summary>
	///   汽车径向模糊
	/// </summary>
	private bool carRadialBlur;
	/// <summary>
	/// 是否漂移
	/// </summary>
	private bool isDrift;

	private int flagNitro;
	/// <summary>
	/// 漂移加速的时间
	/// </summary>
	private float driftNitroProgress;

	private float nitroCoolTime;

	private float stockNitroProgress;
	/// <summary>
	/// 速度
	/// </summary>
	private float currentSpeed;

	private float currentTime;

	private bool hide;

	public Vector3 World {
		get {
			return this.world;
		}
		set {
			this.world = value;
		}
	}

	public Vector3 Rotate {
		get {
			return this.rotate;
		}
		set {
			this.rotate = value;
		}
	}

	public float DriftAngle {
		get {
			return this.driftAngle;
		}
		set {
			this.driftAngle = value;
		}
	}

	public float CarSteer {
		get {
			return this.carSteer;
		}
		set {
			this.carSteer = value;
		}
	}

	public bool CarRadialBlur {
		get {
			return this.carRadialBlur;
		}
		set {
			this.carRadialBlur = value;
		}
	}

	public bool IsDrift {
		get {
			return this.isDrift;
		}
		set {
			this.isDrift = value;
		}
	}

	public bool CarBrake {
		get {
			return this.carBrake;
		}
		set {
			this.carBrake = value;
		}
	}

	/// <summary>
	/// Stored as an int rather than a bool, so callers can keep more than two states here.
	/// </summary>
	public int FlagNitro {
		get {
			return this.flagNitro;
		}
		set {
			this.flagNitro = value;
		}
	}

	public float DriftNitroProgress {
		get {
			return this.driftNitroProgress;
		}
		set {
			this.driftNitroProgress = value;
		}
	}

	public float NitroCoolTime {
		get {
			return this.nitroCoolTime;
		}
		set {
			this.nitroCoolTime = value;
		}
	}

	public float StockNitroProgress {
		get {
			return this.stockNitroProgress;
		}
		set {
			this.stockNitroProgress = value;
		}
	}

	public float CurrentSpeed {
		get {
			return this.currentSpeed;
		}
		set {
			this.currentSpeed = value;
		}
	}

	/// <summary>
	/// Holds whatever time value the caller assigns; no unit or range is enforced.
	/// </summary>
	public float CurrentTime {
		get {
			return this.currentTime;
		}
		set {
			this.currentTime = value;
		}
	}

	public bool Hide {
		get {
			return this.hide;
		}
		set {
			this.hide = value;
		}
	}
}

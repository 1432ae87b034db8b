/*
 * Drives a computer-controlled car through a cycle of states. LF holds the wheel straight. From
 * the distance left in the section it either starts a drift into the next section (DI) or, above
 * 100 km/h near a barrier, a lane change (LT) that returns to LF. DI swings the body to a drift
 * angle, DD brings it back to zero over a distance, and DS damps what remains and ends the drift
 * before returning to LF.
 */
using System;
using UnityEngine;

public class AutoStateDD : AbstractDriverState
{
	private float mStartDirecting;
	private float mStartDisPass;
	private float mLength;
	private float mDist;

	public AutoStateDD(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DD)
	{
	}

	public override void OnSectionChanged(bool next)
	{
		// Enters DI again when a section with a drift angle begins while the body is within 2
		// degrees of straight, so drift sections that follow each other each get a drift.
		if (this.wayKnow.CurrentSectionDriftAngle != 0 && Mathf.Abs(this.Car.BodyRotationAngle) < 2f)
		{
			this.Switch2State(AbstractDriver.DriverState.DI, this.wayKnow.CurrentSectionDriftAngle, 0f, 0f);
		}
	}

	public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
	{
		// mLength is the distance over which the angle returns to zero: 10 outside drift sections,
		// otherwise the rest of the current section. It is stretched so the rate stays at most 2
		// degrees per unit: 30 degrees over 10 is 3, so mLength becomes 15.
		if (this.wayKnow.CurrentSectionDriftAngle == 0)
		{
			this.mLength = 10f;
		}
		else
		{
			this.mLength = this.wayKnow.current.length - this.posInfo.distance;
		}
		float anglePerMeter = Mathf.Abs(this.Car.BodyRotationAngle) / this.mLength;
		if (anglePerMeter > 2f)
		{
			this.mLength *= anglePerMeter / 2f;
		}
		this.mStartDisPass = this.wayKnow.passDistance;
		this.mStartDirecting = this.Car.BodyRotationAngle;
	}

	public override void Update(float currentTime)
	{
		// Uses mDist as last set by Check, so the angle follows distance travelled rather than
		// time.
		this.Car.BodyRotationAngle = Mathf.Lerp(this.mStartDirecting, 0f, this.mDist / this.mLength);
	}

	public override bool Check(float currentTime)
	{
		this.mDist = this.wayKnow.passDistance - this.mStartDisPass;
		if (this.mDist > this.mLength)
		{
			this.Switch2State(AbstractDriver.DriverState.DS, 0f, 0f, 0f);
			return true;
		}
		return false;
	}
}
public class AutoStateDI : AbstractDriverState
{
	private float mCurrentRotation;
	private float mTargetRotation;
	private float mTotal;

	public AutoStateDI(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DI)
	{
	}

	public override void OnEnter(AbstractDriver.DriverState stateFrom, float nextSectionDirection, float arg2, float arg3)
	{
		this.Car.StartDrift();
		float sideSpace = (nextSectionDirection > 0f) ? this.posInfo.right : this.posInfo.left;
		// The drift angle grows with the free road on the turn side. Example: right space 3 on a
		// road 12 wide gives a ratio of 0.25, a factor of 0.5 to 0.75 and a target of 20 to 30
		// degrees, signed like nextSectionDirection. The duration is 0.35 to 1.05 seconds.
		float sideRatio = sideSpace / this.wayKnow.raceWay.RoadWidth;
		float angleScale = UnityEngine.Random.value * sideRatio + 0.5f;
		float durationScale = UnityEngine.Random.value + 0.5f;
		this.mCurrentRotation = 0f;
		this.mTargetRotation = Mathf.Sign(nextSectionDirection) * 40f * angleScale;
		this.mTotal = 0.7f * durationScale;
	}

	public override void Update(float currentTime)
	{
		// Penner's linear ease from 0 by a change of mTargetRotation, reaching the target at
		// mTotal.
		this.Car.BodyRotationAngle = (float)PennerDoubleAnimation.Linear(currentTime, this.mCurrentRotation, this.mTargetRotation, this.mTotal);
	}

	public override bool Check(float currentTime)
	{
		if (currentTime >= this.mTotal)
		{
			this.Switch2State(AbstractDriver.DriverState.DD, 0f, 0f, 0f);
			return true;
		}
		return false;
	}
}
public class AutoStateDS : AbstractDriverState
{
	private const float STATE_DURATION = 0.1f;

	public AutoStateDS(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.DS)
	{
	}

	public override void OnLeave(AbstractDriver.DriverState stateTo)
	{
		this.Car.StopDrift();
	}

	public override void Update(float currentTime)
	{
		// Cuts the remaining angle by 30 percent on each update during the 0.1 second stay.
		this.Car.BodyRotationAngle *= 0.7f;
	}

	public override bool Check(float currentTime)
	{
		if (currentTime > STATE_DURATION)
		{
			this.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
			return true;
		}
		return false;
	}
}

public class AutoStateLF : AbstractDriverState
{
    private float mStartDirecting;
    private float mWidth;
    private float mBarrierWidth;
    private float mLength;
    private float fGoal;
    private int nextSectionDriftAngle;
    private float TurnDistance;
    private float Distance2Drift;
    private bool driftIntoNextSection;
    private bool followEscapeSwitch = false;

	public AutoStateLF(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.LF)
	{
		// Drivable width. The barrier width is subtracted from each side gap in Check.
		this.mLength = this.wayKnow.roadWidthExceptSide;
		this.mBarrierWidth = this.wayKnow.raceWay.roadSideWidth;
	}

	public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
	{
        UpdateInfo();
        // New random values on each entry: the gap threshold is 12.5 to 22.5 percent of the width
        // and the lane change offset 10 to 40 percent. With width 10 these are 1.25 to 2.25 and 1
        // to 4.
        mStartDirecting = mLength * (0.125f + UnityEngine.Random.value * 0.1f);
        mWidth = (0.1f + UnityEngine.Random.value * 0.3f) * mLength;
	}

	public override void Update(float currentTime)
	{
		this.Car.Steer(0f);
	}

    public override void OnSectionChanged(bool next)
    {
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        nextSectionDriftAngle = wayKnow.NextSectionDriftAngle;
        // A drift is planned only for a next section that has a drift angle and is longer than 30.
        // It starts a random 10 to 20 before the current section ends.
        driftIntoNextSection = (nextSectionDriftAngle != 0) && (wayKnow.current.Next.length > 30);
        TurnDistance = UnityEngine.Random.Range(10f, 20f);
    }

	public override bool Check(float currentTime)
	{
        Distance2Drift = wayKnow.current.length - posInfo.distance;
        if (driftIntoNextSection && Distance2Drift < TurnDistance)
        {
            Switch2State(AbstractDriver.DriverState.DI, nextSectionDriftAngle, 0, 0);
            return true;
        }
        if (Car.carSpeedKM > 100)
        {
            float rDist = posInfo.right - mBarrierWidth;
            float lDist = posInfo.left - mBarrierWidth;

            // When set, a lane change starts on every check above 100 km/h. The offset is 6 if the
            // left gap is smaller and -6 otherwise, the same signs the threshold checks below use.
            if (followEscapeSwitch)
            {
                Switch2State(AbstractDriver.DriverState.LT, lDist < rDist ? 6 : -6, GetTurnTime(Distance2Drift), 0.5f);
                return true;
            }

            // The left gap is tested first, so when both gaps are under the threshold the offset
            // is positive.
            if (lDist < mStartDirecting)
            {
                Switch2State(AbstractDriver.DriverState.LT, mWidth, GetTurnTime(Distance2Drift), 0.5f);
                return true;
            }
            if (rDist < mStartDirecting)
            {
                Switch2State(AbstractDriver.DriverState.LT, -mWidth, GetTurnTime(Distance2Drift), 0.5f);
                return true;
            }
        }
        return false;
	}

    /// <summary>
    /// Time to reach the drift point at the current speed, scaled by a random 0.6 to 0.9. Example:
    /// 100 left with TurnDistance 15 at 34 per second is 2.5 s, and times 0.75 gives about 1.9 s.
    /// </summary>
    private float GetTurnTime(float distanceLeft)
    {
        return (distanceLeft - TurnDistance) / this.Car.carSpeedM * UnityEngine.Random.Range(0.6f, 0.9f);
    }

    public void EnableFollowEscape(bool enable)
    {
        followEscapeSwitch = enable;
    }
}

public class AutoStateLT : AbstractDriverState
{
    private float mCurrentAngle;
    private float mPeakTime;
    private float mTotal;

    private static readonly float MAX_STEER_ANGLE = 20f;

	public AutoStateLT(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.LT)
	{
	}

	public override void OnEnter(AbstractDriver.DriverState stateFrom, float offset, float duration, float peakRatio)
	{
        // Steering follows a triangle peaking at mCurrentAngle, whose area, peak times duration
        // over 2, equals offset: offset 3 over 2 s peaks at 3. Short durations hit the cap of 20:
        // offset 4 over 0.3 s would need 26.7.
        mCurrentAngle = 2 * offset / duration;
        if (Mathf.Abs(mCurrentAngle) > MAX_STEER_ANGLE)
        {
            mCurrentAngle = Mathf.Sign(mCurrentAngle) * MAX_STEER_ANGLE;
        }
        mPeakTime = peakRatio * duration;
        mTotal = duration;
	}

	public override void Update(float currentTime)
	{
		// Ramps up to the peak until mPeakTime, then back to 0 by mTotal, dividing by turnSpeed to
		// turn the angle into steering input. After mTotal, no Steer call is made.
		if (currentTime < mPeakTime)
		{
			this.Car.Steer(Mathf.Lerp(0f, mCurrentAngle, currentTime / mPeakTime) / this.Car.turnSpeed);
		}
		else if (currentTime < mTotal)
		{
			this.Car.Steer(Mathf.Lerp(mCurrentAngle, 0f, (currentTime - mPeakTime) / (mTotal - mPeakTime)) / this.Car.turnSpeed);
		}
	}

	public override bool Check(float currentTime)
	{
		if (currentTime >= mTotal)
		{
			this.Switch2State(AbstractDriver.DriverState.LF, 0f, 0f, 0f);
			return true;
		}
		return false;
	}
}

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
		if (this.wayKnow.CurrentSectionDriftAngle != 0 && Mathf.Abs(this.wmh1.BodyRotationAngle) < 2f)
		{
			this.Switch2State(AbstractDriver.DriverState.DI, (float)this.wayKnow.CurrentSectionDriftAngle, 0f, 0f);
		}
	}

	public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
	{
		if (this.wayKnow.CurrentSectionDriftAngle == 0)
		{
			this.mLength = 10f;
		}
		else
		{
			this.mLength = this.wayKnow.current.length - this.posInfo.distance;
		}
		float num = Mathf.Abs(this.wmh1.BodyRotationAngle) / this.mLength;
		if (num > 2f)
		{
			this.mLength *= num / 2f;
		}
		this.mStartDisPass = this.wayKnow.passDistance;
		this.mStartDirecting = this.wmh1.BodyRotationAngle;
	}

	public override void Update(float currentTime)
	{
		this.wmh1.BodyRotationAngle = Mathf.Lerp(this.mStartDirecting, 0f, this.mDist / this.mLength);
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
		this.wmh1.StartDrift();
		float num = (nextSectionDirection > 0f) ? this.posInfo.right : this.posInfo.left;
		float num2 = num / this.wayKnow.raceWay.RoadWidth;
		float num3 = UnityEngine.Random.value * num2 + 0.5f;
		float num4 = UnityEngine.Random.value + 0.5f;
		this.mCurrentRotation = 0f;
		this.mTargetRotation = Mathf.Sign(nextSectionDirection) * 40f * num3;
		this.mTotal = 0.7f * num4;
	}

	public override void Update(float currentTime)
	{
		this.wmh1.BodyRotationAngle = (float)PennerDoubleAnimation.Linear((double)currentTime, (double)this.mCurrentRotation, (double)this.mTargetRotation, (double)this.mTotal);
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
		this.wmh1.StopDrift();
	}

	public override void Update(float currentTime)
	{
		this.wmh1.BodyRotationAngle *= 0.7f;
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
    private int onNextSectionDriftAngle;
    private float TurnDistance;
    private float Distance2Drift;
    private bool onCurrentSectionDriftAngle;
    private bool followEscapeSwitch = false;

	public AutoStateLF(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.LF)
	{
		this.mLength = this.wayKnow.roadWidthExceptSide;
		this.mBarrierWidth = this.wayKnow.raceWay.roadSideWidth;
	}

	public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
	{
        UpdateInfo();
        mStartDirecting = mLength * (0.125f + UnityEngine.Random.value * 0.1f);
        mWidth = (0.1f + UnityEngine.Random.value * 0.3f) * mLength;
	}

	public override void Update(float currentTime)
	{
		this.wmh1.Steer(0f);
	}

    public override void OnSectionChanged(bool next)
    {
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        onNextSectionDriftAngle = wayKnow.NextSectionDriftAngle;
        onCurrentSectionDriftAngle = (onNextSectionDriftAngle != 0) && (wayKnow.current.Next.length > 30);
        TurnDistance = UnityEngine.Random.Range(10f, 20f);
    }

	public override bool Check(float currentTime)
	{
        Distance2Drift = wayKnow.current.length - posInfo.distance;
        if (onCurrentSectionDriftAngle && Distance2Drift < TurnDistance)
        {
            Switch2State(AbstractDriver.DriverState.DI, onNextSectionDriftAngle, 0, 0);
            return true;
        }
        if (wmh1.carSpeedKM > 100)
        {
            float rDist = posInfo.right - mBarrierWidth;
            float lDist = posInfo.left - mBarrierWidth;

            if (followEscapeSwitch)
            {
                Switch2State(AbstractDriver.DriverState.LT, lDist < rDist ? 6 : -6, getTurnDistance(Distance2Drift), 0.5f);
                return true;
            }

            if (lDist < mStartDirecting)
            {
                Switch2State(AbstractDriver.DriverState.LT, mWidth, getTurnDistance(Distance2Drift), 0.5f);
                return true;
            }
            if (rDist < mStartDirecting)
            {
                Switch2State(AbstractDriver.DriverState.LT, -mWidth, getTurnDistance(Distance2Drift), 0.5f);
                return true;
            }
        }
        return false;
	}

    private float getTurnDistance(float rd)
    {
        return (rd - TurnDistance) / this.wmh1.carSpeedM * UnityEngine.Random.Range(0.6f, 0.9f);
    }

    public void EnableFollowEscape(bool enable)
    {
        followEscapeSwitch = enable;
    }
}

public class AutoStateLT : AbstractDriverState
{
    private float mCurrentAngle;
    private float mWidth;
    private float mTotal;

    private static readonly float MAX_STEER_ANGLE = 20f;

	public AutoStateLT(AbstractDriver abstractDriver) : base(abstractDriver, AbstractDriver.DriverState.LT)
	{
	}

	public override void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
	{
        mCurrentAngle = 2 * arg1 / arg2;
        if (Mathf.Abs(mCurrentAngle) > MAX_STEER_ANGLE)
        {
            mCurrentAngle = Mathf.Sign(mCurrentAngle) * MAX_STEER_ANGLE;
        }
        mWidth = arg3 * arg2;
        mTotal = arg2;
	}

	public override void Update(float currentTime)
	{
		if (currentTime < mWidth)
		{
			this.wmh1.Steer(Mathf.Lerp(0f, mCurrentAngle, currentTime / mWidth) / this.wmh1.turnSpeed);
		}
		else if (currentTime < mTotal)
		{
			this.wmh1.Steer(Mathf.Lerp(mCurrentAngle, 0f, (currentTime - mWidth) / (mTotal - mWidth)) / this.wmh1.turnSpeed);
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

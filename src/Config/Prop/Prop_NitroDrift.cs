/// <summary>
/// Banks nitro time from drifting and spends it as one boost. RefreshProgressTime adds drift length
/// to totalprogressTime, capped at AdController's n20Time. FireProp copies that bank into
/// currentProgress when no boost is running, UpdateStatus counts it down by frame time, and EndProp
/// clears both values and stops the nitro. GetProgress reports the bank while idle and the
/// remaining boost while firing, both as a fraction of progressTime.
/// </summary>
public class Prop_NitroDrift : RandomProp
{
    private const float TOTAL_PROGRESS_TIEM_NEED = 250;//卖弯加满的时间（注:这个时间对数值有影响）

    public float totalprogressTime;
    public Prop_NitroDrift(WMCar car, int count, float progressTime, float firstTime, float coolTime, int id)
        : base(car, count, progressTime, firstTime, coolTime, id)
    {
        this.totalprogressTime = 0;
    }

    public override void Reset()
    {
        base.Reset();
        this.totalprogressTime = 0;
    }

    /// <summary>
    /// 得到进度
    /// </summary>
    /// <returns>进度值</returns>
    public float GetProgress()
    {
        if (this.currentProgress <= 0)
        {
            return this.totalprogressTime / this.progressTime;
        }
        else
        {
            return this.currentProgress / this.progressTime;
        }
    }

    public void RefreshProgressTime(float driftLen)
    {
        // Example: a drift of 50 adds 50*3/250 = 0.6.
        this.totalprogressTime += driftLen*3/TOTAL_PROGRESS_TIEM_NEED;
        this.totalprogressTime = this.totalprogressTime > AdController.instance.n20Time ? AdController.instance.n20Time : this.totalprogressTime;
    }

    public bool IsFull()
    {
        return this.GetProgress() >= 1;
    }

    public bool IsBeUsed()
    {
        // FireProp does not clear the bank, so this is true for the whole boost and false once
        // EndProp runs.
        return this.totalprogressTime > 0 && this.currentProgress > 0;
    }

    public override void UpdateStatus(float deltaTime)
    {
        // This replaces the base UpdateStatus entirely, and nothing happens while no boost is
        // running.
        if (this.currentProgress > 0)
        {
            this.currentProgress -= deltaTime;
            if (this.currentProgress < 0)
            {
                this.EndProp();
            }
        }
    }

    /// <summary>
    /// 设置进度条时间
    /// </summary>
    public void FireProp()
    {
        if (this.currentProgress <= 0)
        {
            this.currentProgress = this.totalprogressTime;
            this.FirePropImp();
        }
    }

    /// <summary>
    /// 能否加速
    /// </summary>
    /// <returns>true 可以 false 不可以</returns>
    public bool CouldFire()
    {
        return this.totalprogressTime > 0;
    }

    public bool NeedBuy()
    {
        return false;
    }

    public void EndProp()
    {
        this.currentProgress = 0;
        this.totalprogressTime = 0;
        this.EndPropImp();
    }

    protected override void FirePropImp()
    {
        this.car.PowerNitro(this.id);
        this.car.FireNitro(this.id);
    }

    protected override void EndPropImp()
    {
        this.car.PowerOffNitro(this.id);
        this.car.StopNitro(this.id);
    }
}

/// <summary>
/// 比赛道具（氮气）：可用次数、生效时间、首次可用前的等待时间和冷却时间。
/// </summary>
public abstract class RandomProp
{
    public WMCar car;
    public int id;

    /// <summary>
    /// 剩余可用次数，小于0表示不限次数。
    /// </summary>
    public int count;

    /// <summary>
    /// 一次生效的时间。
    /// </summary>
    public float progressTime;

    /// <summary>
    /// 本次生效剩余的时间，0表示未生效。
    /// </summary>
    public float currentProgress;

    /// <summary>
    /// 剩余的冷却时间。
    /// </summary>
    public float currentCoolTime;

    /// <summary>
    /// Count restored by Reset, so a restarted race starts from the configured count again.
    /// </summary>
    protected int startCount;
    /// <summary>
    /// Wait before the first use after Reset, which runs as an ordinary cooldown.
    /// </summary>
    protected float firstTime;
    protected float coolTime;
    /// <summary>
    /// Length of the cooldown now running (firstTime or coolTime); it is the divisor in
    /// GetCoolTimeProgress.
    /// </summary>
    protected float coolTotal;

    public RandomProp(WMCar car, int count, float progressTime, float firstTime, float coolTime, int id)
    {
        this.car = car;
        this.id = id;
        this.startCount = count;
        this.progressTime = progressTime;
        this.firstTime = firstTime;
        this.coolTime = coolTime;
        // Reset leaves the prop unfired and cooling for firstTime.
        Reset();
    }

    public virtual void Reset()
    {
        this.count = this.startCount;
        this.currentProgress = 0;
        // firstTime 10 means CouldFire stays false for about 10 seconds of updates.
        this.currentCoolTime = this.coolTotal = this.firstTime;
    }

    /// <summary>
    /// 随时间更新：先走完生效时间，再走冷却时间。
    /// </summary>
    public virtual void UpdateStatus(float deltaTime)
    {
        // The effect and the cooldown never count down together: the cooldown set at fire time
        // only runs after the effect ends, so progressTime 3 and coolTime 5 allow the next fire
        // about 8 seconds later.
        if (this.currentProgress > 0)
        {
            this.currentProgress -= deltaTime;
            if (this.currentProgress <= 0)
            {
                // Runs on the frame the time crosses zero; EndProp also clears any negative
                // leftover.
                this.EndProp();
            }
        }
        else if (this.currentCoolTime > 0)
        {
            this.currentCoolTime -= deltaTime;
        }
    }

    public bool CouldFire()
    {
        // A negative count (unlimited) passes the count != 0 test.
        return this.count != 0 && this.currentProgress <= 0 && this.currentCoolTime <= 0;
    }

    public bool NeedBuy()
    {
        return this.count == 0;
    }

    /// <summary>
    /// 使用道具。
    /// </summary>
    public void FireProp()
    {
        if (this.CouldFire())
        {
            if (this.count > 0)
            {
                // Negative counts are left as they are, so an unlimited prop never runs out.
                this.count--;
            }
            this.currentProgress = this.progressTime;
            // coolTotal is reset alongside, so the cooldown fill starts from 1.
            this.currentCoolTime = this.coolTotal = this.coolTime;
            this.FirePropImp();
        }
    }

    public void EndProp()
    {
        this.currentProgress = 0;
        this.EndPropImp();
    }

    /// <summary>
    /// 生效进度，1为刚使用，0为未生效。
    /// </summary>
    public float GetProgress()
    {
        // Guards against dividing by zero; e.g. 1.5 seconds left of 3 gives 0.5.
        return this.progressTime > 0 ? this.currentProgress / this.progressTime : 0;
    }

    /// <summary>
    /// 冷却进度，1为刚开始冷却，0为冷却完毕。
    /// </summary>
    public float GetCoolTimeProgress()
    {
        // e.g. 2 seconds left of a 5 second cooldown gives 0.4; it is 0 while not cooling.
        return this.coolTotal > 0 && this.currentCoolTime > 0 ? this.currentCoolTime / this.coolTotal : 0;
    }

    /// <summary>
    /// 道具生效。
    /// </summary>
    protected abstract void FirePropImp();

    /// <summary>
    /// 道具失效。
    /// </summary>
    protected abstract void EndPropImp();
}

/// <summary>
/// Drives nitro boosts on a car for a prop. Firing bumps the current lap's bought or picked
/// counter, chosen by id, then powers and fires the nitro. Ending powers it off and stops it.
/// Prop_NitroAI stretches the prop and drops the power part early.
/// </summary>
public class Prop_Nitro : RandomProp
{
    public Prop_Nitro(WMCar car, int count, float progressTime, float firstTime, float coolTime, int id)
        : base(car, count, progressTime, firstTime, coolTime, id)
    {
    }

    protected override void FirePropImp()
    {
        if (this.id == RaceConst.N2O_ID_BUY)
        {
            this.car.register.laps[car.currentLap].n2oFireCount++;
        }
        else if (this.id == RaceConst.N2O_ID_PICK)
        {
            this.car.register.laps[car.currentLap].n2oPickCount++;
        }
        this.car.PowerNitro(this.id);
        this.car.FireNitro(this.id);
    }

    protected override void EndPropImp()
    {
        this.car.PowerOffNitro(this.id);
        this.car.StopNitro(this.id);
    }
}

public class Prop_NitroAI : Prop_Nitro
{
    private float powerOfftime;
    private bool powerNitroActived;
    public Prop_NitroAI(WMCar car, int count, float progressTime, float firstTime, float coolTime, int id) : 
        base(car,count,progressTime+2.0f, firstTime, coolTime-2.0f, id)
    {
        // Example: progressTime 5 gives the base class 7 and a power-off threshold of 3. Power is
        // cut once currentProgress goes below 3, while the nitro itself runs until EndPropImp.
        this.powerOfftime = progressTime - 2.0f;
    }

    public override void UpdateStatus(float deltaTime)
    {
        base.UpdateStatus(deltaTime);
        if (this.currentProgress < this.powerOfftime && powerNitroActived)
        {
            this.car.PowerOffNitro(id);
            powerNitroActived = false;
        }
    }

    protected override void FirePropImp()
    {
        base.FirePropImp();
        powerNitroActived = true;
    }

    protected override void EndPropImp()
    {
        base.EndPropImp();
        powerNitroActived = false;
    }
}

/*
 * Base for one driver state. The constructor caches the driver's car, awareness, input and
 * position info, then registers the new state with the driver under the given index, so creating a
 * state is enough to make it reachable by Switch2State. Subclasses override the enter, leave,
 * update, check and section hooks; by default these do nothing or return false.
 */
using UnityEngine;

public class AbstractDriverState
{
    protected AbstractDriver driver;
    protected WMDrivenVehicle car;
    protected WMDrivenVehicle Car { get { return car; } }
    protected WMRaceWayAwareness wayKnow;
    protected PE_IUserInput userInput;
    protected WMSectionPositionInfo posInfo; 

    //抽象驾驶状态，构造函数设置状态的时候设置到基本状态机设置状态，基本状态机保存状态
    public AbstractDriverState(AbstractDriver abstractDriver, AbstractDriver.DriverState state)
    {
        this.driver = abstractDriver;
        this.car = abstractDriver.car;
        this.wayKnow = abstractDriver.wayKnow;
        this.userInput = abstractDriver.userInput;
        this.posInfo = wayKnow.posInfo;
        // Registering last means the state is fully set up before the driver can switch to it.
        abstractDriver.SetState(state, this);
    }

    public virtual void OnEnter(AbstractDriver.DriverState stateFrom, float arg1, float arg2, float arg3)
    {
    }

    public virtual void OnLeave(AbstractDriver.DriverState stateTo)
    {
    }

    public virtual void Update(float currentTime)
    {
    }

    /// <summary>
    /// 状态检查
    /// </summary>
    /// <param name="currentTime"></param>
    /// <returns>True to switch state, False to no change</returns>
    public virtual bool Check(float currentTime)
    {
        return false;
    }

    public virtual void OnSectionChanged(bool next)
    {
    }

    protected virtual void Switch2State(AbstractDriver.DriverState state, float arg1 = 0, float arg2 = 0, float arg3 = 0)
    {
        this.driver.Switch2State(state, arg1, arg2, arg3);
    }
}

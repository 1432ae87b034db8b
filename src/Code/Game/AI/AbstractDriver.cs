/*
 * A state machine for a car driver. Each AbstractDriverState registers itself into the states
 * array under its DriverState index. Switch2State runs the old state's OnLeave, resets currentTime
 * and then runs the new state's OnEnter. Section changes reported by the race-way awareness object
 * go first to the car and then to the current state.
 */
using UnityEngine;

public class AbstractDriver
{
    public WMDrivenVehicle car; // the car controller instance
    protected WMDrivenVehicle Car { get { return car; } }
    public WMRaceWayAwareness wayKnow;
    public PE_IUserInput userInput;
    
    // current driver state enum
    public DriverState currentStateIndex;
    
    // current driver state instance
    public AbstractDriverState currentStateHolder;

    // current time
    protected float currentTime;

    // all driver state instance
    protected AbstractDriverState[] states = new AbstractDriverState[(int) DriverState.COUNT];

    // driver state enum
    public enum DriverState
    {
        /// <summary>
        /// These values index the states array, which COUNT sizes, so any new state must be
        /// declared before COUNT.
        /// </summary>
        LF = 0,
        LT,
        CT,
        DI,
        DH,
        DD,
        DS,
        COUNT,
    }

    public AbstractDriver(WMDrivenVehicle car, WMRaceWayAwareness wayKnow, PE_IUserInput userInput)
    {
        this.car = car;
        this.userInput = userInput;
        this.wayKnow = wayKnow;
        this.wayKnow.SetSectionChangedCallback(OnSectionChanged);
    }

    // register driver state controller
    public void SetState(DriverState stateIndex, AbstractDriverState stateHolder)
    {
        states[(int)stateIndex] = stateHolder;
    }

    // reset driver's ininial state and passed time
    public virtual void Reset()
    {
        // A state must be registered for LF before Reset, since Switch2State calls OnEnter on the
        // entry it looks up.
        Switch2State(DriverState.LF);
        wayKnow.SetSectionChangedCallback(OnSectionChanged);
    }

    //切换至某个状态
    public void Switch2State(DriverState state, float arg1 = 0, float arg2 = 0, float arg3 = 0)
    {
        DriverState oldState = this.currentStateIndex;
        this.currentStateIndex = state;
        this.currentTime = 0;
        if (currentStateHolder != null)
        {
            // OnLeave receives the target state and OnEnter the previous one, so each side knows
            // both ends of the transition.
            this.currentStateHolder.OnLeave(state);
        }
        this.currentStateHolder = this.states[(int) currentStateIndex];
        this.currentStateHolder.OnEnter(oldState, arg1, arg2, arg3);
    }

    //情境认知调用
    protected virtual void OnSectionChanged(bool next)
    {
        car.OnSectionChanged(next);
        if (currentStateHolder != null) currentStateHolder.OnSectionChanged(next);
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void Update()
    {
    }
}

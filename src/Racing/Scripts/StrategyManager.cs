/*
 * Drives the AI speed strategy for a race. Init attaches the component to the RaceManager's
 * GameObject, and Setup builds one StrategyGroup each for hard, mid and low AI cars. Reset then
 * schedules a heartbeat that starts after 10 seconds and runs once per second, letting every group
 * fire nitro and update its speed mode.
 */
using UnityEngine;

public class StrategyManager : MonoBehaviour {
    private float STRATEGRY_HEARTBEAT_TIMEOUT_INTERVAL = 1f;
    private const float STRATEGRY_HEARTBEAT_TIMEBEGIN = 10f;
    private RaceManager raceMgr;
    private WMCar hero;
    private WMCar[] cars;
    private StrategyGroup[] groups = new StrategyGroup[3];

    public static StrategyManager Init(RaceManager mgr) {
        StrategyManager sm = mgr.gameObject.AddComponent<StrategyManager>();
        sm.Setup(mgr);
        return sm;
    }



    protected virtual void Setup(RaceManager mgr) {
        raceMgr = mgr;
        cars = mgr.cars;
        hero = raceMgr.racer;
        groups[0] = new StrategyGroup(WMCar.CarType.AI_HARD, mgr);
        groups[1] = new StrategyGroup(WMCar.CarType.AI_MID, mgr);
        groups[2] = new StrategyGroup(WMCar.CarType.AI_LOW, mgr);
        
        Reset();
    }

    public virtual void Reset() {
        groups[0].Reset();
        groups[1].Reset();
        groups[2].Reset();
        // Cancelling first keeps repeated Reset calls from stacking several heartbeats.
        CancelInvoke("HeartBeatTest");
        InvokeRepeating("HeartBeatTest", STRATEGRY_HEARTBEAT_TIMEBEGIN, STRATEGRY_HEARTBEAT_TIMEOUT_INTERVAL);
    }

    /// <summary>
    /// Checks the car at the index one past the hero's standing, then the one before it. If either
    /// is within 3 distance units of the hero, that car hits the hero, and the early return limits
    /// this to one hit per call.
    /// </summary>
    void HitHeroTest() {
        if (hero.standing < raceMgr.PlayerCount - 1) {
            WMCar aiCar = raceMgr.cars[hero.standing + 1];
            if (Mathf.Abs(hero.PassDistance - aiCar.PassDistance) < 3f) {
                aiCar.HitCar(hero);
                return;
            }
        }
        if (hero.standing > 0) {
            WMCar aiCar = raceMgr.cars[hero.standing - 1];
            if (Mathf.Abs(hero.PassDistance - aiCar.PassDistance) < 3f) {
                aiCar.HitCar(hero);
            }
        }
    }

    void AutoN2OTest() {
			groups[0].AutoN2OTest();
			groups[1].AutoN2OTest();
		groups[2].AutoN2OTest();
    }

    protected virtual void HeartBeatTest() {
        // Nitro is tested before the groups update, so it sees the speed mode left by the previous
        // beat.
        AutoN2OTest();

			groups[0].Update();
			groups[1].Update();
		groups[2].Update();
    }

    public virtual void OnNewLap(int lap) {
    }

    public enum HeroEvent
    {
        NONE = 0, FireNitro = 1, FireNitroEnd = 2, CrashRoadSide = 3, CrashAI = 4, Overtake = 5, Behind = 6, DriftStart = 7, DriftStop = 8, DriftNitro = 9, DriftNitroEnd = 10
    }

    public void OnHeroEvent(StrategyManager.HeroEvent evt) {
    }
}

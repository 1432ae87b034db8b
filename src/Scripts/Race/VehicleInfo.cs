/*
 * Racer data for one race, built either for the player or for an AI. Both constructors share
 * SetCar for the car's identifiers. The player takes paint and performance from the CarInfo's
 * current state. An AI takes them from its AIInfo, and falls back to the player's speed and
 * acceleration when its table entry has no top speed.
 */
using UnityEngine;

/// <summary>
/// 参赛车辆信息：车手、车型、涂装和性能。
/// </summary>
public class VehicleInfo
{
    /// <summary>
    /// Only the player constructor sets this true.
    /// </summary>
    public bool isHero;

    public string namePlayer;

    /// <summary>
    /// Only the player constructor sets this; it stays null for AI.
    /// </summary>
    public string headPlayer;

    public CarInfo carInfo;

    /// <summary>
    /// Copied from CarInfo.Id by SetCar.
    /// </summary>
    public int carId;

    public string carName;

    /// <summary>
    /// 车辆模型名（Prefab/Vehicles/下的资源名）。
    /// </summary>
    public string nameVehicle;

    public PaintInfo paintInfo;

    /// <summary>
    /// AI车手的信息，玩家为null。
    /// </summary>
    public AIInfo aiInfo;

    /// <summary>
    /// 极速(km/h)。
    /// </summary>
    public float topSpeed;

    /// <summary>
    /// 百公里加速时间(秒)。
    /// </summary>
    public float accel100;

    /// <summary>
    /// 玩家车辆：当前选中的涂装和升级后的性能。
    /// </summary>
    public VehicleInfo(bool isHero, string name, string head, CarInfo car)
    {
        this.isHero = isHero;
        this.namePlayer = name;
        this.headPlayer = head;
        // car must not be null; SetCar reads from it before paint and performance are copied.
        SetCar(car);
        this.paintInfo = car.GetCurrentSelectedPaint();
        this.topSpeed = car.CurrentMaxSpeed;
        // Uses the upgraded values, not the base car stats.
        this.accel100 = car.CurrentRealAccele;
    }

    /// <summary>
    /// AI车辆：AI表中的车型、涂装和性能；没有配置性能时与玩家车辆相同。
    /// </summary>
    public VehicleInfo(AIInfo ai, VehicleInfo hero)
    {
        this.isHero = false;
        this.aiInfo = ai;
        // A missing role gives an empty name rather than null.
        this.namePlayer = ai.RoleInfo != null ? ai.RoleInfo.Name : string.Empty;
        SetCar(ai.CarInfo);
        this.paintInfo = ai.PaintInfo;
        // MaxSpeed alone decides both fallbacks: if it is 0 the AI copies both values from the
        // player, e.g. player 250 and 4.2 give the AI 250 and 4.2, even if RealAccele is set.
        this.topSpeed = ai.MaxSpeed > 0 ? ai.MaxSpeed : hero.topSpeed;
        this.accel100 = ai.MaxSpeed > 0 ? ai.RealAccele : hero.accel100;
    }

    /// <summary>
    /// Shared by both constructors; the car must not be null.
    /// </summary>
    private void SetCar(CarInfo car)
    {
        this.carInfo = car;
        this.carId = car.Id;
        this.carName = car.CarName;
        this.nameVehicle = car.Alias;
    }
}

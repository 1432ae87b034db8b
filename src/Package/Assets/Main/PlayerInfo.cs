/// <summary>
/// Holds one racer's setup for a level: level id, position, car and name ids, a head image string,
/// the intelligent, maxSpeed, accele, control and crash values and a paint id, plus an optional
/// CarInfo. The constructor takes all values at once; afterwards each field except the paint id can
/// be read and replaced through the property of matching name, and the paint id is set only by the
/// constructor.
/// </summary>
public class PlayerInfo
{
    int levelId;
    int position;
    int carId;
    int nameId;
    string imgHead;
    float intelligent;
    float maxSpeed;
    float accele;
    float control;
    int crash;
    int carPaintId;

    CarInfo carInfo;//这里存储的是行驶的车辆信息，可接受服务器及其他方的配置
    /// <summary>
    /// Sets every field except carInfo, which stays unset until the CarInfo property is assigned.
    /// </summary>
    public PlayerInfo(int levelId, int position, int carId, int nameId, string imgHead,
        float intelligent, float maxSpeed, float accele, float control, int crash, int? carPaintId)
    {
        this.levelId = levelId;
        this.position = position;
        this.carId = carId;
        this.nameId = nameId;
        this.imgHead = imgHead;
        this.intelligent = intelligent;
        this.maxSpeed = maxSpeed;
        this.accele = accele;
        this.control = control;
        this.crash = crash;
        // A null paint id is stored as 0.
        this.carPaintId = carPaintId ?? 0;
    }

    /// <summary>
    /// This and the properties below read and write their fields directly, with no checks.
    /// </summary>
    public CarInfo CarInfo
    {
        get
        {
            return this.carInfo;
        }
        set
        {
            this.carInfo = value;
        }
    }

    public int LevelId
    {
        set
        {
            this.levelId = value;
        }
        get
        {
            return this.levelId;
        }
    }
    public int Position
    {
        set
        {
            this.position = value;
        }
        get
        {
            return this.position;
        }
    }
    public int CarId
    {
        set
        {
            this.carId = value;
        }
        get
        {
            return this.carId;
        }
    }
    public int NameId
    {
        set
        {
            this.nameId = value;
        }
        get
        {
            return this.nameId;
        }
    }
    public string ImgHead
    {
        set
        {
            this.imgHead = value;
        }
        get
        {
            return this.imgHead;
        }
    }
    public float Intelligent
    {
        set
        {
            this.intelligent = value;
        }
        get
        {
            return this.intelligent;
        }
    }
    public float MaxSpeed
    {
        set
        {
            this.maxSpeed = value;
        }
        get
        {
            return this.maxSpeed;
        }
    }
    public float Accele
    {
        set
        {
            this.accele = value;
        }
        get
        {
            return this.accele;
        }
    }
    public float Control
    {
        set
        {
            this.control = value;
        }
        get
        {
            return this.control;
        }
    }
    public int Crash
    {
        set
        {
            this.crash = value;
        }
        get
        {
            return this.crash;
        }
    }

    public void UpdateCarPaint()
    {
    }
}

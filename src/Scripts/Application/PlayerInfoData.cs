
/// <summary>
/// Keeps player counters and flags as static int properties. Each is read and written straight
/// through PlayerPrefs under a key equal to its own name, so values persist across launches and
/// nothing is cached in memory. Every getter falls back to 0 for a missing key, except the
/// free-time flag, which falls back to 1.
/// </summary>
public class PlayerInfoData
{
    /// <summary>
    /// A jagged table with a single empty row: datas.Length is 1 and datas[0].Length is 0.
    /// </summary>
    public static readonly PlayerInfo[][] datas = { 
        new PlayerInfo[]{  },
    };

    public static int PlayerLevel
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("PlayerLevel", 0);
        }
        set
        {
            // PlayerPrefs.SetInt stages the value, and it reaches storage on PlayerPrefs.Save or a
            // normal quit.
            UnityEngine.PlayerPrefs.SetInt("PlayerLevel", value);
        }
    }

    public static int AllVideoTimes
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("AllVideoTimes", 0);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("AllVideoTimes", value);
        }
    }

    /// <summary>
    /// 是否点击过免费挑战
    /// </summary>
    public static int IsFreeChallenge
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt("IsFreeChallenge", 0);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt("IsFreeChallenge", value);
        }
    }

	/// <summary>
	/// 是否免费炸弹时间.
	/// </summary>
	public static int IsFreeTime 
	{
		get 
		{
			// A missing key reads as 1 here, so a fresh install sees this flag set until 0 is
			// stored.
			return UnityEngine.PlayerPrefs.GetInt("IsFreeTime",1);
		}
		set 
		{
			UnityEngine.PlayerPrefs.SetInt("IsFreeTime",value);
		}
	}


	public static int FailTimes
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("FailTimes",0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("FailTimes",value);
		}
	}

	public static int WinTimes
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("WinTimes",0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("WinTimes",value);
		}
	}


	public static int ShowGiftTime_1
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("ShowGiftTime_1",0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("ShowGiftTime_1",value);
		}
	}
	public static int ShowGiftTime_2
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("ShowGiftTime_2",0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("ShowGiftTime_2",value);
		}
	}
	public static int ShowGiftTime_3
	{
		get
		{
			return UnityEngine.PlayerPrefs.GetInt("ShowGiftTime_3",0);
		}
		set
		{
			UnityEngine.PlayerPrefs.SetInt("ShowGiftTime_3",value);
		}
	}
}

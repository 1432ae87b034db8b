/*
 * Shared race settings: enums for race mode, road direction and player input, physics layer
 * numbers, nitro timings, camera follow offsets, global speed and acceleration scaling, crash
 * thresholds and rollover compensation. It also stores per-level tutorial completion flags in
 * PlayerPrefs and works out, from the currently selected level, whether that level's tutorial
 * should run.
 */
using UnityEngine;

public class RaceConst
{
	public enum RaceMode
	{
		Circuit,
		TimeAttack,
		Impact,
		Drift,
		Servival,
		Coin
	}

	public enum RoadDirection
	{
		/// <summary>
		/// The values are set explicitly to +1 and -1, so casting a direction to int gives a sign
		/// rather than the default 0/1 numbering.
		/// </summary>
		Positive = 1,
		Reverse = -1
	}

	/// <summary>
	/// 玩家操作方式。
	/// </summary>
	public enum DriverMode
	{
		/// <summary>
		/// 游戏界面中的虚拟按钮。
		/// </summary>
		ScreenMode,
		
		/// <summary>
		/// 使用陀螺仪。
		/// </summary>
		SensorMode,
		
		/// <summary>
		/// 自动模式。开发测试用。
		/// </summary>
		AutoMode
	}

	/// <summary>
	/// 开发测试用，是否在游戏中显示导航线。
	/// </summary>
	public const bool showNavDebugLines = true;
	public const bool enableSystemHelper = true;
	public const float DESIGN_SCREEN_WIDTH = 1920f;
	public const float DESIGN_SCREEN_HEIGHT = 1080f;

	public const int MAX_PLAYERS = 8;

	public const int MAX_CIRCLES = 3;

	public const int LAYER_DEFAULT = 0;

	/// <summary>
	/// DriverAssist使用，没有射线碰撞的mask。
	/// </summary>
	public const int LAYER_NOCOLLIDER = 4;

	public const int LAYER_3DLAYER = 8;

	public const int LAYER_2DLAYER = 9;

	public const int LAYER_GROUND = 10;

	/// <summary>
	/// Layer = 011
	/// </summary>
	public const int LAYER_ROAD = 11;

	/// <summary>
	/// Layer = 12，用于DriverAssist。也用于对玩家的拾取/感应。
	/// </summary>
	public const int LAYER_PROP = 12;

	/// <summary>
	/// Layer = 13
	/// </summary>
	public const int LAYER_CHECKPOINT = 13;

	/// <summary>
	/// Layer = 14
	/// </summary>
	public const int LAYER_CAR = 14;

	/// <summary>
	/// Layer = 15
	/// </summary>
	public const int LAYER_CARLIGHT = 15;

	/// <summary>
	/// Layer = 16
	/// </summary>
	public const int LAYER_TRAFFICCAR = 16;

	/// <summary>
	/// Layer = 17
	/// </summary>
	public const int LAYER_TREE = 17;

	/// <summary>
	/// Layer = 18
	/// </summary>
	public const int LAYER_BILLBOARD = 18;

	/// <summary>
	/// Layer = 19
	/// </summary>
	public const int LAYER_ROCK = 19;

	/// <summary>
	/// Layer = 20
	/// </summary>
	public const int LAYER_BUILDING = 20;

	/// <summary>
	/// Layer = 21
	/// </summary>
	public const int LAYER_ROADSIDE = 21;

	/// <summary>
	/// A bitmask with only bit 11 set (1 &lt;&lt; 11 = 2048). It is the mask form of LAYER_ROAD,
	/// for Unity calls that take a layer mask rather than a layer number.
	/// </summary>
	public const int LAYER_ROAD_MASK = 0x800;

	/// <summary>
	/// Finish-state codes. Zero is success and the others are failure kinds; the value is passed
	/// around as a plain int.
	/// </summary>
	public const int RACE_FINISHED_SUCCESS = 0;

	public const int RACE_FINISHED_NOTIME = 1;

	public const int RACE_FINISHED_OUT = 2;

	/// <summary>
	/// The nitro source IDs are distinct powers of two (1, 2, 4), so each one takes its own bit.
	/// </summary>
	public const int N2O_ID_PICK = 1;

	public const int N2O_ID_BUY = 2;

	public const int N2O_ID_DRIFT = 4;

	public const float N2O_DRIFT_FULLTIME = 3f;

	public const float N2O_PICK_FULLTIME = 3f;

	public const float N2O_PICK_TOPSPEED_ADD = 20f;

	public const float N2O_PICK_ACCEL_TIME = 2f;

	public const float N2O_BUY_EFFECT_DELAY_TIME = 2f;

	public const float N2O_BUY_FULLTIME = 5f;

	public const float N2O_BUY_COOLTIME = 5f;

	public const float N2O_BUY_FIRSTTIME = 5f;

	/// <summary>
	/// 购买氮气时KMH增加值。
	/// </summary>
	public const float N2O_BUY_TOPSPEED_ADD = 50f;

	public const float N2O_BUY_ACCEL_TIME = 3f;

	/// <summary>
	/// 国产游戏中先行氮气的判定距离
	/// </summary>
	public const float N2O_STALE_BEHIND_DISTANCE = 15f;

	/// <summary>
	/// 转盘中奖励的购买氮气的冷却时间最小值
	/// </summary>
	public const int N2O_ADD_COOLTIME_MIN = 1;

	/// <summary>
	/// 转盘中奖励的购买氮气的冷却时间最大值
	/// </summary>
	public const int N2O_ADD_COOLTIME_MAX = 6;

	/// <summary>
	/// Both follow distances are negative. MAX has the larger magnitude (-50 against -5), so "max"
	/// means farther from the target, not the greater number.
	/// </summary>
	public const float FOLLOW_DISTANCE_MIN = -5f;

	public const float FOLLOW_DISTANCE_MAX = -50f;

	public const float FOLLOW_X_OFFSET = 2f;

	public const float FOLLOW_Y_OFFSET = 5f;

	public const float GLOBAL_SPEED_BASE = 100f;

	/// <summary>
	/// 根据客户的要求，减慢游戏速度。
	/// </summary>
	public const float GLOBAL_SPEED_RATIO = 0.5f;

	/// <summary>
	/// 根据客户的要求，减慢游戏加速度。
	/// </summary>
	public const float GLOBAL_ACCEL_RATIO = 0.8f;

	/// <summary>
	/// A static field rather than a const, computed once when the type initialises: 1 / 0.5 = 2.
	/// Multiplying by it undoes GLOBAL_SPEED_RATIO.
	/// </summary>
	public static float GLOBAL_SPEED_RATIO_DIV = 1f / GLOBAL_SPEED_RATIO;

	/// <summary>
	/// Written as a literal, but it equals 1 / GLOBAL_ACCEL_RATIO (1 / 0.8 = 1.25). If either value
	/// changes, the other must be changed to match.
	/// </summary>
	public const float GLOBAL_ACCEL_RATIO_DIV = 1.25f;

	public const float CRASH_PLAYFIRE_SPEED_MIN = 60f;

	public const float CRASH_ROADSIDE_SPEED_MIN = 100f;

	public const float CRASH_ROADSIDE_SPEED_DECAY = 0.8f;

	public const float CRASH_ROADSIDE_SPEED_MIN_AI = 100f;

	public const float CRASH_ROADSIDE_SPEED_DECAY_AI = 0.8f;

	/// <summary>
	/// A static field, not a const, so it can be reassigned at runtime, unlike the neighbouring
	/// limits.
	/// </summary>
	public static float DRIFT_ANGLE_MAX = 80f;

	public const int BUTTON_PRESS_DAMPING = 3;

	/// <summary>
	/// Newer guide wait time, during the pause of time that counts down, in seconds.
	/// </summary>
	public const float NEWER_GUIDE_WAITTIME = 1.5f;

	/// <summary>
	/// PlayerPrefs keys for the GuideFinished properties below. Each key holds one int flag.
	/// </summary>
	private const string KEY_LEVEL11 = "LEVEL_11";

	private const string KEY_LEVEL12 = "LEVEL_12";

	private const string KEY_LEVEL13 = "LEVEL_13";

	private const string KEY_LEVEL23 = "LEVEL_23";

	private const string KEY_LEVEL34 = "LEVEL_34";

	/// <summary>
	/// 折返点侧翻补偿。被补偿的一侧所受到得车身Z方向的作用力会被缩小的值.
	/// </summary>
	public const float COMPENSTATE_DOWN_RATIO = 0.8f;

	/// <summary>
	/// 折返点侧翻补偿。被补偿的一侧所受到得车身Z方向的作用力会被缩小的下限值.
	/// </summary>
	public const float COMPENSTATE_DOWN_LIMIT = 0.8f;

	/// <summary>
	/// Stored as the int 1 or 0. A key that was never written reads back as the default 0, which is
	/// false, so a fresh install treats every guide as unfinished. The other GuideFinished
	/// properties follow the same pattern.
	/// </summary>
	public static bool GuideFinished_LEVEL_11
	{
		get
		{
			return PlayerPrefs.GetInt(KEY_LEVEL11, 0) != 0;
		}
		set
		{
			PlayerPrefs.SetInt(KEY_LEVEL11, value ? 1 : 0);
		}
	}

	public static bool GuideFinished_LEVEL_12
	{
		get
		{
			return PlayerPrefs.GetInt(KEY_LEVEL12, 0) != 0;
		}
		set
		{
			PlayerPrefs.SetInt(KEY_LEVEL12, value ? 1 : 0);
		}
	}

	public static bool GuideFinished_LEVEL_13
	{
		get
		{
			return PlayerPrefs.GetInt(KEY_LEVEL13, 0) != 0;
		}
		set
		{
			PlayerPrefs.SetInt(KEY_LEVEL13, value ? 1 : 0);
		}
	}

	public static bool GuideFinished_LEVEL_23
	{
		get
		{
			return PlayerPrefs.GetInt(KEY_LEVEL23, 0) != 0;
		}
		set
		{
			PlayerPrefs.SetInt(KEY_LEVEL23, value ? 1 : 0);
		}
	}

	public static bool GuideFinished_LEVEL_34
	{
		get
		{
			return PlayerPrefs.GetInt(KEY_LEVEL34, 0) != 0;
		}
		set
		{
			PlayerPrefs.SetInt(KEY_LEVEL34, value ? 1 : 0);
		}
	}

	/// <summary>
	/// Reads GetSelectedLevelInfo().Id on every access. Only ids 0, 1 and 2 can give true, and only
	/// while the matching LEVEL_11, LEVEL_12 or LEVEL_13 flag is still unset. Every other id,
	/// including the explicit 8 and 15, gives false.
	/// </summary>
	public static bool IsNewGuideLevel
	{
		get
		{
			switch (LevelInfoManager.GetSelectedLevelInfo().Id)
			{
			case 0:
				return !GuideFinished_LEVEL_11;
			case 1:
				return !GuideFinished_LEVEL_12;
			case 2:
				return !GuideFinished_LEVEL_13;
			case 8:
				return false;
			case 15:
				return false;
			default:
				return false;
			}
		}
	}
}

/*
 * Static helpers that keep online state in PlayerPrefs under the OL_ key constants, alongside
 * shared ratios and color tags; the int and string getters turn a missing or empty value into
 * null.
 */
using System;
using UnityEngine;

public class OnlineSettings
{

	/// <summary>
	/// Default passed to GetInt to detect a missing key; a stored value equal to it also reads back
	/// as null.
	/// </summary>
	private const int NOT_EXISTS = -100000000;

	public const int WEALTH_RATIO_CAR = 1;

	public const int WEALTH_RATIO_PAINT = 1;

	public const int WEALTH_RATIO_COIN = 1;

	public const int WEALTH_RATIO_N2O = 1;

	public const int MAX_PAINT_COUNT = 1000;//max paintId value
	/**
	* 勾选颜色
	*/
	public const string COL_HILI_COLOR = "[FFFF00]";
	/**
	 * 头部颜色
	 */
	public const string COL_HEADER_COLOR = "[949494]";

	public const string KEY_USER_STATUS = "OL_STATUS";

	public const string KEY_USERID = "OL_USERID";

	public const string KEY_USERNAME = "OL_USERNAME";

	public const string KEY_USERICON = "OL_ICON";

	public const string KEY_IMEI = "OL_IMEI";

	public const string KEY_IMSI = "OL_IMSI";

	public const string KEY_SKILLPOINT = "OL_SKILLPOINT";

	public const string KEY_STARCOUNT = "OL_STARCOUNT";

	public const string KEY_EXAMPASSCOUNT = "OL_EXAMPASSCOUNT";

	public const string KEY_CARIDS = "OL_CARIDS";

	public const string KEY_COINCOUNT = "OL_COINCOUNT";

	public const string KEY_N2OCOUNT = "OL_N2OCOUNT";

	public const string KEY_PAINTIDS = "OL_PAINTIDS";

	public const string KEY_SMSPAY = "OL_SMSPAY";

	public const string KEY_THIRDPAY = "OL_THIRDPAY";

	public const string KEY_WEALTH = "OL_WEALTH";

	public const string KEY_MAC = "OL_MAC";

	public const string KEY_GSM = "OL_GSM";

	public const string KEY_VER = "OL_VER";
	/// <summary>
	/// The level GID is appended to the key, so OL_RACEID with level 12 becomes OL_RACEID12.
	/// </summary>
	public const string KEY_RACE_ID = "OL_RACEID";//+关卡GID: 服务端成绩ID
	public const string KEY_RECORD_TIME = "OL_RECORDT";//+关卡GID: 已上传的成绩

	/// <summary>
	/// A null value is ignored, so this method never clears an existing entry.
	/// </summary>
	public static void SetIntProperty (String name, int? v)
	{
		if (v.HasValue) {
			PlayerPrefs.SetInt (name, v.Value);
		}
	}

	public static int? GetIntProperty (String name)
	{
		int v = PlayerPrefs.GetInt (name, NOT_EXISTS);
		return (v != NOT_EXISTS) ? v : (int?)null;
	}

	public static void SetStringProperty (String name, String v)
	{
		if (v != null) {
			PlayerPrefs.SetString (name, v);
		}
	}

	public static String GetStringProperty (String name)
	{
		// An empty stored string reads back as null, the same as a missing key.
		String v = PlayerPrefs.GetString (name);
		return (v.Length >= 1) ? v : null;
	}

	public static bool IsBlackUser ()
	{
		// True only when the last saved server status equals RESULT_BLACK, which is -1.
		int? state = GetIntProperty (KEY_USER_STATUS);
		return (null != state && state == (int)OnlineController.Error.RESULT_BLACK);
	}

}

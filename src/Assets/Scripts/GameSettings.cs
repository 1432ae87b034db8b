/*
 * Keeps player settings and progress as static fields mirrored in PlayerPrefs. Each property
 * setter caches the value and writes it at once under a fixed key. LoadData fills every field from
 * PlayerPrefs, with defaults, on its first call, then initializes the shop, level, car and archive
 * managers; getters return the cache, so LoadData has to run before they are read. Per-level,
 * chapter, car and paint flags skip the cache and go straight to PlayerPrefs under keys from
 * Constant, using 1 for true and -1 for false.
 */
using System;
using UnityEngine;
using System.Text;

/// <summary>
/// GameSettings即游戏设置。
/// </summary>
public class GameSettings
{
    /// <summary>
    /// Default for SignInDataTime when no sign-in date has been stored.
    /// </summary>
    public const string ZERO_TIME = "01/01/2000 00:00:00";
    public const string GP_URL = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
    /// <summary>
    /// Set only at the end of LoadData; once it is true, later calls return without reloading or
    /// reinitializing the managers.
    /// </summary>
    public static bool isLoaded = false;

    //switchs
	private static bool gravitySensorEnable = false;
	/// <summary>
	/// Not persisted and false at start; only CheckGravitySensor sets it, so it must be detected
	/// again on each run.
	/// </summary>
	public static bool GravitySensorEnable { get { return gravitySensorEnable; } set { gravitySensorEnable = value; } }
    /// <summary>
    /// These enums are stored as their int values; DEFAULT is an alias, here KEY (1), not a
    /// separate value.
    /// </summary>
    public enum ControlWayEnum { KEY = 1, GRAVITY = 0, DEFAULT = KEY }
    public enum DriveViewEnum { STANDARD = 1, OVERLOOK = 0, DEFAULT = STANDARD }
    public enum PayWayEnum { ON = 1, OFF = 0, DEFAULT = ON }
    public enum SwitchEnum { ON = 1, OFF = 0, DEFAULT = ON }

    private static int loginDayCount = 0;
    /// <summary>
    /// Setters of this form cache the value and write PlayerPrefs immediately, so the stored and
    /// cached values match only while changes go through the property rather than the field.
    /// </summary>
    public static int LoginDayCount { get { return loginDayCount; } set { loginDayCount = value; PlayerPrefs.SetInt("login_day_count", loginDayCount); } }
	private static int avatarIndex = 0;
	public static int AvatarIndex { get { return avatarIndex; } set { avatarIndex = value; PlayerPrefs.SetInt("avatar_index", avatarIndex); } }
    private static int protocolVer = 1002;
    /// <summary>
    /// Read-only and never written to PlayerPrefs.
    /// </summary>
    public static int ProtocolVer { get { return protocolVer; } }

    private static int dailyCheckinAutoAlert = 0;
    public static int DailyCheckinAutoAlert { get { return dailyCheckinAutoAlert; } set { dailyCheckinAutoAlert = value; PlayerPrefs.SetInt("daily_checkin_auto_alert", dailyCheckinAutoAlert); } }

    private static int firstPay = 0;
    /// <summary>
    /// LoadData defaults this to 1; FinishFirstPay sets it to -1.
    /// </summary>
    public static int FirstPay { get { return firstPay; } set { firstPay = value; PlayerPrefs.SetInt("first_pay", firstPay); } }

    private static int isFirstGame = 0;
    public static int IsFirstGame { get { return isFirstGame; } set { isFirstGame = value; PlayerPrefs.SetInt("is_first_game", isFirstGame); } }

    private static int isCharged = 0;
    /// <summary>
    /// LoadData defaults this to -1, which Charged treats as not yet charged.
    /// </summary>
    public static int IsCharged { get { return isCharged; } set { isCharged = value; PlayerPrefs.SetInt("is_charged", isCharged); } }

    private static int mainCarId = 0;
    public static int MainCarId { get { return mainCarId; } set { mainCarId = value; PlayerPrefs.SetInt("main_car_id", mainCarId); } }

    private static int payWay;
    public static int PayWay { get { return payWay; } set { payWay = value; PlayerPrefs.SetInt("pay_way", payWay); } }
    
    private static int controlWay;
    public static int ControlWay 
    {
        get
        {
            // If gravity control is saved but no accelerometer has been detected this run, the
            // getter falls back to keys and saves that choice: a stored 0 with GravitySensorEnable
            // false returns 1 and persists 1.
            if ((!GravitySensorEnable) && (controlWay == (int)ControlWayEnum.GRAVITY))
            {
                controlWay = (int)ControlWayEnum.KEY;
                PlayerPrefs.SetInt("control_way", controlWay);
            }
            return controlWay; 
        }

        set 
        { 
            controlWay = value; 
            PlayerPrefs.SetInt("control_way", controlWay); 
        } 
    }
    private static int driveView;
    public static int DriveView { get { return driveView; } set { driveView = value; PlayerPrefs.SetInt("drive_view", driveView); } }

    private static int musicSwitch;
    public static int MusicSwitch { get { return musicSwitch; } set { musicSwitch = value; PlayerPrefs.SetInt("music_switch", musicSwitch); } }

    private static int soundSwitch;
    public static int SoundSwitch { get { return soundSwitch; } set { soundSwitch = value; PlayerPrefs.SetInt("sound_switch", soundSwitch); } }
    
    private static int fluencySwitch;
    public static int FluencySwitch { get { return fluencySwitch; } set { fluencySwitch = value; PlayerPrefs.SetInt("fluency_switch", fluencySwitch); } }
 
    private static string countCoin;
    /// <summary>
    /// The count is held as a decimal string both in memory and in PlayerPrefs. The getter parses
    /// it on every read and throws if LoadData has not yet filled the string.
    /// </summary>
    public static int CountCoin { get { return int.Parse(countCoin); } set { countCoin = value.ToString(); PlayerPrefs.SetString("count_coin", countCoin); } }

    private static string countN2O;
    public static int CountN2O { get { return int.Parse(countN2O); } set { countN2O = value.ToString(); PlayerPrefs.SetString("count_n2o", countN2O); } }

    private static string heroName;
    /// <summary>
    /// Besides persisting, this setter passes the name to PlatformUtil; LoadData assigns through
    /// it, so every load repeats both steps.
    /// </summary>
    public static string HeroName { get { return heroName; } set { heroName = value; PlayerPrefs.SetString("hero_name", heroName); PlatformUtil.Instance.Push_SetUserName(HeroName); } }
	private static string realName;
	public static string RealName { get { return realName; } set { realName = value; PlayerPrefs.SetString("hero_real_name", realName); } }
	private static string phoneNumber;
	public static string PhoneNumber { get { return phoneNumber; } set { phoneNumber = value; PlayerPrefs.SetString("hero_phone_number", phoneNumber); } }
	private static int hasPopup;
	/// <summary>
	/// Stored under the key hero_has_write, which LoadData reads back with a default of 0.
	/// </summary>
	public static int HasPopup { get { return hasPopup; } set { hasPopup = value; PlayerPrefs.SetInt("hero_has_write", hasPopup); } }
    private static string heroHead = null;
    public static string HeroHead { get { return heroHead; } set { heroHead = value; PlayerPrefs.SetString("hero_head", heroHead); } }
    private static string phoneModel;
    public static string PhoneModel { get { return phoneModel; } set { phoneModel = value; PlayerPrefs.SetString("phone_model", phoneModel); } }
    private static string firstLaunchTime = null;
    public static string FirstLaunchTime { get { return firstLaunchTime; } set { firstLaunchTime = value; PlayerPrefs.SetString("first_launch_time", firstLaunchTime); } }
    private static string launchTime = null;
    public static string LaunchTime { get { return launchTime; } set { launchTime = value; PlayerPrefs.SetString("launch_time", launchTime); } }
	
    private static string signInDataTime;
    public static string SignInDataTime { get { return signInDataTime; } set { signInDataTime = value; PlayerPrefs.SetString("signin_date_time", signInDataTime); } }
	private static int countSignIn = 0;
    public static int CountSignIn { get { return countSignIn; } set { countSignIn = value; PlayerPrefs.SetInt("count_signin", countSignIn); } }
	private static int countSigninContinue = 0;
	public static int CountSigninContinue { get { return countSigninContinue; } set { countSigninContinue = value; PlayerPrefs.SetInt("count_signin_continue", countSigninContinue); } }
	
	private static int countMedal;
	public static int CountMedal { get { return countMedal; } set { countMedal = value; PlayerPrefs.SetInt("count_medal", countMedal); } }
    
	private static int indexNormalLevelPage = 0;
    /// <summary>
    /// Alias of IndexNormalLevelPage; both persist to index_level_page.
    /// </summary>
    public static int IndexLevelPage { get { return IndexNormalLevelPage; } set { IndexNormalLevelPage = value; } }
    public static int IndexNormalLevelPage { get { return indexNormalLevelPage; } set { indexNormalLevelPage = value; PlayerPrefs.SetInt("index_level_page", indexNormalLevelPage); } }
    private static int indexExamPage = 0;
    /// <summary>
    /// Persisted under index_exam_item, not under a page-named key.
    /// </summary>
    public static int IndexExamPage { get { return indexExamPage; } set { indexExamPage = value; PlayerPrefs.SetInt("index_exam_item", indexExamPage); } }
    private static int indexLevelItem = 0;
    public static int IndexLevelItem { get { return indexLevelItem; } set { indexLevelItem = value; PlayerPrefs.SetInt("index_level_item", indexLevelItem); } }
    private static int indexCarItem = 0;
    public static int IndexCarItem { get { return indexCarItem; } set { indexCarItem = value; PlayerPrefs.SetInt("index_car_item", indexCarItem); } }
    private static string chapterNew = null;
    private static int anyRaceLevelPassed;
    public static int AnyRaceLevelPassed { get { return anyRaceLevelPassed; } set { anyRaceLevelPassed = value; PlayerPrefs.SetInt("any_race_level_passed", anyRaceLevelPassed); } }
    /// <summary>
    /// Public field: assigning it directly skips the PlayerPrefs write that MaxRaceLevelPassed
    /// performs.
    /// </summary>
    public static int maxRaceLevelPassed = 0;
    public static int MaxRaceLevelPassed { get { return maxRaceLevelPassed; } set { maxRaceLevelPassed = value; PlayerPrefs.SetInt("max_race_level_passed", maxRaceLevelPassed); } }
    public static string ChapterNew { get { return chapterNew; } set { chapterNew = value; PlayerPrefs.SetString("chapter_new", chapterNew); } }
    /// <summary>
    /// Not cached: each read goes to PlayerPrefs, which returns 0 when the key is absent.
    /// </summary>
    public static int IsRated { get { return PlayerPrefs.GetInt("is_rated"); } set { PlayerPrefs.SetInt("is_rated", value); } }

    /// <summary>
    /// Runs its body once per process. Some defaults come from other classes. The max level
    /// defaults to the first entry of LevelInfoData.datas, which therefore must not be empty. The
    /// level page defaults from LevelInfoManager.curLevelId, read before LevelInfoManager.Init runs
    /// below.
    /// </summary>
    public static void LoadData()
    {
        if (!isLoaded)
        {
            firstPay = PlayerPrefs.GetInt("first_pay", 1);
            payWay = PlayerPrefs.GetInt("pay_way", (int)PayWayEnum.OFF);
            dailyCheckinAutoAlert = PlayerPrefs.GetInt("daily_checkin_auto_alert", (int)SwitchEnum.ON);
            isFirstGame = PlayerPrefs.GetInt("is_first_game", 1);
            isCharged = PlayerPrefs.GetInt("is_charged",-1);
            controlWay = PlayerPrefs.GetInt("control_way", (int)ControlWayEnum.DEFAULT);
            driveView = PlayerPrefs.GetInt("drive_view", (int)DriveViewEnum.DEFAULT);
            musicSwitch = PlayerPrefs.GetInt("music_switch", (int)SwitchEnum.ON);
            soundSwitch = PlayerPrefs.GetInt("sound_switch", (int)SwitchEnum.ON);
            fluencySwitch = PlayerPrefs.GetInt("fluency_switch", (int)SwitchEnum.OFF);
            heroHead = PlayerPrefs.GetString("hero_head", "userHead01");
            // The defaults come from GameData as strings, so CountCoin and CountN2O can parse
            // them.
            countCoin = PlayerPrefs.GetString("count_coin", GameData.VAL_INIT_COIN.ToString());
            countN2O = PlayerPrefs.GetString("count_n2o", GameData.VAL_INIT_N2O.ToString());
            phoneModel = PlayerPrefs.GetString("phone_model", PlatformUtil.GetPhoneModel());
            firstLaunchTime = PlayerPrefs.GetString("first_launch_time", null);
            launchTime = PlayerPrefs.GetString("launch_time", "0");
            signInDataTime = PlayerPrefs.GetString("signin_date_time", ZERO_TIME);
            countSignIn = PlayerPrefs.GetInt("count_signin", 0);
            countSigninContinue = PlayerPrefs.GetInt("count_signin_continue", 0);
            countMedal = PlayerPrefs.GetInt("count_medal", 0);
            anyRaceLevelPassed = PlayerPrefs.GetInt("any_race_level_passed", -1);
            maxRaceLevelPassed = PlayerPrefs.GetInt("max_race_level_passed",LevelInfoData.datas[0].GID);
            // Integer division gives the page: a curLevelId of 13 yields page 2.
            indexNormalLevelPage = PlayerPrefs.GetInt("index_level_page", LevelInfoManager.curLevelId / 6); 
            indexLevelItem = PlayerPrefs.GetInt("index_level_item", 0); 
            indexExamPage = PlayerPrefs.GetInt("index_exam_item", 0);
            chapterNew = PlayerPrefs.GetString("chapter_new", null);
            indexCarItem = PlayerPrefs.GetInt("index_car_item", 0);
			// Assigned through the property rather than the field, so the loaded or default name
			// is saved back and passed to PlatformUtil.
			HeroName = PlayerPrefs.GetString("hero_name", PlatformUtil.Instance.Sys_GetModel());
            avatarIndex = PlayerPrefs.GetInt("avatar_index", 0);
            loginDayCount = PlayerPrefs.GetInt("login_day_count", 28);
			realName = PlayerPrefs.GetString("hero_real_name", null);
			phoneNumber = PlayerPrefs.GetString("hero_phone_number", null);
			hasPopup = PlayerPrefs.GetInt("hero_has_write", 0);

            // The managers are initialized only on the first call, after every cached field above
            // is filled.
            ShopInfoManager.Init();

            LevelInfoManager.Init();
            CarInfoManager.Init();

			ArchiveInfoManager.Init();

            Constant.OnlineDemoTime = PlatformUtil.GetOnlineDemoTime();

            // Set last, so if any step above throws, the flag stays false and the next call
            // repeats the whole load.
            isLoaded = true;
        }
	}

    /// <summary>
    /// Treats any reading of Input.acceleration other than exactly zero as an accelerometer being
    /// present; once set, the flag stays true for the rest of the run.
    /// </summary>
    public static void CheckGravitySensor()
    {
        if (!GravitySensorEnable)
        {
            if (!new Vector3(0, 0, 0).Equals(Input.acceleration))
            {
                GravitySensorEnable = true;
            }
        }
    }

    public static void FinishFirstPay()
    {
        // -1 marks the first purchase as done, following the 1 / -1 flag convention.
        FirstPay = -1;
    }

    public static void Charged()
    {
        // Only the initial -1 moves to 1; any other stored value is left unchanged, so repeat
        // calls write nothing.
        if (isCharged == -1)
        {
            IsCharged = 1;
        }
    }

    public static void AddCountCoin(int count)
    {
        // Parses the cached string, adds the count, and stores the result through CountCoin so
        // PlayerPrefs is updated as well.
        CountCoin = int.Parse(countCoin) + count;
    }

    public static bool SubCountCoin(int count)
    {
        // Deducts only when the balance covers the cost: with 100 coins, a count of 150 returns
        // false and changes nothing, while a count of 100 leaves 0 and returns true.
        if (int.Parse(countCoin) >= count)
        {
            CountCoin = int.Parse(countCoin) - count;
            return true;
        }
        return false;
    }

    public static void AddCountN2O(int count)
    {
        CountN2O = int.Parse(countN2O) + count;
    }

    /// <summary>
    /// Same check-then-deduct rule as SubCountCoin, applied to the N2O count.
    /// </summary>
    public static bool SubCountN2O(int count)
    {
        if (int.Parse(countN2O) >= count)
        {
            CountN2O = int.Parse(countN2O) - count;
            return true;
        }
        return false;
    }

    public static void AddCountMedal(int count)
    {
        // Updates the field, then reassigns it through the property to trigger the PlayerPrefs
        // write.
        countMedal += count;
        CountMedal = countMedal;
    }

    /// <summary>
    /// Wraps forward over the exam chapter's level count: with 5 levels, page 4 advances to 5 and
    /// then resets to 0. Each step goes through IndexExamPage and is persisted.
    /// </summary>
    public static void AddIndexExamPage()
    {
        IndexExamPage++;
        if (IndexExamPage >= LevelInfoManager.GetExamChapter().LevelInfos.Count)
        {
            IndexExamPage = 0;
        }
    }

    /// <summary>
    /// Wraps backward: page 0 goes to -1, then to the last index, count - 1.
    /// </summary>
    public static void SubIndexExamPage()
    {
        IndexExamPage--;
        if (IndexExamPage < 0)
        {
            IndexExamPage = LevelInfoManager.GetExamChapter().LevelInfos.Count - 1;
        }
    }

    public static void AddIndexLevelPage()
    {
        IndexLevelPage++;
        // Level pages are fixed at nine, indices 0 to 8, so page 8 advances to 0.
        if (IndexLevelPage >= 9)
        {
            IndexLevelPage = 0;
        }
    }

    public static void SubIndexLevelPage()
    {
        IndexLevelPage--;
        if (IndexLevelPage < 0)
        {
            // Wraps to the last of the nine pages, index 8.
            IndexLevelPage = 9 - 1;
        }
    }

    /// <summary>
    /// A missing key reads as 1 and counts as new; only a stored -1 returns false, and any other
    /// value is treated as true.
    /// </summary>
    public static bool GetLevelNew(LevelInfo info)
    {
        switch (PlayerPrefs.GetInt(Constant.GetKeyLevelNew(info.Id), 1))
        {
            case 1:
                return true;
            case -1:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Same reading rule as GetLevelNew, applied to the key written by SetLevelNewUnlock.
    /// </summary>
    public static bool GetLevelNewUnlock(LevelInfo info)
    {
        switch (PlayerPrefs.GetInt(Constant.GetKeyLevelNewUnlock(info.Id), 1))
        {
            case 1:
                return true;
            case -1:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Writes 1 or -1, the two values the matching getter distinguishes.
    /// </summary>
    public static void SetLevelNewUnlock(LevelInfo info,bool truth)
    {
        if (truth)
        {
            PlayerPrefs.SetInt(Constant.GetKeyLevelNewUnlock(info.Id), 1);
        }
        else
        {
            PlayerPrefs.SetInt(Constant.GetKeyLevelNewUnlock(info.Id), -1);
        }
    }

    /// <summary>
    /// Levels count as locked until -1 is stored for their key; a missing key or any other value
    /// means locked.
    /// </summary>
    public static bool GetLevelLocked(LevelInfo info,string belongPre,bool isLockedPre)
    {
        switch (PlayerPrefs.GetInt(Constant.GetKeyLevelLocked(info.Id), 1))
        {
            case 1:
                return true;
            case -1:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Chapters follow the same rule: locked unless -1 is stored.
    /// </summary>
    public static bool GetChapterLocked(ChapterInfo info)
    {
        switch (PlayerPrefs.GetInt(Constant.GetKeyChapterLocked(info.Id), 1))
        {
            case 1:
                return true;
            case -1:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// The paint index defaults to 0 when nothing is stored.
    /// </summary>
    public static int GetIndexCarPaint(CarInfo info)
    {
        return PlayerPrefs.GetInt(Constant.GetKeyCarPaintIndex(info.Id), 0);
    }

    public static void SetIndexCarPaint(CarInfo info,int index)
    {
        PlayerPrefs.SetInt(Constant.GetKeyCarPaintIndex(info.Id), index);
    }

    /// <summary>
    /// true stores 1 (locked) and false stores -1 (unlocked); UnlockCar is the false case.
    /// </summary>
    public static void SetCarLocked(CarInfo info,bool truth)
    {
        if (truth)
        {
            PlayerPrefs.SetInt(Constant.GetKeyCarLocked(info.Id), 1);
        }
        else
        {
            PlayerPrefs.SetInt(Constant.GetKeyCarLocked(info.Id), -1);
        }
    }

    public static void UnlockCar(CarInfo info)
    {
        SetCarLocked(info,false);
    }

    /// <summary>
    /// Paints whose PaintInfo.IsLocked is false count as unlocked without reading PlayerPrefs; the
    /// rest stay locked until -1 is stored for them.
    /// </summary>
    public static bool GetPaintLocked(PaintInfo info)
    {
        if (info.IsLocked)
        {
            switch (PlayerPrefs.GetInt(Constant.GetKeyCarPaintLocked(info.Id), 1))
            {
                case 1:
                    return true;
                case -1:
                    return false;
                default:
                    return true;
            }
        }
        else
        {
            return false;
        }
    }

    public static int GetLevelPlayCount(int levelId)
    {
        return PlayerPrefs.GetInt(Constant.GetKeyLevelPlayCount(levelId), 0);
    }

    /// <summary>
    /// Buckets the play count for display: 0 to 5 show as is, 6 to 10 as 10, 11 to 30 as 20, and
    /// above 30 as 30. So a count of 7 gives 10 and a count of 25 gives 20.
    /// </summary>
    public static string GetLevelPlayCountFormat(int levelId)
    {
        int count=GetLevelPlayCount(levelId);
        int countShow = 0;
        if (count > 5)
        {
            if (count > 10)
            {
                if (count > 30)
                {
                    countShow = 30;
                }
                else
                {
                    countShow = 20;
                }
            }
            else
            {
                countShow = 10;
            }
        }
        else
        {
            countShow = count;
        }

        return Utils.FormatDoubleDigit(countShow);
    }

    public static void SetLevelPlayCount(int levelId,int count)
    {
        PlayerPrefs.SetInt(Constant.GetKeyLevelPlayCount(levelId), count);
    }

    /// <summary>
    /// Read-modify-write: a level never played goes from the default 0 to 1.
    /// </summary>
    public static void AddLevelPlayCount(int levelId)
    {
        SetLevelPlayCount(levelId, GetLevelPlayCount(levelId) + 1);
    }

    /// <summary>
    /// Returns -1 when nothing is stored, the same value SetLevelFirstPass(levelId, false) writes;
    /// a stored pass reads as 1.
    /// </summary>
    public static int GetLevelFirstPass(int levelId)
    {
        return PlayerPrefs.GetInt(Constant.GetKeyLevelFirstPass(levelId), -1);
    }

    public static void SetLevelFirstPass(int levelId, bool truth)
    {
        if (truth)
        {
            PlayerPrefs.SetInt(Constant.GetKeyLevelFirstPass(levelId), 1);
        }
        else
        {
            PlayerPrefs.SetInt(Constant.GetKeyLevelFirstPass(levelId), -1);
        }
    }
}

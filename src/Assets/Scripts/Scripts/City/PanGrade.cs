/*
 * Drives the grade challenge panel: Init fills the labels from the current and next grade, and a
 * cooldown decides when the free, ad-based challenge button can be used. The cooldown's end time
 * is held in the static date property, and each set of date also writes it to PlayerPrefs.
 * ResetTime sets that end time and Update polls it. While PlayerInfoData.IsFreeTime is 0, Update
 * shows a countdown every frame. Once the end time passes, it sets the flag to 1 and refreshes the
 * buttons through UpdateInfo.
 */
using UnityEngine;
using System;

public class PanGrade : MonoBehaviour 
{
    private GradeInfo curGradeInfo;
    private GradeInfo nextGradeInfo;
    private int grade;

    public UISprite playerIcon;
    public UILabel playerName;
    public UILabel currentGradeName;
    public UILabel nextGradeName;
    public UILabel rewardCoin;
    public UILabel rewardN20;
    public UILabel comeOnWords;
    public UILabel ticketCoin;
    public GameObject challengeFree;
    public GameObject challengeButton;
    public GameObject challengeFreeAdsButton;
    public GameObject countTime;
    public UILabel time;
    public UISprite curGradeIcon;
    public UISprite nextGradeIcon;
    public float coolTime;
    /// <summary>
    /// A static copy of coolTime, set in Awake, so that the static ResetTime can use the inspector
    /// value. It stays 0 until a PanGrade has woken.
    /// </summary>
    public static float _coolTime;

    private static string CoinDate;
    public GameObject noClick;
    public static string date
    {
        set
        {
            CoinDate = value;
            PlayerPrefs.SetString("savedata_1", CoinDate);
        }
        get
        {
            return CoinDate;
        }
    }

    private void Awake()
    {
        _coolTime = coolTime;
        // On the first launch only the flag is written and CoinDate stays null, which CheckTime
        // treats as an expired cooldown. Later launches reload the saved end time.
        if (PlayerPrefs.GetInt("haaaaaaa", 0) == 0)
        {
            PlayerPrefs.SetInt("haaaaaaa", 1);
        }
        else
        {
            CoinDate = PlayerPrefs.GetString("savedata_1", string.Empty);
        }
    }

    public void Init()
    {
        grade = PlayerInfoData.PlayerLevel;
        curGradeInfo = GradeInfoManager.GetGradeInfoById(grade);
        // The reward, cost and next-name labels below all come from grade + 1, not from the
        // current grade.
        nextGradeInfo = GradeInfoManager.GetGradeInfoById(grade + 1);
        playerIcon.spriteName = "Avatar_" + GameSettings.AvatarIndex.ToString();
        playerName.text = GameSettings.HeroName;
        currentGradeName.text = curGradeInfo.mGradeName;
        nextGradeName.text = nextGradeInfo.mGradeName;
        rewardCoin.text = nextGradeInfo.mRewardCoins.ToString();
        rewardN20.text = nextGradeInfo.mRewardN20.ToString();
        comeOnWords.text = curGradeInfo.mComeOnWords;
        // An empty icon name leaves the sprite already assigned in the scene.
        if (curGradeInfo.mGradeIconName != string.Empty)
        {
            curGradeIcon.spriteName = curGradeInfo.mGradeIconName;
        }
        if (nextGradeInfo.mGradeIconName != string.Empty)
        {
            nextGradeIcon.spriteName = nextGradeInfo.mGradeIconName;
        }
        ticketCoin.text = nextGradeInfo.mCostCoin.ToString();
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        challengeFree.SetActive(false);
        ticketCoin.gameObject.SetActive(true);
        // IsFreeTime 1 enables the ad button and hides the countdown and the noClick cover; any
        // other value disables the button and shows both.
        if (PlayerInfoData.IsFreeTime == 1)
        {
            challengeFreeAdsButton.GetComponent<UIButton>().enabled = true;
            countTime.SetActive(false);
            noClick.SetActive(false);
        }
        else
        {
            challengeFreeAdsButton.GetComponent<UIButton>().enabled = false;
            countTime.SetActive(true);
            noClick.SetActive(true);
        }
    }

    public static void ResetTime()
    {
        // The time is saved with DateTime.ToString and read back with DateTime.Parse, both in the
        // current culture. With coolTime 30, for example, the end time is thirty minutes from now.
        DateTime ti = System.DateTime.Now.AddMinutes(_coolTime);
        date = ti.ToString();
    }

    private void Update()
    {
        if (PlayerInfoData.IsFreeTime == 0)
        {
            if (CheckTime())
            {
                countTime.SetActive(false);
                PlayerInfoData.IsFreeTime = 1;
                UpdateInfo();
            }
            else
            {
                countTime.SetActive(true);
                time.text = GetCoolTime();
            }
        }
    }

    private bool CheckTime()
    {
        if (string.IsNullOrEmpty(date)) { return true; }
        if (System.DateTime.Parse(date).CompareTo(System.DateTime.Now) <= 0)
        {
            return true;
        }
        return false;
    }

    public string GetCoolTime()
    {
        DateTime ti = (DateTime.Parse(date));
        TimeSpan ss = ti - DateTime.Now;
        float hour = ss.Hours;
        float m = ss.Minutes;
        float s = ss.Seconds;
        string _hour = hour.ToString();
        string _m = m.ToString();
        string _s = s.ToString();
        // Each part below 10 gets a leading zero, so 1 h 5 min 9 s reads 01:05:09.
        if (hour >= 0 && hour < 10)
        {
            _hour = "0" + hour.ToString();
        }
        if (m >= 0 && m < 10)
        {
            _m = "0" + m.ToString();
        }
        if (s >= 0 && s < 10)
        {
            _s = "0" + s.ToString();
        }
        string _time = _hour + ":" + _m + ":" + _s;
        // At 00:00:00 the flag is set one second later. Invoke finds the method by its name
        // string, so renaming UpdateVideoTimeAndButton would break this call.
        if (_hour == "00" && _m == "00" && _s == "00")
        {
            Invoke("UpdateVideoTimeAndButton", 1f);
        }
        return _time;
    }

    public void UpdateVideoTimeAndButton()
    {
        PlayerInfoData.IsFreeTime = 1;
    }
}

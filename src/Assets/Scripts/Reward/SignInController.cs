/*
 * Runs the daily sign-in popup. ShowSignIn works out from the saved last sign-in date which day of
 * the cycle is due and whether today is already claimed. Create instantiates the view, and Init
 * wires it up. SignIn claims the day with Obtain(1). Btn_DoubleSignIn first plays a video ad, then
 * claims with Obtain(2), or with Obtain(1) if today was already claimed. Both claims save the date
 * and counters to GameSettings and advance signInCount, which returns to 0 after DAY_7.
 */
using UnityEngine;
using System;

public class SignInController : AbstractController
{
    /// <summary>
    /// Set in Init from a PlayerPrefs key named after today's short date: 0 until an ad is watched
    /// today, 1 after the Btn_DoubleSignIn callback. SignInView reads it to decide whether to show
    /// the double button.
    /// </summary>
    public static int isVideo = -1;
    private SignInView signInView;
    private int signInCount;
    private int signInCountContinue;
    private bool isSignIned;
    private ItemSignInWidget itemSign;
    private UIEventListener.VoidDelegate delAfterSign;

    /// <summary>
    /// Sets the view delegates that ShowItemSignIn later copies onto the buttons. Create calls Init
    /// right after Instantiate, which runs Awake first.
    /// </summary>
    void Awake()
    {
        signInView = GetComponent<SignInView>();
        signInView.delSignIn = SignIn;
        signInView.delClose = Back;
        signInView.delDoubleSignIn = Btn_DoubleSignIn;
    }
    /// <summary>
    /// Toggles the auto-alert setting between Open and Disable, then redraws the checkbox.
    /// </summary>
    private void AutoAlert(GameObject button)
    {
        if (GameSettings.DailyCheckinAutoAlert == (int)ObscuredDailyCheckinAutoAlert.Open)
        {
            GameSettings.DailyCheckinAutoAlert = (int)ObscuredDailyCheckinAutoAlert.Disable;
        }
        else
        {
            GameSettings.DailyCheckinAutoAlert = (int)ObscuredDailyCheckinAutoAlert.Open;
        }

        signInView.RefreshAutoAlertCheckBox();
    }
    public void Btn_DoubleSignIn(GameObject obj)
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd12, 9999, () =>
        {
            // Marks today's ad as watched, so Init reads 1 for the rest of the day.
            PlayerPrefs.SetInt(DateTime.Now.ToShortDateString(), 1);
            if (isSignIned)//用来判断今天是不是已经领取过了
            {

                // If today was already signed, only this extra reward is given and the double
                // button is removed.
                float wealthMultiples = DailyInfoData.datas[signInView.doubleCount].Obtain(1);
                signInView.btnDoubleSignIn.SetDelegate(null);
                signInView.btnDoubleSignIn.gameObject.SetActive(false);
            }
            else
            {
                // If today was not signed, this call replaces the normal sign-in and repeats
                // SignIn's bookkeeping.
                float wealthMultiples = DailyInfoData.datas[signInView.doubleCount].Obtain(2);
                signInView.ShowItemCanSignIn(signInCount, false);



                signInView.btnDoubleSignIn.SetDelegate(null);

                signInView.btnSignIn.SetDelegate(null);
                signInView.btnSignIn.gameObject.SetActive(false);
                signInView.btnDoubleSignIn.gameObject.SetActive(false);
                signInView.btnClose.SetDelegate(Back);

                GameSettings.LoginDayCount--;
                isSignIned = true;
                GameSettings.SignInDataTime = System.DateTime.Now.Date.ToString();
                GameSettings.CountSignIn = signInCount;
                // 防止有Bug 导致超过1000天连续登录的记录出现问题
                if (signInCountContinue > 999)
                {
                    signInCountContinue = 999;
                }
                GameSettings.CountSigninContinue = signInCountContinue;
                // At DAY_7 the next index is 0, so the cycle restarts; otherwise it moves on by
                // one.
                if (signInCount == DailyInfoData.DAY_7)
                {
                    signInCount = 0;
                }
                else
                {
                    signInCount += 1;
                }

            }
        }, null);
    }
    /// <summary>
    /// Claims the reward for day signInCount, masks that day and hides the sign-in button.
    /// CountSignIn is saved as the day just claimed, and signInCount then moves to the next day.
    /// </summary>
    public void SignIn(GameObject button)
    {
		signInView.ShowItemCanSignIn(signInCount,false);

        signInView.btnSignIn.SetDelegate(null);

      

        signInView.btnSignIn.gameObject.SetActive(false);
        signInView.btnClose.SetDelegate(Back);
        GameSettings.LoginDayCount--;
        float wealthMultiples = DailyInfoData.datas[signInCount].Obtain(1);
        isSignIned = true;
        GameSettings.SignInDataTime = System.DateTime.Now.Date.ToString();
        GameSettings.CountSignIn = signInCount;
        // 防止有Bug 导致超过1000天连续登录的记录出现问题
        if (signInCountContinue > 999)
        {
            signInCountContinue = 999;
        }
        GameSettings.CountSigninContinue = signInCountContinue;
        if (signInCount == DailyInfoData.DAY_7)
        {
            signInCount = 0;
        }
        else
        {
            signInCount += 1;
        }
        
    }

    /// <summary>
    /// Runs the callback first, then plays MoveOut and removes the view after 0.2 s, the same
    /// length as the fade in SignInView.MoveOut.
    /// </summary>
    protected void Close()
    {
        if (delAfterSign != null)
            delAfterSign(null);
        signInView.MoveOut();
        Invoke("CloseInvoke",0.2f);
    }

    protected void CloseInvoke()
    {
        Remove();
    }

    /// <summary>
    /// isObtainedToday decides whether the current day is shown as claimable and whether the
    /// sign-in button is shown.
    /// </summary>
    public void Init(UIEventListener.VoidDelegate delAfterSign, int signInCount, int signInCountContinue,bool isObtainedToday)
    {
        isVideo = PlayerPrefs.GetInt(DateTime.Now.ToShortDateString(), 0);//0说明今天没有看广告，1说明看广告了
        this.delAfterSign = delAfterSign;
        signInView.delAutoAlert = AutoAlert;
        this.signInCount = signInCount;
        this.signInCountContinue = signInCountContinue;

        itemSign = signInView.ShowItemSignIn(signInCount, isObtainedToday);
        isSignIned = isObtainedToday;
    }

    public override void Back(GameObject button)
    {
        Close();
    }

    /// <summary>
    /// Parents the view next to the object tagged PanelRoot and copies its local position, scale
    /// and rotation, then hands the controller to controller.PushView.
    /// </summary>
    public static void Create(AbstractController controller, UIEventListener.VoidDelegate delAfterSign, int signInCount, int signInCountContinue, bool isObtainedToday)
    {
        GameObject signInView = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewSignIn"));
        GameObject panelRoot = GameObject.FindGameObjectWithTag("PanelRoot");
        signInView.transform.parent = panelRoot.transform.parent;
        signInView.transform.localPosition = panelRoot.transform.localPosition;
        signInView.transform.localScale = panelRoot.transform.localScale;
        signInView.transform.localEulerAngles = panelRoot.transform.localEulerAngles;

        signInView.GetComponent<SignInController>().Init(delAfterSign,
            signInCount, signInCountContinue, isObtainedToday);

        controller.PushView(signInView.GetComponent<SignInController>());
    }

    /// <summary>
    /// delDay is the whole number of days since the saved date, which must parse as a DateTime. A
    /// value of 0 means already claimed, 1 continues the cycle, and anything else, including
    /// negative values, restarts at day 0 with a streak of 1. Example: saved CountSignIn 2 and
    /// streak 5 from yesterday give signInCount 3 and streak 6.
    /// </summary>
    public static void ShowSignIn(AbstractController controller, UIEventListener.VoidDelegate delAfterSign)
    {
        int signInCount = 0;
        int signInCountContinue = 0;
        bool isAlreadySignInToday = false;
        int delDay = (System.DateTime.Now.Date - DateTime.Parse(GameSettings.SignInDataTime)).Days;
        signInCount = GameSettings.CountSignIn;
        switch (delDay)
        {
            case 0://今天已经签过
                isAlreadySignInToday = true;
                break;
            case 1://昨天签过，今天能再签一个
                signInCount = GameSettings.CountSignIn + 1;
                signInCountContinue = GameSettings.CountSigninContinue + 1;
                if (signInCount > DailyInfoData.DAY_7)//连续天数大于6天，从第一天重新开始
                {
                    signInCount = 0;
                }
                break;
            default://中间断过了，从第一天重新开始
                signInCount = 0;
                signInCountContinue = 1;
                break;
        }

        Create(controller, delAfterSign, signInCount, signInCountContinue, (isAlreadySignInToday));
    }

    /// <summary>
    /// Returns the time left until local midnight as hh:mm:ss, padding each part under 10 with a
    /// zero. For example, 3 h 5 min 9 s left gives 03:05:09.
    /// </summary>
    public static string GetNextRewardTime()
    {
        System.DateTime nextDate = System.DateTime.Now.Date.AddDays(1); ;
        System.TimeSpan timeLeft = nextDate - System.DateTime.Now;
        float hours = timeLeft.Hours;
        float mins = timeLeft.Minutes;
        float seconds = timeLeft.Seconds;
        string s_hours = hours.ToString();
        string s_mins = mins.ToString();
        string s_seconds = seconds.ToString();
        if (hours >= 0 && hours < 10)
        {
            s_hours = "0" + hours.ToString();
        }
        if (mins >= 0 && mins < 10)
        {
            s_mins = "0" + mins.ToString();
        }
        if (seconds >= 0 && seconds < 10)
        {
            s_seconds = "0" + seconds.ToString();
        }
        return s_hours + ":" + s_mins + ":" + s_seconds;
    }
}

/*
 * Coin shop with paid packs and a free reward for watching videos. index (1 or 2) picks which
 * video and reward come next, and date holds the end of the cooldown as text; both property
 * setters save to PlayerPrefs. After the second video, index wraps to 1 and the cooldown starts.
 * Each frame, Update shows Free or the remaining time, and refreshes the buttons once the cooldown
 * has ended.
 */
using System;
using UnityEngine;

/// <summary>
/// 金币商店：三个金币礼包 + 看视频免费领金币（两次视频后进入冷却）
/// </summary>
public class StoreCoinManager : MonoBehaviour {


    /// <summary>
    /// Passed to purchases and reward reports.
    /// </summary>
    [Header("哪个界面，2车库，3段位，4关卡")]
    public int interFaceID = 0;

    /// <summary>
    /// Indexed by index - 1, so it needs at least two entries.
    /// </summary>
    [Header("两次视频分别奖励的金币")]
    public int[] videoCoins = new int[] { 2000, 3000 };

    public GameObject CoinShop;
    public UILabel CoolTime;
    public UIButton VideoButton;
    public GameObject Button_1;
    public GameObject Button_2;
    public GameObject Button_1_hide;
    public GameObject Button_2_hide;

    /// <summary>
    /// An empty string means no cooldown is running.
    /// </summary>
    private String CoinDate = null;
    /// <summary>
    /// Starts at 1 and only takes the values 1 and 2.
    /// </summary>
    private int CoinIndex = 1;

    /// <summary>
    /// Use the property, not the field, when the value must persist.
    /// </summary>
    public int index
    {
        get { return CoinIndex; }
        set
        {
            CoinIndex = value;
            PlayerPrefs.SetInt("saveindex_coin", CoinIndex);
        }
    }

    public String date
    {
        get { return CoinDate; }
        set
        {
            CoinDate = value;
            PlayerPrefs.SetString("savedata_coin", CoinDate);
        }
    }

    void Awake()
    {
        InitFreeCoin();
    }

    private void InitFreeCoin()
    {
        // Reloaded here and again each time the shop opens, so saved values always win over the
        // fields.
        CoinIndex = PlayerPrefs.GetInt("saveindex_coin", 1);
        CoinDate = PlayerPrefs.GetString("savedata_coin", String.Empty);
        // Awake sets the buttons for the saved state right away.
        UpdateVideoTimeAndButton();
    }

    public void ShowStoreCoin()
    {
        CoinShop.SetActive(true);
        InitFreeCoin();
    }

    public void HideStoreCoin()
    {
        CoinShop.SetActive(false);
    }

    public void BuyCoin_1()
    {
        BuyCoin(0);
    }

    public void BuyCoin_2()
    {
        BuyCoin(1);
    }

    public void BuyCoin_3()
    {
        BuyCoin(2);
    }

    private void BuyCoin(int i)
    {
        // i is the pack's position in the SHOP_COIN shop list; a purchase only refreshes the title
        // bar.
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString())[i].BuyInfo, interFaceID, 9999, null, BuySuccess, null);
    }

    public void BuySuccess(String msg)
    {
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
    }

    public void WatchVideoCoin()
    {
        //视频广告
        AdTool.ShowAdAndVideo(index == 1 ? AdTool.AdShowType.VideoAd03 : AdTool.AdShowType.VideoAd04, 9999, () =>
        {
            // The reward uses index before it is advanced, so the first video pays videoCoins[0].
            GetRewards();
            // e.g. index 1 becomes 2 with no cooldown; index 2 becomes 3, wraps to 1 and starts
            // the cooldown.
            index = CoinIndex + 1;
            if (index > 2)
            {
                index = 1;
                ResetTime();
            }

            UpdateVideoTimeAndButton();
        });
    }

    void Update()
    {
        if (CheckTime())
        {
            CoolTime.text = "Free";
            // A disabled video button means the buttons still show cooldown; they are refreshed
            // once when it expires.
            if (!VideoButton.enabled)
            {
                UpdateVideoTimeAndButton();
            }
        }
        else
        {
            CoolTime.text = GetCoolTime();
        }
    }

    //根据时间更新按钮状态
    private void UpdateVideoTimeAndButton()
    {
        // Shows the button for whichever video comes next.
        Button_1.SetActive(index == 1);
        Button_2.SetActive(index != 1);
        if (Button_1_hide != null)
        {
            Button_1_hide.SetActive(false);
            Button_2_hide.SetActive(false);
        }

        // During cooldown, both video buttons are replaced by their hidden versions and clicks are
        // disabled.
        if (CheckTime())
        {
            VideoButton.enabled = true;
        }
        else
        {
            VideoButton.enabled = false;
            if (Button_1_hide != null)
            {
                Button_1_hide.SetActive(true);
                Button_2_hide.SetActive(true);
            }
            Button_1.SetActive(false);
            Button_2.SetActive(false);
        }
    }

    //重置冷却时间
    private void ResetTime()
    {
        // Written as text by ToString and read back by DateTime.Parse in CheckTime and
        // GetCoolTime.
        date = DateTime.Now.AddMinutes(AdController.instance.FreeVideoCoolTime).ToString();
    }

    //判断当前是否可领取
    private bool CheckTime()
    {
        // Nothing saved yet, or no cooldown started, counts as available.
        if (date == string.Empty)
        {
            return true;
        }
        // Available once the stored end time is now or already past.
        return DateTime.Parse(date).CompareTo(DateTime.Now) <= 0;
    }

    //获取冷却时间
    string GetCoolTime()
    {
        // Only called while CheckTime is false, so the date holds a parsed end time.
        TimeSpan left = DateTime.Parse(date) - DateTime.Now;
        if (left.Hours == 0 && left.Minutes == 0 && left.Seconds == 0)
        {
            // When the shown time reaches 00:00:00, the buttons are refreshed one second later.
            Invoke("UpdateVideoTimeAndButton", 1);
        }
        // Days are not shown; e.g. 90 minutes left shows 01:30:00.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", left.Hours, left.Minutes, left.Seconds);
    }

    void GetRewards()
    {
        // index 1 or 2 maps to videoCoins[0] or videoCoins[1].
        int coins = videoCoins[index - 1];
        GameSettings.AddCountCoin(coins);
        RewardToastManager.RewardToast(0, coins);
        // The goods report is skipped when either platform debug flag is set.
        if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
        {
            MeldaLio.getGoods("Coin", coins, this.interFaceID, 9999);
        }
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
    }
}

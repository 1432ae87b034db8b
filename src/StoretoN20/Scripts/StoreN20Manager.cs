/*
 * Runs a nitro shop panel that offers paid purchases and a free reward earned by watching video
 * ads. Two rewarded videos are offered in turn, tracked by index (1, then 2). After the second
 * one, a cooldown end time is stored and the video button stays disabled until that time passes.
 * Both index and the end time are written to PlayerPrefs by their property setters, and are
 * reloaded in Awake and whenever the shop is shown. Update checks the time each frame to show
 * either Free or a countdown, and to re-enable the button.
 */
using System;
using UnityEngine;

public class StoreN20Manager : MonoBehaviour {
   

    [Header("哪个界面，2车库，3段位，4关卡")]
    public int interFaceID = 0;

    public GameObject N20Shop;
    public UILabel CoolTime;
    public UIButton VideoButton;
    public GameObject Button_1;
    public GameObject Button_2;
    public GameObject Button_1_hide;
    public GameObject Button_2_hide;

    private String NitroDate = null;
    private int NitroIndex = 1;
    private bool ooooo;

    /// <summary>
    /// Writes through to PlayerPrefs on every set, so code that must not save, such as
    /// InitFreeNitro, assigns NitroIndex directly.
    /// </summary>
    public int index
    {
        get { return NitroIndex; }
        set
        {
            NitroIndex = value;
            PlayerPrefs.SetInt("saveindex_n20", NitroIndex);
        }
    }

    /// <summary>
    /// Holds the cooldown end time as text; an empty string means no cooldown is running.
    /// </summary>
    public String date
    {
       get { return NitroDate; } 
        set
        {
            NitroDate = value;
            PlayerPrefs.SetString("savedata_n20", NitroDate);
        }
    }

    void Awake()
	{
        InitFreeNitro();
	}

    void OnEnable()
    {
    }

    private void InitFreeNitro()
    {
        NitroIndex = PlayerPrefs.GetInt("saveindex_n20", 1);
        NitroDate = PlayerPrefs.GetString("savedata_n20", String.Empty);
        UpdateVideoTimeAndButton();
    }

    public void ShowN20Store()
    {
        N20Shop.SetActive(true);
        InitFreeNitro();
    }

    public void HideN20Store()
    {
        N20Shop.SetActive(false);
    }

    /// <summary>
    /// Each BuyNitro_ method buys the item at its own position (0, 1 or 2) in the N2O shop list,
    /// and refreshes the title bar on success.
    /// </summary>
    public void BuyNitro_1() {
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[0].BuyInfo, interFaceID, 9999, null, BuySuccess, null);
    }

    public void BuyNitro_2()
    {
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[1].BuyInfo, interFaceID, 9999, null, BuySuccess, null);
    }

    public void BuyNitro_3()
    {
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[2].BuyInfo, interFaceID, 9999, null, BuySuccess, null);
    }

    public void BuySuccess(String msg)
    {
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
    }
    
    public void WatchVideoNitro()
    {
        //视频广告
        if (index == 1)
        {
            // The callback rewards the current index before advancing it. Index 1 gives its reward
            // and moves to 2; index 2 gives its reward, wraps back to 1 and starts the cooldown.
            AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, 9999, () =>
            {
                GetRewards();
                index = NitroIndex + 1;
                if (index > 2)
                {
                    index = 1;
                    ResetTime();
                }

                UpdateVideoTimeAndButton();
            });

        }
        else if (index == 2)
        {
            AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd02, 9999, () =>
            {
                GetRewards();
                index = NitroIndex + 1;
                if (index > 2)
                {
                    index = 1;
                    ResetTime();
                }

                UpdateVideoTimeAndButton();
            });

        }
    }
    
    void Update()
    {
        if (CheckTime())
        {
            CoolTime.text = "Free";
            // Refreshes the buttons once when the cooldown ends, instead of on every frame.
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
        // Shows the button for the next video. The hide variants are reset only when Button_1_hide
        // is assigned.
        if (index == 1)
        {
            Button_1.SetActive(true);
            Button_2.SetActive(false);
            if (Button_1_hide != null)
            {
                Button_1_hide.SetActive(false);
                Button_2_hide.SetActive(false);
            }
        }
        else
        {
            Button_1.SetActive(false);
            Button_2.SetActive(true);
            if (Button_1_hide != null)
            {
                Button_1_hide.SetActive(false);
                Button_2_hide.SetActive(false);
            }
        }

        // While the cooldown runs, the video button is disabled, both normal buttons are hidden
        // and their hide variants are shown instead.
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
        // Stored with DateTime.ToString and read back in CheckTime and GetCoolTime with
        // DateTime.Parse, both using the current culture.
        date = DateTime.Now.AddMinutes(AdController.instance.FreeVideoCoolTime).ToString();
    }

    //判断当前是否可领取
    private bool CheckTime()
    {
        // A missing time counts as available; this is the state on first launch, since
        // InitFreeNitro defaults to an empty string.
        if (date == string.Empty)
        {
            return true;
        }
        if (DateTime.Parse(date).CompareTo(DateTime.Now) <= 0)
        {
            return true;
        }
        return false;
    }
    
    //获取冷却时间
    string GetCoolTime()
    {
        // Formats the remaining time as HH:MM:SS, padding single digits; for example, 1 h 5 min 9
        // s gives 01:05:09. Only the Hours component is used, so whole days are not shown.
        TimeSpan left = DateTime.Parse(date) - DateTime.Now;
        float h = left.Hours;
        float m = left.Minutes;
        float s = left.Seconds;
        var ha = h.ToString();
        var ma = m.ToString();
        var sa = s.ToString();
        if (h >= 0 && h <10) {
            ha = "0"+h.ToString();
        }
        if (m >= 0 && m < 10) {
            ma = "0"+m.ToString();
        }
        if (s >= 0 && s < 10) {
            sa = "0"+s.ToString();
        }
        string total = ha + ":" + ma + ":" + sa;
        // When the countdown reaches zero, a button refresh is scheduled one second later.
        if (ha == "00" && ma == "00" && sa == "00")
        {
            Invoke("UpdateVideoTimeAndButton",1);
        }
        return total;
    }

    void GetRewards()
    {
        // Video 1 grants 2 nitro and video 2 grants 3. The grant is reported through
        // MeldaLio.getGoods unless either debug flag is set.
        switch (index)
        {
            case 1:
                GameSettings.AddCountN2O(2);
               RewardToastManager.RewardToast(1,2);
                if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug) {
                    MeldaLio.getGoods("N20", 2, this.interFaceID, 9999);
                }

                break;
            case 2:
                GameSettings.AddCountN2O(3);
                RewardToastManager.RewardToast(1,3);
                if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
                {
                    MeldaLio.getGoods("N20", 3, this.interFaceID , 9999);
                }

                break;
        }
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
    }
}

/*
 * Runs one instantiated gift popup, which is either a paid bag (gift ids 73, 74, 75, whose car
 * data comes from GiftShowManager) or a video-ad bag whose variant is picked by ShowVideoBagById.
 * Awake caches the car data and the main view, and plays a sound that depends on the gift type.
 * Btn_BuyGift starts a purchase whose success callback, GetGift, grants the rewards, unlocks or
 * compensates the car, hides the entry buttons and closes the popup. Btn_VideoBag shows a rewarded
 * ad and grants the coin and N2O pair from AdController's videoBag. Btn_Cancel clears the shared
 * giftBagObj and may chain a video bag before destroying this object.
 */
using UnityEngine;

public class GiftBuyManager : MonoBehaviour
{
    public int giftId;
   
   public GameObject[] bags;
    
    private int bagsId;

    private int[] carIdInfo;

    private MainView mainView;

    void Awake()
    {
        // Read once here. The value is null for any gift id other than 73 to 75, which GetGift
        // checks before it indexes the array.
        carIdInfo = GetGiftCarId();
		if(giftId == 73 || giftId == 74 || giftId == 75)
		{
        	AudioManager.instance.PlayRMBGiftBag();
        } 
		else 
		{
			AudioManager.instance.PlayVideoGiftBag();
        }
        mainView = FindObjectOfType<MainView>();
    }

    /// <summary>
    /// Maps a paid gift id to its three-value array from GiftShowManager (car number, coin
    /// compensation, N2O compensation); every other id gets null.
    /// </summary>
    private int[] GetGiftCarId()
    {
        switch (giftId)
        {
            case 73:
                return GiftShowManager.instance.gift_More_1;

            case 74:
                return GiftShowManager.instance.gift_More_2;

            case 75:
                return GiftShowManager.instance.gift_More_3;

            default: return null;
        }

       
    }

    public void Btn_BuyGift()
    {
        // ShopInfoData.datas is indexed directly by giftId, so giftId must be a valid index there.
        ShopInfo shopInfo = ShopInfoData.datas[giftId];

        int interFaceId = GetInterFaceId();
        // The value 9999 is sent when the interface id is 2; every other interface id sends the
        // selected level's id.
        int levelId = 9999;
        if (interFaceId != 2)
        {
            levelId = LevelInfoManager.GetSelectedLevelInfo().Id;
        }
        // GetGift is passed as the success callback and receives the purchase message.
        BuyInfoModel.Buy(shopInfo.BuyInfo, interFaceId, levelId, null, GetGift, null, false);
    }
    /// <summary>
    /// Returns 8 or 9 when an active NewResultView exists, depending on whether the current run was
    /// won; every other case returns 2.
    /// </summary>
    public int GetInterFaceId()
    {
        if (FindObjectOfType<NewResultView>() != null && FindObjectOfType<NewResultView>().gameObject.activeInHierarchy)
        {
            if (FindObjectOfType<NewResultView>().IsCurrentWin)
            {
                return 8;
            }
            else
            {
                return 9;
            }

        }
        else if (FindObjectOfType<CarView>() != null && FindObjectOfType<CarView>().gameObject.activeInHierarchy)
        {
            return 2;
        }
        else
        {
            return 2;
        }
    }

    public void Btn_Cancel()
    {


        // Clearing the slot first matters because ShowVideoBag returns at once while giftBagObj is
        // set.
        GiftShowManager.giftBagObj = null;
        if (FindObjectOfType<NewBtnCarModelManager>() != null)
        {
            // With id -1, ShowVideoBag only opens a bag if the win or fail count has reached 2.
            GiftShowManager.instance.ShowVideoBag(FindObjectOfType<NewBtnCarModelManager>().panelroot,-1);
           
        }
        Destroy(this.gameObject);
    }

    public void GetGift(string msg)
    {

        Hidebutton();
        ShopInfo shopInfo = ShopInfoData.datas[giftId];
        shopInfo.IsGot = true;
        if (giftId == 75 || giftId == 74)
        {
            // Gifts 74 and 75 also set the "no_ads" preference to 1; gift 73 does not.
            PlayerPrefs.SetInt("no_ads",1);
        }
        GameSettings.AddCountCoin(shopInfo.GoodAmountOrId);
        GameSettings.AddCountN2O(shopInfo.GoodAmountOrId2);
        // Car numbers 0 to 15 match the 16 cars GiftShowManager scans. An unlocked car pays out
        // indices 1 and 2 instead. For example, {5, 2000, 10} unlocks car 5 if it is locked,
        // otherwise it adds 2000 coins and 10 N2O.
        if (carIdInfo != null && carIdInfo[0] >= 0 && carIdInfo[0] < 16)
        {
            if (!(CarInfoManager.GetCarInfoById(carIdInfo[0]).IsLocked))
            {
                GameSettings.AddCountCoin(carIdInfo[1]);
                GameSettings.AddCountN2O(carIdInfo[2]);
            }
            else
            {
                CarInfoManager.GetCarInfoById(carIdInfo[0]).IsLocked = false;
            }

        }

        // Refreshes the title bar and any car view so they show the new balances and unlock state.
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
        if (FindObjectOfType<CarView>() != null)
        {
            FindObjectOfType<CarView>().UpdateCarInfo();
        }
        // Closes the popup through the same path as cancel, which may open a video bag next.
        Btn_Cancel();
    }

    public void Hidebutton()
    {
        // Gift 73 hides the main view's first gift button. Gift 75 hides the second gift button
        // plus the win and lose buttons of ShowCarModelInExam. Gift 74 hides nothing.
        if (giftId == 73 && mainView != null)
        {
            mainView.btnGiftFirst.gameObject.SetActive(false);
        }

        if (giftId == 75)
        {
            if (mainView != null)
            {
                mainView.btnGiftSecond.gameObject.SetActive(false);
            }
            ShowCarModelInExam show = null;
            show = FindObjectOfType<ShowCarModelInExam>();
            if (show != null)
            {
                show.btnGiftWin.gameObject.SetActive(false);
                show.btnGiftLose.gameObject.SetActive(false);
            }
            
        }
    }

    public void ShowVideoBagById(int id)
    {
        // A valid id shows that bag and records it in bagsId. Any other id shows bags[0] and
        // leaves bagsId unchanged.
        if(bags !=null && id >= 0 && id <  bags.Length)
        {
            bagsId = id;
            bags[id].SetActive(true);
        }
        else
        {
            bags[0].SetActive(true);
        }
    }

    public void Btn_VideoBag()
    {
        // bagsId values 0, 1 and 2 map to VideoAd13, VideoAd14 and VideoAd15; any other value
        // keeps VideoAd01.
        AdTool.AdShowType type = AdTool.AdShowType.VideoAd01;
        if (bagsId == 0)
        {
            type = AdTool.AdShowType.VideoAd13;
        }
        else if (bagsId == 1)
        {
            type = AdTool.AdShowType.VideoAd14;
        }
        else if (bagsId == 2)
        {
            type = AdTool.AdShowType.VideoAd15;
        }

        int interFaceId = GetInterFaceId();
        AdTool.ShowAdAndVideo(
            type,
            interFaceId,
            delegate
            {
                // videoBag stores pairs, with coins at bagsId*2 and N2O at bagsId*2+1; for
                // example, bagsId 1 reads indices 2 and 3.
                GameSettings.AddCountCoin(AdController.instance.videoBag[bagsId * 2]);
                GameSettings.AddCountN2O(AdController.instance.videoBag[bagsId * 2 + 1]);
                // With a NewBtnCarModelManager present, the toasts go on its panelroot and the
                // reports use 8 on a win or 9 otherwise, with the selected level. Without it, the
                // toasts use the default parent and the reports use 2 with 9999.
                if (FindObjectOfType<NewBtnCarModelManager>() != null)
                {
                    RewardToastManager.RewardToast(
						0,
						AdController.instance.videoBag[bagsId * 2],
						FindObjectOfType<NewBtnCarModelManager>().panelroot);
                    RewardToastManager.RewardToast(
						1,
						AdController.instance.videoBag[bagsId * 2 + 1],
						FindObjectOfType<NewBtnCarModelManager>().panelroot);

                    if (FindObjectOfType<NewBtnCarModelManager>().isWin)
                    {
                        // The getGoods reports are skipped in Android or iOS debug mode.
                        if (!ControllerTool.Instance.isAndroidDebug &&
                            !ControllerTool.Instance.isIOSDebug)
                        {
                            MeldaLio.getGoods(
                                "Coin",
                                AdController.instance.videoBag[bagsId * 2],
                                8,
                                LevelInfoManager.GetSelectedLevelInfo().Id);
                            MeldaLio.getGoods(
							"N20",
                                AdController.instance.videoBag[bagsId * 2 + 1],
                                8,
                                LevelInfoManager.GetSelectedLevelInfo().Id);
                        }
                    }
                    else
                    {
                        if (!ControllerTool.Instance.isAndroidDebug &&
                            !ControllerTool.Instance.isIOSDebug)
                        {
                            MeldaLio.getGoods(
                                "Coin",
                                AdController.instance.videoBag[bagsId * 2],
                                9,
                                LevelInfoManager.GetSelectedLevelInfo().Id);
                            MeldaLio.getGoods(
                                "N20",
                                AdController.instance.videoBag[bagsId * 2 + 1],
                                9,
                                LevelInfoManager.GetSelectedLevelInfo().Id);
                        }
                    }

                }
                else
                {
                    RewardToastManager.RewardToast(
                        0,
                        AdController.instance.videoBag[bagsId * 2]);
                    RewardToastManager.RewardToast(
                        1,
                        AdController.instance.videoBag[bagsId * 2 + 1]);

                    if (!ControllerTool.Instance.isAndroidDebug &&
                        !ControllerTool.Instance.isIOSDebug)
                    {
                        MeldaLio.getGoods(
						    "Coin",
                            AdController.instance.videoBag[bagsId * 2],
                            2,
						    9999);
                        MeldaLio.getGoods(
						    "N20",
                            AdController.instance.videoBag[bagsId * 2 + 1],
                            2,
						    9999);
                    }
                }
                // Closes the popup only after the ad callback has granted the reward.
                Btn_Cancel();
            },
            null);
    }
}

/*
 * Displays the seven-day sign-in grid and its buttons. SignInController fills the del* delegates,
 * and ShowItemSignIn then copies them onto the buttons, sets the day marks and writes the current
 * and next wealth levels. ShowItemCanSignIn marks each day as claimed (Mask), claimable
 * (ImgSelected) or pending. MoveOut plays the closing scale and fade.
 */
using UnityEngine;

public class SignInView : AbstractView
{
    private ItemSignInWidget item2SignIn;
    public ItemSignInWidget Item2SignIn { get { return item2SignIn; } }

    public UIEventListener.VoidDelegate delSignIn;
    public UIEventListener.VoidDelegate delClose;
    public UIEventListener.VoidDelegate delDoubleSignIn;

    public SwitchScaleWidget[] switchScaleArray;
    public GameObject panItem;
    public ImageButtonWidget btnSignIn;
    public ImageButtonWidget btnDoubleSignIn;
    public ImageButtonWidget btnClose;
    public LabelButtonWidget btnAutoAlert;
    public UIEventListener.VoidDelegate delAutoAlert;
    public GameObject checkAutoAlert;
    public UILabel labelTitle;
    public UILabel labelGet;

    public UILabel labWealth;
    public UILabel labWealthNext;

    public AudioClip soundObtain;
    /// <summary>
    /// One entry per day of the cycle, and each item needs children named ImgSelected and Mask.
    /// </summary>
    public GameObject[] signItem = new GameObject[7];
    public UILabel[] signTime = new UILabel[7];
    /// <summary>
    /// Day index saved by ShowItemSignIn, which Btn_DoubleSignIn reads to pick the reward row.
    /// </summary>
    public int doubleCount;
    void Start()
    {
        RefreshAutoAlertCheckBox();
    }
    /// <summary>
    /// Index of the next day whose time label is shown after claiming, or -1.
    /// </summary>
    public int canGetTime=-1;
    /// <summary>
    /// The sign-in button follows isObtained, but the double button depends only on
    /// SignInController.isVideo being 0.
    /// </summary>
    public ItemSignInWidget ShowItemSignIn(int signInCount,bool isObtained)
    {
        doubleCount = signInCount;
        item2SignIn = null;
        ShowItemCanSignIn(signInCount,!isObtained);
        btnSignIn.gameObject.SetActive(!isObtained);
        if (SignInController.isVideo == 0)
			btnDoubleSignIn.gameObject.SetActive(true);
		else
			btnDoubleSignIn.gameObject.SetActive(false);
        btnSignIn.SetDelegate(delSignIn);
        btnClose.SetDelegate(delClose);
        btnDoubleSignIn.SetDelegate(delDoubleSignIn);
        btnAutoAlert.SetDelegate(delAutoAlert);

        int levelIndex = WealthManager.GetWealthLevel();
        float wealthNumber = WealthLevelData.datas[levelIndex].multiples;
        string wealthName = WealthLevelData.datas[levelIndex].GetWealthName();

        if(labWealth != null)
        {
            labWealth.text = string.Format(i18n.GetString((int)ConstStringKey.WEALTH_LEVEL_CURRENT), wealthName, wealthNumber);
        }

        if(labWealthNext != null)
        {
            // At LEVEL_10 or above there is no next level, so labWealth moves into labWealthNext's
            // position.
            if(levelIndex >= WealthLevelData.LEVEL_10)
            {
                labWealthNext.cachedGameObject.SetActive(false);
                labWealth.cachedTransform.localPosition = labWealthNext.cachedTransform.localPosition;
            }
            else
            {
                labWealthNext.cachedGameObject.SetActive(false);
                // Otherwise, reads the row one level up for the next-level text.
                levelIndex++;
                wealthNumber = WealthLevelData.datas[levelIndex].multiples;
                wealthName = WealthLevelData.datas[levelIndex].GetWealthName();

                labWealthNext.text = string.Format(i18n.GetString((int)ConstStringKey.WEALTH_LEVEL_NEXT), wealthName, wealthNumber);
            }

           
        }

        if (isObtained)
            return null;
        return item2SignIn;
    }

    //新增的控制做完每日签到列表每日的item的显示
    public void ShowItemCanSignIn(int signCount, bool canShow)
    {
        // When canShow is true, day signCount is highlighted, earlier days are masked and later
        // days are plain. When it is false, days up to and including signCount are masked, and day
        // signCount+1 shows its time label. Example: signCount 2 and false mask items 0–2 and show
        // item 3's label. With signCount 6, no label is shown.
        if (canShow)
        {
            for (int i = 0; i < 7; i++)
            {
                signTime[i].gameObject.SetActive(false);
                canGetTime = -1;
                if (i == signCount)
                {
                    signItem[i].transform.FindChild("ImgSelected").gameObject.SetActive(true);
                    signItem[i].transform.FindChild("Mask").gameObject.SetActive(false);
                }
                else if (i < signCount)
                {

                    signItem[i].transform.FindChild("ImgSelected").gameObject.SetActive(false);
                    signItem[i].transform.FindChild("Mask").gameObject.SetActive(true);
                }
                else
                {
                    signItem[i].transform.FindChild("ImgSelected").gameObject.SetActive(false);
                    signItem[i].transform.FindChild("Mask").gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < 7; i++)
            {
                signTime[i].gameObject.SetActive(false);
                if (i<=signCount)
                {
                    signItem[i].transform.FindChild("ImgSelected").gameObject.SetActive(false);
                    signItem[i].transform.FindChild("Mask").gameObject.SetActive(true);
                }
                else
                {
                    if (i<=6)
                    {
                        if (i==signCount+1)
                        {
                            canGetTime = i;
                            signTime[i].gameObject.SetActive(true);
                        }
                    }
                    
                    signItem[i].transform.FindChild("ImgSelected").gameObject.SetActive(false);
                    signItem[i].transform.FindChild("Mask").gameObject.SetActive(false);
                }
            }
        }
    }
    private void Update()
    {
        if (canGetTime>0)
        {
            
        }
    }
    /// <summary>
    /// Syncs the checkbox with GameSettings and refreshes the localized title, plus the get text
    /// when labelGet is assigned.
    /// </summary>
    public void RefreshAutoAlertCheckBox()
    {
        if (GameSettings.DailyCheckinAutoAlert == (int)ObscuredDailyCheckinAutoAlert.Open)
        {
            checkAutoAlert.SetActive(true);
        }
        else
        {
            checkAutoAlert.SetActive(false);
        }
		labelTitle.text = i18n.GetString ((int)ConstStringKey.SIGNIN_TITLE);
		
		if (labelGet != null) 
		{
			labelGet.text = i18n.GetString((int)ConstStringKey.SIGNIN_GET);
		}
    }

    /// <summary>
    /// Disables sign-in and close, and plays the obtain sound.
    /// </summary>
    public void UnableBtnSignIn()
    {
        btnSignIn.imgFG.gameObject.SetActive(false);
        btnSignIn.SetDelegate(null);
        btnClose.SetDelegate(null);
        AudioUtil.PlaySoundEffect(soundObtain);
    }

    /// <summary>
    /// Calls Out on every SwitchScaleWidget and adds a 0.2 s alpha fade to 0.
    /// SignInController.Close removes the view after the same 0.2 s.
    /// </summary>
    public void MoveOut()
    {
        foreach (SwitchScaleWidget sw in switchScaleArray)
        {
            sw.Out();
        }

        TweenAlpha tweenCloseA = this.gameObject.AddComponent<TweenAlpha>();
        tweenCloseA.from = 1.0f;
        tweenCloseA.to = 0.0f;
        tweenCloseA.duration = 0.2f;
        tweenCloseA.method = UITweener.Method.EaseOut;
    }
}

/*
 * Wraps static calls into Android Java classes for banners, full-screen and video ads, payments,
 * exit dialogs, toasts and analytics events, behind a lazily built singleton. The first Instance
 * access also creates GameObjects carrying AdVedioCallBack and AdPayCallback, whose Awake methods
 * fill their static Instance properties. Each public wrapper logs, then forwards to Java only when
 * the relevant AndroidJavaClass handle is non-null, so with no handle a call is just a log line.
 * Pay also records the requested product id in AdPayCallback._id.
 */
using UnityEngine;

public class Adunion4Unity
{
    private static Adunion4Unity mInstance;

    private AndroidJavaClass mAndroidAdClass;

    private AndroidJavaClass mAndroidLogClass;

    private AndroidJavaClass mAndroidPayClass;

    private AndroidJavaObject mAdnroidGameObj;

    private AndroidJavaObject mActivity;

    private readonly string AdndroidAdPackageName = "com.sdkcallveldaza.UnityCallVeldaZa";

    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";

    private readonly string AndroidPayClassName = "paycom.payveldaza.PayCallVeldaZa";

    private readonly string AndroidLogClassName = "com.sdkcallveldaza.UnityCallVeldaZa";

    public static Adunion4Unity Instance
    {
        get
        {
            // Instance creation and Init run together on first access, so the two callback objects
            // are made once while mInstance stays set.
            if (mInstance == null)
            {
                mInstance = new Adunion4Unity();
                mInstance.Init();
            }
            return mInstance;
        }
    }
    
    private void Init()
    {
        // AddComponent on a new active GameObject runs Awake at once, so AdVedioCallBack.Instance
        // and AdPayCallback.Instance are usable right after this returns.
        new GameObject(){name = "AdVedioCallBack"}.AddComponent<AdVedioCallBack>();
        new GameObject(){name = "PayCallback"}.AddComponent<AdPayCallback>();
    }
    public void AdandPayInit()
    {
    }

    private void SetHandleName(string name)
    {
        mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
    }

    public void ShowBanner(string position)
    {
        Debug.Log("+++ ShowBanner: " + position);
        if (this.mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("showBanner", mActivity, position);
        }
    }

    public void CloseBanner()
    {
        Debug.Log("+++ CloseBanner");
        if (this.mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("closeBannerAd", mActivity);
        }
    }

    public void ShowFullScreenAd(string type)
    {
        Debug.Log("+++ ShowFullScreenAd: " + type);
        if (this.mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
        }
    }

    public void ShowVideoAd(string type)
    {
        Debug.Log("+++ ShowVideoAd: " + type);
        if (this.mAndroidAdClass != null)
        {
            mAndroidAdClass.CallStatic("showVideo", mActivity, type);
        }
    }

    public void MoreGame()
    {
        if (this.mAndroidAdClass != null)
        {
            // The more-games call always sends the fixed tag "moregame" along with the activity.
            mAndroidAdClass.CallStatic("MoreGame", mActivity, "moregame");
        }
    }

    public void ExitGame()
    {
        if (this.mAndroidAdClass != null)
        {
            Debug.Log("+++ ExitGame: ");
            mAndroidAdClass.CallStatic("showExitDialog", mActivity, "Are you sure exit game?");
        }
    }

    public void Toast(string msg)
    {
       
        Debug.Log("+++ Show Toast:" + msg);
        if (this.mAndroidAdClass != null)
        {
            // Unlike the ad calls, toast passes only the message, without the activity.
            mAndroidAdClass.CallStatic("toast", msg);
        }
        
    }

    public void Pay(int id)
    {
        Debug.Log("+++ pay id: " + id);
        if (this.mAndroidPayClass != null)
        {
			// The id is stored before the charge call so the result side can read which product
			// was requested.
			AdPayCallback._id=id;
            this.mAndroidPayClass.CallStatic("doCharge", id);
        }
    }
	public void Pay(int id, string position)
    {
        Debug.Log("+++ pay id: " + id);
        if (this.mAndroidPayClass != null)
        {
			AdPayCallback._id=id;
            // This overload sends an empty string as the second Java argument and the position
            // third.
            this.mAndroidPayClass.CallStatic("doCharge", id, string.Empty, position);
        }
    }
	
    public void StartGameLevelLog(int levelId,int gameLevel)
    {
        Debug.Log("+++ StartGameLevelLog : " + levelId);
        if (this.mAndroidAdClass != null)
        {
            // Both the level id and gameLevel are forwarded, though only levelId is logged.
            this.mAndroidAdClass.CallStatic("startGameLevels", levelId,gameLevel);
        }
    }

    public void EndGameLevelLog(int levelId)
    {
        Debug.Log("+++ EndGameLevelLog : " + levelId);

        if (this.mAndroidAdClass != null)
        {
            this.mAndroidAdClass.CallStatic("endGameLevels", levelId);
        }
    }

    public void ConsumeGoodLog(string goodsName, int amount, string position)
    {
        Debug.Log(string.Format("+++ ConsumeGoodLog : {0},{1},{2}", goodsName, amount, position));
        if (this.mAndroidAdClass != null)
        {
            // Goods logs forward name, amount and position in that order, for consume and buy
            // alike.
            this.mAndroidAdClass.CallStatic("consumeGoods", goodsName, amount, position);
        }
    }

    public void BuyGoodLog(string goodsName, int amount, string position)
    {
        Debug.Log(string.Format("+++ BuyGoodLog : {0},{1},{2}", goodsName, amount, position));
        if (this.mAndroidAdClass != null)
        {
            this.mAndroidAdClass.CallStatic("buyGoods", goodsName, amount, position);
        }
    }

    public void HomePageLog()
    {
        Debug.Log("+++ HomePageLog ");
        if (this.mAndroidAdClass != null)
        {
            this.mAndroidAdClass.CallStatic("homePage");
        }
    }
}

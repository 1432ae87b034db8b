/*
 * Bridges game code to two Java classes on Android, one for ads and game events and one for
 * payments, through Unity's AndroidJavaClass static calls. The two cached class handles are shared
 * by every method: each method creates its handle the first time it is needed and reuses it
 * afterwards. Only initSdk passes the current activity to the Java side and registers the callback
 * names, while the other methods create a handle if needed and forward their arguments. On any
 * platform other than Android, every method only writes a log line and does nothing else.
 */
using UnityEngine;

public class MeldaLio : MonoBehaviour
{

	/// <summary>
	/// Cached handle to the Java class named by classPath, set by initSdk or by the first ad or
	/// event method called, and never cleared.
	/// </summary>
	private static AndroidJavaClass mAdClass = null;
	/// <summary>
	/// Cached handle to the Java class named by payPath, shared by all payment methods in the same
	/// way as mAdClass.
	/// </summary>
	private static AndroidJavaClass mPayClass = null;
	
	private static string classPath = "com.sdkUnityAcademic.UnityApiNovAcademic";
	private static string payPath = "pay.unity.UnityPayNovAcademic";

	public static void initSdk ()
	{	
		// Debug.LogError is used for every trace line here, so these entries appear as errors in
		// the log even when nothing failed.
		Debug.LogError ("initSdk()");
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
				mAdClass = new AndroidJavaClass (classPath);
			}
			if (null == mPayClass) {
				mPayClass = new AndroidJavaClass (payPath);
			}
			
			// The using blocks release the local references to UnityPlayer and to the activity
			// once the init calls return; the Java side receives the activity as an argument.
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
				if (null != mAdClass) {
					Debug.LogError ("init ad");
					mAdClass.CallStatic ("init", curActivity);
					Debug.LogError ("init ad curActivity");
					// The ad class gets both the activity and the name "AdVedioCallBack", while
					// the pay class below gets only its name string, so the two setHandleName
					// methods take different argument lists.
					mAdClass.CallStatic ("setHandleName", curActivity, "AdVedioCallBack");
					Debug.LogError ("init ad setHandleName");
				}
				
				if (null != mPayClass) {
					Debug.LogError ("init pay");
					// onCreate must come before setHandleName here; if the order is changed, the
					// Java class receives the name before it has seen the activity.
					mPayClass.CallStatic ("onCreate", curActivity);
					Debug.LogError ("init pay curActivity");
					mPayClass.CallStatic ("setHandleName", "PayCallback");
					Debug.LogError ("init pay setHandleName");
				}
			}
		}
	}

	public static void ShowAd (int position)
	{
		Debug.LogError ("showAd()" + position);
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
			  mAdClass = new AndroidJavaClass (classPath);
			}
			if (null != mAdClass) {
				// The int is passed to Java as an int, so the Java showAd must take one int
				// argument for the call to resolve.
				mAdClass.CallStatic ("showAd", position);
			}
		}
	}

	public static void showExitDialog ()
	{
		Debug.LogError ("showExitDialog()");
		if (Application.platform == RuntimePlatform.Android) {

			if (null == mAdClass) {
				mAdClass = new AndroidJavaClass (classPath);
			}
			
			if (null != mAdClass) {
				mAdClass.CallStatic ("showExitDialog");
			}
		}
	}

	public static void doCharge (int productId)
	{
		Debug.LogError ("doCharge()" + productId);
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mPayClass) {
			   mPayClass = new AndroidJavaClass (payPath);
			}
			if (null != mPayClass) {
				// This overload calls the Java doCharge with one int argument, and the next one
				// calls it with an int and a string, so Java needs a doCharge for each argument
				// list.
				mPayClass.CallStatic ("doCharge", productId);			
			}
		}
	}

	public static void doCharge (int productId, string payStr)
	{
		Debug.LogError ("doCharge()" + productId);
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mPayClass) {
			   mPayClass = new AndroidJavaClass (payPath);
			}
			if (null != mPayClass) {
				mPayClass.CallStatic ("doCharge", productId, payStr);			
			}
		}
	}

	public static void doCharge (string productId)
	{
		Debug.LogError ("doCharge()" + productId);
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mPayClass) {
				mPayClass = new AndroidJavaClass (payPath);
			}
			if (null != mPayClass) {
				// A string product id goes to the separate Java method doChargeForString rather
				// than to a doCharge overload.
				mPayClass.CallStatic ("doChargeForString", productId);			
			}
		}
	}

	public static void doRestore ()
	{
		Debug.LogError ("doRestore()");
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mPayClass) {
				mPayClass = new AndroidJavaClass (payPath);
			}
			if (null != mPayClass) {
				mPayClass.CallStatic ("doRestore");
			}
		}
	}
	public static void newDoCharge (string productId,int position,int level) {
		Debug.LogError ("doCharge()" + productId);
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mPayClass) {
				mPayClass = new AndroidJavaClass (payPath);
			}
			if (null != mPayClass) {
				// The log line above uses the same text as the old doCharge, so the two calls
				// can't be told apart in the log, even though this one also sends position and
				// level.
				mPayClass.CallStatic ("newDoCharge", productId,position,level);			
			}
		} 
	}

	public static void newShowAd (int position,int level)
	{
		// This logs the same text as ShowAd, but it calls newShowAd with a level as well.
		Debug.LogError ("showAd()" + position);
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
			  mAdClass = new AndroidJavaClass (classPath);
			}
			if (null != mAdClass) {
				mAdClass.CallStatic ("newShowAd", position,level);
			}
		}
	}
	public static void gotoGameLevels(string carId,int point,int n2o,int level) {
		Debug.LogError ("showLevelDialog()");
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
				mAdClass = new AndroidJavaClass (classPath);
			}
			
			if (null != mAdClass) {
				// The Java gotoGameLevels is called with the arguments in order: a string, then
				// three ints.
				mAdClass.CallStatic ("gotoGameLevels",carId,point,n2o,level);
			}
		}
	}
	public static void getGoods(string name,int amount, int position,int level ) {
		Debug.LogError ("showGetGoodsDialog()");
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
				mAdClass = new AndroidJavaClass (classPath);
			}
			if (null != mAdClass) {
				mAdClass.CallStatic ("getGoods",name,amount,position,level);
			}
		}
	}
	public static void consumeGoods(string name,int amount, int position,int level ) {
		Debug.LogError ("showConsumeGoodsDialog()");
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
				mAdClass = new AndroidJavaClass (classPath);
			}
			if (null != mAdClass) {
				mAdClass.CallStatic ("consumeGoods",name,amount,position,level);
			}
		}
	}
	public static void buttonClick(string name,int position) {
		Debug.LogError ("showButtonClickDialog()");
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
				mAdClass = new AndroidJavaClass (classPath);
			}
			if (null != mAdClass) {
				mAdClass.CallStatic ("buttonClick",name,position);
			}
		}
	}
	public static void userCar(string carInfo, int userLevel) {
		Debug.LogError ("showUserCarDialog()");
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
				mAdClass = new AndroidJavaClass (classPath);
			}
			if (null != mAdClass) {
				mAdClass.CallStatic ("userCar",carInfo,userLevel);
			}
		}
	}
	public static void userControl(int level, string gravite_percent, string gesture_percent) {
		Debug.LogError ("showUserControlDialog()");
		if (Application.platform == RuntimePlatform.Android) {
			if (null == mAdClass) {
				mAdClass = new AndroidJavaClass (classPath);
			}
			if (null != mAdClass) {
				// The two percentage values stay strings, so the Java userControl must take an int
				// followed by two strings.
				mAdClass.CallStatic ("userControl",level,gravite_percent,gesture_percent);
			}
		}
	}
}

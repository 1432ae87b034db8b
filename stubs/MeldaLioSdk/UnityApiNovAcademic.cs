// Stand-in for the ad and analytics SDK behind MeldaLio: the Java class "com.sdkUnityAcademic.UnityApiNovAcademic"
// (init, setHandleName, showAd, newShowAd, showExitDialog, getGoods, consumeGoods, buttonClick, userCar,
// userControl, gotoGameLevels). No ad is ever ready: every ad asked for is answered "0" (not watched) through the
// game's callback object (UnitySendMessage(handleName, "handleResult", "0"), read by AdVedioCallBack). Analytics
// events are kept in memory (Events) and go nowhere.
using System.Collections.Generic;
using UnityEngine;

namespace MeldaLioSdk
{
    public static class UnityApiNovAcademic
    {
        public const string JavaClassName = "com.sdkUnityAcademic.UnityApiNovAcademic";

        // The answer to an ad: "1" watched to the end, "0" not (AdVedioCallBack.handleResult).
        public const string NO_AD = "0";

        // Analytics events and ad requests, in order: "<method>:<arg>,<arg>...".
        public static readonly List<string> Events = new List<string>();

        public static AndroidJavaObject Activity { get; private set; }
        public static string HandleName { get; private set; }

        public static void Reset()
        {
            Events.Clear();
            Activity = null;
            HandleName = null;
        }

        public static void init(AndroidJavaObject activity)
        {
            Activity = activity;
        }

        public static void setHandleName(AndroidJavaObject activity, string name)
        {
            HandleName = name;
        }

        public static void showAd(int position)
        {
            Record("showAd", position);
            NoAd();
        }

        public static void newShowAd(int position, int level)
        {
            Record("newShowAd", position, level);
            NoAd();
        }

        public static void showExitDialog()
        {
            Record("showExitDialog");
        }

        public static void getGoods(string name, int amount, int position, int level)
        {
            Record("getGoods", name, amount, position, level);
        }

        public static void consumeGoods(string name, int amount, int position, int level)
        {
            Record("consumeGoods", name, amount, position, level);
        }

        public static void buttonClick(string name, int position)
        {
            Record("buttonClick", name, position);
        }

        public static void userCar(string carInfo, int userLevel)
        {
            Record("userCar", carInfo, userLevel);
        }

        public static void userControl(int level, string gravitePercent, string gesturePercent)
        {
            Record("userControl", level, gravitePercent, gesturePercent);
        }

        public static void gotoGameLevels(string carId, int point, int n2o, int level)
        {
            Record("gotoGameLevels", carId, point, n2o, level);
        }

        private static void Record(string method, params object[] args)
        {
            Events.Add(method + ":" + string.Join(",", args));
        }

        private static void NoAd()
        {
            if (HandleName == null)
            {
                Debug.Log(JavaClassName + ": no handle name set, answer " + NO_AD + " dropped");
                return;
            }
            AndroidJNIHost.UnitySendMessage(HandleName, "handleResult", NO_AD);
        }
    }
}

// Stand-in for the billing SDK behind MeldaLio's charges: the Java class "pay.unity.UnityPayNovAcademic"
// (onCreate, setHandleName, newDoCharge, doCharge, doChargeForString, doRestore). Like the phone's payment
// side when the user cancels, it answers every charge unpaid, through the game's callback object
// (UnitySendMessage(handleName, "handleResult", "0,<sku>")). Only a test's own call may make the next
// charge paid (PaidAnswer = true, used once: answer "1,<sku>"). doRestore answers "1,<sku>" for each
// purchase it holds: none, unless a test adds some (Purchases) or a test-paid charge put one there.
using System.Collections.Generic;
using UnityEngine;

namespace MeldaLioSdk
{
    public static class UnityPayNovAcademic
    {
        public const string JavaClassName = "pay.unity.UnityPayNovAcademic";

        // The answer to a charge: "1,<sku>" paid, "0,<sku>" failed or cancelled (AdPayCallback.handleResult).
        public const string PAID = "1";
        public const string UNPAID = "0";

        // Set by a test's own call: the next charge is answered paid, then it goes back to unpaid.
        public static bool PaidAnswer;

        // The purchases the billing side holds for this user (what doRestore answers with).
        public static readonly List<string> Purchases = new List<string>();

        // Every charge asked for, in order ("<sku>,<position>,<level>" or "<productId>").
        public static readonly List<string> Charges = new List<string>();

        public static AndroidJavaObject Activity { get; private set; }
        public static string HandleName { get; private set; }

        public static void Reset()
        {
            PaidAnswer = false;
            Purchases.Clear();
            Charges.Clear();
            Activity = null;
            HandleName = null;
        }

        public static void onCreate(AndroidJavaObject activity)
        {
            Activity = activity;
        }

        public static void setHandleName(string name)
        {
            HandleName = name;
        }

        public static void newDoCharge(string productId, int position, int level)
        {
            Charges.Add(productId + "," + position + "," + level);
            Answer(productId);
        }

        public static void doCharge(int productId)
        {
            Charges.Add(productId.ToString());
            Answer(productId.ToString());
        }

        public static void doCharge(int productId, string payStr)
        {
            Charges.Add(productId + "," + payStr);
            Answer(productId.ToString());
        }

        public static void doChargeForString(string productId)
        {
            Charges.Add(productId);
            Answer(productId);
        }

        public static void doRestore()
        {
            foreach (string sku in Purchases.ToArray())
            {
                Send(PAID + "," + sku);
            }
        }

        private static void Answer(string sku)
        {
            bool paid = PaidAnswer;
            PaidAnswer = false;
            if (paid && !Purchases.Contains(sku))
            {
                Purchases.Add(sku);
            }
            Send((paid ? PAID : UNPAID) + "," + sku);
        }

        private static void Send(string result)
        {
            if (HandleName == null)
            {
                Debug.Log(JavaClassName + ": no handle name set, answer " + result + " dropped");
                return;
            }
            AndroidJNIHost.UnitySendMessage(HandleName, "handleResult", result);
        }
    }
}

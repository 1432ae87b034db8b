/*
 * Keeps one success/failure callback pair and fires it when handleResult receives a
 * comma-separated purchase result, where a first field of "1" means success. The component keeps
 * itself alive across scene loads.
 */
using UnityEngine;
using System;
public class AdPayCallback : MonoBehaviour
{
    public static string _sku = string.Empty;

    private Action<string> successCallback;

    private Action failCallback;

    private static AdPayCallback mInstance;

	/// <summary>
	/// Set by Adunion4Unity.Pay to the product id just requested.
	/// </summary>
	public static int _id;
	
    public static AdPayCallback Instance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake()
    {
        Debug.Log("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void handleResult(string result)
    {
        Debug.Log("+++AdPayCallback handleResult: "+result);
        if (!string.IsNullOrEmpty(result))
        {
            var temp = result.Split(',');
            // Example: "1,gold" passes "gold" to the success callback and writes IsPrice only if a
            // callback is registered; any other first field goes to the failure callback; null or
            // empty input does nothing.
            if (temp[0].Equals("1"))
            {
                if (successCallback != null)
                {
                    successCallback(temp[1]);
					PlayerPrefs.SetString("IsPrice","true");
                }
            }
            else
            {
                if (failCallback != null)
                {
                    failCallback();
                }
            }
        }
    }

    public void SetCallback(Action<string> sucessAction, Action failAction)
    {
        successCallback = sucessAction;
        failCallback = failAction;
    }
}

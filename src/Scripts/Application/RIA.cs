/*
 * A MonoBehaviour that posts a fixed UTF-8 request body to a fixed service from a coroutine and
 * reports the outcome through optional success and failure callbacks.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class RIA : MonoBehaviour
{
	public static RIA instance;
    private const string SERVER_URL = "http://wifi-access.example:8888/rw/service/accesswan.html";
	private const string PARAM = "requestapp={\"ip\":\"203.0.113.12\",\"pass\":\"1\"}";

    public const string CHANNEL_START = "572";
	
	public RIA () 
	{
		// The static instance points at whichever RIA was constructed last.
		instance = this;
	}
	
	public void RequestWIFIPassport(Constant.VoidVoidDelegate delRequestSuccess, Constant.VoidVoidDelegate delRequestFail)
	{
		StartCoroutine (RequestWIFIPassportEnumerator (delRequestSuccess, delRequestFail));
	}
	
	private IEnumerator RequestWIFIPassportEnumerator(Constant.VoidVoidDelegate delRequestSuccess, Constant.VoidVoidDelegate delRequestFail)
	{
        // Passing body bytes makes WWW send a POST.
        WWW www = new WWW(SERVER_URL, ConvertString2Bytes(PARAM));
        yield return www;
		// Success means only that WWW reported no error; the response is logged, not parsed.
		if(www.error == null)
		{
            string data = ConvertBytes2String(www.bytes);
			Debug.Log("response data:"+data);
			if(delRequestSuccess!=null)
				delRequestSuccess();
		}
		else
		{
			Debug.Log("request User info fail : " + www.error);
			if(delRequestFail!=null)
				delRequestFail();
		}
		// Dispose runs after the callback returns.
		www.Dispose();
	}

    public static string ConvertBytes2String(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes);
    }

    public static byte[] ConvertString2Bytes(string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }
}

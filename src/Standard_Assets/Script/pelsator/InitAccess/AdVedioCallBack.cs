/*
 * Receives ad results and stays alive across scene loads. SetCallback parks one action, and
 * handleResult parses the result as an integer, firing and then clearing the action on 1. On
 * iPhone it first restores audio that AdTool.ShowAdAndVideo muted.
 */
using UnityEngine;
using System;
public class AdVedioCallBack : MonoBehaviour
{
    private Action callback;
    private static AdVedioCallBack mInstance;

    public static AdVedioCallBack Instance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        mInstance = this;
        DontDestroyOnLoad(this.gameObject);
    }
	/// <summary>
	/// Set to 1 by AdTool.ShowAdAndVideo so that a successful result also increments
	/// PlayerInfoData.AllVideoTimes.
	/// </summary>
	public static int isvideo;
    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);
        if (!string.IsNullOrEmpty(result))
		{
				if(Application.platform==RuntimePlatform.IPhonePlayer)
				{
					if(PlayerPrefs.GetInt("SoundBackground_",0)==1)
					{
						PlayerPrefs.SetInt("SoundBackground_",0);
						if(GameSettings.SoundSwitch==1)
						{
							NGUITools.soundVolume=1;
						}
						if(GameSettings.MusicSwitch==1&&GameObject.FindGameObjectWithTag("SoundBackground")!=null)
						{
							GameObject.FindGameObjectWithTag("SoundBackground").audio.Play();	
						}
					}
						if(FindObjectOfType<SoundController>()!=null){
							FindObjectOfType<SoundController>().ResumeBackgroundMusic();
						}

						if(AdTool.audioL!=null)
						{
						AdTool.audioL.enabled=true;
							AdTool.audioL=null;
						}
				}
				// A non-numeric result makes int.Parse throw, leaving the callback and isvideo as
				// they were.
				int state = int.Parse(result);
				if (state == 1)
				{
					Debug.Log("+++AdVedioCallBack");
					if (callback != null)
				      	{
				        	callback();
					    if(isvideo==1){
									PlayerInfoData.AllVideoTimes++;
								}
					        // Clearing means a second "1" fires nothing until SetCallback is
					        // called again; a result of "0", by contrast, keeps the callback but
					        // still resets isvideo.
					        callback = null;
				      	}
				}
				isvideo=0;
		}
    }

    public void SetCallback(Action action)
    {
			callback = action;
    }
	
}

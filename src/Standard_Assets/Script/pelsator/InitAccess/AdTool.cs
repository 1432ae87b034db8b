/*
 * Shows ads or reward videos through MeldaLio and routes the finish to a caller's success
 * callback. In the Windows editor, and on iPhone or Android when ControllerTool's debug flag is
 * set, success fires at once with no ad. Otherwise the ad request goes out and the callback is
 * parked on AdVedioCallBack, which fires it on a result of 1. The immediate iPhone path also mutes
 * game audio first and sets isvideo so the view is counted; AdVedioCallBack undoes the muting.
 */
using UnityEngine;
using System;
using System.Collections;

public sealed class AdTool
{
	public static  AudioListener  audioL;
    public enum AdShowType
    {
         /// <summary>
         /// The integer value is the position code sent to MeldaLio.newShowAd: videos run from 20
         /// to 40 (VideoAd03 sends 22) and table-screen images from 10 to 15.
         /// </summary>
         VideoAd01=20,//横屏视频
                     VideoAd02=21,
                     VideoAd03=22,
                     VideoAd04=23,
                     VideoAd05=24,
                     VideoAd06=25,
                     VideoAd07=26,
                     VideoAd08=27,
                     VideoAd09=28,
                     VideoAd10=29,
                     VideoAd11=30,
                     VideoAd12=31,
                     VideoAd13=32,
                     VideoAd14=33,
                     VideoAd15=34,
                     VideoAd16=35,
                     VideoAd17=36,
                     VideoAd18=37,
                     VideoAd19=38,
                     VideoAd20=39,
                     VideoAd21=40,

                     TableScreenAd01=10,//竖屏图片
                     TableScreenAd02=11,
                     TableScreenAd03=12,
                     TableScreenAd04=13,
                     TableScreenAd05=14,
                     TableScreenAd06=15,
    }

	public static IEnumerator ShowAdAndVideoDelay(AdShowType position, float delayTime, Action sucessCallback = null, Action failCallback = null)
	{

		// The no_ads flag is read after the wait, so a nonzero value saved during the delay still
		// suppresses the ad, and the success callback then never fires.
		yield return new WaitForSeconds(delayTime);
		if (PlayerPrefs.GetInt("no_ads")==0){
				Debug.Log("+++ ShowAdAndVideoDelay : " + position+" "+delayTime);
				if(Application.platform==RuntimePlatform.IPhonePlayer)
				{
					if(ControllerTool.Instance.isIOSDebug){
						if(sucessCallback!=null){
							sucessCallback();
						}
					}else{
					// This path sends a fixed level argument and leaves isvideo unset, so a
					// success here is not counted in AllVideoTimes.
					MeldaLio.newShowAd ((int)position,9999);
					AdVedioCallBack.Instance.SetCallback(sucessCallback);
					}
				}else if(Application.platform==RuntimePlatform.WindowsEditor)
				{
					if(sucessCallback!=null){
						sucessCallback();
					}
				}
				else if (Application.platform==RuntimePlatform.Android)
				{
					if(ControllerTool.Instance.isAndroidDebug){
						if(sucessCallback!=null){
							sucessCallback();
						}
					}else{
					MeldaLio.newShowAd ((int)position,9999);
					AdVedioCallBack.Instance.SetCallback(sucessCallback);
					}
				}
		}
	}

    /// <summary>
    /// 参数&返回值
    ///     position    广告位置
    ///     level       关卡数
    ///             返回广告观看完整标示   1：足够  0：未足够时间
    /// </summary>
	public static void ShowAdAndVideo(AdShowType position,int level, Action sucessCallback=null,  Action failCallback=null)
    {
		Debug.Log("+++ShowAdAndVideo: "+position);
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			if(ControllerTool.Instance.isIOSDebug){
				if(sucessCallback!=null){
					sucessCallback();
				}
				return;
			}
			// Muting happens before the ad request; the SoundBackground_ flag saved below tells
			// AdVedioCallBack to bring sound and music back.
			if(UnityEngine.Object.FindObjectOfType<SoundController>()!=null){
				UnityEngine.Object.FindObjectOfType<SoundController>().PauseBackgroundMusic();
			}
			AudioListener[] listeners=UnityEngine.Object.FindObjectsOfType<AudioListener>();
			Debug.Log("+++:"+listeners.Length);
			for(int i=0;i<listeners.Length;i++)
			{
				Debug.Log("+++:"+listeners[i].name);
				if(listeners[i].enabled){
					Debug.Log("+++ ___:"+listeners[i].name);
					audioL=listeners[i];
					listeners[i].enabled=false;	
				}
			}
			// Volume is zeroed only when the sound setting is on, matching the restore, which sets
			// it back to 1 under the same condition.
			if(GameSettings.SoundSwitch==1)
			{
				NGUITools.soundVolume=0;
			}
			if(GameSettings.MusicSwitch==1&&GameObject.FindGameObjectWithTag("SoundBackground")!=null)
			{
				GameObject.FindGameObjectWithTag("SoundBackground").audio.Stop();	
			}
			PlayerPrefs.SetInt("SoundBackground_",1);

			MeldaLio.newShowAd((int)position, level);
			AdVedioCallBack.Instance.SetCallback(sucessCallback);
			AdVedioCallBack.isvideo=1;
		}else if (Application.platform==RuntimePlatform.WindowsEditor)
		{
		if(sucessCallback!=null){
					sucessCallback();
				}
		}
		else if (Application.platform==RuntimePlatform.Android)
        {
			// Android skips all audio muting and goes straight to the ad request.
			if(ControllerTool.Instance.isAndroidDebug){
				if(sucessCallback!=null){
					sucessCallback();
				}
				return;
			}
			MeldaLio.newShowAd((int)position, level);
            AdVedioCallBack.Instance.SetCallback(sucessCallback);
			AdVedioCallBack.isvideo=1;
		}
    }
}

/*
 * Runs the loading screen. Start loads game settings once, starts a once-a-day check of SMS
 * payment support, records the first launch time if none is stored, plays the loading sound, then
 * loads MainScene asynchronously. A coroutine and Update both push the load percentage to
 * PreloadView. The server callback stores the check date and flips Payment.SMSPayDisabled when it
 * disagrees with the reported support.
 */
using System;

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class PreloadController : AbstractController
{
    //存储检测短信支付是否可用的日期key
    private const string KEY_SCHECK_SMSSUPPORT_DATE = "CHECK_SMSSUPPORT_DATE";
    
    private PreloadView preloadView;
    private string scene2Load = null;

    private AsyncOperation async = null;
    private int progress = 0;

    private bool isLoaded = false;

    void Awake()
    {
        this.preloadView = base.GetComponent<PreloadView>();
    }

    // Use this for initialization
    void Start()
    {
        this.LoadData();
        this.CheckSMSPayDisabled();
        if (string.IsNullOrEmpty(GameSettings.FirstLaunchTime))
        {
            // Total seconds of a TimeSpan built from DateTime.Now.Ticks, meaning local time
            // counted from DateTime's tick origin, stored as a string.
            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks);
            GameSettings.FirstLaunchTime = ts.TotalSeconds.ToString();
        }

        // play sound
        AudioUtil.PlaySoundEffect(this.preloadView.soundLoading);

        this.scene2Load = "MainScene";
        this.StartCoroutine(this.loadScene());
    }

    /// <summary>
    /// 保存检测短信支付是否可用的日期
    /// </summary>
    public static string LastCheckSmsSupportDay
    {
        get { return PlayerPrefs.GetString(KEY_SCHECK_SMSSUPPORT_DATE,string.Empty); }
        set { PlayerPrefs.SetString(KEY_SCHECK_SMSSUPPORT_DATE,value); }
    }

    private IEnumerator loadScene()
    {
        yield return new WaitForEndOfFrame();
        // With allowSceneActivation true, MainScene activates once loading finishes. Unity's async
        // progress reaches 0.9 when loading is done, so the loop exits there.
        this.async = Application.LoadLevelAsync(this.scene2Load);
        this.async.allowSceneActivation = true;
        while(async.progress < 0.9f)
        {
            preloadView.RefreshProgress((int)(async.progress * 100));
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
    }

    public override void Update()
    {
        GameSettings.CheckGravitySensor();
        if (this.async != null)
        {
            // Example: async.progress 0.45 shows 45%. Before the coroutine starts, async is null
            // and the last value, initially 0, is shown.
            this.progress = (int)(this.async.progress * 100);
        }
        this.preloadView.RefreshProgress(this.progress);
    }

    public override void Back(GameObject button)
    {
    }

    #region load configxml

    protected void LoadData()
    {
        if (!isLoaded)
        {
            isLoaded = true;
            GameSettings.LoadData();
            // When called from Start, async is still null here, so only GameSettings.LoadData
            // runs.
            if (this.async != null)
            {
                this.async.allowSceneActivation = true;
            }
        }
    }

    /// <summary>
    /// 检测短信支付是否可用
    /// </summary>
    private void CheckSMSPayDisabled()
    {
        string currentDay = DateTime.Now.ToShortDateString();
        Debug.Log("CheckSMSPayDisabled =="+currentDay +" = " + LastCheckSmsSupportDay);
        // ToShortDateString follows the current culture, so the stored day compares equal only
        // under the same date format.
        if (currentDay == LastCheckSmsSupportDay)
        {
            Debug.Log("CheckSMSPayDisabled ==" + currentDay);
            return; //每天只检测一次
        }

        RequestSmsSupport req = new RequestSmsSupport();
        req.activePluginId = ShopInfoManager.savedPayWay;
        req.pluginId = PlatformUtil.Instance.Pay_GetPluginID();
        req.imsi = PlatformUtil.Instance.Sys_GetIMSI();
        req.protocolVer = 1;

        OnlineController.Instance.QuerySmsSupport(req, OnSMSSupportCallback);
    }

    public void OnSMSSupportCallback(object req, object res, int error)
    {
        if (res == null)
        {
            Debug.Log("OnUpdateAllCallback error!");
            return;
        }
        ResponseSmsSupport rsp = res as ResponseSmsSupport;
        RequestSmsSupport tReq = req as RequestSmsSupport;

        if (null != rsp)
        {
            // The date is saved only on a usable response, so a failed query is retried on the
            // next launch.
            LastCheckSmsSupportDay = DateTime.Now.ToShortDateString();
            bool originValue = Payment.SMSPayDisabled == 0;
            bool disable= rsp.support;

            // Example: SMSPayDisabled 1 with support true differ, so the value flips to 0 and the
            // shop is told. With support false it stays 1.
            if (originValue != disable)
            {
                Payment.SMSPayDisabled = 1 - Payment.SMSPayDisabled;
                ShopInfoManager.OnSMSPayDisabledChanged();
            }
        }
    }
    #endregion

}

/*
 * Settings dialog with on/off pairs for sound effects, music, gravity control, first-person view
 * and a payment channel. Start wires both widgets of each pair to one toggle handler, fills the
 * labels from i18n string ids, and calls Init. Init reads GameSettings into the local flags, shows
 * one widget of each pair and compacts the layout. Each handler flips its flag, swaps the visible
 * widget, applies the change and writes the new value back to GameSettings.
 */
using UnityEngine;

public class NewSettingView : AbstractView
{
    public ImageButtonWidget btnClose;
    public LabelButtonWidget btnConfirm;
    public UILabel labelSound;
    public LabelButtonWidget widgetSoundOn;
    public UILabel labelSoundOff;
    public LabelButtonWidget widgetSoundOff;
    public UILabel labelSoundOn;
    public UILabel labelMusic;
    public LabelButtonWidget widgetMusicOn;
    public UILabel labelMusicOff;
    public LabelButtonWidget widgetMusicOff;
    public UILabel labelMusicOn;
    public UILabel labelGravity;
    public LabelButtonWidget widgetGravityOn;
    public UILabel labelGravityOff;
    public LabelButtonWidget widgetGravityOff;
    public UILabel labelGravityOn;
    public UILabel labelSight;
    public LabelButtonWidget widgetFirstSightOn;
    public UILabel labelFirstSightOff;
    public LabelButtonWidget widgetFirstSightOff;
    public UILabel labelFirstSightOn;
    public UILabel labelPayway;
    public LabelButtonWidget widgetAlipayOn;
    public UILabel labelAlipayOff;
    public LabelButtonWidget widgetAlipayOff;
    public UILabel labelAlipayOn;
    public UILabel labelTitle;
    public SwitchScaleWidget panel;

    public UIEventListener.VoidDelegate delClose;

    GameObject soundBackground;

    public GameObject widgetControll;
    public GameObject widgetSight;
    public GameObject widgetMusic;
    public GameObject widgetSound;
    public GameObject widgetPayway;

    /// <summary>
    /// Local copies of the settings, loaded in Init; each one decides which widget of its pair is
    /// visible.
    /// </summary>
    private bool bMusicOn = true;
    private bool bSoundOn = true;
    private bool bGravityOn = true;
    private bool bFirstSightOn = true;
    private bool bAlipayOn = true;

    static System.Action bv;

    // Use this for initialization
    void Start()
    {
        soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");

        // The restore button may be left unassigned.
        if (null != restoreButton)
            restoreButton.SetDelegate(OnClickRestore);

        // Close and confirm both run the same caller-supplied delClose.
        btnClose.SetDelegate(delClose);
        btnConfirm.SetDelegate(delClose);

        widgetMusicOn.SetDelegate(MusicChange);
        widgetMusicOff.SetDelegate(MusicChange);

        widgetSoundOn.SetDelegate(SoundChange);
        widgetSoundOff.SetDelegate(SoundChange);

        widgetGravityOn.SetDelegate(ControlChange);
        widgetGravityOff.SetDelegate(ControlChange);

        widgetFirstSightOn.SetDelegate(SightChange);
        widgetFirstSightOff.SetDelegate(SightChange);

        widgetAlipayOn.SetDelegate(PaywayChange);
        widgetAlipayOff.SetDelegate(PaywayChange);

        // Each label takes its text from a numbered i18n string; the sound and music pairs share
        // ids 264 and 265 for their on and off texts.
        labelTitle.text = i18n.GetString(255);
        labelSound.text = i18n.GetString(259);
        labelMusic.text = i18n.GetString(258);
        labelSight.text = i18n.GetString(257);
        labelGravity.text = i18n.GetString(256);
        labelPayway.text = i18n.GetString(266);
        widgetSoundOn.SetLabel(i18n.GetString(264));
        widgetSoundOff.SetLabel(i18n.GetString(265));
        labelSoundOn.text = i18n.GetString(264);         //音效
        labelSoundOff.text = i18n.GetString(265);
        widgetMusicOn.SetLabel(i18n.GetString(264));
        widgetMusicOff.SetLabel(i18n.GetString(265));
        labelMusicOn.text = i18n.GetString(264);         //音乐
        labelMusicOff.text = i18n.GetString(265);
        widgetGravityOn.SetLabel(i18n.GetString(260));
        widgetGravityOff.SetLabel(i18n.GetString(261));
        labelGravityOn.text = i18n.GetString(260);
        labelGravityOff.text = i18n.GetString(261);
        widgetFirstSightOn.SetLabel(i18n.GetString(262));
        widgetFirstSightOff.SetLabel(i18n.GetString(263));
        labelFirstSightOn.text = i18n.GetString(262);
        labelFirstSightOff.text = i18n.GetString(263);
        btnConfirm.SetLabel(i18n.GetString(3));
        
        Init();

        string payLabel = string.Empty;
        // The payment label depends on the current third-party pay id, and any id not listed
        // leaves it empty. For id 256 the value 8.7 is formatted into string 267.
        switch (Payment.current3rdPayID)
        {
            case 1024:
                payLabel = i18n.GetString(272);
                break;
            case 256:
                payLabel = string.Format(i18n.GetString(267), 8.7f);
                break;
            case 512:
                payLabel = i18n.GetString(271);
                break;
            case 32768:
                payLabel = i18n.GetString(273);
                break;
        }

        widgetAlipayOn.SetLabel(payLabel);
        widgetAlipayOff.SetLabel(i18n.GetString(268));
        labelAlipayOn.text = payLabel;                   //支付通道
        labelAlipayOff.text = i18n.GetString(268);
    }

    /// <summary>
    /// Encodings differ per setting: music and sound are on for any value above 0, gravity and
    /// first-person view are on when the stored value is 0, and the payment option is on only when
    /// PayWay is 1.
    /// </summary>
    void Init()
    {
        int setMusic = GameSettings.MusicSwitch;
        if (setMusic > 0)
        {
            bMusicOn = true;
        }
        else
        {
            bMusicOn = false;
        }
        int setSound = GameSettings.SoundSwitch;
        if (setSound > 0)
        {
            bSoundOn = true;
        }
        else
        {
            bSoundOn = false;
        }
        int setGravity = GameSettings.ControlWay;
        if (setGravity == 0)
        {
            bGravityOn = true;
        }
        else
        {
            bGravityOn = false;
        }
        int setSight = GameSettings.DriveView;
        if (setSight == 0)
        {
            bFirstSightOn = true;
        }
        else
        {
            bFirstSightOn = false;
        }
        int setPayway = GameSettings.PayWay;
        if (setPayway == 1)
        {
            bAlipayOn = true;
        }
        else
        {
            bAlipayOn = false;
        }

        // The payment row is hidden in both cases. When no pay-way change is needed, the music and
        // sound rows move down by 80 and the sight and control rows by 40.
        widgetPayway.SetActive(false);

        if (!Payment.NeedChangePayWay())
        {
            widgetPayway.SetActive(false);
            widgetMusic.transform.localPosition -= new Vector3(0f, 80f, 0f);
            widgetSound.transform.localPosition -= new Vector3(0f, 80f, 0f);
            widgetSight.transform.localPosition -= new Vector3(0f, 40f, 0f);
            widgetControll.transform.localPosition -= new Vector3(0f, 40f, 0f);
        }

        // Exactly one widget of each on/off pair ends up active.
        widgetMusicOn.gameObject.SetActive(bMusicOn);
        widgetMusicOff.gameObject.SetActive(!bMusicOn);
        widgetSoundOn.gameObject.SetActive(bSoundOn);
        widgetSoundOff.gameObject.SetActive(!bSoundOn);
        widgetGravityOn.gameObject.SetActive(bGravityOn);
        widgetGravityOff.gameObject.SetActive(!bGravityOn);
        widgetFirstSightOn.gameObject.SetActive(bFirstSightOn);
        widgetFirstSightOff.gameObject.SetActive(!bFirstSightOn);
        widgetAlipayOn.gameObject.SetActive(bAlipayOn);
        widgetAlipayOff.gameObject.SetActive(!bAlipayOn);
    }

    public LabelButtonWidget restoreButton;

    /// <summary>
    /// Turning music on re-enables TweenVolume on the tagged background object and plays its audio;
    /// turning it off only stops the audio. If no object has the SoundBackground tag, the audio is
    /// left alone but the setting is still saved.
    /// </summary>
    void MusicChange(GameObject obj)
    {
        bMusicOn = !bMusicOn;
        widgetMusicOn.gameObject.SetActive(bMusicOn);
        widgetMusicOff.gameObject.SetActive(!bMusicOn);
        if (bMusicOn)
        {
            if (null != soundBackground)
            {
                soundBackground.GetComponent<TweenVolume>().enabled = true;
                soundBackground.audio.Play();
            }

            GameSettings.MusicSwitch = 1;
        }
        else
        {
            if (null != soundBackground)
            {
                soundBackground.audio.Stop();
            }

            GameSettings.MusicSwitch = 0;
        }
    }

    void SoundChange(GameObject obj)
    {
        bSoundOn = !bSoundOn;
        widgetSoundOn.gameObject.SetActive(bSoundOn);
        widgetSoundOff.gameObject.SetActive(!bSoundOn);
        if (bSoundOn)
        {
            // NGUITools.soundVolume scales NGUI's UI sound playback, so off mutes it fully.
            NGUITools.soundVolume = 1f;
            GameSettings.SoundSwitch = 1;
        }
        else
        {
            NGUITools.soundVolume = 0f;
            GameSettings.SoundSwitch = 0;
        }
    }

    void ControlChange(GameObject obj)
    {
        // ControlWay stores 0 for gravity control and 1 otherwise.
        bGravityOn = !bGravityOn;
        widgetGravityOn.gameObject.SetActive(bGravityOn);
        widgetGravityOff.gameObject.SetActive(!bGravityOn);
        if (bGravityOn)
        {
            GameSettings.ControlWay = 0;
        }
        else
        {
            GameSettings.ControlWay = 1;
        }
    }

    void SightChange(GameObject obj)
    {
        // DriveView stores 0 for first-person view and 1 otherwise.
        bFirstSightOn = !bFirstSightOn;
        widgetFirstSightOn.gameObject.SetActive(bFirstSightOn);
        widgetFirstSightOff.gameObject.SetActive(!bFirstSightOn);
        if (bFirstSightOn)
        {
            GameSettings.DriveView = 0;
        }
        else
        {
            GameSettings.DriveView = 1;
        }
    }

    void PaywayChange(GameObject obj)
    {
        // On activates the current third-party plugin and stores PayWay 1; off activates
        // ShopInfoManager.savedPayWay and stores 0. The shop's pay channel is also prepared or
        // restored, but only for id 1024.
        bAlipayOn = !bAlipayOn;
        widgetAlipayOn.gameObject.SetActive(bAlipayOn);
        widgetAlipayOff.gameObject.SetActive(!bAlipayOn);

        if (bAlipayOn)
        {
            Payment.SetActivePlugin(Payment.current3rdPayID);
            GameSettings.PayWay = 1;

            if (Payment.current3rdPayID == 1024)
                ShopInfoManager.PreparePayChannel();
        }
        else
        {
            Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
            GameSettings.PayWay = 0;

            if (Payment.current3rdPayID == 1024)
                ShopInfoManager.RestorePayChannel();
        }
    }

    /// <summary>
    /// Starts a purchase restore and registers an empty callback for the restore result.
    /// </summary>
    public void OnClickRestore(GameObject go)
    {
        Debug.Log("restore");
        MeldaLio.doRestore();
        AdPayCallback.Instance.SetCallback(BuyInfoModel.restore, delegate {
		});
    }
}

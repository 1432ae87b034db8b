/*
 * A title bar widget holding the coin and nitro counters that open their stores, a hidden
 * achievement button, the player avatar and name, and a back button. It also shows one of three
 * action areas: a single-line button, a double-line button or a class selector. Create
 * instantiates it under a panel and passes in the controllers, and Awake wires the buttons.
 * UpdateData and the static UpdateDataAfterGetReward refresh the counters from GameSettings and
 * ArchiveInfoManager. OutView and InView each shift it by 100 units, so unmatched calls leave it
 * offset.
 */
using UnityEngine;

public class NewTitleBarInfoWidget : AbstractWidget
{
    private const string FORMAT_MEDAL = "[ffcc00]{0:D2}[-] / {1:D2}";

    private AbstractController parentController;
    private CommonController commonController;

    public StoreCoinManager coinshop;
    public StoreN20Manager n20shop;

    public LabelButtonWidget btnBack;

    public LabelButtonWidget btnCoin;
    public DrawerAnimationWidget panelCoinShop;
    public GameObject containerCoinShopItems;
    public LabelButtonWidget btnCloseCoinShop;

    public LabelButtonWidget btnN2O;
    public DrawerAnimationWidget panelN2OShop;
    public GameObject containerN2OShopItems;
    public LabelButtonWidget btnCloseN2OShop;

    public LabelButtonWidget btnArchivement;
    public UILabel labelArchivementHint;

    public GameObject parentPanel;

    public UIEventListener.VoidDelegate delBackToLastView;

    public LabelButtonWidget btnSingleLine;

    public LabelButtonWidget btnDoubleLine;
    public UILabel labelBtnTop;
    public UILabel labelBtnBottom;

    public GameObject panelClassSelect;
    public LabelButtonWidget btnS;
    public LabelButtonWidget btnA;
    public LabelButtonWidget btnB;
    public LabelButtonWidget btnC;
    public UILabel labelCoinCancel;
    public UILabel labelN2oCancel;

    public AudioClip soundMenu;

    // Use this for initialization
    void Awake()
    {
        // The achievement button and the single-line button's parent are hidden after setup, so
        // they appear only when later code enables them.
        InitCoin();
        InitN2O();
        InitArchivement();

        btnArchivement.gameObject.SetActive(false);
        btnSingleLine.transform.parent.gameObject.SetActive(false);
    }

    public UISprite _icon;
    public UILabel _name;

    void OnEnable()
    {
        if (_icon != null)
        {
            // The sprite name is built from the stored index; index 3 gives Avatar_3.
            _icon.spriteName = "Avatar_" + GameSettings.AvatarIndex;
        }

        if (_name != null)
        {
            _name.text = GameSettings.HeroName;
        }
    }

    public override void Start()
    {
        base.Start();
        // Adds a light effect on the foreground images of the coin and nitro buttons.
        ParticleConstant.ShowEffectItemLight(btnCoin.gameObject, btnCoin.imgFG.GetComponent<UIWidget>());
        ParticleConstant.ShowEffectItemLight(btnN2O.gameObject, btnN2O.imgFG.GetComponent<UIWidget>());
    }

    private void InitCoin()
    {
        btnCloseCoinShop.SetDelegate(HideCoinStore);
        btnCoin.SetDelegate(ShowCoinStore);
        btnCoin.SetLabel(GameSettings.CountCoin.ToString());
        labelCoinCancel.text = i18n.GetString(4);
    }

    private void InitN2O()
    {
        btnCloseN2OShop.SetDelegate(HideN2OStore);
        btnN2O.SetDelegate(ShowN2OStore);
        btnN2O.SetLabel(GameSettings.CountN2O.ToString());
        labelN2oCancel.text = i18n.GetString(4);
    }

    private void InitArchivement()
    {
        // Shows the skill point count and the current achievement's icon.
        btnArchivement.SetLabel((ArchiveInfoManager.SkillPoint).ToString());

        btnArchivement.SetFGImg(ArchiveInfoManager.GetCurrentArchivement().Icon);
        btnArchivement.SetDelegate(ShowArchivement);
    }

    /// <summary>
    /// After a purchase, all panels close and the counters are reread.
    /// </summary>
    void BuySuccess(GameObject obj)
    {
        HideAllPanels();
        UpdateData(null);
    }

    public void UpdateData(GameObject obj)
    {
        btnN2O.SetLabel(GameSettings.CountN2O.ToString());
        btnCoin.SetLabel(GameSettings.CountCoin.ToString());

        btnArchivement.SetLabel((ArchiveInfoManager.SkillPoint).ToString());
    }

    /// <summary>
    /// PopView runs 0.1 s later through Invoke by method name, so GoBackInvoke must keep that name.
    /// </summary>
    void GoBack(GameObject button)
    {
        Invoke("GoBackInvoke", 0.1f);
    }

    protected void GoBackInvoke()
    {
        parentController.PopView();
    }

    private void ShowArchivement(GameObject button)
    {
        UMengConstant.CheckFirstRankView();
        HideAllPanels();
        ComponentConstant.CreateArchiveDialog(parentPanel, parentController, HideArchivement);
    }

    private void HideArchivement(GameObject button)
    {
        ComponentConstant.RemoveDialogArchive();
    }

    private void ShowCoinStore(GameObject button)
    {
        // The click sound plays even when no store is assigned.
        AudioManager.instance.PlayButtonOnClick();
        if (coinshop != null)
            coinshop.ShowStoreCoin();
    }

    private void HideCoinStore(GameObject button)
    {
        // Slides the drawer out and rebinds the coin button so it opens the store again.
        panelCoinShop.Out();
        btnCoin.SetDelegate(ShowCoinStore);
    }

    private void ShowN2OStore(GameObject button)
    {
        AudioManager.instance.PlayButtonOnClick();
        if (n20shop != null)
            n20shop.ShowN20Store();
    }

    private void HideN2OStore(GameObject button)
    {
        panelN2OShop.Out();
        btnN2O.SetDelegate(ShowN2OStore);
        // This sound also plays whenever HideAllPanels runs.
        AudioUtil.PlaySoundEffect(soundMenu);
    }

    /// <summary>
    /// Hides both drawers and removes the achievement dialog; passing null works because none of
    /// these handlers reads its argument.
    /// </summary>
    public void HideAllPanels()
    {
        HideCoinStore(null);
        HideN2OStore(null);
        HideArchivement(null);
    }

    public void ShowBtnBack()
    {
        btnBack.gameObject.SetActive(true);
        // The ImgHome child is optional; the home image and the back button are shown alternately.
        if (transform.FindChild("ImgHome"))
        {
            transform.FindChild("ImgHome").gameObject.SetActive(false);
        }
    }

    public void HideBtnBack()
    {
        btnBack.gameObject.SetActive(false);
        if (transform.FindChild("ImgHome"))
        {
            transform.FindChild("ImgHome").gameObject.SetActive(true);
        }
    }

    public override void OutView()
    {
        transform.localPosition += new Vector3(0f, 100f, 0f);
    }

    public override void InView()
    {
        Debug.Log("InView");
        transform.localPosition -= new Vector3(0f, 100f, 0f);
    }

    /// <summary>
    /// Slides the bar back into view, closes panels, notifies the caller through delBackToLastView,
    /// then refreshes every title bar in the scene.
    /// </summary>
    public void OnBack(GameObject obj)
    {
        InView();
        HideAllPanels();
        if (delBackToLastView != null)
        {
            delBackToLastView(null);
        }
        UpdateDataAfterGetReward();
    }

    /// <summary>
    /// Init does the same; parentController must be set before GoBack can pop a view.
    /// </summary>
    public void SetNeededController(AbstractController abstractController, CommonController commonController)
    {
        parentController = abstractController;
        this.commonController = commonController;
    }

    public void Init(AbstractController abstractController, CommonController commonController)
    {
        SetNeededController(abstractController, commonController);
    }

    /// <summary>
    /// The single-line, double-line and class-select areas are exclusive: each of these methods
    /// shows its own area and hides the other two when present.
    /// </summary>
    public void SetStateSingleLine(string label, UIEventListener.VoidDelegate delClick)
    {
        btnSingleLine.gameObject.SetActive(true);
        btnSingleLine.SetLabel(label);
        btnSingleLine.SetDelegate(delClick);
        if (btnDoubleLine != null)
        {
            btnDoubleLine.gameObject.SetActive(false);
        }

        if (panelClassSelect != null)
        {
            panelClassSelect.transform.gameObject.SetActive(false);
        }
    }

    public void SetStateDoubleLine(string labelTop, string labelBottom, UIEventListener.VoidDelegate delClick)
    {
        btnDoubleLine.gameObject.SetActive(true);
        btnDoubleLine.SetDelegate(delClick);
        labelBtnTop.text = labelTop;
        labelBtnBottom.text = labelBottom;

        if (btnSingleLine != null)
        {
            btnSingleLine.gameObject.SetActive(false);
        }

        if (panelClassSelect != null)
        {
            panelClassSelect.transform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Binds the four class buttons (parameters arrive in C, B, A, S order) and returns a handler
    /// that does nothing.
    /// </summary>
    public UIEventListener.VoidDelegate SetChangeClass(UIEventListener.VoidDelegate delC,
                        UIEventListener.VoidDelegate delB,
                        UIEventListener.VoidDelegate delA,
                        UIEventListener.VoidDelegate delS)
    {
        panelClassSelect.transform.gameObject.SetActive(true);
        btnS.SetDelegate(delS);
        btnA.SetDelegate(delA);
        btnB.SetDelegate(delB);
        btnC.SetDelegate(delC);
        if (btnSingleLine != null)
        {
            btnSingleLine.gameObject.SetActive(false);
        }

        if (btnDoubleLine != null)
        {
            btnDoubleLine.gameObject.SetActive(false);
        }

        return OnUiUpdate;
    }

    void OnUiUpdate(GameObject obj)
    {
    }

    public static void Create(GameObject panelRoot, AbstractController controller, CommonController commonController)
    {
        var obj = (GameObject)Instantiate(Resources.Load("Prefab/Component/TitleBarInfo"));
        obj.transform.parent = panelRoot.transform;
        // Placed 300 units above the panel origin, with the panel's scale and rotation copied.
        obj.transform.localPosition = new Vector3(0f, 300f, 0f);
        obj.transform.localScale = panelRoot.transform.localScale;
        obj.transform.localEulerAngles = panelRoot.transform.localEulerAngles;
        obj.GetComponent<NewTitleBarInfoWidget>().Init(controller, commonController);
    }

    public static void UpdateDataAfterGetReward()
    {
        // Refreshes every active object tagged TitleBarInfo that carries this component.
        GameObject[] widgets = GameObject.FindGameObjectsWithTag("TitleBarInfo");
        if (widgets != null && widgets.Length > 0)
        {
            foreach (GameObject widget in widgets)
            {
                if (widget.GetComponent<NewTitleBarInfoWidget>() != null)
                {
                    widget.GetComponent<NewTitleBarInfoWidget>().UpdateData(null);
                }
            }
        }
    }
}

/*
 * A HUD widget that shows a localized message label next to a role picture. Start loads the
 * picture and sizes the texture widget to it, ShowMsg sets the text and activates the object, and
 * Reset hides it and cancels any scheduled HideMsg call.
 */
using UnityEngine;


public class ShitWidget : AbstractWidget
{
    private const float ALERT_TIMEOUT = 2;	//hide after 2 seconds

    public UILabel labelMsg;
    public UITexture spriteRole;
    private bool isVisiable = false;

    private StrategyManager.HeroEvent current;

    #region Message Handler
    #endregion


    #region MonoBehaviour implementions

    #region RoleTable
    /// <summary>
    /// Paths under a Resources folder, loaded by Resources.Load.
    /// </summary>
    static readonly string[] roles = new[]{
		"Role/1-cy",
        "Role/2-lgcr",
        "Role/3-ybmq",
        "Role/4-saber",
        "Role/5-whql",
		"Role/6-ysn",
		"Role/7-nyz",
		"Role/8-yyz"
	};
    #endregion

    // Use this for initialization
    void Start()
    {
        base.Start();

        // The index is fixed at 0, so Start always loads the first role.
        var idx = 0;
        var t = Resources.Load(ShitWidget.roles[idx]) as Texture;
        spriteRole.mainTexture = t;
        // The widget takes the texture's own pixel size.
        spriteRole.width = t.width;
        spriteRole.height = t.height;
    }

    void ShowMsg(int msg)
    {
        labelMsg.text = i18n.GetString(msg);
        gameObject.SetActive(true);
    }

    protected void HideMsg()
    {
        // The current event is cleared before hiding.
        current = StrategyManager.HeroEvent.NONE;
        Hide();
    }

    public void OnEvent(StrategyManager.HeroEvent evt)
    {
    }
    #endregion

    #region API
    public void Reset()
    {
        HideMsg();
        // CancelInvoke by method name stops any HideMsg call scheduled with Invoke, so a pending
        // timer cannot fire after the reset.
        CancelInvoke("HideMsg");
    }
    #endregion



}

/*
 * Creates and removes the game's shared popups through static methods, with no instance of this
 * MonoBehaviour needed. Each Create method loads a prefab from Resources and instantiates it, then
 * places it in the UI and initializes its view script with texts and callbacks. When a parent
 * controller is given, it pushes the matching controller onto that parent's view stack, and it
 * returns that controller. When no reference panel is passed, the object tagged PanelRoot is used.
 * The Remove methods find an object by tag and destroy it.
 */
using UnityEngine;

public class ComponentConstant : MonoBehaviour
{
    //更新界面消息类型
    public static int UPDATE_INFO_TYPE_GET_AWARD = 0;
    public static int UPDATE_INFO_TYPE_AFTER_GAME = 1;

    /// <summary>
    /// 替换公共对话框的创建
    /// </summary>
    /// <param name="commonController"></param>
    /// <param name="parent">参照物</param>
    /// <param name="msg"></param>
    /// <param name="delConfirm">确认事件</param>
    /// <param name="delCancel">取消事件</param>
    /// <returns></returns>
    public static DialogCommonController CreateDialog(CommonController commonController, AbstractController parent, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        // Shortcut that always uses the PanelRoot object as the reference panel.
        return CreateDialog(commonController, GameObject.FindGameObjectWithTag("PanelRoot"), parent, msg, delConfirm, delCancel);
    }
    public static DialogCommonController CreateDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        // The prefab must lie at this path under a Resources folder; Resources.Load returns null
        // otherwise.
        GameObject goDialog = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        // The dialog becomes a sibling of the reference panel, not its child, and copies the
        // panel's local position, scale and rotation. That way it covers the panel in the same
        // coordinate space while staying outside the panel's hierarchy.
        goDialog.transform.parent = parentPanel.transform.parent;
        goDialog.transform.localPosition = parentPanel.transform.localPosition;
        goDialog.transform.localScale = parentPanel.transform.localScale;
        goDialog.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        // The view is initialized before the controller is pushed, so the dialog already has its
        // text and callbacks when it joins the parent's stack.
        goDialog.GetComponent<DialogCommonView>().InitDialog(commonController, msg, delConfirm, delCancel);
        if (null != parent)
        {
			// Without a parent the dialog is still shown but no controller stack tracks it; the
			// caller gets the controller back either way.
			parent.PushView(goDialog.GetComponent<DialogCommonController>());
        }
        return goDialog.GetComponent<DialogCommonController>();
    }

	
    /// <summary>
    /// Same placement as CreateDialog, but with the rate prefab and its own view and controller
    /// types.
    /// </summary>
    public static DialogRateController CreateRateDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        GameObject goDialog = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogRate"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        goDialog.transform.parent = parentPanel.transform.parent;
        goDialog.transform.localPosition = parentPanel.transform.localPosition;
        goDialog.transform.localScale = parentPanel.transform.localScale;
        goDialog.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
        goDialog.GetComponent<DialogRateView> ().InitDialog ( commonController, msg, delConfirm, delCancel );
        if (null != parent)
        {
			parent.PushView(goDialog.GetComponent<DialogRateController>());
        }
        return goDialog.GetComponent<DialogRateController>();
    }
	
	
    /// <summary>
    /// 替换公共对话框的创建
    /// </summary>
    /// <param name="commonController"></param>
    /// <param name="parent">参照物</param>
    /// <param name="title">标题</param>
    /// <param name="msg"></param>
    /// <param name="delConfirm">确认事件</param>
    /// <param name="delCancel">取消事件</param>
    /// <returns></returns>
    public static DialogCommonController CreateDialog(CommonController commonController, AbstractController parent, string title, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        // Title variant; like the plain shortcut, it always passes PanelRoot.
        return CreateDialog(commonController, GameObject.FindGameObjectWithTag("PanelRoot"), parent, title, msg, delConfirm, delCancel);
    }
    public static DialogCommonController CreateDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string title, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        GameObject goDialog = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        goDialog.transform.parent = parentPanel.transform.parent;
        goDialog.transform.localPosition = parentPanel.transform.localPosition;
        goDialog.transform.localScale = parentPanel.transform.localScale;
        goDialog.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        goDialog.GetComponent<DialogCommonView>().InitDialog(commonController, title, msg, delConfirm, delCancel);
        if (null != parent)
        {
			parent.PushView(goDialog.GetComponent<DialogCommonController>());
        }
        return goDialog.GetComponent<DialogCommonController>();
    }

    public static InputCommonController CreateInputDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string title, string hint, string nickName, string relName, string phoneNumber, bool nickCheck, bool nameCheck, bool phoneCheck, bool needUpload, int type, UIEventListener.IntDelegate delConfirm)
    {
        // Confirmation goes through an int delegate here, unlike the void delegates of the other
        // dialogs.
        GameObject goDialog = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/InputUserInfoCommon"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        // Unlike the other dialogs, the input form becomes a child of the panel itself, centred at
        // zero with unit scale, so it follows the panel's transform.
        goDialog.transform.parent = parentPanel.transform;
        goDialog.transform.localPosition = Vector3.zero;
        goDialog.transform.localScale = Vector3.one;
        goDialog.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        goDialog.GetComponent<InputCommonView>().InitDialog(commonController, title, hint, nickName, relName, phoneNumber, nickCheck, nameCheck, phoneCheck, needUpload, type, delConfirm);
        if (null != parent)
        {
			parent.PushView(goDialog.GetComponent<InputCommonController>());
        }
        return goDialog.GetComponent<InputCommonController>();
    }

    public static AbstractController CreateAlert(CommonController commonController, AbstractController parent, string title, string msg, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
    {
        GameObject goDialog = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
        // Always anchored to PanelRoot; there is no panel argument and no null fallback.
        GameObject rootPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        goDialog.transform.parent = rootPanel.transform.parent;
        goDialog.transform.localPosition = rootPanel.transform.localPosition;
        goDialog.transform.localScale = rootPanel.transform.localScale;
        goDialog.transform.localEulerAngles = rootPanel.transform.localEulerAngles;

        // Calls InitAlert on the common dialog prefab instead of InitDialog.
        goDialog.GetComponent<DialogCommonView>().InitAlert(commonController, title, msg, delConfirm, delCancel);
		// parent is used without a null check, so callers must pass one.
		parent.PushView(goDialog.GetComponent<DialogCommonController>() );
        return goDialog.GetComponent<DialogCommonController>();
    }

    public static DialogLoadingController CreateDialogLoading(CommonController commonController, GameObject parentPanel, AbstractController parent, string msg)
    {
        GameObject goDialog = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogLoading"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        goDialog.transform.parent = parentPanel.transform.parent;

        goDialog.transform.localPosition = parentPanel.transform.localPosition;
        goDialog.transform.localScale = parentPanel.transform.localScale;
        goDialog.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        goDialog.GetComponent<DialogLoadingView>().Init(commonController, msg);
        // Retain is called on the controller before it is pushed; no other factory here makes this
        // call.
        goDialog.GetComponent<DialogLoadingController>().Retain();
        if (null != parent)
        {
            parent.PushView(goDialog.GetComponent<DialogLoadingController>());
        }

        return goDialog.GetComponent<DialogLoadingController>();
    }

    public static ArchiveDialogController CreateArchiveDialog(GameObject parentPanel, AbstractController parent, UIEventListener.VoidDelegate delClose)
    {
        GameObject goDialog = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogArchive"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        goDialog.transform.parent = parentPanel.transform.parent;
        goDialog.transform.localPosition = parentPanel.transform.localPosition;
        goDialog.transform.localScale = parentPanel.transform.localScale;
        goDialog.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        // Only the close callback is passed; this dialog takes no CommonController.
        goDialog.GetComponent<ArchiveDialogView>().InitDialog(delClose);
        if (null != parent)
        {
            parent.PushView(goDialog.GetComponent<ArchiveDialogController>());
        }
        return goDialog.GetComponent<ArchiveDialogController>();
    }

    /// <summary>
    /// 替换公共对话框的创建
    /// </summary>
    public static GiftDialogController CreateGiftDialog(int ShopInfoID, GameObject parentPanel, AbstractController parent, UIEventListener.VoidDelegate delClose)
    {


        GameObject goGift = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogGift"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        goGift.transform.parent = parentPanel.transform.parent;
        goGift.transform.localPosition = parentPanel.transform.localPosition;
        goGift.transform.localScale = parentPanel.transform.localScale;
        goGift.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        // The gift view also receives the resolved reference panel, which is PanelRoot when null
        // was passed.
        goGift.GetComponent<GiftDialogView>().InitDialog( ShopInfoID, delClose , parentPanel);
        if (null != parent)
        {
            parent.PushView( goGift.GetComponent<GiftDialogController>() );
        }
        return goGift.GetComponent<GiftDialogController>();
    }


    /// <summary>
    /// confirmStr is forwarded unchanged to the view and defaults to 5.
    /// </summary>
    public static DialogBuyWithCoinController CreateBuyDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string title, int productCoins, ShopInfo suggest, UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel, int confirmStr = 5)
    {
        GameObject goDialog = (GameObject)Object.Instantiate(Resources.Load("Prefab/Component/DialogBuyWithCoin"));
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        goDialog.transform.parent = parentPanel.transform.parent;
        goDialog.transform.localPosition = parentPanel.transform.localPosition;
        goDialog.transform.localScale = parentPanel.transform.localScale;
        goDialog.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        goDialog.GetComponent<DialogBuyWithCoinView>().InitDialog(commonController, title, productCoins, suggest, delConfirm, delCancel, confirmStr);
        if (null != parent)
        {
            parent.PushView(goDialog.GetComponent<DialogBuyWithCoinController>());
        }
        return goDialog.GetComponent<DialogBuyWithCoinController>();
    }
	
	
    //删除任何一个公共对话框
    public static bool RemoveDialog()
    {
        // FindGameObjectWithTag returns a single object, so one call removes at most one dialog
        // even when several are open. The return value tells whether one was found. Unity carries
        // out Destroy after the current frame's update.
        GameObject goDialog = GameObject.FindGameObjectWithTag("DialogCommon");
        if (null != goDialog)
        {
            GameObject.Destroy(goDialog);
            return true;
        }
        return false;
    }

    public static bool RemoveDialogLoading()
    {
        // Same find-and-destroy step for objects tagged DialogLoading.
        GameObject goDialog = GameObject.FindGameObjectWithTag("DialogLoading");
        if (null != goDialog)
        {
            GameObject.Destroy(goDialog);
            return true;
        }
        return false;
    }

    public static bool RemoveDialogAd()
    {
        // Same find-and-destroy step for objects tagged DialogAd.
        GameObject goDialog = GameObject.FindGameObjectWithTag("DialogAd");
        if (null != goDialog)
        {
            GameObject.Destroy(goDialog);
            return true;
        }
        return false;
    }

    public static bool RemoveDialogArchive()
    {
        // Same find-and-destroy step for objects tagged DialogArchive.
        GameObject goArchiveDialog = GameObject.FindGameObjectWithTag("DialogArchive");
        if (null != goArchiveDialog)
        {
            GameObject.Destroy(goArchiveDialog);
            return true;
        }
        return false;
    }
    
}

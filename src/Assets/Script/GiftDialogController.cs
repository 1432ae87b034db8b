/*
 * Handles the gift dialog that shares this object with GiftDialogView. GetGift marks the shown
 * gift as got and grants its coin and N2O. It then toasts a localized summary on the view's parent
 * panel, calls any handler set through SetOnGiftGotHandler, and removes the dialog.
 */
using UnityEngine;

public class GiftDialogController : AbstractController
{
    private GiftDialogView dialogView;

    private UIEventListener.VoidDelegate onGiftGot;

    private void Awake()
    {
        // GetComponent requires GiftDialogView on the same GameObject; otherwise the next line
        // throws.
        dialogView = GetComponent<GiftDialogView>();
        dialogView.btnConfirm.SetDelegate(BuyGiftConfirm);
    }

    private void BuyGiftConfirm(GameObject go)
    {
        ShopInfo shopInfo = dialogView.CurrentGiftInfo;
        
    }

    public void GetGift(string msg)
    {
        ShopInfo shopInfo = dialogView.CurrentGiftInfo;

        AudioUtil.PlaySoundEffect(dialogView.soundObtain);

        shopInfo.IsGot = true;
        GameSettings.AddCountCoin(shopInfo.GoodAmountOrId);
        GameSettings.AddCountN2O(shopInfo.GoodAmountOrId2);

        // The hint string's {0} and {1} receive the coin and N2O amounts; the incoming msg is
        // overwritten.
        msg = string.Format(
            i18n.GetString(shopInfo.HintId),
            shopInfo.GoodAmountOrId,
            shopInfo.GoodAmountOrId2);
        ToastWidget.Toast(dialogView.GetParentPanel(), msg);

        if (onGiftGot != null)
        {
            onGiftGot(null);
        }

        Remove();
    }

    public override void Back(GameObject button)
    {
        Remove();
    }

    public void SetOnGiftGotHandler(UIEventListener.VoidDelegate onGot)
    {
        onGiftGot = onGot;
    }
}

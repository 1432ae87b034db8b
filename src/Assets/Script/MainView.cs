/*
 * Sets up the main screen's two gift buttons once, at Start. A gift whose shop entry is already
 * got has its button hidden. Otherwise the button is shown and wired to open that gift's popup.
 */
using UnityEngine;

/// <summary>
/// 主界面上的礼包按钮：第一个礼包(73)和第三个礼包(75)，已购买的礼包不再显示
/// </summary>
public class MainView : MonoBehaviour
{
    public LabelButtonWidget btnGiftFirst;
    public LabelButtonWidget btnGiftSecond;

    void Start()
    {
        // The second button is tied to GOOD_GIFT_3 and opens popup 3, not 2.
        InitGiftButton(btnGiftFirst, ShopInfoData.GOOD_GIFT_1, ShowGiftFirst);
        InitGiftButton(btnGiftSecond, ShopInfoData.GOOD_GIFT_3, ShowGiftSecond);
    }

    private void InitGiftButton(LabelButtonWidget button, int giftId, UIEventListener.VoidDelegate delClick)
    {
        if (button == null)
        {
            return;
        }
        // IsGot is read only here, so a purchase made later does not hide the button until Start
        // runs again.
        if (ShopInfoData.datas[giftId].IsGot)
        {
            button.gameObject.SetActive(false);
        }
        else
        {
            button.gameObject.SetActive(true);
            button.SetDelegate(delClick);
        }
    }

    private void ShowGiftFirst(GameObject button)
    {
        GiftShowManager.instance.ShowGiftPopup(1, null);
    }

    private void ShowGiftSecond(GameObject button)
    {
        GiftShowManager.instance.ShowGiftPopup(3, null);
    }
}

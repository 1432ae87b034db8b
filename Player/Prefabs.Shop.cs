// The shop's prefabs: the daily sign-in, the shop list items, the gift packs and the video gift bag,
// the gift dialog, the pay result object, the corner mark, and the buttons of the title bar's shops.
using UnityEngine;

public static partial class Prefabs
{
    static partial void RegisterShop()
    {
        // The loop uses signItem's existing length and writes signTime at the same index, so
        // signTime must be at least that long. Items are numbered from 0 (item0 onward).
        // ImgSelected and Mask are created but not kept in any field.
        GameObject signIn = Prefab("Prefab/View/ViewSignIn", "ViewSignIn");
        SignInView signInView = signIn.AddComponent<SignInView>();
        for (int i = 0; i < signInView.signItem.Length; i++)
        {
            signInView.signItem[i] = Child(signIn, "item" + i);
            Child(signInView.signItem[i], "ImgSelected");
            Child(signInView.signItem[i], "Mask");
            signInView.signTime[i] = Add<UILabel>(signInView.signItem[i], "time");
        }
        // panItem is first set by this Fill, so the scale widget can only be added after it.
        Fill(signInView);
        signInView.switchScaleArray = new SwitchScaleWidget[] { signInView.panItem.AddComponent<SwitchScaleWidget>() };
        signIn.AddComponent<SignInController>();

        StoreItem("ItemNewStoreGoodsCoin");
        StoreItem("ItemNewStoreGoodsN2O");

        for (int i = 0; i < 3; i++)
        {
            GameObject gift = Prefab("Prefab/Component/gift" + (i + 1), "gift" + (i + 1));
            gift.AddComponent<UIPanel>();
            GiftBuyManager pack = gift.AddComponent<GiftBuyManager>();
            // Each pack gets a consecutive id: gift1 takes GOOD_GIFT_1 and gift3 takes GOOD_GIFT_1
            // + 2. Its buttons send their messages to the pack's own root.
            pack.giftId = ShopInfoData.GOOD_GIFT_1 + i;
            Wire(Button<ImageButtonWidget>(gift, "btnBuy").gameObject, gift, "Btn_BuyGift");
            Wire(Button<ImageButtonWidget>(gift, "btnCancel").gameObject, gift, "Btn_Cancel");
        }

        GameObject video = Prefab("Prefab/Component/giftVideo", "giftVideo");
        video.AddComponent<UIPanel>();
        GiftBuyManager bag = video.AddComponent<GiftBuyManager>();
        // The video bag uses -1 in place of a shop id. Its three bags, bag0 to bag2, start
        // inactive, and each one's video button sends Btn_VideoBag to the root.
        bag.giftId = -1;
        bag.bags = new GameObject[3];
        for (int i = 0; i < bag.bags.Length; i++)
        {
            bag.bags[i] = Child(video, "bag" + i);
            bag.bags[i].SetActive(false);
            Wire(Button<ImageButtonWidget>(bag.bags[i], "btnVideo").gameObject, video, "Btn_VideoBag");
        }
        Wire(Button<ImageButtonWidget>(video, "btnCancel").gameObject, video, "Btn_Cancel");

        GameObject giftDialog = Prefab("Prefab/Component/DialogGift", "DialogGift");
        giftDialog.AddComponent<UIPanel>();
        Fill(giftDialog.AddComponent<GiftDialogView>());
        giftDialog.AddComponent<GiftDialogController>();

        GameObject pay = Prefab("Prefab/Component/ObjPay", "ObjPay");
        pay.tag = "ObjPay";
        pay.AddComponent<PayResult>();

        GameObject mark = Prefab("Prefab/Component/ItemMarkCorner", "ItemMarkCorner");
        Fill(mark.AddComponent<ItemMarkCornerWidget>());
    }

    // The title bar's N2O and coin shops: the buttons the prefab wires to the shops' methods.
    static void ShopButtons(StoreN20Manager n2o, StoreCoinManager coin)
    {
        // N20Shop and CoinShop must already be set, which is why TitleBar calls this after
        // building them. Loop step i wires btnBuyi to BuyNitro_i and to BuyCoin_i, for example
        // btnBuy2 to BuyNitro_2.
        for (int i = 1; i <= 3; i++)
        {
            Wire(Child(n2o.N20Shop, "btnBuy" + i), n2o.gameObject, "BuyNitro_" + i);
            Wire(Child(coin.CoinShop, "btnBuy" + i), coin.gameObject, "BuyCoin_" + i);
        }
        Wire(n2o.VideoButton.gameObject, n2o.gameObject, "WatchVideoNitro");
        Wire(coin.VideoButton.gameObject, coin.gameObject, "WatchVideoCoin");
        Wire(Child(n2o.N20Shop, "btnClose"), n2o.gameObject, "HideN20Store");
        Wire(Child(coin.CoinShop, "btnClose"), coin.gameObject, "HideStoreCoin");
    }

    // An item of the coin or N2O shop list: a button showing the pack, its price and its benefit.
    static void StoreItem(string name)
    {
        // The asset path and the object's name come from the same string.
        GameObject item = Prefab("Prefab/Component/" + name, name);
        item.AddComponent<UIButton>();
        ItemNewStoreGoodsWidget goods = item.AddComponent<ItemNewStoreGoodsWidget>();
        goods.widgetBenefit = Child(item, "widgetBenefit");
        goods.labelBenefitHint = Add<UILabel>(goods.widgetBenefit, "labelBenefitHint");
        Fill(goods);
    }
}

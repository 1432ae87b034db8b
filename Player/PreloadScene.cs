// The Preload scene, the game's first: what Unity would load from the scene file, built as objects
// with the values its inspector holds.
using UnityEngine;

public static class PreloadScene
{
    public static PreloadView Build()
    {
        MeldaLioSdk.NativeSdks.Install();
        Prefabs.Register();
        Scenes.Register();
        PreloadView view = null;
        PlayerLoop.Build(() =>
        {
            GameObject initAccess = new GameObject("InitAccess");
            initAccess.AddComponent<NotDestory>();
            initAccess.AddComponent<OnlineController>();
            ControllerTool tool = initAccess.AddComponent<ControllerTool>();
            for (int i = 0; i < MoneyGoods.Length; i++)
            {
                tool.productName[i] = new GoodInfo(i, MoneyGoods[i], "com.realroadracing.speedchasinggame." + Products[i]);
            }
            AdController ad = initAccess.AddComponent<AdController>();
            ad.FreeVideoCoolTime = 30f;
            ad.FirstDiscount = 0.05f;
            ad.SecondDiscount = 0.1f;
            ad.winVideoBagTime = 2f;
            ad.videoBag = new int[] { 2000, 2, 5000, 3, 10000, 5 };

            GameObject soundEffect = new GameObject("SoundEffect");
            soundEffect.tag = "SoundEffect";
            soundEffect.AddComponent<AudioSource>();

            GameObject root = new GameObject("Preload");
            view = root.AddComponent<PreloadView>();
            view.labelLoading = Label(root, "labelLoading");
            view.labelProgress = Label(root, "labelProgress");
            view.soundLoading = Resources.Load<AudioClip>("Sound/loading");
            root.AddComponent<PreloadController>();
        });
        return view;
    }

    // The goods sold for money (ShopInfoData ids), each with its store product.
    private static readonly int[] MoneyGoods = {
        ShopInfoData.GOOD_COIN_1, ShopInfoData.GOOD_COIN_2, ShopInfoData.GOOD_COIN_3,
        ShopInfoData.GOOD_N2O_1, ShopInfoData.GOOD_N2O_2, ShopInfoData.GOOD_N2O_3,
        ShopInfoData.GOOD_PSCH911, ShopInfoData.GOOD_ASTNV8, ShopInfoData.GOOD_FERRARILA, ShopInfoData.GOOD_LAMBOVEN,
        ShopInfoData.GOOD_PAGANI, ShopInfoData.GOOD_KONEI, ShopInfoData.GOOD_LYKAN, ShopInfoData.GOOD_SHELBY,
        ShopInfoData.GOOD_PNT_ALL, ShopInfoData.GOOD_GIFT_1, ShopInfoData.GOOD_GIFT_2, ShopInfoData.GOOD_GIFT_3,
    };

    // Their store products: the six cars that a restore gives back (BuyInfoModel.restore) are cash1-6.
    private static readonly string[] Products = {
        "coin1", "coin2", "coin3", "n2o1", "n2o2", "n2o3",
        "cash1", "cash2", "cash3", "cash4", "cash7", "cash8", "cash5", "cash6",
        "paint", "gift1", "gift2", "gift3",
    };

    private static UILabel Label(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<UILabel>();
    }
}

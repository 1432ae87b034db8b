// The core prefabs: the settings and help screens, the common dialogs (confirm/alert, rate, loading,
// buy with coins, user info), the toasts, the avatar item and the music and effect objects.
using UnityEngine;

public static partial class Prefabs
{
    static partial void RegisterCore()
    {
        GameObject settings = Prefab("Prefab/View/NewViewSetting", "NewViewSetting");
        NewSettingView settingView = settings.AddComponent<NewSettingView>();
        // the pay row, which the view hides whole: its title and its switches
        GameObject payway = settingView.widgetPayway = Child(settings, "widgetPayway");
        settingView.labelPayway = Add<UILabel>(payway, "labelPayway");
        settingView.widgetAlipayOn = Button<LabelButtonWidget>(payway, "widgetAlipayOn");
        settingView.labelAlipayOff = Add<UILabel>(payway, "labelAlipayOff");
        settingView.widgetAlipayOff = Button<LabelButtonWidget>(payway, "widgetAlipayOff");
        settingView.labelAlipayOn = Add<UILabel>(payway, "labelAlipayOn");
        // Fill runs after the five pay fields are set by hand. The controller is added after the
        // view.
        Fill(settingView);
        settings.AddComponent<NewSettingController>();

        GameObject help = Prefab("Prefab/View/ViewHelp", "ViewHelp");
        Fill(help.AddComponent<HelpView>());
        help.AddComponent<HelpController>();

        Dialog<DialogCommonView, DialogCommonController>("DialogCommon");
        Dialog<DialogRateView, DialogRateController>("DialogRate");
        Dialog<DialogBuyWithCoinView, DialogBuyWithCoinController>("DialogBuyWithCoin");
        // Dialog returns the root, which lets the loading dialog also receive a tag. In Unity,
        // assigning a tag that is not in the project's tag list throws.
        Dialog<DialogLoadingView, DialogLoadingController>("DialogLoading").tag = "DialogLoading";

        GameObject input = Prefab("Prefab/Component/InputUserInfoCommon", "InputUserInfoCommon");
        input.AddComponent<UIPanel>();
        InputCommonView inputView = input.AddComponent<InputCommonView>();
        // InputRow gives back the row's "value" label and hands out the row object through the out
        // parameter. That is how each call sets two fields.
        inputView.inputNick = InputRow(input, "inputNickName", out inputView.inputNickName);
        inputView.inputName = InputRow(input, "inputRelName", out inputView.inputRelName);
        inputView.inputPhone = InputRow(input, "inputPhoneNumber", out inputView.inputPhoneNumber);
        Fill(inputView);
        // panMain is not assigned in this method, so it is read only after Fill(inputView).
        inputView.panMain.AddComponent<SwitchScaleWidget>();
        input.AddComponent<InputCommonController>();

        GameObject reward = Prefab("Prefab/Component/RewardToast", "RewardToast");
        reward.AddComponent<UIPanel>();
        Add<UILabel>(reward, "count");
        Add<UISprite>(reward, "icon");
        // Wire receives the close button's GameObject and the toast root together with the handler
        // name.
        Wire(Button<ImageButtonWidget>(reward, "btnClose").gameObject, reward, "Btn_CloseRewardToast");
        reward.AddComponent<RewardToastManager>();

        GameObject toast = Prefab("Prefab/Component/Toast", "Toast");
        toast.AddComponent<ToastWidget>().label = Add<UILabel>(toast, "label");

        GameObject music = Prefab("Prefab/Sound/SoundBackground", "SoundBackground");
        // Both sound objects get an AudioSource and an AlwayAudio. Only the music object gets a
        // TweenVolume.
        music.tag = "SoundBackground";
        music.AddComponent<AudioSource>();
        music.AddComponent<TweenVolume>();
        music.AddComponent<AlwayAudio>();
        GameObject effect = Prefab("Prefab/Sound/SoundEffect", "SoundEffect");
        effect.tag = "SoundEffect";
        effect.AddComponent<AudioSource>();
        effect.AddComponent<AlwayAudio>();

        GameObject avatar = Prefab("Prefab/Component/ItemAvatar", "ItemAvatar");
        avatar.AddComponent<ItemAvatarWidget>().avatar = Add<UISprite>(avatar, "avatar");
    }

    // A dialog under Prefab/Component: its panel, its view with the main board that scales in and out,
    // and its controller.
    static GameObject Dialog<V, C>(string name) where V : AbstractView where C : AbstractController
    {
        // Builds the dialog's path from its name, for example "DialogRate" becomes
        // Prefab/Component/DialogRate.
        GameObject root = Prefab("Prefab/Component/" + name, name);
        root.AddComponent<UIPanel>();
        V view = root.AddComponent<V>();
        Fill(view);
        // Reflection looks for a field named panMain on the concrete view type. If there is no
        // such field, or it holds null or something other than a GameObject, the ?. and as
        // operators yield null and no SwitchScaleWidget is added.
        GameObject main = view.GetType().GetField("panMain")?.GetValue(view) as GameObject;
        if (main != null) main.AddComponent<SwitchScaleWidget>();
        // The controller is added after the view has been filled.
        root.AddComponent<C>();
        return root;
    }

    // A row of the user-info dialog: its title, the value typed and the hint.
    static UILabel InputRow(GameObject parent, string name, out GameObject row)
    {
        // Each row gets three labels in a fixed order: title, value, hint. Only the value is
        // returned.
        row = Child(parent, name);
        Add<UILabel>(row, "title");
        UILabel value = Add<UILabel>(row, "value");
        Add<UILabel>(row, "hint");
        return value;
    }
}

/*
 * Drives MainScene's shared UI pieces through the game's own prefabs and checks the labels, saves,
 * callbacks and lifetimes they produce: the settings, common, rate, loading, buy and input
 * dialogs, help, the title bar, toasts, audio and the avatar drawer. Most tests call Begin, which
 * loads MainScene from cleared saves and resets the settings these screens read. Begin also
 * records where the log stood, so AssertNoException only judges lines written afterwards. The
 * view-framework tests instead start from Play.Fresh with objects they build themselves, and drive
 * Escape through the common controller's view stack with PressEscape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 3: the view framework, the common dialogs, settings, help, title bar, reward toast,
// audio, avatar and name, on the Player's own prefabs and MainScene.
[Collection("Game")]
public class CoreUiTests
{
    // ---- scene and prefab helpers ----

    // The log lines before the test's own steps (the start's) are not the test's.
    private static int logMark;

    // Every test starts in MainScene from empty PlayerPrefs, with the settings these screens read at
    // their first-launch values.
    private static void Begin()
    {
        // Saves are cleared before the scene loads, so the scene starts from a first launch.
        PlayerPrefs.DeleteAll();
        Play.ToMainScene();
        GameSettings.GravitySensorEnable = false;
        // Resets each setting after the scene has loaded, so every test sees the same coins, N2O,
        // switches and name no matter what the scene's start wrote.
        GameSettings.CountCoin = GameData.VAL_INIT_COIN;
        GameSettings.CountN2O = GameData.VAL_INIT_N2O;
        GameSettings.MusicSwitch = (int)GameSettings.SwitchEnum.ON;
        GameSettings.SoundSwitch = (int)GameSettings.SwitchEnum.ON;
        GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.DEFAULT;
        GameSettings.DriveView = (int)GameSettings.DriveViewEnum.DEFAULT;
        GameSettings.PayWay = (int)GameSettings.PayWayEnum.OFF;
        GameSettings.AvatarIndex = 0;
        GameSettings.HeroName = "simulator2";
        GameSettings.RealName = null;
        GameSettings.PhoneNumber = null;
        // Rebuilt after the settings reset, since the reset happens after the scene's start.
        ArchiveInfoManager.Init();
        NGUITools.soundVolume = 1f;
        // Marks where the log stands after loading, so start-up output is not charged to the test.
        logMark = Debug.Logs.Count;
    }

    private static GameObject PanelRoot()
    {
        return GameObject.FindGameObjectWithTag("PanelRoot");
    }

    // MainScene's common controller: its view stack, which Escape pops, holds the dialogs.
    private static AbstractController Host()
    {
        return SceneConstant.CommonController;
    }

    private static void Click(Component button)
    {
        Play.Click(button);
    }

    private static void PressEscape()
    {
        // Holds Escape for one frame, then releases it for another, so two calls in a row make two
        // separate presses.
        Input.SetKey(KeyCode.Escape, true);
        PlayerLoop.Frame();
        Input.SetKey(KeyCode.Escape, false);
        PlayerLoop.Frame();
    }

    private static void AssertNoException()
    {
        // Unlike the garage tests, only lines after logMark that begin with "Exception" count.
        Assert.DoesNotContain(Debug.Logs.Skip(logMark), line => line.StartsWith("Exception"));
    }

    // ---- settings ----

    [Fact]
    public void SettingsDialogKeepsEachSwitchAndClosesBack()
    {
        Begin();
        // Turned on before the dialog is made, so its gravity row starts in the off state that the
        // click below flips.
        GameSettings.GravitySensorEnable = true;
        AudioSource music = GameObject.FindGameObjectWithTag("SoundBackground").audio;
        Assert.True(music.isPlaying);
        int updates = 0;
        // The callback counts each time the settings are applied; it must fire once on Confirm and
        // not on the Escape later.
        AbstractController settings = NewSettingController.Create(go => updates++);
        PlayerLoop.Frame();

        NewSettingView view = settings.GetComponent<NewSettingView>();
        Assert.Equal(i18n.GetString(255), view.labelTitle.text);
        Assert.Equal(i18n.GetString(258), view.labelMusic.text);
        Assert.Equal(i18n.GetString(264), view.widgetMusicOn.label.text);
        Assert.True(view.widgetMusicOn.gameObject.activeSelf);
        Assert.False(view.widgetMusicOff.gameObject.activeSelf);
        Assert.True(view.widgetGravityOff.gameObject.activeSelf);
        // issue 17: the pay row is hidden, its switches with it
        Assert.False(view.widgetAlipayOff.gameObject.activeInHierarchy);

        // Clicking the shown "on" widget turns the switch off: MusicSwitch becomes 0, the music
        // stops, and the off widget takes its place.
        Click(view.widgetMusicOn);
        Assert.Equal(0, GameSettings.MusicSwitch);
        Assert.False(music.isPlaying);
        Assert.True(view.widgetMusicOff.gameObject.activeSelf);
        Click(view.widgetSoundOn);
        // Turning sound off drops NGUI's global sound volume to 0.
        Assert.Equal(0f, NGUITools.soundVolume);
        // Clicking these sets ControlWay to GRAVITY and DriveView to OVERLOOK, as checked in the
        // saves below.
        Click(view.widgetGravityOff);
        Click(view.widgetFirstSightOff);
        // Clicking music's off widget turns the music back on, so its save ends at 1 while sound's
        // ends at 0.
        Click(view.widgetMusicOff);
        Assert.True(music.isPlaying);

        Click(view.btnConfirm);
        // The dialog is destroyed within 30 frames, and the destroyed controller compares equal to
        // null.
        Assert.True(PlayerLoop.RunUntil(() => settings == null, 30));
        Assert.Equal(1, updates);

        // kept in PlayerPrefs, where GameSettings.LoadData reads them back
        Assert.Equal(1, PlayerPrefs.GetInt("music_switch"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound_switch"));
        Assert.Equal((int)GameSettings.ControlWayEnum.GRAVITY, PlayerPrefs.GetInt("control_way"));
        Assert.Equal((int)GameSettings.DriveViewEnum.OVERLOOK, PlayerPrefs.GetInt("drive_view"));
        Assert.Equal((int)GameSettings.ControlWayEnum.GRAVITY, GameSettings.ControlWay);

        // Escape on the screen below goes to the dialog's Back
        AbstractController host = Host();
        AbstractController again = NewSettingController.Create(go => updates++);
        // Pushed on the host's stack so that Escape reaches it; the Escape closes it without
        // calling the update callback.
        host.PushView(again);
        PlayerLoop.Frame();
        PressEscape();
        Assert.True(again == null);
        Assert.Equal(1, updates);
        AssertNoException();
    }

    // ---- common dialogs ----

    [Fact]
    public void ConfirmDialogCallsBackAndItsCancelClosesIt()
    {
        Begin();
        GameObject panelRoot = PanelRoot();
        AbstractController host = Host();
        int confirms = 0, cancels = 0;
        // The common dialog is given a title, content and separate confirm and cancel callbacks,
        // and is placed under the panel root's parent.
        DialogCommonController dialog = ComponentConstant.CreateDialog(null, host, "提示", "确定要退出吗？", go => confirms++, go => cancels++);
        PlayerLoop.Frame();

        DialogCommonView view = dialog.GetComponent<DialogCommonView>();
        Assert.Same(panelRoot.transform.parent, dialog.transform.parent);
        Assert.Equal("提示", view.title.text);
        Assert.Equal("确定要退出吗？", view.content.text);
        Assert.Equal(i18n.GetString(3), view.labelConfirm.text);
        Assert.Equal(i18n.GetString(4), view.labelCancel.text);

        // Confirm only calls back; ten frames later the dialog is still there, and only Cancel
        // closes it.
        Click(view.btnConfirm);
        Assert.Equal(1, confirms);
        PlayerLoop.Frames(10);
        Assert.True(dialog != null);

        Click(view.btnCancel);
        Assert.Equal(1, cancels);
        Assert.True(PlayerLoop.RunUntil(() => dialog == null, 30));
        AssertNoException();
    }

    [Fact]
    public void AlertClosesOnEscapeThroughItsCancel()
    {
        Begin();
        PanelRoot();
        AbstractController host = Host();
        int cancels = 0;
        // An alert has no confirm callback and hides its cancel button, but Escape still runs the
        // cancel callback.
        AbstractController alert = ComponentConstant.CreateAlert(null, host, "提示", "网络连接失败", null, go => cancels++);
        PlayerLoop.Frame();
        Assert.False(alert.GetComponent<DialogCommonView>().btnCancel.gameObject.activeSelf);

        PressEscape();
        Assert.Equal(1, cancels);
        Assert.True(PlayerLoop.RunUntil(() => alert == null, 30));
        // Once the alert is gone, a second Escape does not run the callback again.
        PressEscape();
        Assert.Equal(1, cancels);
        AssertNoException();
    }

    [Fact]
    public void RateDialogCallsBackAndClosesOnEitherButton()
    {
        Begin();
        PanelRoot();
        AbstractController host = Host();
        int rated = 0, later = 0;

        DialogRateController rate = ComponentConstant.CreateRateDialog(null, null, host, "喜欢就给个好评吧", go => rated++, go => later++);
        PlayerLoop.Frame();
        // Either rate button closes the dialog after calling only its own callback: confirm counts
        // as rated, close as later.
        Click(rate.GetComponent<DialogRateView>().btnConfirm);
        Assert.Equal(1, rated);
        Assert.True(PlayerLoop.RunUntil(() => rate == null, 30));

        DialogRateController again = ComponentConstant.CreateRateDialog(null, null, host, "喜欢就给个好评吧", go => rated++, go => later++);
        PlayerLoop.Frame();
        Click(again.GetComponent<DialogRateView>().btnClose);
        Assert.Equal(1, later);
        Assert.Equal(1, rated);
        Assert.True(PlayerLoop.RunUntil(() => again == null, 30));
    }

    [Fact]
    public void LoadingDialogIgnoresEscapeUntilClosed()
    {
        Begin();
        PanelRoot();
        AbstractController host = Host();

        DialogLoadingController loading = ComponentConstant.CreateDialogLoading(null, null, host, "正在提交...");
        PlayerLoop.Frame();
        Assert.Equal("正在提交...", loading.GetComponent<DialogLoadingView>().content.text);
        // Two separate Escape presses leave the loading dialog in place; only Close removes it,
        // one frame later.
        PressEscape();
        PressEscape();
        Assert.True(loading != null);

        loading.Close();
        PlayerLoop.Frame();
        Assert.True(loading == null);
    }

    [Fact]
    public void BuyWithCoinsDialogShowsTheMissingCoinsAndClosesAfterEachAnswer()
    {
        Begin();
        PanelRoot();
        AbstractController host = Host();
        // Passed as the coin pack the dialog offers when the coins fall short.
        ShopInfo suggest = ShopInfoData.datas[ShopInfoData.GOOD_COIN_1];
        int confirms = 0, cancels = 0;

        DialogBuyWithCoinController buy = ComponentConstant.CreateBuyDialog(null, null, host, "解锁赛车", 12000, suggest, go => confirms++, go => cancels++);
        PlayerLoop.Frame();
        DialogBuyWithCoinView view = buy.GetComponent<DialogBuyWithCoinView>();
        Assert.Equal("解锁赛车", view.title.text);
        // The player holds 10000 against a price of 12000, so the shortfall shown is 12000 − 10000
        // = 2000.
        Assert.Equal(string.Format(i18n.GetString(523), 10000), view.labelCurrentCoin.text);
        Assert.Equal(string.Format(i18n.GetString(524), 12000, 2000), view.labelLackCoin.text);
        Assert.Equal(i18n.GetString(5), view.btnConfirm.label.text);
        Assert.Equal(i18n.GetString(520), view.btnCancel.label.text);

        // Confirm calls back once and closes the dialog.
        Click(view.btnConfirm);
        Assert.Equal(1, confirms);
        Assert.True(PlayerLoop.RunUntil(() => buy == null, 30));

        // Escape is the cancel button
        DialogBuyWithCoinController again = ComponentConstant.CreateBuyDialog(null, null, host, "解锁赛车", 12000, suggest, go => confirms++, go => cancels++);
        PlayerLoop.Frame();
        // Escape on the second dialog is treated as its cancel: cancels reaches 1 and confirms
        // stays 1.
        PressEscape();
        Assert.Equal(1, cancels);
        Assert.Equal(1, confirms);
        Assert.True(PlayerLoop.RunUntil(() => again == null, 30));
        AssertNoException();
    }

    [Fact]
    public void UserInfoDialogRefusesABadNameOrPhoneAndKeepsValidOnes()
    {
        Begin();
        PanelRoot();
        AbstractController host = Host();
        string oldName = GameSettings.HeroName;
        int answers = 0, answeredType = -1;
        bool answeredOk = false;

        // The callback gets the dialog's type (3 here) and whether it was confirmed.
        InputCommonController input = ComponentConstant.CreateInputDialog(null, null, host, "领奖信息", "请填写领奖信息", "", "", "", true, true, true, false, 3,
            (go, type, ok) => { answers++; answeredType = type; answeredOk = ok; });
        PlayerLoop.Frame();
        InputCommonView view = input.GetComponent<InputCommonView>();
        // The nickname field starts with string 30.
        Assert.Equal(i18n.GetString(30), view.inputNick.text);

        // The nickname holds a blocked word and the phone starts with 12, so both fail while the
        // name passes.
        view.inputNick.text = "赌场车神";
        view.inputName.text = "张三";
        view.inputPhone.text = "12345678901";
        Click(view.btnConfirm);
        Assert.True(view.error.gameObject.activeSelf);
        Assert.Equal(i18n.GetString(212), view.error.text);
        // A check sprite appears by each failing field, the nickname and the phone, but not by the
        // name. String 212 shows as the error, nothing is saved, and the callback is not called.
        Assert.True(view.spriteNickCheck.gameObject.activeSelf);
        Assert.False(view.spriteNameCheck.gameObject.activeSelf);
        Assert.True(view.spritePhoneCheck.gameObject.activeSelf);
        Assert.Equal(0, answers);
        Assert.Equal(oldName, GameSettings.HeroName);

        view.inputNick.text = "车神小王";
        view.inputPhone.text = "13812345678";
        // With all three fields valid, Confirm saves the nickname, real name and phone, including
        // the phone's own save key, and calls back once with type 3 and true.
        Click(view.btnConfirm);
        Assert.False(view.error.gameObject.activeSelf);
        Assert.Equal("车神小王", GameSettings.HeroName);
        Assert.Equal("张三", GameSettings.RealName);
        Assert.Equal("13812345678", GameSettings.PhoneNumber);
        Assert.Equal("13812345678", PlayerPrefs.GetString("hero_phone_number"));
        Assert.Equal(1, answers);
        Assert.Equal(3, answeredType);
        Assert.True(answeredOk);
        Assert.True(PlayerLoop.RunUntil(() => input == null, 30));

        InputCommonController again = ComponentConstant.CreateInputDialog(null, null, host, "领奖信息", "请填写领奖信息", "", "", "", true, true, true, false, 3,
            (go, type, ok) => { answers++; answeredOk = ok; });
        PlayerLoop.Frame();
        // Closing without confirming still calls back, but with false.
        Click(again.GetComponent<InputCommonView>().btnClose);
        Assert.Equal(2, answers);
        Assert.False(answeredOk);
        Assert.True(PlayerLoop.RunUntil(() => again == null, 30));
    }

    [Fact]
    public void PhoneNumbersAreElevenDigitsBeginning13_15Or18()
    {
        Begin();
        GameObject go = new GameObject("input");
        // Deactivated before the component is added, so Unity runs none of the view's start-up
        // callbacks; only isPhoneNumber is used.
        go.SetActive(false);
        InputCommonView view = go.AddComponent<InputCommonView>();

        // Accepted numbers have exactly 11 digits and begin with 13, 15 or 18.
        Assert.True(view.isPhoneNumber("13812345678"));
        Assert.True(view.isPhoneNumber("15900000000"));
        Assert.True(view.isPhoneNumber("18611112222"));
        // Refused: a 12 prefix, ten digits, twelve digits, a leading 2, a letter, and a leading +
        // country code.
        Assert.False(view.isPhoneNumber("12812345678"));
        Assert.False(view.isPhoneNumber("1381234567"));
        Assert.False(view.isPhoneNumber("138123456789"));
        Assert.False(view.isPhoneNumber("23812345678"));
        Assert.False(view.isPhoneNumber("1381234567a"));
        Assert.False(view.isPhoneNumber("+8613812345678"));
    }

    [Fact]
    public void NicknamesHoldingABlockedWordAreRefused()
    {
        Begin();
        // Names are refused for containing a blocked word, whether in Chinese text or in Latin
        // letters.
        Assert.True(InvalidNames.isValidName("车神小王"));
        Assert.True(InvalidNames.isValidName("Racer01"));
        Assert.False(InvalidNames.isValidName("赌场车神"));
        Assert.False(InvalidNames.isValidName("毒品车王"));
        Assert.False(InvalidNames.isValidName("机枪手"));
        Assert.False(InvalidNames.isValidName("sexy"));
    }

    // ---- help ----

    [Fact]
    public void HelpShowsTheTenQuestionsAndClosesBackOnce()
    {
        Begin();
        int backs = 0;

        AbstractController help = HelpController.Create(go => backs++);
        PlayerLoop.Frame();
        HelpView view = help.GetComponent<HelpView>();
        Assert.Equal(i18n.GetString(349), view.labelTitle.text);
        // The help table has ten entries. Each question text must be non-empty and must appear in
        // the hint label followed by its answer, each ending in a newline.
        Assert.Equal(10, HelpInfoData.datas.Length);
        foreach (HelpInfo info in HelpInfoData.datas)
        {
            Assert.False(string.IsNullOrEmpty(i18n.GetString(info.TxtQuestionId)));
            Assert.Contains(i18n.GetString(info.TxtQuestionId) + "\n" + i18n.GetString(info.TxtAnswerId) + "\n", view.labelHint.text);
        }

        // Closing removes the help within 30 frames, and its back callback runs once, even five
        // frames later.
        Click(view.btnClose);
        Assert.True(PlayerLoop.RunUntil(() => help == null, 30));
        PlayerLoop.Frames(5);
        Assert.Equal(1, backs);
        AssertNoException();
    }

    // ---- title bar ----

    [Fact]
    public void TitleBarShowsCoinsN2OAvatarAndNameAndRefreshesAfterAReward()
    {
        Begin();
        GameSettings.AvatarIndex = 4;
        GameSettings.HeroName = "车神小王";
        GameObject panelRoot = PanelRoot();
        AbstractController host = Host();

        // Created under the panel root and looked up there as the prefab's clone.
        NewTitleBarInfoWidget.Create(panelRoot, host, null);
        PlayerLoop.Frame();
        NewTitleBarInfoWidget bar = panelRoot.transform.FindChild("TitleBarInfo(Clone)").GetComponent<NewTitleBarInfoWidget>();
        Assert.Same(panelRoot.transform, bar.transform.parent);
        // Shows the 10000 coins and the 5 N2O that Begin set, avatar 4 as the sprite "Avatar_4",
        // and the hero's name.
        Assert.Equal("10000", bar.btnCoin.label.text);
        Assert.Equal("5", bar.btnN2O.label.text);
        Assert.Equal("Avatar_4", bar._icon.spriteName);
        Assert.Equal("车神小王", bar._name.text);
        Assert.Equal(i18n.GetString(4), bar.labelCoinCancel.text);

        // the shops' panels start closed: a screen's Back reads a panel at its In offset as open
        UIAnchor n2oPanel = bar.panelN2OShop.GetComponent<UIAnchor>();
        UIAnchor coinPanel = bar.panelCoinShop.GetComponent<UIAnchor>();
        // Neither shop panel starts at its In offset, so a screen's Back does not treat it as
        // open.
        Assert.NotEqual(bar.panelN2OShop.positionOffSetIn, n2oPanel.pixelOffset);
        Assert.NotEqual(bar.panelCoinShop.positionOffSetIn, coinPanel.pixelOffset);

        // The N2O button opens the N2O shop; both close buttons then slide their panels to the Out
        // offset within 60 frames.
        Click(bar.btnN2O);
        Assert.True(bar.n20shop.N20Shop.activeSelf);
        Click(bar.btnCloseN2OShop);
        Click(bar.btnCloseCoinShop);
        Assert.True(PlayerLoop.RunUntil(() => n2oPanel.pixelOffset == bar.panelN2OShop.positionOffSetOut
            && coinPanel.pixelOffset == bar.panelCoinShop.positionOffSetOut, 60));

        GameSettings.AddCountCoin(500);
        GameSettings.AddCountN2O(3);
        // The labels change only when this static refresh is called: 10000 + 500 = 10500 coins and
        // 5 + 3 = 8 N2O.
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
        Assert.Equal("10500", bar.btnCoin.label.text);
        Assert.Equal("8", bar.btnN2O.label.text);
    }

    // ---- reward toast ----

    [Fact]
    public void RewardToastShowsTheIconAndCountThenCloses()
    {
        Begin();
        GameObject panelRoot = PanelRoot();
        AudioManager audio = AudioManager.instance;

        // Reward type 1 shows the N2O icon and type 0 the coin icon; the count is written as "x "
        // followed by the amount.
        RewardToastManager.RewardToast(1, 20);
        PlayerLoop.Frame();
        GameObject toast = GameObject.Find("RewardToast(Clone)");
        Assert.NotNull(toast);
        Assert.Same(panelRoot.transform, toast.transform.parent);
        Assert.Equal("x 20", toast.transform.FindChild("count").GetComponent<UILabel>().text);
        Assert.Equal("IconN2O", toast.transform.FindChild("icon").GetComponent<UISprite>().spriteName);
        // The first toast's panel gets depth 200, and the next one made gets 201.
        Assert.Equal(200, toast.GetComponent<UIPanel>().depth);
        // The reward plays the getGoods clip on the audio manager's first source.
        Assert.True(audio.source_1.isPlaying);
        Assert.Same(audio.getGoods, audio.source_1.clip);

        // The close button destroys the toast within one frame.
        Play.Click(toast.transform.FindChild("btnClose").gameObject);
        PlayerLoop.Frame();
        Assert.True(toast == null);

        RewardToastManager.RewardToast(0, 100);
        PlayerLoop.Frame();
        GameObject coins = GameObject.Find("RewardToast(Clone)");
        Assert.Equal("x 100", coins.transform.FindChild("count").GetComponent<UILabel>().text);
        Assert.Equal("IconCoin", coins.transform.FindChild("icon").GetComponent<UISprite>().spriteName);
        Assert.Equal(201, coins.GetComponent<UIPanel>().depth);
    }

    [Fact]
    public void ToastShowsItsMessageUnderThePanelRootThenGoes()
    {
        Begin();
        GameObject panelRoot = PanelRoot();

        string msg = string.Format(i18n.GetString(453), 100);
        // The one-argument overload puts the toast under the panel root.
        ToastWidget toast = ToastWidget.Toast(msg);
        Assert.Same(panelRoot.transform, toast.transform.parent);
        Assert.Equal(msg, toast.label.text);
        // The toast outlives ten frames and is gone within the following 120.
        PlayerLoop.Frames(10);
        Assert.True(toast != null);
        Assert.True(PlayerLoop.RunUntil(() => toast == null, 120));

        GameObject other = panelRoot.transform.parent.gameObject;
        // The overload with a parent places the toast under that object instead.
        ToastWidget second = ToastWidget.Toast(other, i18n.GetString(104));
        Assert.Same(other.transform, second.transform.parent);
        Assert.Equal(i18n.GetString(104), second.label.text);
    }

    // ---- audio ----

    [Fact]
    public void AudioFollowsTheMusicAndSoundSwitches()
    {
        Begin();
        // Forty frames are run before the music is checked as playing.
        PlayerLoop.Frames(40);
        AudioSource music = GameObject.FindGameObjectWithTag("SoundBackground").audio;
        AudioSource effect = GameObject.FindGameObjectWithTag("SoundEffect").audio;
        Assert.True(music.isPlaying);

        AudioClip click = Resources.Load<AudioClip>("Sound/click");
        AudioUtil.PlaySoundEffect(click);
        Assert.Same(click, effect.clip);
        Assert.True(effect.isPlaying);
        AudioUtil.StopSoundEffect();
        // With SoundSwitch at 0, PlaySoundEffect leaves the effect source silent.
        GameSettings.SoundSwitch = 0;
        AudioUtil.PlaySoundEffect(click);
        Assert.False(effect.isPlaying);

        AudioManager manager = AudioManager.instance;
        // The button click sound on source_2 follows the same switch: silent at 0, playing at 1.
        manager.PlayButtonOnClick();
        Assert.False(manager.source_2.isPlaying);
        GameSettings.SoundSwitch = 1;
        manager.PlayButtonOnClick();
        Assert.True(manager.source_2.isPlaying);

        // PlayBackgroundMusic reads MusicSwitch each time: at 0 the music stops, at 1 it plays
        // again.
        GameSettings.MusicSwitch = 0;
        AudioUtil.PlayBackgroundMusic();
        Assert.False(music.isPlaying);
        GameSettings.MusicSwitch = 1;
        AudioUtil.PlayBackgroundMusic();
        Assert.True(music.isPlaying);

        // the music and the effects stay across scenes, MainScene loaded again not making others
        PlayerLoop.LoadScene("MainScene");
        PlayerLoop.Frame();
        Assert.Same(music.gameObject, GameObject.FindGameObjectWithTag("SoundBackground"));
        Assert.True(music.isPlaying);
        Assert.NotNull(GameObject.FindGameObjectWithTag("SoundEffect"));
    }

    // ---- avatar and name ----

    [Fact]
    public void AvatarDrawerKeepsThePickedAvatarAndOnlyAValidNickname()
    {
        Begin();
        DrawerAvatar drawer = Object.FindObjectOfType<DrawerAvatar>();
        int updates = 0;
        // Counts the drawer's update callback, which picking an avatar must call.
        drawer.delupdate = go => updates++;
        PlayerLoop.Frame();

        ItemAvatarWidget[] items = drawer.container.GetComponentsInChildren<ItemAvatarWidget>();
        // The drawer lists ten avatars; the seventh is found by its sprite name, not by its
        // position.
        Assert.Equal(10, items.Length);
        ItemAvatarWidget seventh = System.Array.Find(items, i => i.avatar.spriteName == "Avatar_7");
        Assert.NotNull(seventh);
        Assert.Equal(GameSettings.HeroName, drawer.input.value);

        // Picking it saves index 7 and updates the drawer's own avatar sprite.
        Click(seventh);
        Assert.Equal(7, GameSettings.AvatarIndex);
        Assert.Equal(7, PlayerPrefs.GetInt("avatar_index"));
        Assert.Equal("Avatar_7", drawer.avatar.spriteName);
        Assert.True(updates > 0);

        string oldName = GameSettings.HeroName;
        drawer.input.value = "赌场车神";
        // Submitting a blocked name keeps the old name and puts it back in the field.
        drawer.input.Submit();
        Assert.Equal(oldName, GameSettings.HeroName);
        Assert.Equal(oldName, drawer.input.value);

        // NGUI colour tags are stripped, so only the plain text is kept as the name and saved.
        drawer.input.value = "[ff0000]车神小王[-]";
        drawer.input.Submit();
        Assert.Equal("车神小王", GameSettings.HeroName);
        Assert.Equal("车神小王", PlayerPrefs.GetString("hero_name"));
        Assert.Equal("车神小王", drawer.input.value);
    }

    // ---- view framework ----

    public class CountingController : AbstractController
    {
        /// <summary>
        /// Counts Back calls, so the tests can see which view Escape reached.
        /// </summary>
        public int backs;

        public override void Back(GameObject button)
        {
            backs++;
        }
    }

    private static CountingController View(string name)
    {
        // Each call makes a new GameObject with a CountingController; it joins no stack until
        // pushed.
        return new GameObject(name).AddComponent<CountingController>();
    }

    [Fact]
    public void EscapeBacksTheTopViewAndDropsItUnlessRetainedOrLast()
    {
        // Starts from an empty world instead of MainScene, so the log mark is reset here rather
        // than by Begin.
        Play.Fresh();
        logMark = Debug.Logs.Count;
        AbstractController host = new GameObject("Host").AddComponent<AbstractController>();
        CountingController first = View("first");
        CountingController second = View("second");
        CountingController kept = View("kept");
        // With nothing pushed yet, Escape has no view to back.
        PressEscape();

        host.PushView(first);
        host.PushView(second);
        // Escape backs the top view and drops it from the stack, so the next press reaches the
        // view below.
        PressEscape();
        Assert.Equal(1, second.backs);
        Assert.Equal(0, first.backs);
        PressEscape();
        Assert.Equal(1, second.backs);
        Assert.Equal(1, first.backs);
        // The last view left is backed on every press but never dropped, so first counts 2.
        PressEscape();
        Assert.Equal(2, first.backs);

        // A retained view stays on the stack after each Escape: kept counts two backs while first
        // is not reached.
        kept.Retain();
        host.PushView(kept);
        PressEscape();
        PressEscape();
        Assert.Equal(2, kept.backs);
        Assert.Equal(2, first.backs);

        // a destroyed view is passed over
        CountingController gone = View("gone");
        host.PushView(gone);
        // The pushed view is destroyed; Escape passes over it and backs kept, which is now 3.
        UnityEngine.Object.Destroy(gone.gameObject);
        PlayerLoop.Frame();
        PressEscape();
        Assert.Equal(3, kept.backs);

        // no Escape while a guide is shown
        GameObject guide = new GameObject("guide");
        // While any object tagged ViewGuide exists, Escape backs nothing.
        guide.tag = "ViewGuide";
        PressEscape();
        Assert.Equal(3, kept.backs);
        UnityEngine.Object.Destroy(guide);
        PlayerLoop.Frame();

        // every view gone: Escape does nothing
        UnityEngine.Object.Destroy(kept.gameObject);
        UnityEngine.Object.Destroy(first.gameObject);
        PlayerLoop.Frame();
        // With every view destroyed, Escape must do nothing and log no exception.
        PressEscape();
        AssertNoException();
    }

    [Fact]
    public void TheTopViewIsTheLastOneEnabled()
    {
        Play.Fresh();
        // ViewCount is a static count of live views, so the check is made against the value before
        // the test added any.
        int before = AbstractView.ViewCount;
        AbstractView lower = new GameObject("lower").AddComponent<AbstractView>();
        AbstractView upper = new GameObject("upper").AddComponent<AbstractView>();
        Assert.Equal(before + 2, AbstractView.ViewCount);
        Assert.Same(upper, AbstractView.GetTopView());

        // Hide(false) only deactivates the view, so the top falls to the last view still enabled;
        // reactivating upper makes it the top again.
        upper.Hide(false);
        Assert.Same(lower, AbstractView.GetTopView());
        upper.gameObject.SetActive(true);
        Assert.Same(upper, AbstractView.GetTopView());

        // Hide(true) destroys the view once the frame ends, which also lowers ViewCount by one.
        upper.Hide(true);
        PlayerLoop.Frame();
        Assert.Same(lower, AbstractView.GetTopView());
        Assert.Equal(before + 1, AbstractView.ViewCount);
    }

    [Fact]
    public void WidgetsAdaptToTheScreenAndSwitchTheirClick()
    {
        Play.Fresh();
        // With the screen set to 1440 × 720, the button built here has its x scaled by 1.125 (100
        // becomes 112.5), while y stays 50.
        Screen.width = 1440;
        Screen.height = 720;
        LabelButtonWidget button = null;
        PlayerLoop.Build(() =>
        {
            button = Prefabs.Button<LabelButtonWidget>(null, "button");
            button.transform.localPosition = new Vector3(100f, 50f, 0f);
        });
        Assert.Equal(112.5f, button.transform.localPosition.x, 3);
        Assert.Equal(50f, button.transform.localPosition.y, 3);

        int clicks = 0;
        button.SetDelegate(go => clicks++);
        Click(button);
        Assert.Equal(1, clicks);
        // Disabling clears the click handler, so a click does nothing until Enabled restores it;
        // the count then reaches 2.
        button.Disabled();
        Assert.False(button.IsEnable);
        Assert.Null(UIEventListener.Get(button.gameObject).onClick);
        button.Enabled();
        Click(button);
        Assert.Equal(2, clicks);

        // SetLabel takes a string id and shows i18n's text for it.
        button.SetLabel(255);
        Assert.Equal(i18n.GetString(255), button.label.text);
        Assert.Same(button.label.gameObject, button.GetObjLabel());
        button.SetLabelColor(new Color(1f, 0f, 0f));
        Assert.Equal(new Color(1f, 0f, 0f), button.label.color);
        // SetAlpha sets the background and the label to the same alpha.
        button.SetAlpha(0.5f);
        Assert.Equal(0.5f, button.imgBG.alpha, 3);
        Assert.Equal(0.5f, button.label.alpha, 3);

        button.Hide();
        Assert.False(button.gameObject.activeSelf);
        button.Show();
        Assert.True(button.gameObject.activeSelf);
    }

    [Fact]
    public void AnEasingMoveEndsOnItsDestination()
    {
        Play.Fresh();
        EasingDemo move = new GameObject("move").AddComponent<EasingDemo>();
        move.destination = new Vector3(10f, 5f, 0f);
        move.duration = 1f;
        // Forty frames are enough for the one-second move to finish exactly on its destination.
        PlayerLoop.Frames(40);
        Assert.Equal(new Vector3(10f, 5f, 0f), move.transform.position);
    }
}

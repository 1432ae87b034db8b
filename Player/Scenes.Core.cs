// MainScene's common objects: the audio (the music and effect objects that stay across scenes), the
// main menu's gift buttons and the avatar drawer.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Fills MainScene's UI root; BuildMainScene calls it after the panel and camera exist, and the
    /// menu and drawer hang directly under uiRoot.
    /// </summary>
    static void BuildCommon(GameObject uiRoot)
    {
        // The audio object is a root object of its own, outside the UI root.
        AudioControl audio = new GameObject("AudioControl").AddComponent<AudioControl>();
        audio.soundBackgroundPrefab = Resources.Load<GameObject>("Prefab/Sound/SoundBackground");
        audio.soundEffectPrefab = Resources.Load<GameObject>("Prefab/Sound/SoundEffect");

        MainView menu = Prefabs.Child(uiRoot, "MainView").AddComponent<MainView>();
        // Both gift buttons are made under the menu's object, so they are children of MainView.
        menu.btnGiftFirst = Prefabs.Button<LabelButtonWidget>(menu.gameObject, "btnGiftFirst");
        menu.btnGiftSecond = Prefabs.Button<LabelButtonWidget>(menu.gameObject, "btnGiftSecond");

        DrawerAvatar drawer = Prefabs.Child(uiRoot, "DrawerAvatar").AddComponent<DrawerAvatar>();
        drawer.container = Prefabs.Child(drawer.gameObject, "container");
        drawer.avatar = Prefabs.Add<UISprite>(drawer.gameObject, "avatar");
        drawer.btnClose = Prefabs.Button<ImageButtonWidget>(drawer.gameObject, "btnClose");
        drawer.input = Prefabs.Add<UIInput>(drawer.gameObject, "input");
        drawer.input.label = Prefabs.Add<UILabel>(drawer.input.gameObject, "label");
        // The input's events go to the drawer's own object, where the DrawerAvatar component sits.
        drawer.input.eventReceiver = drawer.gameObject;
    }
}

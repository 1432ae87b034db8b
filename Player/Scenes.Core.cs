// MainScene's common objects: the audio (the music and effect objects that stay across scenes, the
// menu sounds), the gift packs' manager, the main menu's gift buttons and the avatar drawer.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    static void BuildCommon(GameObject uiRoot)
    {
        AudioControl audio = new GameObject("AudioControl").AddComponent<AudioControl>();
        audio.soundBackgroundPrefab = Resources.Load<GameObject>("Prefab/Sound/SoundBackground");
        audio.soundEffectPrefab = Resources.Load<GameObject>("Prefab/Sound/SoundEffect");

        GameObject sounds = new GameObject("AudioManager");
        AudioManager manager = sounds.AddComponent<AudioManager>();
        manager.source_1 = sounds.AddComponent<AudioSource>();
        manager.source_2 = sounds.AddComponent<AudioSource>();
        manager.source_3 = sounds.AddComponent<AudioSource>();
        foreach (FieldInfo f in typeof(AudioManager).GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(manager, Resources.Load<AudioClip>("Sound/" + f.Name));
        }

        GiftShowManager gifts = new GameObject("GiftShowManager").AddComponent<GiftShowManager>();
        gifts.gift1 = Resources.Load<GameObject>("Prefab/Component/gift1");
        gifts.gift2 = Resources.Load<GameObject>("Prefab/Component/gift2");
        gifts.gift3 = Resources.Load<GameObject>("Prefab/Component/gift3");
        gifts.gift_More_1 = new int[] { 3, 5000, 5 };
        gifts.gift_More_2 = new int[] { 5, 8000, 8 };
        gifts.gift_More_3 = new int[] { 9, 10000, 10 };

        MainView menu = Prefabs.Child(uiRoot, "MainView").AddComponent<MainView>();
        menu.btnGiftFirst = Prefabs.Button<LabelButtonWidget>(menu.gameObject, "btnGiftFirst");
        menu.btnGiftSecond = Prefabs.Button<LabelButtonWidget>(menu.gameObject, "btnGiftSecond");

        DrawerAvatar drawer = Prefabs.Child(uiRoot, "DrawerAvatar").AddComponent<DrawerAvatar>();
        drawer.container = Prefabs.Child(drawer.gameObject, "container");
        drawer.avatar = Prefabs.Add<UISprite>(drawer.gameObject, "avatar");
        drawer.btnClose = Prefabs.Button<ImageButtonWidget>(drawer.gameObject, "btnClose");
        drawer.input = Prefabs.Add<UIInput>(drawer.gameObject, "input");
        drawer.input.label = Prefabs.Add<UILabel>(drawer.input.gameObject, "label");
        drawer.input.eventReceiver = drawer.gameObject;
    }
}

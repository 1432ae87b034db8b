// The garage's part of MainScene: the player of the garage's sounds (button clicks, an unlocked car),
// which every garage button calls; it stands here only while no other scene part brings one.
using UnityEngine;

public static partial class Scenes
{
    static partial void BuildCarShow(CarShowWidget widget)
    {
        if (AudioManager.instance != null) return;
        GameObject go = new GameObject("AudioManager");
        AudioManager audio = go.AddComponent<AudioManager>();
        audio.source_1 = go.AddComponent<AudioSource>();
        audio.source_2 = go.AddComponent<AudioSource>();
        audio.source_3 = go.AddComponent<AudioSource>();
    }
}

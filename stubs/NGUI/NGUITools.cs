// Stands in for the NGUI plug-in: its static helpers (NGUITools, NGUIText) and RealTime, the
// unscaled clock that NGUI's tweens and the game use.
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
    // The game's sound switch: 0 mutes every sound played through PlaySound.
    public static float soundVolume = 1f;

    static GameObject mSoundObject;

    public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }
    public static AudioSource PlaySound(AudioClip clip, float volume) { return PlaySound(clip, volume, 1f); }

    // Plays nothing: the returned AudioSource keeps the clip, volume and pitch it was given.
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        volume *= soundVolume;
        if (clip == null || volume <= 0.01f) return null;
        if (mSoundObject == null)
        {
            mSoundObject = new GameObject("NGUI Sound");
            Object.DontDestroyOnLoad(mSoundObject);
        }
        AudioSource source = mSoundObject.GetComponent<AudioSource>();
        if (source == null) source = mSoundObject.AddComponent<AudioSource>();
        source.pitch = pitch;
        source.PlayOneShot(clip, volume);
        return source;
    }

    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(go, parent);
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        Attach(go, parent);
        return go;
    }

    static void Attach(GameObject go, GameObject parent)
    {
        if (go == null || parent == null) return;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    public static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
            depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }

    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = CalculateNextDepth(go);
        GameObject child = AddChild(go);
        child.name = typeof(T).Name;
        T widget = child.AddComponent<T>();
        widget.width = 100;
        widget.height = 100;
        widget.depth = depth;
        return widget;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        UISpriteData sp = atlas != null ? atlas.GetSprite(spriteName) : null;
        UISprite sprite = AddWidget<UISprite>(go);
        sprite.type = (sp == null || !sp.hasBorder) ? UISprite.Type.Simple : UISprite.Type.Sliced;
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    // Destroys at the end of the frame, as Object.Destroy does, but takes a GameObject out of its
    // parent at once so that the parent's children no longer count it.
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}

public static class NGUIText
{
    static readonly Regex symbols = new Regex(
        @"\[(-|[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|/?[bisuc]|/?sub|/?sup|/url|url=[^\]]*)\]");

    // Removes NGUI's colour and style codes ([RRGGBB], [RRGGBBAA], [-], [b], [/b], [i], [u], [s],
    // [sub], [sup], [c], [url=...], [/url]) from the text.
    public static string StripSymbols(string text)
    {
        return text == null ? null : symbols.Replace(text, "");
    }
}

// Time that ignores Time.timeScale: the engine's real time since startup and the real length of the frame.
public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

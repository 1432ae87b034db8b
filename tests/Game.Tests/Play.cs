using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Starts the game as the Player does, on the Player's own prefabs and scenes, and plays the user's
// part: clicks as NGUI's camera sends them.
public static class Play
{
    // An empty scene set with the game's prefabs and scenes registered and empty PlayerPrefs.
    public static void Fresh()
    {
        NewProcess();
        PlayerPrefs.DeleteAll();
        MeldaLioSdk.NativeSdks.Install();
        Prefabs.Register();
        Scenes.Register();
    }

    // From the Preload scene to MainScene, as the Player starts, and frames until its first screen shows;
    // then the given screen of MainScene (1 garage, 2 exam, 3 award rank), as a race's end shows it.
    public static void ToMainScene(int screen = 0)
    {
        // StartWatching leaves isAwardRank set. Both values are cleared so that MainScene doesn't
        // open as it would after a race or a watched record.
        SceneConstant.SceneLast = -1;
        SceneConstant.isAwardRank = false;
        NewProcess();
        PreloadScene.Build();
        Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "MainScene", 300));
        PlayerLoop.Frames(3);
        if (screen == 0) return;
        SceneConstant.ShowCommonScene(screen);
        PlayerLoop.Frames(3);
    }

    // No scene, the settings not loaded, MainScene to open on its first screen, the daily sign-in not yet
    // considered, and no server request waiting for its answer (the one callback slot is static: a
    // request cut off by the reset would hold every later one).
    private static void NewProcess()
    {
        PlayerLoop.Reset();
        GameSettings.isLoaded = false;
        typeof(OnlineController).GetField("currentRequestCallback", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(OnlineController).GetField("queueCallback", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(SceneConstant).GetField("indexOnLoad", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        typeof(LevelInfoController).GetField("isSignInChecked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    public static void Click(Component button)
    {
        Click(button.gameObject);
    }

    public static void Click(GameObject go)
    {
        UIEventListener listener = UIEventListener.Get(go);
        // UIEventListener.Get adds a listener when the object has none. A button with no click
        // handler therefore fails here, not with a NullReferenceException.
        Assert.NotNull(listener.onClick);
        listener.onClick(go);
    }

    // Fails with the exceptions that the game logged, if any.
    public static void NoExceptions()
    {
        // Only lines that begin with "Exception" count. Other errors in the log don't fail the
        // test.
        string[] exceptions = Debug.Logs.Where(l => l.StartsWith("Exception")).ToArray();
        if (exceptions.Length > 0) Assert.Fail(string.Join("\n", exceptions));
    }
}

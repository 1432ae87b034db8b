// The start: plays the Unity player's part. It builds the Preload scene, runs frames until the load of
// MainScene that the scene starts has ended, and prints what the screen shows and what the game logs.
using System;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        Debug.Logged += (type, message) => Console.WriteLine("[" + type + "] " + message);
        GameServer.OnlineServer server = GameServer.OnlineServer.StartNew();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);

        PreloadView view = PreloadScene.Build();
        string shown = null;
        bool loaded = PlayerLoop.RunUntil(() =>
        {
            string progress = view.labelProgress.text;
            if (progress != shown && !string.IsNullOrEmpty(progress))
            {
                shown = progress;
                Console.WriteLine("screen: " + view.labelLoading.text + " " + progress);
            }
            return Application.loadedLevelName == "MainScene";
        }, 600);

        Console.WriteLine("scene: " + (loaded ? Application.loadedLevelName : "MainScene not loaded"));
        if (loaded) PrintLevelMap();
        if (loaded) PrintSignIn();
        Console.WriteLine("coins: " + GameSettings.CountCoin);
        Console.WriteLine("N2O: " + GameSettings.CountN2O);
        Console.WriteLine("first launch: " + GameSettings.FirstLaunchTime);
        Console.WriteLine("hero: " + GameSettings.HeroName);
        Console.WriteLine("saved in: " + Application.persistentDataPath);
        return loaded ? 0 : 1;
    }

    // The first screen, the level map: the chapter shown (GameSettings.IndexLevelPage), its title and
    // its levels as their widgets show them.
    static void PrintLevelMap()
    {
        ItemChapterWidget chapter = null;
        PlayerLoop.RunUntil(() =>
        {
            LevelView map = LevelInfoController.instance != null ? LevelInfoController.instance.GetComponent<LevelView>() : null;
            if (map == null || !map.gameObject.activeInHierarchy) return false;
            chapter = Array.Find(map.GetComponentsInChildren<ItemChapterWidget>(true), c => c.ChapterInfo.Id == GameSettings.IndexLevelPage);
            return chapter != null && chapter.NewItemLevelList.Count > 0;
        }, 120);
        if (chapter == null || chapter.NewItemLevelList.Count == 0)
        {
            Console.WriteLine("screen: level map not shown");
            return;
        }
        Console.WriteLine("screen: level map (" + LevelInfoController.instance.name + ")");
        Console.WriteLine("chapter: " + chapter.labelTitle.text);
        foreach (NewItemLevelWidget level in chapter.NewItemLevelList)
        {
            Console.WriteLine("  " + level.labelIndex.text + " " + level.labelTrack.text + " / " + level.labelMode.text
                + (level.imgLock.activeSelf ? " (locked)" : ""));
        }
    }

    // The daily sign-in, when the start opens it over the level map: the day to sign and its reward.
    static void PrintSignIn()
    {
        SignInView signIn = UnityEngine.Object.FindObjectOfType<SignInView>();
        if (signIn == null) return;
        DailyInfo day = DailyInfoData.datas[signIn.doubleCount];
        int count = (int)(day.GoodCount * WealthLevelData.datas[WealthManager.GetWealthLevel()].multiples);
        Console.WriteLine("screen: daily sign-in, day " + (day.Id + 1) + ": " + count
            + (day.GoodType.Id == TypeInfoData.TYPE_COIN ? " coins" : " N2O"));
    }
}

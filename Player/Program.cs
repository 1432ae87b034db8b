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
        Console.WriteLine("coins: " + GameSettings.CountCoin);
        Console.WriteLine("N2O: " + GameSettings.CountN2O);
        Console.WriteLine("first launch: " + GameSettings.FirstLaunchTime);
        Console.WriteLine("hero: " + GameSettings.HeroName);
        Console.WriteLine("saved in: " + Application.persistentDataPath);
        return loaded ? 0 : 1;
    }
}

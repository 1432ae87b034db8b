// The race tracks: one scene for each TrackInfo.ModelName, holding the race resource (the prefabs
// of the race manager, camera and sound) and its raceway, a plain loop of sections round a
// rectangle with rounded corners, and the replay cameras' manager. No art.
using UnityEngine;

public static partial class Scenes
{
    // The loop: a rectangle of WIDTH x DEPTH metres, corners of CORNER metres in two sections each.
    const float WIDTH = 200f, DEPTH = 200f, CORNER = 50f;

    static partial void RegisterTracks()
    {
        foreach (TrackInfo track in TrackInfoData.datas) Application.RegisterScene(track.ModelName, BuildTrack);
    }

    static void BuildTrack()
    {
        GameObject root = new GameObject("RaceResource");
        RaceResource res = root.AddComponent<RaceResource>();
        res.raceManager = Resources.Load(Prefabs.RaceManagerPath) as GameObject;
        res.raceCamera = Resources.Load(Prefabs.RaceCameraPath) as GameObject;
        res.raceSound = Resources.Load(Prefabs.RaceSoundPath) as GameObject;
        res.roadDirMaterital = new[] { new Material((Shader)null) };
        res.envSounds = new AudioSource[0];
        res.leftOffset = 0f;
        res.rightOffset = WIDTH;
        res.topOffset = DEPTH;

        GameObject way = Prefabs.Child(root, "RaceWay");
        res.raceway = way.AddComponent<WMRaceWay>();
        float diagonal = CORNER * (1f - Mathf.Sqrt(0.5f));
        // the start in the middle of the left side, heading +z, turning right at each corner
        float[,] points =
        {
            { 0, DEPTH / 2, 0 }, { 0, DEPTH - CORNER, 45 }, { diagonal, DEPTH - diagonal, 45 },
            { CORNER, DEPTH, 0 }, { WIDTH - CORNER, DEPTH, 45 }, { WIDTH - diagonal, DEPTH - diagonal, 45 },
            { WIDTH, DEPTH - CORNER, 0 }, { WIDTH, CORNER, 45 }, { WIDTH - diagonal, diagonal, 45 },
            { WIDTH - CORNER, 0, 0 }, { CORNER, 0, 45 }, { diagonal, diagonal, 45 },
            { 0, CORNER, 0 },
        };
        int count = points.GetLength(0);
        for (int i = 0; i < count; i++)
        {
            WMSection section = Prefabs.Add<WMSection>(way, "Section" + i);
            section.driftAngle = (int)points[i, 2];
            Vector3 from = new Vector3(points[i, 0], 0, points[i, 1]);
            Vector3 to = new Vector3(points[(i + 1) % count, 0], 0, points[(i + 1) % count, 1]);
            section.transform.position = from;
            section.transform.rotation = Quaternion.LookRotation(to - from);
        }

        Prefabs.Add<EnvCameraManager>(root, "EnvCameras").envCameras = new EnvCamera[0];
    }
}

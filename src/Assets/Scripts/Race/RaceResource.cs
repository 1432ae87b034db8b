using UnityEngine;

/// <summary>
/// Holds the per-race scene resources and, in Start, spawns the camera, sound and manager prefabs
/// at this object's transform.
/// </summary>
public class RaceResource : MonoBehaviour
{
    private static string[] backgroundMusics = new string[]{"Sounds/race_music1_bgm", "Sounds/race_music3_bgm","Sounds/race_music5_bgm"};

    public Texture mapTexture;

    /// <summary>
    /// The race manager prefab.
    /// </summary>
    public GameObject raceManager;

    /// <summary>
    /// The race camera prefab.
    /// </summary>
    public GameObject raceCamera;

    /// <summary>
    /// The race sound prefab.
    /// </summary>
    public GameObject raceSound;

    // Sounds

    /// <summary>
    /// The race music.
    /// </summary>
    public AudioClip music;

    /// <summary>
    /// The race environment sounds.
    /// </summary>
    public AudioSource[] envSounds;

    public Material[] roadDirMaterital;

    /// <summary>
    /// Gets the BGM for race.
    /// </summary>
    /// <value>The background music.</value>
    public AudioClip BackgroundMusic { get { return music; } }

    
    public GameObject soundManager;

    /// <summary>
    /// Whether enable race farClipping in fastest quality or not.
    /// </summary>
    public bool farClippingFastest = false;

    /// <summary>
    /// Race farClipping, normal quality.
    /// </summary>
    public float[] cameraFarClippings;
    /// <summary>
    /// The raceway.
    /// </summary>
    public WMRaceWay raceway;

    /// <summary>
    /// The whole map's offset.
    /// </summary>
    public float topOffset = 733f;
    public float leftOffset = 790f;
    public float rightOffset = 367f;

    public bool couldRemoveLightmaps = true;

    private void Awake()
    {
        LoadingController.ClearAtlas();
        for (int i = 0; i < roadDirMaterital.Length; i++)
        {
            // Reverse levels get -1 and all others 1. These materials are shared, so every
            // renderer using them sees the same sign, and RaceManager.levelConfig must already be
            // set when this Awake runs.
            roadDirMaterital[i].SetFloat("_Reverse", RaceManager.levelConfig.direction == RaceConst.RoadDirection.Reverse ? -1 : 1);
        }
    }

    // Use this for initialization
    private void Start()
    {
        GameObject camera = GameObject.Instantiate(raceCamera, base.transform.position, base.transform.rotation) as GameObject;
        GameObject sound = GameObject.Instantiate(raceSound, base.transform.position, base.transform.rotation) as GameObject;
        // The instance has no parent, so this moves it to the world origin, not to this object's
        // position.
        sound.transform.localPosition = Vector3.zero;
        SoundController soundController = sound.GetComponent<SoundController>();
        this.soundManager = sound;

        GameObject manager = GameObject.Instantiate(raceManager, base.transform.position, base.transform.rotation) as GameObject;
        RaceManager mgr = manager.GetComponent<RaceManager>();

        // The sound instance is created first, so its SoundController can be handed to the manager
        // here.
        mgr.Setup(this, soundController);



    }

    /// <summary>
    /// Raises the new lap event.
    /// </summary>
    public void NewLap()
    {
    }

    /// <summary>
    /// Raises the reset event.
    /// </summary>
    public void Reset()
    {
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    private void OnDestroy()
    {

    }
}

/*
 * Plays all race audio from one object. Awake creates five AudioSources and finds or adds the
 * engine sound controller. Start and Update keep the engine sound on the current player car, which
 * can change during playback. Both music sources fade toward a shared target volume every frame.
 * Music plays only when the music switch is on, and the other sounds only when the sound switch is
 * on. Pause and resume flags remember what this class paused itself.
 */
using UnityEngine;

/// <summary>
/// 比赛的声音管理：背景音乐、回放音乐、环境音、道具音效、倒计时音效和引擎声。
/// 音乐受设置中的音乐开关控制，其它声音受音效开关控制。
/// </summary>
public class SoundController : MonoBehaviour
{
    /// <summary>
    /// 背景音量渐变的速度（每秒）
    /// </summary>
    private const float VOLUME_FADE_SPEED = 1f;

    /// <summary>
    /// 道具音效
    /// </summary>
    public enum SoundType
    {
        AUDIO_READYGO,
        AUDIO_ADDTIME,
        AUIDO_OUT
    }

    /// <summary>
    /// 背景音乐音量
    /// </summary>
    public float backgroundVolume = 0.8f;


    /// <summary>
    /// 回放时的音乐
    /// </summary>
    public AudioClip playBackMusic;

    /// <summary>
    /// 道具音效，按 SoundType 取
    /// </summary>
    public AudioClip[] toolSounds;

    /// <summary>
    /// 计时赛最后10秒的倒计时音效
    /// </summary>
    public AudioClip countDown10S;

    /// <summary>
    /// 暂停后继续比赛的倒数音效
    /// </summary>
    public AudioClip resumeSound;

    /// <summary>
    /// 引擎声
    /// </summary>
    [HideInInspector]
    public EngineSoundController engineSound;

    /// <summary>
    /// All five sources are added to this GameObject. Background, playback and countdown loop; tool
    /// and resume sounds play once.
    /// </summary>
    private AudioSource backgroundAudio;
    private AudioSource playBackAudio;
    private AudioSource toolAudio;
    private AudioSource countDownAudio;
    private AudioSource resumeAudio;

    /// <summary>
    /// targetVolume is shared, so SetBackgroundMusicVol fades both the background and the playback
    /// music.
    /// </summary>
    private float targetVolume;
    /// <summary>
    /// These flags record that this class paused the source, so Resume restarts only music it
    /// paused, not music that was stopped.
    /// </summary>
    private bool backgroundPaused;
    private bool playBackPaused;
    private WMCar watchCar;

    void Awake()
    {
        backgroundAudio = CreateAudio(true);
        playBackAudio = CreateAudio(true);
        toolAudio = CreateAudio(false);
        countDownAudio = CreateAudio(true);
        resumeAudio = CreateAudio(false);
        targetVolume = backgroundVolume;

        // If no engine controller exists in the children, one is added with an empty clip array of
        // EAUDIO_COUNT entries, so index lookups by engine sound type stay in range.
        engineSound = GetComponentInChildren<EngineSoundController>();
        if (engineSound == null)
        {
            engineSound = gameObject.AddComponent<EngineSoundController>();
            engineSound.engineSounds = new AudioClip[(int)EngineSoundController.EngineSoundType.EAUDIO_COUNT];
        }
    }

    void Start()
    {
        RaceManager mgr = RaceManager.instance;
        watchCar = mgr.racer;
        engineSound.Init(mgr.Resource, watchCar);
        // The engine sound is enabled according to the sound switch as it is at Start.
        engineSound.enabled = SoundOn;
    }

    void Update()
    {
        // 回放时车辆会重新创建，引擎声跟随新的主角车
        RaceManager mgr = RaceManager.instance;
        // Comparing references catches a car that has been recreated during playback, and moves
        // the engine sound onto it.
        if (mgr != null && mgr.racer != null && mgr.racer != watchCar)
        {
            watchCar = mgr.racer;
            engineSound.SetWatchCar(watchCar);
        }

        // 背景音量渐变
        float step = VOLUME_FADE_SPEED * RealTime.deltaTime;
        // With a speed of 1 per second, a fade from 0 to 0.8 takes about 0.8 s of
        // RealTime.deltaTime.
        backgroundAudio.volume = FadeVolume(backgroundAudio.volume, step);
        playBackAudio.volume = FadeVolume(playBackAudio.volume, step);
    }

    private float FadeVolume(float volume, float step)
    {
        // Each step is clamped at the target, so the volume never overshoots and then oscillates
        // around it.
        if (volume < targetVolume)
            return Mathf.Min(volume + step, targetVolume);
        return Mathf.Max(volume - step, targetVolume);
    }

    private AudioSource CreateAudio(bool loop)
    {
        AudioSource audio = gameObject.AddComponent<AudioSource>();
        audio.loop = loop;
        audio.playOnAwake = false;
        return audio;
    }

    private static bool MusicOn
    {
        get { return GameSettings.MusicSwitch != 0; }
    }

    private static bool SoundOn
    {
        get { return GameSettings.SoundSwitch != 0; }
    }

    private static RaceResource Res
    {
        get { return RaceManager.instance != null ? RaceManager.instance.Resource : null; }
    }

    #region 背景音乐

    /// <summary>
    /// 播放背景音乐，从静音渐入到 SetBackgroundMusicVol 设定的音量
    /// </summary>
    /// <param name="restart">true 从头播放</param>
    public void PlayBackgroundMusic(bool restart)
    {
        if (!MusicOn)
            return;
        // The clip is refreshed from the race resources when they exist; otherwise the clip
        // already assigned is kept.
        if (Res != null)
            backgroundAudio.clip = Res.BackgroundMusic;
        if (restart || !backgroundAudio.isPlaying)
        {
            // Stop clears the paused flag. Setting the volume to 0 makes Update fade the music in
            // toward targetVolume.
            StopBackgroundMusic();
            backgroundAudio.volume = 0;
            backgroundAudio.Play();
        }
    }

    public void PauseBackgroundMusic()
    {
        if (backgroundAudio.isPlaying)
        {
            backgroundAudio.Pause();
            backgroundPaused = true;
        }
    }

    /// <summary>
    /// 继续播放暂停了的背景音乐
    /// </summary>
    public void ResumeBackgroundMusic()
    {
        // Playback resumes only if PauseBackgroundMusic paused it and music is still on. The flag
        // is cleared either way, so a second resume does nothing.
        if (backgroundPaused && MusicOn)
            backgroundAudio.Play();
        backgroundPaused = false;
    }

    public void StopBackgroundMusic()
    {
        backgroundAudio.Stop();
        backgroundPaused = false;
    }

    /// <summary>
    /// 设定背景音乐（和回放音乐）的音量，渐变过去
    /// </summary>
    public void SetBackgroundMusicVol(float vol)
    {
        targetVolume = vol;
    }

    #endregion

    #region 回放音乐

    public void PlayPlayBackMusic(bool restart)
    {
        if (!MusicOn)
            return;
        // If no playback clip is assigned, the track's background music is used. If race resources
        // are also missing, the clip becomes null.
        playBackAudio.clip = playBackMusic != null ? playBackMusic : (Res != null ? Res.BackgroundMusic : null);
        if (restart || !playBackAudio.isPlaying)
        {
            StopPlayBackMusic();
            playBackAudio.volume = 0;
            playBackAudio.Play();
        }
    }

    public void PausePlayBackMusic()
    {
        if (playBackAudio.isPlaying)
        {
            playBackAudio.Pause();
            playBackPaused = true;
        }
    }

    /// <summary>
    /// 继续播放暂停了的回放音乐
    /// </summary>
    public void ResumePlayBackMusic()
    {
        if (playBackPaused && MusicOn)
            playBackAudio.Play();
        playBackPaused = false;
    }

    public void StopPlayBackMusic()
    {
        playBackAudio.Stop();
        playBackPaused = false;
    }

    #endregion

    #region 音效

    /// <summary>
    /// 播放赛道的环境音
    /// </summary>
    public void PlayEnvSounds()
    {
        if (!SoundOn || Res == null || Res.envSounds == null)
            return;
        for (int i = 0; i < Res.envSounds.Length; i++)
        {
            // Environment sounds are forced to loop, so they keep playing for the whole race.
            Res.envSounds[i].loop = true;
            Res.envSounds[i].Play();
        }
    }

    public void PlayToolSound(SoundType type)
    {
        // The type is used as an array index, so types beyond the assigned clips are ignored.
        if (!SoundOn || toolSounds == null || (int)type >= toolSounds.Length)
            return;
        toolAudio.clip = toolSounds[(int)type];
        toolAudio.Play();
    }

    public void StopToolSound()
    {
        toolAudio.Stop();
    }

    public void Play10SCountDown()
    {
        if (!SoundOn)
            return;
        countDownAudio.clip = countDown10S;
        countDownAudio.Play();
    }

    public void Pause10SCountDown()
    {
        countDownAudio.Pause();
    }

    public void Stop10SCountDown()
    {
        countDownAudio.Stop();
    }

    public void PlayResumeSound()
    {
        if (!SoundOn)
            return;
        resumeAudio.clip = resumeSound;
        resumeAudio.Play();
    }

    public void StopResumeSound()
    {
        resumeAudio.Stop();
    }

    #endregion

    /// <summary>
    /// 游戏暂停（时间停止）：引擎声和环境音暂停
    /// </summary>
    public void OnPauseGame()
    {
        // Pausing runs regardless of the sound switch, while OnResumeGame resumes only when sound
        // is on.
        engineSound.Pause();
        if (Res != null && Res.envSounds != null)
        {
            for (int i = 0; i < Res.envSounds.Length; i++)
                Res.envSounds[i].Pause();
        }
    }

    /// <summary>
    /// 游戏继续：引擎声和环境音继续
    /// </summary>
    public void OnResumeGame()
    {
        // With sound off, nothing is resumed, so engine and environment sounds stay paused.
        if (!SoundOn)
            return;
        engineSound.Play();
        PlayEnvSounds();
    }

    /// <summary>
    /// 停止所有音效（背景音乐除外，结算时还要继续播放）
    /// </summary>
    public void StopAll()
    {
        // Music sources are left alone here.
        engineSound.Stop();
        StopToolSound();
        Stop10SCountDown();
        StopResumeSound();
        if (Res != null && Res.envSounds != null)
        {
            for (int i = 0; i < Res.envSounds.Length; i++)
                Res.envSounds[i].Stop();
        }
    }
}

/*
 * Plays one-shot result sound effects through a single shared AudioSource, reached through a
 * static instance. Each Play method checks the global sound switch and that the source and its
 * clip are assigned, then reconfigures the source and plays; because all four share one source,
 * starting one replaces whatever it was playing.
 */
using UnityEngine;

public class PlayAudio : MonoBehaviour {
    public static PlayAudio instance = null;
    public AudioClip examWin = null;//考试成功的音效
    public AudioClip examWinToast = null;//考试取得奖励时的音效
    public AudioClip normalWin = null;//非考试成功的音效
    public AudioClip normalLose = null;//非考试失败的音效
    public AudioSource source = null;
    void Awake() {
        // The first instance to wake stays registered; later ones leave it unchanged and are not
        // destroyed.
        if (instance == null) {
            instance = this;
        }
    }
    //播放 考试成功的 音效
    public void PlayExamWin() 
    {
        if ( GameSettings.SoundSwitch != 0 && source != null && examWin != null) {
            // Resetting these on every call gives one-shot playback whatever the inspector set,
            // and re-enables a disabled source before Play.
            source.playOnAwake = false;
            source.loop = false;
            source.enabled = true;
            source.clip = examWin;
            source.Play();
        }
    }
    //播放 考试取得奖励时 的 音效
    public void PlayExamWinToast()//考试获取奖励
    {
        if ( GameSettings.SoundSwitch != 0 && source != null && examWinToast != null) {
            source.playOnAwake = false;
            source.loop = false;
            source.enabled = true;
            source.clip = examWinToast;
            source.Play();
        }
    }
    //播放 非考试成功的 音效
    public void PlayNormalWin()//正常人成功
    {
        if ( GameSettings.SoundSwitch != 0 && source != null && normalWin != null) {
            source.playOnAwake = false;
            source.loop = false;
            source.enabled = true;
            source.clip = normalWin;
            source.Play();
        }
    }
    //播放 非考试失败的 音效
    public void PlayNormalLose()//正常人失败
    {
        if ( GameSettings.SoundSwitch != 0 && source != null && normalLose != null) {
            source.playOnAwake = false;
            source.loop = false;
            source.enabled = true;
            source.clip = normalLose;
            source.Play();
        }
    }
}

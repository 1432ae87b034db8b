/*
 * On each enable, sets the CanShowAudio preference to 1 and hides the race UI's win and lose
 * labels when they exist.
 */
using UnityEngine;

public class RaceUI_Enable : MonoBehaviour
{
    public RaceUI_NGUI raceui;

    void OnEnable()
    {
        PlayerPrefs.SetInt("CanShowAudio", 1);
        if (raceui.winFont != null) raceui.winFont.SetActive(false);
        if (raceui.LoseFont != null) raceui.LoseFont.SetActive(false);
    }
}

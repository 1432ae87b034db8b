/*
 * Shows the loading screen: a localized loading caption set on Start and the load progress as a
 * whole-number percentage.
 */
using UnityEngine;

public class PreloadView : AbstractView
{
    public UILabel labelLoading;
    public UILabel labelProgress;
    public AudioClip soundLoading;

    // Use this for initialization
    void Start()
    {
        this.labelLoading.text = i18n.GetString(19);
    }

    public void RefreshProgress(int progress)
    {
        this.labelProgress.text = progress + "%";
    }
}

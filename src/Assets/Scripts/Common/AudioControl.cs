/*
 * On Awake, finds the music and sound effect objects by tag and creates them from the prefabs only
 * when none is found. A newly made music object starts playing when MusicSwitch is 1. When
 * MusicSwitch is 0, it is stopped and its TweenVolume is disabled. An object that already existed
 * is left untouched.
 */
using System;
using UnityEngine;

public class AudioControl : MonoBehaviour
{
	private GameObject soundBackground;
	private GameObject soundEffect;
	public GameObject soundBackgroundPrefab;
	public GameObject soundEffectPrefab;

	private void Awake()
	{
		this.soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
		if (null == this.soundBackground && null != this.soundBackgroundPrefab)
		{
			this.soundBackground = (UnityEngine.Object.Instantiate(this.soundBackgroundPrefab) as GameObject);
			switch (GameSettings.MusicSwitch)
			{
			case 0:
				this.soundBackground.GetComponent<TweenVolume>().enabled = false;
				this.soundBackground.audio.Stop();
				break;
			case 1:
				this.soundBackground.audio.Play();
				break;
			}
		}
		this.soundEffect = GameObject.FindGameObjectWithTag("SoundEffect");
		if (null == this.soundEffect && null != this.soundEffectPrefab)
		{
			this.soundEffect = (UnityEngine.Object.Instantiate(this.soundEffectPrefab) as GameObject);
		}
	}
}

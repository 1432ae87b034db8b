/*
 * Plays short clips through three AudioSources: source_1 for gift bags, exam start, unlocking a
 * car, getting goods and the finish; source_2 for button clicks and coins; source_3 for win and
 * lose results. Each Play method does nothing when SoundSwitch is 0 or its clip is unassigned.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake. Later instances leave it unchanged.
	/// </summary>
	public static AudioManager instance;
	/// <summary>
	/// Assigning a clip and calling Play restarts the source, so a new clip on the same source cuts
	/// off the one playing. Clips on different sources can overlap.
	/// </summary>
	public AudioSource source_1;
	public AudioSource source_2;
	public AudioSource source_3;
    public AudioClip rmbGiftBag;
    public AudioClip videoGiftBag;
	public AudioClip buttonOnClick;
	public AudioClip examWin;
	public AudioClip examWinToast;
	public AudioClip examLose;
	public AudioClip normalWin;
	public AudioClip normalLose;
	public AudioClip getGoods;
	public AudioClip unlockCar;
	public AudioClip examStart;
	public AudioClip theFinish;
	public AudioClip resultAddCoin;

	private void Awake()
	{
		if (AudioManager.instance == null)
		{
			AudioManager.instance = this;
		}
	}

    public void PlayRMBGiftBag()
    {
        if (GameSettings.SoundSwitch != 0 && this.rmbGiftBag != null)
        {
            this.source_1.clip = this.rmbGiftBag;
            this.source_1.Play();
        }
    }

	public void PlayButtonOnClick()
	{
		if (GameSettings.SoundSwitch != 0 && this.buttonOnClick != null)
		{
			this.source_2.clip = this.buttonOnClick;
			this.source_2.Play();
		}
	}

    public void PlayVideoGiftBag()
    {
        if (GameSettings.SoundSwitch != 0 && this.videoGiftBag != null)
        {
            this.source_1.clip = this.videoGiftBag;
            this.source_1.Play();
        }
    }

    public void PlayExamStart()
    {
        if (GameSettings.SoundSwitch != 0 && this.examStart != null)
        {
            this.source_1.clip = this.examStart;
            this.source_1.Play();
        }
    }

	public void PlayUnlockCar()
	{
		if (GameSettings.SoundSwitch != 0 && this.unlockCar != null)
		{
			this.source_1.clip = this.unlockCar;
			this.source_1.Play();
		}
	}

	public void PlayNormalWin()
	{
		if (GameSettings.SoundSwitch != 0 && this.normalWin != null)
		{
			this.source_3.clip = this.normalWin;
			this.source_3.Play();
		}
	}

	public void PlayNormalLose()
	{
		if (GameSettings.SoundSwitch != 0 && this.normalLose != null)
		{
			this.source_3.clip = this.normalLose;
			this.source_3.Play();
		}
	}

	public void PlayExamWin()
	{
		if (GameSettings.SoundSwitch != 0 && this.examWin != null)
		{
			this.source_3.clip = this.examWin;
			this.source_3.Play();
		}
	}

	public void PlayExamWinToast()
	{
		if (GameSettings.SoundSwitch != 0 && this.examWinToast != null)
		{
			this.source_3.clip = this.examWinToast;
			this.source_3.Play();
		}
	}

	public void PlayExamLose()
	{
		if (GameSettings.SoundSwitch != 0 && this.examLose != null)
		{
			this.source_3.clip = this.examLose;
			this.source_3.Play();
		}
	}

	public void PlayGetGoods()
	{
		if (GameSettings.SoundSwitch != 0 && this.getGoods != null)
		{
			this.source_1.clip = this.getGoods;
			this.source_1.Play();
		}
	}

	public void PlayTheFinish()
	{
		if (GameSettings.SoundSwitch != 0 && this.theFinish != null)
		{
			this.source_1.clip = this.theFinish;
			this.source_1.Play();
		}
	}

	public void PlayAddCoin()
	{
		if (GameSettings.SoundSwitch != 0 && this.resultAddCoin != null)
		{
			this.source_2.clip = this.resultAddCoin;
			this.source_2.Play();
		}
	}
}

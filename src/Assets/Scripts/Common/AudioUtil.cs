/*
 * Static helpers that start or stop the music and effect objects found by tag, following
 * MusicSwitch and SoundSwitch. Each does nothing when no object has the tag.
 */
using UnityEngine;

public class AudioUtil
{
	public static void PlayBackgroundMusic()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("SoundBackground");
		if (null != gameObject)
		{
			switch (GameSettings.MusicSwitch)
			{
			case 0:
				if (gameObject.audio.isPlaying)
				{
					gameObject.audio.Stop();
				}
				break;
			case 1:
				if (!gameObject.audio.isPlaying && gameObject.audio.enabled)
				{
					// A source at zero volume gets its TweenVolume enabled again so the volume
					// tween runs again.
					if (gameObject.GetComponent<AudioSource>().volume == 0f)
					{
						gameObject.GetComponent<TweenVolume>().enabled = true;
					}
					gameObject.audio.Play();
				}
				break;
			}
		}
	}

	public static void StopBackgroundMusic()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("SoundBackground");
		if (null != gameObject)
		{
			gameObject.audio.Stop();
		}
	}

	public static void PlaySoundEffect(AudioClip clip)
	{
		// Only value 1 plays. 0 and any other value do nothing.
		switch (GameSettings.SoundSwitch)
		{
		case 0:
			break;
		case 1:
		{
			GameObject gameObject = GameObject.FindGameObjectWithTag("SoundEffect");
			if (null != gameObject)
			{
				gameObject.audio.clip = clip;
				gameObject.audio.Play();
			}
			break;
		}
		default:
			return;
		}
	}

	public static void StopSoundEffect()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("SoundEffect");
		if (null != gameObject)
		{
			gameObject.audio.clip = null;
			gameObject.audio.Stop();
		}
	}
}

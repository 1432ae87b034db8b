/*
 * Ring effect that jumps to a transform's position and rotation, tilts -90 degrees on X, grows
 * from a scale of 0.1 and hides itself after half a second.
 */
using UnityEngine;

public class Rings : MonoBehaviour
{
	private Transform myTransform;

	private float playTime;

	private void Awake()
	{
		this.myTransform = base.transform;
	}

	private void Update()
	{
		// Growth is per frame, not per second, so 30 frames give a scale of 0.1 × 1.5^30.
		this.myTransform.localScale = this.myTransform.localScale * 1.5f;
		this.playTime += Time.deltaTime;
		if (this.playTime > 0.5f)
		{
			this.Stop();
		}
	}

	public void Stop()
	{
		base.gameObject.SetActive(false);
	}

	public void PlayParticle(Transform t)
	{
		this.myTransform = base.transform;
		base.gameObject.SetActive(true);
		this.myTransform.position = t.position;
		this.myTransform.rotation = t.rotation;
		this.myTransform.Rotate(-90f, 0f, 0f);
		this.playTime = 0f;
		this.myTransform.localScale = Vector3.one * 0.1f;
	}
}

/*
 * Keeps particle size tied to a reference Transform's x scale. Start picks the ParticleSystem or
 * legacy ParticleEmitter path, AdaptView records the current values as a base and scales them, and
 * Update reapplies base × parent.localScale.x each frame, so the size follows the scale without
 * compounding. A null parent defaults to transform.parent.
 */
using UnityEngine;

public class ParticleWidget : MonoBehaviour
{

	private bool isNewParticle = false;
	
	private float startSize;
	private float startLifetime;
	
	private float minSize;
	private float maxSize;
	
	// 参考对象
	public Transform parent;

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		if (null == parent)
		{
			parent = transform.parent;
		}

		if (GetComponent<ParticleSystem>())
		{
			isNewParticle = true;
		}
		else
		{
			isNewParticle = false;
		}
		AdaptView();
	}

	/// <summary>
	/// The present values become the base, so a second call scales again: base 2 at scale 0.5 gives
	/// 1, then 0.5.
	/// </summary>
	public void AdaptView()
	{
		if (isNewParticle)
		{
			startSize = GetComponent<ParticleSystem>().startSize;
			startLifetime = GetComponent<ParticleSystem>().startLifetime;
			GetComponent<ParticleSystem>().startSize = startSize * parent.localScale.x;
			GetComponent<ParticleSystem>().startLifetime = startLifetime * parent.localScale.x;
		}
		else
		{
			minSize = GetComponent<ParticleEmitter>().minSize;
			maxSize = GetComponent<ParticleEmitter>().maxSize;
			GetComponent<ParticleEmitter>().minSize = minSize * parent.localScale.x;
			GetComponent<ParticleEmitter>().maxSize = maxSize * parent.localScale.x;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (isNewParticle)
		{
			GetComponent<ParticleSystem>().startSize = startSize * parent.localScale.x;
			GetComponent<ParticleSystem>().startLifetime = startLifetime * parent.localScale.x;
		}
		else
		{
			GetComponent<ParticleEmitter>().minSize = minSize * parent.localScale.x;
			GetComponent<ParticleEmitter>().maxSize = maxSize * parent.localScale.x;
		}
	}
}

/*
 * Blinks two widgets together: every updateTime seconds both alphas flip between 1 and 0, starting
 * visible on enable.
 */
using UnityEngine;

public class Bling2 : AbstractWidget 
{
	public float updateTime;
	
	public UIWidget[] target;
	
	private float interval;

	void OnEnable ()
	{	
		interval = 0f;
		
		target[1].alpha = target[0].alpha = 1f;
	}

	// Update is called once per frame
	void Update ()
	{
		interval += Time.deltaTime;
		
		if (interval > updateTime)
		{
			interval = 0f;
			target[1].alpha = target[0].alpha = 1f - target[0].alpha;
		}
	}
}

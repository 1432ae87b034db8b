using UnityEngine;

public class Bling : AbstractWidget 
{
	public float updateTime;
	private float interval;
	
	private UISprite target;
	
	// Use this for initialization
	void Awake () 
	{
		interval = 0f;
		target = gameObject.GetComponent<UISprite>();
	}

	void OnEnable ()
	{	
		interval = 0f;
		target.alpha = 1f;
	}

	// Update is called once per frame
	void Update ()
	{
		interval += Time.deltaTime;
		
		if (interval > updateTime)
		{
			interval = 0f;
			// Alternates alpha between 1 and 0, because OnEnable always restarts it at 1.
			target.alpha = 1f - target.alpha;
		}
	}
}

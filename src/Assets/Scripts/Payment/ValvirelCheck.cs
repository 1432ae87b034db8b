using UnityEngine;

public class ValvirelCheck : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Survives scene loads so pending orders and product info are polled every frame.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Payment.PayPlugin.DealWithMissOrder ();
		Payment.PayPlugin.DealWithProductInfo ();
	}
}

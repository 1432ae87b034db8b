using UnityEngine;
using Payment;

public class ValvirelCheck : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
		PayPlugin.DealWithMissOrder ();
		PayPlugin.DealWithProductInfo ();
	}
}

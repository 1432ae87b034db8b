/*
 * Each frame, keeps this object at a fixed height above its parent, facing downward, with its top
 * along the parent's forward.
 */
using UnityEngine;

public class BlobShadowController : MonoBehaviour {

	void Update () 
	{
		transform.position = transform.parent.position + Vector3.up * 8.246965f;
		transform.rotation = Quaternion.LookRotation(-Vector3.up, transform.parent.forward);
		
	}
}

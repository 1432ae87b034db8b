/*
 * Spins this object around its local z axis by speed degrees per second, scaled by frame time.
 */
using UnityEngine;

public class AutoRotation : MonoBehaviour
{
	private Transform myTransform;
	public float speed = 1f;

	private void Awake()
	{
		this.myTransform = base.transform;
	}

	private void Update()
	{
		Vector3 localEulerAngles = this.myTransform.localEulerAngles;
		localEulerAngles.z += Time.deltaTime * this.speed;
		this.myTransform.localEulerAngles = localEulerAngles;
	}
}

/*
 * Zeroes myTransform's local rotation on each enable, then turns it -90 degrees per second about
 * Z.
 */
using UnityEngine;

public class RotationReset : MonoBehaviour
{
	public Transform myTransform;

	private void OnEnable()
	{
		this.myTransform.localEulerAngles = Vector3.zero;
	}

	private void Update()
	{
		this.myTransform.Rotate(0f, 0f, -90f * Time.deltaTime);
	}
}

/*
 * Fades a car's light sprites according to where the main camera looks. Start collects the
 * children whose names start with LightF or LightR, together with their material instances, and
 * hides the wheel renderers. Update then turns each light toward the camera and sets its tint
 * alpha from the horizontal angle between the camera view and the car's forward axis. While
 * isShowView is set, front lights use 180 minus that angle, so front and rear lights are never
 * both fully visible. ShowUpView, BackShowView, Hide and Show are switches that Update and
 * UpdateAlpha read.
 */
using UnityEngine;

public class CarLightRotation : MonoBehaviour {

	private const string COLOR_NAME = "_TintColor";
	private const float minAngle = 45;
	private const float maxAngle = 80;
	private int lightsFCount;
	private int lightsRCount;
	/// <summary>
	/// There is fixed room for four front and six rear lights. lightsFCount and lightsRCount say
	/// how many slots Start filled.
	/// </summary>
	private Transform[] lightsF = new Transform[4];
	private Material[] materialsF = new Material[4];
	private Transform[] lightsR = new Transform[6];
	private Material[] materialsR = new Material[6];
	private Transform myTransform;
	private Transform myTarget ;
	private bool isShowView = true;
	private bool isShow = true;
	private int colorId;


	public void Start () {
		
		colorId = Shader.PropertyToID(COLOR_NAME);
		
		// Setup runs only once. After it, myTransform is set, so a second call to the public Start
		// does nothing.
		if (null == myTransform)
		{
			myTransform = this.transform;
			myTarget = GameObject.FindGameObjectWithTag("MainCamera").transform;
			//查找可发光的灯的所有子节点
			Transform[] children = gameObject.GetComponentsInChildren<Transform>();

			// The loop starts at 1 because GetComponentsInChildren returns this object's own
			// transform first.
			for (int i = 1; i < children.Length; i++)
			{ 
				string childName = children[i].name;

				if (childName.StartsWith("LightF"))
				{
					materialsF[lightsFCount] = children[i].gameObject.renderer.material;
					// The first call uses 180, which gives alpha 0 while isShowView is set, so the
					// lights start invisible until Update runs.
					UpdateAlpha(materialsF[lightsFCount],180f);
					lightsF[lightsFCount++] = children[i];
				}
				else if (childName.StartsWith("LightR"))
				{
					materialsR[lightsRCount] = children[i].gameObject.renderer.material;
					UpdateAlpha(materialsR[lightsRCount],180f);
					lightsR[lightsRCount++] = children[i];
				}

				else if(childName.StartsWith("WheelF"))
				{
					children[i].gameObject.renderer.enabled = false;
				}
				else if(childName.StartsWith("WheelR"))
				{
					children[i].gameObject.renderer.enabled = false;
				}

                else if (childName.StartsWith("W_"))
                {
                    continue;
                }
			}
		}
	}

	// Update is called once per frame
    void Update()
	{
		// The camera forward is taken into car space and its local y is dropped, so the angle
		// compares only directions across the car's own horizontal plane. The result runs from 0
		// to 180.
		Vector3 forward = myTransform.InverseTransformDirection(myTarget.forward);
		forward.y = 0;
		float angle = Vector3.Angle(myTransform.forward, myTransform.TransformDirection(forward));
		for (int i = 0; i < lightsFCount; i++)
		{
			lightsF[i].LookAt(myTarget);
			UpdateAlpha(materialsF[i],180 - angle);
		}

		for (int i = 0; i < lightsRCount; i++)
		{
			lightsR[i].LookAt(myTarget);
			UpdateAlpha(materialsR[i], angle);
		}

		// Hidden lights are still aimed and faded above. They are deactivated again every frame
		// until Show is called.
		if (!isShow) {
			for (int i = 0; i < lightsFCount; i++) {
					lightsF [i].gameObject.SetActive (false);	
			}
			for (int i = 0; i < lightsRCount; i++) {
				lightsR [i].gameObject.SetActive (false);	
			}
		}
	}

	void UpdateAlpha(Material material, float angle)
	{
		Color color = material.GetColor(colorId) ;
		//向上看的情况下，直接选择为1
		if (isShowView) {
			if (angle < minAngle) {
				color.a = 1;
			} 
			else if (angle > maxAngle) {
				color.a = 0;
			} else {
				// This is a linear fade across the 45 to 80 band, where 35 = maxAngle - minAngle.
				// For example, angle 62.5 gives 1 - 17.5/35 = 0.5.
				color.a = 1-(angle - minAngle)/35;
			}
		
		} else {
			color.a = 1;
		}
		
		material.SetColor(colorId,color);
	}

	/// <summary>
	/// This forces full alpha, because with isShowView false UpdateAlpha ignores the angle. The
	/// front lights are refreshed at once, and Update refreshes all lights from the next frame on.
	/// </summary>
	public void ShowUpView()
	{
		isShowView = false;
		for (int i = 0; i < lightsFCount; i++)
		{
			lightsF[i].LookAt(myTarget);
			UpdateAlpha(materialsF[i],0);
		}
	

	}

	public void BackShowView()
	{
		isShowView = true;
	}

	public void Hide() {
		isShow = false;
	}

	public void Show()
	{
		isShow = true;
		for (int i = 0; i < lightsFCount; i++)
		{
			lightsF[i].gameObject.SetActive(true);	
		}
		for (int i = 0; i < lightsRCount; i++)
		{
			lightsR[i].gameObject.SetActive(true);	
		}
		
	}
}

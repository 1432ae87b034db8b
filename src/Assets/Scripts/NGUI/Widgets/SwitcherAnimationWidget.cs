/*
 * Moves an object between two local positions, one for On and one for Off. When the move ends, it
 * shows or hides four groups of objects to match the new state. On and Off first jump to the
 * opposite end, then let FixedUpdate ease toward the target over time. Init sets the position and
 * the groups at once, without animating.
 */
using UnityEngine;

//有两个状态的UI部件，比如某个按钮有开关两种状态
//每种状态下都有些UI元素需要显示或隐藏
public class SwitcherAnimationWidget : MonoBehaviour 
{
	public float time = 0.3f;
	public float delay = 0.0f;
	//状态On、Off
	public Vector3 positionOffSetOn;
	public Vector3 positionOffSetOff;
	private Vector3? position = null;
	public GameObject[] itemsOnEnable;
	public GameObject[] itemsOnDisable;
	public GameObject[] itemsOffEnable;
	public GameObject[] itemsOffDisable;
	/// <summary>
	/// When true, itemsOnEnable and itemsOffDisable are shown and itemsOffEnable and itemsOnDisable
	/// are hidden; when false, the two sets swap.
	/// </summary>
	private bool enableState = false;
	private float elapsed = 0.0f;
	private Vector3? positionOffSetStart = null;
	private Vector3? positionOffSetEnd = null;
	
	//connect to turn on off
	void FixedUpdate()
	{
		// A non-null start marks a move in progress; it is cleared when the move ends.
		if (positionOffSetStart != null)
		{
			elapsed += Time.deltaTime;
			if (elapsed < time)
			{
				Vector3? current = new Vector3();
				current = 
					new Vector3(positionOffSetStart.Value.x + Easing.OutCubic(elapsed, 0, positionOffSetEnd.Value.x - positionOffSetStart.Value.x, time), 
				        	    positionOffSetStart.Value.y + Easing.OutCubic(elapsed, 0, positionOffSetEnd.Value.y - positionOffSetStart.Value.y, time), 
				        	    positionOffSetStart.Value.z + Easing.OutCubic(elapsed, 0, positionOffSetEnd.Value.z - positionOffSetStart.Value.z, time));
				gameObject.transform.localPosition = current.Value;
			}
			else
			{
				gameObject.transform.localPosition = positionOffSetEnd.Value;
				
				elapsed = 0.0f;
				positionOffSetStart = null;
                positionOffSetEnd = null;

				// The groups change only after the move ends, so they keep the old state while the
				// object slides.
				foreach (GameObject item in itemsOnEnable)
					item.SetActive(enableState);
				foreach (GameObject item in itemsOffDisable)
					item.SetActive(enableState);
				
				foreach (GameObject item in itemsOffEnable) 
					item.SetActive(!enableState);
				foreach (GameObject item in itemsOnDisable)
					item.SetActive(!enableState);
			}
		}
	}
	
	public void On()
	{
		// The call is skipped when the object is already at the On position, and Unity compares
		// Vector3 values with a small tolerance. Otherwise the move restarts from the Off
		// position, even if the object was part-way through a move.
		if (gameObject.transform.localPosition != positionOffSetOn)
		{
			positionOffSetStart = positionOffSetOff;
			positionOffSetEnd = positionOffSetOn;
			gameObject.transform.localPosition = positionOffSetStart.Value;

			enableState = true;
		}
	}
	public void Off()
	{
		if (gameObject.transform.localPosition != positionOffSetOff)
		{
			positionOffSetStart = positionOffSetOn;
			positionOffSetEnd = positionOffSetOff;
			gameObject.transform.localPosition = positionOffSetStart.Value;

			enableState = false;
		}
	}

	//初始化状态，根据四个游戏元素数组选择显示和隐藏的
	public void Init(bool state)
	{
		// Use Init to set the first state, because On and Off leave the groups untouched until a
		// move completes.
		enableState = state;
		if (state)
			gameObject.transform.localPosition = positionOffSetOn;
		else
			gameObject.transform.localPosition = positionOffSetOff;

		foreach (GameObject item in itemsOnEnable)
			item.SetActive(enableState);
		foreach (GameObject item in itemsOffDisable)
			item.SetActive(enableState);

		foreach (GameObject item in itemsOffEnable) 
			item.SetActive(!enableState);
		foreach (GameObject item in itemsOnDisable)
			item.SetActive(!enableState);
	}
}

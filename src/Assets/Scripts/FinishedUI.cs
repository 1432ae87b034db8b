using UnityEngine;

public class FinishedUI : MonoBehaviour
{
	public UILabel labelStatus;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Maps finish status 0 to 2 to its label text; any other status gives null.
	/// </summary>
	string GetStatusString(int status)
	{
		switch(status)
		{
			case 0:
				return "到达终点";
			case 1:
				return "时间耗尽";
			case 2:
				return "车辆报废";
			default:
				return null;
		}
	}
	
	public void Show(int status)
	{
		labelStatus.text = GetStatusString(status);
	}
}

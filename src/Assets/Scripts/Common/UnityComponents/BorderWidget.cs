/*
 * At start, a top or bottom border with a background shrinks the background's height by
 * Constant.ratioChanged. It also shifts by half the height lost, which keeps the outer edge in
 * place for a centred sprite. The shift goes into the SwitchWidget's posFix if there is one,
 * otherwise into the local position, and the SwitchWidget is then marked ready.
 */
using UnityEngine;

public class BorderWidget : MonoBehaviour {
	
	public bool isTop;
	public bool isBottom;
	public bool isLeft;
	public bool isRight;
	
	public UISprite background;

	private void Start() 
	{
		SwitchWidget swh = gameObject.GetComponent<SwitchWidget> ();
		if (background)
		{
			if (isTop)
			{
				if(null == swh)
				{
					// Example: height 100 and ratio 0.8 give a shift of 50*0.2=10 and a new height
					// of 80; the halving uses integer division.
					transform.localPosition += new Vector3(0, background.height / 2 * (1f - Constant.ratioChanged),0);
				}
				else
				{
					swh.posFix += new Vector3(0, background.height / 2 * (1f - Constant.ratioChanged),0);
				}
				
				background.height = Mathf.RoundToInt( background.height * Constant.ratioChanged );
			}
			else if (isBottom)
			{
				if(null == swh)
				{
					transform.localPosition -= new Vector3(0, background.height / 2 * (1f - Constant.ratioChanged),0);
				}
				else
				{
					swh.posFix -= new Vector3(0, background.height / 2 * (1f - Constant.ratioChanged),0);
				}
				
				background.height = Mathf.RoundToInt( background.height * Constant.ratioChanged );
			}
		}
		if(null != swh)
		{
			swh.IsReady = true;
		}
	}	
	
}

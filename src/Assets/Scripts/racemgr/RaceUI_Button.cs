/*
 * Shows or hides its GameObject, caching it on first use and calling SetActive only when the state
 * actually changes.
 */
using UnityEngine;

public class RaceUI_Button:AbstractWidget {

	public void SetActive(bool show)
	{
		if(cachedGameObject==null)
		{
			cachedGameObject=gameObject;
		}
		
		if(cachedGameObject.activeSelf!=show)
		{
			cachedGameObject.SetActive(show);
		}
	}
	
}

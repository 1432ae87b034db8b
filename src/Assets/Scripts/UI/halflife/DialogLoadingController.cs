/*
 * Controls the loading popup: Start disables the level and car views, Close re-enables both and
 * removes the popup, and Back only logs.
 */
using UnityEngine;

/**
 * 加载等待框的控制
 */
public class DialogLoadingController:AbstractController
{
	
	private void Awake () {
	}
	
	void Start () {
		DisableLevelView();
        DisableCarView();
	}
	
    public void Close() {
    
        CloseInvoke();
    }

    protected void CloseInvoke()
    {
        EnableLevelView();
        EnableCarView();
        Remove();


        
    }
	
	public override void Back(GameObject button) {
        
       Debug.Log("back");
    }
	

}

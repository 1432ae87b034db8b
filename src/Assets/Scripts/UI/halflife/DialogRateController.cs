/*
 * Controls the rating popup. Awake binds Confirm to the confirm button and Cancel to the close
 * button through DialogRateView, and disables the level view. Both handlers forward to the
 * caller's callback, re-enable the level view and close, with a 0.2 s animation when the view
 * allows scaling. Back behaves like the close button.
 */
using UnityEngine;

/**
 * 通用弹出框控制
 */
public class DialogRateController:AbstractController
{
	private DialogRateView dialogRateView;
	
	
	private void Awake () {
		dialogRateView = base.GetComponent<DialogRateView>();
		// No cancel delegate is set, because the view has only confirm and close buttons.
		dialogRateView.delConfirm = new UIEventListener.VoidDelegate(this.Confirm);
		dialogRateView.delClose = new UIEventListener.VoidDelegate(this.Cancel);

	    DisableLevelView();
	}
	
    private void Confirm(GameObject button) {
		if(this.dialogRateView.delConfirmAdditional!=null){
			this.dialogRateView.delConfirmAdditional(button);
		}
        EnableLevelView();
        Close();
    }
    private void Cancel(GameObject button) {
		if(this.dialogRateView.delCancelAdditional!=null){
			this.dialogRateView.delCancelAdditional(button);
		}
        EnableLevelView();
        Close();
    }
    private void CloseWithoutDoAnything(GameObject button) {
        EnableLevelView();
        Close();
    }
    private void Close() {
		  if(dialogRateView.ScaleAble){
		        dialogRateView.MoveOut();
		        Invoke("CloseInvoke", 0.2f);
		  }else{
		  	CloseInvoke();
		  }			
    
        
    }

    protected void CloseInvoke()
    {
        Remove();
    }
	
	public override void Back(GameObject button) {
        
        this.dialogRateView.delClose(button);
    }
	
	
	public void SetDepth(int depth)
	{
		UIPanel panel = gameObject.GetComponent<UIPanel>();
		panel.depth = depth;
	}
}

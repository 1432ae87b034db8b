/*
 * Controls the generic popup. In Awake it binds its own Confirm and Cancel handlers into
 * DialogCommonView's button delegates, uses Cancel for the close button too, and disables the
 * level view. Confirm only forwards to the caller's callback and leaves the dialog open. Cancel,
 * close and Back forward the call, re-enable the level view and close.
 */
using UnityEngine;

/**
 * 通用弹出框控制
 */
public class DialogCommonController:AbstractController
{
	private DialogCommonView dialogCommonView;
	
	
	private void Awake () {
		dialogCommonView = base.GetComponent<DialogCommonView>();
		// Awake runs before the view's Start, so these delegates are in place when Start binds the
		// buttons.
		dialogCommonView.delConfirm = new UIEventListener.VoidDelegate(this.Confirm);
		dialogCommonView.delCancel = new UIEventListener.VoidDelegate(this.Cancel);
		dialogCommonView.delClose = new UIEventListener.VoidDelegate(this.Cancel);

	    DisableLevelView();
	}
	
    private void Confirm(GameObject button) {
		if(this.dialogCommonView.delConfirmAdditional!=null){
			this.dialogCommonView.delConfirmAdditional(button);
		}
    }
    private void Cancel(GameObject button) {
		if(this.dialogCommonView.delCancelAdditional!=null){
			this.dialogCommonView.delCancelAdditional(button);
		}
        EnableLevelView();

        Close();
    }
    private void CloseWithoutDoAnything(GameObject button) {
        EnableLevelView();
        Close();
    }
    public void _Close() {
        EnableLevelView();
        Close();
    }
    /// <summary>
    /// When animation is on, removal waits 0.2 s to match the fade in MoveOut; otherwise the popup
    /// is removed at once.
    /// </summary>
    private void Close() {
		  if(dialogCommonView.ScaleAble){
		        dialogCommonView.MoveOut();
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
        
        this.dialogCommonView.delClose(button);
    }
	
	
	public void SetDepth(int depth)
	{
		UIPanel panel = gameObject.GetComponent<UIPanel>();
		panel.depth = depth;
	}
}

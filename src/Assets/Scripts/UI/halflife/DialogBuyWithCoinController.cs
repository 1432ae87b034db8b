/*
 * Drives the coin purchase dialog. Each of the confirm, cancel and video buttons first runs the
 * matching extra callback the caller set on the view, then re-enables the level view and closes.
 * Awake disables the level view while the dialog is open. Closing either removes the dialog at
 * once or after a short move-out animation.
 */
using UnityEngine;

/**
 * 金币购买弹出框控制
 */
public class DialogBuyWithCoinController:AbstractController
{
	private DialogBuyWithCoinView dialogBuyWithCoinView;
	
	
	private void Awake () {
		dialogBuyWithCoinView = base.GetComponent<DialogBuyWithCoinView>();
		// Button delegates are bound in Awake, before anything else can press them; the extra
		// callbacks are optional and null-checked at click time.
		dialogBuyWithCoinView.delConfirm = new UIEventListener.VoidDelegate(this.Confirm);
		dialogBuyWithCoinView.delCancel = new UIEventListener.VoidDelegate(this.Cancel);
		dialogBuyWithCoinView.delVideo = new UIEventListener.VoidDelegate(this.Video);

	    DisableLevelView();
	}
	
    private void Confirm(GameObject button) {
		if(this.dialogBuyWithCoinView.delConfirmAdditional!=null){
			this.dialogBuyWithCoinView.delConfirmAdditional(button);
		}
        EnableLevelView();
        Close();
    }
    private void Cancel(GameObject button) {
		if(this.dialogBuyWithCoinView.delCancelAdditional!=null){
			this.dialogBuyWithCoinView.delCancelAdditional(button);
		}
        EnableLevelView();
        Close();
    }
    private void Video(GameObject button) {
		if(this.dialogBuyWithCoinView.delVideoAdditional!=null){
			this.dialogBuyWithCoinView.delVideoAdditional(button);
		}
        EnableLevelView();
        Close();
    }
    private void Close() {
		  if(dialogBuyWithCoinView.ScaleAble){
		        dialogBuyWithCoinView.MoveOut();
		        // The 0.2 s delay lets the move-out animation play before removal. Invoke finds
		        // the method by name, so renaming CloseInvoke breaks the delayed close.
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
        
        // Routes the back key through delCancel, bound to Cancel in Awake, so back behaves like
        // the cancel button.
        this.dialogBuyWithCoinView.delCancel(button);
    }
}

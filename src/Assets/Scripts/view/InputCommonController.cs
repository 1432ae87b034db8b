/*
 * Controller for the input dialog: routes the view's confirm and close buttons into
 * InputCommonView.DelConfirmAdditional and removes itself when asked to close.
 */
using UnityEngine;

public class InputCommonController : AbstractController
{
	private InputCommonView inputCommonView;
	
	// Use this for initialization
	void Awake ()
	{
		inputCommonView = GetComponent<InputCommonView> ();
		inputCommonView.delConfirm = Confirm;
		inputCommonView.delClose = Cancel;
		// The level view stays disabled while the dialog is open; the view's cancel path
		// re-enables it.
		DisableLevelView ();
	}

	private void Confirm (GameObject button)
	{
		inputCommonView.DelConfirmAdditional (button, true);
	}

	private void Cancel (GameObject button)
	{
		inputCommonView.DelConfirmAdditional (button, false);
	}

	public void Close ()
	{
		if (inputCommonView.ScaleAble) {
			inputCommonView.MoveOut ();
			Invoke ("CloseInvoke", 0.2f);
		} else {
			CloseInvoke ();
		}
	}

	protected void CloseInvoke ()
	{
		Remove ();
	}

	public void SetDepth (int depth)
	{
		UIPanel panel = gameObject.GetComponent<UIPanel> ();
		panel.depth = depth;
	}
}

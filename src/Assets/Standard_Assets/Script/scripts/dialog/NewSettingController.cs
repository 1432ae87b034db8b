/*
 * Create loads the settings prefab, stores the caller's refresh delegate and returns the
 * controller. Closing plays the panel's exit animation, then 0.2 seconds later calls the delegate
 * with null and removes the view.
 */
using UnityEngine;

public class NewSettingController : AbstractController {
	private NewSettingView settingView;
	/// <summary>
	/// Static, so the delegate from the most recent Create call is used by whichever settings view
	/// closes; CloseInvoke calls it without a null check.
	/// </summary>
	private static UIEventListener.VoidDelegate delUpdateUI;
	
	void Awake () {
		settingView = GetComponent<NewSettingView>();
		settingView.delClose = Close;
	}
	
	// Use this for initialization
	void Start () {
		UMengConstant.CheckFirstSettingView();
	}
	
	private void Close(GameObject obj)
	{
		
		settingView.panel.Out();
		Invoke("CloseInvoke",0.2f);
		
	}
	protected void CloseInvoke()
	{
		delUpdateUI(null);
		Back(null);
	}
	
	public override void Back(GameObject button)
	{
		Remove();
	}
	
	private static void Init(UIEventListener.VoidDelegate delUpdate)
	{
		delUpdateUI=delUpdate;
	}

	public static AbstractController Create(UIEventListener.VoidDelegate delUpdateUI)
	{
		GameObject obj=Instantiate(Resources.Load("Prefab/View/NewViewSetting")) as GameObject;
		Init(delUpdateUI);
		return obj.GetComponent<NewSettingController>();
	}
}

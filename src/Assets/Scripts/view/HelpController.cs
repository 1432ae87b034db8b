/*
 * Creates the help screen from its prefab. It closes 0.2 seconds after the view's back button is
 * pressed and then calls the back delegate handed to Create.
 */
using UnityEngine;

public class HelpController : AbstractController
{
	private HelpView helpView;

	// Use this for initialization
	void Awake ()
	{
		helpView = GetComponent<HelpView> ();
		helpView.delBack = Close;
	}
	
	void Start ()
	{
	}
	
	/// <summary>
	/// Static, so each Create call replaces the delegate for any open help screen.
	/// </summary>
	private static UIEventListener.VoidDelegate delOnBack;

	private static void Init (UIEventListener.VoidDelegate del)
	{
		delOnBack = del;
	}
	
	private void Close (GameObject obj)
	{
		Invoke ("CloseInvoke", 0.2f);
	}
	
	protected void CloseInvoke ()
	{
		Back (null);
	}
	
	public override void Back (GameObject button)
	{
		Remove ();
		if (null != delOnBack) {
			delOnBack (null);
		}
	}

	public static AbstractController Create (UIEventListener.VoidDelegate delOnBack)
	{
		GameObject mainPrefab = (GameObject)MonoBehaviour.Instantiate (Resources.Load ("Prefab/View/ViewHelp"));
		Init (delOnBack);
		return mainPrefab.GetComponent<HelpController> ();
	}
}

/*
 * Shows a one-line message under a panel and destroys it by itself after showTime seconds. The
 * static Toast calls create the prefab, attach it to the given parent or the PanelRoot-tagged
 * object, and set the text.
 */
using UnityEngine;

/*
 * 提示条：在面板上显示一行文字，片刻后自动消失
 * 
 * */
public class ToastWidget : AbstractWidget
{
	private const string PREFAB_TOAST = "Prefab/Component/Toast";
	public UILabel label;
	public float showTime = 2.0f;

	public override void Start ()
	{
		base.Start ();
		// Destruction is timed from Start, so the text can be set right after creation and the
		// toast still lasts showTime seconds.
		Destroy (gameObject, showTime);
	}

	public void SetLabel (string txt)
	{
		label.text = txt;
	}

	//显示在PanelRoot上
	public static ToastWidget Toast (string msg)
	{
		return Toast (null, msg);
	}

	public static ToastWidget Toast (GameObject parent, string msg)
	{
		if (null == parent) {
			parent = GameObject.FindGameObjectWithTag ("PanelRoot");
		}
		GameObject goToast = (GameObject)Instantiate (Resources.Load (PREFAB_TOAST));
		// If nothing carries the PanelRoot tag, the toast stays unparented at the scene root.
		if (null != parent) {
			goToast.transform.parent = parent.transform;
		}
		goToast.transform.localPosition = Vector3.zero;
		goToast.transform.localScale = Vector3.one;

		ToastWidget toast = goToast.GetComponent<ToastWidget> ();
		toast.SetLabel (msg);
		return toast;
	}
}

/*
 * Loading-screen script: shows a random tip, starts an asynchronous load of
 * Constant.SceneName2Load if one is set, and each frame prints the load progress as a percentage.
 */
using UnityEngine;
using System.Collections;

public class Init4Loading : MonoBehaviour
{
	public UILabel txtTip;
	public UILabel txtProgress;
	private AsyncOperation async;
	private int progress;

	private void Start ()
	{
		if (null != txtTip) {
			txtTip.text = "提示：" + TipInfoModel.GetRandomTip ();
		}
		if (!string.IsNullOrEmpty (Constant.SceneName2Load)) {
			StartCoroutine (loadScene (Constant.SceneName2Load));
		}
	}

	IEnumerator loadScene (string secenName)
	{
		async = Application.LoadLevelAsync (secenName);
		yield return async;
	}

	void Update ()
	{
		if (null != async) {
			// The fraction is truncated; 0.456 becomes 45.
			progress = (int)(async.progress * 100);
		}
		if (null != txtProgress) {
			txtProgress.text = progress + "%";
		}
	}
}

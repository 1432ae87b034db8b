/*
 * Spawns a reward toast from the RewardToast prefab, writes the count as "x N", sets the icon for
 * some ids and parents the toast under the given panel or, when none is given, the object tagged
 * PanelRoot. The toast copies that panel's local position, scale and rotation, plays a goods sound
 * whenever it is enabled and destroys itself from its close button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RewardToastManager : MonoBehaviour
{
	public static List<ToastItem> toastItem;

	public static string[] IconName = new string[]
	{
		"IconCoin",
		"IconN2O",
		"rewardAll"
	};

	private void OnEnable()
	{
		AudioManager.instance.PlayGetGoods();
	}

	public void Btn_CloseRewardToast()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public static void RewardToast(int id, int count)
	{
		RewardToastManager.RewardToast(id, count, null);
	}

	public static void ShowToast()
	{
	}

	public static void RewardToast(int id, int count, GameObject parentPanel)
	{
		GameObject toast = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/RewardToast"));
		if (null == parentPanel)
		{
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}
		// Id 0 gets depth 201, one above every other id, so it draws on top of them.
		if (id == 0)
		{
			toast.GetComponent<UIPanel>().depth = 201;
		}
		else
		{
			toast.GetComponent<UIPanel>().depth = 200;
		}
		toast.transform.FindChild("count").GetComponent<UILabel>().text = "x " + count.ToString();
		// Only ids 0 and 1 change the icon; other ids keep the prefab's sprite.
		if (id < 2 && id >= 0)
		{
			toast.transform.FindChild("icon").GetComponent<UISprite>().spriteName = RewardToastManager.IconName[id];
		}
		toast.transform.parent = parentPanel.transform;
		toast.transform.localPosition = parentPanel.transform.localPosition;
		toast.transform.localScale = parentPanel.transform.localScale;
		toast.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
	}
}

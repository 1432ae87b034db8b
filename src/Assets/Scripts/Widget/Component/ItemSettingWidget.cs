/*
 * Declares a listener interface for setting changes and for going back.
 */
using UnityEngine;

public class ItemSettingWidget : AbstractWidget {
	public ItemSettingWidget(){ }

	public interface SettingChangedListener
	{
		void OnSettingChanged(string key, int val);
		void OnSettingBack();
	}
}

/*
 * Runs a dialog that collects a nickname, real name and phone number. InitDialog stores
 * placeholders, required flags and the result delegate, then fills the field labels. On confirm,
 * DelConfirmAdditional validates each field, marks bad ones, saves good input to GameSettings, and
 * either closes right away or uploads first and finishes in OnRequestCallback. Every finishing
 * path closes through InputCommonController and reports through delConfirmAdditional with the
 * dialog type and whether it was confirmed.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class InputCommonView : AbstractView
{
	/// <summary>
	/// Fetched in Start, so DelConfirmAdditional relies on Start having run.
	/// </summary>
	private InputCommonController inputCommonController;
	private CommonController commonController;
	public CommonController CommonController {
		get {
			return commonController;
		}
	}
	public UITexture mask;
	public GameObject panMain;
	public UILabel title;
	public UILabel content;
	public UILabel error;
	public LabelButtonWidget btnConfirm;
	public LabelButtonWidget btnClose;
	public GameObject inputNickName;
	public GameObject inputRelName;
	public GameObject inputPhoneNumber;
	public UILabel inputNick;
	public UILabel inputName;
	public UILabel inputPhone;
	public UISprite spriteNickCheck;
	public UISprite spriteNameCheck;
	public UISprite spritePhoneCheck;
	public GameObject panWaiting;
	/// <summary>
	/// delConfirm and delClose are the button handlers; delConfirmAdditional receives the final
	/// result as (null, type, confirmed).
	/// </summary>
	public UIEventListener.VoidDelegate delConfirm;
	public UIEventListener.VoidDelegate delClose;
	public UIEventListener.IntDelegate delConfirmAdditional;
	private string nickName;
	private string relName;
	private string phoneNumber;
	private bool nickCheck;
	private bool nameCheck;
	private bool phoneCheck;
	private string nickDefault;
	private string nameDefault;
	private string phoneDefault;
	private int type;
	private bool needUpload;
	/// <summary>
	/// Cleared by DisableScale; when false, closing skips the move-out animation.
	/// </summary>
	private bool scaleAble = true;

	public bool ScaleAble {
		get {
			return scaleAble;
		}
	}

	public void InitDialog (CommonController commonController, string title, string hint, string nickName, string relName, string phoneNumber, 
		bool nickCheck, bool nameCheck, bool phoneCheck, 
		bool needUpload, int type, 
		UIEventListener.IntDelegate delConfirm)
	{
		this.commonController = commonController;
		nickDefault = i18n.GetString (30);
		nameDefault = i18n.GetString (31);
		phoneDefault = i18n.GetString (32);
		this.type = type;
		content.text = hint;
		this.title.text = title;
		// Empty values fall back to the localized placeholder, which confirm later treats as no
		// input.
		if (string.IsNullOrEmpty (nickName)) {
			this.nickName = nickDefault;
		} else {
			this.nickName = nickName;
		}
		if (string.IsNullOrEmpty (relName)) {
			this.relName = nameDefault;
		} else {
			this.relName = relName;
		}
		if (string.IsNullOrEmpty (phoneNumber)) {
			this.phoneNumber = phoneDefault;
		} else {
			this.phoneNumber = phoneNumber;
		}
		this.nickCheck = nickCheck;
		this.nameCheck = nameCheck;
		this.phoneCheck = phoneCheck;
		this.needUpload = needUpload;
		this.delConfirmAdditional = delConfirm;
		// With timeScale below 1 the scale animation is turned off, and Close then removes the
		// dialog at once.
		if (Time.timeScale < 1) {
			DisableScale ();
		}
		ShowInfo ();
	}

	/// <summary>
	/// Assumes each input group has at least three child labels in order: caption (required or
	/// optional wording), value, and a third text.
	/// </summary>
	private void ShowInfo ()
	{
		UILabel[] labels = inputNickName.GetComponentsInChildren<UILabel> ();
		if (nickCheck) {
			labels [0].text = i18n.GetString (36);
		} else {
			labels [0].text = i18n.GetString (33);
		}
		if (null != nickName && nickName != string.Empty) {
			labels [1].text = nickName;
		}
		labels [2].text = i18n.GetString (39);
		UILabel[] nameLabels = inputRelName.GetComponentsInChildren<UILabel> ();
		if (nameCheck) {
			nameLabels [0].text = i18n.GetString (37);
		} else {
			nameLabels [0].text = i18n.GetString (34);
		}
		if (null != relName && relName != string.Empty) {
			nameLabels [1].text = relName;
		}
		nameLabels [2].text = i18n.GetString (40);
		UILabel[] phoneLabels = inputPhoneNumber.GetComponentsInChildren<UILabel> ();
		if (phoneCheck) {
			phoneLabels [0].text = i18n.GetString (38);
		} else {
			phoneLabels [0].text = i18n.GetString (35);
		}
		if (null != phoneNumber && phoneNumber != string.Empty) {
			phoneLabels [1].text = phoneNumber;
		}
		phoneLabels [2].text = i18n.GetString (41);
	}

	public void DisableScale ()
	{
		panMain.GetComponent<SwitchScaleWidget> ().scaleAble = false;
		scaleAble = false;
	}

	// Use this for initialization
	private void Start ()
	{
		// Delegates are read here, so delConfirm and delClose must be assigned before Start; the
		// controller does this in Awake.
		inputCommonController = GetComponent<InputCommonController> ();
		btnConfirm.SetDelegate (delConfirm);
		btnClose.SetDelegate (delClose);
	}

	public void OnNickNameCheck ()
	{
	}

	public void OnRealNameCheck ()
	{
	}

	public void OnPhoneNumberCheck ()
	{
	}

	/// <summary>
	/// Accepts exactly 11 digits, a 1 followed by 3, 5 or 8; e.g. 15000000000 passes, while
	/// 12000000000 and any 10-digit number fail.
	/// </summary>
	public bool isPhoneNumber (string phone)
	{
		Regex regex = new Regex (@"^[1][358]\d{9}$");
		if (regex.IsMatch (phone)) {
			return true;
		}

		return false;
	}

	public void DelConfirmAdditional (GameObject button, bool confirm)
	{
		if (confirm) {
			bool containInvalid = false;
			// A required field fails when empty, rejected by InvalidNames.isValidName, or still
			// showing the placeholder. An optional field fails only when it holds non-placeholder
			// text that is rejected. Each failing field shows its check sprite.
			if (nickCheck) {
				if (!string.IsNullOrEmpty (inputNick.text) 
					&& InvalidNames.isValidName (inputNick.text) 
					&& !inputNick.text.Equals (nickDefault)) {
					spriteNickCheck.gameObject.SetActive (false);
				} else {
					spriteNickCheck.gameObject.SetActive (true);
					containInvalid = true;
				}
			} else {
				if (!string.IsNullOrEmpty (inputNick.text) 
					&& !InvalidNames.isValidName (inputNick.text)
					&& !inputNick.text.Equals (nickDefault)) {
					spriteNickCheck.gameObject.SetActive (true);
					containInvalid = true;
				} else {
					spriteNickCheck.gameObject.SetActive (false);
				}
			}
			if (nameCheck) {
				if (!string.IsNullOrEmpty (inputName.text) 
					&& InvalidNames.isValidName (inputName.text) 
					&& !inputName.text.Equals (nameDefault)) {
					spriteNameCheck.gameObject.SetActive (false);
				} else {
					spriteNameCheck.gameObject.SetActive (true);
					containInvalid = true;
				}
			} else {
				if (!string.IsNullOrEmpty (inputName.text) 
					&& !InvalidNames.isValidName (inputName.text)
					&& !inputName.text.Equals (nameDefault)) {
					spriteNameCheck.gameObject.SetActive (true);
					containInvalid = true;
				} else {
					spriteNameCheck.gameObject.SetActive (false);
				}
			}
			if (phoneCheck) {
				if (!string.IsNullOrEmpty (inputPhone.text) 
					&& isPhoneNumber (inputPhone.text) 
					&& !inputPhone.text.Equals (phoneDefault)) {
					spritePhoneCheck.gameObject.SetActive (false);
				} else {
					spritePhoneCheck.gameObject.SetActive (true);
					containInvalid = true;
				}
			} else {
				if (!string.IsNullOrEmpty (inputPhone.text) 
					&& !isPhoneNumber (inputPhone.text)
					&& !inputPhone.text.Equals (phoneDefault)) {
					spritePhoneCheck.gameObject.SetActive (true);
					containInvalid = true;
				} else {
					spritePhoneCheck.gameObject.SetActive (false);
				}
			}
			// Nothing is saved while any field fails; the user stays in the dialog with the error
			// text shown.
			if (containInvalid) {
				error.text = i18n.GetString (212);
				error.gameObject.SetActive (true);
			} else {
				error.gameObject.SetActive (false);
				// Placeholders are stored as empty strings.
				if (inputNick.text.Equals (nickDefault)) {
					nickName = string.Empty;
				} else {
					nickName = inputNick.text;
				}
				if (inputName.text.Equals (nameDefault)) {
					relName = string.Empty;
				} else {
					relName = inputName.text;
				}
				if (inputPhone.text.Equals (phoneDefault)) {
					phoneNumber = string.Empty;
				} else {
					phoneNumber = inputPhone.text;
				}
				GameSettings.HeroName = nickName;
				GameSettings.RealName = relName;
				GameSettings.PhoneNumber = phoneNumber;
				// When uploading, the callback hides the waiting panel again.
				panWaiting.SetActive (true);
				if (needUpload) {
					OnlineController.Instance.UploadGetAwardInfo (OnRequestCallback);
				} else {
					inputCommonController.Close ();
					if (null != delConfirmAdditional) {
						delConfirmAdditional (null, type, true);
					}
				}
			}
		} else {
			// Cancel re-enables the level view that the controller disabled in Awake, closes, and
			// reports false.
			inputCommonController.EnableLevelView ();
			inputCommonController.Close ();
			if (null != delConfirmAdditional) {
				delConfirmAdditional (null, type, false);
			}
		}
	}

	/// <summary>
	/// Handles the upload reply: errors 1 and 2 show their message and the close button, then
	/// return. For 0, a non-zero server status in the response becomes the error. Any remaining
	/// non-zero value shows its message, while 0 closes and reports true.
	/// </summary>
	protected void OnRequestCallback (object request, object response, int error)
	{
		ResponseQueryBase res = response as ResponseQueryBase;
		panWaiting.SetActive (false);
		switch (error) {
		case 1:
			this.error.text = OnlineController.Instance.GetOnlineErrorMsg (error);
			this.error.gameObject.SetActive (true);
			btnClose.gameObject.SetActive (true);
			return;
		case 2:
			this.error.text = OnlineController.Instance.GetOnlineErrorMsg (error);
			this.error.gameObject.SetActive (true);
			btnClose.gameObject.SetActive (true);
			return;
		case 0:
			if (res.status.Value != 0) {
				error = res.status.Value;
			}
			break;
		}
		if (0 == error) {
			this.error.gameObject.SetActive (false);
			inputCommonController.Close ();
			if (null != delConfirmAdditional) {
				delConfirmAdditional (null, type, true);
			}
		} else {
			this.error.gameObject.SetActive (true);
			btnClose.gameObject.SetActive (true);
			this.error.text = OnlineController.Instance.GetOnlineErrorMsg (error);
		}
	}
	
	/// <summary>
	/// Starts the scale-out and fades the dialog's alpha from 1 to 0 over 0.2 seconds, matching the
	/// controller's close delay.
	/// </summary>
	public void MoveOut ()
	{
		panMain.GetComponent<SwitchScaleWidget> ().Out ();
		TweenAlpha alpha = gameObject.AddComponent<TweenAlpha> ();
		alpha.from = 1;
		alpha.to = 0;
		alpha.duration = 0.2f;
		alpha.method = UITweener.Method.EaseOut;
	}
}

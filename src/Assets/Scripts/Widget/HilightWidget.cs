/*
 * Configures a highlight made of particles, a pointing hand and a message box. SetMessage writes
 * the text, then per MsgPosition either moves the box to a fixed local offset or removes parts of
 * the widget. The handler setters enable the hand's BoxCollider so NGUI can deliver the press or
 * click callback they attach.
 */
using UnityEngine;

public class HilightWidget : MonoBehaviour
{
	public enum MsgPosition : int
	{
		NONE = 0,
		TOPLEFT = 1,
		TOPRIGHT = 2,
		LEFT = 3,
		DOWNSMALL = 4,
		TOP = 5,
		DOWN = 6,
		DOWNRIGHT=7,
	}

	public ParticleSystem particles;
	public GameObject msgBox;
	public UILabel lableMsg;
	public UISprite background;
	public UISprite hand;
	private float lastTime;
	private float particleTime;

	public void SetMessage (string msg, MsgPosition position)
	{
		lableMsg.text = msg;
		switch (position) {
		case MsgPosition.NONE:
			// NONE destroys the box immediately instead of hiding it.
			DestroyImmediate (msgBox);
			break;
		case MsgPosition.TOPLEFT:
			msgBox.transform.localPosition = new Vector3 (50, 120, 0);
			break;
		case MsgPosition.TOPRIGHT:
			msgBox.transform.localPosition = new Vector3 (-50, 120, 0);
			break;
		case MsgPosition.LEFT:
			msgBox.transform.localPosition = new Vector3 (-300, 0, 0);
			break;
		case MsgPosition.DOWNSMALL:
			// The label is moved out of the box before the box is hidden, so the label stays
			// visible on its own.
			lableMsg.cachedTransform.parent = msgBox.transform.parent;
			lableMsg.transform.localPosition = new Vector3 (0, 80, 0);
			msgBox.SetActive (false);
			break;
		case MsgPosition.TOP:
			msgBox.transform.localPosition = new Vector3 (0, 0, 0);
			// TOP keeps only the message: the background and particles are destroyed, and the hand
			// is hidden with its tweens stopped.
			Destroy (background);
			hand.enabled = false;
			hand.GetComponent<TweenScale> ().enabled = false;
			hand.GetComponent<TweenRotation> ().enabled = false;
			Destroy (particles);
			particles = null;
			break;
		case MsgPosition.DOWN:
			msgBox.transform.localPosition = new Vector3 (0, -120, 0);
			break;
		case MsgPosition.DOWNRIGHT:
			msgBox.transform.localPosition = new Vector3 (-60, -120, 0);
			break;
		}
	}

	// Use this for initialization
	void Start ()
	{
		particleTime = 0;
	}

	public void SetPressedHandler (UIEventListener.BoolDelegate hdlr)
	{
		hand.cachedGameObject.GetComponent<BoxCollider> ().enabled = true;
		UIEventListener.Get (hand.cachedGameObject).onPress = hdlr;
	}

	public void SetClickedHandler (UIEventListener.VoidDelegate hdlr)
	{
		hand.cachedGameObject.GetComponent<BoxCollider> ().enabled = true;
		UIEventListener.Get (hand.cachedGameObject).onClick = hdlr;
	}
}

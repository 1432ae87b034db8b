// Stands in for the NGUI plug-in: UIEventListener, which keeps the delegates the game sets on a
// GameObject. A click is UIEventListener.Get(go).onClick(go), as NGUI's camera would call it; the
// listener also answers NGUI's messages, so go.SendMessage("OnClick") reaches it too.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    // Not in stock NGUI: this copy adds it for the input dialog's answer (a type and a flag).
    public delegate void IntDelegate(GameObject go, int value, bool flag);

    public object parameter;

    /// <summary>
    /// Only click and press are kept here; NGUI's listener also answers hover, select, drag, drop,
    /// key and more.
    /// </summary>
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

// Stands in for the NGUI plug-in: UIInput, a text field with no keyboard. The host types by setting
// value and presses Enter by calling Submit(), which calls onSubmit and sends functionName
// ("OnSubmit") to eventReceiver (the field's own object when none is set), as NGUI does.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate void OnSubmit(string inputString);

    public UILabel label;
    public string defaultText = "";
    public GameObject eventReceiver;
    public string functionName = "OnSubmit";
    public OnSubmit onSubmit;

    string mValue = "";

    // The label shows the text, or defaultText while the text is empty.
    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            if (label != null) label.text = mValue.Length > 0 ? mValue : defaultText;
        }
    }

    public void Submit()
    {
        if (onSubmit != null) onSubmit(mValue);
        GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
        if (!string.IsNullOrEmpty(functionName))
            receiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
    }
}

// Stands in for the NGUI plug-in: the button behaviours. UIButtonColor/UIButton colour their target
// widget on hover and press; UIButtonScale scales its target, through a TweenScale, on hover and press.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public float duration = 0.2f;

    Color mColor = Color.white;
    bool mStarted;
    bool mTinted;

    // The colour the target has when the button is neither hovered nor pressed.
    public Color defaultColor
    {
        get { Init(); return mColor; }
        set { Init(); mColor = value; }
    }

    UIWidget targetWidget { get { return tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null; } }

    void Init()
    {
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        UIWidget w = targetWidget;
        if (w != null) mColor = w.color;
    }

    void Start() { Init(); }

    // Once a hover or press has tinted the target, disabling the button gives it back its default colour.
    void OnDisable()
    {
        if (mStarted && mTinted) SetTargetColor(mColor);
        mTinted = false;
    }

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        Init();
        SetTargetColor(isOver ? hover : mColor);
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        Init();
        SetTargetColor(isPressed ? pressed : mColor);
    }

    void SetTargetColor(Color c)
    {
        UIWidget w = targetWidget;
        if (w != null) { w.color = c; mTinted = true; }
    }
}

public class UIButton : UIButtonColor
{
    public Color disabledColor = Color.grey;
}

public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    Vector3 mScale;
    bool mStarted;

    // Not in stock NGUI: this copy lets the game set the resting scale (stock NGUI reads it once at Start),
    // the scale the target returns to and that hover and pressed multiply.
    public Vector3 MScale
    {
        get { Init(); return mScale; }
        set { Init(); mScale = value; }
    }

    void Init()
    {
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        mScale = tweenTarget.localScale;
    }

    void Start() { Init(); }

    void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenScale tc = tweenTarget.GetComponent<TweenScale>();
            if (tc != null) { tc.value = mScale; tc.enabled = false; }
        }
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        Init();
        TweenTo(isPressed ? Vector3.Scale(mScale, pressed) : mScale);
    }

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        Init();
        TweenTo(isOver ? Vector3.Scale(mScale, hover) : mScale);
    }

    void TweenTo(Vector3 scale)
    {
        TweenScale.Begin(tweenTarget.gameObject, duration, scale).method = UITweener.Method.EaseInOut;
    }
}

// The editor's way to wire a button to a method: a click sends functionName to target (the button
// itself when none is set). In this stand-in the click is the listener's onClick, which it joins.
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void Awake() { UIEventListener.Get(gameObject).onClick += Send; }

    void Send(GameObject go)
    {
        if (enabled && !string.IsNullOrEmpty(functionName)) (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

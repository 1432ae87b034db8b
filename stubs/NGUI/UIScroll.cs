// Stands in for the NGUI plug-in: scrolling and value controls (UIDraggablePanel, UICenterOnChild,
// UIScrollBar, UISlider). They keep their values and move transforms; there is no dragging input,
// so a host that plays a drag calls onDragFinished itself.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public delegate void OnDragFinished();

    public OnDragFinished onDragFinished;
    // Which axes the content may move along (1 = free, 0 = locked).
    public Vector3 scale = new Vector3(1f, 0f, 0f);

    UIPanel mPanel;
    bool mStarted;
    Vector3 mStartPosition;
    Vector4 mStartClip;

    public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }

    void Awake() { Init(); }

    void Init()
    {
        if (mStarted) return;
        mStarted = true;
        mStartPosition = transform.localPosition;
        if (panel != null) mStartClip = panel.clipRange;
    }

    // Moves the content by 'relative' while the clipped area keeps its place on screen.
    public void MoveRelative(Vector3 relative)
    {
        Init();
        transform.localPosition += relative;
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= relative.x;
            cr.y -= relative.y;
            panel.clipRange = cr;
        }
    }

    // Back to the position the panel had when it started.
    public void ResetPosition()
    {
        Init();
        Vector3 pos = transform.localPosition;
        MoveRelative(new Vector3(mStartPosition.x - pos.x, mStartPosition.y - pos.y, 0f));
    }
}

public class UICenterOnChild : MonoBehaviour
{
    // Not in stock NGUI: this copy lets the game name the child to centre on at the next Recenter,
    // and tells the centred child when the centring has ended (its OnFinished message).
    public Transform closestObj;

    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    void OnEnable() { Recenter(); }
    void OnDragFinished() { if (enabled) Recenter(); }

    // Moves the draggable panel above so that the chosen child (closestObj, else the child nearest the
    // centre of the clipped area) sits at that centre.
    public void Recenter()
    {
        UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        if (drag == null || drag.panel == null) return;
        if (drag.onDragFinished == null) drag.onDragFinished = OnDragFinished;
        Transform panelTrans = drag.transform;
        Vector4 cr = drag.panel.clipRange;
        Vector3 center = new Vector3(cr.x, cr.y, 0f);

        Transform target = closestObj;
        closestObj = null;
        if (target == null)
        {
            float best = float.MaxValue;
            Transform trans = transform;
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform t = trans.GetChild(i);
                if (!t.gameObject.activeInHierarchy) continue;
                Vector3 p = panelTrans.InverseTransformPoint(t.position);
                float d = (new Vector2(p.x, p.y) - new Vector2(center.x, center.y)).sqrMagnitude;
                if (d < best) { best = d; target = t; }
            }
        }
        if (target == null) { mCenteredObject = null; return; }

        mCenteredObject = target.gameObject;
        Vector3 local = panelTrans.InverseTransformPoint(target.position);
        Vector3 offset = local - center;
        if (drag.scale.x == 0f) offset.x = 0f;
        if (drag.scale.y == 0f) offset.y = 0f;
        offset.z = 0f;
        drag.MoveRelative(-offset);
        mCenteredObject.SendMessage("OnFinished", SendMessageOptions.DontRequireReceiver);
    }
}

public class UIScrollBar : MonoBehaviour
{
    public UISprite background;

    float mValue;
    float mSize = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }

    public float barSize
    {
        get { return mSize; }
        set { mSize = Mathf.Clamp01(value); }
    }
}

public class UISlider : MonoBehaviour
{
    public enum Direction { Horizontal, Vertical }

    public Transform foreground;
    public Direction direction = Direction.Horizontal;
    public Vector2 fullSize = new Vector2(100f, 20f);

    float mValue = 1f;

    // Setting it resizes the foreground widget (its fill amount when it is a Filled sprite).
    public float value
    {
        get { return mValue; }
        set
        {
            mValue = Mathf.Clamp01(value);
            if (foreground == null) return;
            UIWidget w = foreground.GetComponent<UIWidget>();
            UISprite sprite = w as UISprite;
            if (sprite != null && sprite.type == UISprite.Type.Filled) sprite.fillAmount = mValue;
            else if (w != null && direction == Direction.Horizontal) w.width = Mathf.RoundToInt(fullSize.x * mValue);
            else if (w != null) w.height = Mathf.RoundToInt(fullSize.y * mValue);
        }
    }
}

// Stands in for the NGUI plug-in: the widgets (UIWidget, UILabel, UISprite, UITexture), their
// panel and atlas. They keep their state (text, sprite, colour, alpha, depth, size) and draw nothing.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall
{
    public int renderQueue = 3000;
}

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    Transform mTrans;
    GameObject mGo;
    UIDrawCall mDrawCall;

    public Color color { get; set; } = Color.white;
    public Pivot pivot { get; set; } = Pivot.Center;
    public int width { get; set; } = 100;
    public int height { get; set; } = 100;
    public int depth { get; set; }

    public float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }

    public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(cachedGameObject); } }

    // One draw call for each depth of the panel, in order from the panel's first queue, as NGUI batches them.
    public UIDrawCall drawCall
    {
        get
        {
            if (mDrawCall == null) mDrawCall = new UIDrawCall();
            UIPanel p = panel;
            HashSet<int> lower = new HashSet<int>();
            if (p != null)
                foreach (UIWidget w in p.GetComponentsInChildren<UIWidget>())
                    if (w.depth < depth) lower.Add(w.depth);
            mDrawCall.renderQueue = UIPanel.startingRenderQueue + lower.Count;
            return mDrawCall;
        }
    }
}

public class UILabel : UIWidget
{
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize { get; set; } = 16;
}

public class UISpriteData
{
    public string name = "Sprite";
    public int x, y;
    public int width = 32;
    public int height = 32;
    public int borderLeft, borderRight, borderTop, borderBottom;

    public bool hasBorder { get { return (borderLeft | borderRight | borderTop | borderBottom) != 0; } }
}

// An atlas without its texture: a list of named sprites with their sizes.
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    // The art is not here, so a sprite the game asks for and the host did not list is taken to be
    // in the atlas, at a default size, as it is in the game's real atlases.
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sp in spriteList)
            if (sp.name == name) return sp;
        UISpriteData added = new UISpriteData();
        added.name = name;
        spriteList.Add(added);
        return added;
    }
}

public class UISprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled }

    float mFillAmount = 1f;

    public UIAtlas atlas { get; set; }
    public string spriteName { get; set; }
    public Type type { get; set; } = Type.Simple;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
}

public class UIPanel : MonoBehaviour
{
    public const int startingRenderQueue = 3000;

    float mAlpha = 1f;
    GameObject mGo;

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth { get; set; }

    // x, y: the centre of the clipped area; z, w: its size.
    public Vector4 clipRange { get; set; }

    public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
}

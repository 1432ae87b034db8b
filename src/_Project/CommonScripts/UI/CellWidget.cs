/*
 * Describes and lays out one table cell of an NGUI row. CellLayout holds the settings for a
 * column, CellData holds what a cell shows, and CellWidget sizes the child sprite, label and
 * collider of a cell GameObject from both. The constructor must run first, because it finds the
 * child widgets and lays them out once. SetData, SetLabel, SetSprite and Clear then only swap
 * content. A click delegate, together with an event listener and a BoxCollider on the object,
 * turns the cell into a button; otherwise it becomes an icon and/or text cell.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable so Unity can store and edit these settings when a CellLayout is used as a field of
/// a component.
/// </summary>
[Serializable]
public class CellLayout
{
    public enum CellType
    {
        STR = 0,
        ICON,
        BOTH,
        BUTTON,
    }

    public enum CellAlign
    {
        CENTER = 0,
        LEFT,
        RIGHT,
    }

    public CellType type;
    public CellAlign align;
    /// <summary>
    /// Multiplied by the row's size.x in CellWidget, so it acts as a share of the row; for example,
    /// 0.25 of 400 gives 100 before the spacing is taken off.
    /// </summary>
    public float width;
    public int iconWidth;
    public int iconHeight;

    public CellLayout()
    { }

    public CellLayout(CellType type, CellAlign align, float width, int iconW, int iconH)
    {
        this.type = type;
        this.align = align;
        this.width = width;
        this.iconWidth = iconW;
        this.iconHeight = iconH;
    }

    /// <summary>
    /// Copies every field, and all of them are value types, so later changes to either layout don't
    /// reach the other.
    /// </summary>
    public CellLayout(CellLayout other)
    {
        this.type = other.type;
        this.align = other.align;
        this.width = other.width;
        this.iconWidth = other.iconWidth;
        this.iconHeight = other.iconHeight;
    }
}

public class CellData
{
    public UIAtlas iconAtlas;
    public string iconName;
    public string text;

    public CellData()
    {
    }

    public CellData(string text)
    {
        this.text = text;
    }

    public CellData(UIAtlas iconAtlas, string iconName, string text)
    {
        SetData(iconAtlas, iconName, text);
    }


    public void SetData(string text)
    {
        this.text = text;
    }
    public void SetData(UIAtlas iconAtlas, string iconName, string text)
    {
        this.iconAtlas = iconAtlas;
        this.iconName = iconName;
        this.text = text;
    }
}

[Serializable]
public class CellWidget
{
    /// <summary>
    /// Pixel gap taken off each cell's width and also put between icon and text.
    /// </summary>
    private const int ITEM_SPACE = 10;

    public UILabel label;
    public UISprite icon;
    public UIEventListener button;
    public BoxCollider boxCollider;
    public bool isButton;

    public GameObject obj;

    public CellWidget(GameObject go, Vector3 size, CellLayout layout, UIEventListener.VoidDelegate click = null)
    {
        icon = go.GetComponentInChildren<UISprite>();
        label = go.GetComponentInChildren<UILabel>();
        button = UIEventListener.Get(go);
        boxCollider = go.GetComponentInChildren<BoxCollider>();
        isButton = false;

        obj = go;

        // Example: width 0.25 and size.x 400 give 0.25*400-10 = 90, truncated to int.
        int w = (int)(layout.width * size.x - ITEM_SPACE);

        if (button != null && boxCollider != null)
        {
            // With a click handler, the collider spans the cell width and stands 20 taller than
            // the icon, and icon and label are centred and shown. The whole object is then
            // deactivated and flagged as a button, so the caller has to activate it.
            if (null != click)
            {
                button.onClick = click;
                boxCollider.size = new Vector3(w, layout.iconHeight + 20, 0);
                if (null != icon)
                {
                    icon.width = layout.iconWidth;
                    icon.height = layout.iconHeight;
                    icon.cachedTransform.localPosition = new Vector3(0, 0);
                    icon.gameObject.SetActive(true);
                }

                if (null != label)
                {
                    label.width = w - 20;
                    label.cachedTransform.localPosition = new Vector3(0, 0);
                    label.gameObject.SetActive(true);
                }
                obj.SetActive(false);
                this.isButton = true;
            }
            else
            {
                // An object that could be a button but gets no handler has its icon and label
                // hidden.
                if (null != icon)
                {
                    icon.gameObject.SetActive(false);
                }

                if (null != label)
                {
                    label.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // With no icon, the label takes the full width w and switches to a left pivot only for
            // LEFT alignment; CENTER and RIGHT keep the prefab's pivot.
            if (null == icon)
            {
                this.label.width = w;
                if (layout.align == CellLayout.CellAlign.LEFT)
                {
                    this.label.pivot = UIWidget.Pivot.Left;
                }
            }
            else
            {
                this.icon.width = layout.iconWidth;
                this.icon.height = layout.iconHeight;
                // An icon centre at (iconWidth - w)/2 puts its left edge on the cell's left edge;
                // with w 90 and iconWidth 30 it sits at -30, spanning -45 to -15.
                this.icon.cachedTransform.localPosition = new Vector3((layout.iconWidth - w) * 0.5f, 0);

                // The label gets what is left after the icon and one gap: 90-30-10 = 50 wide,
                // placed at x = 30+10-45 = -5.
                this.label.width = w - layout.iconWidth - ITEM_SPACE;
                this.label.cachedTransform.localPosition = new Vector3(layout.iconWidth + ITEM_SPACE - w * 0.5f, 0);
            }
        }
    }

    public void SetData(CellData data)
    {
        // Sprite is set before text; null fields in data are passed straight to the widgets.
        SetSprite(data.iconAtlas, data.iconName);
        SetLabel(data.text);
    }

    public void SetLabel(string str)
    {
        if (null != label)
        {
            label.text = str;
        }
    }

    public void SetSprite(UIAtlas atlas, string sprite)
    {
        // Does nothing when the cell has no sprite child, as SetLabel does without a label.
        if (null != icon)
        {
            icon.atlas = atlas;
            icon.spriteName = sprite;
        }
    }

    public void Clear()
    {
        // Passes nulls for text, atlas and sprite name; the child objects stay active.
        SetLabel(null);
        SetSprite(null, null);
    }
}

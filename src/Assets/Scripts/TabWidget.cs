/*
 * On Start, creates one tab page per entry with title string 291 plus its index, then selects the
 * tab given by ViewOnline.FistTab. OnTabOn records the active page and deselects the previously
 * recorded one. Bottom-bar clicks go to the active page's content, and invalidation goes to every
 * page.
 */
using UnityEngine;

/// <summary>成就榜标签对</summary>
public class TabWidget : AbstractWidget
{
    public TabPage[] pages;

    public void Start()
    {
        base.Start();
        for(int i = 0; i < pages.Length; i++)
        {
            pages[i].init(i, i18n.GetString(291 + i), OnTabOn, OnTabOff);
        }
        SetSelected(ViewOnline.FistTab);
    }

    /// <summary>
    /// Starts at -1 until a tab title is turned on, so OnBottomBarClicked requires a prior OnTabOn
    /// to index pages safely.
    /// </summary>
    private int pageIndex = -1;
    private void OnTabOn(GameObject go, float index)
    {
        if(pageIndex >= 0)
        {
            // Deselects the previously active page before recording the new index, so two pages do
            // not stay selected together.
            pages[pageIndex].SetSelected(false);
        }
        pageIndex = (int)index;
    }
    private void OnTabOff(GameObject go, float index)
    {
    }

    public void SetSelected(int index)
    {
        pages[index].SetSelected(true);
    }

    public void OnBottomBarClicked()
    {
        pages[pageIndex].tabContent.OnBottomBarClicked();
    }

    public void Invalidate()
    {
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].tabContent.InvalidateData();
        }
    }
}

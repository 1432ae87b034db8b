/*
 * Shows a labelled level as a row of separate sprites. ResetLayout rebuilds the row. SetValue
 * paints cells up to a zero-based level with the foreground image and shows a localized caption
 * taken from showArray.
 */
using System.Collections.Generic;

using UnityEngine;

public class ProgressDisperseWidget : AbstractWidget
{
    private int fullLevel,space,widthTotal,widthItem ;

    private int[] showArray;
    public UIAtlas atlas;
    public string imgBackground, imgForeground;
    public UILabel labelItem;
    public UILabel labelValue;
    public GameObject parentProgress;


    private List<UISprite> itemList = new List<UISprite>();

    void Awake()
    {
        this.AdaptView();
    }

    // Use this for initialization
    public override void Start()
    {
    }

    public void Init(string itemStr)
    {
        this.SetLabelItem(itemStr);
    }

    public void SetLabelItem(string str) {
        this.labelItem.text = str;
    }
    
    public void ResetLayout(int fullLevel, int space, int widthTotal, int[] showArray, int? fixFullLevel) {
        // When fixFullLevel is given, it sets how many cells the width is divided among, while
        // fullLevel still sets how many cells are created.
        int fLevel = fixFullLevel.HasValue ? fixFullLevel.Value : fullLevel;
        this.fullLevel = fullLevel;
        this.space = space;
        this.widthTotal = widthTotal;
        // Uses integer division: widthTotal 300, space 10 and 5 cells give (300-40)/5 = 52 pixels
        // each.
        widthItem = (this.widthTotal - this.space*(fLevel-1)) / fLevel;
        this.showArray = showArray;

        foreach (UISprite item in itemList)
        {
            Destroy(item.gameObject);
        }
        itemList = new List<UISprite>();

        for (int i = 0; i < this.fullLevel; i++)
        {
            UISprite itemSprite = NGUITools.AddSprite(this.parentProgress, this.atlas, this.imgBackground);
            itemSprite.type = UISprite.Type.Sliced;
            itemSprite.pivot = UIWidget.Pivot.Left;
            itemSprite.transform.localPosition = new Vector3(i * (this.widthItem + this.space), 0f, 0f);
            itemSprite.depth = 15;
            itemSprite.width = this.widthItem;
            itemSprite.height = atlas.GetSprite(imgBackground).height;

            itemList.Add(itemSprite);
        }
    }

    public void SetValue(int val)
    {
        // Fills indices 0 through val, so val 2 lights three cells. Cells above val keep their
        // current sprite until ResetLayout.
        for (int i = 0; i < val + 1; i++)
        {
            itemList[i].spriteName = imgForeground;
        }
        this.labelValue.text = i18n.GetString(this.showArray[val]);
    }
}

/*
 * Creates one selectable avatar tile in a five-column grid. When the tile is clicked, it stores
 * its index as the chosen avatar and calls back so the caller can refresh the avatar display.
 * Create positions the instance and calls Init. Init stores the index and callback, picks the
 * sprite named from the index, and registers OnItemClick through the base click delegate.
 */
using System;

using UnityEngine;


public class ItemAvatarWidget : AbstractWidget
{
    private int index;

    public UISprite avatar;

    /// <summary>
    /// 更新头像框架中的图片展示
    /// </summary>
    private UIEventListener.VoidDelegate delUpdate;

    /// <summary>
    /// 点击ItemAvatarWidget后的点击事件
    /// </summary>
    /// <param name="obj"></param>
    private void OnItemClick(GameObject obj)
    {
        GameSettings.AvatarIndex = index;

        UMengConstant.CheckFirstPersonalHeadChange(0);

        // The callback is given null rather than the clicked object.
        delUpdate(null);
    }

    /// <summary>
    /// 初始化ItemAvatarWidget块
    /// </summary>
    /// <param name="index">头像类型</param>
    /// <param name="delUpdate">更新头像框架中的图片展示</param>
    /// <returns></returns>
    public ItemAvatarWidget Init(int index, UIEventListener.VoidDelegate delUpdate)
    {
        this.index = index;
        this.avatar.spriteName = "Avatar_" + index;
        this.delUpdate = delUpdate;

        base.SetDelegate(OnItemClick);

        return this;
    }

    /// <summary>
    /// 创建存放单个头像的类ItemAvatarWidget
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="index">头像类型</param>
    /// <param name="delUpdate">更新头像框架中的图片展示</param>
    /// <returns></returns>
    public static ItemAvatarWidget Create(GameObject parent, int index, UIEventListener.VoidDelegate delUpdate)
    {
        GameObject item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/ItemAvatar"));
        item.transform.parent = parent.transform;
        // Tiles sit five per row, 160 units apart, with rows 150 units apart. For example, index 7
        // gives column 2 and row 1, so x = -320 + 320 = 0 and y = 70 - 150 = -80.
        item.transform.localPosition = new Vector3(-320 + 160 * (index % 5), 70 - 150 * (index / 5), 0);
        item.transform.localScale = parent.transform.localScale;
        item.transform.localEulerAngles = parent.transform.localEulerAngles;

        return item.GetComponent<ItemAvatarWidget>().Init(index, delUpdate);
    }
}

/*
 * Tracks enabled views in a static stack. Enabling a view pushes it, and disabling removes it
 * wherever it sits. GetTopView returns the most recently enabled view that is still enabled. Hide
 * either destroys the object or deactivates it, and both take the view off the stack.
 */
using UnityEngine;

public class AbstractView : MonoBehaviour
{
    public delegate bool BackDelegate();

    private static AbstractView[] viewList = new AbstractView[10];
    private static int viewCount = 0;
    //视图栈深度
    public static int ViewCount
    {
        get { return viewCount; }
    }


    #region 视图栈
    private const int MaxViewDepth = 10;

    private static void AddView(AbstractView view)
    {
        // Pushes past 10 are dropped silently, so an 11th view never becomes the top.
        if (viewCount >= MaxViewDepth) return;
        viewList[viewCount++] = view;
    }

    private static void RemoveView(AbstractView view)
    {
        int i = 0;
        for (; i < viewCount; i++)
        {
            if (view == viewList[i]) break;
        }
        if (i == viewCount) return;
        // Shifts the later entries down one to keep their order; e.g. removing B from [A, B, C]
        // leaves [A, C].
        for (int j = i + 1; j < viewCount; j++)
        {
            viewList[j - 1] = viewList[j];
        }
        viewCount--;
    }

    public static AbstractView GetView(int index)
    {
        return viewList[index];
    }

    public static AbstractView GetTopView()
    {
        if (viewCount > 0)
        {
            return viewList[viewCount - 1];
        }
        return null;
    }
    #endregion

    #region Unity 支持
    void OnEnable()
    {
        AddView(this);
    }

    void OnDisable()
    {
        RemoveView(this);
    }

    void LateUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (this != GetTopView())
            {    // 如果不是顶端视图，则直接返回
                return;
            }
        }
    }

    #endregion

    public virtual void Hide(bool destroy)
    {
        if (destroy)
        {
            Destroy(gameObject);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
